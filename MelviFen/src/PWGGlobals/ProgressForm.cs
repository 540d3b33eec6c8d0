/*
 * A small fixed, topmost tool window, centred on screen with no taskbar entry or control box,
 * showing one centred label whose text callers set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PWGGlobals
{
    /// <summary>
    /// The small window that says what a long step is doing.
    /// </summary>
    public class ProgressForm : Form
    {
        readonly Label message = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 90);
            ShowInTaskbar = false;
            TopMost = true;
            ControlBox = false;
            Controls.Add(message);
        }

        public void SetTitle(string text)
        {
            Text = text;
        }

        public void SetMessage(string text)
        {
            message.Text = text;
            // Refresh repaints at once, so the new text shows even while the calling thread stays
            // busy.
            Refresh();
        }

        public void ClearMessage()
        {
            // Unlike SetMessage, this does not call Refresh.
            message.Text = "";
        }
    }
}
