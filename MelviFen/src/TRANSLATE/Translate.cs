using System.Windows.Forms;

namespace TRANSLATE
{
    /// <summary>
    /// The program's string table (Properties/Resources) in the current UI language, and the
    /// message boxes that show its texts. A text that is not a key is shown as it is.
    /// </summary>
    public class Translate
    {
        public string GetString(string key, params object[] args)
        {
            string text = string.IsNullOrEmpty(key) ? key : (MelviFen.Properties.Resources.ResourceManager.GetString(key) ?? key);
            return args.Length == 0 ? text : string.Format(text, args);
        }

        public void ErrorMessage(string key, params object[] args)
        {
            Show(key, args, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void WarningMessage(string key, params object[] args)
        {
            Show(key, args, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void WaitMessage(string key, params object[] args)
        {
            Show(key, args, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public DialogResult QuestionMessage(string key, params object[] args)
        {
            return Show(key, args, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        DialogResult Show(string key, object[] args, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(GetString(key, args), GetString("IDS_MAIN_TITLE"), buttons, icon);
        }
    }
}
