using System.Windows.Forms;

namespace CommonComponents
{
    /// <summary>
    /// A progress bar with the text of the running step above it.
    /// </summary>
    public class ProgressControl : UserControl
    {
        internal Label Caption = new Label { Dock = DockStyle.Fill };
        internal ProgressBar Bar = new ProgressBar { Dock = DockStyle.Bottom };

        public ProgressControl()
        {
            Controls.Add(Caption);
            Controls.Add(Bar);
        }
    }
}
