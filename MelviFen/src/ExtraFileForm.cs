/*
 * Lets the user enter a VIN and a PIN in a one-row grid and export them to a file, or import such
 * a file back into the grid. Export checks both codes and packs them, with a version, a section
 * code and a marker, into a fixed-size buffer sealed by Checksum5A5A. It then compresses the
 * buffer through U and XORs every byte. Import reverses these steps, then checks the checksum and
 * the marker before filling the grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using PWGGlobals;
using CommonResources;
using System.Text;
using System.IO;
//----------------------------------------------------------------------------------------
namespace MelviFen
    {
    public partial class ExtraFileForm : Form
        {
        CommonResources.ConvertValue CNV = new ConvertValue();  // Conversion value
        PWGBACKUPDEFS.PWGSTRUCTURE U = new PWGBACKUPDEFS.PWGSTRUCTURE();  
        //-------------------------------------------------------------------------------
        // Feedback variable for manage file correctness  
        private s_VinPin VinPin;

        /// <summary>
        /// One empty VIN cell and one empty PIN cell are added as the grid's only row when the form
        /// is first shown, and both handlers always read and write row 0.
        /// </summary>
        string[] ROW_vinPin = new string[] { "", "" };
        byte PIN_column = 1;
        ushort FILE_versione = 0x0100;  // v 1.00
        /// <summary>
        /// This marker is written into the marker field on export and compared byte for byte on
        /// import, so a file with any other marker is rejected.
        /// </summary>
        byte[] FILE_Marker = new byte[] { 0x5A, 0x5A, 0xcc, 0xEE };
        ushort FILE_section = 0;  // VINPWG feature 
        byte VIN_column = 0;
                
        //--------------------------------------------------------------------------
        public ExtraFileForm()
            {
            InitializeComponent();
            }


        private void ExtraFileForm_Shown(object sender, EventArgs e)
            {
            //--------------------------------------------------------------------      
            // Color Theme  
            StaticGlobals.SetTheme(new[] { new StaticGlobals.s_PANEL(this, this.labelTitle) });
            this.Dock = DockStyle.Fill;

            // Pin and Marker are allocated only here, so the export and import handlers depend on
            // the form having been shown first.
            VinPin.Pin = new Byte[(int)VINPIN_OFFSET.PIN_LENGHT];
            VinPin.Marker = new Byte[(int)VINPIN_OFFSET.MARKER_LENGHT];

            this.DeviceVin.MaxInputLength = (int)VINPIN_OFFSET.VIN_LENGHT;
            this.DevicePin.MaxInputLength = 10;

            this.dataVinPinGrid.Rows.Add(ROW_vinPin);
            }

        private void buttonExport_Click(object sender, EventArgs e)
            {
            string sVin = "";
            string sPin = "";
            // Both codes are upper-cased before any check, so the stored VIN and the hex PIN are
            // upper case whatever the user typed.
            sVin = this.dataVinPinGrid[VIN_column, 0].Value.ToString().ToUpper();
            sPin = this.dataVinPinGrid[PIN_column, 0].Value.ToString().ToUpper();
           

            //VIN Code verification
            if (sVin == "")
                {
                StaticGlobals.ResetTreeMenu();
                StaticGlobals.LOC.WarningMessage("IDS_WRONG_VINCODE");
                return;
                }
            //PIN code Verification
            if (sPin == "")
                {
                StaticGlobals.ResetTreeMenu();
                StaticGlobals.LOC.WarningMessage("IDS_WRONG_PINCODE");
                return;
                }

            // verify vin code
            string patternVin = "^[a-zA-Z0-9]{17}";
            // The pattern needs 17 letters or digits starting at the first character, so a
            // 16-character VIN or one with punctuation is rejected here.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sVin, patternVin))
                {
                StaticGlobals.ResetTreeMenu();
                StaticGlobals.LOC.WarningMessage("IDS_WRONG_VINCODE");
                return;
                }
            //----------------------------------------
            // verify Pin Code
            string patternPin = "^[a-fA-F0-9]{10}";
            if (!System.Text.RegularExpressions.Regex.IsMatch(sPin, patternPin))
                {
                StaticGlobals.ResetTreeMenu();
                StaticGlobals.LOC.WarningMessage("IDS_WRONG_PINCODE");
                return;
                }

            // Fill Vin Pin structure
            this.VinPin.Version = this.FILE_versione;
            this.VinPin.codFile = this.FILE_section;
            this.VinPin.Vin = sVin;
            Array.Copy(this.FILE_Marker, 0, this.VinPin.Marker, 0, (int)VINPIN_OFFSET.MARKER_LENGHT);
            //-------------------------------------------------------------
            int num_char;
            num_char = sPin.Length;
            // Each pair of hex characters becomes one byte at index j/2, e.g. "0A1B2C3D4E" gives
            // 0x0A, 0x1B, 0x2C, 0x3D, 0x4E.
            for (int j = 0; j < num_char; j += 2)
                {

                this.VinPin.Pin[j / 2] = Convert.ToByte(sPin.Substring(j, 2), 16);
                }

            Byte[] BUFF = this.VinPinToBuffer(this.VinPin);
            // A nonzero result counts as failure. On success BUFF, passed by ref, holds the
            // compressed data that is then XORed and saved.
            if (this.U.GenericCompress(ref BUFF) != 0)  //la buffer verra' allocato dalla funizione
                {
                StaticGlobals.ResetTreeMenu();
                StaticGlobals.LOC.WarningMessage("IDS_CREATEVINPIN_ERROR");
                return;
                }

            // The XOR runs after compression, so import must XOR first and decompress second.
            this.Cript_Xor(BUFF);

            SaveFileDialog Sfd = new SaveFileDialog();
            if (Sfd.ShowDialog().Equals(DialogResult.OK))
                {
                File.WriteAllBytes(Sfd.FileName, BUFF);

                this.Cursor = Cursors.Default;
                StaticGlobals.LOC.WaitMessage("IDS_FILE_SAVED", Sfd.FileName);
                }
            StaticGlobals.DisplayStatus("IDS_READY");
            }

        // Create Buffer with VIN PIN
        Byte[] VinPinToBuffer(MelviFen.s_VinPin VinPin)
            {
            // Fields go to their VINPIN_OFFSET positions in a buffer pre-filled with 0xFF. Numeric
            // fields pass through CNV.ReverseUInt16 before their BitConverter bytes are copied.
            ushort CRCVinPin;
            // Reset Buffer
            Byte[] DataBuff = Enumerable.Repeat<byte>(0xff, (int)VINPIN_OFFSET.SIZE).ToArray();
            //--------------------------
            Array.Copy(BitConverter.GetBytes(CNV.ReverseUInt16(VinPin.Version)), 0, DataBuff, (int)VINPIN_OFFSET.VERSION, (int)VINPIN_OFFSET.VERSION_LENGHT);
            Array.Copy(BitConverter.GetBytes(CNV.ReverseUInt16(VinPin.codFile)), 0, DataBuff, (int)VINPIN_OFFSET.CODFILE, (int)VINPIN_OFFSET.CODFILE_LENGHT);
            //  Copy of VIN/PIN
            byte[] vin_data = System.Text.Encoding.ASCII.GetBytes(VinPin.Vin);
            // Only as many bytes as the VIN has are copied, and any remainder of its slot keeps
            // 0xFF.
            Array.Copy(vin_data, 0, DataBuff, (int)VINPIN_OFFSET.VIN, vin_data.Length);    // VIN
            Array.Copy(VinPin.Pin, 0, DataBuff, (int)VINPIN_OFFSET.PIN, (int)VINPIN_OFFSET.PIN_LENGHT);    // PIN 

            //------------------------------
            Array.Copy(VinPin.Marker, 0, DataBuff, (int)VINPIN_OFFSET.MARKER, (int)VINPIN_OFFSET.MARKER_LENGHT);    // Devic eMarker
            // The checksum is taken while the CKS slot still holds 0xFF bytes, and only then
            // written into that slot. BufferToVinPin reproduces this state before it recomputes.
            CRCVinPin = this.Checksum5A5A(DataBuff);
            Array.Copy(BitConverter.GetBytes(CNV.ReverseUInt16(CRCVinPin)), 0, DataBuff, (int)VINPIN_OFFSET.CKS, (int)VINPIN_OFFSET.CKS_LENGHT);
            //--------------------------
            return DataBuff;
            }

        // Return VIN and PIN  structure
        public void BufferToVinPin(Byte[] SrcBuffer, uint Offset, uint Size, ref s_VinPin VinPin)
            {
            ushort w;
            ushort crc=0xffff;   
            // Present starts true and is cleared only when the recomputed checksum differs from
            // the stored one.
            VinPin.Present = true;
            //--------------------------
            w = BitConverter.ToUInt16(SrcBuffer, (int)Offset + (int)VINPIN_OFFSET.VERSION);
            VinPin.Version = CNV.ReverseUInt16(w); 

            byte[] vin = new byte[(int)VINPIN_OFFSET.VIN_LENGHT];  
            Array.Copy(SrcBuffer, Offset + (int)VINPIN_OFFSET.VIN, vin, 0, (int)VINPIN_OFFSET.VIN_LENGHT);
            VinPin.Vin=Encoding.ASCII.GetString(vin);               
            
          
            // This copies into the existing Pin array, so VinPin.Pin must already hold PIN_LENGHT
            // bytes.
            Array.Copy(SrcBuffer, Offset + (int)VINPIN_OFFSET.PIN, VinPin.Pin, 0, (int)VINPIN_OFFSET.PIN_LENGHT);

            w = BitConverter.ToUInt16(SrcBuffer, (int)Offset + (int)VINPIN_OFFSET.CKS);
            VinPin.Cks = CNV.ReverseUInt16(w); 

            //-----------------
            Array.Copy(BitConverter.GetBytes(CNV.ReverseUInt16(crc)), 0, SrcBuffer, (int)VINPIN_OFFSET.CKS, (int)VINPIN_OFFSET.CKS_LENGHT);
            // Writing 0xFFFF over the stored checksum first returns the buffer to the state it had
            // when VinPinToBuffer summed it, so an unchanged file gives the same value.
            crc = this.Checksum5A5A(SrcBuffer);
            if (crc != VinPin.Cks)
                VinPin.Present = false;
            //---------------------
            Array.Copy(SrcBuffer, Offset + (int)VINPIN_OFFSET.MARKER, VinPin.Marker, 0, (int)VINPIN_OFFSET.MARKER_LENGHT);
            }

        /// <summary>
        /// Adds every byte into a 16-bit total that wraps on overflow and returns 0x5A5A minus that
        /// total, also wrapping; e.g. bytes 0x01 and 0x02 sum to 3, giving 0x5A57.
        /// </summary>
        ushort Checksum5A5A(Byte[] Buff)
            {
            ushort SrcCks=0;
            for (int i = 0; i < Buff.Length; i++)
                SrcCks += Buff[i];
            SrcCks = (ushort)(0x5a5a - SrcCks);
            return SrcCks;
            }

        /// <summary>
        /// XORs each byte in place with one fixed value. Applying it twice gives back the original
        /// bytes, so the same method serves both export and import.
        /// </summary>
        void Cript_Xor(Byte[] Buff)
            {
            Byte Xor = 0x4b;
            for (int i = 0; i < Buff.Length; i++) Buff[i] ^= Xor;
            }

        private void buttonImport_Click(object sender, EventArgs e)
            {
            Byte[] BUFF = null;
            Byte[] MARKER = new Byte[(int)VINPIN_OFFSET.MARKER_LENGHT];
            OpenFileDialog Ofd = new OpenFileDialog();
            if (Ofd.ShowDialog() != DialogResult.OK)
                {
                StaticGlobals.ResetTreeMenu();
                return;
                }

            BUFF = File.ReadAllBytes(Ofd.FileName);
            this.Cript_Xor(BUFF);    //cripta la buffer src
            // Decompression runs after the XOR, undoing export's compress-then-XOR order, and a
            // nonzero result stops the import.
            if (this.U.GenericDecompress(ref BUFF) != 0)
                {
                StaticGlobals.ResetTreeMenu();
                StaticGlobals.LOC.WarningMessage("IDS_LOADVINPIN_ERROR");
                return;
                }

            this.BufferToVinPin(BUFF,0, (uint)BUFF.Length, ref this.VinPin);
            if(!this.VinPin.Present)
                {
                StaticGlobals.ResetTreeMenu();
                StaticGlobals.LOC.WarningMessage("IDS_LOADVINPIN_ERROR");
                return;
                }

            // The marker is taken from the decompressed buffer and must match FILE_Marker byte for
            // byte.
            Array.Copy(BUFF, (int)VINPIN_OFFSET.MARKER, MARKER,0,(int)VINPIN_OFFSET.MARKER_LENGHT);
            if(! MARKER.SequenceEqual(this.FILE_Marker))
                {
                StaticGlobals.ResetTreeMenu();
                StaticGlobals.LOC.WarningMessage("IDS_LOADVINPIN_ERROR");
                return;
                }

            string scArray="";
            scArray = this.VinPin.Vin;
            this.dataVinPinGrid[VIN_column, 0].Value = scArray.ToUpper();
            scArray = "";
            for (int i = 0; i < this.VinPin.Pin.Length; i++)
                {
                // Each PIN byte becomes two hex digits with a leading zero kept, e.g. 0x0A gives
                // "a", padded to "0a", then upper-cased to "0A" below.
                scArray += Convert.ToString(this.VinPin.Pin[i],16).PadLeft(2, '0');
                }
            this.dataVinPinGrid[PIN_column, 0].Value = scArray.ToUpper();

            }
        }
    }
