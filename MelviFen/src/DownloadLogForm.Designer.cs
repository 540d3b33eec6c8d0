namespace MelviFen
{
    partial class DownloadLogForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadLogForm));
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.progressControl = new CommonComponents.ProgressControl();
            this.textBoxWarning = new System.Windows.Forms.Label();
            this.textBoxUserMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.LightBlue;
            this.labelTitle.Name = "labelTitle";
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = false;
            this.buttonStart.EnabledChanged += new System.EventHandler(this.buttonStart_EnabledChanged);
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "*.mstlog";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // progressControl
            // 
            resources.ApplyResources(this.progressControl, "progressControl");
            this.progressControl.BackColor = System.Drawing.Color.Transparent;
            this.progressControl.Name = "progressControl";
            // 
            // textBoxWarning
            // 
            resources.ApplyResources(this.textBoxWarning, "textBoxWarning");
            this.textBoxWarning.BackColor = System.Drawing.Color.Yellow;
            this.textBoxWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxWarning.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxWarning.Name = "textBoxWarning";
            // 
            // textBoxUserMessage
            // 
            resources.ApplyResources(this.textBoxUserMessage, "textBoxUserMessage");
            this.textBoxUserMessage.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxUserMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxUserMessage.Name = "textBoxUserMessage";
            // 
            // DownloadLogForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxWarning);
            this.Controls.Add(this.textBoxUserMessage);
            this.Controls.Add(this.progressControl);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadLogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.DownloadLogForm_Shown);
            this.VisibleChanged += new System.EventHandler(this.DownloadLogForm_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private CommonComponents.ProgressControl progressControl;
        private System.Windows.Forms.Label textBoxWarning;
        private System.Windows.Forms.Label textBoxUserMessage;
    }
}
