using System.Drawing;
using System.Windows.Forms;

namespace CommonComponents
{
    /// <summary>
    /// An image button drawn over its parent: the image, then the text.
    /// </summary>
    public class TranspControl : Control
    {
        public Image BackImage { get; set; }
        public Color FillColor { get; set; }
        public Color GlassColor { get; set; }
        public bool GlassMode { get; set; }
        public int LineWidth { get; set; }
        public int Opacity { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public Color TextColor { get; set; }
        public Color TranspKey { get; set; }

        public TranspControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (BackImage != null)
                e.Graphics.DrawImage(BackImage, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, TextColor, TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }
}
