using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonComponents;
using Ionic.Zip;

namespace CommonResources
{
    /// <summary>
    /// wParam of the progress message (0x8001) that the device protocol sends to the screen.
    /// </summary>
    public enum PROGRESS_MESSAGE
    {
        PROGRESS_TEXT,
        PROGRESS_START,
        PROGRESS_RUN,
        PROGRESS_COMPLETE,
    }

    /// <summary>
    /// Helpers shared by the screens and the device protocol.
    /// </summary>
    public class CommonFunctions
    {
        /// <summary>
        /// A custom build's owner code and the function that turns its features on.
        /// </summary>
        public struct s_CUSTOM_FUNCTIONS
        {
            public string ID;
            public Action Function;

            public s_CUSTOM_FUNCTIONS(string id, Action function)
            {
                ID = id;
                Function = function;
            }
        }

        /// <summary>
        /// Hands the message to the window's own message handling, on its thread, and waits for it.
        /// </summary>
        public IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            var window = Control.FromHandle(hWnd);
            if (window == null)
                return IntPtr.Zero;
            var m = Message.Create(hWnd, (int)msg, wParam, lParam);
            window.Invoke(new MethodInvoker(() => window.WindowTarget.OnMessage(ref m)));
            return m.Result;
        }

        /// <summary>
        /// The [DefaultValue] of an enum member, "" when it has none.
        /// </summary>
        public string GetEnumDefaultValue(Enum value)
        {
            var attribute = Attribute<DefaultValueAttribute>(value);
            return attribute == null ? "" : attribute.Value.ToString();
        }

        /// <summary>
        /// The [Description] of an enum member, else its name or number.
        /// </summary>
        public string GetEnumDescriptionFromValue(Enum value)
        {
            var attribute = Attribute<DescriptionAttribute>(value);
            return attribute == null ? value.ToString() : attribute.Description;
        }

        /// <summary>
        /// The [Description] of the member of the enum whose [DefaultValue] is the id, else the id.
        /// </summary>
        public string GetEnumDescriptionFromDefaultValue(string defaultValue, Type enumType)
        {
            foreach (Enum value in Enum.GetValues(enumType))
                if (GetEnumDefaultValue(value) == defaultValue)
                    return GetEnumDescriptionFromValue(value);
            return defaultValue;
        }

        static T Attribute<T>(Enum value) where T : Attribute
        {
            var field = value.GetType().GetField(value.ToString());
            return field == null ? null : (T)System.Attribute.GetCustomAttribute(field, typeof(T));
        }

        /// <summary>
        /// True when the bit (0 = lowest) of the value is set.
        /// </summary>
        public bool BitValue(uint value, int bit)
        {
            return (value & (1u << bit)) != 0;
        }

        /// <summary>
        /// A path short enough for a label: its start gives way to "...".
        /// </summary>
        public string FileNameEllipsis(string fileName)
        {
            const int max = 60;
            return fileName.Length <= max ? fileName : "..." + fileName.Substring(fileName.Length - max + 3);
        }

        /// <summary>
        /// Writes the named entry of the zip to the stream; its index in the zip, or -1 when the
        /// zip has no such entry.
        /// </summary>
        public int ExtractZipEntry(ZipFile zip, string entryName, Stream output)
        {
            var entries = zip.Entries.ToList();
            int index = entries.FindIndex(e => e.FileName == entryName);
            if (index >= 0)
                entries[index].Extract(output);
            return index;
        }

        /// <summary>
        /// Asks for a text, starting from defaultText; the text typed comes back in input.
        /// </summary>
        public DialogResult InputMessage(string prompt, string defaultText, ref string input)
        {
            using (var form = new Form { Text = Application.ProductName, FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(360, 105), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var box = new TextBox { Text = defaultText, Location = new Point(10, 35), Width = 340 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(190, 70) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 70) };
                form.Controls.AddRange(new Control[] { new Label { Text = prompt, Location = new Point(10, 10), AutoSize = true }, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                var result = form.ShowDialog();
                input = box.Text;
                return result;
            }
        }

        /// <summary>
        /// Moves a progress control as the device's progress message says.
        /// </summary>
        public void ProgressMessage(Message m, ProgressControl control)
        {
            if ((PROGRESS_MESSAGE)(int)m.WParam == PROGRESS_MESSAGE.PROGRESS_TEXT)
            {
                control.Caption.Text = Marshal.PtrToStringAuto(m.LParam);
                Marshal.FreeHGlobal(m.LParam);
            }
            else
                ProgressMessage(m, control.Bar);
        }

        public void ProgressMessage(Message m, ProgressBar bar)
        {
            int value = (int)m.LParam;
            switch ((PROGRESS_MESSAGE)(int)m.WParam)
            {
                case PROGRESS_MESSAGE.PROGRESS_START:
                    bar.Value = 0;
                    bar.Maximum = Math.Max(value, 1);
                    break;
                case PROGRESS_MESSAGE.PROGRESS_RUN:
                    bar.Value = Math.Min(value, bar.Maximum);
                    break;
                case PROGRESS_MESSAGE.PROGRESS_COMPLETE:
                    bar.Value = bar.Maximum;
                    break;
                case PROGRESS_MESSAGE.PROGRESS_TEXT:
                    Marshal.FreeHGlobal(m.LParam);
                    break;
            }
        }
    }
}
