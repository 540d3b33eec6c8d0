/*
 * Shows a caption, a text for the current link status and a Retry button that appears only in
 * failure states. Setting LinkStatus stores the value and redraws through ShowStatus, posting that
 * call to the UI thread when the setter runs on another thread. translateCallBack swaps the string
 * table and redraws. Clicking Retry raises ButtonLinkClick so the owner can ask for the link
 * again.
 */
using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace CommonComponents
{
    /// <summary>
    /// The steps of a link to the maker's server; the older and the newer names of each step.
    /// </summary>
    public enum ILC_LINK_STATUS
    {
        /// <summary>
        /// First member, so a new control starts in this state, and ShowStatus leaves the state
        /// text empty for it.
        /// </summary>
        NOT_DEFINED,
        NONE,
        USER_HAS_NOT_START_LINK,
        CONNECTED_NO_CERT,
        CONNECTING_START_LINK,
        CONNECTED_CERT,
        CONNECTED_END_LINK,
        ERROR,
        RETRY_START_LINK,
    }

    public class ButtonLinkClickEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Shows the state of the link to the maker's server; after a failure its Retry button asks
    /// for the link again. The state may be set from any thread.
    /// </summary>
    public class InternetLinkControl : UserControl
    {
        public delegate void ButtonLinkClickHandler(object sender, ButtonLinkClickEventArgs e);

        public event ButtonLinkClickHandler ButtonLinkClick;

        readonly Label caption = new Label { Dock = DockStyle.Left, Width = 120, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        readonly Label state = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        readonly Button retry = new Button { Dock = DockStyle.Right, Width = 90, Visible = false };
        ResourceManager resources = MelviFen.Properties.Resources.ResourceManager;
        ILC_LINK_STATUS status;

        public InternetLinkControl()
        {
            // The Fill label is added first so the left-docked caption and right-docked button
            // claim their edges before it takes the remaining space.
            Controls.Add(state);
            Controls.Add(caption);
            Controls.Add(retry);
            retry.Click += (s, e) => ButtonLinkClick?.Invoke(this, new ButtonLinkClickEventArgs());
            ShowStatus();
        }

        public ILC_LINK_STATUS LinkStatus
        {
            get { return status; }
            set
            {
                status = value;
                // BeginInvoke does not wait, and ShowStatus reads the field when it runs, so after
                // several quick changes the latest value is the one shown.
                if (InvokeRequired)
                    BeginInvoke(new MethodInvoker(ShowStatus));
                else
                    ShowStatus();
            }
        }

        /// <summary>
        /// Takes the captions from the string table "&lt;resourceNamespace&gt;.Resources" where an
        /// assembly holds it.
        /// </summary>
        public void translateCallBack(string resourceNamespace)
        {
            var name = resourceNamespace + ".Resources";
            // Dynamic assemblies are skipped because they cannot list manifest resources. For
            // "Foo" the match needs a resource named Foo.Resources.resources; if no assembly has
            // one, the previous table stays.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(name + ".resources"));
            if (assembly != null)
                resources = new ResourceManager(name, assembly);
            ShowStatus();
        }

        void ShowStatus()
        {
            caption.Text = resources.GetString("IDS_ILK_INTERNET_LINK");
            retry.Text = resources.GetString("IDS_ILK_RETRY");
            switch (status)
            {
                case ILC_LINK_STATUS.CONNECTED_NO_CERT:
                case ILC_LINK_STATUS.CONNECTING_START_LINK:
                    state.Text = resources.GetString("IDS_CONNECTING");
                    break;
                case ILC_LINK_STATUS.CONNECTED_CERT:
                case ILC_LINK_STATUS.CONNECTED_END_LINK:
                    state.Text = resources.GetString("IDS_CONNECTED");
                    break;
                case ILC_LINK_STATUS.ERROR:
                case ILC_LINK_STATUS.RETRY_START_LINK:
                    state.Text = resources.GetString("IDS_NOT_CONNECTED");
                    break;
                default:
                    state.Text = "";
                    break;
            }
            // Retry shows only for ERROR and RETRY_START_LINK, the same states that show the
            // not-connected text.
            retry.Visible = status == ILC_LINK_STATUS.ERROR || status == ILC_LINK_STATUS.RETRY_START_LINK;
        }
    }
}
