namespace MelviFen
{
    partial class DBDiffSync
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBDiffSync));
            this.labelSync = new System.Windows.Forms.Label();
            this.DataGridFiles = new System.Windows.Forms.DataGridView();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AvailableVehicles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonRemove = new System.Windows.Forms.Button();
            this.ButtonSync = new System.Windows.Forms.Button();
            this.DataGridDevice = new System.Windows.Forms.DataGridView();
            this.DeviceFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceFiIeUpdated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textInstrConnect = new System.Windows.Forms.Label();
            this.TextConfigStatus = new System.Windows.Forms.TextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.DevicesMemory = new CommonResources.InfoProgressBar();
            this.ButtonBack = new CommonComponents.TranspControl();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectedFileMemory = new CommonResources.InfoProgressBar();
            this.PcPanel = new System.Windows.Forms.Panel();
            this.LabelFilesOnDisk = new System.Windows.Forms.Label();
            this.PanelDevice = new System.Windows.Forms.Panel();
            this.LabelDevices = new System.Windows.Forms.Label();
            this.BackGroundPanel = new System.Windows.Forms.Panel();
            this.PanelButton = new System.Windows.Forms.Panel();
            this.PanelStatus = new System.Windows.Forms.Panel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridDevice)).BeginInit();
            this.PcPanel.SuspendLayout();
            this.PanelDevice.SuspendLayout();
            this.BackGroundPanel.SuspendLayout();
            this.PanelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSync
            // 
            this.labelSync.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelSync.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelSync, "labelSync");
            this.labelSync.Name = "labelSync";
            // 
            // DataGridFiles
            // 
            this.DataGridFiles.AllowUserToAddRows = false;
            this.DataGridFiles.AllowUserToResizeColumns = false;
            this.DataGridFiles.AllowUserToResizeRows = false;
            this.DataGridFiles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridFiles.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileName,
            this.FileSize,
            this.AvailableVehicles});
            resources.ApplyResources(this.DataGridFiles, "DataGridFiles");
            this.DataGridFiles.Name = "DataGridFiles";
            this.DataGridFiles.ReadOnly = true;
            this.DataGridFiles.RowHeadersVisible = false;
            this.DataGridFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridFiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridFiles_CellClick);
            // 
            // FileName
            // 
            resources.ApplyResources(this.FileName, "FileName");
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            // 
            // FileSize
            // 
            resources.ApplyResources(this.FileSize, "FileSize");
            this.FileSize.Name = "FileSize";
            this.FileSize.ReadOnly = true;
            // 
            // AvailableVehicles
            // 
            resources.ApplyResources(this.AvailableVehicles, "AvailableVehicles");
            this.AvailableVehicles.Name = "AvailableVehicles";
            this.AvailableVehicles.ReadOnly = true;
            // 
            // ButtonAdd
            // 
            resources.ApplyResources(this.ButtonAdd, "ButtonAdd");
            this.ButtonAdd.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.UseVisualStyleBackColor = false;
            this.ButtonAdd.EnabledChanged += new System.EventHandler(this.ButtonAdd_EnabledChanged);
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonRemove
            // 
            resources.ApplyResources(this.ButtonRemove, "ButtonRemove");
            this.ButtonRemove.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ButtonRemove.Name = "ButtonRemove";
            this.ButtonRemove.UseVisualStyleBackColor = false;
            this.ButtonRemove.EnabledChanged += new System.EventHandler(this.ButtonRemove_EnabledChanged);
            this.ButtonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
            // 
            // ButtonSync
            // 
            resources.ApplyResources(this.ButtonSync, "ButtonSync");
            this.ButtonSync.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ButtonSync.Name = "ButtonSync";
            this.ButtonSync.UseVisualStyleBackColor = false;
            this.ButtonSync.EnabledChanged += new System.EventHandler(this.ButtonSync_EnabledChanged);
            this.ButtonSync.Click += new System.EventHandler(this.ButtonSync_Click);
            // 
            // DataGridDevice
            // 
            this.DataGridDevice.AllowUserToAddRows = false;
            this.DataGridDevice.AllowUserToResizeColumns = false;
            this.DataGridDevice.AllowUserToResizeRows = false;
            this.DataGridDevice.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridDevice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeviceFileName,
            this.DeviceFiIeUpdated});
            resources.ApplyResources(this.DataGridDevice, "DataGridDevice");
            this.DataGridDevice.MultiSelect = false;
            this.DataGridDevice.Name = "DataGridDevice";
            this.DataGridDevice.ReadOnly = true;
            this.DataGridDevice.RowHeadersVisible = false;
            this.DataGridDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridDevice.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridDevice_CellClick);
            // 
            // DeviceFileName
            // 
            resources.ApplyResources(this.DeviceFileName, "DeviceFileName");
            this.DeviceFileName.Name = "DeviceFileName";
            this.DeviceFileName.ReadOnly = true;
            // 
            // DeviceFiIeUpdated
            // 
            resources.ApplyResources(this.DeviceFiIeUpdated, "DeviceFiIeUpdated");
            this.DeviceFiIeUpdated.Name = "DeviceFiIeUpdated";
            this.DeviceFiIeUpdated.ReadOnly = true;
            // 
            // textInstrConnect
            // 
            this.textInstrConnect.BackColor = System.Drawing.SystemColors.Info;
            this.textInstrConnect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textInstrConnect, "textInstrConnect");
            this.textInstrConnect.Name = "textInstrConnect";
            // 
            // TextConfigStatus
            // 
            resources.ApplyResources(this.TextConfigStatus, "TextConfigStatus");
            this.TextConfigStatus.Name = "TextConfigStatus";
            this.TextConfigStatus.ReadOnly = true;
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // DevicesMemory
            // 
            this.DevicesMemory.BackGroundColor = System.Drawing.Color.Lime;
            this.DevicesMemory.BarColor = System.Drawing.Color.Firebrick;
            this.DevicesMemory.Caption = null;
            this.DevicesMemory.CaptionColor = System.Drawing.Color.Black;
            this.DevicesMemory.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            resources.ApplyResources(this.DevicesMemory, "DevicesMemory");
            this.DevicesMemory.Name = "DevicesMemory";
            this.DevicesMemory.UseGradient = true;
            // 
            // ButtonBack
            // 
            this.ButtonBack.BackColor = System.Drawing.Color.Transparent;
            this.ButtonBack.BackImage = global::MelviFen.Properties.Resources.back;
            this.ButtonBack.FillColor = System.Drawing.Color.Transparent;
            this.ButtonBack.ForeColor = System.Drawing.Color.Transparent;
            this.ButtonBack.GlassColor = System.Drawing.Color.Transparent;
            this.ButtonBack.GlassMode = true;
            this.ButtonBack.LineWidth = 2;
            resources.ApplyResources(this.ButtonBack, "ButtonBack");
            this.ButtonBack.Name = "ButtonBack";
            this.ButtonBack.Opacity = 100;
            this.ButtonBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonBack.TextColor = System.Drawing.Color.Black;
            this.ButtonBack.TranspKey = System.Drawing.Color.LightGray;
            this.ButtonBack.Click += new System.EventHandler(this.ButtonBack_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Files Name";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Veicoli Supportati";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Nome File";
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Status";
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // SelectedFileMemory
            // 
            this.SelectedFileMemory.BackGroundColor = System.Drawing.Color.Lime;
            this.SelectedFileMemory.BarColor = System.Drawing.Color.Firebrick;
            this.SelectedFileMemory.Caption = null;
            this.SelectedFileMemory.CaptionColor = System.Drawing.Color.Black;
            this.SelectedFileMemory.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            resources.ApplyResources(this.SelectedFileMemory, "SelectedFileMemory");
            this.SelectedFileMemory.Name = "SelectedFileMemory";
            this.SelectedFileMemory.UseGradient = true;
            // 
            // PcPanel
            // 
            this.PcPanel.Controls.Add(this.DataGridFiles);
            this.PcPanel.Controls.Add(this.LabelFilesOnDisk);
            this.PcPanel.Controls.Add(this.SelectedFileMemory);
            resources.ApplyResources(this.PcPanel, "PcPanel");
            this.PcPanel.Name = "PcPanel";
            // 
            // LabelFilesOnDisk
            // 
            this.LabelFilesOnDisk.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.LabelFilesOnDisk.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabelFilesOnDisk, "LabelFilesOnDisk");
            this.LabelFilesOnDisk.Name = "LabelFilesOnDisk";
            // 
            // PanelDevice
            // 
            resources.ApplyResources(this.PanelDevice, "PanelDevice");
            this.PanelDevice.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PanelDevice.Controls.Add(this.ButtonAdd);
            this.PanelDevice.Controls.Add(this.DevicesMemory);
            this.PanelDevice.Controls.Add(this.ButtonSync);
            this.PanelDevice.Controls.Add(this.ButtonRemove);
            this.PanelDevice.Controls.Add(this.DataGridDevice);
            this.PanelDevice.Controls.Add(this.LabelDevices);
            this.PanelDevice.Name = "PanelDevice";
            // 
            // LabelDevices
            // 
            this.LabelDevices.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.LabelDevices.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabelDevices, "LabelDevices");
            this.LabelDevices.Name = "LabelDevices";
            // 
            // BackGroundPanel
            // 
            resources.ApplyResources(this.BackGroundPanel, "BackGroundPanel");
            this.BackGroundPanel.Controls.Add(this.PanelDevice);
            this.BackGroundPanel.Controls.Add(this.PanelButton);
            this.BackGroundPanel.Controls.Add(this.PcPanel);
            this.BackGroundPanel.Name = "BackGroundPanel";
            // 
            // PanelButton
            // 
            this.PanelButton.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PanelButton.Controls.Add(this.labelStatus);
            this.PanelButton.Controls.Add(this.TextConfigStatus);
            this.PanelButton.Controls.Add(this.textInstrConnect);
            resources.ApplyResources(this.PanelButton, "PanelButton");
            this.PanelButton.Name = "PanelButton";
            // 
            // PanelStatus
            // 
            this.PanelStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.PanelStatus, "PanelStatus");
            this.PanelStatus.Name = "PanelStatus";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DBDiffSync
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BackGroundPanel);
            this.Controls.Add(this.PanelStatus);
            this.Controls.Add(this.ButtonBack);
            this.Controls.Add(this.labelSync);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DBDiffSync";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DBDiffSync_FormClosing);
            this.Shown += new System.EventHandler(this.DbDiffSync_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridDevice)).EndInit();
            this.PcPanel.ResumeLayout(false);
            this.PanelDevice.ResumeLayout(false);
            this.BackGroundPanel.ResumeLayout(false);
            this.BackGroundPanel.PerformLayout();
            this.PanelButton.ResumeLayout(false);
            this.PanelButton.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label labelSync;
        private System.Windows.Forms.DataGridView DataGridFiles;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonRemove;
        private System.Windows.Forms.Button ButtonSync;
        private System.Windows.Forms.DataGridView DataGridDevice;
        private System.Windows.Forms.Label textInstrConnect;
        private System.Windows.Forms.TextBox TextConfigStatus;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private CommonComponents.TranspControl ButtonBack;
        private CommonResources.InfoProgressBar DevicesMemory;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn AvailableVehicles;
        private CommonResources.InfoProgressBar SelectedFileMemory;
        private System.Windows.Forms.Panel PcPanel;
        private System.Windows.Forms.Label LabelFilesOnDisk;
        private System.Windows.Forms.Panel PanelDevice;
        private System.Windows.Forms.Label LabelDevices;
        private System.Windows.Forms.Panel BackGroundPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceFiIeUpdated;
        private System.Windows.Forms.Panel PanelButton;
        private System.Windows.Forms.Panel PanelStatus;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
    }
}
