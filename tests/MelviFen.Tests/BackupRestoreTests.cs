/*
 * Runs the Backup/Restore screen end to end. A backup is taken of one protocol file and one DBDiff
 * package, and the archive is checked. The working files are then changed, and a restore must
 * bring both files back and leave no tmp folder under UpdateDir. The paths given to Ui.Run answer
 * the screen's file choices in order.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using PWGGlobals;
using Xunit;

namespace MelviFen.Tests
{
    public class BackupRestoreTests
    {
        [Fact]
        public void BackupThenRestoreBringsTheWorkingFilesBack()
        {
            // The dialog is answered with saved.zip, yet the archive is read back as saved.BCK, so
            // the backup is expected under the .BCK name.
            var bck = Path.Combine(Ui.WorkDir, "saved.BCK");
            Ui.Run(() =>
            {
                var main = Ui.Start();
                File.WriteAllText(Path.Combine(StaticGlobals.ProtocolsDir, "prt.txt"), "protocol");
                File.WriteAllText(Path.Combine(StaticGlobals.DBDiffDir, "ABCDEF.pck"), "package");
                var screen = Ui.Open(main, "IDS_BACKUPRESTORE");

                ((Button)Ui.Field(screen, "buttonBackup")).PerformClick();
            }, new[] { Path.Combine(Ui.WorkDir, "saved.zip") });

            using (var zip = ZipFile.Read(bck))
            {
                Assert.Contains("Protocols/prt.txt", zip.EntryFileNames);
                Assert.Contains("DBDiff/ABCDEF.pck", zip.EntryFileNames);
                // Entries keep their folder prefix, and the protocol entry must be stored
                // encrypted.
                Assert.True(zip["Protocols/prt.txt"].UsesEncryption);
            }

            // One file is deleted and the other is rewritten, so the restore must both recreate a
            // missing file and overwrite a changed one.
            File.Delete(Path.Combine(StaticGlobals.ProtocolsDir, "prt.txt"));
            File.WriteAllText(Path.Combine(StaticGlobals.DBDiffDir, "ABCDEF.pck"), "changed");
            Ui.Run(() =>
            {
                var screen = Ui.Open(Ui.Start(), "IDS_BACKUPRESTORE");
                ((Button)Ui.Field(screen, "buttonRestore")).PerformClick();
            }, new[] { bck });

            Assert.Equal("protocol", File.ReadAllText(Path.Combine(StaticGlobals.ProtocolsDir, "prt.txt")));
            Assert.Equal("package", File.ReadAllText(Path.Combine(StaticGlobals.DBDiffDir, "ABCDEF.pck")));
            Assert.False(Directory.Exists(Path.Combine(StaticGlobals.UpdateDir, "tmp")));
        }
    }
}
