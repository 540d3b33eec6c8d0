/*
 * Fetches the master device's licenses from the remote service on a worker thread when the form is
 * shown. It then lists the licenses and per-group quantities, and lets the user go on to the tool
 * configuration form. The Shown handler and the retry link both start the same fetch. The worker
 * fills the shared license list and the master identity fields, and sends text box and button
 * updates back through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using PWGGlobals;
using PWGSERVICE;
using MelviFen.Properties;
using CommonComponents;

namespace MelviFen
{
    public partial class ConfigureToolIntro : Form
    {
        /// <summary>
        /// Counts failed attempts in the current fetch; each new fetch resets it, and after the
        /// loop it tells success from exhaustion.
        /// </summary>
        private int retry = 0;
        private const int maxRetry = 3;
        /// <summary>
        /// Set by the worker from the master device and passed on to ConfigureToolForm when
        /// Continue is clicked; empty until a fetch has run.
        /// </summary>
        private string MasterID = "";
        private string MasterSN = "";

        public ConfigureToolIntro()
        {
            InitializeComponent();
        }

        private void ConfigureToolIntro_Shown(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;
            StaticGlobals.SetTheme(new List<StaticGlobals.s_PANEL>()
            {
                new StaticGlobals.s_PANEL(this, labelTitle), 
            });
            translateCallBack();
            // Continue stays off until a fetch succeeds and at least one license count is nonzero.
            buttonContinue.Enabled = false;
            internetLinkControl.LinkStatus = ILC_LINK_STATUS.NONE;
            GetServiceData();
        }

        public void translateCallBack()
        {
            // Builds the resource namespace from the entry assembly name and hands it to the link
            // control for its texts.
            internetLinkControl.translateCallBack(Assembly.GetEntryAssembly().GetName().Name + ".Properties");
        }

        private void buttonRetry_Click(object sender, EventArgs e)
        {
            // Starts a whole new fetch with the counter reset, so a retry after three failures
            // gets three more attempts.
            GetServiceData();
        }

        private void GetServiceData()
        {
            StaticGlobals.DisplayStatus("IDS_GETTING_INFO");
            retry = 0;

            //launch thread
            Thread T = new Thread(MyThreadRoutine);
            T.Start();
        }

        private void MyThreadRoutine()
        {
            //get data from SYRIMEXService
            Int32 ret;
            string txt = "";

            MasterID = StaticGlobals.masterDevice.Info.OwnerID;
            MasterSN = StaticGlobals.masterDevice.Info.SN;

            do
            {
                internetLinkControl.LinkStatus = ILC_LINK_STATUS.CONNECTED_NO_CERT;
                // A nonzero signature result skips the license request and leaves txt as
                // MakeSignature returned it through ref.
                ret = StaticGlobals.MakeSignature(0, ref txt);
                if (ret == 0) //first stage ok
                {
                    ret = StaticGlobals.PWGService.GetLic(StaticGlobals.masterDevice.Info.OwnerID, ref StaticGlobals.LicenseList);
                    if (ret != 0)
                    {
                        txt = StaticGlobals.PWGService.ErrorText(ret);
                    }
                    else //master data ok
                    {
                        StaticGlobals.DisplayStatus("");
                        internetLinkControl.LinkStatus = ILC_LINK_STATUS.CONNECTED_CERT;
                        buttonContinue.Invoke(new MethodInvoker(() =>
                        {
                            buttonContinue.Enabled = true;
                        }));

                        // DisplayData may disable Continue again when every license count is zero.
                        DisplayData();
                        // Leaving by break skips retry++, so retry stays below maxRetry and the
                        // error branch is not taken.
                        break;
                    }
                }
                retry++;
            } while (retry < maxRetry);

            // Three failures take retry 0→1→2→3; since 3 >= 3, the last error text is shown and
            // the link is marked as failed.
            if (retry >= maxRetry)
            {
                StaticGlobals.DisplayStatus(txt);
                internetLinkControl.LinkStatus = ILC_LINK_STATUS.ERROR;
            }

            Cursor.Current = Cursors.Default;
        }

        private void DisplayData()
        {
            //Display the data read from the Service
            string licText = "";
            foreach (s_LICENSE l in StaticGlobals.LicenseList)
            {
                licText += StaticGlobals.Common.GetEnumDescriptionFromDefaultValue(l.ID, typeof(LICENSE_TYPE)) + ": " +
                    l.Count + Environment.NewLine;
            }
            textBoxLic.Invoke(new MethodInvoker(() =>
            {
                textBoxLic.Text = licText;
            }));

            string groupsText = "";
            foreach (s_GROUP g in StaticGlobals.GroupList)
            {
                int qty = 0;
                // The two TL groups show their own credits; every other group shows the total of
                // all license counts, e.g. counts 2 and 3 give 5.
                if (g.ID == StaticGlobals.Common.GetEnumDefaultValue(VEHICLE_TYPE.ECU_TL_GROUP) ||
                    g.ID == StaticGlobals.Common.GetEnumDefaultValue(VEHICLE_TYPE.GPS_TL_GROUP))
                {
                    qty = g.Credits;
                }
                else
                {
                    foreach (s_LICENSE l in StaticGlobals.LicenseList)
                    {
                        qty += l.Count;
                    }
                }
                groupsText += g.Description + ": " + qty + Environment.NewLine;
            }
            textBoxVehicles.Invoke(new MethodInvoker(() =>
            {
                textBoxVehicles.Text = groupsText;
            }));

            buttonContinue.Invoke(new MethodInvoker(() =>
            {
                // An empty license list also makes All return true, so Continue stays disabled.
                buttonContinue.Enabled = !StaticGlobals.LicenseList.All(x => x.Count == 0);
            }));
        }

        /// <summary>
        /// Wired to Continue's Click: replaces this form with ConfigureToolForm in the same MDI
        /// parent.
        /// </summary>
        private void buttonConfigureTool_Click(object sender, EventArgs e)
        {
            Hide();
            ConfigureToolForm ctf = new ConfigureToolForm();
            ctf.MdiParent = MdiParent;
            ctf.MasterID = MasterID;
            ctf.MasterSN = MasterSN;
            ctf.Show();
        }

        private void buttonContinue_EnabledChanged(object sender, EventArgs e)
        {
            if (!buttonContinue.Enabled)
            {
                buttonContinue.BackColor = System.Drawing.Color.Gainsboro;
                buttonContinue.ForeColor = System.Drawing.Color.Silver;
            }
            else
            {
                buttonContinue.BackColor = System.Drawing.Color.LightSkyBlue;
                buttonContinue.ForeColor = System.Drawing.Color.Black;
            }
        }
    }
}
