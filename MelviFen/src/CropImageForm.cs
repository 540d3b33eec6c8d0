/*
 * Shows a source image next to a copy redrawn at a requested size, and hands that copy back to the
 * caller. LoadImageAndSetSize must run before the form is shown, because the Shown handler builds
 * the output from SourceImage and CropSize. Both buttons just close the form, and their
 * designer-set dialog results tell the caller which one was used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelviFen
{
    public partial class CropImageForm : Form
    {
        private Bitmap SourceImage, CroppedImage;
        private Size CropSize;
        
        public CropImageForm()
        {
            InitializeComponent();
        }

        public void LoadImageAndSetSize(Image OriginalImage, Size CroppedSize)
        {
            SourceImage = new Bitmap(OriginalImage);
            CropSize = CroppedSize;
        }

        private void CropImageForm_Shown(object sender, EventArgs e)
        {
            Rectangle CroppedRectangle = new Rectangle(0, 0, CropSize.Width, CropSize.Height);
            // RGB has no alpha, so transparent areas are lost. (Mono's GDI+ cannot draw into
            // 16-bit RGB565, so the image is 24-bit.)
            CroppedImage = new Bitmap(CropSize.Width, CropSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics CroppedCanvas = Graphics.FromImage(CroppedImage);
            // DrawImage with a destination rectangle scales the whole source to fit, so 800x600
            // drawn into 200x100 is stretched, not cut.
            CroppedCanvas.DrawImage(SourceImage, CroppedRectangle);
            CroppedCanvas.Dispose();
            OriginalPicture.Image = this.SourceImage;
            CroppedPicture.Image = CroppedImage;
            OriginalImageData.Text  = string.Format("{0} x {1} px", SourceImage.Width, SourceImage.Height);
            CroppedImageData.Text   = string.Format("{0} x {1} px", CroppedImage.Width, CroppedImage.Height);
        }

        /// <summary>
        /// Null until the form has been shown.
        /// </summary>
        public Image GetCroppedImage()
        {
            return CroppedImage;
        }

        private void ButtonConfirm_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ButtonCloseForm_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
