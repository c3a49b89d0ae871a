/*
 * Drives the real main window through whole backups against the local IMAP test server, then
 * checks what reached the disk and what is left on the server. The nested App wraps one main
 * window. It reads the window's Manager and Navigator from their private fields and records the
 * Manager's completion, item count and status events. Each test calls LogIn before StartBackup,
 * and waits through WaitForCompletion or a thread join before leaving its using block. Tests that
 * delete after download back up a throwaway scratch folder, which they create and delete over a
 * separate MailKit connection. Every destination is a fresh temp directory that is removed in
 * finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Presenter;
using MailBackup.View;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;
using TORTEZA.DalvoNix;
using Xunit;

namespace MailBackup.Tests
{
    /// <summary>
    /// A backup run to its end in the main window against the local IMAP server (stubs/imap): completion, pause and
    /// resume, history and resume, delete after download, throttling. The screens are driven as a user does; the login
    /// goes through the login presenter as its worker does (without storing the user name in the settings).
    /// </summary>
    public class BackupFlowTests
    {
        /// <summary>
        /// The account used by every login and every direct IMAP connection. Backups land under a
        /// directory of this name inside the destination, which is where EmlMessages and
        /// MboxMessages look.
        /// </summary>
        private const string USER = "testuser@gmail.com";
        /// <summary>
        /// The five mails the server holds before any test, written as
        /// "&lt;folder&gt;/&lt;subject&gt;" in ordinal order, the same form and order the two
        /// listing helpers return. Ordinal order puts "INBOX" before "[Gmail]" because 'I' is below
        /// '['. "Inbox three unread" comes before "Inbox two" because 'h' is below 'w'.
        /// </summary>
        private static readonly string[] SEEDED = { "INBOX/Inbox one", "INBOX/Inbox three unread", "INBOX/Inbox two", "[Gmail]/Sent Mail/Sent one", "[Gmail]/Sent Mail/Sent two" };

        [Fact]
        public void BackupReachesItsCompletedStateWithItsFilesClosed()
        {
            string l_strDest = ReaderTests.NewDestination();
            try
            {
                using (App l_ObjApp = new App())
                {
                    l_ObjApp.LogIn();
                    l_ObjApp.StartBackup("rbMBOX", l_strDest, false, "INBOX", "[Gmail]/Sent Mail");
                    l_ObjApp.WaitForCompletion();

                    Assert.True(Constants.IsComplete);
                    // After a full run, the current history record holds the marker COMPLETED in
                    // place of a last mail ID.
                    Assert.Equal("COMPLETED", l_ObjApp.Dto.m_ObjCurrentRecord.LastEmailID);
                    // Count is the m_iEntryCnt of the latest OnItemFound event, so 5 means all
                    // three INBOX mails and both Sent Mail mails were reported.
                    Assert.Equal(5, l_ObjApp.Count);
                    // released by the writer: nothing holds the mbox files open any more
                    foreach (string l_strMbox in Directory.GetFiles(l_strDest, "*.mbox", SearchOption.AllDirectories))
                        using (new FileStream(l_strMbox, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                    // Each mbox file is parsed message by message, so this also checks that the
                    // files are well-formed mbox and hold each seeded subject in its own folder's
                    // file.
                    Assert.Equal(SEEDED, MboxMessages(l_strDest));
                }
            }
            finally
            {
                Directory.Delete(l_strDest, true);
            }
        }

        [Fact]
        public void PauseThenResumeWritesEachMailOnce()
        {
            string l_strDest = ReaderTests.NewDestination();
            try
            {
                using (App l_ObjApp = new App())
                {
                    l_ObjApp.LogIn();
                    // With SetThrottling(20, 10), 10 % of 20 kbps gives 2 kbps. That slows the run
                    // enough that the pause click lands before the last mail is written.
                    l_ObjApp.SetThrottling(20, 10);   // 2 kbps: under a second a mail
                    l_ObjApp.StartBackup("rbEML", l_strDest, false, "INBOX", "[Gmail]/Sent Mail");
                    // The pause is only clicked once at least one mail is out, so the resume has a
                    // partly done run to continue.
                    Assert.True(ReaderTests.WaitFor(() => l_ObjApp.Count >= 1, 30), "no mail written");
                    // The same button pauses and resumes: it is clicked once here to pause and
                    // again below to resume.
                    Button l_ObjPause = ScreenTests.Field<Button>(l_ObjApp.View<SysFrmBackupProgress>(), "btnPause");

                    l_ObjPause.PerformClick();
                    // A pause counts only once the DOWNLOAD_PAUSE status was reported and the
                    // writer thread has ended. Until then, a mail in flight could still raise
                    // Count.
                    Assert.True(ReaderTests.WaitFor(() => l_ObjApp.Statuses.Contains(Common.Common.DOWNLOAD_PAUSE) && !l_ObjApp.WriterThread.IsAlive, 30), "not paused");
                    int l_iPausedCount = l_ObjApp.Count;
                    // A condition that is never true turns WaitFor into a two-second wait that
                    // still pumps the message queue.
                    ReaderTests.WaitFor(() => false, 2);
                    Assert.Equal(l_iPausedCount, l_ObjApp.Count);
                    // Between 1 and 4 means the pause took effect mid-run, neither before the
                    // first mail nor after the last one.
                    Assert.InRange(l_iPausedCount, 1, 4);

                    l_ObjPause.PerformClick();
                    l_ObjApp.WaitForCompletion();
                    Assert.Equal(5, l_ObjApp.Count);
                    // Five counted and exactly the seeded files on disk show the resumed run
                    // finished the set.
                    Assert.Equal(SEEDED, EmlMessages(l_strDest));
                }
            }
            finally
            {
                Directory.Delete(l_strDest, true);
            }
        }

        [Fact]
        public void BackupClosedMidwayIsListedInHistoryAndResumedToItsEnd()
        {
            // A scratch folder of three mails is used because this run deletes after download,
            // which must leave the seeded folders untouched.
            string l_strFolder = NewScratchFolder(3);
            string l_strDest = ReaderTests.NewDestination();
            try
            {
                // Taken before the first window opens, so that only state files written by this
                // test are read below.
                DateTime l_DtStart = DateTime.Now;
                using (App l_ObjApp = new App())
                {
                    l_ObjApp.LogIn();
                    // Throttled so that the window can be closed while mails are still left to
                    // write.
                    l_ObjApp.SetThrottling(20, 10);
                    l_ObjApp.StartBackup("rbMBOX", l_strDest, true, l_strFolder);
                    Assert.True(ReaderTests.WaitFor(() => l_ObjApp.Count >= 1, 30), "no mail written");
                    l_ObjApp.Main.Close();   // saves the unfinished backup in the history
                    // Closing the window must also stop the backup. A writer still alive after 30
                    // s fails here instead of interfering with the next App.
                    Assert.True(l_ObjApp.WriterThread.Join(30000), "the writer thread did not end");
                    // Fewer than three mails means the backup saved in the history is truly
                    // unfinished.
                    Assert.True(l_ObjApp.Count < 3);
                }
                // Every .dat file in CDTPLTemp under the program directory written since the start
                // is read as UTF-8 text. These contents are checked for the typed password at the
                // end.
                string[] l_States = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CDTPLTemp"), "*.dat")
                    .Where(f => File.GetLastWriteTime(f) >= l_DtStart).Select(f => Encoding.UTF8.GetString(File.ReadAllBytes(f))).ToArray();

                using (App l_ObjApp = new App())
                {
                    l_ObjApp.LogIn();
                    // For a user with unfinished backups, LogIn lands on the history screen
                    // instead of the backup options, so this view being there shows the closed run
                    // was recorded.
                    SysFrmBackupHistory l_ObjHistory = l_ObjApp.View<SysFrmBackupHistory>();
                    Assert.NotNull(l_ObjHistory);
                    // The first progress row is taken as this backup's row. The label check below
                    // ties it to this test's destination and user.
                    SysFrmProgress l_ObjRow = Descendants(l_ObjHistory).OfType<SysFrmProgress>().First();
                    Assert.Contains(Descendants(l_ObjHistory), c => c is Label && c.Text == l_strDest + "\\" + USER);
                    ScreenTests.Field<Button>(l_ObjRow, "btnResume").PerformClick();
                    l_ObjApp.WaitForCompletion();

                    // After the resume, the count reaches the folder's three mails, and the mbox
                    // holds each scratch subject once.
                    Assert.Equal(3, l_ObjApp.Count);
                    Assert.Equal(new[] { l_strFolder + "/Scratch 0", l_strFolder + "/Scratch 1", l_strFolder + "/Scratch 2" }, MboxMessages(l_strDest));
                    Assert.Equal(0, MessageCount(l_strFolder));   // the restored delete-after-download
                }
                // the reader's state saved for the resume does not hold the password as it was typed
                Assert.NotEmpty(l_States);
                // The check is for the literal password text, so an encoded or otherwise
                // transformed form is not ruled out here.
                Assert.All(l_States, s => Assert.DoesNotContain("secret", s));
            }
            finally
            {
                DeleteFolder(l_strFolder);
                Directory.Delete(l_strDest, true);
            }
        }

        [Fact]
        public void DeleteAfterDownloadEmptiesTheBackedUpFolderOnTheServer()
        {
            // A two-mail scratch folder, emptied by the run, so that the seeded folders keep their
            // mails for later tests.
            string l_strFolder = NewScratchFolder(2);
            string l_strDest = ReaderTests.NewDestination();
            try
            {
                using (App l_ObjApp = new App())
                {
                    l_ObjApp.LogIn();
                    l_ObjApp.StartBackup("rbEML", l_strDest, true, l_strFolder);
                    l_ObjApp.WaitForCompletion();

                    // Both scratch mails must be on disk before the folder's emptiness on the
                    // server means anything.
                    Assert.Equal(new[] { l_strFolder + "/Scratch 0", l_strFolder + "/Scratch 1" }, EmlMessages(l_strDest));
                    Assert.Equal(0, MessageCount(l_strFolder));
                    Assert.Equal(0, MessageCount("[Gmail]/Trash"));   // moved to the trash and purged there
                    // INBOX still holds its three mails, so only the backed-up folder was deleted
                    // from.
                    Assert.Equal(3, MessageCount("INBOX"));
                }
            }
            finally
            {
                DeleteFolder(l_strFolder);
                Directory.Delete(l_strDest, true);
            }
        }

        [Fact]
        public void ThrottlingSlotCoveringNowMakesTheSameBackupMarkedlySlower()
        {
            // The same three-mail INBOX backup is timed twice, first unthrottled and then with a
            // slot covering the whole day. The margin demands both 2.5 s more and more than twice
            // the plain time, so that slow machines don't pass by noise alone.
            TimeSpan l_tsPlain = TimedInboxBackup(false);
            TimeSpan l_tsThrottled = TimedInboxBackup(true);

            // three mails of about 180 bytes at 1 kbps: over four seconds
            Assert.True(l_tsThrottled > l_tsPlain + TimeSpan.FromSeconds(2.5) && l_tsThrottled.Ticks > 2 * l_tsPlain.Ticks,
                "plain " + l_tsPlain + ", throttled " + l_tsThrottled);
        }

        /// <summary>
        /// Runs one EML backup of INBOX in a fresh App and destination and returns how long it took
        /// from Start to completion.
        /// </summary>
        private static TimeSpan TimedInboxBackup(bool p_bThrottled)
        {
            string l_strDest = ReaderTests.NewDestination();
            try
            {
                using (App l_ObjApp = new App())
                {
                    l_ObjApp.LogIn();
                    if (p_bThrottled)
                        l_ObjApp.SetThrottling(10, 10);   // 10 % of 10 kbps
                    // The clock starts after login and throttling setup, so only the backup itself
                    // is timed.
                    DateTime l_DtStart = DateTime.Now;
                    l_ObjApp.StartBackup("rbEML", l_strDest, false, "INBOX");
                    l_ObjApp.WaitForCompletion();
                    Assert.Equal(3, EmlMessages(l_strDest).Length);
                    // Returning inside the using block still disposes the App before finally
                    // removes the destination.
                    return DateTime.Now - l_DtStart;
                }
            }
            finally
            {
                Directory.Delete(l_strDest, true);
            }
        }

        /// <summary>
        /// The main window with its Manager and Navigator, and what the Manager reports.
        /// </summary>
        private sealed class App : IDisposable
        {
            internal readonly SysfrmMainView Main = new SysfrmMainView("a", "b");
            internal readonly Manager Manager;
            internal readonly Navigator Navigator;
            internal readonly List<string> Statuses = new List<string>();
            /// <summary>
            /// Volatile because the Manager's event handlers can set these off the test thread,
            /// while WaitFor polls them on it.
            /// </summary>
            internal volatile bool Completed;
            /// <summary>
            /// Overwritten by each OnItemFound with the running total, not incremented here.
            /// </summary>
            internal volatile int Count;

            internal App()
            {
                // The window is shown and its message queue pumped once before its private fields
                // are read.
                Main.Show();
                Application.DoEvents();
                Manager = ScreenTests.Field<Manager>(Main, "m_ObjManager");
                Navigator = ScreenTests.Field<Navigator>(Main, "m_ObjNavigator");
                Manager.OnDownloadCompleted += () => Completed = true;
                Manager.OnItemFound += p => Count = ((EntryFound)p).m_iEntryCnt;
                // Statuses is locked because status events can arrive from the backup's threads
                // while the test reads the list.
                Manager.OnUpdateStatus += p => { lock (Statuses) Statuses.Add(p); };
            }

            /// <summary>
            /// Both properties read the field again on every access, so they follow whatever DTO or
            /// writer thread is current, for instance after a resume starts a new writer.
            /// </summary>
            internal ViewDTO Dto { get { return ScreenTests.Field<ViewDTO>(Navigator, "m_ObjViewDTO"); } }

            internal Thread WriterThread { get { return ScreenTests.Field<Thread>(Manager, "m_WriterThread"); } }

            /// <summary>The view the main window shows.</summary>
            internal T View<T>() where T : Control
            {
                // The current view is the child of pnlBody. This returns null when the shown view
                // is of another type, which the asserts rely on.
                return Main.Controls.Find("pnlBody", true)[0].Controls.OfType<T>().FirstOrDefault();
            }

            /// <summary>
            /// Logs in as the login screen's worker does, then goes on as it does: the history screen for a user with
            /// unfinished backups, otherwise the backup options screen with the folders.
            /// </summary>
            internal void LogIn()
            {
                Hashtable l_HTFolders = null;
                SysFrmLoginInfoPresenter l_ObjPresenter = ScreenTests.Field<SysFrmLoginInfoPresenter>(View<SysFrmLoginInfo>(), "m_ObjLoginInfoPresenter");
                l_ObjPresenter.OnFolderList += p => l_HTFolders = p;
                Dto.m_ObjSysFrmLoginInfoDTO.m_strPassword = "secret";   // as the Login button does
                // ValidateUser takes the worker by ref as an object, so it is declared as object
                // here.
                object l_ObjWorker = new BackgroundWorker();
                // Passing false for remember-me keeps the login out of the stored credentials that
                // other tests check.
                Assert.True(l_ObjPresenter.ValidateUser(USER, "secret", false, ref l_ObjWorker));
                // The folder list is handed over asynchronously through OnFolderList once the
                // mailbox has been read, so the test waits for it.
                Assert.True(ReaderTests.WaitFor(() => l_HTFolders != null, 30), "no folder list");
                // CheckRecentHistory returning false means no unfinished backup was shown, so the
                // options screen is loaded instead.
                if (!l_ObjPresenter.CheckRecentHistory(USER, Dto))
                    l_ObjPresenter.LoadBackupOptionView();
                // what the main window does with the folder list for the backup options screen
                ((SysFrmBackupOption)Navigator.LookUpInHashTable(ViewNames.SysFrmBackupOption)).LoadFolderList(l_HTFolders);
                // Lets the navigation and folder-list changes reach the screen before a test
                // drives it.
                Application.DoEvents();
            }

            /// <summary>
            /// Adds a throttling time slot covering the whole day on the Preferences screen, then goes back with OK.
            /// </summary>
            internal void SetThrottling(decimal p_decInternalBW, decimal p_decThrottleValue)
            {
                // The throttle value is a percentage of the internal bandwidth: (10, 10) gives 1
                // kbps and (20, 10) gives 2 kbps.
                Navigator.NavigateToView(ViewNames.SysFrmThrottlingOption, Manager);
                SysFrmThrottlingOption l_ObjView = View<SysFrmThrottlingOption>();
                Application.DoEvents();
                ScreenTests.Field<NumericUpDown>(l_ObjView, "nudInternalBW").Value = p_decInternalBW;
                // The slot runs from today's midnight to 23:59:59, so any moment of the test falls
                // inside it.
                ScreenTests.Field<DateTimePicker>(l_ObjView, "dtpFrom").Value = DateTime.Today;
                ScreenTests.Field<DateTimePicker>(l_ObjView, "dtpTo").Value = DateTime.Today.AddDays(1).AddSeconds(-1);
                ScreenTests.Field<NumericUpDown>(l_ObjView, "nudThrottleVal").Value = p_decThrottleValue;
                // Add records the slot, and OK applies it and returns to the previous screen.
                ScreenTests.Field<Button>(l_ObjView, "btnAdd").PerformClick();
                ScreenTests.Field<Button>(l_ObjView, "btnOk").PerformClick();
                Application.DoEvents();
            }

            /// <summary>
            /// Ticks Mails, the format and the folders on the backup options screen and clicks Start.
            /// </summary>
            internal void StartBackup(string p_strFormat, string p_strDest, bool p_bDeleteAfterDownload, params string[] p_Folders)
            {
                Navigator.NavigateToView(ViewNames.SysFrmBackupOption, Manager);   // the toolbar's Backup button
                SysFrmBackupOption l_ObjView = View<SysFrmBackupOption>();
                ScreenTests.Field<CheckBox>(l_ObjView, "chkMails").Checked = true;
                // The format is passed as the radio button's field name, such as rbMBOX or rbEML.
                ScreenTests.Field<RadioButton>(l_ObjView, p_strFormat).Checked = true;
                ScreenTests.Field<CheckBox>(l_ObjView, "chkDeleteAfterDownload").Checked = p_bDeleteAfterDownload;
                ScreenTests.Field<CheckBox>(l_ObjView, "chkApplyFilter").Checked = true;
                ScreenTests.Field<Control>(l_ObjView, "txtDestination").Text = p_strDest;
                List<TreeNode> l_LstNodes = ScreenTests.Field<List<TreeNode>>(l_ObjView, "m_LstFolderNodes");
                // Every requested folder must be in the tree. A missing one would otherwise just
                // be skipped, and the run would quietly back up less.
                Assert.Subset(new HashSet<string>(l_LstNodes.Select(n => ((Folder)n.Tag).m_objFolderID.m_strFolderID)), new HashSet<string>(p_Folders));
                // Everything is unticked first, so only the requested folders are backed up
                // whatever the screen had ticked before.
                l_LstNodes.ForEach(n => n.Checked = false);
                l_LstNodes.Where(n => p_Folders.Contains(((Folder)n.Tag).m_objFolderID.m_strFolderID)).ToList().ForEach(n => n.Checked = true);
                ScreenTests.Field<Button>(l_ObjView, "btnStart").PerformClick();
                // Start must have switched the body to the progress view.
                Assert.NotNull(View<SysFrmBackupProgress>());
            }

            /// <summary>Waits for the completed state and the end of the writer thread.</summary>
            internal void WaitForCompletion()
            {
                Assert.True(ReaderTests.WaitFor(() => Completed, 60), "not completed; written " + Count);
                // The writer thread can outlive the completed event. Joining it ensures its files
                // are released before the test reads or deletes them.
                Assert.True(WriterThread.Join(30000), "the writer thread did not end");
                Application.DoEvents();
            }

            public void Dispose()
            {
                Main.Close();
                Main.Dispose();
                // the login check's IMAP session (Chilkat stand-in) is never logged out: let it go before the next login
                GC.Collect();
                // Waiting for finalizers makes the collected session's cleanup happen now, not
                // during the next test's login.
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// A depth-first walk: each control comes before its own children, all the way down.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control p_Root)
        {
            return p_Root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>The EML files of a backup as "&lt;folder&gt;/&lt;subject&gt;", each checked against its subject.</summary>
        private static string[] EmlMessages(string p_strDest)
        {
            string l_strUserDir = Path.Combine(p_strDest, USER);
            return Directory.GetFiles(l_strUserDir, "*.eml", SearchOption.AllDirectories).Select(f =>
            {
                // Each file must be named after its message's subject.
                Assert.Equal(Path.GetFileNameWithoutExtension(f), MimeMessage.Load(f).Subject);
                // Strips the user directory and its separator (its length plus 1) and the
                // 4-character ".eml", leaving "<folder path>/<subject>".
                return f.Substring(l_strUserDir.Length + 1, f.Length - l_strUserDir.Length - 5);
            }).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        /// <summary>The messages of an MBOX backup (&lt;user&gt;.mbox\&lt;folder&gt;.mbox) as "&lt;folder&gt;/&lt;subject&gt;".</summary>
        private static string[] MboxMessages(string p_strDest)
        {
            string l_strMbox = Path.Combine(p_strDest, USER, USER + ".mbox");
            List<string> l_LstMessages = new List<string>();
            // Each folder is an <folder>.mbox file inside the <user>.mbox directory.
            foreach (string l_strFile in Directory.GetFiles(l_strMbox, "*.mbox", SearchOption.AllDirectories))
                using (FileStream l_ObjStream = File.OpenRead(l_strFile))
                {
                    MimeParser l_ObjParser = new MimeParser(l_ObjStream, MimeFormat.Mbox);
                    while (!l_ObjParser.IsEndOfStream)
                        l_LstMessages.Add(l_strFile.Substring(l_strMbox.Length + 1, l_strFile.Length - l_strMbox.Length - 6) + "/" + l_ObjParser.ParseMessage().Subject);
                }
            return l_LstMessages.OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        private static ImapClient Imap()
        {
            ImapClient l_ObjClient = new ImapClient();
            // Accepts whatever certificate the local server presents, since these connections only
            // reach the test server.
            l_ObjClient.ServerCertificateValidationCallback = (s, c, h, e) => true;
            l_ObjClient.Connect("127.0.0.1", 10993, SecureSocketOptions.SslOnConnect);
            l_ObjClient.Authenticate(USER, "secret");
            return l_ObjClient;
        }

        /// <summary>A new top-level folder holding mails "Scratch 0", "Scratch 1", ...</summary>
        private static string NewScratchFolder(int p_iMails)
        {
            // Eight hex characters of a new GUID make the name unique, so runs never share a
            // folder or meet a leftover one.
            string l_strName = "Scratch" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (ImapClient l_ObjClient = Imap())
            {
                // Created at the top of the first personal namespace. The true argument asks for a
                // folder that holds messages.
                IMailFolder l_ObjFolder = l_ObjClient.GetFolder(l_ObjClient.PersonalNamespaces[0]).Create(l_strName, true);
                for (int l_Index = 0; l_Index < p_iMails; l_Index++)
                {
                    MimeMessage l_ObjMessage = new MimeMessage();
                    l_ObjMessage.From.Add(new MailboxAddress("Alice", "alice@example.com"));
                    l_ObjMessage.To.Add(MailboxAddress.Parse(USER));
                    l_ObjMessage.Subject = "Scratch " + l_Index;
                    l_ObjMessage.Body = new TextPart("plain") { Text = "Scratch mail " + l_Index + "." };
                    // Appended as read, so the scratch mails differ from the seeded unread one
                    // only in their folder and text.
                    l_ObjFolder.Append(l_ObjMessage, MessageFlags.Seen);
                }
                l_ObjClient.Disconnect(true);
            }
            return l_strName;
        }

        private static int MessageCount(string p_strFolder)
        {
            using (ImapClient l_ObjClient = Imap())
            {
                IMailFolder l_ObjFolder = l_ObjClient.GetFolder(p_strFolder);
                // Opened read-only, so counting does not change any flags on the server.
                l_ObjFolder.Open(FolderAccess.ReadOnly);
                return l_ObjFolder.Count;
            }
        }

        private static void DeleteFolder(string p_strFolder)
        {
            using (ImapClient l_ObjClient = Imap())
                l_ObjClient.GetFolder(p_strFolder).Delete();
        }
    }
}
