using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelviFen.Tests
{
    /// <summary>
    /// Runs a job on a window thread of its own, as the program runs it, answering the modal
    /// windows it opens: a file dialog gets the next file name, a message box is recorded and
    /// gets the next answer (OK or Yes when none is left).
    /// </summary>
    static class Ui
    {
        public static readonly string WorkDir = Path.Combine(Path.GetTempPath(), "MelviFen.Tests");
        public static readonly string DevicesDir = Path.Combine(WorkDir, "devices");
        public static List<string> Messages = new List<string>();
        static Queue<string> fileNames = new Queue<string>();
        static Queue<DialogResult> answers = new Queue<DialogResult>();

        static Ui()
        {
            if (Directory.Exists(WorkDir))
                Directory.Delete(WorkDir, true);
            Directory.CreateDirectory(WorkDir);
            Environment.SetEnvironmentVariable("MELVIFEN_WORKDIR", WorkDir);
            Environment.SetEnvironmentVariable("MELVIFEN_DEVICES", DevicesDir);
            MelviFen.Properties.Settings.Default.LastLanguage = "en-US";
            MelviFen.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Plugs in a device stand-in; devices are attached in name order, the master first.
        /// </summary>
        public static string Plug(string name, string ownerId, string serialNumber)
        {
            var folder = Path.Combine(DevicesDir, name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "identity.txt"), "OwnerID=" + ownerId + "\nSN=" + serialNumber + "\nType=1\n");
            return folder;
        }

        public static void Unplug(string name)
        {
            Directory.Delete(Path.Combine(DevicesDir, name), true);
        }

        /// <summary>
        /// One window thread runs every job in turn, as the program's one UI thread does.
        /// </summary>
        static readonly BlockingCollection<Action> jobs = StartWindowThread();

        static BlockingCollection<Action> StartWindowThread()
        {
            var queue = new BlockingCollection<Action>();
            var t = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // The context posts through one control, made by the first thread that made a
                // form; when that was a test's own thread (a static form set as a test method is
                // compiled), posts went where no one handled them. This thread takes them over.
                var poster = new Control();
                poster.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, poster);
                foreach (var job in queue.GetConsumingEnumerable())
                    job();
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            return queue;
        }

        public static void Run(Action job, string[] files = null, DialogResult[] replies = null)
        {
            Messages.Clear();
            if (Directory.Exists(DevicesDir))
                Directory.Delete(DevicesDir, true);
            fileNames = new Queue<string>(files ?? new string[0]);
            answers = new Queue<DialogResult>(replies ?? new DialogResult[0]);
            Exception error = null;
            var done = new ManualResetEventSlim();
            jobs.Add(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerModal();
                timer.Start();
                try { job(); }
                catch (Exception ex) { error = ex; }
                timer.Dispose();
                foreach (var f in Application.OpenForms.Cast<Form>().ToList())
                    f.Dispose();
                PWGGlobals.StaticGlobals.progressForm = new PWGGlobals.ProgressForm();
                // Files the session left open are closed, as they are when the program ends.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                done.Set();
            });
            done.Wait();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        static readonly HashSet<Form> seen = new HashSet<Form>();

        /// <summary>
        /// Answers a modal window the tick after it appears, once it has been shown.
        /// </summary>
        static void AnswerModal()
        {
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                if (seen.Add(f))
                    continue;
                var dialog = Field(f, "owner") as FileDialog;
                if (dialog != null)
                {
                    ((ComboBox)Field(dialog, "fileNameComboBox")).Text = fileNames.Dequeue();
                    ((Button)Field(dialog, "openSaveButton")).PerformClick();
                }
                else if (Field(f, "msgbox_text") is string text)
                {
                    Messages.Add(text);
                    f.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.Yes;
                }
                else if (f.Controls.OfType<TextBox>().FirstOrDefault() is TextBox box)
                {
                    box.Text = fileNames.Dequeue();
                    f.DialogResult = DialogResult.OK;
                }
                else
                {
                    var answer = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                    f.Controls.OfType<Button>().First(b => b.DialogResult == answer).PerformClick();
                }
            }
        }

        /// <summary>
        /// Lets the window thread handle what is waiting, until the condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (!condition() && DateTime.Now < end);
            Assert.True(condition(), "timed out");
        }

        public static object Field(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
                if (f != null)
                    return f.GetValue(o);
            }
            return null;
        }

        /// <summary>
        /// Calls a handler or method of a screen, as its control would.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            var m = o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }

        /// <summary>
        /// Clicks a control: its Click event runs the handlers the screen wired to it.
        /// </summary>
        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Starts the program's main window and chooses a menu entry, as the user does.
        /// </summary>
        public static MainForm Start()
        {
            var main = new MainForm();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// The menu node of a key, or of a path of keys ("IDS_DBDIFF/IDS_VEHICLES_CARS").
        /// </summary>
        public static TreeNode MenuNode(MainForm main, string path)
        {
            var nodes = ((TreeView)Field(main, "treeMenu")).Nodes;
            TreeNode node = null;
            foreach (var key in path.Split('/'))
            {
                node = nodes.Find(key, true).FirstOrDefault();
                if (node == null)
                    return null;
                nodes = node.Nodes;
            }
            return node;
        }

        public static Form Open(MainForm main, string key)
        {
            Call(main, "treeMenu_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(MenuNode(main, key), MouseButtons.Left, 1, 0, 0));
            Application.DoEvents();
            return main.MdiChildren.Last();
        }
    }
}
