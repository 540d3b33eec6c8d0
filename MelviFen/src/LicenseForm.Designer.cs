namespace MelviFen
{
    partial class LicenseForm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewLicense = new System.Windows.Forms.DataGridView();
            this.serialNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.licenseIDDataGridViewTextBoxColumn = new CommonComponents.DataGridViewAutoFilterTextBoxColumn();
            this.vehicleIDDataGridViewTextBoxColumn = new CommonComponents.DataGridViewAutoFilterTextBoxColumn();
            this.creationDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.creditsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfigurationTemplate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceLicense = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetLicense = new System.Data.DataSet();
            this.LicenseTable = new System.Data.DataTable();
            this.SerialNumberColumn = new System.Data.DataColumn();
            this.LicenseIDColumn = new System.Data.DataColumn();
            this.VehicleIDColumn = new System.Data.DataColumn();
            this.CreationDateColumn = new System.Data.DataColumn();
            this.Credits = new System.Data.DataColumn();
            this.ConfigTemplate = new System.Data.DataColumn();
            this.panelUser = new System.Windows.Forms.Panel();
            this.buttonRecharge = new System.Windows.Forms.Button();
            this.numericUpDownGivenCredits = new System.Windows.Forms.NumericUpDown();
            this.textBoxTotal = new System.Windows.Forms.TextBox();
            this.textBoxCurrentCredits = new System.Windows.Forms.TextBox();
            this.labelStart = new System.Windows.Forms.Label();
            this.textBoxAvailableCredits = new System.Windows.Forms.TextBox();
            this.labelView = new System.Windows.Forms.Label();
            this.labelAvailableCredits = new System.Windows.Forms.Label();
            this.labelTotal = new System.Windows.Forms.Label();
            this.textBoxSN = new System.Windows.Forms.TextBox();
            this.labelDev = new System.Windows.Forms.Label();
            this.buttonRemoveFilters = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonXls = new System.Windows.Forms.Button();
            this.textBoxSearchSN = new System.Windows.Forms.TextBox();
            this.labelSearch = new System.Windows.Forms.Label();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.CheckUserConnection = new System.Windows.Forms.Timer(this.components);
            this.DoubleConnectionCheck = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewAutoFilterTextBoxColumn1 = new CommonComponents.DataGridViewAutoFilterTextBoxColumn();
            this.dataGridViewAutoFilterTextBoxColumn2 = new CommonComponents.DataGridViewAutoFilterTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonBack = new CommonComponents.TranspControl();
            this.LicenseID = new CommonComponents.DataGridViewAutoFilterTextBoxColumn();
            this.VehicleID = new CommonComponents.DataGridViewAutoFilterTextBoxColumn();
            this.CustomID = new CommonComponents.DataGridViewAutoFilterTextBoxColumn();
            this.CreationDate = new CommonComponents.DataGridViewAutoFilterTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LicenseTable)).BeginInit();
            this.panelUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGivenCredits)).BeginInit();
            this.panelFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewLicense
            // 
            this.dataGridViewLicense.AllowUserToAddRows = false;
            this.dataGridViewLicense.AllowUserToDeleteRows = false;
            this.dataGridViewLicense.AllowUserToResizeColumns = false;
            this.dataGridViewLicense.AllowUserToResizeRows = false;
            this.dataGridViewLicense.AutoGenerateColumns = false;
            this.dataGridViewLicense.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLicense.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewLicense.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.serialNumberDataGridViewTextBoxColumn,
            this.licenseIDDataGridViewTextBoxColumn,
            this.vehicleIDDataGridViewTextBoxColumn,
            this.creationDateDataGridViewTextBoxColumn,
            this.creditsDataGridViewTextBoxColumn,
            this.ConfigurationTemplate});
            this.dataGridViewLicense.DataSource = this.bindingSourceLicense;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewLicense.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridViewLicense, "dataGridViewLicense");
            this.dataGridViewLicense.MultiSelect = false;
            this.dataGridViewLicense.Name = "dataGridViewLicense";
            this.dataGridViewLicense.ReadOnly = true;
            this.dataGridViewLicense.RowHeadersVisible = false;
            this.dataGridViewLicense.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLicense.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLicense_CellClick);
            this.dataGridViewLicense.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewLicense_DataBindingComplete);
            // 
            // serialNumberDataGridViewTextBoxColumn
            // 
            this.serialNumberDataGridViewTextBoxColumn.DataPropertyName = "SerialNumber";
            resources.ApplyResources(this.serialNumberDataGridViewTextBoxColumn, "serialNumberDataGridViewTextBoxColumn");
            this.serialNumberDataGridViewTextBoxColumn.Name = "serialNumberDataGridViewTextBoxColumn";
            this.serialNumberDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // licenseIDDataGridViewTextBoxColumn
            // 
            this.licenseIDDataGridViewTextBoxColumn.DataPropertyName = "LicenseID";
            resources.ApplyResources(this.licenseIDDataGridViewTextBoxColumn, "licenseIDDataGridViewTextBoxColumn");
            this.licenseIDDataGridViewTextBoxColumn.Name = "licenseIDDataGridViewTextBoxColumn";
            this.licenseIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.licenseIDDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // vehicleIDDataGridViewTextBoxColumn
            // 
            this.vehicleIDDataGridViewTextBoxColumn.DataPropertyName = "VehicleID";
            resources.ApplyResources(this.vehicleIDDataGridViewTextBoxColumn, "vehicleIDDataGridViewTextBoxColumn");
            this.vehicleIDDataGridViewTextBoxColumn.Name = "vehicleIDDataGridViewTextBoxColumn";
            this.vehicleIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.vehicleIDDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // creationDateDataGridViewTextBoxColumn
            // 
            this.creationDateDataGridViewTextBoxColumn.DataPropertyName = "CreationDate";
            resources.ApplyResources(this.creationDateDataGridViewTextBoxColumn, "creationDateDataGridViewTextBoxColumn");
            this.creationDateDataGridViewTextBoxColumn.Name = "creationDateDataGridViewTextBoxColumn";
            this.creationDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.creationDateDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // creditsDataGridViewTextBoxColumn
            // 
            this.creditsDataGridViewTextBoxColumn.DataPropertyName = "Credits";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.creditsDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.creditsDataGridViewTextBoxColumn, "creditsDataGridViewTextBoxColumn");
            this.creditsDataGridViewTextBoxColumn.Name = "creditsDataGridViewTextBoxColumn";
            this.creditsDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ConfigurationTemplate
            // 
            this.ConfigurationTemplate.DataPropertyName = "ConfigurationTemplate";
            resources.ApplyResources(this.ConfigurationTemplate, "ConfigurationTemplate");
            this.ConfigurationTemplate.Name = "ConfigurationTemplate";
            this.ConfigurationTemplate.ReadOnly = true;
            // 
            // bindingSourceLicense
            // 
            this.bindingSourceLicense.DataMember = "LicenseTable";
            this.bindingSourceLicense.DataSource = this.dataSetLicense;
            // 
            // dataSetLicense
            // 
            this.dataSetLicense.DataSetName = "NewDataSet";
            this.dataSetLicense.Tables.AddRange(new System.Data.DataTable[] {
            this.LicenseTable});
            // 
            // LicenseTable
            // 
            this.LicenseTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.SerialNumberColumn,
            this.LicenseIDColumn,
            this.VehicleIDColumn,
            this.CreationDateColumn,
            this.Credits,
            this.ConfigTemplate});
            this.LicenseTable.TableName = "LicenseTable";
            // 
            // SerialNumberColumn
            // 
            this.SerialNumberColumn.Caption = "SN";
            this.SerialNumberColumn.ColumnName = "SerialNumber";
            // 
            // LicenseIDColumn
            // 
            this.LicenseIDColumn.Caption = "LID";
            this.LicenseIDColumn.ColumnName = "LicenseID";
            // 
            // VehicleIDColumn
            // 
            this.VehicleIDColumn.Caption = "VID";
            this.VehicleIDColumn.ColumnName = "VehicleID";
            // 
            // CreationDateColumn
            // 
            this.CreationDateColumn.Caption = "CD";
            this.CreationDateColumn.ColumnName = "CreationDate";
            this.CreationDateColumn.DataType = typeof(System.DateTime);
            // 
            // Credits
            // 
            this.Credits.Caption = "CR";
            this.Credits.ColumnName = "Credits";
            this.Credits.DataType = typeof(int);
            // 
            // ConfigTemplate
            // 
            this.ConfigTemplate.Caption = "CT";
            this.ConfigTemplate.ColumnName = "ConfigurationTemplate";
            // 
            // panelUser
            // 
            this.panelUser.BackColor = System.Drawing.SystemColors.Control;
            this.panelUser.Controls.Add(this.buttonRecharge);
            this.panelUser.Controls.Add(this.numericUpDownGivenCredits);
            this.panelUser.Controls.Add(this.textBoxTotal);
            this.panelUser.Controls.Add(this.textBoxCurrentCredits);
            this.panelUser.Controls.Add(this.labelStart);
            this.panelUser.Controls.Add(this.textBoxAvailableCredits);
            this.panelUser.Controls.Add(this.labelView);
            this.panelUser.Controls.Add(this.labelAvailableCredits);
            this.panelUser.Controls.Add(this.labelTotal);
            this.panelUser.Controls.Add(this.textBoxSN);
            this.panelUser.Controls.Add(this.labelDev);
            resources.ApplyResources(this.panelUser, "panelUser");
            this.panelUser.Name = "panelUser";
            // 
            // buttonRecharge
            // 
            this.buttonRecharge.BackColor = System.Drawing.Color.LightSkyBlue;
            resources.ApplyResources(this.buttonRecharge, "buttonRecharge");
            this.buttonRecharge.Name = "buttonRecharge";
            this.buttonRecharge.UseVisualStyleBackColor = false;
            this.buttonRecharge.EnabledChanged += new System.EventHandler(this.buttonRecharge_EnabledChanged);
            this.buttonRecharge.Click += new System.EventHandler(this.buttonRecharge_Click);
            // 
            // numericUpDownGivenCredits
            // 
            resources.ApplyResources(this.numericUpDownGivenCredits, "numericUpDownGivenCredits");
            this.numericUpDownGivenCredits.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownGivenCredits.Name = "numericUpDownGivenCredits";
            this.numericUpDownGivenCredits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // textBoxTotal
            // 
            resources.ApplyResources(this.textBoxTotal, "textBoxTotal");
            this.textBoxTotal.Name = "textBoxTotal";
            this.textBoxTotal.ReadOnly = true;
            // 
            // textBoxCurrentCredits
            // 
            resources.ApplyResources(this.textBoxCurrentCredits, "textBoxCurrentCredits");
            this.textBoxCurrentCredits.Name = "textBoxCurrentCredits";
            this.textBoxCurrentCredits.ReadOnly = true;
            // 
            // labelStart
            // 
            resources.ApplyResources(this.labelStart, "labelStart");
            this.labelStart.Name = "labelStart";
            // 
            // textBoxAvailableCredits
            // 
            resources.ApplyResources(this.textBoxAvailableCredits, "textBoxAvailableCredits");
            this.textBoxAvailableCredits.Name = "textBoxAvailableCredits";
            this.textBoxAvailableCredits.ReadOnly = true;
            // 
            // labelView
            // 
            resources.ApplyResources(this.labelView, "labelView");
            this.labelView.Name = "labelView";
            // 
            // labelAvailableCredits
            // 
            resources.ApplyResources(this.labelAvailableCredits, "labelAvailableCredits");
            this.labelAvailableCredits.Name = "labelAvailableCredits";
            // 
            // labelTotal
            // 
            resources.ApplyResources(this.labelTotal, "labelTotal");
            this.labelTotal.Name = "labelTotal";
            // 
            // textBoxSN
            // 
            resources.ApplyResources(this.textBoxSN, "textBoxSN");
            this.textBoxSN.Name = "textBoxSN";
            this.textBoxSN.ReadOnly = true;
            // 
            // labelDev
            // 
            resources.ApplyResources(this.labelDev, "labelDev");
            this.labelDev.Name = "labelDev";
            // 
            // buttonRemoveFilters
            // 
            resources.ApplyResources(this.buttonRemoveFilters, "buttonRemoveFilters");
            this.buttonRemoveFilters.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonRemoveFilters.Name = "buttonRemoveFilters";
            this.buttonRemoveFilters.UseVisualStyleBackColor = false;
            this.buttonRemoveFilters.EnabledChanged += new System.EventHandler(this.buttonRemoveFilters_EnabledChanged);
            this.buttonRemoveFilters.Click += new System.EventHandler(this.buttonRemoveFilters_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.LightBlue;
            this.labelTitle.Name = "labelTitle";
            // 
            // buttonXls
            // 
            resources.ApplyResources(this.buttonXls, "buttonXls");
            this.buttonXls.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonXls.Name = "buttonXls";
            this.buttonXls.UseVisualStyleBackColor = false;
            this.buttonXls.EnabledChanged += new System.EventHandler(this.buttonXls_EnabledChanged);
            this.buttonXls.Click += new System.EventHandler(this.buttonXls_Click);
            // 
            // textBoxSearchSN
            // 
            resources.ApplyResources(this.textBoxSearchSN, "textBoxSearchSN");
            this.textBoxSearchSN.Name = "textBoxSearchSN";
            this.textBoxSearchSN.TextChanged += new System.EventHandler(this.textBoxSearchSN_TextChanged);
            // 
            // labelSearch
            // 
            resources.ApplyResources(this.labelSearch, "labelSearch");
            this.labelSearch.Name = "labelSearch";
            // 
            // panelFilter
            // 
            this.panelFilter.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelFilter.Controls.Add(this.labelSearch);
            this.panelFilter.Controls.Add(this.textBoxSearchSN);
            this.panelFilter.Controls.Add(this.buttonRemoveFilters);
            this.panelFilter.Controls.Add(this.buttonXls);
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Name = "panelFilter";
            // 
            // CheckUserConnection
            // 
            this.CheckUserConnection.Tick += new System.EventHandler(this.CheckUserConnection_Tick);
            // 
            // DoubleConnectionCheck
            // 
            this.DoubleConnectionCheck.Tick += new System.EventHandler(this.DoubleConnectionCheck_Tick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "SerialNumber";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewAutoFilterTextBoxColumn1
            // 
            this.dataGridViewAutoFilterTextBoxColumn1.DataPropertyName = "LicenseID";
            resources.ApplyResources(this.dataGridViewAutoFilterTextBoxColumn1, "dataGridViewAutoFilterTextBoxColumn1");
            this.dataGridViewAutoFilterTextBoxColumn1.Name = "dataGridViewAutoFilterTextBoxColumn1";
            this.dataGridViewAutoFilterTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewAutoFilterTextBoxColumn2
            // 
            this.dataGridViewAutoFilterTextBoxColumn2.DataPropertyName = "VehicleID";
            resources.ApplyResources(this.dataGridViewAutoFilterTextBoxColumn2, "dataGridViewAutoFilterTextBoxColumn2");
            this.dataGridViewAutoFilterTextBoxColumn2.Name = "dataGridViewAutoFilterTextBoxColumn2";
            this.dataGridViewAutoFilterTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "CreationDate";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Credits";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "ConfigurationTemplate";
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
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
            // LicenseID
            // 
            this.LicenseID.DataPropertyName = "LicenseID";
            this.LicenseID.Name = "LicenseID";
            this.LicenseID.ReadOnly = true;
            // 
            // VehicleID
            // 
            this.VehicleID.DataPropertyName = "VehicleID";
            this.VehicleID.Name = "VehicleID";
            this.VehicleID.ReadOnly = true;
            // 
            // CustomID
            // 
            this.CustomID.DataPropertyName = "CustomID";
            this.CustomID.Name = "CustomID";
            this.CustomID.ReadOnly = true;
            // 
            // CreationDate
            // 
            this.CreationDate.DataPropertyName = "CreationDate";
            this.CreationDate.FilteringEnabled = false;
            this.CreationDate.Name = "CreationDate";
            this.CreationDate.ReadOnly = true;
            // 
            // LicenseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewLicense);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.panelUser);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.LicenseForm_Shown);
            this.VisibleChanged += new System.EventHandler(this.LicenseForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LicenseTable)).EndInit();
            this.panelUser.ResumeLayout(false);
            this.panelUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGivenCredits)).EndInit();
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewLicense;
        private System.Data.DataSet dataSetLicense;
        private System.Data.DataTable LicenseTable;
        private System.Data.DataColumn SerialNumberColumn;
        private System.Data.DataColumn LicenseIDColumn;
        private System.Data.DataColumn VehicleIDColumn;
        private System.Data.DataColumn CreationDateColumn;
        private CommonComponents.DataGridViewAutoFilterTextBoxColumn LicenseID;
        private CommonComponents.DataGridViewAutoFilterTextBoxColumn VehicleID;
        private CommonComponents.DataGridViewAutoFilterTextBoxColumn CustomID;
        private CommonComponents.DataGridViewAutoFilterTextBoxColumn CreationDate;
        private System.Windows.Forms.BindingSource bindingSourceLicense;
        private System.Data.DataColumn Credits;
        private System.Windows.Forms.Panel panelUser;
        private System.Windows.Forms.NumericUpDown numericUpDownGivenCredits;
        private System.Windows.Forms.TextBox textBoxAvailableCredits;
        private System.Windows.Forms.Label labelAvailableCredits;
        private System.Windows.Forms.TextBox textBoxCurrentCredits;
        private System.Windows.Forms.Button buttonRecharge;
        private System.Windows.Forms.Label labelView;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelDev;
        private System.Windows.Forms.TextBox textBoxSN;
        private System.Windows.Forms.TextBox textBoxTotal;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private CommonComponents.DataGridViewAutoFilterTextBoxColumn dataGridViewAutoFilterTextBoxColumn1;
        private CommonComponents.DataGridViewAutoFilterTextBoxColumn dataGridViewAutoFilterTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Button buttonRemoveFilters;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxSearchSN;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.Button buttonXls;
        private System.Windows.Forms.Panel panelFilter;
        private CommonComponents.TranspControl buttonBack;
        private System.Windows.Forms.DataGridViewTextBoxColumn serialNumberDataGridViewTextBoxColumn;
        private CommonComponents.DataGridViewAutoFilterTextBoxColumn licenseIDDataGridViewTextBoxColumn;
        private CommonComponents.DataGridViewAutoFilterTextBoxColumn vehicleIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn creationDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn creditsDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConfigurationTemplate;
        private System.Data.DataColumn ConfigTemplate;
        private System.Windows.Forms.Timer CheckUserConnection;
        private System.Windows.Forms.Timer DoubleConnectionCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    }
}
