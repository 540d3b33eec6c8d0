/*
 * Checks the main window. Started with a plugged device, it is an MDI container and shows the
 * device's owner and serial in the status strip. Its menu is built from resource ids, and each
 * opened screen becomes a borderless, filling MDI child that replaces the one before. The second
 * test switches language with the flags on the languages screen and checks that the choice is kept
 * in Settings across a restart.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MelviFen.Properties;
using Xunit;

namespace MelviFen.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartShowsMenuAndStatusAndOpensScreensAsChildren()
        {
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                var main = Ui.Start();
                Assert.True(main.IsMdiContainer);
                Assert.Equal("P1234", PWGGlobals.StaticGlobals.masterDevice.Info.OwnerID);
                var options = Ui.MenuNode(main, "IDS_OPTIONS");
                Assert.Equal("Options", options.Text);
                Assert.Equal(new[] { "Languages", "Backup/Restore" }, options.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains("ID: P1234   SN: 0011223344556677", ((StatusStrip)Ui.Field(main, "statusStrip")).Items[0].Text);

                var screen = Ui.Open(main, "IDS_BACKUPRESTORE");
                Assert.IsType<BackupRestoreForm>(screen);
                Assert.Equal(DockStyle.Fill, screen.Dock);
                Assert.Equal(FormBorderStyle.None, screen.FormBorderStyle);
                Assert.IsType<LanguagesForm>(Ui.Open(main, "IDS_LANGUAGES"));
                // Opening Languages after Backup/Restore leaves a single child, so a newly opened
                // screen replaces the previous one.
                Assert.Single(main.MdiChildren);
            });
        }

        [Fact]
        public void LanguageSwitchTranslatesMenuAndSurvivesRestart()
        {
            Ui.Run(() =>
            {
                var main = Ui.Start();
                var languages = Ui.Open(main, "IDS_LANGUAGES");
                Ui.Click((Control)Ui.Field(languages, "pictureBoxLangITA"));
                Assert.Equal("Lingue", Ui.MenuNode(main, "IDS_LANGUAGES").Text);
                // The switch reaches the menu, the shared StaticGlobals.LOC strings and screens
                // opened afterwards.
                Assert.Equal("Pronto", PWGGlobals.StaticGlobals.LOC.GetString("IDS_READY"));
                Assert.Equal("Ripristina", ((Control)Ui.Field(Ui.Open(main, "IDS_BACKUPRESTORE"), "buttonRestore")).Text);
                main.Close();

                // Settings are reloaded from storage and the thread culture is reset to invariant.
                // Italian after the restart must therefore come from the saved setting, not from
                // the culture left by the first run.
                Settings.Default.Reload();
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                main = Ui.Start();
                Assert.Equal("Opzioni", Ui.MenuNode(main, "IDS_OPTIONS").Text);

                // Each flag translates the menu again at once, and ending on English puts the
                // chosen language back to English.
                Ui.Click((Control)Ui.Field(Ui.Open(main, "IDS_LANGUAGES"), "pictureBoxLangDEU"));
                Assert.Equal("Sicherung/Wiederherstellung", Ui.MenuNode(main, "IDS_BACKUPRESTORE").Text);
                Ui.Click((Control)Ui.Field(Ui.Open(main, "IDS_LANGUAGES"), "pictureBoxLangENU"));
                Assert.Equal("Languages", Ui.MenuNode(main, "IDS_LANGUAGES").Text);
            });
        }
    }
}
