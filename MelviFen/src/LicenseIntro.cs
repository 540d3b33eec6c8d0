/*
 * Shows an introductory licensing screen that, once displayed, fetches the owner's product list
 * and credit total on a background thread, then lets the user continue to a license form. The
 * Shown handler themes and translates the screen, disables the continue button and starts the
 * fetch. The worker tries up to maxRetry times and reports progress through the link control's
 * status. On success it enables continue, which hands ProductList and TotCredits to a new
 * LicenseForm; after the last failed attempt it shows the error text and sets the link control's
 * retry state.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using PWGSERVICE;
using PWGGlobals;


namespace MelviFen
{
    /// <summary>
    /// Summary description for LicenseIntro.
    /// </summary>
    public class LicenseIntro : Form
    {
        /// <summary>
        /// Filled by the credits call on the worker thread and read later by the continue handler.
        /// </summary>
        private int TotCredits;
        /// <summary>
        /// Counts attempts in the current fetch; GetLicenseData resets it before each new worker
        /// starts.
        /// </summary>
        private int retry;
        private int maxRetry = 3;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelInstrLicIntro;
        private CommonComponents.InternetLinkControl internetLinkControl;
        private System.Windows.Forms.Button buttonContinue;

        /// <summary>
        /// Shared between the worker thread, which refills it on each attempt, and the continue
        /// handler, which passes it on.
        /// </summary>
        private List<s_PRODUCT> ProductList = new List<s_PRODUCT>();

        public LicenseIntro()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        private void LicenseIntro_Shown(object sender, EventArgs e)
        {
            try
            {
                Dock = DockStyle.Fill;

                StaticGlobals.SetTheme(new List<StaticGlobals.s_PANEL>
                {
                    new StaticGlobals.s_PANEL(this, labelTitle)
                });

                translateCallBack();

                // Continue stays disabled until the worker has both the product list and the
                // credits.
                buttonContinue.Enabled = false;
                internetLinkControl.LinkStatus = CommonComponents.ILC_LINK_STATUS.USER_HAS_NOT_START_LINK;

                GetLicenseData();
            }
            catch (Exception ex) { StaticGlobals.WriteSoftwareLog(ex); }
        }
       
        public void translateCallBack()
        {
            internetLinkControl.translateCallBack(Assembly.GetEntryAssembly().GetName().Name + ".Properties");
        }

        private void GetLicenseData()
        {
            StaticGlobals.DisplayStatus("IDS_GETTING_INFO");

            // Resetting here gives each new fetch, including one started from the link button, a
            // full set of maxRetry attempts.
            retry = 0;

            // A separate thread keeps the UI thread free during the service calls, and this method
            // returns at once.
            Thread thread = new Thread(new ThreadStart(MyThreadRoutine));
            thread.Start();
        }


        private void MyThreadRoutine()
        {
            int ret;
            string ResultStr = "";

            try
            {
                // The same fixed date is passed to GetProductList on every attempt.
                DateTime ownerDate = new DateTime(2000, 1, 1);

                do
                {
                    // Cleared per attempt so entries from an earlier failed attempt don't linger
                    // in the list handed on.
                    ProductList.Clear();
                    internetLinkControl.LinkStatus = CommonComponents.ILC_LINK_STATUS.CONNECTING_START_LINK;

                    // Each step runs only if the one before returned ERR_NONE. The first failure
                    // leaves its text in ResultStr, which is shown if no later attempt succeeds.
                    if ((ret = StaticGlobals.MakeSignature(0, ref ResultStr)) == CommonErrorList.ERR_NONE)
                    {
                        // Get license data
                        if ((ret = StaticGlobals.PWGService.GetProductList(StaticGlobals.masterDevice.Info.OwnerID, ownerDate, ref ProductList)) != CommonErrorList.ERR_NONE)
                        {
                            ResultStr = StaticGlobals.PWGService.ErrorText(ret);
                        }
                        else
                        {
                            // get remaining credits
                            if ((ret = StaticGlobals.PWGService.GetCredits(StaticGlobals.masterDevice.Info.OwnerID, ref TotCredits)) != CommonErrorList.ERR_NONE)
                            {
                                ResultStr = StaticGlobals.PWGService.ErrorText(ret);
                            }
                            else
                            {
                                StaticGlobals.DisplayStatus("");

                                internetLinkControl.LinkStatus = CommonComponents.ILC_LINK_STATUS.CONNECTED_END_LINK;

                                // Invoke runs the enable on the UI thread that owns the button,
                                // which also raises EnabledChanged to recolor it.
                                buttonContinue.Invoke(new MethodInvoker(() =>
                                {
                                    buttonContinue.Enabled = true;
                                }));

                                // Leaving by break skips the ++retry in the loop condition, so
                                // retry stays below maxRetry and the failure branch below is not
                                // taken.
                                break;
                            }
                        }
                    }
                } while (++retry < maxRetry);

                // True only when every attempt failed: with maxRetry 3, the condition raises retry
                // to 1, 2 and 3, and 3 < 3 ends the loop.
                if (retry == maxRetry)
                {
                    StaticGlobals.DisplayStatus(ResultStr);

                    internetLinkControl.LinkStatus = CommonComponents.ILC_LINK_STATUS.RETRY_START_LINK;
                }
                   
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                StaticGlobals.WriteSoftwareLog(ex);
                // A failed attempt offers a retry, as when every attempt fails.
                internetLinkControl.LinkStatus = CommonComponents.ILC_LINK_STATUS.RETRY_START_LINK;
            }
        }

        private void internetLinkControl_ButtonLinkClick(object sender, CommonComponents.ButtonLinkClickEventArgs e)
        {
            // Each click starts a fresh fetch on a new thread with its own retry count.
            GetLicenseData();
        }

        private void buttonContinue_Click(object sender, EventArgs e)
        {
            // The intro hides rather than closes, and the new form joins the same MDI parent to
            // take this screen's place.
            Hide();

            LicenseForm LicenseForm = new LicenseForm();

            LicenseForm.AssignLicenseList(ProductList, TotCredits);
            LicenseForm.MdiParent = MdiParent;
            LicenseForm.Show();
        }

        /// <summary>
        /// Greys the button while disabled and restores its designer colors when enabled.
        /// </summary>
        private void buttonContinue_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonContinue.Enabled == false)
            {
                buttonContinue.BackColor = Color.Gainsboro;
                buttonContinue.ForeColor = Color.Silver;
            }
            else
            {
                buttonContinue.BackColor = Color.LightSkyBlue;
                buttonContinue.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseIntro));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelInstrLicIntro = new System.Windows.Forms.Label();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.internetLinkControl = new CommonComponents.InternetLinkControl();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.LightBlue;
            this.labelTitle.Name = "labelTitle";
            // 
            // labelInstrLicIntro
            // 
            resources.ApplyResources(this.labelInstrLicIntro, "labelInstrLicIntro");
            this.labelInstrLicIntro.BackColor = System.Drawing.SystemColors.Info;
            this.labelInstrLicIntro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInstrLicIntro.Name = "labelInstrLicIntro";
            // 
            // buttonContinue
            // 
            resources.ApplyResources(this.buttonContinue, "buttonContinue");
            this.buttonContinue.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonContinue.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.buttonContinue.FlatAppearance.BorderSize = 5;
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.UseVisualStyleBackColor = false;
            this.buttonContinue.EnabledChanged += new System.EventHandler(this.buttonContinue_EnabledChanged);
            this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
            // 
            // internetLinkControl
            // 
            resources.ApplyResources(this.internetLinkControl, "internetLinkControl");
            this.internetLinkControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.internetLinkControl.LinkStatus = CommonComponents.ILC_LINK_STATUS.USER_HAS_NOT_START_LINK;
            this.internetLinkControl.Name = "internetLinkControl";
            this.internetLinkControl.ButtonLinkClick += new CommonComponents.InternetLinkControl.ButtonLinkClickHandler(this.internetLinkControl_ButtonLinkClick);
            // 
            // LicenseIntro
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.buttonContinue);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.internetLinkControl);
            this.Controls.Add(this.labelInstrLicIntro);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseIntro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.LicenseIntro_Shown);
            this.ResumeLayout(false);
        }
    }
}
