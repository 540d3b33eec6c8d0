using System.Windows.Forms;

namespace MelviFen
{
    /// <summary>
    /// The configuration tool, opened by ConfigureToolIntro for an owner who holds a licence.
    /// </summary>
    public class ConfigureToolForm : Form
    {
        public string MasterID { get; set; }
        public string MasterSN { get; set; }

        public ConfigureToolForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            Controls.Add(new Label { Dock = DockStyle.Top, Text = Text = Properties.treeMenu.IDS_CONFIGURE, BackColor = System.Drawing.Color.SteelBlue, ForeColor = System.Drawing.Color.White });
            Shown += (s, e) => Dock = DockStyle.Fill;
        }
    }
}
