using System;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MailBackup.Tests
{
    /// <summary>
    /// The start: the main window, created as Program creates it, shows the login screen with its captions;
    /// a second start of MailBackup.exe while it runs shows the "already running" message instead.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The base name and assembly are the program's own, so each expected caption is the string
        /// the program itself shows.
        /// </summary>
        internal static readonly ResourceManager Strings = new ResourceManager("MailBackup.MailBackup", typeof(SysfrmMainView).Assembly);

        internal static T Find<T>(Control p_Root, string p_Name) where T : class
        {
            // Returns null when no control has that name or it is not a T, so a missing control
            // fails the test at the first use of the result.
            return p_Root.Controls.Find(p_Name, true).FirstOrDefault() as T;
        }

        [Fact]
        public void MainWindowOpensOnLoginScreenWithResourceCaptions()
        {
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                // Pending window messages are processed before the control tree is inspected.
                Application.DoEvents();

                // Indexing [0] throws when there is no pnlBody. The login view must be its only
                // SysFrmLoginInfo child.
                Assert.Single(l_ObjMain.Controls.Find("pnlBody", true)[0].Controls.OfType<MailBackup.View.SysFrmLoginInfo>());
                Assert.Equal(Strings.GetString("LOGIN_GMAIL_TITLE"), Find<Control>(l_ObjMain, "lblLoginHeader").Text.Trim());
                Assert.Equal(Strings.GetString("LOGIN_LOGIN_BTN_TEXT"), Find<Control>(l_ObjMain, "btnLogin").Text);
                // ToolStrip items are not Controls, so Controls.Find cannot reach them and each
                // strip's Items are searched instead. First throws when tsBtnHome is absent.
                ToolStripItem l_ObjHome = l_ObjMain.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "tsBtnHome");
                Assert.False(string.IsNullOrEmpty(l_ObjHome.Text));
                Assert.Equal(Strings.GetString("MAINFORM_TOOLSTRIP_HOME"), l_ObjHome.Text);
            }
        }

        [Fact]
        public void SecondStartWhileTheProgramRunsShowsAnotherInstanceMessageAndNoSecondWindow()
        {
            string l_strTitle = MailBackup.Common.Settings.GetSettingValue("Company") + " " + MailBackup.Common.Settings.GetSettingValue("Product");
            string l_strMessage = Strings.GetString("MESSAGE_ANOTHER_INSTANCE_RUNNING");
            ReaderTests.WaitFor(() => false, 1);   // lets the windows this process closed leave the display
            // Windows with this title may already exist, so this baseline is counted and every
            // later count is compared against it.
            int l_iWindows = Windows().Count(w => w == l_strTitle);
            Process l_ObjFirst = StartProgram(), l_ObjSecond = null;
            try
            {
                Assert.True(ReaderTests.WaitFor(() => Windows().Count(w => w == l_strTitle) == l_iWindows + 1, 60), "the first start opened no main window");
                l_ObjSecond = StartProgram();
                // The wait also ends when a second main window appears, so that outcome fails on
                // the asserts below without waiting out the whole timeout.
                Assert.True(ReaderTests.WaitFor(() => Windows().Contains(l_strMessage) || Windows().Count(w => w == l_strTitle) > l_iWindows + 1, 60), "the second start showed nothing");
                Assert.Contains(l_strMessage, Windows());
                Assert.Equal(l_iWindows + 1, Windows().Count(w => w == l_strTitle));
            }
            finally
            {
                // l_ObjSecond stays null when the first assert fails. Only processes still running
                // are killed.
                foreach (Process l_ObjProcess in new[] { l_ObjFirst, l_ObjSecond }.Where(p => p != null && !p.HasExited))
                    l_ObjProcess.Kill();
            }
        }

        /// <summary>Starts MailBackup.exe as the README does (mono, beside this exe, on the same display).</summary>
        private static Process StartProgram() =>
            Process.Start(new ProcessStartInfo("mono", "MailBackup.exe a b") { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false });

        /// <summary>The names of the display's windows (Mono's WinForms gives each control an X window named by its text).</summary>
        private static string[] Windows()
        {
            Process l_ObjList = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
            // The output is read to the end before WaitForExit, so a full pipe cannot block
            // xwininfo while this waits for it.
            string l_strTree = l_ObjList.StandardOutput.ReadToEnd();
            l_ObjList.WaitForExit();
            // Only lines with a quoted window name match. Group 1 is the text between the quotes.
            return Regex.Matches(l_strTree, @"0x[0-9a-f]+ ""(.*)"": ").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }
}
