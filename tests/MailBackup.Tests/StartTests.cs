using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace MailBackup.Tests
{
    /// <summary>
    /// The start: the main window, created as Program creates it, shows the login screen with its captions.
    /// </summary>
    public class StartTests
    {
        internal static readonly ResourceManager Strings = new ResourceManager("MailBackup.MailBackup", typeof(SysfrmMainView).Assembly);

        internal static T Find<T>(Control p_Root, string p_Name) where T : class
        {
            return p_Root.Controls.Find(p_Name, true).FirstOrDefault() as T;
        }

        [Fact]
        public void MainWindowOpensOnLoginScreenWithResourceCaptions()
        {
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                Application.DoEvents();

                Assert.Single(l_ObjMain.Controls.Find("pnlBody", true)[0].Controls.OfType<MailBackup.View.SysFrmLoginInfo>());
                Assert.Equal(Strings.GetString("LOGIN_GMAIL_TITLE"), Find<Control>(l_ObjMain, "lblLoginHeader").Text.Trim());
                Assert.Equal(Strings.GetString("LOGIN_LOGIN_BTN_TEXT"), Find<Control>(l_ObjMain, "btnLogin").Text);
                ToolStripItem l_ObjHome = l_ObjMain.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "tsBtnHome");
                Assert.False(string.IsNullOrEmpty(l_ObjHome.Text));
                Assert.Equal(Strings.GetString("MAINFORM_TOOLSTRIP_HOME"), l_ObjHome.Text);
            }
        }
    }
}
