using System.Windows.Forms;

namespace MelviFen
{
    partial class LanguagesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguagesForm));
            this.panelParameters = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxLangITA = new System.Windows.Forms.PictureBox();
            this.pictureBoxLangENU = new System.Windows.Forms.PictureBox();
            this.pictureBoxLangDEU = new System.Windows.Forms.PictureBox();
            this.labelENU = new System.Windows.Forms.Label();
            this.labelITA = new System.Windows.Forms.Label();
            this.labelDEU = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelParameters.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangITA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangENU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangDEU)).BeginInit();
            this.SuspendLayout();
            // 
            // panelParameters
            // 
            this.panelParameters.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panelParameters.Controls.Add(this.tableLayoutPanel1);
            this.panelParameters.Controls.Add(this.panel1);
            resources.ApplyResources(this.panelParameters, "panelParameters");
            this.panelParameters.Name = "panelParameters";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelDEU, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelITA, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLangDEU, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLangENU, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLangITA, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelENU, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pictureBoxLangITA
            // 
            resources.ApplyResources(this.pictureBoxLangITA, "pictureBoxLangITA");
            this.pictureBoxLangITA.Image = global::MelviFen.Properties.Resources.bandiera_ita;
            this.pictureBoxLangITA.Name = "pictureBoxLangITA";
            this.pictureBoxLangITA.TabStop = false;
            this.pictureBoxLangITA.Tag = "it-IT";
            this.pictureBoxLangITA.Click += new System.EventHandler(this.pictureBoxLangITA_Click);
            // 
            // pictureBoxLangENU
            // 
            resources.ApplyResources(this.pictureBoxLangENU, "pictureBoxLangENU");
            this.pictureBoxLangENU.Image = global::MelviFen.Properties.Resources.bandiera_enu;
            this.pictureBoxLangENU.Name = "pictureBoxLangENU";
            this.pictureBoxLangENU.TabStop = false;
            this.pictureBoxLangENU.Tag = "en-US";
            this.pictureBoxLangENU.Click += new System.EventHandler(this.pictureBoxLangENU_Click);
            // 
            // pictureBoxLangDEU
            // 
            resources.ApplyResources(this.pictureBoxLangDEU, "pictureBoxLangDEU");
            this.pictureBoxLangDEU.Image = global::MelviFen.Properties.Resources.bandiera_deu;
            this.pictureBoxLangDEU.Name = "pictureBoxLangDEU";
            this.pictureBoxLangDEU.TabStop = false;
            this.pictureBoxLangDEU.Tag = "de-DE";
            this.pictureBoxLangDEU.Click += new System.EventHandler(this.pictureBoxLangDEU_Click);
            // 
            // labelENU
            // 
            resources.ApplyResources(this.labelENU, "labelENU");
            this.labelENU.Name = "labelENU";
            // 
            // labelITA
            // 
            resources.ApplyResources(this.labelITA, "labelITA");
            this.labelITA.Name = "labelITA";
            // 
            // labelDEU
            // 
            resources.ApplyResources(this.labelDEU, "labelDEU");
            this.labelDEU.Name = "labelDEU";
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.LightBlue;
            this.labelTitle.Name = "labelTitle";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // LanguagesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelParameters);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanguagesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.LanguagesForm_Shown);
            this.panelParameters.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangITA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangENU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangDEU)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panelParameters;
        private Label labelTitle;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private PictureBox pictureBoxLangITA;
        private PictureBox pictureBoxLangDEU;
        private PictureBox pictureBoxLangENU;
        private Label labelENU;
        private Label labelITA;
        private Label labelDEU;
    }
}
