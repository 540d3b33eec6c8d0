/*
 * Loads a backup file chosen by the user, passes it to the device for decoding, and fills the
 * engine and gearbox panels of the form with what the backup holds. The browse handler clears the
 * form and recreates the shared structure U. It then calls DecodeBackup, which uploads the file,
 * installs and opens the device, and reads the header index. DecodeBackup then downloads each
 * section the index lists, decompresses it when the header says so, and parses it into U through
 * Indexes. Modified files are rebuilt from the original plus a diff, association combo boxes are
 * filled, statistics may be sent, and the original may be fetched from the data bank. DecodeBackup
 * returns a DecodeExit and an error code, and the handler uses them to choose which error text to
 * show.
 */
#region Using directives

using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Resources;
using MelviFen.Properties;
using PWGCHECKSUM;
using Ionic;
using PWGSERVICE;
using System.Data.SqlTypes;
using System.Windows.Forms;
using PWGGlobals;
using PWGCOMMAND;
using PWGBACKUPDEFS;
using PWGERR = PWGCOMMAND.PWG_ERROR;
using System.ComponentModel;

#endregion

namespace MelviFen
{
	/// <summary>
	/// This class implements the EncodeDecode Form.
	/// </summary>
	public partial class EncodeDecodeForm : Form
	{
		#region Decode helpers

		/// <summary>
		/// The decoder's name for the backup structure U.
		/// </summary>
		private PWGSTRUCTURE Indexes { get { return U; } }

		/// <summary>
		/// How the decoding of a backup ended and which error text must be shown.
		/// </summary>
		private enum DecodeExit
		{
			/// <summary>
			/// Returned when any device call or decompression fails, and also when the upload,
			/// install, open or header read fails. The handler then shows PWGIII.ErrorText for a
			/// non-zero err and resets the cursor.
			/// </summary>
			DeviceStatus,
			/// <summary>
			/// Returned both for data bank code 1 and at the normal end of DecodeBackup. The
			/// handler shows PWGService.ErrorText only when err is non-zero, so a clean decode
			/// shows nothing.
			/// </summary>
			ServiceStatus,
			/// <summary>
			/// Only data bank code 4 leads here. The handler shows a localized warning and does not
			/// use err.
			/// </summary>
			FileNotFound,
			/// <summary>
			/// Only data bank code 3 leads here. The handler shows no message at all.
			/// </summary>
			Aborted
		}

		/// <summary>
		/// Result codes of SaveFileFromDataBank that DataBankExit turns into an exit of the
		/// decoding. Any other result lets the decoding continue.
		/// </summary>
		private const int DATABANK_SERVICE_ERROR = 1;
		private const int DATABANK_DEVICE_ERROR = 2;
		private const int DATABANK_ABORTED = 3;
		private const int DATABANK_FILE_NOT_FOUND = 4;

		/// <summary>
		/// Maps the result of the data bank download to the exit of the decoding.
		/// </summary>
		/// <param name="err">result of the data bank download</param>
		/// <returns>the exit, or null when the decoding goes on</returns>
		private static DecodeExit? DataBankExit(int err)
		{
			// For example, err 4 gives FileNotFound and err 2 gives DeviceStatus. The mapping does
			// not follow the order of the constants, so check the pairs before changing them.
			switch (err)
			{
				case DATABANK_SERVICE_ERROR:
					return DecodeExit.ServiceStatus;
				case DATABANK_FILE_NOT_FOUND:
					return DecodeExit.FileNotFound;
				case DATABANK_DEVICE_ERROR:
					return DecodeExit.DeviceStatus;
				case DATABANK_ABORTED:
					return DecodeExit.Aborted;
			}
			// Any code outside 1 to 4, including the no-error code, returns null, and DecodeBackup
			// then goes on to parse the downloaded original.
			return null;
		}

		#endregion Decode helpers

		#region Event Handlers

        /// <summary>
		/// This method is executed when the Browse Input file button is pressed.
		/// A common dialog is open and the file selected is uploaded and checked.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">evento</param>
		private void DecodeBrowseButton_Click(object sender, EventArgs e)
		{
			// The dialog has no filter, so any file can be picked. The whole file is read and
			// handed to the device, which decides whether it is a backup.
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			
			int err;

			byte  [] buffer_backup = null;

			// Cancelling returns before anything is reset, so the backup decoded before stays on
			// screen and in U.
			if(openFileDialog1.ShowDialog()!= DialogResult.OK) return;

			// The whole file is kept in memory. DecodeBackup gets the array by value, so its later
			// reuse of the parameter for header and section data leaves this variable unchanged.
			buffer_backup = File.ReadAllBytes(openFileDialog1.FileName);

			// Only the label shows the shortened name. The full path is not stored by this
			// handler.
			labelFileName.Text = StaticGlobals.Common.FileNameEllipsis(openFileDialog1.FileName);

			// reset structures
			U.Dispose();
			// U is disposed and replaced, so no section parsed from the previous backup survives.
			// Sections the new index does not list keep the state of a freshly built PWGSTRUCTURE.
			U = new PWGSTRUCTURE();
			// These flags record which slots come from the data bank as descriptions only, and
			// which of those are diffs. Only the DB_DESC cases of DecodeBackup set them back to
			// true.
			MOD1FromDb = MOD1IsDiff = MOD2FromDb = MOD2IsDiff = MOD3FromDb = MOD3IsDiff = MOD4FromDb = MOD4IsDiff = false;
			MOD5FromDb = MOD5IsDiff = MOD1_2FromDb = MOD1_2IsDiff = MOD2_2FromDb = MOD2_2IsDiff = false;
			// The engine unit's identification fields are cleared so that a backup without engine
			// data leaves them blank.
			textBoxSN.Text = "";
			textBoxCustomer.Text = "";
			textBoxType.Text = "";
			textBoxHW.Text = "";
			textBoxFW.Text = "";
			textBoxProtocol.Text = "";
			textBoxEcuFamily.Text = "";
			textBoxEcuType.Text = "";
			textBoxEcuHW.Text = "";
			textBoxEcuSW.Text = "";
			textBoxCAL.Text = "";
			textBoxVinSN.Text = "";
			textBoxECU1.Text = "";
			textBoxECU2.Text = "";
			textBoxDescORI.Text = "";
			textBoxDescMOD1.Text = "";
			textBoxDescMOD2.Text = "";
			textBoxDescMOD3.Text = "";
			textBoxDescMOD4.Text = "";
			textBoxDescMOD5.Text = "";
			textBoxOriSize.Text = "";

            // The gearbox unit's identification fields are cleared the same way. They are filled
            // only when the index lists gearbox data.
            textBoxSN2.Text = "";
            textBoxCustomer2.Text = "";
            textBoxType2.Text = "";
            textBoxHW2.Text = "";
            textBoxFW2.Text = "";
            textBoxProtocol2.Text = "";
            textBoxEcuFamily2.Text = "";
            textBoxEcuType2.Text = "";
            textBoxEcuHW2.Text = "";
            textBoxEcuSW2.Text = "";
            textBoxCAL2.Text = "";
            textBoxVinSN2.Text = "";
            textBoxECU1_2.Text = "";
            textBoxECU2_2.Text = "";
            textBoxDescORI2.Text = "";
            textBoxDescMOD1_2.Text = "";
            textBoxDescMOD2_2.Text = "";
            textBoxOriSize2.Text = "";

			// Encoding stays off until DecodeBackup has read a header, and it switches the button
			// back on only after a successful header read.
			EncodeButton.Enabled = false;
			// The engine slot buttons stay off until the new backup's header tells which slots it has.
			buttonSaveORI.Enabled = buttonSaveMOD1.Enabled = buttonSaveMOD2.Enabled = buttonSaveMOD3.Enabled = buttonSaveMOD4.Enabled = buttonSaveMOD5.Enabled = false;
			// Browse and cancel buttons of every engine slot are also turned off. The ORI presence
			// check in DecodeBackup turns on the ones that apply.
			buttonBrowseORI.Enabled = buttonBrowseMOD1.Enabled = buttonBrowseMOD2.Enabled = buttonBrowseMOD3.Enabled = buttonBrowseMOD4.Enabled = buttonBrowseMOD5.Enabled = false;
			buttonAnnullaORI.Enabled = buttonAnnullaMOD1.Enabled = buttonAnnullaMOD2.Enabled = buttonAnnullaMOD3.Enabled = buttonAnnullaMOD4.Enabled = buttonAnnullaMOD5.Enabled = false;

            // Gearbox panels and the association panel are hidden. DecodeBackup shows them only
            // when the index lists gearbox data.
            panelFile2.Visible = false;
            panelFile2.Enabled = false;
            panelAssocia.Visible = false;
            panelAssocia.Enabled = false;
            panelData2.Visible = false;
            panelData2.Enabled = false;

            // These labels are shown only in the side-by-side layout used when both engine and
            // gearbox data are present.
            labelData.Enabled = false;
            labelData.Visible = false;
            labelData2.Enabled = false;
            labelData2.Visible = false;
            labelFile.Enabled = false;
            labelFile.Visible = false;
            labelFile2.Enabled = false;
            labelFile2.Visible = false;

            // The five association combo boxes are disabled and emptied in both their item list
            // and their text. DecodeBackup later adds items and writes the text.
            comboBoxAssociaFile1.Enabled = false;
            comboBoxAssociaFile2.Enabled = false;
            comboBoxAssociaFile3.Enabled = false;
            comboBoxAssociaFile4.Enabled = false;
            comboBoxAssociaFile5.Enabled = false;

            comboBoxAssociaFile1.Items.Clear();
            comboBoxAssociaFile1.Text = "";
            comboBoxAssociaFile2.Items.Clear();
            comboBoxAssociaFile2.Text = "";
            comboBoxAssociaFile3.Items.Clear();
            comboBoxAssociaFile3.Text = "";
            comboBoxAssociaFile4.Items.Clear();
            comboBoxAssociaFile4.Text = "";
            comboBoxAssociaFile5.Items.Clear();
            comboBoxAssociaFile5.Text = "";
            panelAssocia.Enabled = false;

            // This box mirrors the gearbox original description and is refilled only when the
            // gearbox original is present.
            textBoxAssociaOri.Text = "";

            // The engine panels are centred under their containers with integer division. For
            // example, panelSelect.Left 10, Width 600 and panelData.Width 200 give 10 + 300 - 100
            // = 210.
            panelData.Left = panelSelect.Left + panelSelect.Width / 2 - panelData.Width / 2;
            panelFile.Left = panelComponents.Left + panelComponents.Width / 2 - panelFile.Width / 2;

			// Stato: Decodifica
			m_Decoding = true;
			// Cursore attesa
			this.Cursor = Cursors.WaitCursor;

			// The tree menu stays disabled for the whole decode. ResetTreeMenu re-enables it after
			// the switch below, whichever exit was taken.
			StaticGlobals.DisableTreeMenu();
			StaticGlobals.DisplayStatus("IDS_CONNECTING_MASTER");

			// DecodeBackup runs synchronously on the UI thread, and err holds the last code it saw
			// when it returns.
			DecodeExit exit = DecodeBackup(buffer_backup, out err);

			// The exit decides which component's error text explains err, because the device layer
			// and the service layer use separate ErrorText tables.
			switch (exit)
			{
				case DecodeExit.Aborted:
					break;

				// No error text is looked up for a missing file, so err is not used here.
				case DecodeExit.FileNotFound:
					StaticGlobals.LOC.WarningMessage("IDS_FILE_NOT_FOUND");
					break;

				// The normal end of decoding also lands here. With err equal to the no-error code
				// nothing is shown.
				case DecodeExit.ServiceStatus:
					if (err != (int) PWGERR.PWG_NO_ERROR)
					{
						StaticGlobals.LOC.ErrorMessage(StaticGlobals.PWGService.ErrorText(err));
					}
					break;

				// Covers DeviceStatus. The cursor is reset here only for an error, because on
				// success DecodeBackup has already reset it.
				default:
					if (err != (int) PWGERR.PWG_NO_ERROR)
					{
						StaticGlobals.LOC.ErrorMessage(StaticGlobals.PWGIII.ErrorText(err));
						// reset del cursore
						this.Cursor = Cursors.Default;
					}
					break;
			}

			// The ready status is set whatever the exit was.
			StaticGlobals.DisplayStatus("IDS_READY");
			StaticGlobals.ResetTreeMenu();
		}
		#endregion Event Handlers

		#region Decode

		/// <summary>
		/// Uploads the backup to the device, decodes its sections and shows them in the form.
		/// </summary>
		/// <param name="buffer_backup">content of the backup file</param>
		/// <param name="err">last error code</param>
		/// <returns>how the decoding ended</returns>
		private DecodeExit DecodeBackup(byte [] buffer_backup, out int err)
		{
            // AssociaState and AssociaState_TCM record whether the index lists engine data and
            // gearbox data. The modify flags record whether each unit's data carries the marker
            // that makes the original's presence depend on its checksum.
            bool AssociaState = false;
            bool AssociaState_TCM = false;
            bool modify_ECM = false, modify_TCM = false;

			// The gearbox sections go through their own buffer, which starts null and is filled by
			// DownloadSection through ref.
			byte [] buffer_backup_TCM = null;
			// Copies of the decompressed data sections, kept for SaveFileFromDataBank at the end.
			// The working buffers are overwritten by every later download.
			byte [] BackUpUploaded = null, BackUpUploadedTCM = null;

			// upload del file
			err = StaticGlobals.PWGIII.Upload_Unique(0, buffer_backup, null);

			// Each device step runs only if the one before returned no error. Any failure drops to
			// the final return with err still holding that step's code.
			if (err == (int) PWGERR.PWG_NO_ERROR)
			{
				// installazione driver sul device CP2103
				err = StaticGlobals.PWGIII.Install_Unique(0);

				if (err == (int) PWGERR.PWG_NO_ERROR)
				{
					// open del device del file
					err = StaticGlobals.PWGIII.Open_Unique(0);

					if (err == (int) PWGERR.PWG_NO_ERROR)
					{
                        // Read_Header replaces buffer_backup with the header, so from here on the
                        // variable no longer holds the file. It is reused for each downloaded
                        // engine section.
                        err = StaticGlobals.PWGIII.Read_Header(0, ref buffer_backup);
                        // Compressed is read from the 16-bit value at byte offset 14 of the
                        // header, after CNV.ReverseUInt16, and counts as set at or above
                        // Backup.COMPRESSED_MASK_VALUE. Every decompress call below depends on it.
                        // BufferToINDEX then rebuilds the index, whose SectionList supplies the
                        // type and length of every section downloaded later.
                        if (err == (int)PWGERR.PWG_NO_ERROR)
                        {
                            // Modifica gestione backup singoli uCam: modalità compresa salvata nell'uCam
                            Compressed = CNV.ReverseUInt16(BitConverter.ToUInt16(buffer_backup, 14)) >= Backup.COMPRESSED_MASK_VALUE;
                            // ricostruzione indice per decodifica backup
                            Indexes.BufferToINDEX(buffer_backup, 0, ref Indexes.INDEX);

							// cursore
							StaticGlobals.DisplayStatus("IDS_PLEASE_WAIT"); 
							// The wait cursor is set again, because the status call and the
							// message loop run in between.
							this.Cursor = Cursors.WaitCursor;

							// inizializzazione campi di edit
							textBoxDescORI.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
							// All engine slots start as not present. Any MOD, DIFF or DB_DESC
							// section found later overwrites its slot's text.
							textBoxDescMOD1.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
							textBoxDescMOD2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
							textBoxDescMOD3.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
							textBoxDescMOD4.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
							textBoxDescMOD5.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                            // The engine cancel buttons are switched on again only by a section
                            // found for their slot.
                            buttonAnnullaMOD1.Enabled = false;
                            buttonAnnullaMOD2.Enabled = false;
                            buttonAnnullaMOD3.Enabled = false;
                            buttonAnnullaMOD4.Enabled = false;
                            buttonAnnullaMOD5.Enabled = false;

                            // TCM. inizializzazione campi di edit
                            textBoxDescORI2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
			                // Gearbox slots 1 and 2 are reset the same way before their sections
			                // are read.
			                textBoxDescMOD1_2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
			                textBoxDescMOD2_2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                            buttonAnnullaMOD1_2.Enabled = false;
                            buttonAnnullaMOD2_2.Enabled = false;

							// processa eventi
							Application.DoEvents();

                            // Modifica associa
                            foreach (s_INDEX_ENTRY SectionEntry in Indexes.INDEX.SectionList)
                            {
                                // The search stops at the first normal data entry. Its only result
                                // is the flag that gates the whole engine block.
                                if (SectionEntry.Type == Backup.AREA_NORMAL_DATA)
                                {
                                    AssociaState = true;
                                    break;
                                }
                            }
                            
							// Section data
                            if (AssociaState)
                            {
                                // The length comes from the first index entry of that type. Inside
                                // this block the index must also list the SWPC and ORI areas,
                                // because First throws when no entry matches.
                                err = StaticGlobals.PWGIII.DownloadSection(0, Backup.AREA_NORMAL_DATA, (int)Indexes.INDEX.SectionList.First(x => x.Type.Equals((Byte)Backup.AREA_NORMAL_DATA)).Length, ref buffer_backup);
                                // A download failure ends the decoding with err set, and the
                                // handler shows it with the PWGIII error text.
                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                // The data, SWPC and ORI sections use GenericDecompress, while the
                                // slot sections below use DecompressMod or DecompressDiff.
                                if (Compressed)
                                {
                                    err = Indexes.GenericDecompress(ref buffer_backup);
                                }

                                // This check catches a decompression failure. When the backup is
                                // not compressed, err still holds the successful download result.
                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                // data
                                if (buffer_backup != null)
                                {
                                    // The decompressed data is copied before buffer_backup is
                                    // reused, so the data bank request later receives this
                                    // section's bytes.
                                    BackUpUploaded = new byte[buffer_backup.Length];
                                    Array.Copy(buffer_backup, BackUpUploaded, buffer_backup.Length);
                                }
                                
								// The engine data is parsed from offset 0. The fields shown below
								// and the DBDIFFID, MD5Area and OriMd5 checks all read from
								// Indexes.DATA.
								Indexes.BufferToDATA(buffer_backup, 0, ref Indexes.DATA);
                                // display
                                textBoxSN.Text = BitConverter.ToString(Indexes.DATA.CarData.SerialNumber).Replace("-", string.Empty);
                                textBoxCustomer.Text = Indexes.DATA.CarData.CustomCode;
                                // The raw type number is cast to DEV_TYPE, and its enum
                                // description is shown.
                                textBoxType.Text = StaticGlobals.Common.GetEnumDescriptionFromValue((DEV_TYPE)Indexes.DATA.CarData.PWG_Type);
                                // Hardware and firmware words are turned into version strings by
                                // CNV.WordToVersionNumber.
                                textBoxHW.Text = CNV.WordToVersionNumber(Indexes.DATA.CarData.PWG_HW);
                                textBoxFW.Text = CNV.WordToVersionNumber(Indexes.DATA.CarData.PWG_SW);
                                // The protocol number is shown in decimal, followed by " Ver." and
                                // the protocol software version.
                                textBoxProtocol.Text = Convert.ToString(Indexes.DATA.CarData.PWG_Protocol) + " Ver." + CNV.WordToVersionNumber(Indexes.DATA.CarData.PWG_PRT_SW);

                                // Family and model are shown in lowercase hex without padding. For
                                // example, family 26 and model 3 give "fam. 0x1a - mod. 0x3".
                                textBoxEcuFamily.Text = "fam. 0x" + Convert.ToString(Indexes.DATA.CarData.EcuFam, 16)
                                    + " - mod. 0x" + Convert.ToString(Indexes.DATA.CarData.EcuModel, 16);
                                // The ECU identification strings are copied as the data section
                                // holds them.
                                textBoxEcuType.Text = Indexes.DATA.CarData.ECUDesc.Type.Description;
                                textBoxEcuHW.Text = Indexes.DATA.CarData.ECUDesc.HW.Description;
                                textBoxEcuSW.Text = Indexes.DATA.CarData.ECUDesc.SW.Description;
                                textBoxCAL.Text = Indexes.DATA.CarData.ECUDesc.CAL.Description;
                                textBoxVinSN.Text = Indexes.DATA.CarData.ECUDesc.VIN.Description;
                                textBoxECU1.Text = Indexes.DATA.CarData.ECUDesc.ECU1.Description;
                                textBoxECU2.Text = Indexes.DATA.CarData.ECUDesc.ECU2.Description;

                                // The original's size is shown as a plain decimal number.
                                textBoxOriSize.Text = Indexes.DATA.CarData.OriSize.ToString();

                                // Section swpc
                                err = StaticGlobals.PWGIII.DownloadSection(0, Backup.AREA_SWPC, (int)Indexes.INDEX.SectionList.First(x => x.Type.Equals((Byte)Backup.AREA_SWPC)).Length, ref buffer_backup);
                                // The SWPC section is needed before the ORI check, because its
                                // FileLoaded value takes part in deciding whether the original is
                                // present.
                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                if (Compressed)
                                {
                                    err = Indexes.GenericDecompress(ref buffer_backup);
                                }

                                // The SWPC is parsed over the whole decompressed buffer length.
                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                // data
                                Indexes.BufferToSWPC(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.SWPC);

                                // Only the last DBDIFFID entry is compared. When it equals
                                // DATA_DBDIFFID, the checksum rule below decides whether the
                                // original is present.
                                modify_ECM = Indexes.DATA.CarData.DBDIFFID[Backup.DB_DIFF_ID_COUNT - 1] == Backup.DATA_DBDIFFID;

                                // section ori
                                err = StaticGlobals.PWGIII.DownloadSection(0, Backup.AREA_ORI, (int)Indexes.INDEX.SectionList.First(x => x.Type.Equals((Byte)Backup.AREA_ORI)).Length, ref buffer_backup);
                                 
                                // The ORI section must be parsed before the slot loop, because
                                // every engine DIFF section is applied to Indexes.ORI.
                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                if (Compressed)
                                {
                                    err = Indexes.GenericDecompress(ref buffer_backup);
                                }

                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                // data
                                Indexes.BufferToORI(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.ORI);

                                // modifica associa
                                if (modify_ECM)
                                {
                                   // With the marker set, the original counts as absent only when
                                   // MD5Comp.Compare returns true for this buffer against OriMd5
                                   // and FileLoaded equals VALUE_FILE_LOADED. Without the marker,
                                   // Present keeps the value BufferToORI gave it.
                                   Indexes.ORI.Present = !MD5Comp.Compare(buffer_backup, Indexes.DATA.MD5Area, Indexes.DATA.CarData.OriMd5) || Indexes.SWPC.Data.FileLoaded != Backup.VALUE_FILE_LOADED;
                                }
                                // fine modifica
                                if (!Indexes.ORI.Present)
                                {
                                    // Without an original, the user can browse for one and edit
                                    // its description, but cannot save it.
                                    textBoxDescORI.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    textBoxDescORI.ReadOnly = false;
                                    buttonSaveORI.Enabled = false;
                                    buttonBrowseORI.Enabled = true;
                                    buttonAnnullaORI.Enabled = false;
                                    
                                    // Every engine MOD slot is locked here, because a modified
                                    // file cannot be handled until an original exists.
                                    buttonSaveMOD1.Enabled = false;
                                    buttonSaveMOD2.Enabled = false;
                                    buttonSaveMOD3.Enabled = false;
                                    buttonSaveMOD4.Enabled = false;
                                    buttonSaveMOD5.Enabled = false;
                                    buttonBrowseMOD1.Enabled = false;
                                    buttonBrowseMOD2.Enabled = false;
                                    buttonBrowseMOD3.Enabled = false;
                                    buttonBrowseMOD4.Enabled = false;
                                    buttonBrowseMOD5.Enabled = false;
                                }
                                else
                                {
                                    // With an original present, its description is fixed, it can
                                    // be saved, and no other original can be browsed for.
                                    textBoxDescORI.Text = StaticGlobals.LOC.GetString("IDS_PRESENT");
                                    textBoxDescORI.ReadOnly = true;
                                    buttonBrowseORI.Enabled = false;
                                    buttonAnnullaORI.Enabled = false;
                                    buttonSaveORI.Enabled = true;

                                    // Each slot is opened for browsing and set to not present. The
                                    // slot loop below replaces this for slots that the backup
                                    // holds.
                                    textBoxDescMOD1.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    buttonSaveMOD1.Enabled = false;
                                    buttonBrowseMOD1.Enabled = true;
                                    buttonAnnullaMOD1.Enabled = false;

                                    textBoxDescMOD2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    buttonSaveMOD2.Enabled = false;
                                    buttonBrowseMOD2.Enabled = true;
                                    buttonAnnullaMOD2.Enabled = false;

                                    textBoxDescMOD3.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    buttonSaveMOD3.Enabled = false;
                                    buttonBrowseMOD3.Enabled = true;
                                    buttonAnnullaMOD3.Enabled = false;

                                    textBoxDescMOD4.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    buttonSaveMOD4.Enabled = false;
                                    buttonBrowseMOD4.Enabled = true;
                                    buttonAnnullaMOD4.Enabled = false;

                                    textBoxDescMOD5.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    buttonSaveMOD5.Enabled = false;
                                    buttonBrowseMOD5.Enabled = true;
                                    buttonAnnullaMOD5.Enabled = false;
                                }
                            }

                            // TCM //
                            foreach (s_INDEX_ENTRY SectionEntry in Indexes.INDEX.SectionList)
                            {
                                // Same search as for the engine, for the gearbox data area. Its
                                // flag gates the whole gearbox block.
                                if (SectionEntry.Type == Backup.AREA_DATA_TCM)
                                {
                                    AssociaState_TCM = true;
                                    break;
                                }
                            }

				            // Section data
                            if (AssociaState_TCM)
                            {
                                // Inside this block the index must also list the gearbox SWPC and
                                // ORI areas, because First throws when none matches.
                                err = StaticGlobals.PWGIII.DownloadSection(0, Backup.AREA_DATA_TCM, (int)Indexes.INDEX.SectionList.First(x => x.Type.Equals((Byte)Backup.AREA_DATA_TCM)).Length, ref buffer_backup_TCM);
                                // A failed gearbox data download ends the decoding, as a failed
                                // download of any other section does.
                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                // Here the decompression result is checked inside the branch. The
                                // outcome is the same as for the separate checks used elsewhere.
                                if (Compressed)
                                {
                                    err = Indexes.GenericDecompress(ref buffer_backup_TCM);
                                    if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
                                }
                                // data
                                if (buffer_backup_TCM != null)
                                {
                                    // This copy is kept for the gearbox data bank request, because
                                    // buffer_backup_TCM is overwritten by the next download.
                                    BackUpUploadedTCM = new byte[buffer_backup_TCM.Length];
                                    Array.Copy(buffer_backup_TCM, BackUpUploadedTCM, buffer_backup_TCM.Length);
                                }

								// The gearbox data goes into DATA_TCM, which feeds the gearbox
								// fields, modify_TCM, the checksum rule and the statistics ID.
								Indexes.BufferToDATA(buffer_backup_TCM, 0, ref Indexes.DATA_TCM);

                                // Section swpc
                                err = StaticGlobals.PWGIII.DownloadSection(0, Backup.AREA_SWPC_TCM, (int)Indexes.INDEX.SectionList.First(x => x.Type.Equals((Byte)Backup.AREA_SWPC_TCM)).Length, ref buffer_backup_TCM);
                                // A failed gearbox SWPC download ends the decoding with
                                // DeviceStatus.
                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                if (Compressed)
                                {
                                    err = Indexes.GenericDecompress(ref buffer_backup_TCM);
                                }

                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                // data
                                Indexes.BufferToSWPC(buffer_backup_TCM, 0, (uint)buffer_backup_TCM.Length, ref Indexes.SWPC_TCM);

                                // The association section is optional. If no entry has its type,
                                // ASSOCIATE keeps its initial state, and no combo box items or
                                // association texts are produced later. If the type is listed
                                // twice, both passes download and parse the first entry's length
                                // again.
                                foreach (s_INDEX_ENTRY SectionEntry in Indexes.INDEX.SectionList)
                                {
                                    if (SectionEntry.Type == Backup.AREA_ASSOCIATE)
                                    {
                                        // Section data
                                        err = StaticGlobals.PWGIII.DownloadSection(0, Backup.AREA_ASSOCIATE, (int)Indexes.INDEX.SectionList.First(x => x.Type.Equals((Byte)Backup.AREA_ASSOCIATE)).Length, ref buffer_backup_TCM);
                                        if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.GenericDecompress(ref buffer_backup_TCM);
                                        }

                                        if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        // data
                                        Indexes.BufferToAssociate(buffer_backup_TCM, 0, (uint)buffer_backup_TCM.Length, ref Indexes.ASSOCIATE);
                                    }
                                }

                                // Same marker test as for the engine, on the gearbox data.
                                modify_TCM = Indexes.DATA_TCM.CarData.DBDIFFID[Backup.DB_DIFF_ID_COUNT - 1] == Backup.DATA_DBDIFFID;

                                // aggiunta gestione modifica TCM //

                                // Section ori
                                err = StaticGlobals.PWGIII.DownloadSection(0, Backup.AREA_ORI_TCM, (int)Indexes.INDEX.SectionList.First(x => x.Type.Equals((Byte)Backup.AREA_ORI_TCM)).Length, ref buffer_backup_TCM);

                                // ORI_TCM must be parsed before the slot loop, because the gearbox
                                // DIFF sections are applied to it.
                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                if (Compressed)
                                {
                                    err = Indexes.GenericDecompress(ref buffer_backup_TCM);
                                }

                                if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                // data
                                Indexes.BufferToORI(buffer_backup_TCM, 0, (uint)buffer_backup_TCM.Length, ref Indexes.ORI_TCM);

                                // visualizza tcm fields
                                panelFile2.Visible = true;
                                // The gearbox panels are shown whenever gearbox data exists,
                                // whether or not engine data exists.
                                panelFile2.Enabled = true;
                                panelData2.Visible = true;
                                panelData2.Enabled = true;

                                // With both units present, the engine panels go to the left of the
                                // association panel and the gearbox panels to its right, each 5
                                // pixels away.
                                if (Indexes.DATA.Present)
                                {
                                    panelAssocia.Visible = true;
                                    panelAssocia.Enabled = true;
                                    labelData2.Enabled = true;
                                    labelData2.Visible = true;
                                    labelFile2.Visible = true;
                                    labelFile2.Enabled = true;
                                    labelData.Enabled = true;
                                    labelData.Visible = true;
                                    labelFile.Enabled = true;
                                    labelFile.Visible = true;
                                    // For example, panelAssocia.Left 400 and panelFile.Width 300
                                    // place panelFile at 95. panelData and both engine labels are
                                    // then lined up with that left edge.
                                    panelFile.Left = panelAssocia.Left - panelFile.Width - 5;
                                    panelData.Left = panelFile.Left;
                                    labelData.Left = panelData.Left;
                                    labelFile.Left = panelFile.Left;
                                    // The gearbox file panel starts 5 pixels right of the
                                    // association panel. The data panel and the labels are
                                    // right-aligned to it.
                                    panelFile2.Left = panelAssocia.Right + 5;
                                    panelData2.Left = panelFile2.Left + panelFile2.Width - panelData2.Width;
                                    labelData2.Left = panelData2.Right - labelData2.Width;
                                    labelFile2.Left = panelFile2.Right - labelFile2.Width;
                                }
                                else
                                {
                                    // Without engine data there is nothing to associate, so the
                                    // association panel and checkbox are hidden.
                                    panelAssocia.Visible = false;
                                    panelAssocia.Enabled = false;
                                    checkBoxAssocia.Enabled = false;
                                    checkBoxAssocia.Visible = false;
                                    // The gearbox panels are centred with the same formula the
                                    // handler uses, which takes the widths of the engine panels.
                                    panelData2.Left = panelSelect.Left + panelSelect.Width / 2 - panelData.Width / 2;
                                    panelFile2.Left = panelComponents.Left + panelComponents.Width / 2 - panelFile.Width / 2;
                                }

                                // TCM //
                                textBoxSN2.Text = BitConverter.ToString(Indexes.DATA_TCM.CarData.SerialNumber).Replace("-", string.Empty);
                                // The gearbox fields are formatted exactly like the engine fields
                                // above, from DATA_TCM.
                                textBoxCustomer2.Text = Indexes.DATA_TCM.CarData.CustomCode;
                                textBoxType2.Text = StaticGlobals.Common.GetEnumDescriptionFromValue((DEV_TYPE)Indexes.DATA_TCM.CarData.PWG_Type);
                                textBoxHW2.Text = CNV.WordToVersionNumber(Indexes.DATA_TCM.CarData.PWG_HW);
                                textBoxFW2.Text = CNV.WordToVersionNumber(Indexes.DATA_TCM.CarData.PWG_SW);
                                textBoxProtocol2.Text = Convert.ToString(Indexes.DATA_TCM.CarData.PWG_Protocol) + " Ver." + CNV.WordToVersionNumber(Indexes.DATA_TCM.CarData.PWG_PRT_SW);
                                textBoxEcuFamily2.Text = "fam. 0x" + Convert.ToString(Indexes.DATA_TCM.CarData.EcuFam, 16)
                                    + " - mod. 0x" + Convert.ToString(Indexes.DATA_TCM.CarData.EcuModel, 16);
                                textBoxEcuType2.Text = Indexes.DATA_TCM.CarData.ECUDesc.Type.Description;
                                textBoxEcuHW2.Text = Indexes.DATA_TCM.CarData.ECUDesc.HW.Description;
                                textBoxEcuSW2.Text = Indexes.DATA_TCM.CarData.ECUDesc.SW.Description;
                                textBoxCAL2.Text = Indexes.DATA_TCM.CarData.ECUDesc.CAL.Description;
                                textBoxVinSN2.Text = Indexes.DATA_TCM.CarData.ECUDesc.VIN.Description;
                                textBoxECU1_2.Text = Indexes.DATA_TCM.CarData.ECUDesc.ECU1.Description;
                                textBoxECU2_2.Text = Indexes.DATA_TCM.CarData.ECUDesc.ECU2.Description;

                                textBoxOriSize2.Text = Indexes.DATA_TCM.CarData.OriSize.ToString();

                                // modifica associa
                                if (modify_TCM)
                                {
                                    // Same presence rule as for the engine original, using the
                                    // gearbox buffer, DATA_TCM and SWPC_TCM.
                                    Indexes.ORI_TCM.Present = !MD5Comp.Compare(buffer_backup_TCM, Indexes.DATA_TCM.MD5Area, Indexes.DATA_TCM.CarData.OriMd5) || Indexes.SWPC_TCM.Data.FileLoaded != Backup.VALUE_FILE_LOADED;
                                }
                                // fine modifica //
                                if (!Indexes.ORI_TCM.Present)
                                {
                                    // Without a gearbox original, only ORI2 can be browsed, and
                                    // both gearbox MOD slots are locked.
                                    textBoxDescORI2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    textBoxDescORI2.ReadOnly = false;
                                    buttonSaveORI2.Enabled = false;
                                    buttonBrowseORI2.Enabled = true;
                                    buttonAnnullaORI2.Enabled = false;

                                    buttonSaveMOD1_2.Enabled = false;
                                    buttonSaveMOD2_2.Enabled = false;
                                    buttonBrowseMOD1_2.Enabled = false;
                                    buttonBrowseMOD2_2.Enabled = false;
                                }
                                else
                                {
                                    // With a gearbox original present, both gearbox slots open for
                                    // browsing and start as not present until the slot loop fills
                                    // them.
                                    textBoxDescORI2.Text = StaticGlobals.LOC.GetString("IDS_PRESENT");
                                    textBoxDescORI2.ReadOnly = true;
                                    buttonBrowseORI2.Enabled = false;
                                    buttonAnnullaORI2.Enabled = false;
                                    buttonSaveORI2.Enabled = true;

                                    textBoxDescMOD1_2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    buttonSaveMOD1_2.Enabled = false;
                                    buttonBrowseMOD1_2.Enabled = true;
                                    buttonAnnullaMOD1_2.Enabled = false;

                                    textBoxDescMOD2_2.Text = StaticGlobals.LOC.GetString("IDS_NOT_PRESENT");
                                    buttonSaveMOD2_2.Enabled = false;
                                    buttonBrowseMOD2_2.Enabled = true;
                                    buttonAnnullaMOD2_2.Enabled = false;

                                    // The association panel repeats the gearbox original's
                                    // presence text.
                                    textBoxAssociaOri.Text = textBoxDescORI2.Text;
                                }
                            }

                            // Encoding is enabled once the header has been read, even when neither
                            // unit's data is listed.
                            EncodeButton.Enabled = true;

							// Section data
							foreach (s_INDEX_ENTRY SectionEntry in Indexes.INDEX.SectionList)
							{
								// The description is cleared for each entry, because
								// Read_Description fills it through ref and only DB_DESC entries
								// use it.
								string description = "";

								// Index entries of any other type, such as the data, SWPC, ORI and
								// association areas already read, match no case and are skipped.
								switch (SectionEntry.Type)
								{
									// A full modified file for engine slot 1 is parsed into MOD1.
									// Slots 2 to 5 follow the same steps with their own structures
									// and controls.
									case Backup.AREA_MOD_1:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressMod(ref buffer_backup);
                                        }

										if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToMOD(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.MOD1);
										textBoxDescMOD1.Text = Indexes.MOD1.Desc.Description;
										buttonSaveMOD1.Enabled = true;
										buttonAnnullaMOD1.Enabled = true;
										break;

									// A diff for slot 1 is decompressed with DecompressDiff and
									// parsed into DIFF1.
									case Backup.AREA_DIFF_1:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressDiff(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToDIFF(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.DIFF1);
										// ApplyDiff rebuilds MOD1 from the engine original and the
										// diff. This depends on Indexes.ORI having been parsed
										// above.
										Indexes.ApplyDiff(Indexes.ORI, ref Indexes.MOD1, ref Indexes.DIFF1);

										// display
										textBoxDescMOD1.Text = Indexes.DIFF1.Data.Desc.Description;
										// When the index lists both a MOD and a DIFF for one slot,
										// the later entry's description stays in the text box.
										buttonSaveMOD1.Enabled = true;
										buttonAnnullaMOD1.Enabled = true;
										break;

									// Slot 2 full modified file, handled like slot 1.
									case Backup.AREA_MOD_2:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressMod(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToMOD(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.MOD2);
										textBoxDescMOD2.Text = Indexes.MOD2.Desc.Description;
										buttonSaveMOD2.Enabled = true;
										buttonAnnullaMOD2.Enabled = true;
										break;

									// Slot 2 diff, rebuilt against the engine original into MOD2.
									case Backup.AREA_DIFF_2:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressDiff(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToDIFF(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.DIFF2);
										Indexes.ApplyDiff(Indexes.ORI, ref Indexes.MOD2, ref Indexes.DIFF2);

										// display
										textBoxDescMOD2.Text = Indexes.DIFF2.Data.Desc.Description;
										buttonSaveMOD2.Enabled = true;
										buttonAnnullaMOD2.Enabled = true;
										break;

									// Slot 3 full modified file.
									case Backup.AREA_MOD_3:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressMod(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToMOD(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.MOD3);
										textBoxDescMOD3.Text = Indexes.MOD3.Desc.Description;
										buttonSaveMOD3.Enabled = true;
										buttonAnnullaMOD3.Enabled = true;
										break;

									// Slot 3 diff, rebuilt into MOD3.
									case Backup.AREA_DIFF_3:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressDiff(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToDIFF(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.DIFF3);
										Indexes.ApplyDiff(Indexes.ORI, ref Indexes.MOD3, ref Indexes.DIFF3);

										// display
										textBoxDescMOD3.Text = Indexes.DIFF3.Data.Desc.Description;
										buttonSaveMOD3.Enabled = true;
										buttonAnnullaMOD3.Enabled = true;
										break;

									// Slot 4 full modified file.
									case Backup.AREA_MOD_4:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressMod(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToMOD(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.MOD4);
										textBoxDescMOD4.Text = Indexes.MOD4.Desc.Description;
										buttonSaveMOD4.Enabled = true;
										buttonAnnullaMOD4.Enabled = true;
										break;

									// Slot 4 diff, rebuilt into MOD4.
									case Backup.AREA_DIFF_4:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressDiff(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToDIFF(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.DIFF4);
										Indexes.ApplyDiff(Indexes.ORI, ref Indexes.MOD4, ref Indexes.DIFF4);

										// display
										textBoxDescMOD4.Text = Indexes.DIFF4.Data.Desc.Description;
										buttonSaveMOD4.Enabled = true;
										buttonAnnullaMOD4.Enabled = true;
										break;

									// Slot 5 full modified file.
									case Backup.AREA_MOD_5:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressMod(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToMOD(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.MOD5);
										textBoxDescMOD5.Text = Indexes.MOD5.Desc.Description;
										buttonSaveMOD5.Enabled = true;
										buttonAnnullaMOD5.Enabled = true;
										break;

									// Slot 5 diff, rebuilt into MOD5.
									case Backup.AREA_DIFF_5:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressDiff(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToDIFF(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.DIFF5);
										Indexes.ApplyDiff(Indexes.ORI, ref Indexes.MOD5, ref Indexes.DIFF5);

										// display
										textBoxDescMOD5.Text = Indexes.DIFF5.Data.Desc.Description;
										buttonSaveMOD5.Enabled = true;
										buttonAnnullaMOD5.Enabled = true;
										break;

                                    // A gearbox slot 1 file also becomes an item in the
                                    // association combo boxes when ASSOCIATE is present. That flag
                                    // was set while parsing the association section before this
                                    // loop.
                                    case Backup.AREA_MOD_1_TCM:
                                        err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int)SectionEntry.Length, ref buffer_backup);
                                        if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressMod(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToMOD(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.MOD1_TCM);
                                        textBoxDescMOD1_2.Text = Indexes.MOD1_TCM.Desc.Description;
                                        if (Indexes.ASSOCIATE.Present)
                                        {
                                            ComboBoxAddItem(Indexes.MOD1_TCM.Desc.Description);
                                        }
										buttonSaveMOD1_2.Enabled = true;
										buttonAnnullaMOD1_2.Enabled = true;
										break;

									// A gearbox slot 1 diff is parsed into DIFF1_TCM.
									case Backup.AREA_DIFF_1_TCM:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressDiff(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
                                        // data
										Indexes.BufferToDIFF(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.DIFF1_TCM);
										// Gearbox diffs are applied to ORI_TCM, not to the engine
										// original.
										Indexes.ApplyDiff(Indexes.ORI_TCM, ref Indexes.MOD1_TCM, ref Indexes.DIFF1_TCM);
                                        // display
                                        textBoxDescMOD1_2.Text = Indexes.DIFF1_TCM.Data.Desc.Description;
                                        if (Indexes.ASSOCIATE.Present)
                                        {
                                            ComboBoxAddItem(Indexes.DIFF1_TCM.Data.Desc.Description);
                                        }
										buttonSaveMOD1_2.Enabled = true;
										buttonAnnullaMOD1_2.Enabled = true;
										break;

                                    // Gearbox slot 2 full modified file, handled like slot 1.
                                    case Backup.AREA_MOD_2_TCM:
                                        err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int)SectionEntry.Length, ref buffer_backup);
                                        if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressMod(ref buffer_backup);
                                        }
                                        
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

										// data
										Indexes.BufferToMOD(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.MOD2_TCM);
                                        textBoxDescMOD2_2.Text = Indexes.MOD2_TCM.Desc.Description;
                                        if (Indexes.ASSOCIATE.Present)
                                        {
                                            ComboBoxAddItem(Indexes.MOD2_TCM.Desc.Description);
                                        }
										buttonSaveMOD2_2.Enabled = true;
										buttonAnnullaMOD2_2.Enabled = true;
										break;

									// Gearbox slot 2 diff, rebuilt against ORI_TCM into MOD2_TCM.
									case Backup.AREA_DIFF_2_TCM:
										err = StaticGlobals.PWGIII.DownloadSection(0, SectionEntry.Type, (int) SectionEntry.Length, ref buffer_backup);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;

                                        if (Compressed)
                                        {
                                            err = Indexes.DecompressDiff(ref buffer_backup);
                                        }

										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
                                        // data
										Indexes.BufferToDIFF(buffer_backup, 0, (uint)buffer_backup.Length, ref Indexes.DIFF2_TCM);
										Indexes.ApplyDiff(Indexes.ORI_TCM, ref Indexes.MOD2_TCM, ref Indexes.DIFF2_TCM);
                                        // display
                                        textBoxDescMOD2_2.Text = Indexes.DIFF2_TCM.Data.Desc.Description;
                                        if (Indexes.ASSOCIATE.Present)
                                        {
                                            ComboBoxAddItem(Indexes.DIFF2_TCM.Data.Desc.Description);
                                        }
										buttonSaveMOD2_2.Enabled = true;
										buttonAnnullaMOD2_2.Enabled = true;
                                        break;
                                    
									// A DB_DESC entry carries only a description read from the
									// device, not file data. The slot can be cancelled but not
									// saved or browsed, and MOD1FromDb marks it for the encoder.
									case Backup.DB_DESC_MOD_1:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_MOD_1, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD1.Text = description;
										buttonSaveMOD1.Enabled = false;
										buttonAnnullaMOD1.Enabled = true;
										buttonBrowseMOD1.Enabled = false;
										MOD1FromDb = true;
										break;

									// The diff variant also sets MOD1IsDiff, so later steps know
									// the data bank slot holds a diff.
									case Backup.DB_DESC_DIFF_1:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_DIFF_1, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD1.Text = description;
										buttonSaveMOD1.Enabled = false;
										buttonAnnullaMOD1.Enabled = true;
										buttonBrowseMOD1.Enabled = false;
										MOD1FromDb = true;
										MOD1IsDiff = true;
										break;

									// Engine slot 2 description from the data bank.
									case Backup.DB_DESC_MOD_2:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_MOD_2, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD2.Text = description;
										buttonSaveMOD2.Enabled = false;
										buttonAnnullaMOD2.Enabled = true;
										buttonBrowseMOD2.Enabled = false;
										MOD2FromDb = true;
										break;

									// Engine slot 2 diff description from the data bank.
									case Backup.DB_DESC_DIFF_2:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_DIFF_2, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD2.Text = description;
										buttonSaveMOD2.Enabled = false;
										buttonAnnullaMOD2.Enabled = true;
										buttonBrowseMOD2.Enabled = false;
										MOD2FromDb = true;
										MOD2IsDiff = true;
										break;

									// Engine slot 3 description from the data bank.
									case Backup.DB_DESC_MOD_3:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_MOD_3, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD3.Text = description;
										buttonSaveMOD3.Enabled = false;
										buttonAnnullaMOD3.Enabled = true;
										buttonBrowseMOD3.Enabled = false;
										MOD3FromDb = true;
										break;

									// Engine slot 3 diff description from the data bank.
									case Backup.DB_DESC_DIFF_3:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_DIFF_3, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD3.Text = description;
										buttonSaveMOD3.Enabled = false;
										buttonAnnullaMOD3.Enabled = true;
										buttonBrowseMOD3.Enabled = false;
										MOD3FromDb = true;
										MOD3IsDiff = true;
										break;

									// Engine slot 4 description from the data bank.
									case Backup.DB_DESC_MOD_4:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_MOD_4, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD4.Text = description;
										buttonSaveMOD4.Enabled = false;
										buttonAnnullaMOD4.Enabled = true;
										buttonBrowseMOD4.Enabled = false;
										MOD4FromDb = true;
										break;

									// Engine slot 4 diff description from the data bank.
									case Backup.DB_DESC_DIFF_4:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_DIFF_4, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD4.Text = description;
										buttonSaveMOD4.Enabled = false;
										buttonAnnullaMOD4.Enabled = true;
										buttonBrowseMOD4.Enabled = false;
										MOD4FromDb = true;
										MOD4IsDiff = true;
										break;

									// Engine slot 5 description from the data bank.
									case Backup.DB_DESC_MOD_5:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_MOD_5, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD5.Text = description;
										buttonSaveMOD5.Enabled = false;
										buttonAnnullaMOD5.Enabled = true;
										buttonBrowseMOD5.Enabled = false;
										MOD5FromDb = true;
										break;

									// Engine slot 5 diff description from the data bank.
									case Backup.DB_DESC_DIFF_5:
										err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_DIFF_5, ref description);
										if (err != (int) PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
										textBoxDescMOD5.Text = description;
										buttonSaveMOD5.Enabled = false;
										buttonAnnullaMOD5.Enabled = true;
										buttonBrowseMOD5.Enabled = false;
										MOD5FromDb = true;
										MOD5IsDiff = true;
										break;

                                    // Gearbox data bank descriptions are added to the association
                                    // combo boxes too, when ASSOCIATE is present.
                                    case Backup.DB_DESC_MOD_1_TCM:
                                        err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_MOD_1_TCM, ref description);
                                        if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
                                        textBoxDescMOD1_2.Text = description;
                                        if (Indexes.ASSOCIATE.Present)
                                        {
                                            ComboBoxAddItem(description);
                                        }
                                        buttonSaveMOD1_2.Enabled = false;
                                        buttonAnnullaMOD1_2.Enabled = true;
                                        buttonBrowseMOD1_2.Enabled = false;
                                        MOD1_2FromDb = true;
                                        break;

                                    // Gearbox slot 1 diff description. It also sets MOD1_2IsDiff.
                                    case Backup.DB_DESC_DIFF_1_TCM:
                                        err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_DIFF_1_TCM, ref description);
                                        if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
                                        textBoxDescMOD1_2.Text = description;
                                        if (Indexes.ASSOCIATE.Present)
                                        {
                                            ComboBoxAddItem(description);
                                        }
                                        buttonSaveMOD1_2.Enabled = false;
                                        buttonAnnullaMOD1_2.Enabled = true;
                                        buttonBrowseMOD1_2.Enabled = false;
                                        MOD1_2FromDb = true;
                                        MOD1_2IsDiff = true;
                                        break;

                                    // Gearbox slot 2 description from the data bank.
                                    case Backup.DB_DESC_MOD_2_TCM:
                                        err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_MOD_2_TCM, ref description);
                                        if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
                                        textBoxDescMOD2_2.Text = description;
                                        if (Indexes.ASSOCIATE.Present)
                                        {
                                            ComboBoxAddItem(description);
                                        }
                                        buttonSaveMOD2_2.Enabled = false;
                                        buttonAnnullaMOD2_2.Enabled = true;
                                        buttonBrowseMOD2_2.Enabled = false;
                                        MOD2_2FromDb = true;
                                        break;

                                    // Gearbox slot 2 diff description. It also sets MOD2_2IsDiff.
                                    case Backup.DB_DESC_DIFF_2_TCM:
                                        err = StaticGlobals.PWGIII.Read_Description(0, Backup.DB_DESC_DIFF_2_TCM, ref description);
                                        if (err != (int)PWGERR.PWG_NO_ERROR) return DecodeExit.DeviceStatus;
                                        textBoxDescMOD2_2.Text = description;
                                        if (Indexes.ASSOCIATE.Present)
                                        {
                                            ComboBoxAddItem(description);
                                        }
                                        buttonSaveMOD2_2.Enabled = false;
                                        buttonAnnullaMOD2_2.Enabled = true;
                                        buttonBrowseMOD2_2.Enabled = false;
                                        MOD2_2FromDb = true;
                                        MOD2_2IsDiff = true;
                                        break;
								}
							}
                            // The association panel is filled only after the slot loop, because
                            // SearchModTcmFromSection looks up gearbox slots that the loop has
                            // just parsed.
                            if (Indexes.ASSOCIATE.Present)
                            {
                                panelAssocia.Enabled = true;

                                string tcmDescription = "";

                                // tcmDescription is reused by reference for all five slots. Each of the first
                                // Occorrenze EcmTcm entries names its engine MOD in SectionECM (MODk or DIFFk)
                                // and feeds that MOD's combo box; a box that no entry names stays empty.
                                ComboBox[] comboBoxAssociaFile = { comboBoxAssociaFile1, comboBoxAssociaFile2, comboBoxAssociaFile3, comboBoxAssociaFile4, comboBoxAssociaFile5 };
                                // For k = 2, entries whose SectionECM equals AREA_MOD_1 + 2 or
                                // AREA_DIFF_1 + 2 fill the third box. This requires the five
                                // engine MOD codes, and the five DIFF codes, to be consecutive.
                                for (int k = 0; k < comboBoxAssociaFile.Length; k++)
                                {
                                    foreach (s_ECM_TCM EcmTcm in Indexes.ASSOCIATE.EcmTcm.Take(Indexes.ASSOCIATE.Occorrenze))
                                    {
                                        // When several entries name the same engine slot, the last
                                        // one's gearbox description stays in the box.
                                        if (EcmTcm.SectionECM == Backup.AREA_MOD_1 + k || EcmTcm.SectionECM == Backup.AREA_DIFF_1 + k)
                                        {
                                            SearchModTcmFromSection(EcmTcm.SectionTCM, ref tcmDescription);
                                            comboBoxAssociaFile[k].Text = tcmDescription;
                                        }
                                    }
                                    // Every box is enabled, including those that no entry names.
                                    comboBoxAssociaFile[k].Enabled = true;
                                }

                                // The association checkbox always starts unchecked after a decode.
                                checkBoxAssocia.Checked = false;
                            }

                            // Statistics are sent only when neither the engine unit nor the
                            // gearbox unit has a modified or diff file.
                            if (((Indexes.MOD1.Present == false) && (Indexes.MOD2.Present == false) && (Indexes.MOD3.Present == false) && (Indexes.MOD4.Present == false) && (Indexes.MOD5.Present == false)
                                && (Indexes.DIFF1.Present == false) && (Indexes.DIFF2.Present == false) && (Indexes.DIFF3.Present == false) && (Indexes.DIFF4.Present == false) && (Indexes.DIFF5.Present == false))
                                && ((Indexes.MOD1_TCM.Present == false) && (Indexes.MOD2_TCM.Present == false) && (Indexes.DIFF1_TCM.Present == false) && (Indexes.DIFF2_TCM.Present == false)))
                            {
                                // The signature call fills errtext by ref, and that text is passed
                                // to the localizing error message on failure.
                                string errtext = "";

                                err = StaticGlobals.MakeSignature(0, ref errtext);
                                if (err != (int)PWGERR.PWG_NO_ERROR) // notifica alla funzione LOC.ErrorMessage di localizzare l'errrore
                                {
                                    StaticGlobals.LOC.ErrorMessage(errtext);
                                    // The signature error is not carried on, because err is
                                    // replaced at once by the UploadStatistics result below.
                                    err = (int)PWGERR.PWG_NO_ERROR;
                                }

                                string Id_ECU = ""; // Identificativo della ECU inviato ai server //

                                // The ID sent with the statistics comes from the gearbox data when
                                // the backup has any, and otherwise from the engine data.
                                if (AssociaState_TCM)
                                {
                                    Id_ECU = Indexes.DATAToEcuID(Indexes.DATA_TCM);
                                }
                                else
                                {
                                    Id_ECU = Indexes.DATAToEcuID(Indexes.DATA);
                                }

                                // This result stays in err, and the handler shows it through the
                                // ServiceStatus exit unless a data bank request below overwrites
                                // it.
                                err = StaticGlobals.PWGService.UploadStatistics(StaticGlobals.masterDevice.Info.OwnerID, Id_ECU);
                            }

                            // reset del cursore
                            this.Cursor = Cursors.Default;

                            // Section
							byte [] buffer = null;
							// Both are filled by SaveFileFromDataBank through ref. The engine
							// request and the gearbox request share them.
							string oriFileName = "";

                            // The && pairs bind before ||, so the block runs when either unit has
                            // the marker set and lacks its original.
                            if ((modify_ECM == true) && (Indexes.ORI.Present == false) || (modify_TCM == true) && (Indexes.ORI_TCM.Present == false))
                            {
                                if (modify_ECM == true && Indexes.ORI.Present == false)
                                {
                                    // The user is asked separately for each unit. Answering no
                                    // leaves that unit's original absent and its slots as the
                                    // checks above set them.
                                    if (StaticGlobals.LOC.QuestionMessage("IDS_DOWNLOAD_ORI") == DialogResult.Yes)
                                    {
                                        // buffer and oriFileName are shared by the engine and
                                        // gearbox requests. Each call overwrites what the previous
                                        // one left.
                                        err = SaveFileFromDataBank(Indexes.DATA, BackUpUploaded, ref Indexes.SWPC, ref buffer, ref oriFileName);

                                        // Data bank codes 1 to 4 end the decoding at once, with
                                        // err left for the handler's message.
                                        DecodeExit? bankExit = DataBankExit(err);
                                        if (bankExit.HasValue) return bankExit.Value;

                                        // Any other code continues, and buffer is parsed as the
                                        // engine original. The downloaded data therefore has to be
                                        // in buffer whenever DataBankExit returns null.
                                        Indexes.BufferToORI(buffer, 0, (uint)buffer.Length, ref Indexes.ORI);
                                        // display
                                        buttonAnnullaORI.Enabled = true;
                                        // With an original now in place, every engine slot can be
                                        // browsed and its description edited.
                                        buttonBrowseMOD1.Enabled = true;
                                        buttonBrowseMOD2.Enabled = true;
                                        buttonBrowseMOD3.Enabled = true;
                                        buttonBrowseMOD4.Enabled = true;
                                        buttonBrowseMOD5.Enabled = true;

                                        textBoxDescMOD1.ReadOnly = false;
                                        textBoxDescMOD2.ReadOnly = false;
                                        textBoxDescMOD3.ReadOnly = false;
                                        textBoxDescMOD4.ReadOnly = false;
                                        textBoxDescMOD5.ReadOnly = false;
                                        textBoxDescORI.Text = StaticGlobals.LOC.GetString("IDS_PRESENT");
                                    }
                                }
                                
                                // The gearbox original is requested with the gearbox data and its
                                // own data copy, after any engine request.
                                if (modify_TCM == true && Indexes.ORI_TCM.Present == false)
                                {
                                    if (StaticGlobals.LOC.QuestionMessage("IDS_DOWNLOAD_ORI") == DialogResult.Yes)
                                    {
                                        err = SaveFileFromDataBank(Indexes.DATA_TCM, BackUpUploadedTCM, ref Indexes.SWPC_TCM, ref buffer, ref oriFileName);

                                        DecodeExit? bankExit = DataBankExit(err);
                                        if (bankExit.HasValue) return bankExit.Value;

                                        // The data bank buffer becomes ORI_TCM, and both gearbox
                                        // slots are then opened for browsing.
                                        Indexes.BufferToORI(buffer, 0, (uint)buffer.Length, ref Indexes.ORI_TCM);
                                        // display
                                        buttonAnnullaORI2.Enabled = true;
                                        buttonBrowseMOD1_2.Enabled = true;
                                        buttonBrowseMOD2_2.Enabled = true;

                                        textBoxDescMOD1_2.ReadOnly = false;
                                        textBoxDescMOD2_2.ReadOnly = false;
                                        textBoxDescORI2.Text = StaticGlobals.LOC.GetString("IDS_PRESENT");
                                        // The association panel's original text is kept equal to
                                        // the gearbox original text.
                                        textBoxAssociaOri.Text = textBoxDescORI2.Text;
                                    }
                                }

                                // Encoding is enabled again after the data bank requests.
                                EncodeButton.Enabled = true;
                            }

                            // The normal end returns ServiceStatus, so the handler reports err
                            // only if the last service call left a non-zero code.
                            return DecodeExit.ServiceStatus;
                        }
					}
				}
			}

			// Reached only when the upload, install, open or header read failed. err still holds
			// that step's code for the PWGIII error text.
			return DecodeExit.DeviceStatus;
		}
		#endregion Decode
	}
}
