/*
 * Backs up the program's data folders into a password-protected zip archive with a .BCK extension,
 * and restores them from one. Backup packs five folders named by StaticGlobals, each under its own
 * folder name. Restore unpacks the chosen archive into a tmp folder under UpdateDir. It then
 * copies each top-level folder's files into a same-named folder under WorkingDir, overwriting
 * existing files. Both paths use the same archive password, so restore opens only archives written
 * with it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PWGGlobals;
using Ionic.Zip;

namespace MelviFen
{
    public partial class BackupRestoreForm : Form
    {
        public BackupRestoreForm()
        {
            InitializeComponent();
        }

        #region PRIVATE EVENTS

        /// <summary>
        /// Runs when the form is first shown: it docks the form to fill its container and applies
        /// the theme to the form and its title label; any failure is only logged.
        /// </summary>
        private void BackupRestoreForm_Shown(object sender, EventArgs e)
        {
            try
            {
                Dock = DockStyle.Fill;

                StaticGlobals.SetTheme(new List<StaticGlobals.s_PANEL>
                {
                    new StaticGlobals.s_PANEL(this, labelTitle)
                });
            }
            catch (Exception ex)
            {
                StaticGlobals.WriteSoftwareLog(ex);
            }
        }

        /// <summary>
        /// StaticGlobals holds this form's window handle only while the form is visible, and the
        /// handle is reset when the form is hidden.
        /// </summary>
        private void BackupRestoreForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
                StaticGlobals.SetMessageHandle(Handle);
            else
                StaticGlobals.ResetMessageHandle();
        }

        private void buttonBackup_Click(object sender, EventArgs e)
        {
            try
            {
                var sfd = new SaveFileDialog {Filter = "Backup|*.BCK"};
                if (!sfd.ShowDialog().Equals(DialogResult.OK))
                    return;

                var zc = new ZipFile { Password = "BACKUP_ARCHIVE_PASSWORD" };

                // Each folder is stored under its last name segment, and restore uses that
                // top-level name to pick the target folder under WorkingDir.
                zc.AddDirectory(StaticGlobals.ProtocolsDir, new DirectoryInfo(StaticGlobals.ProtocolsDir).Name);
                zc.AddDirectory(StaticGlobals.LanguagesDir, new DirectoryInfo(StaticGlobals.LanguagesDir).Name);
                zc.AddDirectory(StaticGlobals.DefaultTemplatesDir, new DirectoryInfo(StaticGlobals.DefaultTemplatesDir).Name);
                zc.AddDirectory(StaticGlobals.DefaultGraphicsDir, new DirectoryInfo(StaticGlobals.DefaultGraphicsDir).Name);
                zc.AddDirectory(StaticGlobals.DBDiffDir, new DirectoryInfo(StaticGlobals.DBDiffDir).Name);
                // ChangeExtension forces the .BCK suffix whatever the user typed, so data.zip is
                // saved as data.BCK.
                zc.Save(Path.ChangeExtension(sfd.FileName, ".BCK"));
            }
            catch (Exception ex)
            {
                StaticGlobals.WriteSoftwareLog(ex);
            }
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            var di = StaticGlobals.UpdateDir + "\\tmp";

            var ofd = new OpenFileDialog();
            if (!ofd.ShowDialog().Equals(DialogResult.OK))
                return;

            try
            {
                // A temp folder left behind by an earlier failed restore is emptied first, so only
                // this archive's files are copied.
                if (Directory.Exists(di))
                    Directory.Delete(di, true);
                Directory.CreateDirectory(di);

                // Scompatto tutti i files di sistema nella cartella temporanea.
                var zc = new ZipFile(ofd.FileName) { Password = "BACKUP_ARCHIVE_PASSWORD" };
                zc.ExtractAll(di, ExtractExistingFileAction.OverwriteSilently);
                // Disposing the archive here releases the opened file before the copy loop starts.
                zc.Dispose();

                // Da ogni sottocartella prendo tutti i files e li sovrascrivo alla cartella di
                // destinazione cambiando il percorso relativo del nuovo percorso di destinazione.
                foreach (var d in new DirectoryInfo(di).GetDirectories())
                {
                    // Only files directly inside each top-level folder are copied; files in deeper
                    // subfolders and files at the archive root are skipped.
                    foreach (var f in d.GetFiles())
                    {
                        // Sorgente
                        var fn = f.FullName;

                        // Destinazione
                        var dd = Path.Combine(StaticGlobals.WorkingDir, d.Name);
                        if (!Directory.Exists(dd))
                            Directory.CreateDirectory(dd);

                        var dn = Path.Combine(dd, Path.GetFileName(fn));

                        // Copio il file.
                        File.Copy(fn, dn, true);
                    }
                }
                // This line is reached only when every copy succeeded; after a failure the temp
                // folder stays until the next restore clears it.
                Directory.Delete(di, true);
            }
            catch (Exception ex)
            {
                StaticGlobals.WriteSoftwareLog(ex);
                // Unlike a failed backup, which is only logged, a failed restore is also shown to
                // the user.
                StaticGlobals.LOC.ErrorMessage(ex.Message);
            }
        }
        #endregion
    }
}
