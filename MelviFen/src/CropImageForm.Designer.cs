using System.Windows.Forms;

namespace MelviFen
{
    partial class CropImageForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CropImageForm));
            this.OriginalPicture = new System.Windows.Forms.PictureBox();
            this.CroppedPicture = new System.Windows.Forms.PictureBox();
            this.ScrollPicture = new System.Windows.Forms.Panel();
            this.LabelOriginalImage = new System.Windows.Forms.Label();
            this.LabelCroppedImage = new System.Windows.Forms.Label();
            this.OriginalImageData = new System.Windows.Forms.Label();
            this.CroppedImageData = new System.Windows.Forms.Label();
            this.ButtonConfirm = new System.Windows.Forms.Button();
            this.ButtonCloseForm = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CroppedPicture)).BeginInit();
            this.ScrollPicture.SuspendLayout();
            this.SuspendLayout();
            // 
            // OriginalPicture
            // 
            resources.ApplyResources(this.OriginalPicture, "OriginalPicture");
            this.OriginalPicture.Name = "OriginalPicture";
            this.OriginalPicture.TabStop = false;
            // 
            // CroppedPicture
            // 
            resources.ApplyResources(this.CroppedPicture, "CroppedPicture");
            this.CroppedPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CroppedPicture.Name = "CroppedPicture";
            this.CroppedPicture.TabStop = false;
            // 
            // ScrollPicture
            // 
            resources.ApplyResources(this.ScrollPicture, "ScrollPicture");
            this.ScrollPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ScrollPicture.Controls.Add(this.OriginalPicture);
            this.ScrollPicture.Name = "ScrollPicture";
            // 
            // LabelOriginalImage
            // 
            resources.ApplyResources(this.LabelOriginalImage, "LabelOriginalImage");
            this.LabelOriginalImage.BackColor = System.Drawing.SystemColors.Info;
            this.LabelOriginalImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelOriginalImage.Name = "LabelOriginalImage";
            // 
            // LabelCroppedImage
            // 
            resources.ApplyResources(this.LabelCroppedImage, "LabelCroppedImage");
            this.LabelCroppedImage.BackColor = System.Drawing.SystemColors.Info;
            this.LabelCroppedImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelCroppedImage.Name = "LabelCroppedImage";
            // 
            // OriginalImageData
            // 
            resources.ApplyResources(this.OriginalImageData, "OriginalImageData");
            this.OriginalImageData.BackColor = System.Drawing.SystemColors.Info;
            this.OriginalImageData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OriginalImageData.Name = "OriginalImageData";
            // 
            // CroppedImageData
            // 
            resources.ApplyResources(this.CroppedImageData, "CroppedImageData");
            this.CroppedImageData.BackColor = System.Drawing.SystemColors.Info;
            this.CroppedImageData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CroppedImageData.Name = "CroppedImageData";
            // 
            // ButtonConfirm
            // 
            resources.ApplyResources(this.ButtonConfirm, "ButtonConfirm");
            this.ButtonConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonConfirm.Name = "ButtonConfirm";
            this.ButtonConfirm.UseVisualStyleBackColor = true;
            this.ButtonConfirm.Click += new System.EventHandler(this.ButtonConfirm_Click);
            // 
            // ButtonCloseForm
            // 
            resources.ApplyResources(this.ButtonCloseForm, "ButtonCloseForm");
            this.ButtonCloseForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCloseForm.Name = "ButtonCloseForm";
            this.ButtonCloseForm.UseVisualStyleBackColor = true;
            this.ButtonCloseForm.Click += new System.EventHandler(this.ButtonCloseForm_Click);
            // 
            // CropImageForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonCloseForm);
            this.Controls.Add(this.ButtonConfirm);
            this.Controls.Add(this.CroppedImageData);
            this.Controls.Add(this.OriginalImageData);
            this.Controls.Add(this.LabelCroppedImage);
            this.Controls.Add(this.LabelOriginalImage);
            this.Controls.Add(this.ScrollPicture);
            this.Controls.Add(this.CroppedPicture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CropImageForm";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.CropImageForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.OriginalPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CroppedPicture)).EndInit();
            this.ScrollPicture.ResumeLayout(false);
            this.ScrollPicture.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox OriginalPicture;
        private System.Windows.Forms.PictureBox CroppedPicture;
        private System.Windows.Forms.Panel ScrollPicture;
        private System.Windows.Forms.Label LabelOriginalImage;
        private System.Windows.Forms.Label LabelCroppedImage;
        private System.Windows.Forms.Label OriginalImageData;
        private System.Windows.Forms.Label CroppedImageData;
        private System.Windows.Forms.Button ButtonConfirm;
        private System.Windows.Forms.Button ButtonCloseForm;
    }
}
