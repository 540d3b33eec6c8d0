/*
 * Shows an intro panel that fills its parent and is themed through StaticGlobals on first display.
 * Continue hides the panel and opens an EncodeDecodeForm under the same MDI parent, and the button
 * changes colour whenever its enabled state changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PWGGlobals;

namespace MelviFen
    {
    public partial class EncodeDecodeIntro : Form
        {
        public EncodeDecodeIntro()
            {
            InitializeComponent();
            }

        private void buttonContinue_Click(object sender, EventArgs e)
            {
            this.Hide();
            // The new form gets this panel's MdiParent, so it opens inside the same container
            // window rather than as a separate top-level window.
            var callForm = new EncodeDecodeForm
                {
                MdiParent = this.MdiParent
                };
            callForm.Show();
            }


        private void EncodeDecodeIntro_Shown(object sender, EventArgs e)
            {
            this.Dock = DockStyle.Fill;
            //--------------------------------------------------------------------      
            // Color Theme  
            StaticGlobals.SetTheme(new[] { new StaticGlobals.s_PANEL(this, this.labelTitle) });
            }

        private void buttonContinue_EnabledChanged(object sender, EventArgs e)
            {
            // Gray colours mark the disabled state, and re-enabling restores the designer's
            // LightSkyBlue background with black text.
            if (this.buttonContinue.Enabled == false)
                {
                this.buttonContinue.BackColor = Color.Gainsboro;
                this.buttonContinue.ForeColor = Color.Silver;
                }
            else
                {
                this.buttonContinue.BackColor = Color.LightSkyBlue;
                this.buttonContinue.ForeColor = Color.Black;
                }
            }
        }
    }
