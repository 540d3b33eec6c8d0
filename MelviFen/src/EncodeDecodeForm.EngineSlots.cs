/*
 * Handles the ORI slot and the five MOD slots of the encode/decode form: browsing a file into a
 * slot, saving a slot's bytes to disk, and clearing a slot. Loading first checks the file length
 * against U.DATA.CarData.OriSize. ORI files then go through an MD5 comparison, and MOD files
 * through VerifyModForUpload. Both load paths then run the checksum step chosen by CksCode and
 * PrtFlags bits 25 and 24 before U.BufferToORI or U.AssignSection gets the bytes. Saving writes
 * the file first and checks it afterwards, using PrtFlags bits 27 and 26 instead. Loading an ORI
 * enables the MOD browse buttons, and clearing ORI marks every MOD and DIFF slot as not present.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;
using System.Text.RegularExpressions;

using PWGSERVICE;
using CommonResources;
using PWGCOMMAND;
using PWGBACKUPDEFS;
using PWGGlobals;

namespace MelviFen
{
    public partial class EncodeDecodeForm : Form
    {
        /// <summary>
        /// Saves the ORI bytes with UseDefaultFileName set, so the dialog offers a .ori name built
        /// from the calibration description rather than an empty .bin name.
        /// </summary>
        private void buttonSaveORI_Click(object sender, EventArgs e)
        {
            Boolean EcuMotore = true;
            SaveFile(U.ORI.M.ToArray(), true, EcuMotore);
        }

        /// <summary>
        /// Saves MOD1 as a .bin file; the MOD2 to MOD5 handlers below follow the same steps with
        /// their own MOD and DIFF pair.
        /// </summary>
        private void buttonSaveMOD1_Click(object sender, EventArgs e)
        {
            Boolean EcuMotore = true;
            // When MOD1 is not present, U.ApplyDiff is called with ORI and the DIFF1 slot before
            // saving; if ORI is also absent the click does nothing. The bytes saved are whatever
            // U.MOD1.M holds after that call.
            if (U.MOD1.Present == false)
            {
                if (U.ORI.Present == false)
                    return;
                U.ApplyDiff(U.ORI, ref U.MOD1, ref U.DIFF1);
            }
            SaveFile(U.MOD1.M.ToArray(), false, EcuMotore);
        }

        /// <summary>
        /// Same steps as the MOD1 save, using MOD2 and DIFF2.
        /// </summary>
        private void buttonSaveMOD2_Click(object sender, EventArgs e)
        {
            Boolean EcuMotore = true;
            if (U.MOD2.Present == false)
            {
                if (U.ORI.Present == false)
                    return;
                U.ApplyDiff(U.ORI, ref U.MOD2, ref U.DIFF2);
            }
            SaveFile(U.MOD2.M.ToArray(), false, EcuMotore);
        }

        /// <summary>
        /// Same steps as the MOD1 save, using MOD3 and DIFF3.
        /// </summary>
        private void buttonSaveMOD3_Click(object sender, EventArgs e)
        {
            Boolean EcuMotore = true;
            if (U.MOD3.Present == false)
            {
                if (U.ORI.Present == false)
                    return;
                U.ApplyDiff(U.ORI, ref U.MOD3, ref U.DIFF3);
            }
            SaveFile(U.MOD3.M.ToArray(), false, EcuMotore);
        }

        /// <summary>
        /// Same steps as the MOD1 save, using MOD4 and DIFF4.
        /// </summary>
        private void buttonSaveMOD4_Click(object sender, EventArgs e)
        {
            Boolean EcuMotore = true;
            if (U.MOD4.Present == false)
            {
                if (U.ORI.Present == false)
                    return;
                U.ApplyDiff(U.ORI, ref U.MOD4, ref U.DIFF4);
            }
            SaveFile(U.MOD4.M.ToArray(), false, EcuMotore);
        }

        /// <summary>
        /// Same steps as the MOD1 save, using MOD5 and DIFF5.
        /// </summary>
        private void buttonSaveMOD5_Click(object sender, EventArgs e)
        {
            Boolean EcuMotore = true;
            if (U.MOD5.Present == false)
            {
                if (U.ORI.Present == false)
                    return;
                U.ApplyDiff(U.ORI, ref U.MOD5, ref U.DIFF5);
            }
            SaveFile(U.MOD5.M.ToArray(), false, EcuMotore);
        }

        /// <summary>
        /// Asks for a target path, writes Data there, then runs the checksum check of the engine
        /// side (EcuMotore true) or the TCM side. Every caller in this file passes true, so they
        /// use U.DATA and U.ORI. Because the write happens before any check, a warning or
        /// wrong-checksum message leaves the written file on disk.
        /// </summary>
        private void SaveFile(Byte[] Data, Boolean UseDefaultFileName, Boolean EcuMotore)
        {
            String fileName;
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // Only the ORI save gets a suggested name; MOD saves start with an empty name and the
            // .bin filter.
            if (UseDefaultFileName == true)
            {
                if (EcuMotore)
                    fileName = U.DATA.CarData.ECUDesc.CAL.Description;
                else
                    fileName = U.DATA_TCM.CarData.ECUDesc.CAL.Description;

                // Matches each of \ / : * ? " < > | so a calibration description can be used as a
                // Windows file name.
                Regex containsABadCharacter = new Regex("[\\\\/:*?\"<>|]");
                
                // Each bad character becomes an underscore, for example "A/B:C" becomes "A_B_C".
                fileName = containsABadCharacter.Replace(fileName, "_");
                saveFileDialog.FileName = fileName;
                saveFileDialog.Filter = "Ori file (*.ori)| *.ori";
                saveFileDialog.DefaultExt = ".ori";
            }
            else
            {
                saveFileDialog.Filter = "Binary file (*.bin)| *.bin";
                saveFileDialog.DefaultExt = ".bin";
            }

            // Cancelling or closing the dialog returns before anything is written or checked.
            if (!saveFileDialog.ShowDialog().Equals(DialogResult.OK))
                return;

            File.WriteAllBytes(saveFileDialog.FileName, Data);

            // The branch picks which car data and which reference buffer the check uses. Both
            // branches have the same structure and differ only in U.DATA/U.ORI versus
            // U.DATA_TCM/U.ORI_TCM.
            if (EcuMotore)
            {
                // A CksCode of zero skips every checksum step, and the save is silent.
                if (U.DATA.CarData.CksCode != 0)
                {
                    // With bit 27 set, no checksum is computed. If bit 26 is also clear, the user
                    // gets the not-tested warning. If both bits are set, nothing is shown.
                    if (StaticGlobals.Common.BitValue(U.DATA.CarData.PrtFlags, 27))
                    {
                        if (!StaticGlobals.Common.BitValue(U.DATA.CarData.PrtFlags, 26))
                        {
                            StaticGlobals.LOC.WarningMessage("IDS_FILE_CKS_NOT_TESTED");
                            return;
                        }
                    }
                    else
                    {
                        // The progress form and wait cursor stay up only for the CalcolaChecksum
                        // call and are reset right after it, before any message box.
                        StaticGlobals.progressForm.Show();
                        Cursor.Current = Cursors.WaitCursor;
                        StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_VERIFY_CKS"));
                        StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_PLEASE_WAIT"));

                        // Passes the saved bytes, the ORI buffer as reference and Data.Length as
                        // the length. That length bounds the work, since the reference array from
                        // GetBuffer is not trimmed to it here.
                        Int32 res = PWGChecksum.CalcolaChecksum((Int32)U.DATA.CarData.CksCode, Data, U.ORI.M.GetBuffer(), Data.Length, true);

                        Cursor.Current = Cursors.Default;
                        StaticGlobals.progressForm.Hide();
                        // Only a negative result is reported on save; a positive result gets no
                        // message, unlike the load paths.
                        if (res < 0)
                        {
                            StaticGlobals.LOC.WarningMessage("IDS_FILE_CKS_WRONG", Path.GetFileName(saveFileDialog.FileName));
                            return;
                        }
                    }
                }
            }
            else
            {
                // TCM branch: the same rules as above, applied to U.DATA_TCM with U.ORI_TCM as
                // reference.
                if (U.DATA_TCM.CarData.CksCode != 0)
                {
                    if (StaticGlobals.Common.BitValue(U.DATA_TCM.CarData.PrtFlags, 27))
                    {
                        if (!StaticGlobals.Common.BitValue(U.DATA_TCM.CarData.PrtFlags, 26))
                        {
                            StaticGlobals.LOC.WarningMessage("IDS_FILE_CKS_NOT_TESTED");
                            return;
                        }
                    }
                    else
                    {
                        StaticGlobals.progressForm.Show();

                        Cursor.Current = Cursors.WaitCursor;
                        StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_VERIFY_CKS"));
                        StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_PLEASE_WAIT"));

                        // Reference for the TCM check is the TCM original buffer, paired with the
                        // TCM CksCode.
                        Int32 res = PWGChecksum.CalcolaChecksum((Int32)U.DATA_TCM.CarData.CksCode, Data, U.ORI_TCM.M.GetBuffer(), Data.Length, true);

                        Cursor.Current = Cursors.Default;
                        StaticGlobals.progressForm.Hide();

                        if (res < 0)
                        {
                            StaticGlobals.LOC.WarningMessage("IDS_FILE_CKS_WRONG", Path.GetFileName(saveFileDialog.FileName));
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads a file into the ORI slot after a size check, an MD5 comparison and the load-time
        /// checksum step. Any failing check returns before U.ORI or the controls change.
        /// </summary>
        private void buttonBrowseORI_Click(object sender, EventArgs e)
        {
            Byte[] Data = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            Data = File.ReadAllBytes(openFileDialog.FileName);

            // The file must be exactly OriSize bytes; a file one byte shorter or longer is refused
            // with a size error.
            if (Data.LongLength != U.DATA.CarData.OriSize)
            {
                StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
                return;
            }

            // A true result from MD5Comp.Compare over U.DATA.MD5Area leads to the handling below.
            // A false result goes straight on to the checksum step.
            if (MD5Comp.Compare(Data, U.DATA.MD5Area, U.DATA.CarData.OriMd5))
            {
                // If every byte of the stored digest OriMd5 equals 0xaf, the user may still accept
                // the file. Any other stored digest rejects it with an error.
                if (U.DATA.CarData.OriMd5.All(x => x.Equals((byte)0xaf)))
                {
                    if (StaticGlobals.LOC.QuestionMessage("IDS_MD5_DISABLED") == DialogResult.No)
                        return;
                    // Accepting in that case also writes Backup.VALUE_FILE_LOADED into
                    // U.SWPC.Data.FileLoaded.
                    U.SWPC.Data.FileLoaded = Backup.VALUE_FILE_LOADED;
                }
                else
                {
                    StaticGlobals.LOC.ErrorMessage("IDS_ORI_FILE_WRONG");
                    return;
                }
            }
            #region ControlloChecksum

            // Load-time checksum rules use bits 25 and 24, where saving uses 27 and 26. A zero
            // CksCode skips the step.
            if (U.DATA.CarData.CksCode != 0)
            {
                if (StaticGlobals.Common.BitValue(U.DATA.CarData.PrtFlags, 25))
                {
                    // With bit 25 set and bit 24 clear, only a warning is shown and loading
                    // continues, unlike SaveFile, which returns at the same warning.
                    if (!StaticGlobals.Common.BitValue(U.DATA.CarData.PrtFlags, 24))
                    {
                        StaticGlobals.LOC.WarningMessage("IDS_FILE_CKS_NOT_TESTED");
                    }
                }
                else
                {
                    // BringToFront keeps the progress form above the dialog that has just closed
                    // while the checksum runs.
                    StaticGlobals.progressForm.Show();
                    StaticGlobals.progressForm.BringToFront();

                    Cursor.Current = Cursors.WaitCursor;
                    StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_VERIFY_CKS"));
                    StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_PLEASE_WAIT"));
                    Int32 res;
                    // With no ORI loaded yet, the file itself is passed as its own reference
                    // buffer.
                    Byte[] ori = U.ORI.Present ? U.ORI.M.GetBuffer() : Data;
                    // The last argument is false here, while SaveFile and VerifyModForUpload pass
                    // true.
                    res = PWGChecksum.CalcolaChecksum((Int32)U.DATA.CarData.CksCode, Data, ori, Data.Length, false);

                    StaticGlobals.progressForm.Hide();
                    Cursor.Current = Cursors.Default;

                    // A positive result shows the corrected message and still loads the file. A
                    // negative result shows the wrong-checksum message and stops. Zero loads
                    // silently.
                    if (res > 0)
                    {
                        StaticGlobals.LOC.WaitMessage("IDS_FILE_CKS_CORRECTED");
                    }
                    else if (res < 0)
                    {
                        StaticGlobals.LOC.WaitMessage("IDS_FILE_CKS_WRONG", Path.GetFileName(openFileDialog.FileName));
                        return;
                    }
                }

            }
            #endregion

            // Only now is U.ORI filled, from offset 0 over the file's full length. Any earlier
            // return leaves the previous ORI state untouched.
            U.BufferToORI(Data, 0, (UInt32)Data.LongLength, ref U.ORI);
            textBoxDescORI.Text = Path.GetFileName(openFileDialog.FileName);

            // Having an ORI unlocks clearing it, browsing all five MOD slots, and encoding.
            buttonAnnullaORI.Enabled = true;
            buttonBrowseMOD1.Enabled = true;
            buttonBrowseMOD2.Enabled = true;
            buttonBrowseMOD3.Enabled = true;
            buttonBrowseMOD4.Enabled = true;
            buttonBrowseMOD5.Enabled = true;
            EncodeButton.Enabled = true;

        }

        /// <summary>
        /// Loads a file into MOD1 after the size check and VerifyModForUpload. MOD2 to MOD5 repeat
        /// this with their own section ID, text box and association combo.
        /// </summary>
        private void buttonBrowseMOD1_Click(object sender, EventArgs e)
        {
            Byte[] Data = null;
            Boolean EcuMotore = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            Data = File.ReadAllBytes(openFileDialog.FileName);

            // A MOD file must be the same length as the ORI size stored in U.DATA, not the length
            // of the loaded ORI.
            if (Data.LongLength != U.DATA.CarData.OriSize)
            {
                StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
                return;
            }

            // Any non-zero result aborts the load. That covers a file-ID error, a declined file-ID
            // warning and a wrong checksum.
            if (VerifyModForUpload(Data, Path.GetFileNameWithoutExtension(openFileDialog.FileName), EcuMotore) != 0)
                return;

            // MOD1 and MOD2 use FILE_ID_GEN_BROWSE_* section IDs, while MOD3 to MOD5 use
            // CET02_GEN_BROWSE_*. The description shown next is read back from U.MOD1 after this
            // call.
            U.AssignSection(SECTION_ID.FILE_ID_GEN_BROWSE_MOD1, Data, Path.GetFileName(openFileDialog.FileName));

            textBoxDescMOD1.Text = U.MOD1.Desc.Description;
            buttonAnnullaMOD1.Enabled = true;

            // The association combo is enabled only when it is still empty, the shared association
            // checkbox is unchecked, and MOD1_TCM or MOD2_TCM is present. The two branches
            // together amount to that OR. The panel is enabled with it if needed.
            if (comboBoxAssociaFile1.Text == "" && U.MOD1_TCM.Present && !checkBoxAssocia.Checked)
            {
                if (panelAssocia.Enabled == false)
                    panelAssocia.Enabled = true;
                comboBoxAssociaFile1.Enabled = true;
            }
            else
            {
                if (comboBoxAssociaFile1.Text == "" && U.MOD2_TCM.Present && !checkBoxAssocia.Checked)
                {
                    if (panelAssocia.Enabled == false)
                        panelAssocia.Enabled = true;
                    comboBoxAssociaFile1.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Same steps as the MOD1 browse, storing into MOD2 and driving comboBoxAssociaFile2.
        /// </summary>
        private void buttonBrowseMOD2_Click(object sender, EventArgs e)
        {
            Byte[] Data = null;
            Boolean EcuMotore = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            Data = File.ReadAllBytes(openFileDialog.FileName);
            if (Data.LongLength != U.DATA.CarData.OriSize)
            {
                StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
                return;
            }

            if (VerifyModForUpload(Data, Path.GetFileNameWithoutExtension(openFileDialog.FileName), EcuMotore) != 0)
                return;

            U.AssignSection(SECTION_ID.FILE_ID_GEN_BROWSE_MOD2, Data, Path.GetFileName(openFileDialog.FileName));

            textBoxDescMOD2.Text = U.MOD2.Desc.Description;
            buttonAnnullaMOD2.Enabled = true;

            if (comboBoxAssociaFile2.Text == "" && U.MOD1_TCM.Present && !checkBoxAssocia.Checked)
            {
                if (panelAssocia.Enabled == false)
                    panelAssocia.Enabled = true;
                comboBoxAssociaFile2.Enabled = true;
            }
            else
            {
                if (comboBoxAssociaFile2.Text == "" && U.MOD2_TCM.Present && !checkBoxAssocia.Checked)
                {
                    if (panelAssocia.Enabled == false)
                        panelAssocia.Enabled = true;
                    comboBoxAssociaFile2.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Same steps as the MOD1 browse, storing into MOD3 under a CET02 section ID.
        /// </summary>
        private void buttonBrowseMOD3_Click(object sender, EventArgs e)
        {
            Byte[] Data = null;
            Boolean EcuMotore = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            Data = File.ReadAllBytes(openFileDialog.FileName);
            if (Data.LongLength != U.DATA.CarData.OriSize)
            {
                StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
                return;
            }

            if (VerifyModForUpload(Data, Path.GetFileNameWithoutExtension(openFileDialog.FileName), EcuMotore) != 0)
                return;

            U.AssignSection(SECTION_ID.CET02_GEN_BROWSE_MOD3, Data, Path.GetFileName(openFileDialog.FileName));

            textBoxDescMOD3.Text = U.MOD3.Desc.Description;
            buttonAnnullaMOD3.Enabled = true;

            if (comboBoxAssociaFile3.Text == "" && U.MOD1_TCM.Present && !checkBoxAssocia.Checked)
            {
                if (panelAssocia.Enabled == false)
                    panelAssocia.Enabled = true;
                comboBoxAssociaFile3.Enabled = true;
            }
            else
            {
                if (comboBoxAssociaFile3.Text == "" && U.MOD2_TCM.Present && !checkBoxAssocia.Checked)
                {
                    if (panelAssocia.Enabled == false)
                        panelAssocia.Enabled = true;
                    comboBoxAssociaFile3.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as the MOD1 browse, storing into MOD4 under a CET02 section ID.
        /// </summary>
        private void buttonBrowseMOD4_Click(object sender, EventArgs e)
        {
            Byte[] Data = null;
            Boolean EcuMotore = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            Data = File.ReadAllBytes(openFileDialog.FileName);
            if (Data.LongLength != U.DATA.CarData.OriSize)
            {
                StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
                return;
            }

            if (VerifyModForUpload(Data, Path.GetFileNameWithoutExtension(openFileDialog.FileName), EcuMotore) != 0)
                return;

            U.AssignSection(SECTION_ID.CET02_GEN_BROWSE_MOD4, Data, Path.GetFileName(openFileDialog.FileName));

            textBoxDescMOD4.Text = U.MOD4.Desc.Description;
            buttonAnnullaMOD4.Enabled = true;

            if (comboBoxAssociaFile4.Text == "" && U.MOD1_TCM.Present && !checkBoxAssocia.Checked)
            {
                if (panelAssocia.Enabled == false)
                    panelAssocia.Enabled = true;
                comboBoxAssociaFile4.Enabled = true;
            }
            else
            {
                if (comboBoxAssociaFile4.Text == "" && U.MOD2_TCM.Present && !checkBoxAssocia.Checked)
                {
                    if (panelAssocia.Enabled == false)
                        panelAssocia.Enabled = true;
                    comboBoxAssociaFile4.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as the MOD1 browse, storing into MOD5 under a CET02 section ID.
        /// </summary>
        private void buttonBrowseMOD5_Click(object sender, EventArgs e)
        {
            Byte[] Data = null;
            Boolean EcuMotore = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            Data = File.ReadAllBytes(openFileDialog.FileName);
            if (Data.LongLength != U.DATA.CarData.OriSize)
            {
                StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
                return;
            }

            if (VerifyModForUpload(Data, Path.GetFileNameWithoutExtension(openFileDialog.FileName), EcuMotore) != 0)
                return;

            U.AssignSection(SECTION_ID.CET02_GEN_BROWSE_MOD5, Data, Path.GetFileName(openFileDialog.FileName));

            textBoxDescMOD5.Text = U.MOD5.Desc.Description;
            buttonAnnullaMOD5.Enabled = true;

            if (comboBoxAssociaFile5.Text == "" && U.MOD1_TCM.Present && !checkBoxAssocia.Checked)
            {
                if (panelAssocia.Enabled == false)
                    panelAssocia.Enabled = true;
                comboBoxAssociaFile5.Enabled = true;
            }
            else
            {
                if (comboBoxAssociaFile5.Text == "" && U.MOD2_TCM.Present && !checkBoxAssocia.Checked)
                {
                    if (panelAssocia.Enabled == false)
                        panelAssocia.Enabled = true;
                    comboBoxAssociaFile5.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns 0 when a MOD file may be stored and non-zero otherwise: negative for a file-ID
        /// error or wrong checksum, positive when the user declines a file-ID warning. The check
        /// runs against the ORI buffer of the chosen side, so it assumes that side's ORI is loaded.
        /// </summary>
        private Int32 VerifyModForUpload(Byte[] Data, String fileName, Boolean EcuMotore)
        {
            Int32 res;
            if (EcuMotore)
                res = U.VerifyFileID(Data, U.ORI.M.GetBuffer(), U.DATA);
            else
                res = U.VerifyFileID(Data, U.ORI_TCM.M.GetBuffer(), U.DATA_TCM);

            // A negative U.VerifyFileID result is a hard error, with no option to continue.
            if (res < 0)
            {
                StaticGlobals.LOC.ErrorMessage("IDS_FILEID_ERROR");
                return res;
            }

            // A positive result asks the user. On No, that positive value is returned and the
            // caller aborts; on Yes, checking continues to the checksum.
            if (res > 0)
            {
                if (StaticGlobals.LOC.QuestionMessage("IDS_FILEID_WARNING").Equals(DialogResult.No))
                    return res;
            }

            // From here the rules match the ORI load (bits 25 and 24, warning only when untested).
            // The difference is that res is overwritten by the checksum result and a failure
            // returns -1.
            if (EcuMotore)
            {
                if (U.DATA.CarData.CksCode != 0)
                {
                    if (StaticGlobals.Common.BitValue(U.DATA.CarData.PrtFlags, 25))
                    {

                        if (!StaticGlobals.Common.BitValue(U.DATA.CarData.PrtFlags, 24))
                        {
                            StaticGlobals.LOC.WarningMessage("IDS_FILE_CKS_NOT_TESTED");
                        }
                    }
                    else
                    {
                        // The progress form is shown and brought to the front only around the
                        // CalcolaChecksum call.
                        StaticGlobals.progressForm.Show();
                        StaticGlobals.progressForm.BringToFront();

                        Cursor.Current = Cursors.WaitCursor;
                        StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_VERIFY_CKS"));
                        StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_PLEASE_WAIT"));

                        // Uses the loaded ORI as reference and passes true as the last argument.
                        // The file-ID result in res is discarded here.
                        res = PWGChecksum.CalcolaChecksum((Int32)U.DATA.CarData.CksCode, Data, U.ORI.M.GetBuffer(), Data.Length, true);

                        StaticGlobals.progressForm.Hide();
                        Cursor.Current = Cursors.Default;

                        // A positive checksum result only informs the user; the method still
                        // returns 0, so the file is accepted.
                        if (res > 0)
                        {
                            StaticGlobals.LOC.WaitMessage("IDS_FILE_CKS_CORRECTED");
                        }
                        else if (res < 0)
                        {
                            // fileName arrives without its extension, so the message names the
                            // file without it.
                            StaticGlobals.LOC.WaitMessage("IDS_FILE_CKS_WRONG", fileName);
                            return -1;
                        }
                    }
                }
            }
            else
            {
                // TCM branch: the same checksum rules against U.DATA_TCM and U.ORI_TCM.
                if (U.DATA_TCM.CarData.CksCode != 0)
                {
                    if (StaticGlobals.Common.BitValue(U.DATA_TCM.CarData.PrtFlags, 25))
                    {

                        if (!StaticGlobals.Common.BitValue(U.DATA_TCM.CarData.PrtFlags, 24))
                        {
                            StaticGlobals.LOC.WarningMessage("IDS_FILE_CKS_NOT_TESTED");
                        }
                    }
                    else
                    {
                        StaticGlobals.progressForm.Show();
                        StaticGlobals.progressForm.BringToFront();

                        Cursor.Current = Cursors.WaitCursor;
                        StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_VERIFY_CKS"));
                        StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_PLEASE_WAIT"));

                        // The TCM file is checked against the TCM original buffer with the TCM
                        // CksCode.
                        res = PWGChecksum.CalcolaChecksum((Int32)U.DATA_TCM.CarData.CksCode, Data, U.ORI_TCM.M.GetBuffer(), Data.Length, true);

                        StaticGlobals.progressForm.Hide();
                        Cursor.Current = Cursors.Default;

                        if (res > 0)
                        {
                            StaticGlobals.LOC.WaitMessage("IDS_FILE_CKS_CORRECTED");
                        }
                        else if (res < 0)
                        {
                            StaticGlobals.LOC.WaitMessage("IDS_FILE_CKS_WRONG", fileName);
                            return -1;
                        }
                    }
                }
            }
            // Reached when no check failed, including when CksCode is zero or the checksum was
            // skipped.
            return 0;
        }

        /// <summary>
        /// After confirmation, marks ORI and all five MOD and DIFF slots as not present and resets
        /// their controls. MOD slots cannot exist without an ORI, so their browse buttons are
        /// disabled until an ORI is loaded again.
        /// </summary>
        private void buttonAnnullaORI_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "ORI") == DialogResult.No)
                return;

            // Only the Present flag is cleared; the slot's buffer is not touched here.
            U.ORI.Present = false;
            textBoxDescORI.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            buttonBrowseORI.Enabled = true;

            buttonSaveORI.Enabled = false;
            buttonAnnullaORI.Enabled = false;

            // Each chained assignment clears a MOD slot and its DIFF slot in one step, so the save
            // handlers cannot rebuild MOD from a stale DIFF.
            U.MOD1.Present = U.DIFF1.Present = false;
            textBoxDescMOD1.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            buttonBrowseMOD1.Enabled = false;
            buttonSaveMOD1.Enabled = false;
            buttonAnnullaMOD1.Enabled = false;

            U.MOD2.Present = U.DIFF2.Present = false;
            textBoxDescMOD2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            buttonBrowseMOD2.Enabled = false;
            buttonSaveMOD2.Enabled = false;
            buttonAnnullaMOD2.Enabled = false;

            U.MOD3.Present = U.DIFF3.Present = false;
            textBoxDescMOD3.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            buttonBrowseMOD3.Enabled = false;
            buttonSaveMOD3.Enabled = false;
            buttonAnnullaMOD3.Enabled = false;

            U.MOD4.Present = U.DIFF4.Present = false;
            textBoxDescMOD4.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            buttonBrowseMOD4.Enabled = false;
            buttonSaveMOD4.Enabled = false;
            buttonAnnullaMOD4.Enabled = false;

            U.MOD5.Present = U.DIFF5.Present = false;
            textBoxDescMOD5.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            buttonBrowseMOD5.Enabled = false;
            buttonSaveMOD5.Enabled = false;
            buttonAnnullaMOD5.Enabled = false;

            // Association choices are emptied and the panel disabled, since they refer to MOD
            // slots that were just cleared.
            comboBoxAssociaFile1.Items.Clear();
            comboBoxAssociaFile2.Items.Clear();
            comboBoxAssociaFile3.Items.Clear();
            comboBoxAssociaFile4.Items.Clear();
            comboBoxAssociaFile5.Items.Clear();
            panelAssocia.Enabled = false;

            // Encoding stays available while a TCM original is still present.
            if (!U.ORI_TCM.Present)
                EncodeButton.Enabled = false;

        }


        /// <summary>
        /// Clears MOD1 after confirmation. A slot from the database is removed on the device, and a
        /// local slot is cleared by its Present flags. On device failure the error is shown and
        /// nothing else changes.
        /// </summary>
        private void buttonAnnullaMOD1_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "MOD1") == DialogResult.No)
                return;
            // A slot that came from the database is cleared on the device rather than locally: its
            // DB_DESC_MOD section for a full file, its DB_DESC_DIFF section for a diff.
            if (MOD1FromDb)
            {
                // The section cleared depends on MOD1IsDiff; both calls pass 0 as the first
                // argument.
                Int32 ret;
                if (!MOD1IsDiff)
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_MOD_1);
                else
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_DIFF_1);
                // Any non-zero return counts as failure, and the slot keeps its database flags and
                // controls.
                if (ret != 0)
                {
                    StaticGlobals.LOC.ErrorMessage("USB_REMOVE_FILE_ERR");
                    return;
                }
                // Both flags are reset so the next clear takes the local path. Browsing is
                // re-enabled, and U.MOD1's Present flag is left as it was.
                MOD1FromDb = false;
                MOD1IsDiff = false;
                buttonBrowseMOD1.Enabled = true;
            }
            else
                U.MOD1.Present = U.DIFF1.Present = false;

            textBoxDescMOD1.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");

            // Both paths end with the slot's save, clear and association controls disabled and the
            // combo text emptied.
            buttonSaveMOD1.Enabled = false;
            buttonAnnullaMOD1.Enabled = false;
            comboBoxAssociaFile1.Enabled = false;
            comboBoxAssociaFile1.Text = "";

        }

        /// <summary>
        /// Same steps as the MOD1 clear, using MOD2FromDb, MOD2IsDiff and the _2 database sections.
        /// </summary>
        private void buttonAnnullaMOD2_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "MOD2") == DialogResult.No)
                return;
            if (MOD2FromDb)
            {
                Int32 ret;
                if (!MOD2IsDiff)
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_MOD_2);
                else
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_DIFF_2);
                if (ret != 0)
                {
                    StaticGlobals.LOC.ErrorMessage("USB_REMOVE_FILE_ERR");
                    return;
                }
                MOD2FromDb = false;
                MOD2IsDiff = false;
                buttonBrowseMOD2.Enabled = true;
            }
            else
                U.MOD2.Present = U.DIFF2.Present = false;

            textBoxDescMOD2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");

            buttonSaveMOD2.Enabled = false;
            buttonAnnullaMOD2.Enabled = false;
            comboBoxAssociaFile2.Enabled = false;
            comboBoxAssociaFile2.Text = "";

        }

        /// <summary>
        /// Same steps as the MOD1 clear, using MOD3FromDb, MOD3IsDiff and the _3 database sections.
        /// </summary>
        private void buttonAnnullaMOD3_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "MOD3") == DialogResult.No)
                return;
            if (MOD3FromDb)
            {
                Int32 ret;
                if (!MOD3IsDiff)
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_MOD_3);
                else
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_DIFF_3);
                if (ret != 0)
                {
                    StaticGlobals.LOC.ErrorMessage("USB_REMOVE_FILE_ERR");
                    return;
                }
                MOD3FromDb = false;
                MOD3IsDiff = false;
                buttonBrowseMOD3.Enabled = true;
            }
            else
                U.MOD3.Present = U.DIFF3.Present = false;

            textBoxDescMOD3.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");

            buttonSaveMOD3.Enabled = false;
            buttonAnnullaMOD3.Enabled = false;
            comboBoxAssociaFile3.Enabled = false;
            comboBoxAssociaFile3.Text = "";

        }

        /// <summary>
        /// Same steps as the MOD1 clear, using MOD4FromDb, MOD4IsDiff and the _4 database sections.
        /// </summary>
        private void buttonAnnullaMOD4_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "MOD4") == DialogResult.No)
                return;
            if (MOD4FromDb)
            {
                Int32 ret;
                if (!MOD4IsDiff)
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_MOD_4);
                else
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_DIFF_4);
                if (ret != 0)
                {
                    StaticGlobals.LOC.ErrorMessage("USB_REMOVE_FILE_ERR");
                    return;
                }
                MOD4FromDb = false;
                MOD4IsDiff = false;
                buttonBrowseMOD4.Enabled = true;
            }
            else
                U.MOD4.Present = U.DIFF4.Present = false;

            textBoxDescMOD4.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");

            buttonSaveMOD4.Enabled = false;
            buttonAnnullaMOD4.Enabled = false;
            comboBoxAssociaFile4.Enabled = false;
            comboBoxAssociaFile4.Text = "";

        }

        /// <summary>
        /// Same steps as the MOD1 clear, using MOD5FromDb, MOD5IsDiff and the _5 database sections.
        /// </summary>
        private void buttonAnnullaMOD5_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "MOD5") == DialogResult.No)
                return;
            if (MOD5FromDb)
            {
                Int32 ret;
                if (!MOD5IsDiff)
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_MOD_5);
                else
                    ret = StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_DIFF_5);
                if (ret != 0)
                {
                    StaticGlobals.LOC.ErrorMessage("USB_REMOVE_FILE_ERR");
                    return;
                }
                MOD5FromDb = false;
                MOD5IsDiff = false;
                buttonBrowseMOD5.Enabled = true;
            }
            else
                U.MOD5.Present = U.DIFF5.Present = false;

            textBoxDescMOD5.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");

            buttonSaveMOD5.Enabled = false;
            buttonAnnullaMOD5.Enabled = false;
            comboBoxAssociaFile5.Enabled = false;
            comboBoxAssociaFile5.Text = "";

        }


    }
}
