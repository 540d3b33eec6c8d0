using System;
using System.Windows.Forms;
using PWGGlobals;

namespace MelviFen
{
    /// <summary>
    /// Instructions for the databases of a vehicle group; Continue opens DBDiffSync.
    /// </summary>
    public class DBDiffIntro : Form
    {
        private Label labelTitle;
        private Label labelInstrDBDiffIntro;
        private Button buttonContinue;

        public string VehicleGroup { get; set; }

        public DBDiffIntro()
        {
            InitializeComponent();
        }

        private void DBDiffIntro_Shown(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;
            StaticGlobals.SetTheme(new[] { new StaticGlobals.s_PANEL(this, labelTitle) });
        }

        private void buttonContinue_Click(object sender, EventArgs e)
        {
            Hide();
            new DBDiffSync(VehicleGroup) { MdiParent = MdiParent }.Show();
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DBDiffIntro));
            labelTitle = new Label();
            labelInstrDBDiffIntro = new Label();
            buttonContinue = new Button();
            SuspendLayout();
            resources.ApplyResources(labelTitle, "labelTitle");
            labelInstrDBDiffIntro.BackColor = System.Drawing.SystemColors.Info;
            labelInstrDBDiffIntro.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(labelInstrDBDiffIntro, "labelInstrDBDiffIntro");
            buttonContinue.BackColor = System.Drawing.Color.LightSkyBlue;
            resources.ApplyResources(buttonContinue, "buttonContinue");
            buttonContinue.Click += buttonContinue_Click;
            resources.ApplyResources(this, "$this");
            Controls.Add(buttonContinue);
            Controls.Add(labelInstrDBDiffIntro);
            Controls.Add(labelTitle);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            Shown += DBDiffIntro_Shown;
            ResumeLayout(false);
        }
    }
}
