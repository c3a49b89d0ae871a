/*
 * Switches the login screen's language combo to its second entry and back. Each time it checks
 * that the header label, the toolbar's Home button and the AppLanguage setting in the executable's
 * config file follow the change. French texts are compared as literals, while the English ones
 * come from StartTests.Strings. Resetting the index in finally restores English even when a French
 * check fails.
 */
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MailBackup.Tests
{
    /// <summary>
    /// The interface language: picking one on the login screen re-reads the captions from its resources and saves it.
    /// </summary>
    public class LanguageTests
    {
        [Fact]
        public void PickingFrenchOnLoginScreenTurnsCaptionsFrenchAndBack()
        {
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                Application.DoEvents();
                ComboBox l_ObjLang = StartTests.Find<ComboBox>(l_ObjMain, "comboBoxSelectLang");
                Control l_ObjHeader = StartTests.Find<Control>(l_ObjMain, "lblLoginHeader");
                ToolStripItem l_ObjHome = l_ObjMain.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "tsBtnHome");
                try
                {
                    l_ObjLang.SelectedIndex = 1;
                    Assert.Equal("Connectez-vous à votre compte Gmail", l_ObjHeader.Text.Trim());
                    Assert.Equal("Accueil", l_ObjHome.Text);
                    Assert.Equal("fr", SavedLanguage());
                }
                finally
                {
                    l_ObjLang.SelectedIndex = 0;
                }
                Assert.Equal(StartTests.Strings.GetString("LOGIN_GMAIL_TITLE"), l_ObjHeader.Text.Trim());
                Assert.Equal(StartTests.Strings.GetString("MAINFORM_TOOLSTRIP_HOME"), l_ObjHome.Text);
                Assert.Equal("en-US", SavedLanguage());
            }
        }

        private static string SavedLanguage()
        {
            // Opens the config file anew on each call, so the value read is what the selection
            // change wrote to disk.
            return ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath).AppSettings.Settings["AppLanguage"].Value;
        }
    }
}
