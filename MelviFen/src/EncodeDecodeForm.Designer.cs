namespace MelviFen
{
    partial class EncodeDecodeForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodeDecodeForm));
            this.WorkingPanel = new System.Windows.Forms.Panel();
            this.panelCompress = new System.Windows.Forms.Panel();
            this.labelCompress = new System.Windows.Forms.Label();
            this.textBoxInstrCompress = new System.Windows.Forms.Label();
            this.EncodeButton = new System.Windows.Forms.Button();
            this.panelComponents = new System.Windows.Forms.Panel();
            this.labelFile2 = new System.Windows.Forms.Label();
            this.labelFile = new System.Windows.Forms.Label();
            this.panelAssocia = new System.Windows.Forms.Panel();
            this.textBoxAssociaOri = new System.Windows.Forms.TextBox();
            this.checkBoxAssocia = new System.Windows.Forms.CheckBox();
            this.labelAssocia = new System.Windows.Forms.Label();
            this.comboBoxAssociaFile5 = new System.Windows.Forms.ComboBox();
            this.comboBoxAssociaFile4 = new System.Windows.Forms.ComboBox();
            this.comboBoxAssociaFile3 = new System.Windows.Forms.ComboBox();
            this.comboBoxAssociaFile2 = new System.Windows.Forms.ComboBox();
            this.comboBoxAssociaFile1 = new System.Windows.Forms.ComboBox();
            this.panelFile2 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelORI2 = new System.Windows.Forms.Label();
            this.textBoxOriSize2 = new System.Windows.Forms.TextBox();
            this.labelOriSize2 = new System.Windows.Forms.Label();
            this.labelMod2_2 = new System.Windows.Forms.Label();
            this.labelMod1_2 = new System.Windows.Forms.Label();
            this.textBoxDescORI2 = new System.Windows.Forms.TextBox();
            this.textBoxDescMOD1_2 = new System.Windows.Forms.TextBox();
            this.textBoxDescMOD2_2 = new System.Windows.Forms.TextBox();
            this.buttonAnnullaORI2 = new System.Windows.Forms.Button();
            this.buttonSaveORI2 = new System.Windows.Forms.Button();
            this.buttonBrowseORI2 = new System.Windows.Forms.Button();
            this.buttonBrowseMOD1_2 = new System.Windows.Forms.Button();
            this.buttonBrowseMOD2_2 = new System.Windows.Forms.Button();
            this.buttonSaveMOD2_2 = new System.Windows.Forms.Button();
            this.buttonAnnullaMOD1_2 = new System.Windows.Forms.Button();
            this.buttonAnnullaMOD2_2 = new System.Windows.Forms.Button();
            this.buttonSaveMOD1_2 = new System.Windows.Forms.Button();
            this.panelFile = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelORI = new System.Windows.Forms.Label();
            this.textBoxOriSize = new System.Windows.Forms.TextBox();
            this.buttonSaveMOD5 = new System.Windows.Forms.Button();
            this.labelOriSize = new System.Windows.Forms.Label();
            this.textBoxDescMOD5 = new System.Windows.Forms.TextBox();
            this.buttonAnnullaMOD5 = new System.Windows.Forms.Button();
            this.labelMod2 = new System.Windows.Forms.Label();
            this.buttonBrowseMOD5 = new System.Windows.Forms.Button();
            this.labelMod1 = new System.Windows.Forms.Label();
            this.buttonSaveMOD4 = new System.Windows.Forms.Button();
            this.textBoxDescORI = new System.Windows.Forms.TextBox();
            this.buttonAnnullaMOD4 = new System.Windows.Forms.Button();
            this.labelMod5 = new System.Windows.Forms.Label();
            this.buttonBrowseMOD4 = new System.Windows.Forms.Button();
            this.textBoxDescMOD1 = new System.Windows.Forms.TextBox();
            this.buttonSaveMOD3 = new System.Windows.Forms.Button();
            this.textBoxDescMOD2 = new System.Windows.Forms.TextBox();
            this.buttonAnnullaMOD3 = new System.Windows.Forms.Button();
            this.textBoxDescMOD4 = new System.Windows.Forms.TextBox();
            this.buttonBrowseMOD3 = new System.Windows.Forms.Button();
            this.labelMod3 = new System.Windows.Forms.Label();
            this.textBoxDescMOD3 = new System.Windows.Forms.TextBox();
            this.labelMod4 = new System.Windows.Forms.Label();
            this.buttonAnnullaORI = new System.Windows.Forms.Button();
            this.buttonSaveORI = new System.Windows.Forms.Button();
            this.buttonBrowseORI = new System.Windows.Forms.Button();
            this.buttonBrowseMOD1 = new System.Windows.Forms.Button();
            this.buttonBrowseMOD2 = new System.Windows.Forms.Button();
            this.buttonSaveMOD2 = new System.Windows.Forms.Button();
            this.buttonAnnullaMOD1 = new System.Windows.Forms.Button();
            this.buttonAnnullaMOD2 = new System.Windows.Forms.Button();
            this.buttonSaveMOD1 = new System.Windows.Forms.Button();
            this.progressBarEncode = new System.Windows.Forms.ProgressBar();
            this.labelConfig = new System.Windows.Forms.Label();
            this.textBoxInstrConfig = new System.Windows.Forms.Label();
            this.panelSelect = new System.Windows.Forms.Panel();
            this.labelData2 = new System.Windows.Forms.Label();
            this.labelData = new System.Windows.Forms.Label();
            this.panelData2 = new System.Windows.Forms.Panel();
            this.textBoxECU2_2 = new System.Windows.Forms.TextBox();
            this.labelECU2_2 = new System.Windows.Forms.Label();
            this.textBoxECU1_2 = new System.Windows.Forms.TextBox();
            this.labelECU1_2 = new System.Windows.Forms.Label();
            this.textBoxVinSN2 = new System.Windows.Forms.TextBox();
            this.labelVinSN2 = new System.Windows.Forms.Label();
            this.textBoxCAL2 = new System.Windows.Forms.TextBox();
            this.labelCal2 = new System.Windows.Forms.Label();
            this.textBoxEcuSW2 = new System.Windows.Forms.TextBox();
            this.labelEcuSW2 = new System.Windows.Forms.Label();
            this.textBoxEcuHW2 = new System.Windows.Forms.TextBox();
            this.labelEcuHW2 = new System.Windows.Forms.Label();
            this.textBoxEcuType2 = new System.Windows.Forms.TextBox();
            this.labelEcuType2 = new System.Windows.Forms.Label();
            this.textBoxEcuFamily2 = new System.Windows.Forms.TextBox();
            this.labelEcuFam2 = new System.Windows.Forms.Label();
            this.textBoxProtocol2 = new System.Windows.Forms.TextBox();
            this.labelPrt2 = new System.Windows.Forms.Label();
            this.textBoxFW2 = new System.Windows.Forms.TextBox();
            this.labelFW2 = new System.Windows.Forms.Label();
            this.textBoxHW2 = new System.Windows.Forms.TextBox();
            this.labelHW2 = new System.Windows.Forms.Label();
            this.textBoxType2 = new System.Windows.Forms.TextBox();
            this.labelType2 = new System.Windows.Forms.Label();
            this.textBoxSN2 = new System.Windows.Forms.TextBox();
            this.labelSN2 = new System.Windows.Forms.Label();
            this.textBoxCustomer2 = new System.Windows.Forms.TextBox();
            this.labelCustomer2 = new System.Windows.Forms.Label();
            this.panelData = new System.Windows.Forms.Panel();
            this.textBoxECU2 = new System.Windows.Forms.TextBox();
            this.labelECU2 = new System.Windows.Forms.Label();
            this.textBoxECU1 = new System.Windows.Forms.TextBox();
            this.labelECU1 = new System.Windows.Forms.Label();
            this.textBoxVinSN = new System.Windows.Forms.TextBox();
            this.labelVinSN = new System.Windows.Forms.Label();
            this.textBoxCAL = new System.Windows.Forms.TextBox();
            this.labelCal = new System.Windows.Forms.Label();
            this.textBoxEcuSW = new System.Windows.Forms.TextBox();
            this.labelEcuSW = new System.Windows.Forms.Label();
            this.textBoxEcuHW = new System.Windows.Forms.TextBox();
            this.labelEcuHW = new System.Windows.Forms.Label();
            this.textBoxEcuType = new System.Windows.Forms.TextBox();
            this.labelEcuType = new System.Windows.Forms.Label();
            this.textBoxEcuFamily = new System.Windows.Forms.TextBox();
            this.labelEcuFam = new System.Windows.Forms.Label();
            this.textBoxProtocol = new System.Windows.Forms.TextBox();
            this.labelPrt = new System.Windows.Forms.Label();
            this.textBoxFW = new System.Windows.Forms.TextBox();
            this.labelFW = new System.Windows.Forms.Label();
            this.textBoxHW = new System.Windows.Forms.TextBox();
            this.labelHW = new System.Windows.Forms.Label();
            this.textBoxType = new System.Windows.Forms.TextBox();
            this.labelType = new System.Windows.Forms.Label();
            this.textBoxSN = new System.Windows.Forms.TextBox();
            this.labelSN = new System.Windows.Forms.Label();
            this.textBoxCustomer = new System.Windows.Forms.TextBox();
            this.labelCustomer = new System.Windows.Forms.Label();
            this.progressBarDecode = new System.Windows.Forms.ProgressBar();
            this.labelSel = new System.Windows.Forms.Label();
            this.textBoxInstrSel = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.DecodeBrowseButton = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonBack = new CommonComponents.TranspControl();
            this.WorkingPanel.SuspendLayout();
            this.panelCompress.SuspendLayout();
            this.panelComponents.SuspendLayout();
            this.panelAssocia.SuspendLayout();
            this.panelFile2.SuspendLayout();
            this.panelFile.SuspendLayout();
            this.panelSelect.SuspendLayout();
            this.panelData2.SuspendLayout();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // WorkingPanel
            // 
            resources.ApplyResources(this.WorkingPanel, "WorkingPanel");
            this.WorkingPanel.BackColor = System.Drawing.SystemColors.HighlightText;
            this.WorkingPanel.Controls.Add(this.panelCompress);
            this.WorkingPanel.Controls.Add(this.panelComponents);
            this.WorkingPanel.Controls.Add(this.panelSelect);
            this.WorkingPanel.Name = "WorkingPanel";
            // 
            // panelCompress
            // 
            this.panelCompress.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panelCompress.Controls.Add(this.labelCompress);
            this.panelCompress.Controls.Add(this.textBoxInstrCompress);
            this.panelCompress.Controls.Add(this.EncodeButton);
            resources.ApplyResources(this.panelCompress, "panelCompress");
            this.panelCompress.Name = "panelCompress";
            // 
            // labelCompress
            // 
            this.labelCompress.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.labelCompress, "labelCompress");
            this.labelCompress.Name = "labelCompress";
            // 
            // textBoxInstrCompress
            // 
            resources.ApplyResources(this.textBoxInstrCompress, "textBoxInstrCompress");
            this.textBoxInstrCompress.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxInstrCompress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxInstrCompress.Name = "textBoxInstrCompress";
            // 
            // EncodeButton
            // 
            resources.ApplyResources(this.EncodeButton, "EncodeButton");
            this.EncodeButton.BackColor = System.Drawing.Color.LightSkyBlue;
            this.EncodeButton.Name = "EncodeButton";
            this.EncodeButton.UseVisualStyleBackColor = false;
            this.EncodeButton.EnabledChanged += new System.EventHandler(this.EncodeButton_EnabledChanged);
            this.EncodeButton.Click += new System.EventHandler(this.EncodeButton_Click);
            // 
            // panelComponents
            // 
            this.panelComponents.BackColor = System.Drawing.SystemColors.Control;
            this.panelComponents.Controls.Add(this.labelFile2);
            this.panelComponents.Controls.Add(this.labelFile);
            this.panelComponents.Controls.Add(this.panelAssocia);
            this.panelComponents.Controls.Add(this.panelFile2);
            this.panelComponents.Controls.Add(this.panelFile);
            this.panelComponents.Controls.Add(this.progressBarEncode);
            this.panelComponents.Controls.Add(this.labelConfig);
            this.panelComponents.Controls.Add(this.textBoxInstrConfig);
            resources.ApplyResources(this.panelComponents, "panelComponents");
            this.panelComponents.Name = "panelComponents";
            // 
            // labelFile2
            // 
            resources.ApplyResources(this.labelFile2, "labelFile2");
            this.labelFile2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelFile2.Name = "labelFile2";
            // 
            // labelFile
            // 
            resources.ApplyResources(this.labelFile, "labelFile");
            this.labelFile.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelFile.Name = "labelFile";
            // 
            // panelAssocia
            // 
            resources.ApplyResources(this.panelAssocia, "panelAssocia");
            this.panelAssocia.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelAssocia.Controls.Add(this.textBoxAssociaOri);
            this.panelAssocia.Controls.Add(this.checkBoxAssocia);
            this.panelAssocia.Controls.Add(this.labelAssocia);
            this.panelAssocia.Controls.Add(this.comboBoxAssociaFile5);
            this.panelAssocia.Controls.Add(this.comboBoxAssociaFile4);
            this.panelAssocia.Controls.Add(this.comboBoxAssociaFile3);
            this.panelAssocia.Controls.Add(this.comboBoxAssociaFile2);
            this.panelAssocia.Controls.Add(this.comboBoxAssociaFile1);
            this.panelAssocia.Name = "panelAssocia";
            // 
            // textBoxAssociaOri
            // 
            resources.ApplyResources(this.textBoxAssociaOri, "textBoxAssociaOri");
            this.textBoxAssociaOri.Name = "textBoxAssociaOri";
            this.textBoxAssociaOri.ReadOnly = true;
            // 
            // checkBoxAssocia
            // 
            resources.ApplyResources(this.checkBoxAssocia, "checkBoxAssocia");
            this.checkBoxAssocia.Name = "checkBoxAssocia";
            this.checkBoxAssocia.UseVisualStyleBackColor = true;
            this.checkBoxAssocia.CheckedChanged += new System.EventHandler(this.checkBoxAssocia_CheckedChanged);
            // 
            // labelAssocia
            // 
            resources.ApplyResources(this.labelAssocia, "labelAssocia");
            this.labelAssocia.Name = "labelAssocia";
            // 
            // comboBoxAssociaFile5
            // 
            this.comboBoxAssociaFile5.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAssociaFile5, "comboBoxAssociaFile5");
            this.comboBoxAssociaFile5.Name = "comboBoxAssociaFile5";
            // 
            // comboBoxAssociaFile4
            // 
            this.comboBoxAssociaFile4.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAssociaFile4, "comboBoxAssociaFile4");
            this.comboBoxAssociaFile4.Name = "comboBoxAssociaFile4";
            // 
            // comboBoxAssociaFile3
            // 
            this.comboBoxAssociaFile3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAssociaFile3, "comboBoxAssociaFile3");
            this.comboBoxAssociaFile3.Name = "comboBoxAssociaFile3";
            // 
            // comboBoxAssociaFile2
            // 
            this.comboBoxAssociaFile2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAssociaFile2, "comboBoxAssociaFile2");
            this.comboBoxAssociaFile2.Name = "comboBoxAssociaFile2";
            // 
            // comboBoxAssociaFile1
            // 
            this.comboBoxAssociaFile1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAssociaFile1, "comboBoxAssociaFile1");
            this.comboBoxAssociaFile1.Name = "comboBoxAssociaFile1";
            // 
            // panelFile2
            // 
            resources.ApplyResources(this.panelFile2, "panelFile2");
            this.panelFile2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelFile2.Controls.Add(this.panel2);
            this.panelFile2.Controls.Add(this.labelORI2);
            this.panelFile2.Controls.Add(this.textBoxOriSize2);
            this.panelFile2.Controls.Add(this.labelOriSize2);
            this.panelFile2.Controls.Add(this.labelMod2_2);
            this.panelFile2.Controls.Add(this.labelMod1_2);
            this.panelFile2.Controls.Add(this.textBoxDescORI2);
            this.panelFile2.Controls.Add(this.textBoxDescMOD1_2);
            this.panelFile2.Controls.Add(this.textBoxDescMOD2_2);
            this.panelFile2.Controls.Add(this.buttonAnnullaORI2);
            this.panelFile2.Controls.Add(this.buttonSaveORI2);
            this.panelFile2.Controls.Add(this.buttonBrowseORI2);
            this.panelFile2.Controls.Add(this.buttonBrowseMOD1_2);
            this.panelFile2.Controls.Add(this.buttonBrowseMOD2_2);
            this.panelFile2.Controls.Add(this.buttonSaveMOD2_2);
            this.panelFile2.Controls.Add(this.buttonAnnullaMOD1_2);
            this.panelFile2.Controls.Add(this.buttonAnnullaMOD2_2);
            this.panelFile2.Controls.Add(this.buttonSaveMOD1_2);
            this.panelFile2.Name = "panelFile2";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelORI2
            // 
            resources.ApplyResources(this.labelORI2, "labelORI2");
            this.labelORI2.Name = "labelORI2";
            // 
            // textBoxOriSize2
            // 
            resources.ApplyResources(this.textBoxOriSize2, "textBoxOriSize2");
            this.textBoxOriSize2.Name = "textBoxOriSize2";
            this.textBoxOriSize2.ReadOnly = true;
            // 
            // labelOriSize2
            // 
            resources.ApplyResources(this.labelOriSize2, "labelOriSize2");
            this.labelOriSize2.Name = "labelOriSize2";
            // 
            // labelMod2_2
            // 
            resources.ApplyResources(this.labelMod2_2, "labelMod2_2");
            this.labelMod2_2.Name = "labelMod2_2";
            // 
            // labelMod1_2
            // 
            resources.ApplyResources(this.labelMod1_2, "labelMod1_2");
            this.labelMod1_2.Name = "labelMod1_2";
            // 
            // textBoxDescORI2
            // 
            resources.ApplyResources(this.textBoxDescORI2, "textBoxDescORI2");
            this.textBoxDescORI2.Name = "textBoxDescORI2";
            this.textBoxDescORI2.ReadOnly = true;
            // 
            // textBoxDescMOD1_2
            // 
            resources.ApplyResources(this.textBoxDescMOD1_2, "textBoxDescMOD1_2");
            this.textBoxDescMOD1_2.Name = "textBoxDescMOD1_2";
            // 
            // textBoxDescMOD2_2
            // 
            resources.ApplyResources(this.textBoxDescMOD2_2, "textBoxDescMOD2_2");
            this.textBoxDescMOD2_2.Name = "textBoxDescMOD2_2";
            // 
            // buttonAnnullaORI2
            // 
            resources.ApplyResources(this.buttonAnnullaORI2, "buttonAnnullaORI2");
            this.buttonAnnullaORI2.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaORI2.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaORI2.Name = "buttonAnnullaORI2";
            this.buttonAnnullaORI2.UseVisualStyleBackColor = false;
            this.buttonAnnullaORI2.Click += new System.EventHandler(this.buttonAnnullaORI2_Click);
            // 
            // buttonSaveORI2
            // 
            resources.ApplyResources(this.buttonSaveORI2, "buttonSaveORI2");
            this.buttonSaveORI2.BackColor = System.Drawing.Color.White;
            this.buttonSaveORI2.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveORI2.Name = "buttonSaveORI2";
            this.buttonSaveORI2.UseVisualStyleBackColor = false;
            this.buttonSaveORI2.Click += new System.EventHandler(this.buttonSaveORI2_Click);
            // 
            // buttonBrowseORI2
            // 
            resources.ApplyResources(this.buttonBrowseORI2, "buttonBrowseORI2");
            this.buttonBrowseORI2.BackColor = System.Drawing.Color.White;
            this.buttonBrowseORI2.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseORI2.Name = "buttonBrowseORI2";
            this.buttonBrowseORI2.UseVisualStyleBackColor = false;
            this.buttonBrowseORI2.Click += new System.EventHandler(this.buttonBrowseORI2_Click);
            // 
            // buttonBrowseMOD1_2
            // 
            resources.ApplyResources(this.buttonBrowseMOD1_2, "buttonBrowseMOD1_2");
            this.buttonBrowseMOD1_2.BackColor = System.Drawing.Color.White;
            this.buttonBrowseMOD1_2.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseMOD1_2.Name = "buttonBrowseMOD1_2";
            this.buttonBrowseMOD1_2.UseVisualStyleBackColor = false;
            this.buttonBrowseMOD1_2.Click += new System.EventHandler(this.buttonBrowseMOD1_2_Click);
            // 
            // buttonBrowseMOD2_2
            // 
            resources.ApplyResources(this.buttonBrowseMOD2_2, "buttonBrowseMOD2_2");
            this.buttonBrowseMOD2_2.BackColor = System.Drawing.Color.White;
            this.buttonBrowseMOD2_2.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseMOD2_2.Name = "buttonBrowseMOD2_2";
            this.buttonBrowseMOD2_2.UseVisualStyleBackColor = false;
            this.buttonBrowseMOD2_2.Click += new System.EventHandler(this.buttonBrowseMOD2_2_Click);
            // 
            // buttonSaveMOD2_2
            // 
            resources.ApplyResources(this.buttonSaveMOD2_2, "buttonSaveMOD2_2");
            this.buttonSaveMOD2_2.BackColor = System.Drawing.Color.White;
            this.buttonSaveMOD2_2.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveMOD2_2.Name = "buttonSaveMOD2_2";
            this.buttonSaveMOD2_2.UseVisualStyleBackColor = false;
            this.buttonSaveMOD2_2.Click += new System.EventHandler(this.buttonSaveMOD2_2_Click);
            // 
            // buttonAnnullaMOD1_2
            // 
            resources.ApplyResources(this.buttonAnnullaMOD1_2, "buttonAnnullaMOD1_2");
            this.buttonAnnullaMOD1_2.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaMOD1_2.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaMOD1_2.Name = "buttonAnnullaMOD1_2";
            this.buttonAnnullaMOD1_2.UseVisualStyleBackColor = false;
            this.buttonAnnullaMOD1_2.Click += new System.EventHandler(this.buttonAnnullaMOD1_2_Click);
            // 
            // buttonAnnullaMOD2_2
            // 
            resources.ApplyResources(this.buttonAnnullaMOD2_2, "buttonAnnullaMOD2_2");
            this.buttonAnnullaMOD2_2.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaMOD2_2.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaMOD2_2.Name = "buttonAnnullaMOD2_2";
            this.buttonAnnullaMOD2_2.UseVisualStyleBackColor = false;
            this.buttonAnnullaMOD2_2.Click += new System.EventHandler(this.buttonAnnullaMOD2_2_Click);
            // 
            // buttonSaveMOD1_2
            // 
            resources.ApplyResources(this.buttonSaveMOD1_2, "buttonSaveMOD1_2");
            this.buttonSaveMOD1_2.BackColor = System.Drawing.Color.White;
            this.buttonSaveMOD1_2.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveMOD1_2.Name = "buttonSaveMOD1_2";
            this.buttonSaveMOD1_2.UseVisualStyleBackColor = false;
            this.buttonSaveMOD1_2.Click += new System.EventHandler(this.buttonSaveMOD1_2_Click);
            // 
            // panelFile
            // 
            resources.ApplyResources(this.panelFile, "panelFile");
            this.panelFile.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelFile.Controls.Add(this.panel3);
            this.panelFile.Controls.Add(this.labelORI);
            this.panelFile.Controls.Add(this.textBoxOriSize);
            this.panelFile.Controls.Add(this.buttonSaveMOD5);
            this.panelFile.Controls.Add(this.labelOriSize);
            this.panelFile.Controls.Add(this.textBoxDescMOD5);
            this.panelFile.Controls.Add(this.buttonAnnullaMOD5);
            this.panelFile.Controls.Add(this.labelMod2);
            this.panelFile.Controls.Add(this.buttonBrowseMOD5);
            this.panelFile.Controls.Add(this.labelMod1);
            this.panelFile.Controls.Add(this.buttonSaveMOD4);
            this.panelFile.Controls.Add(this.textBoxDescORI);
            this.panelFile.Controls.Add(this.buttonAnnullaMOD4);
            this.panelFile.Controls.Add(this.labelMod5);
            this.panelFile.Controls.Add(this.buttonBrowseMOD4);
            this.panelFile.Controls.Add(this.textBoxDescMOD1);
            this.panelFile.Controls.Add(this.buttonSaveMOD3);
            this.panelFile.Controls.Add(this.textBoxDescMOD2);
            this.panelFile.Controls.Add(this.buttonAnnullaMOD3);
            this.panelFile.Controls.Add(this.textBoxDescMOD4);
            this.panelFile.Controls.Add(this.buttonBrowseMOD3);
            this.panelFile.Controls.Add(this.labelMod3);
            this.panelFile.Controls.Add(this.textBoxDescMOD3);
            this.panelFile.Controls.Add(this.labelMod4);
            this.panelFile.Controls.Add(this.buttonAnnullaORI);
            this.panelFile.Controls.Add(this.buttonSaveORI);
            this.panelFile.Controls.Add(this.buttonBrowseORI);
            this.panelFile.Controls.Add(this.buttonBrowseMOD1);
            this.panelFile.Controls.Add(this.buttonBrowseMOD2);
            this.panelFile.Controls.Add(this.buttonSaveMOD2);
            this.panelFile.Controls.Add(this.buttonAnnullaMOD1);
            this.panelFile.Controls.Add(this.buttonAnnullaMOD2);
            this.panelFile.Controls.Add(this.buttonSaveMOD1);
            this.panelFile.Name = "panelFile";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // labelORI
            // 
            resources.ApplyResources(this.labelORI, "labelORI");
            this.labelORI.Name = "labelORI";
            // 
            // textBoxOriSize
            // 
            resources.ApplyResources(this.textBoxOriSize, "textBoxOriSize");
            this.textBoxOriSize.Name = "textBoxOriSize";
            this.textBoxOriSize.ReadOnly = true;
            // 
            // buttonSaveMOD5
            // 
            resources.ApplyResources(this.buttonSaveMOD5, "buttonSaveMOD5");
            this.buttonSaveMOD5.BackColor = System.Drawing.Color.White;
            this.buttonSaveMOD5.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveMOD5.Name = "buttonSaveMOD5";
            this.buttonSaveMOD5.UseVisualStyleBackColor = false;
            this.buttonSaveMOD5.Click += new System.EventHandler(this.buttonSaveMOD5_Click);
            // 
            // labelOriSize
            // 
            resources.ApplyResources(this.labelOriSize, "labelOriSize");
            this.labelOriSize.Name = "labelOriSize";
            // 
            // textBoxDescMOD5
            // 
            resources.ApplyResources(this.textBoxDescMOD5, "textBoxDescMOD5");
            this.textBoxDescMOD5.Name = "textBoxDescMOD5";
            // 
            // buttonAnnullaMOD5
            // 
            resources.ApplyResources(this.buttonAnnullaMOD5, "buttonAnnullaMOD5");
            this.buttonAnnullaMOD5.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaMOD5.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaMOD5.Name = "buttonAnnullaMOD5";
            this.buttonAnnullaMOD5.UseVisualStyleBackColor = false;
            this.buttonAnnullaMOD5.Click += new System.EventHandler(this.buttonAnnullaMOD5_Click);
            // 
            // labelMod2
            // 
            resources.ApplyResources(this.labelMod2, "labelMod2");
            this.labelMod2.Name = "labelMod2";
            // 
            // buttonBrowseMOD5
            // 
            resources.ApplyResources(this.buttonBrowseMOD5, "buttonBrowseMOD5");
            this.buttonBrowseMOD5.BackColor = System.Drawing.Color.White;
            this.buttonBrowseMOD5.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseMOD5.Name = "buttonBrowseMOD5";
            this.buttonBrowseMOD5.UseVisualStyleBackColor = false;
            this.buttonBrowseMOD5.Click += new System.EventHandler(this.buttonBrowseMOD5_Click);
            // 
            // labelMod1
            // 
            resources.ApplyResources(this.labelMod1, "labelMod1");
            this.labelMod1.Name = "labelMod1";
            // 
            // buttonSaveMOD4
            // 
            resources.ApplyResources(this.buttonSaveMOD4, "buttonSaveMOD4");
            this.buttonSaveMOD4.BackColor = System.Drawing.Color.White;
            this.buttonSaveMOD4.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveMOD4.Name = "buttonSaveMOD4";
            this.buttonSaveMOD4.UseVisualStyleBackColor = false;
            this.buttonSaveMOD4.Click += new System.EventHandler(this.buttonSaveMOD4_Click);
            // 
            // textBoxDescORI
            // 
            resources.ApplyResources(this.textBoxDescORI, "textBoxDescORI");
            this.textBoxDescORI.Name = "textBoxDescORI";
            this.textBoxDescORI.ReadOnly = true;
            // 
            // buttonAnnullaMOD4
            // 
            resources.ApplyResources(this.buttonAnnullaMOD4, "buttonAnnullaMOD4");
            this.buttonAnnullaMOD4.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaMOD4.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaMOD4.Name = "buttonAnnullaMOD4";
            this.buttonAnnullaMOD4.UseVisualStyleBackColor = false;
            this.buttonAnnullaMOD4.Click += new System.EventHandler(this.buttonAnnullaMOD4_Click);
            // 
            // labelMod5
            // 
            resources.ApplyResources(this.labelMod5, "labelMod5");
            this.labelMod5.Name = "labelMod5";
            // 
            // buttonBrowseMOD4
            // 
            resources.ApplyResources(this.buttonBrowseMOD4, "buttonBrowseMOD4");
            this.buttonBrowseMOD4.BackColor = System.Drawing.Color.White;
            this.buttonBrowseMOD4.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseMOD4.Name = "buttonBrowseMOD4";
            this.buttonBrowseMOD4.UseVisualStyleBackColor = false;
            this.buttonBrowseMOD4.Click += new System.EventHandler(this.buttonBrowseMOD4_Click);
            // 
            // textBoxDescMOD1
            // 
            resources.ApplyResources(this.textBoxDescMOD1, "textBoxDescMOD1");
            this.textBoxDescMOD1.Name = "textBoxDescMOD1";
            // 
            // buttonSaveMOD3
            // 
            resources.ApplyResources(this.buttonSaveMOD3, "buttonSaveMOD3");
            this.buttonSaveMOD3.BackColor = System.Drawing.Color.White;
            this.buttonSaveMOD3.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveMOD3.Name = "buttonSaveMOD3";
            this.buttonSaveMOD3.UseVisualStyleBackColor = false;
            this.buttonSaveMOD3.Click += new System.EventHandler(this.buttonSaveMOD3_Click);
            // 
            // textBoxDescMOD2
            // 
            resources.ApplyResources(this.textBoxDescMOD2, "textBoxDescMOD2");
            this.textBoxDescMOD2.Name = "textBoxDescMOD2";
            // 
            // buttonAnnullaMOD3
            // 
            resources.ApplyResources(this.buttonAnnullaMOD3, "buttonAnnullaMOD3");
            this.buttonAnnullaMOD3.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaMOD3.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaMOD3.Name = "buttonAnnullaMOD3";
            this.buttonAnnullaMOD3.UseVisualStyleBackColor = false;
            this.buttonAnnullaMOD3.Click += new System.EventHandler(this.buttonAnnullaMOD3_Click);
            // 
            // textBoxDescMOD4
            // 
            resources.ApplyResources(this.textBoxDescMOD4, "textBoxDescMOD4");
            this.textBoxDescMOD4.Name = "textBoxDescMOD4";
            // 
            // buttonBrowseMOD3
            // 
            resources.ApplyResources(this.buttonBrowseMOD3, "buttonBrowseMOD3");
            this.buttonBrowseMOD3.BackColor = System.Drawing.Color.White;
            this.buttonBrowseMOD3.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseMOD3.Name = "buttonBrowseMOD3";
            this.buttonBrowseMOD3.UseVisualStyleBackColor = false;
            this.buttonBrowseMOD3.Click += new System.EventHandler(this.buttonBrowseMOD3_Click);
            // 
            // labelMod3
            // 
            resources.ApplyResources(this.labelMod3, "labelMod3");
            this.labelMod3.Name = "labelMod3";
            // 
            // textBoxDescMOD3
            // 
            resources.ApplyResources(this.textBoxDescMOD3, "textBoxDescMOD3");
            this.textBoxDescMOD3.Name = "textBoxDescMOD3";
            // 
            // labelMod4
            // 
            resources.ApplyResources(this.labelMod4, "labelMod4");
            this.labelMod4.Name = "labelMod4";
            // 
            // buttonAnnullaORI
            // 
            resources.ApplyResources(this.buttonAnnullaORI, "buttonAnnullaORI");
            this.buttonAnnullaORI.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaORI.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaORI.Name = "buttonAnnullaORI";
            this.buttonAnnullaORI.UseVisualStyleBackColor = false;
            this.buttonAnnullaORI.Click += new System.EventHandler(this.buttonAnnullaORI_Click);
            // 
            // buttonSaveORI
            // 
            resources.ApplyResources(this.buttonSaveORI, "buttonSaveORI");
            this.buttonSaveORI.BackColor = System.Drawing.Color.White;
            this.buttonSaveORI.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveORI.Name = "buttonSaveORI";
            this.buttonSaveORI.UseVisualStyleBackColor = false;
            this.buttonSaveORI.Click += new System.EventHandler(this.buttonSaveORI_Click);
            // 
            // buttonBrowseORI
            // 
            resources.ApplyResources(this.buttonBrowseORI, "buttonBrowseORI");
            this.buttonBrowseORI.BackColor = System.Drawing.Color.White;
            this.buttonBrowseORI.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseORI.Name = "buttonBrowseORI";
            this.buttonBrowseORI.UseVisualStyleBackColor = false;
            this.buttonBrowseORI.Click += new System.EventHandler(this.buttonBrowseORI_Click);
            // 
            // buttonBrowseMOD1
            // 
            resources.ApplyResources(this.buttonBrowseMOD1, "buttonBrowseMOD1");
            this.buttonBrowseMOD1.BackColor = System.Drawing.Color.White;
            this.buttonBrowseMOD1.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseMOD1.Name = "buttonBrowseMOD1";
            this.buttonBrowseMOD1.UseVisualStyleBackColor = false;
            this.buttonBrowseMOD1.Click += new System.EventHandler(this.buttonBrowseMOD1_Click);
            // 
            // buttonBrowseMOD2
            // 
            resources.ApplyResources(this.buttonBrowseMOD2, "buttonBrowseMOD2");
            this.buttonBrowseMOD2.BackColor = System.Drawing.Color.White;
            this.buttonBrowseMOD2.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.buttonBrowseMOD2.Name = "buttonBrowseMOD2";
            this.buttonBrowseMOD2.UseVisualStyleBackColor = false;
            this.buttonBrowseMOD2.Click += new System.EventHandler(this.buttonBrowseMOD2_Click);
            // 
            // buttonSaveMOD2
            // 
            resources.ApplyResources(this.buttonSaveMOD2, "buttonSaveMOD2");
            this.buttonSaveMOD2.BackColor = System.Drawing.Color.White;
            this.buttonSaveMOD2.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveMOD2.Name = "buttonSaveMOD2";
            this.buttonSaveMOD2.UseVisualStyleBackColor = false;
            this.buttonSaveMOD2.Click += new System.EventHandler(this.buttonSaveMOD2_Click);
            // 
            // buttonAnnullaMOD1
            // 
            resources.ApplyResources(this.buttonAnnullaMOD1, "buttonAnnullaMOD1");
            this.buttonAnnullaMOD1.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaMOD1.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaMOD1.Name = "buttonAnnullaMOD1";
            this.buttonAnnullaMOD1.UseVisualStyleBackColor = false;
            this.buttonAnnullaMOD1.Click += new System.EventHandler(this.buttonAnnullaMOD1_Click);
            // 
            // buttonAnnullaMOD2
            // 
            resources.ApplyResources(this.buttonAnnullaMOD2, "buttonAnnullaMOD2");
            this.buttonAnnullaMOD2.BackColor = System.Drawing.Color.White;
            this.buttonAnnullaMOD2.Image = global::MelviFen.Properties.Resources.Delete;
            this.buttonAnnullaMOD2.Name = "buttonAnnullaMOD2";
            this.buttonAnnullaMOD2.UseVisualStyleBackColor = false;
            this.buttonAnnullaMOD2.Click += new System.EventHandler(this.buttonAnnullaMOD2_Click);
            // 
            // buttonSaveMOD1
            // 
            resources.ApplyResources(this.buttonSaveMOD1, "buttonSaveMOD1");
            this.buttonSaveMOD1.BackColor = System.Drawing.Color.White;
            this.buttonSaveMOD1.Image = global::MelviFen.Properties.Resources.Save;
            this.buttonSaveMOD1.Name = "buttonSaveMOD1";
            this.buttonSaveMOD1.UseVisualStyleBackColor = false;
            this.buttonSaveMOD1.Click += new System.EventHandler(this.buttonSaveMOD1_Click);
            // 
            // progressBarEncode
            // 
            resources.ApplyResources(this.progressBarEncode, "progressBarEncode");
            this.progressBarEncode.Name = "progressBarEncode";
            // 
            // labelConfig
            // 
            this.labelConfig.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.labelConfig, "labelConfig");
            this.labelConfig.Name = "labelConfig";
            // 
            // textBoxInstrConfig
            // 
            resources.ApplyResources(this.textBoxInstrConfig, "textBoxInstrConfig");
            this.textBoxInstrConfig.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxInstrConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxInstrConfig.Name = "textBoxInstrConfig";
            // 
            // panelSelect
            // 
            this.panelSelect.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panelSelect.Controls.Add(this.labelData2);
            this.panelSelect.Controls.Add(this.labelData);
            this.panelSelect.Controls.Add(this.panelData2);
            this.panelSelect.Controls.Add(this.panelData);
            this.panelSelect.Controls.Add(this.progressBarDecode);
            this.panelSelect.Controls.Add(this.labelSel);
            this.panelSelect.Controls.Add(this.textBoxInstrSel);
            this.panelSelect.Controls.Add(this.labelFileName);
            this.panelSelect.Controls.Add(this.DecodeBrowseButton);
            resources.ApplyResources(this.panelSelect, "panelSelect");
            this.panelSelect.Name = "panelSelect";
            // 
            // labelData2
            // 
            resources.ApplyResources(this.labelData2, "labelData2");
            this.labelData2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelData2.Name = "labelData2";
            // 
            // labelData
            // 
            resources.ApplyResources(this.labelData, "labelData");
            this.labelData.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelData.Name = "labelData";
            // 
            // panelData2
            // 
            resources.ApplyResources(this.panelData2, "panelData2");
            this.panelData2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelData2.Controls.Add(this.textBoxECU2_2);
            this.panelData2.Controls.Add(this.labelECU2_2);
            this.panelData2.Controls.Add(this.textBoxECU1_2);
            this.panelData2.Controls.Add(this.labelECU1_2);
            this.panelData2.Controls.Add(this.textBoxVinSN2);
            this.panelData2.Controls.Add(this.labelVinSN2);
            this.panelData2.Controls.Add(this.textBoxCAL2);
            this.panelData2.Controls.Add(this.labelCal2);
            this.panelData2.Controls.Add(this.textBoxEcuSW2);
            this.panelData2.Controls.Add(this.labelEcuSW2);
            this.panelData2.Controls.Add(this.textBoxEcuHW2);
            this.panelData2.Controls.Add(this.labelEcuHW2);
            this.panelData2.Controls.Add(this.textBoxEcuType2);
            this.panelData2.Controls.Add(this.labelEcuType2);
            this.panelData2.Controls.Add(this.textBoxEcuFamily2);
            this.panelData2.Controls.Add(this.labelEcuFam2);
            this.panelData2.Controls.Add(this.textBoxProtocol2);
            this.panelData2.Controls.Add(this.labelPrt2);
            this.panelData2.Controls.Add(this.textBoxFW2);
            this.panelData2.Controls.Add(this.labelFW2);
            this.panelData2.Controls.Add(this.textBoxHW2);
            this.panelData2.Controls.Add(this.labelHW2);
            this.panelData2.Controls.Add(this.textBoxType2);
            this.panelData2.Controls.Add(this.labelType2);
            this.panelData2.Controls.Add(this.textBoxSN2);
            this.panelData2.Controls.Add(this.labelSN2);
            this.panelData2.Controls.Add(this.textBoxCustomer2);
            this.panelData2.Controls.Add(this.labelCustomer2);
            this.panelData2.Name = "panelData2";
            // 
            // textBoxECU2_2
            // 
            resources.ApplyResources(this.textBoxECU2_2, "textBoxECU2_2");
            this.textBoxECU2_2.Name = "textBoxECU2_2";
            this.textBoxECU2_2.ReadOnly = true;
            // 
            // labelECU2_2
            // 
            resources.ApplyResources(this.labelECU2_2, "labelECU2_2");
            this.labelECU2_2.Name = "labelECU2_2";
            // 
            // textBoxECU1_2
            // 
            resources.ApplyResources(this.textBoxECU1_2, "textBoxECU1_2");
            this.textBoxECU1_2.Name = "textBoxECU1_2";
            this.textBoxECU1_2.ReadOnly = true;
            // 
            // labelECU1_2
            // 
            resources.ApplyResources(this.labelECU1_2, "labelECU1_2");
            this.labelECU1_2.Name = "labelECU1_2";
            // 
            // textBoxVinSN2
            // 
            resources.ApplyResources(this.textBoxVinSN2, "textBoxVinSN2");
            this.textBoxVinSN2.Name = "textBoxVinSN2";
            this.textBoxVinSN2.ReadOnly = true;
            // 
            // labelVinSN2
            // 
            resources.ApplyResources(this.labelVinSN2, "labelVinSN2");
            this.labelVinSN2.Name = "labelVinSN2";
            // 
            // textBoxCAL2
            // 
            resources.ApplyResources(this.textBoxCAL2, "textBoxCAL2");
            this.textBoxCAL2.Name = "textBoxCAL2";
            this.textBoxCAL2.ReadOnly = true;
            // 
            // labelCal2
            // 
            resources.ApplyResources(this.labelCal2, "labelCal2");
            this.labelCal2.Name = "labelCal2";
            // 
            // textBoxEcuSW2
            // 
            resources.ApplyResources(this.textBoxEcuSW2, "textBoxEcuSW2");
            this.textBoxEcuSW2.Name = "textBoxEcuSW2";
            this.textBoxEcuSW2.ReadOnly = true;
            // 
            // labelEcuSW2
            // 
            resources.ApplyResources(this.labelEcuSW2, "labelEcuSW2");
            this.labelEcuSW2.Name = "labelEcuSW2";
            // 
            // textBoxEcuHW2
            // 
            resources.ApplyResources(this.textBoxEcuHW2, "textBoxEcuHW2");
            this.textBoxEcuHW2.Name = "textBoxEcuHW2";
            this.textBoxEcuHW2.ReadOnly = true;
            // 
            // labelEcuHW2
            // 
            resources.ApplyResources(this.labelEcuHW2, "labelEcuHW2");
            this.labelEcuHW2.Name = "labelEcuHW2";
            // 
            // textBoxEcuType2
            // 
            resources.ApplyResources(this.textBoxEcuType2, "textBoxEcuType2");
            this.textBoxEcuType2.Name = "textBoxEcuType2";
            this.textBoxEcuType2.ReadOnly = true;
            // 
            // labelEcuType2
            // 
            resources.ApplyResources(this.labelEcuType2, "labelEcuType2");
            this.labelEcuType2.Name = "labelEcuType2";
            // 
            // textBoxEcuFamily2
            // 
            resources.ApplyResources(this.textBoxEcuFamily2, "textBoxEcuFamily2");
            this.textBoxEcuFamily2.Name = "textBoxEcuFamily2";
            this.textBoxEcuFamily2.ReadOnly = true;
            // 
            // labelEcuFam2
            // 
            resources.ApplyResources(this.labelEcuFam2, "labelEcuFam2");
            this.labelEcuFam2.Name = "labelEcuFam2";
            // 
            // textBoxProtocol2
            // 
            resources.ApplyResources(this.textBoxProtocol2, "textBoxProtocol2");
            this.textBoxProtocol2.Name = "textBoxProtocol2";
            this.textBoxProtocol2.ReadOnly = true;
            // 
            // labelPrt2
            // 
            resources.ApplyResources(this.labelPrt2, "labelPrt2");
            this.labelPrt2.Name = "labelPrt2";
            // 
            // textBoxFW2
            // 
            resources.ApplyResources(this.textBoxFW2, "textBoxFW2");
            this.textBoxFW2.Name = "textBoxFW2";
            this.textBoxFW2.ReadOnly = true;
            // 
            // labelFW2
            // 
            resources.ApplyResources(this.labelFW2, "labelFW2");
            this.labelFW2.Name = "labelFW2";
            // 
            // textBoxHW2
            // 
            resources.ApplyResources(this.textBoxHW2, "textBoxHW2");
            this.textBoxHW2.Name = "textBoxHW2";
            this.textBoxHW2.ReadOnly = true;
            // 
            // labelHW2
            // 
            resources.ApplyResources(this.labelHW2, "labelHW2");
            this.labelHW2.Name = "labelHW2";
            // 
            // textBoxType2
            // 
            resources.ApplyResources(this.textBoxType2, "textBoxType2");
            this.textBoxType2.Name = "textBoxType2";
            this.textBoxType2.ReadOnly = true;
            // 
            // labelType2
            // 
            resources.ApplyResources(this.labelType2, "labelType2");
            this.labelType2.Name = "labelType2";
            // 
            // textBoxSN2
            // 
            resources.ApplyResources(this.textBoxSN2, "textBoxSN2");
            this.textBoxSN2.Name = "textBoxSN2";
            this.textBoxSN2.ReadOnly = true;
            // 
            // labelSN2
            // 
            resources.ApplyResources(this.labelSN2, "labelSN2");
            this.labelSN2.Name = "labelSN2";
            // 
            // textBoxCustomer2
            // 
            resources.ApplyResources(this.textBoxCustomer2, "textBoxCustomer2");
            this.textBoxCustomer2.Name = "textBoxCustomer2";
            this.textBoxCustomer2.ReadOnly = true;
            // 
            // labelCustomer2
            // 
            resources.ApplyResources(this.labelCustomer2, "labelCustomer2");
            this.labelCustomer2.Name = "labelCustomer2";
            // 
            // panelData
            // 
            resources.ApplyResources(this.panelData, "panelData");
            this.panelData.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelData.Controls.Add(this.textBoxECU2);
            this.panelData.Controls.Add(this.labelECU2);
            this.panelData.Controls.Add(this.textBoxECU1);
            this.panelData.Controls.Add(this.labelECU1);
            this.panelData.Controls.Add(this.textBoxVinSN);
            this.panelData.Controls.Add(this.labelVinSN);
            this.panelData.Controls.Add(this.textBoxCAL);
            this.panelData.Controls.Add(this.labelCal);
            this.panelData.Controls.Add(this.textBoxEcuSW);
            this.panelData.Controls.Add(this.labelEcuSW);
            this.panelData.Controls.Add(this.textBoxEcuHW);
            this.panelData.Controls.Add(this.labelEcuHW);
            this.panelData.Controls.Add(this.textBoxEcuType);
            this.panelData.Controls.Add(this.labelEcuType);
            this.panelData.Controls.Add(this.textBoxEcuFamily);
            this.panelData.Controls.Add(this.labelEcuFam);
            this.panelData.Controls.Add(this.textBoxProtocol);
            this.panelData.Controls.Add(this.labelPrt);
            this.panelData.Controls.Add(this.textBoxFW);
            this.panelData.Controls.Add(this.labelFW);
            this.panelData.Controls.Add(this.textBoxHW);
            this.panelData.Controls.Add(this.labelHW);
            this.panelData.Controls.Add(this.textBoxType);
            this.panelData.Controls.Add(this.labelType);
            this.panelData.Controls.Add(this.textBoxSN);
            this.panelData.Controls.Add(this.labelSN);
            this.panelData.Controls.Add(this.textBoxCustomer);
            this.panelData.Controls.Add(this.labelCustomer);
            this.panelData.Name = "panelData";
            // 
            // textBoxECU2
            // 
            resources.ApplyResources(this.textBoxECU2, "textBoxECU2");
            this.textBoxECU2.Name = "textBoxECU2";
            this.textBoxECU2.ReadOnly = true;
            // 
            // labelECU2
            // 
            resources.ApplyResources(this.labelECU2, "labelECU2");
            this.labelECU2.Name = "labelECU2";
            // 
            // textBoxECU1
            // 
            resources.ApplyResources(this.textBoxECU1, "textBoxECU1");
            this.textBoxECU1.Name = "textBoxECU1";
            this.textBoxECU1.ReadOnly = true;
            // 
            // labelECU1
            // 
            resources.ApplyResources(this.labelECU1, "labelECU1");
            this.labelECU1.Name = "labelECU1";
            // 
            // textBoxVinSN
            // 
            resources.ApplyResources(this.textBoxVinSN, "textBoxVinSN");
            this.textBoxVinSN.Name = "textBoxVinSN";
            this.textBoxVinSN.ReadOnly = true;
            // 
            // labelVinSN
            // 
            resources.ApplyResources(this.labelVinSN, "labelVinSN");
            this.labelVinSN.Name = "labelVinSN";
            // 
            // textBoxCAL
            // 
            resources.ApplyResources(this.textBoxCAL, "textBoxCAL");
            this.textBoxCAL.Name = "textBoxCAL";
            this.textBoxCAL.ReadOnly = true;
            // 
            // labelCal
            // 
            resources.ApplyResources(this.labelCal, "labelCal");
            this.labelCal.Name = "labelCal";
            // 
            // textBoxEcuSW
            // 
            resources.ApplyResources(this.textBoxEcuSW, "textBoxEcuSW");
            this.textBoxEcuSW.Name = "textBoxEcuSW";
            this.textBoxEcuSW.ReadOnly = true;
            // 
            // labelEcuSW
            // 
            resources.ApplyResources(this.labelEcuSW, "labelEcuSW");
            this.labelEcuSW.Name = "labelEcuSW";
            // 
            // textBoxEcuHW
            // 
            resources.ApplyResources(this.textBoxEcuHW, "textBoxEcuHW");
            this.textBoxEcuHW.Name = "textBoxEcuHW";
            this.textBoxEcuHW.ReadOnly = true;
            // 
            // labelEcuHW
            // 
            resources.ApplyResources(this.labelEcuHW, "labelEcuHW");
            this.labelEcuHW.Name = "labelEcuHW";
            // 
            // textBoxEcuType
            // 
            resources.ApplyResources(this.textBoxEcuType, "textBoxEcuType");
            this.textBoxEcuType.Name = "textBoxEcuType";
            this.textBoxEcuType.ReadOnly = true;
            // 
            // labelEcuType
            // 
            resources.ApplyResources(this.labelEcuType, "labelEcuType");
            this.labelEcuType.Name = "labelEcuType";
            // 
            // textBoxEcuFamily
            // 
            resources.ApplyResources(this.textBoxEcuFamily, "textBoxEcuFamily");
            this.textBoxEcuFamily.Name = "textBoxEcuFamily";
            this.textBoxEcuFamily.ReadOnly = true;
            // 
            // labelEcuFam
            // 
            resources.ApplyResources(this.labelEcuFam, "labelEcuFam");
            this.labelEcuFam.Name = "labelEcuFam";
            // 
            // textBoxProtocol
            // 
            resources.ApplyResources(this.textBoxProtocol, "textBoxProtocol");
            this.textBoxProtocol.Name = "textBoxProtocol";
            this.textBoxProtocol.ReadOnly = true;
            // 
            // labelPrt
            // 
            resources.ApplyResources(this.labelPrt, "labelPrt");
            this.labelPrt.Name = "labelPrt";
            // 
            // textBoxFW
            // 
            resources.ApplyResources(this.textBoxFW, "textBoxFW");
            this.textBoxFW.Name = "textBoxFW";
            this.textBoxFW.ReadOnly = true;
            // 
            // labelFW
            // 
            resources.ApplyResources(this.labelFW, "labelFW");
            this.labelFW.Name = "labelFW";
            // 
            // textBoxHW
            // 
            resources.ApplyResources(this.textBoxHW, "textBoxHW");
            this.textBoxHW.Name = "textBoxHW";
            this.textBoxHW.ReadOnly = true;
            // 
            // labelHW
            // 
            resources.ApplyResources(this.labelHW, "labelHW");
            this.labelHW.Name = "labelHW";
            // 
            // textBoxType
            // 
            resources.ApplyResources(this.textBoxType, "textBoxType");
            this.textBoxType.Name = "textBoxType";
            this.textBoxType.ReadOnly = true;
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // textBoxSN
            // 
            resources.ApplyResources(this.textBoxSN, "textBoxSN");
            this.textBoxSN.Name = "textBoxSN";
            this.textBoxSN.ReadOnly = true;
            // 
            // labelSN
            // 
            resources.ApplyResources(this.labelSN, "labelSN");
            this.labelSN.Name = "labelSN";
            // 
            // textBoxCustomer
            // 
            resources.ApplyResources(this.textBoxCustomer, "textBoxCustomer");
            this.textBoxCustomer.Name = "textBoxCustomer";
            this.textBoxCustomer.ReadOnly = true;
            // 
            // labelCustomer
            // 
            resources.ApplyResources(this.labelCustomer, "labelCustomer");
            this.labelCustomer.Name = "labelCustomer";
            // 
            // progressBarDecode
            // 
            resources.ApplyResources(this.progressBarDecode, "progressBarDecode");
            this.progressBarDecode.Name = "progressBarDecode";
            // 
            // labelSel
            // 
            this.labelSel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.labelSel, "labelSel");
            this.labelSel.Name = "labelSel";
            // 
            // textBoxInstrSel
            // 
            resources.ApplyResources(this.textBoxInstrSel, "textBoxInstrSel");
            this.textBoxInstrSel.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxInstrSel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxInstrSel.Name = "textBoxInstrSel";
            // 
            // labelFileName
            // 
            resources.ApplyResources(this.labelFileName, "labelFileName");
            this.labelFileName.AutoEllipsis = true;
            this.labelFileName.BackColor = System.Drawing.SystemColors.Control;
            this.labelFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFileName.Name = "labelFileName";
            // 
            // DecodeBrowseButton
            // 
            resources.ApplyResources(this.DecodeBrowseButton, "DecodeBrowseButton");
            this.DecodeBrowseButton.BackColor = System.Drawing.Color.White;
            this.DecodeBrowseButton.Image = global::MelviFen.Properties.Resources.FolderOpen;
            this.DecodeBrowseButton.Name = "DecodeBrowseButton";
            this.DecodeBrowseButton.UseVisualStyleBackColor = true;
            this.DecodeBrowseButton.Click += new System.EventHandler(this.DecodeBrowseButton_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.LightBlue;
            this.labelTitle.Name = "labelTitle";
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.Frozen = true;
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            // 
            // buttonBack
            // 
            this.buttonBack.BackColor = System.Drawing.Color.Transparent;
            this.buttonBack.BackImage = global::MelviFen.Properties.Resources.back;
            this.buttonBack.FillColor = System.Drawing.Color.Transparent;
            this.buttonBack.ForeColor = System.Drawing.Color.Transparent;
            this.buttonBack.GlassColor = System.Drawing.Color.Transparent;
            this.buttonBack.GlassMode = true;
            this.buttonBack.LineWidth = 2;
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Opacity = 100;
            this.buttonBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBack.TextColor = System.Drawing.Color.Black;
            this.buttonBack.TranspKey = System.Drawing.Color.LightGray;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // EncodeDecodeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.WorkingPanel);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EncodeDecodeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TransparencyKey = System.Drawing.Color.White;
            this.Shown += new System.EventHandler(this.EncodeDecodeForm_Shown);
            this.VisibleChanged += new System.EventHandler(this.EncodeDecodeForm_VisibleChanged);
            this.WorkingPanel.ResumeLayout(false);
            this.panelCompress.ResumeLayout(false);
            this.panelComponents.ResumeLayout(false);
            this.panelComponents.PerformLayout();
            this.panelAssocia.ResumeLayout(false);
            this.panelAssocia.PerformLayout();
            this.panelFile2.ResumeLayout(false);
            this.panelFile2.PerformLayout();
            this.panelFile.ResumeLayout(false);
            this.panelFile.PerformLayout();
            this.panelSelect.ResumeLayout(false);
            this.panelSelect.PerformLayout();
            this.panelData2.ResumeLayout(false);
            this.panelData2.PerformLayout();
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
