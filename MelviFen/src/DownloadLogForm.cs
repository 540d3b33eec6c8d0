/*
 * Hosts a borderless form that fills its parent and lets the user download a log and save it to a
 * file. While the form is visible, its window handle is registered through SetMessageHandle.
 * WndProc hands messages with code 32769 to ProgressMessage together with progressControl. The
 * start handler disables the button and tree menu, runs Download_Log, offers a save dialog on
 * success, and restores the screen both on success and after an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MelviFen
{
    public partial class DownloadLogForm : Form
    {
        /// <summary>
        /// Docking to Fill happens when the form is first shown, so the borderless form covers its
        /// parent's client area; the theme is then applied to the form and labelTitle.
        /// </summary>
        private void DownloadLogForm_Shown(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;             // position + maximise
            // === set/reset theme ===
            PWGGlobals.StaticGlobals.SetTheme(new List<PWGGlobals.StaticGlobals.s_PANEL>()
            {
                new PWGGlobals.StaticGlobals.s_PANEL(this, labelTitle)
            });
        }
        protected override void WndProc(ref Message m)
        {
            // A message with this code goes to ProgressMessage first and then still reaches
            // base.WndProc, so normal handling is never skipped.
            if (m.Msg == 32769) // progress indicator
            {
                PWGGlobals.StaticGlobals.Common.ProgressMessage(m, progressControl);
            }
            base.WndProc(ref m);
        }

        public DownloadLogForm()
        {
            InitializeComponent();
        }

        // === Display / hide page ===
        private void DownloadLogForm_VisibleChanged(object sender, EventArgs e)
        {
            // Registration follows visibility: hiding the form resets the handle, so a hidden page
            // is no longer the registered target.
            if (Visible)
            {
                PWGGlobals.StaticGlobals.SetMessageHandle(Handle);  // allow control callback
            }
            else
            {
                PWGGlobals.StaticGlobals.ResetMessageHandle();
            }
        }

        // === START ===
        private void buttonStart_Click(object sender, EventArgs e)
        {
            int RetVal;
            byte[] PWGLog = null;

            try
            {
                // Disabling the button first also greys it through buttonStart_EnabledChanged, and
                // the tree menu stays disabled until one of the two restore paths below calls
                // ResetTreeMenu.
                buttonStart.Enabled = false;
                PWGGlobals.StaticGlobals.DisplayStatus("IDS_PLEASE_WAIT");
                Cursor.Current = Cursors.WaitCursor;
                PWGGlobals.StaticGlobals.DisableTreeMenu();

                // A return of 0 means the log bytes are in PWGLog; any other value is turned into
                // text by ErrorText and shown, and nothing is saved.
                RetVal = PWGGlobals.StaticGlobals.PWGIII.Download_Log(0, ref PWGLog);
                Cursor.Current = Cursors.Default;
                if (RetVal != 0)
                {
                    PWGGlobals.StaticGlobals.LOC.ErrorMessage(PWGGlobals.StaticGlobals.PWGIII.ErrorText(RetVal));
                }
                else
                {
                    // If the user cancels the dialog, the downloaded bytes are dropped without a
                    // message; on OK the whole file is written, replacing any existing file of
                    // that name.
                    if (saveFileDialog.ShowDialog().Equals(DialogResult.OK))
                    {
                        File.WriteAllBytes(saveFileDialog.FileName, PWGLog);
                    }
                }

                PWGGlobals.StaticGlobals.DisplayStatus("IDS_READY");
                PWGGlobals.StaticGlobals.ResetTreeMenu();
                buttonStart.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any exception from the download or the file write lands here and is logged
                // before the message is shown.
                PWGGlobals.StaticGlobals.WriteSoftwareLog(ex);
                // A failed download or write is shown, and the screen comes back as after a run.
                Cursor.Current = Cursors.Default;
                PWGGlobals.StaticGlobals.LOC.ErrorMessage(ex.Message);
                PWGGlobals.StaticGlobals.DisplayStatus("IDS_READY");
                PWGGlobals.StaticGlobals.ResetTreeMenu();
                buttonStart.Enabled = true;
            }
        }

        private void buttonStart_EnabledChanged(object sender, EventArgs e)
        {
            // The colours track the enabled state; the enabled pair matches the designer's
            // LightSkyBlue back colour, which only shows because UseVisualStyleBackColor is false.
            if (!buttonStart.Enabled)
            {
                buttonStart.BackColor = System.Drawing.Color.Gainsboro;
                buttonStart.ForeColor = System.Drawing.Color.Silver;
            }
            else
            {
                buttonStart.BackColor = System.Drawing.Color.LightSkyBlue;
                buttonStart.ForeColor = System.Drawing.Color.Black;
            }
        }

    }
}
