/*
 * Builds a device image from the loaded ECM and TCM files and saves it to a file the user picks.
 * It also loads and saves TCM files and fetches an original from the data bank service.
 * EncodeButton_Click checks the form and clears the sections it will rewrite. It then uses
 * CheckDataPresence to learn which side has a data section, uploads each part (compressed when
 * Compressed is set), closes the session and downloads the finished image. All handlers share
 * state through the U object and the form's controls, so a TCM original must be loaded before its
 * modified files can be rebuilt or browsed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PWGBACKUPDEFS;
using PWGGlobals;

namespace MelviFen
{
    /// <summary>
    /// Summary description for EncodeDecodeForm.
    /// </summary>
    public partial class EncodeDecodeForm : Form
    {
        /// <summary>
        /// Reads the header of device 0 and reports whether its section index lists a section of
        /// type AREA_NORMAL_DATA (ECM) or AREA_DATA_TCM (TCM). It returns false when the header
        /// read fails. As a side effect it overwrites U.INDEX with the index just read.
        /// </summary>
        private bool CheckDataPresence(bool isECM)
        {
            // Starts false, so both a failed header read and an index with no matching section
            // report no data.
            bool bRetval = false;
            byte[] Blocco = null;
            // Picks the one section type searched for; the other side's data section is ignored in
            // this call.
            int sectionType = -1;
            if (isECM)
                sectionType = Backup.AREA_NORMAL_DATA;
            else
                sectionType = Backup.AREA_DATA_TCM;

            // The header is read into a new buffer on each call, so the result reflects the device
            // as it is now, not an earlier read.
            int sts = PWGGlobals.StaticGlobals.PWGIII.Read_Header(0, ref Blocco);
            if (sts != 0)
            {
                return bRetval;
            }

            // The parsed index is stored in the shared U.INDEX, so every call replaces whatever
            // index an earlier step left there.
            U.BufferToINDEX(Blocco, 0, ref U.INDEX);

            // Stops at the first entry whose type matches; a duplicate matching entry makes no
            // difference to the result.
            foreach (PWGBACKUPDEFS.s_INDEX_ENTRY item in U.INDEX.SectionList)
            {
                if (item.Type == sectionType)
                {
                    bRetval = true;
                    break;
                }
            }
            return bRetval;
        }
        private void EncodeButton_Click(object sender, EventArgs e)
        {
            // Every ECM slot (1 to 5) and TCM slot (1_2, 2_2) that holds a modified file or a diff
            // needs a description, because that text is later written into the uploaded MOD or
            // DIFF record. For example, DIFF3 loaded with an empty textBoxDescMOD3 stops the
            // encode here.
            if ((U.MOD1.Present || U.DIFF1.Present) && textBoxDescMOD1.Text.Length == 0 ||
                (U.MOD2.Present || U.DIFF2.Present) && textBoxDescMOD2.Text.Length == 0 ||
                (U.MOD3.Present || U.DIFF3.Present) && textBoxDescMOD3.Text.Length == 0 ||
                (U.MOD4.Present || U.DIFF4.Present) && textBoxDescMOD4.Text.Length == 0 ||
                (U.MOD5.Present || U.DIFF5.Present) && textBoxDescMOD5.Text.Length == 0 ||
                (U.MOD1_TCM.Present || U.DIFF1_TCM.Present) && textBoxDescMOD1_2.Text.Length == 0 ||
                (U.MOD2_TCM.Present || U.DIFF2_TCM.Present) && textBoxDescMOD2_2.Text.Length == 0)
            {
                // Returns before any device call, so the cursor, status and device are left
                // untouched.
                PWGGlobals.StaticGlobals.LOC.WarningMessage("IDS_MOD_DESC_REQUIRED");
                return;
            }

            // A data section without its original cannot be encoded, because diffs are built and
            // applied against the original of the same side.
            if ((!U.ORI.Present && U.DATA.Present) || (!U.ORI_TCM.Present && U.DATA_TCM.Present))
            {
                // Nothing has been opened yet, so returning here needs no cleanup.
                PWGGlobals.StaticGlobals.LOC.WarningMessage("IDS_ORI_FILE_REQUIRED");
                return;
            }

            // aggiunto per verificare i dati associati  per la centralina ECM e TCM
            if ((U.MOD1.Present || U.DIFF1.Present) && ((U.MOD1_TCM.Present || U.MOD2_TCM.Present || U.DIFF1_TCM.Present || U.DIFF2_TCM.Present) && comboBoxAssociaFile1.Text.Equals("")) ||
            (U.MOD2.Present || U.DIFF2.Present) && ((U.MOD1_TCM.Present || U.MOD2_TCM.Present || U.DIFF1_TCM.Present || U.DIFF2_TCM.Present) && comboBoxAssociaFile2.Text.Equals("")) ||
            (U.MOD3.Present || U.DIFF3.Present) && ((U.MOD1_TCM.Present || U.MOD2_TCM.Present || U.DIFF1_TCM.Present || U.DIFF2_TCM.Present) && comboBoxAssociaFile3.Text.Equals("")) ||
            (U.MOD4.Present || U.DIFF4.Present) && ((U.MOD1_TCM.Present || U.MOD2_TCM.Present || U.DIFF1_TCM.Present || U.DIFF2_TCM.Present) && comboBoxAssociaFile4.Text.Equals("")) ||
            (U.MOD5.Present || U.DIFF5.Present) && ((U.MOD1_TCM.Present || U.MOD2_TCM.Present || U.DIFF1_TCM.Present || U.DIFF2_TCM.Present) && comboBoxAssociaFile5.Text.Equals("")))
            {
                // This check applies only when at least one TCM modified file or diff is loaded.
                // Each ECM slot that holds a modified file or a diff must then have a TCM file
                // chosen in its association combo box; with no TCM files loaded, empty combo boxes
                // are accepted.
                PWGGlobals.StaticGlobals.LOC.WarningMessage("IDS_ASSOCIATE_MISSING");
                return;
            }

            // Cleared before the device session starts, so the form is in encode mode for the rest
            // of this handler.
            m_Decoding = false;

            // The wait cursor stays until the Esci label, or until just before the saved-file
            // message on success.
            Cursor = Cursors.WaitCursor;
            StaticGlobals.DisplayStatus("IDS_CONNECTING_MASTER");

            int sts;
            // Opens the session on device 0; every later PWGIII call in this handler also targets
            // device 0. If opening fails, control falls straight to Esci with the nonzero status.
            sts = StaticGlobals.PWGIII.Open_Unique(0);
            if (sts == 0)
            {
                // Clears every section whose ID is not in the case list below. Listed sections
                // (the data areas, the values 3, 4 and 5, and every description section) keep
                // their contents; all others are emptied so the uploads that follow start from an
                // empty section.
                foreach (PWGBACKUPDEFS.SECTION_ID item in Enum.GetValues(typeof(PWGBACKUPDEFS.SECTION_ID)))
                {
                    switch ((int)item)
                    {
                        case Backup.AREA_NORMAL_DATA:
                        case 3:
                        case 4:
                        case 5:
                        case Backup.AREA_DATA_TCM:
                        case Backup.AREA_SWPC_TCM:
                        case Backup.DB_DESC_MOD_1:
                        case Backup.DB_DESC_MOD_2:
                        case Backup.DB_DESC_MOD_3:
                        case Backup.DB_DESC_MOD_4:
                        case Backup.DB_DESC_MOD_5:
                        case Backup.DB_DESC_MOD_1_TCM:
                        case Backup.DB_DESC_MOD_2_TCM:
                        case Backup.DB_DESC_DIFF_1:
                        case Backup.DB_DESC_DIFF_2:
                        case Backup.DB_DESC_DIFF_3:
                        case Backup.DB_DESC_DIFF_4:
                        case Backup.DB_DESC_DIFF_5:
                        case Backup.DB_DESC_DIFF_1_TCM:
                        case Backup.DB_DESC_DIFF_2_TCM:
                            // Skips the clear for this ID and moves on to the next enum value.
                            continue;
                    }
                    // The first failing clear stops the whole encode; sections cleared before it
                    // stay cleared.
                    sts = StaticGlobals.PWGIII.Clear_Unique(0, (byte)item);
                    if (sts != 0)
                    {
                        goto Esci;
                    }
                }

                // Evaluated after the clearing loop; the data sections are in the skip list, so a
                // data section already on the device still counts. These two flags gate every
                // upload of their side.
                bool ISECM = CheckDataPresence(true);
                bool ISTCM = CheckDataPresence(false);

                // Upload the Original file
                if (U.ORI.Present && ISECM)
                {
                    // Both branches upload an ORI record. When Compressed is set, the buffer is
                    // first replaced in place by GenericCompress; a nonzero status aborts before
                    // the upload.
                    byte[] B = U.ORIToBuffer(U.ORI);
                    if (Compressed)
                    {
                        sts = U.GenericCompress(ref B);
                        if (sts != 0)
                            goto Esci;
                    }
                    // The ECM original goes to section ORI; B.Length is taken after compression,
                    // so the uploaded size matches the compressed buffer.
                    sts = StaticGlobals.PWGIII.UploadSection(0, (byte)PWGBACKUPDEFS.SECTION_ID.ORI, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                //Upload Original file TCM
                if (U.ORI_TCM.Present && ISTCM)
                {
                    // Same steps as the ECM original, using U.ORI_TCM and the TCM_ORI section.
                    byte[] B = U.ORIToBuffer(U.ORI_TCM);
                    if (Compressed)
                    {
                        sts = U.GenericCompress(ref B);
                        if (sts != 0)
                            goto Esci;
                    }
                    // A failed upload jumps to Esci, which shows the error text for this status.
                    sts = StaticGlobals.PWGIII.UploadSection(0, (byte)PWGBACKUPDEFS.SECTION_ID.TCM_ORI, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // Upload the modified file/files
                // A slot decoded as a diff while no original was loaded holds only the diff. As
                // on saving, its modified file is rebuilt from the original, so the diff is
                // encoded too.
                if (!U.MOD1.Present)
                    U.ApplyDiff(U.ORI, ref U.MOD1, ref U.DIFF1);
                // Reached either with a loaded modified file or with one just rebuilt by ApplyDiff
                // above; skipped entirely when the device has no ECM data section.
                if (U.MOD1.Present && ISECM)
                {
                    // B and uploadSection are set by exactly one of the two branches below, so
                    // only one of the two sections, DIFF1 or MOD1, is uploaded for this slot.
                    byte[] B;
                    int uploadSection;

                    // Rebuilds DIFF1 from the original and MOD1 over the DiffArea of the ECM data.
                    // Whether DIFF1 is present afterwards decides which record is uploaded.
                    U.CreateDiff(U.DATA.DiffArea, U.ORI, ref U.MOD1, ref U.DIFF1);
                    if (U.DIFF1.Present)
                    {
                        // The description is stamped into the record before serialising, so it is
                        // part of the uploaded bytes.
                        U.StringToDesc(textBoxDescMOD1.Text, ref U.DIFF1.Data.Desc);
                        B = U.DIFFToBuffer(U.DIFF1);
                        if (Compressed)
                        {
                            // Diff records use CreateCompressedDiff rather than GenericCompress; a
                            // nonzero status aborts the encode.
                            sts = U.CreateCompressedDiff(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // For example, with a diff present, slot 1 goes to section DIFF1;
                        // otherwise the full modified file goes to MOD1.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.DIFF1;
                    }
                    else
                    {
                        U.StringToDesc(textBoxDescMOD1.Text, ref U.MOD1.Desc);
                        // Without a diff, the whole modified file is serialised with its
                        // description.
                        B = U.MODToBuffer(U.MOD1);
                        if (Compressed)
                        {
                            // Modified files use CreateCompressedMod; a failure aborts before any
                            // upload of this slot.
                            sts = U.CreateCompressedMod(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.MOD1;
                    }
                    // One upload per slot, to whichever section the branch above picked.
                    sts = StaticGlobals.PWGIII.UploadSection(0, uploadSection, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // Slot 2 repeats the slot 1 steps with MOD2, DIFF2, textBoxDescMOD2 and sections
                // DIFF2 or MOD2.
                if (!U.MOD2.Present)
                    U.ApplyDiff(U.ORI, ref U.MOD2, ref U.DIFF2);
                // Gated by ISECM like every ECM slot.
                if (U.MOD2.Present && ISECM)
                {
                    byte[] B;
                    int uploadSection;

                    // Uses the same ECM DiffArea and original as slot 1.
                    U.CreateDiff(U.DATA.DiffArea, U.ORI, ref U.MOD2, ref U.DIFF2);
                    if (U.DIFF2.Present)
                    {
                        // Description comes from textBoxDescMOD2, the field checked at the start
                        // for slot 2.
                        U.StringToDesc(textBoxDescMOD2.Text, ref U.DIFF2.Data.Desc);
                        B = U.DIFFToBuffer(U.DIFF2);
                        if (Compressed)
                        {
                            sts = U.CreateCompressedDiff(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Section chosen: DIFF2 when a diff exists after CreateDiff.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.DIFF2;
                    }
                    else
                    {
                        U.StringToDesc(textBoxDescMOD2.Text, ref U.MOD2.Desc);
                        // Serialises the full modified file when CreateDiff left DIFF2 absent.
                        B = U.MODToBuffer(U.MOD2);
                        if (Compressed)
                        {
                            // Compression failure jumps to Esci.
                            sts = U.CreateCompressedMod(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Section chosen: MOD2 when no diff is present.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.MOD2;
                    }
                    // Uploads the slot 2 record to device 0.
                    sts = StaticGlobals.PWGIII.UploadSection(0, uploadSection, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // Slot 3 repeats the same steps with MOD3, DIFF3 and textBoxDescMOD3.
                if (!U.MOD3.Present)
                    U.ApplyDiff(U.ORI, ref U.MOD3, ref U.DIFF3);
                // Skipped when the device has no ECM data section.
                if (U.MOD3.Present && ISECM)
                {
                    byte[] B;
                    int uploadSection;
                    // Decides between diff and full-file upload for slot 3.
                    U.CreateDiff(U.DATA.DiffArea, U.ORI, ref U.MOD3, ref U.DIFF3);
                    if (U.DIFF3.Present)
                    {
                        // Writes the slot 3 description into the diff record.
                        U.StringToDesc(textBoxDescMOD3.Text, ref U.DIFF3.Data.Desc);
                        B = U.DIFFToBuffer(U.DIFF3);
                        if (Compressed)
                        {
                            // Compresses the diff record in place.
                            sts = U.CreateCompressedDiff(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Diff target section for slot 3.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.DIFF3;
                    }
                    else
                    {
                        U.StringToDesc(textBoxDescMOD3.Text, ref U.MOD3.Desc);
                        // Full modified file for slot 3.
                        B = U.MODToBuffer(U.MOD3);
                        if (Compressed)
                        {
                            // Compresses the modified file in place.
                            sts = U.CreateCompressedMod(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Modified-file target section for slot 3.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.MOD3;
                    }
                    // A nonzero status ends the encode at Esci.
                    sts = StaticGlobals.PWGIII.UploadSection(0, uploadSection, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // Slot 4 repeats the same steps with MOD4, DIFF4 and textBoxDescMOD4.
                if (!U.MOD4.Present)
                    U.ApplyDiff(U.ORI, ref U.MOD4, ref U.DIFF4);
                // Skipped when the device has no ECM data section.
                if (U.MOD4.Present && ISECM)
                {
                    byte[] B;
                    int uploadSection;
                    // Decides between diff and full-file upload for slot 4.
                    U.CreateDiff(U.DATA.DiffArea, U.ORI, ref U.MOD4, ref U.DIFF4);
                    if (U.DIFF4.Present)
                    {
                        // Writes the slot 4 description into the diff record.
                        U.StringToDesc(textBoxDescMOD4.Text, ref U.DIFF4.Data.Desc);
                        B = U.DIFFToBuffer(U.DIFF4);
                        if (Compressed)
                        {
                            // Compresses the diff record in place.
                            sts = U.CreateCompressedDiff(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Diff target section for slot 4.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.DIFF4;
                    }
                    else
                    {
                        U.StringToDesc(textBoxDescMOD4.Text, ref U.MOD4.Desc);
                        // Full modified file for slot 4.
                        B = U.MODToBuffer(U.MOD4);
                        if (Compressed)
                        {
                            // Compresses the modified file in place.
                            sts = U.CreateCompressedMod(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Modified-file target section for slot 4.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.MOD4;
                    }
                    // A nonzero status ends the encode at Esci.
                    sts = StaticGlobals.PWGIII.UploadSection(0, uploadSection, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // Slot 5 repeats the same steps with MOD5, DIFF5 and textBoxDescMOD5.
                if (!U.MOD5.Present)
                    U.ApplyDiff(U.ORI, ref U.MOD5, ref U.DIFF5);
                // Skipped when the device has no ECM data section.
                if (U.MOD5.Present && ISECM)
                {
                    byte[] B;
                    int uploadSection;
                    // Decides between diff and full-file upload for slot 5.
                    U.CreateDiff(U.DATA.DiffArea, U.ORI, ref U.MOD5, ref U.DIFF5);
                    if (U.DIFF5.Present)
                    {
                        // Writes the slot 5 description into the diff record.
                        U.StringToDesc(textBoxDescMOD5.Text, ref U.DIFF5.Data.Desc);
                        B = U.DIFFToBuffer(U.DIFF5);
                        if (Compressed)
                        {
                            // Compresses the diff record in place.
                            sts = U.CreateCompressedDiff(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Diff target section for slot 5.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.DIFF5;
                    }
                    else
                    {
                        U.StringToDesc(textBoxDescMOD5.Text, ref U.MOD5.Desc);
                        // Full modified file for slot 5.
                        B = U.MODToBuffer(U.MOD5);
                        if (Compressed)
                        {
                            // Compresses the modified file in place.
                            sts = U.CreateCompressedMod(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Modified-file target section for slot 5.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.MOD5;
                    }
                    // A nonzero status ends the encode at Esci.
                    sts = StaticGlobals.PWGIII.UploadSection(0, uploadSection, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // mod1 tcm
                if (!U.MOD1_TCM.Present)
                    U.ApplyDiff(U.ORI_TCM, ref U.MOD1_TCM, ref U.DIFF1_TCM);
                // The TCM slots follow the ECM pattern but are gated by ISTCM and use the TCM
                // original and the TCM data DiffArea.
                if (U.MOD1_TCM.Present && ISTCM)
                {
                    byte[] B;
                    int uploadSection;
                    // Diffs are built against U.ORI_TCM, so a TCM slot never depends on the ECM
                    // original.
                    U.CreateDiff(U.DATA_TCM.DiffArea, U.ORI_TCM, ref U.MOD1_TCM, ref U.DIFF1_TCM);
                    if (U.DIFF1_TCM.Present)
                    {
                        // TCM slot 1 takes its description from textBoxDescMOD1_2.
                        U.StringToDesc(textBoxDescMOD1_2.Text, ref U.DIFF1_TCM.Data.Desc);
                        B = U.DIFFToBuffer(U.DIFF1_TCM);
                        if (Compressed)
                        {
                            // Same compression as the ECM diffs.
                            sts = U.CreateCompressedDiff(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Diff target section for TCM slot 1.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.TCM_DIFF1;
                    }
                    else
                    {
                        U.StringToDesc(textBoxDescMOD1_2.Text, ref U.MOD1_TCM.Desc);
                        // Full modified file for TCM slot 1.
                        B = U.MODToBuffer(U.MOD1_TCM);
                        if (Compressed)
                        {
                            // Compresses the modified file in place.
                            sts = U.CreateCompressedMod(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Modified-file target section for TCM slot 1.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.TCM_MOD1;
                    }
                    // A nonzero status ends the encode at Esci.
                    sts = StaticGlobals.PWGIII.UploadSection(0, uploadSection, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                //mod 2 tcm
                if (!U.MOD2_TCM.Present)
                    U.ApplyDiff(U.ORI_TCM, ref U.MOD2_TCM, ref U.DIFF2_TCM);
                // TCM slot 2 repeats TCM slot 1 with MOD2_TCM, DIFF2_TCM and textBoxDescMOD2_2.
                if (U.MOD2_TCM.Present && ISTCM)
                {
                    byte[] B;
                    int uploadSection;
                    // Uses the TCM original and the TCM DiffArea, as slot 1 does.
                    U.CreateDiff(U.DATA_TCM.DiffArea, U.ORI_TCM, ref U.MOD2_TCM, ref U.DIFF2_TCM);
                    if (U.DIFF2_TCM.Present)
                    {
                        // Writes the TCM slot 2 description into the diff record.
                        U.StringToDesc(textBoxDescMOD2_2.Text, ref U.DIFF2_TCM.Data.Desc);
                        B = U.DIFFToBuffer(U.DIFF2_TCM);
                        if (Compressed)
                        {
                            // Compresses the diff record in place.
                            sts = U.CreateCompressedDiff(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Diff target section for TCM slot 2.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.TCM_DIFF2;
                    }
                    else
                    {
                        U.StringToDesc(textBoxDescMOD2_2.Text, ref U.MOD2_TCM.Desc);
                        // Full modified file for TCM slot 2.
                        B = U.MODToBuffer(U.MOD2_TCM);
                        if (Compressed)
                        {
                            // Compresses the modified file in place.
                            sts = U.CreateCompressedMod(ref B);
                            if (sts != 0)
                                goto Esci;
                        }
                        // Modified-file target section for TCM slot 2.
                        uploadSection = (int)PWGBACKUPDEFS.SECTION_ID.TCM_MOD2;
                    }
                    // A nonzero status ends the encode at Esci.
                    sts = StaticGlobals.PWGIII.UploadSection(0, uploadSection, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // SWPC records are uploaded whole, with no diff step, and use GenericCompress when
                // Compressed is set.
                if (U.SWPC.Present && ISECM)
                {
                    // Upload the SWPC file
                    byte[] B = U.SWPCToBuffer(U.SWPC);
                    // Compression is applied in place before the upload.
                    if (Compressed)
                    {
                        sts = U.GenericCompress(ref B);
                        if (sts != 0)
                            goto Esci;
                    }
                    // Target section for the ECM SWPC record.
                    sts = StaticGlobals.PWGIII.UploadSection(0, (byte)PWGBACKUPDEFS.SECTION_ID.SWPC, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // The TCM SWPC record goes to TCM_SWPC only when the device has a TCM data
                // section.
                if (U.SWPC_TCM.Present && ISTCM)
                {
                    // Upload the SWPC file TCM
                    byte[] B = U.SWPCToBuffer(U.SWPC_TCM);
                    // Compression is applied in place before the upload.
                    if (Compressed)
                    {
                        sts = U.GenericCompress(ref B);
                        if (sts != 0)
                            goto Esci;
                    }
                    // A nonzero status ends the encode at Esci.
                    sts = StaticGlobals.PWGIII.UploadSection(0, (byte)PWGBACKUPDEFS.SECTION_ID.TCM_SWPC, B, B.Length);
                    if (sts != 0)
                        goto Esci;
                }

                // i counts the filled EcmTcm entries and doubles as the index of the next free
                // one.
                int i = 0;
                // The association record is written only when both sides have a data section on
                // the device.
                if (U.ASSOCIATE.Present && ISECM && ISTCM)
                {
                    // The checkbox sets the management type stored in the record; in manual mode
                    // no entries are filled, so i stays 0.
                    if (checkBoxAssocia.Checked)
                        U.ASSOCIATE.TipoGestione = TcmManual;
                    else
                        U.ASSOCIATE.TipoGestione = TcmAutomatic;

                    // In automatic mode, one entry is added for each ECM slot that has a modified
                    // file and a chosen association, given that some TCM modified file is present.
                    // For example, slots 1 and 3 with choices and slot 2 without fill entries 0
                    // and 1, giving Occorrenze 2.
                    if (U.ASSOCIATE.TipoGestione == TcmAutomatic)
                    {
                        if (U.MOD1.Present)
                        {
                            if (U.MOD1_TCM.Present || U.MOD2_TCM.Present)
                            {
                                if (!comboBoxAssociaFile1.Text.Equals(""))
                                {
                                    // The entry points at the same section that was uploaded for
                                    // this slot: DIFF1 when a diff exists, otherwise MOD1.
                                    if (U.DIFF1.Present)
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.DIFF1;
                                    else
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.MOD1;

                                    // The entry is built from the full modified bytes, even when
                                    // only the diff was uploaded.
                                    byte[] t = U.MOD1.M.ToArray();
                                    // Index i is used, then advanced, so entries stay packed with
                                    // no gaps for skipped slots.
                                    AddItemToAssociateSection(i, t, comboBoxAssociaFile1.Text, U.DATA.MD5Area, U.DATA_TCM.MD5Area); i++;
                                }
                            }
                        }
                        // Slot 2 follows the same rules as slot 1.
                        if (U.MOD2.Present)
                        {
                            // Requires some TCM modified file, as for slot 1.
                            if (U.MOD1_TCM.Present || U.MOD2_TCM.Present)
                            {
                                // An empty association choice skips the slot without using an
                                // index.
                                if (!comboBoxAssociaFile2.Text.Equals(""))
                                {
                                    // Points at DIFF2 or MOD2, matching the uploaded section.
                                    if (U.DIFF2.Present)
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.DIFF2;
                                    else
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.MOD2;

                                    // Full modified bytes of slot 2 feed the entry.
                                    byte[] t = U.MOD2.M.ToArray();
                                    // Fills entry i, then advances i.
                                    AddItemToAssociateSection(i, t, comboBoxAssociaFile2.Text, U.DATA.MD5Area, U.DATA_TCM.MD5Area); i++;
                                }
                            }
                        }

                        // Slot 3 follows the same rules.
                        if (U.MOD3.Present)
                        {
                            // Requires some TCM modified file.
                            if (U.MOD1_TCM.Present || U.MOD2_TCM.Present)
                            {
                                // An empty association choice skips the slot.
                                if (!comboBoxAssociaFile3.Text.Equals(""))
                                {
                                    // Points at DIFF3 or MOD3, matching the uploaded section.
                                    if (U.DIFF3.Present)
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.DIFF3;
                                    else
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.MOD3;

                                    // Full modified bytes of slot 3 feed the entry.
                                    byte[] t = U.MOD3.M.ToArray();
                                    // Fills entry i, then advances i.
                                    AddItemToAssociateSection(i, t, comboBoxAssociaFile3.Text, U.DATA.MD5Area, U.DATA_TCM.MD5Area); i++;
                                }
                            }
                        }
                        // Slot 4 follows the same rules.
                        if (U.MOD4.Present)
                        {
                            // Requires some TCM modified file.
                            if (U.MOD1_TCM.Present || U.MOD2_TCM.Present)
                            {
                                // An empty association choice skips the slot.
                                if (!comboBoxAssociaFile4.Text.Equals(""))
                                {
                                    // Points at DIFF4 or MOD4, matching the uploaded section.
                                    if (U.DIFF4.Present)
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.DIFF4;
                                    else
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.MOD4;

                                    // Full modified bytes of slot 4 feed the entry.
                                    byte[] t = U.MOD4.M.ToArray();
                                    // Fills entry i, then advances i.
                                    AddItemToAssociateSection(i, t, comboBoxAssociaFile4.Text, U.DATA.MD5Area, U.DATA_TCM.MD5Area); i++;
                                }
                            }
                        }

                        // Slot 5 follows the same rules.
                        if (U.MOD5.Present)
                        {
                            // Requires some TCM modified file.
                            if (U.MOD1_TCM.Present || U.MOD2_TCM.Present)
                            {
                                // An empty association choice skips the slot.
                                if (!comboBoxAssociaFile5.Text.Equals(""))
                                {
                                    // Points at DIFF5 or MOD5, matching the uploaded section.
                                    if (U.DIFF5.Present)
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.DIFF5;
                                    else
                                        U.ASSOCIATE.EcmTcm[i].SectionECM = (int)PWGBACKUPDEFS.SECTION_ID.MOD5;

                                    // Full modified bytes of slot 5 feed the entry.
                                    byte[] t = U.MOD5.M.ToArray();
                                    // Fills entry i, then advances i.
                                    AddItemToAssociateSection(i, t, comboBoxAssociaFile5.Text, U.DATA.MD5Area, U.DATA_TCM.MD5Area); i++;
                                }
                            }
                        }
                    }

                    // Records how many entries are valid; with at most five ECM slots, i ends
                    // between 0 and 5.
                    U.ASSOCIATE.Occorrenze = (byte)i;
                    // Serialised after Occorrenze and TipoGestione are set, so both are part of
                    // the uploaded record.
                    byte[] B = U.ASSOCIATEToBuffer(U.ASSOCIATE);

                    if (Compressed)
                    {
                        // The association record uses GenericCompress like the ORI and SWPC
                        // records.
                        sts = U.GenericCompress(ref B);
                        if (sts != 0)
                            goto Esci;
                    }

                    // Target section for the association record.
                    sts = StaticGlobals.PWGIII.UploadSection(0, (byte)PWGBACKUPDEFS.SECTION_ID.ASSOCIATE, B, B.Length);

                    // A nonzero status ends the encode at Esci.
                    if (sts != 0)
                        goto Esci;
                }
                // All uploads succeeded; the remaining steps close the session and fetch the
                // finished image.
                StaticGlobals.DisplayStatus("IDS_PLEASE_WAIT");

                // The session is closed before downloading, and Download_Unique runs only when the
                // close succeeded.
                sts = StaticGlobals.PWGIII.Close_Unique(0);
                if (sts == 0)
                {
                    byte[] Blocco = null;
                    // Blocco receives the whole device 0 image as produced by the steps above.
                    sts = StaticGlobals.PWGIII.Download_Unique(0, ref Blocco);
                    if (sts == 0)
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        // Cancelling the dialog leaves sts at 0, so the encode ends quietly
                        // without saving or showing an error.
                        if (saveFileDialog.ShowDialog().Equals(DialogResult.OK))
                        {
                            File.WriteAllBytes(saveFileDialog.FileName, Blocco);
                            // The cursor is reset before the modal message so it does not stay
                            // busy while the message is shown.
                            Cursor = Cursors.Default;
                            StaticGlobals.LOC.WaitMessage("IDS_FILE_SAVED", saveFileDialog.FileName);
                        }
                    }
                }
            }
        // Single exit for success and every failure: the cursor and status are reset, and the
        // button is re-enabled.
        Esci:
            Cursor = Cursors.Default;
            // Any nonzero status, from whichever step stopped the encode, is shown through
            // ErrorText.
            if (sts != 0)
                StaticGlobals.LOC.ErrorMessage(StaticGlobals.PWGIII.ErrorText(sts));

            StaticGlobals.DisplayStatus("IDS_READY");
            EncodeButton.Enabled = true;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // The form is hidden, not closed, and a new intro form is created under the same MDI
            // parent.
            this.Hide();

            EncodeDecodeIntro encodeDecodeIntro = new EncodeDecodeIntro();
            encodeDecodeIntro.MdiParent = this.MdiParent;
            encodeDecodeIntro.Show();
        }

        /// <summary>
        /// Fetches the original file for bufferData from the data bank service, lets the user save
        /// it, and returns it through Original and FileName. It returns 0 on success, 1 when the
        /// signature fails, DATABANK_FILE_NOT_FOUND when the download fails, 2 when a zip entry
        /// cannot be extracted, and DATABANK_ABORTED when the MD5 step rejects the file or the user
        /// declines.
        /// </summary>
        private int SaveFileFromDataBank(PWGBACKUPDEFS.s_DATA bufferData, byte[] DataVR, ref PWGBACKUPDEFS.s_SWPC bufferSwpc, ref byte[] Original, ref string FileName)
        {
            int sts;
            string sig = String.Empty;
            byte[] B = null;
            // Must succeed before the download; a nonzero status returns 1 without contacting the
            // service.
            sts = StaticGlobals.MakeSignature(0, ref sig);
            if (sts != 0)
                return 1;

            // The CAL description is preferred; the SW description is used when the CAL one is
            // null or empty. The result names the file in the non-listed protocol branch.
            string desc = !String.IsNullOrEmpty(bufferData.CarData.ECUDesc.CAL.Description) ? bufferData.CarData.ECUDesc.CAL.Description : bufferData.CarData.ECUDesc.SW.Description;


            string fullFileName = "";
            string fileName = "";
            string ext = "";
            // Protocols in this list are fetched with DownloadOriFileVR using DataVR; any other
            // protocol is fetched by description. The list has no effect beyond choosing between
            // these two calls.
            if (bufferData.CarData.PWG_Protocol == 99 || bufferData.CarData.PWG_Protocol == 268 ||
                bufferData.CarData.PWG_Protocol == 100 || bufferData.CarData.PWG_Protocol == 103 ||
                bufferData.CarData.PWG_Protocol == 104 || bufferData.CarData.PWG_Protocol == 105 ||
                bufferData.CarData.PWG_Protocol == 107 || bufferData.CarData.PWG_Protocol == 140 ||
                bufferData.CarData.PWG_Protocol == 170 || bufferData.CarData.PWG_Protocol == 187 ||
                bufferData.CarData.PWG_Protocol == 203 || bufferData.CarData.PWG_Protocol == 108 ||
                bufferData.CarData.PWG_Protocol == 109 || bufferData.CarData.PWG_Protocol == 110 ||
                bufferData.CarData.PWG_Protocol == 111 || bufferData.CarData.PWG_Protocol == 112 ||
                bufferData.CarData.PWG_Protocol == 113 || bufferData.CarData.PWG_Protocol == 114 ||
                bufferData.CarData.PWG_Protocol == 115 || bufferData.CarData.PWG_Protocol == 151 ||
                bufferData.CarData.PWG_Protocol == 213 || bufferData.CarData.PWG_Protocol == 220 ||
                bufferData.CarData.PWG_Protocol == 117 || bufferData.CarData.PWG_Protocol == 155 ||
                bufferData.CarData.PWG_Protocol == 231 || bufferData.CarData.PWG_Protocol == 173 ||
                bufferData.CarData.PWG_Protocol == 179 || bufferData.CarData.PWG_Protocol == 195 ||
                bufferData.CarData.PWG_Protocol == 180 || bufferData.CarData.PWG_Protocol == 182 ||
                bufferData.CarData.PWG_Protocol == 185 || bufferData.CarData.PWG_Protocol == 199 ||
                bufferData.CarData.PWG_Protocol == 182 || bufferData.CarData.PWG_Protocol == 209 ||
                bufferData.CarData.PWG_Protocol == 217 || bufferData.CarData.PWG_Protocol == 226 ||
                bufferData.CarData.PWG_Protocol == 202 || bufferData.CarData.PWG_Protocol == 206 ||
                bufferData.CarData.PWG_Protocol == 201 || bufferData.CarData.PWG_Protocol == 221 ||
                bufferData.CarData.PWG_Protocol == 139 || bufferData.CarData.PWG_Protocol == 44 ||
                bufferData.CarData.PWG_Protocol == 259 || bufferData.CarData.PWG_Protocol == 260 ||
                bufferData.CarData.PWG_Protocol == 119 || bufferData.CarData.PWG_Protocol == 188 ||
                bufferData.CarData.PWG_Protocol == 6 || bufferData.CarData.PWG_Protocol == 131 ||
                bufferData.CarData.PWG_Protocol == 236 || bufferData.CarData.PWG_Protocol == 196 ||
                bufferData.CarData.PWG_Protocol == 256 || bufferData.CarData.PWG_Protocol == 257 ||
                bufferData.CarData.PWG_Protocol == 258 || bufferData.CarData.PWG_Protocol == 261 ||
                bufferData.CarData.PWG_Protocol == 269 || bufferData.CarData.PWG_Protocol == 270 ||
                bufferData.CarData.PWG_Protocol == 272)
            {
                // For this call a status of 1 means success, with fullFileName naming the file, so
                // it is mapped to 0.
                sts = StaticGlobals.PWGService.DownloadOriFileVR(StaticGlobals.masterDevice.Info.OwnerID, DataVR, ref B, ref fullFileName);
                if (sts == 1)
                {
                    fileName = fullFileName;
                    sts = 0;
                }
                else if (sts == 0)
                    sts = 2;
            }
            else
            {
                // For a description "ABC", the download is written as ABC.zip and the save dialog
                // later suggests ABC.ori.
                sts = StaticGlobals.PWGService.DownloadOriFile(desc, StaticGlobals.masterDevice.Info.OwnerID, ref B);
                fileName = desc + ".zip";
                ext = ".ori";
            }
            // Every failure of either download collapses into one return code.
            if (sts != 0)
                return DATABANK_FILE_NOT_FOUND;

            // The temporary folder under UpdateDir is created when missing and deleted at the end
            // of a successful run.
            string tmpPath = Path.Combine(StaticGlobals.UpdateDir, "tmp");
            if (!Directory.Exists(tmpPath))
                Directory.CreateDirectory(tmpPath);

            string zipF = Path.Combine(tmpPath, fileName);
            // The downloaded bytes are written to disk because the zip library opens the archive
            // from zipF.
            FileStream fs = new FileStream(zipF, FileMode.Create, FileAccess.Write);
            fs.Write(B, 0, B.Length);
            fs.Close();

            SaveFileDialog SFD = new SaveFileDialog();
            MemoryStream MS = null;
            Ionic.Zip.ZipFile zf = new Ionic.Zip.ZipFile(zipF);
            // Each entry is extracted into a fresh MemoryStream, so after the loop MS holds the
            // last entry's bytes.
            foreach (Ionic.Zip.ZipEntry ZE in zf)
            {
                MS = new MemoryStream();
                sts = StaticGlobals.Common.ExtractZipEntry(zf, ZE.FileName, MS);
                // A negative extraction status disposes the archive and returns 2.
                if (sts < 0)
                {
                    zf.Dispose();
                    return 2;
                }
            }
            zf.Dispose();

            // The extracted bytes are the original that is checked, saved and returned.
            byte[] oriFile = MS.ToArray();
            // When Compare returns true, the file is accepted only if every byte of OriMd5 equals
            // 0xAF and the user answers Yes; otherwise the method returns DATABANK_ABORTED. When
            // Compare returns false, the checks are skipped.
            if (MD5Comp.Compare(oriFile, bufferData.MD5Area, bufferData.CarData.OriMd5))
            {
                if (bufferData.CarData.OriMd5.All(x => x.Equals((byte)0xAF)))
                {
                    if (StaticGlobals.LOC.QuestionMessage("IDS_MD5_DISABLED") == DialogResult.No)
                        return DATABANK_ABORTED;
                    // Sets FileLoaded on the caller's SWPC record through the ref parameter.
                    bufferSwpc.Data.FileLoaded = Backup.VALUE_FILE_LOADED;
                }
                else
                {
                    PWGGlobals.StaticGlobals.LOC.ErrorMessage("IDS_ORI_FILE_WRONG");
                    return DATABANK_ABORTED;
                }
            }
            // ext is empty in the listed-protocol branch, so the suggested name is the downloaded
            // name without its extension.
            SFD.FileName = Path.GetFileNameWithoutExtension(zipF) + ext;
            // Cancelling the dialog only skips writing to disk; Original and FileName are still
            // set below.
            if (SFD.ShowDialog().Equals(DialogResult.OK))
            {
                FileStream F = new FileStream(SFD.FileName, FileMode.Create, FileAccess.Write);
                F.Write(oriFile, 0, oriFile.Length);
                F.Close();
            }

            // Original receives its own copy, so later changes to oriFile do not reach the caller.
            Original = new byte[oriFile.Length];
            Array.Copy(oriFile, 0, Original, 0, oriFile.Length);
            // Takes the name part of the dialog's FileName, whether or not the user confirmed the
            // dialog.
            FileName = Path.GetFileName(SFD.FileName);

            // Removes the temporary folder and the zip in it.
            Directory.Delete(tmpPath, true);

            return 0;
        }

        private void EncodeButton_EnabledChanged(object sender, EventArgs e)
        {
            // Greys the button out while disabled and restores its colours when it is enabled
            // again; EncodeButton_Click re-enables it at its end.
            if (EncodeButton.Enabled == false)
            {
                EncodeButton.BackColor = Color.Gainsboro;
                EncodeButton.ForeColor = Color.Silver;
            }
            else
            {
                EncodeButton.BackColor = Color.LightSkyBlue;
                EncodeButton.ForeColor = Color.Black;
            }
        }

        private void buttonSaveORI2_Click(object sender, EventArgs e)
        {
            bool EcuMotore = false;
            // Saves the TCM original; the true flag is passed only for originals, and false for
            // the modified files below.
            SaveFile(U.ORI_TCM.M.ToArray(), true, EcuMotore);
        }

        private void buttonSaveMOD1_2_Click(object sender, EventArgs e)
        {
            bool EcuMotore = false;

            // A TCM modified file held only as a diff is rebuilt from the TCM original before
            // saving; with no original, nothing is saved.
            if (!U.MOD1_TCM.Present)
            {
                if (!U.ORI_TCM.Present)
                    return;
                U.ApplyDiff(U.ORI_TCM, ref U.MOD1_TCM, ref U.DIFF1_TCM);
            }
            // Saves a copy of the modified bytes taken with ToArray.
            SaveFile(U.MOD1_TCM.M.ToArray(), false, EcuMotore);
        }

        private void buttonSaveMOD2_2_Click(object sender, EventArgs e)
        {
            bool EcuMotore = false;

            // Same rebuild rule as TCM slot 1, using DIFF2_TCM.
            if (!U.MOD2_TCM.Present)
            {
                if (!U.ORI_TCM.Present)
                    return;
                U.ApplyDiff(U.ORI_TCM, ref U.MOD2_TCM, ref U.DIFF2_TCM);
            }
            // Saves a copy of the modified bytes taken with ToArray.
            SaveFile(U.MOD2_TCM.M.ToArray(), false, EcuMotore);
        }

        /// <summary>
        /// Loads a TCM original. It must match OriSize, pass the MD5 step and pass the checksum
        /// step before it is stored in U.ORI_TCM; any rejection returns with the earlier state
        /// unchanged.
        /// </summary>
        private void buttonBrowseORI2_Click(object sender, EventArgs e)
        {
            byte[] Buffer = null;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Buffer = File.ReadAllBytes(openFileDialog.FileName);
                // The size must equal OriSize exactly; a file one byte shorter or longer is
                // rejected.
                if (Buffer.Length != U.DATA_TCM.CarData.OriSize)
                {
                    StaticGlobals.LOC.ErrorMessage("IDS_FILESIZE_WRONG");
                    return;
                }
                // Controllo del file
                if (MD5Comp.Compare(Buffer, U.DATA_TCM.MD5Area, U.DATA_TCM.CarData.OriMd5))
                {
                    // Nomodificabile
                    if (U.DATA_TCM.CarData.OriMd5.All(x => x.Equals((byte)0xAF)))
                    {
                        // A file that fails the MD5 comparison is accepted only when every byte of
                        // OriMd5 equals 0xAF and the user answers Yes; that case also marks the
                        // TCM SWPC record as loaded.
                        if (StaticGlobals.LOC.QuestionMessage("IDS_MD5_DISABLED") == DialogResult.No)
                            return;
                        U.SWPC_TCM.Data.FileLoaded = Backup.VALUE_FILE_LOADED;
                    }
                    else
                    {
                        PWGGlobals.StaticGlobals.LOC.ErrorMessage("IDS_ORI_FILE_WRONG");
                        return;
                    }
                }
                // A CksCode of 0 skips the whole checksum step.
                if (U.DATA_TCM.CarData.CksCode != 0)
                {
                    // With bit 25 of PrtFlags set, no checksum is computed; a warning is shown
                    // only when bit 24 is clear, and loading continues.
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
                        // The checksum uses the TCM original already loaded as its reference; when
                        // there is none, the new file serves as its own reference.
                        byte[] oriBuffer = U.ORI_TCM.Present ? U.ORI_TCM.M.GetBuffer() : Buffer;

                        // A positive result is reported as corrected and loading continues; a
                        // negative result rejects the file; zero continues silently.
                        int sts = PWGChecksum.CalcolaChecksum((int)U.DATA_TCM.CarData.CksCode, Buffer, oriBuffer,
                                Buffer.Length, false);
                        // The progress form is hidden before any result message so it does not
                        // cover the dialog.
                        StaticGlobals.progressForm.Hide();
                        Cursor.Current = Cursors.Default;
                        if (sts > 0)
                        {
                            StaticGlobals.LOC.WaitMessage("IDS_FILE_CKS_CORRECTED");
                        }
                        else if (sts < 0)
                        {
                            StaticGlobals.LOC.WaitMessage("IDS_FILE_CKS_WRONG", Path.GetFileName(openFileDialog.FileName));
                            return;
                        }
                    }
                }
                // Stores the buffer as it stands after the checksum step, over the whole file
                // length.
                U.BufferToORI(Buffer, 0, (uint)Buffer.Length, ref U.ORI_TCM);
                textBoxDescORI2.Text = Path.GetFileName(openFileDialog.FileName);
                buttonAnnullaORI2.Enabled = true;
                // The TCM modified-file browse buttons are enabled only once an original exists,
                // since their diffs depend on it.
                buttonBrowseMOD1_2.Enabled = true;
                buttonBrowseMOD2_2.Enabled = true;

                EncodeButton.Enabled = true;
                // Mirrors the original's file name into the association field.
                textBoxAssociaOri.Text = textBoxDescORI2.Text;
            }
        }

    }
}
