namespace MelviFen
{
    partial class BackupRestoreForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupRestoreForm));
            this.textBoxInstrRestore = new System.Windows.Forms.Label();
            this.textBoxInstrBackup = new System.Windows.Forms.Label();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxInstrRestore
            // 
            resources.ApplyResources(this.textBoxInstrRestore, "textBoxInstrRestore");
            this.textBoxInstrRestore.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxInstrRestore.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxInstrRestore.Name = "textBoxInstrRestore";
            // 
            // textBoxInstrBackup
            // 
            resources.ApplyResources(this.textBoxInstrBackup, "textBoxInstrBackup");
            this.textBoxInstrBackup.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxInstrBackup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxInstrBackup.Name = "textBoxInstrBackup";
            // 
            // buttonRestore
            // 
            resources.ApplyResources(this.buttonRestore, "buttonRestore");
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonBackup
            // 
            resources.ApplyResources(this.buttonBackup, "buttonBackup");
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.UseVisualStyleBackColor = true;
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.LightGray;
            this.labelTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // BackupRestoreForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxInstrRestore);
            this.Controls.Add(this.textBoxInstrBackup);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonBackup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupRestoreForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.BackupRestoreForm_Shown);
            this.VisibleChanged += new System.EventHandler(this.BackupRestoreForm_VisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label textBoxInstrRestore;
        private System.Windows.Forms.Label textBoxInstrBackup;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.Button buttonBackup;
        private System.Windows.Forms.Label labelTitle;
    }
}
