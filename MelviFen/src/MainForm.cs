using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelviFen.Properties;
using PWGCOMMAND;
using PWGGlobals;

namespace MelviFen
{
    /// <summary>
    /// The main window: an MDI container with the tree menu on the left and the status line below.
    /// A menu entry opens its screen as a borderless child that fills the rest of the window.
    /// </summary>
    public class MainForm : Form
    {
        TreeView treeMenu;
        StatusStrip statusStrip;
        ToolStripStatusLabel statusLabel;

        public MainForm()
        {
            InitializeComponent();
            StaticGlobals.MainWindow = this;
            StaticGlobals.CreateWorkingFolders();
            StaticGlobals.SetLanguage(Settings.Default.LastLanguage);
            ConnectMaster();
            BuildTreeMenu();
        }

        /// <summary>
        /// Identifies the first device as the master, shows it in the status line (or the device's error)
        /// and turns on the features of its owner's custom build.
        /// </summary>
        void ConnectMaster()
        {
            var pwg = StaticGlobals.PWGIII;
            pwg.SetTranslate(StaticGlobals.LOC);
            pwg.Connect();
            int rc = pwg.IdentifyDevice((int)PWGIII.DefaultDevice.MASTER, ref StaticGlobals.masterDevice.Info);
            if (rc == 0)
                rc = pwg.Get_Device_Version((int)PWGIII.DefaultDevice.MASTER, ref StaticGlobals.masterDevice.Version);
            if (rc != 0)
            {
                StaticGlobals.DisplayStatus(pwg.ErrorText(rc));
                return;
            }
            foreach (var custom in TheApp.CustomTable)
                if (custom.ID == StaticGlobals.masterDevice.Info.OwnerID)
                    custom.Function();
            StaticGlobals.DisplayStatus(pwg.DeviceInfo(StaticGlobals.masterDevice).Replace(Environment.NewLine, "   "));
        }

        void InitializeComponent()
        {
            treeMenu = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
            treeMenu.NodeMouseClick += treeMenu_NodeMouseClick;
            statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            statusStrip = new StatusStrip { AutoSize = false, Height = 24 };
            statusStrip.Items.Add(statusLabel);
            IsMdiContainer = true;
            ClientSize = new Size(1100, 760);
            Icon = Resources.obnovel;
            Text = StaticGlobals.LOC.GetString("IDS_MAIN_TITLE");
            Controls.Add(treeMenu);
            Controls.Add(statusStrip);
        }

        /// <summary>
        /// The menu: each entry's heading, its label key in treeMenu and the screen it opens (null
        /// for a heading); an entry that is not shown is null.
        /// </summary>
        List<Tuple<string, string, Func<Form>>> MenuEntries()
        {
            var entries = new List<Tuple<string, string, Func<Form>>>
            {
                Entry("IDS_DEVICES", "IDS_DOWNLOADLOG", () => new DownloadLogForm()),
                Entry("IDS_DEVICES", "IDS_ENCODE", () => new EncodeDecodeIntro()),
                Entry("IDS_PRODUCTS", "IDS_LICENSE", () => new LicenseIntro()),
                Entry("IDS_PRODUCTS", "IDS_CONFIGURE", () => new ConfigureToolIntro()),
                Entry("IDS_DATABASE", "IDS_DBDIFF", null),
                Entry("IDS_FILES", "IDS_TEMPLATES", null),
                Entry("IDS_FILES", "IDS_IMAGES", Images),
                TheApp.createExtraFile ? Entry("IDS_FILES", "IDS_EXTRAFILE", () => new ExtraFileForm()) : null,
                Entry("IDS_OPTIONS", "IDS_LANGUAGES", () => new LanguagesForm()),
                Entry("IDS_OPTIONS", "IDS_BACKUPRESTORE", () => new BackupRestoreForm()),
            };
            foreach (var group in StaticGlobals.VehicleGroups)
            {
                entries.Add(Entry("IDS_DBDIFF", "IDS_VEHICLES_" + group, () => new DBDiffIntro { VehicleGroup = group }));
                entries.Add(Entry("IDS_TEMPLATES", "IDS_VEHICLES_" + group, () => Template(group)));
            }
            return entries;
        }

        /// <summary>
        /// The vehicle selection of a new template of the group; the saved list is shown in the
        /// status line.
        /// </summary>
        static Form Template(string group)
        {
            var form = new VehicleSelForm();
            form.SetParameters(new PWGTEMPLATE.s_TEMPLATE { VehicleGroup = group });
            form.VehiclesUpdated += (s, e) => StaticGlobals.DisplayStatus(e.TEMPLATE.VehiclesFileName);
            return form;
        }

        static Tuple<string, string, Func<Form>> Entry(string heading, string key, Func<Form> screen)
        {
            return Tuple.Create(heading, key, screen);
        }

        /// <summary>
        /// The images of DefaultGraphicsDir shown now, each with its picture box and size.
        /// </summary>
        readonly List<s_DISPLAY_IMAGE> displayImages = new List<s_DISPLAY_IMAGE>();

        /// <summary>
        /// The screen of the images of DefaultGraphicsDir; choosing one replaces it with a picture
        /// scaled to its size.
        /// </summary>
        Form Images()
        {
            var title = new Label { Dock = DockStyle.Top, Height = 30, Text = Properties.treeMenu.IDS_IMAGES, TextAlign = ContentAlignment.MiddleLeft };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            var screen = new Form { FormBorderStyle = FormBorderStyle.None, Text = title.Text };
            screen.Controls.Add(panel);
            screen.Controls.Add(title);
            screen.Shown += (s, e) =>
            {
                screen.Dock = DockStyle.Fill;
                StaticGlobals.SetTheme(new[] { new StaticGlobals.s_PANEL(screen, title) });
            };
            displayImages.Clear();
            foreach (var file in Directory.GetFiles(StaticGlobals.DefaultGraphicsDir).OrderBy(f => f))
            {
                Image image;
                try
                {
                    image = Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
                }
                catch (ArgumentException)
                {
                    continue;
                }
                var box = new PictureBox { Image = image, Size = new Size(160, 120), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Hand };
                var shown = new s_DISPLAY_IMAGE(file, box, image.Size) { ImageData = image };
                box.Click += (s, e) => ReplaceImage(shown);
                panel.Controls.Add(box);
                displayImages.Add(shown);
            }
            return screen;
        }

        /// <summary>
        /// Asks for a picture, scales it to the image's size and, when confirmed, saves it in the
        /// image's place.
        /// </summary>
        void ReplaceImage(s_DISPLAY_IMAGE shown)
        {
            var dialog = new OpenFileDialog { Title = StaticGlobals.LOC.GetString("IDS_SELECT_GRAPHICS") };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            using (var picture = Image.FromStream(new MemoryStream(File.ReadAllBytes(dialog.FileName))))
            using (var crop = new CropImageForm())
            {
                crop.LoadImageAndSetSize(picture, shown.OriginalSize);
                if (crop.ShowDialog() != DialogResult.OK)
                    return;
                crop.GetCroppedImage().Save(shown.ImageName, shown.ImageData.RawFormat);
                shown.PictureBoxName.Image = crop.GetCroppedImage();
            }
        }

        void BuildTreeMenu()
        {
            treeMenu.Nodes.Clear();
            foreach (var entry in MenuEntries().Where(e => e != null))
            {
                var nodes = treeMenu.Nodes;
                if (entry.Item1 != null)
                {
                    var found = treeMenu.Nodes.Find(entry.Item1, true);
                    nodes = (found.Length > 0 ? found[0] : treeMenu.Nodes.Add(entry.Item1, "")).Nodes;
                }
                nodes.Add(new TreeNode { Name = entry.Item2, Tag = entry.Item3 });
            }
            TranslateMenu();
            treeMenu.ExpandAll();
        }

        /// <summary>
        /// Gives every menu node its label in the current language.
        /// </summary>
        internal void TranslateMenu()
        {
            TranslateMenu(treeMenu.Nodes);
        }

        static void TranslateMenu(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.Text = Properties.treeMenu.ResourceManager.GetString(node.Name);
                TranslateMenu(node.Nodes);
            }
        }

        void treeMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var open = e.Node.Tag as Func<Form>;
            if (open == null)
                return;
            foreach (var child in MdiChildren)
                child.Close();
            var screen = open();
            screen.MdiParent = this;
            screen.Show();
        }

        internal void DisplayStatus(string text)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<string>(DisplayStatus), text);
            else
                statusLabel.Text = text;
        }

        internal void EnableTreeMenu(bool enabled)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<bool>(EnableTreeMenu), enabled);
            else
                treeMenu.Enabled = enabled;
        }
    }
}
