/*
 * Lets the user pick the interface language by clicking one of three flag images. Each image
 * carries its culture name in Tag, and the choice is applied and saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelviFen;
using PWGGlobals;
using MelviFen.Properties;
using System.Resources;

namespace MelviFen
{
    public partial class LanguagesForm : Form
    {
        public LanguagesForm()
        {
            InitializeComponent();
        }

        private void LanguagesForm_Shown(object sender, EventArgs e)
        {
            StaticGlobals.SetTheme(new List<StaticGlobals.s_PANEL>()
            {
                new StaticGlobals.s_PANEL(this, labelTitle), 
            });
            Dock = DockStyle.Fill;
        }

        private void pictureBoxLangITA_Click(object sender, EventArgs e)
        {
            // The culture name, e.g. it-IT, comes from the clicked box's Tag, set in the designer.
            SetLanguage(((PictureBox)sender).Tag.ToString());
        }

        private void pictureBoxLangENU_Click(object sender, EventArgs e)
        {
            SetLanguage(((PictureBox)sender).Tag.ToString());
        }

        private void pictureBoxLangDEU_Click(object sender, EventArgs e)
        {
            SetLanguage(((PictureBox)sender).Tag.ToString());
        }

        private void SetLanguage(string currentLanguage)
        {
            // Applies the culture first, then writes it to LastLanguage and saves the user
            // settings.
            StaticGlobals.SetLanguage(currentLanguage);
            Settings.Default.LastLanguage = currentLanguage;
            Settings.Default.Save();
        }
    }
}
