/*
 * Runs an encode/decode form that lays out its panels and theme when first shown, and hides the
 * second-file, association and second-data areas until later. While the form is visible, its
 * window handle is registered globally, so progress messages posted to that handle arrive in
 * WndProc. WndProc sends each progress message to the decode or the encode progress bar, depending
 * on m_Decoding. That flag is the one piece of state linking the two paths, so it must be set
 * before work starts if progress is to show on the right bar.
 */
namespace MelviFen {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
    using PWGGlobals;
	using Ionic.Zlib;
	using PWGCHECKSUM;
	using CommonResources;
	using MD5COMPUTE;
	using PWGBACKUPDEFS;

    public partial class EncodeDecodeForm : Form {

        /// <summary>
        /// Chooses which progress bar WndProc updates: true sends progress to progressBarDecode,
        /// false to progressBarEncode. It starts false, so progress goes to the encode bar until
        /// something sets it.
        /// </summary>
        private bool m_Decoding = false;


        #region Funzioni Proprietarie del Form

        /// <summary>
        /// Holds exactly five section slots, matching the five MOD1 to MOD5 rows and the five
        /// association combo boxes. The length is fixed here and nothing in this code resizes it.
        /// </summary>
        private MODSECTION[] AllModSection = new MODSECTION[5];

        /// <summary>
        /// These two byte values differ only in bit 0x40, since 0xC0 is 0x80 with 0x40 also set.
        /// </summary>
        private Byte TcmAutomatic = 0X80;
        private Byte TcmManual    = 0xC0;

        /// <summary>
        /// Whether the backup's sections are compressed, as its header tells when it is decoded;
        /// the sections an encoding uploads are compressed the same way.
        /// </summary>
        private bool Compressed   = false;

        /// <summary>
        /// Each section row has a FromDb/IsDiff flag pair, and every pair starts false. The 1_2 and
        /// 2_2 pairs below match the MOD1_2 and MOD2_2 controls on the second-file panel.
        /// </summary>
        private bool MOD1FromDb   = false;
        private bool MOD1IsDiff   = false;

        private bool MOD2FromDb   = false;
        private bool MOD2IsDiff   = false;

        private bool MOD3FromDb   = false;
        private bool MOD3IsDiff   = false;

        private bool MOD4FromDb   = false;
        private bool MOD4IsDiff   = false;

        private bool MOD5FromDb   = false;
        private bool MOD5IsDiff   = false;

        private bool MOD1_2FromDb = false;
        private bool MOD1_2IsDiff = false;

        private bool MOD2_2FromDb = false;
        private bool MOD2_2IsDiff = false;

        private PWGSTRUCTURE U         = new PWGSTRUCTURE();
        /// <summary>
        /// Built during field initialisation, before the constructor body runs. It receives the
        /// executable's directory with "\DLL\" appended, so the path passed in always ends with a
        /// backslash.
        /// </summary>
        private CKS PWGChecksum      = new CKS(Path.GetDirectoryName(Application.ExecutablePath) +  @"\DLL" + @"\");
        private MD5Comp MD5Comp        = new MD5Comp();
        private CommonResources.ConvertValue CNV = new CommonResources.ConvertValue();

        #endregion


        /// <summary>
        /// Container for designer-created components, disposed along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;

        #region Dichiarazioni Generate

        private System.Windows.Forms.Panel panelComponents;
        private System.Windows.Forms.Panel panelSelect;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Button DecodeBrowseButton;
        private System.Windows.Forms.Panel panelCompress;
        private System.Windows.Forms.Label textBoxInstrCompress;
        private System.Windows.Forms.Button EncodeButton;
        private System.Windows.Forms.Label textBoxInstrSel;
        private System.Windows.Forms.Label textBoxInstrConfig;
        private System.Windows.Forms.TextBox textBoxDescMOD2;
        private System.Windows.Forms.TextBox textBoxDescMOD1;
        private System.Windows.Forms.TextBox textBoxDescORI;
        private System.Windows.Forms.Button buttonSaveMOD2;
        private System.Windows.Forms.Button buttonSaveMOD1;
        private System.Windows.Forms.Button buttonSaveORI;
        private System.Windows.Forms.Button buttonAnnullaMOD2;
        private System.Windows.Forms.Button buttonAnnullaMOD1;
        private System.Windows.Forms.Label labelMod1;
        private System.Windows.Forms.Label labelMod2;
        private System.Windows.Forms.Label labelORI;
        private System.Windows.Forms.Button buttonBrowseMOD2;
        private System.Windows.Forms.Button buttonBrowseMOD1;
        private System.Windows.Forms.Button buttonBrowseORI;
        private System.Windows.Forms.Label labelCompress;
        private System.Windows.Forms.Label labelConfig;
        private System.Windows.Forms.Label labelSel;
        private System.Windows.Forms.Panel WorkingPanel;
        private System.Windows.Forms.ProgressBar progressBarDecode;
        private System.Windows.Forms.ProgressBar progressBarEncode;
        private System.Windows.Forms.Button buttonAnnullaORI;
        private System.Windows.Forms.TextBox textBoxOriSize;
        private System.Windows.Forms.Label labelOriSize;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.TextBox textBoxHW;
        private System.Windows.Forms.Label labelHW;
        private System.Windows.Forms.TextBox textBoxType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.TextBox textBoxSN;
        private System.Windows.Forms.Label labelSN;
        private System.Windows.Forms.TextBox textBoxCustomer;
        private System.Windows.Forms.Label labelCustomer;
        private System.Windows.Forms.TextBox textBoxFW;
        private System.Windows.Forms.Label labelFW;
        private System.Windows.Forms.TextBox textBoxProtocol;
        private System.Windows.Forms.Label labelPrt;
        private System.Windows.Forms.TextBox textBoxEcuFamily;
        private System.Windows.Forms.Label labelEcuFam;
        private System.Windows.Forms.TextBox textBoxEcuHW;
        private System.Windows.Forms.Label labelEcuHW;
        private System.Windows.Forms.TextBox textBoxEcuType;
        private System.Windows.Forms.Label labelEcuType;
        private System.Windows.Forms.TextBox textBoxECU2;
        private System.Windows.Forms.Label labelECU2;
        private System.Windows.Forms.TextBox textBoxECU1;
        private System.Windows.Forms.Label labelECU1;
        private System.Windows.Forms.TextBox textBoxVinSN;
        private System.Windows.Forms.Label labelVinSN;
        private System.Windows.Forms.TextBox textBoxCAL;
        private System.Windows.Forms.Label labelCal;
        private System.Windows.Forms.TextBox textBoxEcuSW;
        private System.Windows.Forms.Label labelEcuSW;
        private System.Windows.Forms.TextBox textBoxDescMOD5;
        private System.Windows.Forms.Button buttonSaveMOD5;
        private System.Windows.Forms.Button buttonAnnullaMOD5;
        private System.Windows.Forms.Label labelMod5;
        private System.Windows.Forms.Button buttonBrowseMOD5;
        private System.Windows.Forms.TextBox textBoxDescMOD4;
        private System.Windows.Forms.Button buttonSaveMOD4;
        private System.Windows.Forms.Button buttonAnnullaMOD4;
        private System.Windows.Forms.Label labelMod4;
        private System.Windows.Forms.Button buttonBrowseMOD4;
        private System.Windows.Forms.TextBox textBoxDescMOD3;
        private System.Windows.Forms.Button buttonSaveMOD3;
        private System.Windows.Forms.Button buttonAnnullaMOD3;
        private System.Windows.Forms.Label labelMod3;
        private System.Windows.Forms.Button buttonBrowseMOD3;
        private CommonComponents.TranspControl buttonBack;
        private System.Windows.Forms.Panel panelFile;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelAssocia;
        private System.Windows.Forms.ComboBox comboBoxAssociaFile5;
        private System.Windows.Forms.ComboBox comboBoxAssociaFile4;
        private System.Windows.Forms.ComboBox comboBoxAssociaFile3;
        private System.Windows.Forms.ComboBox comboBoxAssociaFile2;
        private System.Windows.Forms.ComboBox comboBoxAssociaFile1;
        private System.Windows.Forms.Panel panelFile2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelORI2;
        private System.Windows.Forms.TextBox textBoxOriSize2;
        private System.Windows.Forms.Label labelOriSize2;
        private System.Windows.Forms.Label labelMod2_2;
        private System.Windows.Forms.Label labelMod1_2;
        private System.Windows.Forms.TextBox textBoxDescORI2;
        private System.Windows.Forms.TextBox textBoxDescMOD1_2;
        private System.Windows.Forms.TextBox textBoxDescMOD2_2;
        private System.Windows.Forms.Button buttonAnnullaORI2;
        private System.Windows.Forms.Button buttonSaveORI2;
        private System.Windows.Forms.Button buttonBrowseORI2;
        private System.Windows.Forms.Button buttonBrowseMOD1_2;
        private System.Windows.Forms.Button buttonBrowseMOD2_2;
        private System.Windows.Forms.Button buttonSaveMOD2_2;
        private System.Windows.Forms.Button buttonAnnullaMOD1_2;
        private System.Windows.Forms.Button buttonAnnullaMOD2_2;
        private System.Windows.Forms.Button buttonSaveMOD1_2;
        private System.Windows.Forms.Panel panelData2;
        private System.Windows.Forms.TextBox textBoxECU2_2;
        private System.Windows.Forms.Label labelECU2_2;
        private System.Windows.Forms.TextBox textBoxECU1_2;
        private System.Windows.Forms.Label labelECU1_2;
        private System.Windows.Forms.TextBox textBoxVinSN2;
        private System.Windows.Forms.Label labelVinSN2;
        private System.Windows.Forms.TextBox textBoxCAL2;
        private System.Windows.Forms.Label labelCal2;
        private System.Windows.Forms.TextBox textBoxEcuSW2;
        private System.Windows.Forms.Label labelEcuSW2;
        private System.Windows.Forms.TextBox textBoxEcuHW2;
        private System.Windows.Forms.Label labelEcuHW2;
        private System.Windows.Forms.TextBox textBoxEcuType2;
        private System.Windows.Forms.Label labelEcuType2;
        private System.Windows.Forms.TextBox textBoxEcuFamily2;
        private System.Windows.Forms.Label labelEcuFam2;
        private System.Windows.Forms.TextBox textBoxProtocol2;
        private System.Windows.Forms.Label labelPrt2;
        private System.Windows.Forms.TextBox textBoxFW2;
        private System.Windows.Forms.Label labelFW2;
        private System.Windows.Forms.TextBox textBoxHW2;
        private System.Windows.Forms.Label labelHW2;
        private System.Windows.Forms.TextBox textBoxType2;
        private System.Windows.Forms.Label labelType2;
        private System.Windows.Forms.TextBox textBoxSN2;
        private System.Windows.Forms.Label labelSN2;
        private System.Windows.Forms.TextBox textBoxCustomer2;
        private System.Windows.Forms.Label labelCustomer2;
        private System.Windows.Forms.Label labelData2;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.Label labelAssocia;
        private System.Windows.Forms.Label labelFile2;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.CheckBox checkBoxAssocia;
        private System.Windows.Forms.TextBox textBoxAssociaOri;
        #endregion		    
       
       
        /// <summary>
        /// The constructor does no work beyond building the controls. All layout, theming and
        /// hiding of optional panels waits until the Shown event.
        /// </summary>
        public EncodeDecodeForm()
		{
			// Must run before any handler touches a control, because every control field stays
			// null until it is created here.
			InitializeComponent();
		}

		/// <summary>
		/// Runs once, when the form is first displayed, so control sizes are final by the time the
		/// centring arithmetic at the end reads them.
		/// </summary>
		private void EncodeDecodeForm_Shown(object sender, EventArgs e) {
            Dock = DockStyle.Fill;

            // Applies the theme to four container/title-label pairs: the form with its title, plus
            // the select, components and compress panels with their labels.
            StaticGlobals.SetTheme(
                new List<StaticGlobals.s_PANEL>()
                {
                    new StaticGlobals.s_PANEL(this, labelTitle),
                    new StaticGlobals.s_PANEL(panelSelect, labelSel),
                    new StaticGlobals.s_PANEL(panelComponents, labelConfig),
                    new StaticGlobals.s_PANEL(panelCompress, labelCompress)
                }
            );

            // Puts keyboard focus on the decode browse button, making choosing a file to decode
            // the first action offered.
            DecodeBrowseButton.Focus();
            // Scrolls the working panel back to its top-left corner in case it was opened
            // scrolled.
            WorkingPanel.AutoScrollPosition = new System.Drawing.Point(0, 0);

            // The second-file panel, association panel and second-data panel start hidden and
            // disabled. Only the single-file layout shows at first.
            panelFile2.Visible = false;
            panelFile2.Enabled = false;

            panelAssocia.Visible = false;
            panelAssocia.Enabled = false;
            
            panelData2.Visible = false;
            panelData2.Enabled = false;


            // The data and file section headers for both the first and second sets are hidden as
            // well, so no heading appears above an empty area.
            labelData.Enabled  = false;
            labelData.Visible  = false;
            labelData2.Enabled = false;
            labelData2.Visible = false;            

            labelFile.Enabled  = false;
            labelFile.Visible  = false;
            labelFile2.Enabled = false;
            labelFile2.Visible = false;

            // The five association combo boxes are disabled and emptied, so they hold no choices
            // left over from an earlier display.
            comboBoxAssociaFile1.Enabled = false;
            comboBoxAssociaFile2.Enabled = false;
            comboBoxAssociaFile3.Enabled = false;
            comboBoxAssociaFile4.Enabled = false;
            comboBoxAssociaFile5.Enabled = false;

            comboBoxAssociaFile1.Items.Clear();
            comboBoxAssociaFile2.Items.Clear();
            comboBoxAssociaFile3.Items.Clear();
            comboBoxAssociaFile4.Items.Clear();
            comboBoxAssociaFile5.Items.Clear();

            panelAssocia.Enabled = false;

            // Centres panelData horizontally on panelSelect using integer division. For example,
            // with panelSelect.Left 10, panelSelect.Width 400 and panelData.Width 300: 10 + 200 -
            // 150 = 60.
            panelData.Left       = (panelSelect.Left  + (panelSelect.Width  /2)) - (panelData.Width   / 2);
            // Centres panelFile on panelComponents in the same way. Odd widths round down, which
            // can leave the panel one pixel left of true centre.
            panelFile.Left       = (panelComponents.Left  + (panelComponents.Width  /2)) - (panelFile.Width   / 2);
        }

        /// <summary>
        /// Receives the progress messages posted to the handle registered in
        /// EncodeDecodeForm_VisibleChanged.
        /// </summary>
        protected override void WndProc(ref Message m) {
            // 0x8001 falls in the WM_APP range that Windows reserves for application-defined
            // messages. Each such message is passed with one of the two bars, selected by
            // m_Decoding at the moment it arrives.
            if (m.Msg == 0x8001) {
                PWGGlobals.StaticGlobals.Common.ProgressMessage(m, (m_Decoding) ? progressBarDecode : progressBarEncode);
            }
            // Called for every message, including progress ones, so normal window processing is
            // never skipped.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Keeps the global message target tied to this form only while it is visible. While it is
        /// hidden, progress messages are no longer directed to it.
        /// </summary>
        private void EncodeDecodeForm_VisibleChanged(object sender, System.EventArgs e) {
            // Reading Handle creates the window handle if it does not yet exist, so the registered
            // value is a real handle.
            if (Visible) PWGGlobals.StaticGlobals.SetMessageHandle(Handle);
            else         PWGGlobals.StaticGlobals.ResetMessageHandle();
        }
    }
}
