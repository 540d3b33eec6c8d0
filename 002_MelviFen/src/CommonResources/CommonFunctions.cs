using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonComponents;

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

        static T Attribute<T>(Enum value) where T : Attribute
        {
            var field = value.GetType().GetField(value.ToString());
            return field == null ? null : (T)System.Attribute.GetCustomAttribute(field, typeof(T));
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
