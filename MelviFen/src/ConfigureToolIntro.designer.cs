namespace MelviFen
{
    partial class ConfigureToolIntro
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureToolIntro));
            this.buttonContinue = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelInstrConfigureToolIntro = new System.Windows.Forms.Label();
            this.panelResume = new System.Windows.Forms.Panel();
            this.labelAvailable = new System.Windows.Forms.Label();
            this.textBoxVehicles = new System.Windows.Forms.TextBox();
            this.labelGroups = new System.Windows.Forms.Label();
            this.textBoxLic = new System.Windows.Forms.TextBox();
            this.labelLicenses = new System.Windows.Forms.Label();
            this.internetLinkControl = new CommonComponents.InternetLinkControl();
            this.panelResume.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonContinue
            // 
            resources.ApplyResources(this.buttonContinue, "buttonContinue");
            this.buttonContinue.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.UseVisualStyleBackColor = false;
            this.buttonContinue.EnabledChanged += new System.EventHandler(this.buttonContinue_EnabledChanged);
            this.buttonContinue.Click += new System.EventHandler(this.buttonConfigureTool_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.LightBlue;
            this.labelTitle.Name = "labelTitle";
            // 
            // labelInstrConfigureToolIntro
            // 
            resources.ApplyResources(this.labelInstrConfigureToolIntro, "labelInstrConfigureToolIntro");
            this.labelInstrConfigureToolIntro.BackColor = System.Drawing.SystemColors.Info;
            this.labelInstrConfigureToolIntro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInstrConfigureToolIntro.Name = "labelInstrConfigureToolIntro";
            // 
            // panelResume
            // 
            resources.ApplyResources(this.panelResume, "panelResume");
            this.panelResume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelResume.Controls.Add(this.labelAvailable);
            this.panelResume.Controls.Add(this.textBoxVehicles);
            this.panelResume.Controls.Add(this.labelGroups);
            this.panelResume.Controls.Add(this.textBoxLic);
            this.panelResume.Controls.Add(this.labelLicenses);
            this.panelResume.Name = "panelResume";
            // 
            // labelAvailable
            // 
            resources.ApplyResources(this.labelAvailable, "labelAvailable");
            this.labelAvailable.Name = "labelAvailable";
            // 
            // textBoxVehicles
            // 
            resources.ApplyResources(this.textBoxVehicles, "textBoxVehicles");
            this.textBoxVehicles.Name = "textBoxVehicles";
            this.textBoxVehicles.ReadOnly = true;
            // 
            // labelGroups
            // 
            resources.ApplyResources(this.labelGroups, "labelGroups");
            this.labelGroups.Name = "labelGroups";
            // 
            // textBoxLic
            // 
            resources.ApplyResources(this.textBoxLic, "textBoxLic");
            this.textBoxLic.Name = "textBoxLic";
            this.textBoxLic.ReadOnly = true;
            // 
            // labelLicenses
            // 
            resources.ApplyResources(this.labelLicenses, "labelLicenses");
            this.labelLicenses.Name = "labelLicenses";
            // 
            // internetLinkControl
            // 
            resources.ApplyResources(this.internetLinkControl, "internetLinkControl");
            this.internetLinkControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.internetLinkControl.LinkStatus = CommonComponents.ILC_LINK_STATUS.NOT_DEFINED;
            this.internetLinkControl.Name = "internetLinkControl";
            this.internetLinkControl.ButtonLinkClick += new CommonComponents.InternetLinkControl.ButtonLinkClickHandler(this.buttonRetry_Click);
            // 
            // ConfigureToolIntro
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.internetLinkControl);
            this.Controls.Add(this.panelResume);
            this.Controls.Add(this.labelInstrConfigureToolIntro);
            this.Controls.Add(this.buttonContinue);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureToolIntro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.ConfigureToolIntro_Shown);
            this.panelResume.ResumeLayout(false);
            this.panelResume.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.Label labelInstrConfigureToolIntro;
        private System.Windows.Forms.Panel panelResume;
        private System.Windows.Forms.Label labelGroups;
        private System.Windows.Forms.TextBox textBoxLic;
        private System.Windows.Forms.Label labelLicenses;
        private System.Windows.Forms.TextBox textBoxVehicles;
        private CommonComponents.InternetLinkControl internetLinkControl;
        private System.Windows.Forms.Label labelAvailable;
        private System.Windows.Forms.Label labelTitle;
    }
}
