/*
 * Loads, cancels and pairs the two TCM modified-file slots (MOD1 and MOD2) next to the TCM
 * original, and keeps five pairing combo boxes in step with them. A load is accepted only if the
 * file size equals OriSize and VerifyModForUpload returns 0; its description is then shown in the
 * slot's text box and added to every combo. Cancelling removes that same text from the combos, so
 * the text boxes and combo items act as shared keys and must stay identical. SearchModTcmFromDesc
 * turns a combo choice back into a section number, which AddItemToAssociateSection uses to fill
 * ASSOCIATE.EcmTcm[Index] with an ECM hash and a TCM hash.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PWGGlobals;
using MD5COMPUTE;
using PWGBACKUPDEFS;
using System.IO;
namespace MelviFen
{
    public partial class EncodeDecodeForm : Form
    {
        /// <summary>
        /// Loads a file into the MOD1 TCM slot. Nothing changes on the form if the dialog is
        /// cancelled, the size is wrong or verification gives a nonzero result. EcuMotore is always
        /// false here.
        /// </summary>
        private void buttonBrowseMOD1_2_Click(object sender, EventArgs e)
        {
            byte[] destFile = null;
            bool EcuMotore = false;
            string sModName = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            // Read before the box is overwritten, because removing the old entry from the combos
            // needs the previous text.
            sModName = this.textBoxDescMOD1_2.Text;
            destFile = File.ReadAllBytes(openFileDialog.FileName);
            // The size must match exactly. For example, with an OriSize of 1048576 a file of
            // 1048575 bytes only shows the error, and the loaded slot is kept.
            if (destFile.Length != this.U.DATA_TCM.CarData.OriSize)
                StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
            else if (this.VerifyModForUpload(destFile, Path.GetFileNameWithoutExtension(openFileDialog.FileName), EcuMotore) == 0)
            {
                // Once the new file is accepted, the old description is taken out of every pairing
                // list, so that reloading does not leave a stale entry. A rejected file leaves the
                // loaded one pairable. An empty box or the placeholder text has nothing to remove.
                if (sModName != "" && sModName != "NON PRESENTE")
                    this.ComboBoxRemoveItem(sModName);
                // AssignSection gets the file name with its extension, while verification above
                // got it without.
                this.U.AssignSection(SECTION_ID.SEC_MOD1_TCM, destFile, Path.GetFileName(openFileDialog.FileName));
                // The box takes the description stored by AssignSection, and this text is what
                // gets added to the combos, later removed, and matched by SearchModTcmFromDesc.
                this.textBoxDescMOD1_2.Text = this.U.MOD1_TCM.Desc.Description;
                this.buttonAnnullaMOD1_2.Enabled = true;
                // With the pairing check box unchecked, any present ECM MOD slot enables the
                // panel.
                if (!this.panelAssocia.Enabled && !this.checkBoxAssocia.Checked && (this.U.MOD1.Present || this.U.MOD2.Present || (this.U.MOD3.Present || this.U.MOD4.Present) || this.U.MOD5.Present))
                    this.panelAssocia.Enabled = true;
                // A present ORI enables the panel even when the check box is checked.
                if (!this.panelAssocia.Enabled && this.U.ORI.Present)
                    this.panelAssocia.Enabled = true;
                // Each combo is enabled only for a present ECM MOD slot and only while the check
                // box is unchecked, which matches checkBoxAssocia_CheckedChanged disabling all
                // five when it is checked.
                if (this.U.MOD1.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile1.Enabled = true;
                if (this.U.MOD2.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile2.Enabled = true;
                if (this.U.MOD3.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile3.Enabled = true;
                if (this.U.MOD4.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile4.Enabled = true;
                if (this.U.MOD5.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile5.Enabled = true;
                // ComboBoxAddItem skips lists that already hold the text, so reloading the same
                // description does not duplicate it.
                this.ComboBoxAddItem(this.textBoxDescMOD1_2.Text);
            }
        }

        /// <summary>
        /// Same as the MOD1 handler, but with SEC_MOD2_TCM, the MOD2 box and the MOD2 cancel
        /// button.
        /// </summary>
        private void buttonBrowseMOD2_2_Click(object sender, EventArgs e)
        {
            byte[] destFile = null;
            bool EcuMotore = false;
            string sModName = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            sModName = this.textBoxDescMOD2_2.Text;
            destFile = File.ReadAllBytes(openFileDialog.FileName);
            if (destFile.Length != this.U.DATA_TCM.CarData.OriSize)
                StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
            else if (this.VerifyModForUpload(destFile, Path.GetFileNameWithoutExtension(openFileDialog.FileName), EcuMotore) == 0)
            {
                // As in the MOD1 handler, the previous description is dropped only after the new
                // file passes verification.
                if (sModName != "" && sModName != "NON PRESENTE")
                    this.ComboBoxRemoveItem(sModName);
                this.U.AssignSection(SECTION_ID.SEC_MOD2_TCM, destFile, Path.GetFileName(openFileDialog.FileName));
                this.textBoxDescMOD2_2.Text = this.U.MOD2_TCM.Desc.Description;
                this.buttonAnnullaMOD2_2.Enabled = true;
                if (!this.panelAssocia.Enabled && !this.checkBoxAssocia.Checked && (this.U.MOD1.Present || this.U.MOD2.Present || (this.U.MOD3.Present || this.U.MOD4.Present) || this.U.MOD5.Present))
                    this.panelAssocia.Enabled = true;
                if (!this.panelAssocia.Enabled && this.U.ORI.Present)
                    this.panelAssocia.Enabled = true;
                if (this.U.MOD1.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile1.Enabled = true;
                if (this.U.MOD2.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile2.Enabled = true;
                if (this.U.MOD3.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile3.Enabled = true;
                if (this.U.MOD4.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile4.Enabled = true;
                if (this.U.MOD5.Present && !this.checkBoxAssocia.Checked)
                    this.comboBoxAssociaFile5.Enabled = true;
                this.ComboBoxAddItem(this.textBoxDescMOD2_2.Text);
            }
        }

        /// <summary>
        /// Cancels the TCM original and with it both TCM MOD slots. The MOD browse buttons are
        /// disabled, so no MOD can be loaded until an original is present again.
        /// </summary>
        private void buttonAnnullaORI2_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "ORI") == DialogResult.No)
                return;
            this.U.ORI_TCM.Present = false;
            this.textBoxDescORI2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            this.buttonBrowseORI2.Enabled = true;
            this.buttonSaveORI2.Enabled = false;
            this.buttonAnnullaORI2.Enabled = false;
            // The chained assignment clears both the MOD and the DIFF flag of slot 1.
            this.U.MOD1_TCM.Present = this.U.DIFF1_TCM.Present = false;
            this.textBoxDescMOD1_2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            this.buttonBrowseMOD1_2.Enabled = false;
            this.buttonSaveMOD1_2.Enabled = false;
            this.buttonAnnullaMOD1_2.Enabled = false;
            this.U.MOD2_TCM.Present = this.U.DIFF2_TCM.Present = false;
            this.textBoxDescMOD2_2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            this.buttonBrowseMOD2_2.Enabled = false;
            this.buttonSaveMOD2_2.Enabled = false;
            this.buttonAnnullaMOD2_2.Enabled = false;
            // Items.Clear empties the whole lists, not only the TCM descriptions.
            this.comboBoxAssociaFile1.Items.Clear();
            this.comboBoxAssociaFile2.Items.Clear();
            this.comboBoxAssociaFile3.Items.Clear();
            this.comboBoxAssociaFile4.Items.Clear();
            this.comboBoxAssociaFile5.Items.Clear();
            this.panelAssocia.Enabled = false;
            // If ORI is still present, EncodeButton keeps its state. Otherwise it is disabled.
            if (this.U.ORI.Present)
                return;
            this.EncodeButton.Enabled = false;
        }

        /// <summary>
        /// Cancels MOD1 TCM after confirmation. Only a No answer aborts.
        /// </summary>
        private void buttonAnnullaMOD1_2_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "MOD1") == DialogResult.No)
                return;
            if (this.MOD1_2FromDb)
            {
                // A file that came from the device is cleared there rather than only flagged. The
                // slot depends on whether it was stored as a diff or not. On a
                // nonzero result the method returns before any state or control changes, so the
                // entry stays listed and can be cancelled again.
                int usbWriteErr = !this.MOD1_2IsDiff ? StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_MOD_1_TCM) : StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_DIFF_1_TCM);
                if (usbWriteErr != 0)
                {
                    StaticGlobals.LOC.ErrorMessage("USB_REMOVE_FILE_ERR");
                    return;
                }
                this.MOD1_2FromDb = false;
                this.MOD1_2IsDiff = false;
                // Browse is re-enabled only in the device branch. In the local branch only the
                // flags are cleared, and the browse button keeps its state.
                this.buttonBrowseMOD1_2.Enabled = true;
            }
            else
                this.U.MOD1_TCM.Present = this.U.DIFF1_TCM.Present = false;
            // This must run before the box is set to the not-present text, because removal matches
            // on the current text.
            this.ComboBoxRemoveItem(this.textBoxDescMOD1_2.Text);
            this.textBoxDescMOD1_2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            this.buttonSaveMOD1_2.Enabled = false;
            this.buttonAnnullaMOD1_2.Enabled = false;
        }

        /// <summary>
        /// Cancels MOD2 TCM, the same way as for MOD1.
        /// </summary>
        private void buttonAnnullaMOD2_2_Click(object sender, EventArgs e)
        {
            if (StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_DELETE_FILE", "MOD2") == DialogResult.No)
                return;
            if (this.MOD2_2FromDb)
            {
                // Same as for MOD1, with the MOD2 slots. A nonzero result
                // aborts with nothing changed.
                int usbWriteErr = !this.MOD2_2IsDiff ? StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_MOD_2_TCM) : StaticGlobals.PWGIII.Clear_Unique(0, Backup.DB_DESC_DIFF_2_TCM);
                if (usbWriteErr != 0)
                {
                    StaticGlobals.LOC.ErrorMessage("USB_REMOVE_FILE_ERR");
                    return;
                }
                this.MOD2_2FromDb = false;
                this.MOD2_2IsDiff = false;
                this.buttonBrowseMOD2_2.Enabled = true;
            }
            else
                this.U.MOD2_TCM.Present = this.U.DIFF2_TCM.Present = false;
            // The order matters here too: the old text is removed before it is replaced.
            this.ComboBoxRemoveItem(this.textBoxDescMOD2_2.Text);
            this.textBoxDescMOD2_2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
            this.buttonSaveMOD2_2.Enabled = false;
            this.buttonAnnullaMOD2_2.Enabled = false;
        }

        /// <summary>
        /// Adds the name to each of the five lists that lacks it. Then each combo whose ECM slot n
        /// has MOD n or DIFF n present selects index 0, which is the first item and not necessarily
        /// the new one. For example, if a list holds "A" and "B" is added, it shows "A". Index 0 is
        /// always valid, because every list holds at least NameMod at that point.
        /// </summary>
        private void ComboBoxAddItem(string NameMod)
        {
            if (!this.comboBoxAssociaFile1.Items.Contains(NameMod))
                this.comboBoxAssociaFile1.Items.Add(NameMod);
            if (!this.comboBoxAssociaFile2.Items.Contains(NameMod))
                this.comboBoxAssociaFile2.Items.Add(NameMod);
            if (!this.comboBoxAssociaFile3.Items.Contains(NameMod))
                this.comboBoxAssociaFile3.Items.Add(NameMod);
            if (!this.comboBoxAssociaFile4.Items.Contains(NameMod))
                this.comboBoxAssociaFile4.Items.Add(NameMod);
            if (!this.comboBoxAssociaFile5.Items.Contains(NameMod))
                this.comboBoxAssociaFile5.Items.Add(NameMod);
            if (this.U.MOD1.Present || this.U.DIFF1.Present)
                this.comboBoxAssociaFile1.SelectedIndex = 0;
            if (this.U.MOD2.Present || this.U.DIFF2.Present)
                this.comboBoxAssociaFile2.SelectedIndex = 0;
            if (this.U.MOD3.Present || this.U.DIFF3.Present)
                this.comboBoxAssociaFile3.SelectedIndex = 0;
            if (this.U.MOD4.Present || this.U.DIFF4.Present)
                this.comboBoxAssociaFile4.SelectedIndex = 0;
            // This early return is the same test as above, inverted for slot 5.
            if (!this.U.MOD5.Present && !this.U.DIFF5.Present)
                return;
            this.comboBoxAssociaFile5.SelectedIndex = 0;
        }

        /// <summary>
        /// Removes the name from every list that holds it. Because ComboBoxAddItem never adds
        /// duplicates, one Remove clears it. When a list becomes empty its displayed text is
        /// blanked. A name found in no list changes nothing.
        /// </summary>
        private void ComboBoxRemoveItem(string NameMod)
        {
            if (this.comboBoxAssociaFile1.Items.Contains(NameMod))
            {
                this.comboBoxAssociaFile1.Items.Remove(NameMod);
                if (this.comboBoxAssociaFile1.Items.Count == 0)
                    this.comboBoxAssociaFile1.Text = "";
            }
            if (this.comboBoxAssociaFile2.Items.Contains(NameMod))
            {
                this.comboBoxAssociaFile2.Items.Remove(NameMod);
                if (this.comboBoxAssociaFile2.Items.Count == 0)
                    this.comboBoxAssociaFile2.Text = "";
            }
            if (this.comboBoxAssociaFile3.Items.Contains(NameMod))
            {
                this.comboBoxAssociaFile3.Items.Remove(NameMod);
                if (this.comboBoxAssociaFile3.Items.Count == 0)
                    this.comboBoxAssociaFile3.Text = "";
            }
            if (this.comboBoxAssociaFile4.Items.Contains(NameMod))
            {
                this.comboBoxAssociaFile4.Items.Remove(NameMod);
                if (this.comboBoxAssociaFile4.Items.Count == 0)
                    this.comboBoxAssociaFile4.Text = "";
            }
            if (!this.comboBoxAssociaFile5.Items.Contains(NameMod))
                return;
            this.comboBoxAssociaFile5.Items.Remove(NameMod);
            if (this.comboBoxAssociaFile5.Items.Count != 0)
                return;
            this.comboBoxAssociaFile5.Text = "";
        }

        /// <summary>
        /// Maps a description back to a section number. The MOD1 box is checked before MOD2, so if
        /// both boxes hold the same text, MOD1 wins. For example, a match on MOD1 gives AREA_DIFF_1_TCM
        /// when DIFF1_TCM is present and AREA_MOD_1_TCM otherwise. No match gives 0.
        /// </summary>
        private byte SearchModTcmFromDesc(string DescFile)
        {
            // The DIFF flag only chooses which constant is returned, and the text comparison is
            // the same in both branches. string.Compare is case-sensitive, so text that differs
            // only in case does not match.
            if (this.U.DIFF1_TCM.Present)
            {
                if (string.Compare(DescFile, this.textBoxDescMOD1_2.Text) == 0)
                    return Backup.AREA_DIFF_1_TCM;
            }
            else if (string.Compare(DescFile, this.textBoxDescMOD1_2.Text) == 0)
                return Backup.AREA_MOD_1_TCM;
            if (this.U.DIFF2_TCM.Present)
            {
                if (string.Compare(DescFile, this.textBoxDescMOD2_2.Text) == 0)
                    return Backup.AREA_DIFF_2_TCM;
            }
            else if (string.Compare(DescFile, this.textBoxDescMOD2_2.Text) == 0)
                return Backup.AREA_MOD_2_TCM;
            // A result of 0 makes AddItemToAssociateSection skip the TCM hash.
            return 0;
        }

        /// <summary>
        /// This is the reverse of SearchModTcmFromDesc. AREA_DIFF_1_TCM or AREA_MOD_1_TCM yields the
        /// MOD1 description, and AREA_DIFF_2_TCM or AREA_MOD_2_TCM the MOD2 description. Any other
        /// section leaves DescFile empty.
        /// </summary>
        private void SearchModTcmFromSection(int nSection, ref string DescFile)
        {
            // Cleared first so that any section other than the four handled ones yields an empty
            // string.
            DescFile = "";
            if (nSection == Backup.AREA_DIFF_1_TCM || nSection == Backup.AREA_MOD_1_TCM)
                DescFile = this.textBoxDescMOD1_2.Text;
            if (nSection != Backup.AREA_DIFF_2_TCM)
            {
                if (nSection != Backup.AREA_MOD_2_TCM)
                    return;
            }
            DescFile = this.textBoxDescMOD2_2.Text;
        }

        /// <summary>
        /// The ECM hash is computed from a copy of buf over the AreaMd5Ecm areas into
        /// EcmTcm[Index].Md5_ECM. The combo text is then mapped to a section, which is stored in
        /// SectionTCM. Index must be valid for EcmTcm. When the text matches neither box,
        /// SectionTCM is 0 and Md5_TCM is not written by this method.
        /// </summary>
        private void AddItemToAssociateSection(int Index, byte[] buf, string comboText, MD5COMPUTE.MD5Area[] AreaMd5Ecm, MD5COMPUTE.MD5Area[] AreaMd5Tcm)
        {
            byte[] MD5buffer = null;
            MD5buffer = new byte[buf.Length];
            Array.Copy(buf, 0, MD5buffer, 0, buf.Length);
            this.MD5Comp.Calculate(MD5buffer, AreaMd5Ecm, ref this.U.ASSOCIATE.EcmTcm[Index].Md5_ECM);
            this.U.ASSOCIATE.EcmTcm[Index].SectionTCM = this.SearchModTcmFromDesc(comboText);
            // For example, if comboText equals the MOD1 box and DIFF1_TCM is present, SectionTCM
            // is AREA_DIFF_1_TCM, and the hash is still taken from MOD1_TCM.M over the AreaMd5Tcm
            // areas.
            if (this.U.ASSOCIATE.EcmTcm[Index].SectionTCM == Backup.AREA_MOD_1_TCM || this.U.ASSOCIATE.EcmTcm[Index].SectionTCM == Backup.AREA_DIFF_1_TCM)
                this.MD5Comp.Calculate(this.U.MOD1_TCM.M.ToArray(), AreaMd5Tcm, ref this.U.ASSOCIATE.EcmTcm[Index].Md5_TCM);
            // The MOD1 constants fall through these tests and return, so only the MOD2 section
            // values reach the MOD2 hash.
            if (this.U.ASSOCIATE.EcmTcm[Index].SectionTCM != Backup.AREA_MOD_2_TCM)
            {
                if (this.U.ASSOCIATE.EcmTcm[Index].SectionTCM != Backup.AREA_DIFF_2_TCM)
                    return;
            }
            this.MD5Comp.Calculate(this.U.MOD2_TCM.M.ToArray(), AreaMd5Tcm, ref this.U.ASSOCIATE.EcmTcm[Index].Md5_TCM);
        }

        /// <summary>
        /// When checked, all five combos are disabled. When unchecked, combo n is enabled only if
        /// ECM MOD n is present and at least one of MOD1_TCM and MOD2_TCM is present. This handler
        /// never changes panelAssocia.
        /// </summary>
        private void checkBoxAssocia_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxAssocia.Checked)
            {
                this.comboBoxAssociaFile1.Enabled = false;
                this.comboBoxAssociaFile2.Enabled = false;
                this.comboBoxAssociaFile3.Enabled = false;
                this.comboBoxAssociaFile4.Enabled = false;
                this.comboBoxAssociaFile5.Enabled = false;
            }
            else
            {
                if (this.U.MOD1.Present && (this.U.MOD1_TCM.Present || this.U.MOD2_TCM.Present))
                    this.comboBoxAssociaFile1.Enabled = true;
                if (this.U.MOD2.Present && (this.U.MOD1_TCM.Present || this.U.MOD2_TCM.Present))
                    this.comboBoxAssociaFile2.Enabled = true;
                if (this.U.MOD3.Present && (this.U.MOD1_TCM.Present || this.U.MOD2_TCM.Present))
                    this.comboBoxAssociaFile3.Enabled = true;
                if (this.U.MOD4.Present && (this.U.MOD1_TCM.Present || this.U.MOD2_TCM.Present))
                    this.comboBoxAssociaFile4.Enabled = true;
                if (this.U.MOD5.Present)
                {
                    if (!this.U.MOD1_TCM.Present)
                    {
                        if (!this.U.MOD2_TCM.Present)
                            return;
                    }
                    this.comboBoxAssociaFile5.Enabled = true;
                }
            }
        }

        /// <summary>
        /// components is disposed only when disposing is true, but U.Dispose() runs on every call,
        /// including disposing false, before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            this.U.Dispose();
            base.Dispose(disposing);
        }
    }
}
