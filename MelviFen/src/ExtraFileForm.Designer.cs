namespace MelviFen
    {
    partial class ExtraFileForm
        {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtraFileForm));
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.dataVinPinGrid = new System.Windows.Forms.DataGridView();
            this.DeviceVin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevicePin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataVinPinGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.LightGray;
            this.labelTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // buttonImport
            // 
            this.buttonImport.BackColor = System.Drawing.Color.LightSkyBlue;
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackColor = System.Drawing.Color.LightSkyBlue;
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // dataVinPinGrid
            // 
            this.dataVinPinGrid.AllowUserToAddRows = false;
            this.dataVinPinGrid.AllowUserToDeleteRows = false;
            this.dataVinPinGrid.AllowUserToResizeColumns = false;
            this.dataVinPinGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataVinPinGrid, "dataVinPinGrid");
            this.dataVinPinGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataVinPinGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataVinPinGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeviceVin,
            this.DevicePin});
            this.dataVinPinGrid.MultiSelect = false;
            this.dataVinPinGrid.Name = "dataVinPinGrid";
            this.dataVinPinGrid.RowHeadersVisible = false;
            this.dataVinPinGrid.StandardTab = true;
            // 
            // DeviceVin
            // 
            resources.ApplyResources(this.DeviceVin, "DeviceVin");
            this.DeviceVin.Name = "DeviceVin";
            // 
            // DevicePin
            // 
            resources.ApplyResources(this.DevicePin, "DevicePin");
            this.DevicePin.Name = "DevicePin";
            // 
            // ExtraFileForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.dataVinPinGrid);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtraFileForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.ExtraFileForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataVinPinGrid)).EndInit();
            this.ResumeLayout(false);
            }

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.DataGridView dataVinPinGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceVin;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevicePin;
        }
    }
