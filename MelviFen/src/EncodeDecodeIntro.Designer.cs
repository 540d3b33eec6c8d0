namespace MelviFen
    {
    partial class EncodeDecodeIntro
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodeDecodeIntro));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelInstrEncIntro = new System.Windows.Forms.Label();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.LightBlue;
            this.labelTitle.Name = "labelTitle";
            // 
            // labelInstrEncIntro
            // 
            resources.ApplyResources(this.labelInstrEncIntro, "labelInstrEncIntro");
            this.labelInstrEncIntro.BackColor = System.Drawing.SystemColors.Info;
            this.labelInstrEncIntro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInstrEncIntro.Name = "labelInstrEncIntro";
            // 
            // buttonContinue
            // 
            resources.ApplyResources(this.buttonContinue, "buttonContinue");
            this.buttonContinue.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.UseVisualStyleBackColor = false;
            this.buttonContinue.EnabledChanged += new System.EventHandler(this.buttonContinue_EnabledChanged);
            this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
            // 
            // EncodeDecodeIntro
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonContinue);
            this.Controls.Add(this.labelInstrEncIntro);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EncodeDecodeIntro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.EncodeDecodeIntro_Shown);
            this.ResumeLayout(false);
            }

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelInstrEncIntro;
        private System.Windows.Forms.Button buttonContinue;
        }
    }
