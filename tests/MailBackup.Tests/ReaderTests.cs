/*
 * Exercises the login presenter and the Manager directly against the local IMAP test server,
 * without a whole run in the main window. LogIn reads the app settings as start-up does, validates
 * through SysFrmLoginInfoPresenter and waits for its folder list. StartBackup fills the backup
 * options DTO and the current history record, then runs Manager.ScanFolderList on a background
 * thread. EndBackup sets the completion flags that end the writer thread, joins the backup's
 * thread and removes the destination. NewDestination and WaitFor are shared with BackupFlowTests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Model;
using MailBackup.Presenter;
using MailBackup.View;
using MimeKit;
using TORTEZA.DalvoNix;
using Xunit;

namespace MailBackup.Tests
{
    /// <summary>
    /// Login and reading the mailbox over IMAP against the local test server (stubs/imap), and a backup in EML.
    /// </summary>
    public class ReaderTests
    {
        private const string USER = "testuser@gmail.com";

        [Fact]
        public void LoginScreenShowsItsMessageForEmptyFieldSpacedAddressAndWrongPassword()
        {
            // Each row holds a user name, a password and the resource key of the expected message.
            // For the address containing a space, the key is null and the literal "Invalid user
            // name." is expected instead.
            string[,] l_Cases = { { "", "secret", "MESSAGE_ENTER_CREDENTIALS" }, { "test user@gmail.com", "secret", null }, { USER, "wrong", "MESSAGE_INVALID_CREDENTIALS" } };
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                Application.DoEvents();
                Control l_ObjLogin = StartTests.Find<Control>(l_ObjMain, "btnLogin");
                Control l_ObjMessage = StartTests.Find<Control>(l_ObjMain, "lblInvalidCredentials");
                for (int l_Index = 0; l_Index < l_Cases.GetLength(0); l_Index++)
                {
                    StartTests.Find<Control>(l_ObjMain, "txtUserName").Text = l_Cases[l_Index, 0];
                    StartTests.Find<Control>(l_ObjMain, "txtPassword").Text = l_Cases[l_Index, 1];
                    ((Button)l_ObjLogin).PerformClick();
                    // The login check runs on a worker, so the test polls until the message shows
                    // and the button is enabled again.
                    Assert.True(WaitFor(() => l_ObjMessage.Visible && l_ObjLogin.Enabled, 30), "no message for " + l_Cases[l_Index, 0]);
                    Assert.Equal(l_Cases[l_Index, 2] == null ? "Invalid user name." : StartTests.Strings.GetString(l_Cases[l_Index, 2]), l_ObjMessage.Text);
                }
            }
        }

        [Fact]
        public void RightPasswordListsTheAccountsFoldersAndRemembersTheCredentials()
        {
            // Fetched before logging in so that finally can clear the stored login, which would
            // otherwise fill in every later login screen.
            SqlLiteDataBase l_ObjDb = SqlLiteDataBase.GetInstance();
            try
            {
                // Logs in with remember-me, which stores the credentials that the next window's
                // login screen reads.
                Hashtable l_HTFolders = LogIn(new Manager(), new ViewDTO(), true);

                string[] l_Names = l_HTFolders.Values.Cast<Folder>().Select(f => f.m_objFolderID.m_strFolderID).ToArray();
                Assert.Contains("INBOX", l_Names);
                Assert.Contains("[Gmail]/Sent Mail", l_Names);
                Assert.Contains("[Gmail]/Trash", l_Names);

                // Remember me: the next start's login screen is filled in
                using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
                {
                    l_ObjMain.Show();
                    Application.DoEvents();
                    Assert.Equal(USER, StartTests.Find<Control>(l_ObjMain, "txtUserName").Text);
                    Assert.Equal("secret", StartTests.Find<Control>(l_ObjMain, "txtPassword").Text);
                    Assert.True(StartTests.Find<CheckBox>(l_ObjMain, "ckbRememberCred").Checked);
                }
            }
            finally
            {
                l_ObjDb.ExecuteQuery(l_ObjDb.m_DeleteFromLogin, l_ObjDb.m_oSQLiteConnection);
            }
        }

        [Fact]
        public void EmlBackupOfTwoFoldersWritesEachMessageUnderDestinationUserFolder()
        {
            Manager l_ObjManager = new Manager();
            ViewDTO l_ObjViewDTO = new ViewDTO();
            Hashtable l_HTFolders = LogIn(l_ObjManager, l_ObjViewDTO, false);
            // Follows the running total from OnItemFound, which the wait below compares with the
            // five seeded mails.
            int l_iCount = 0;
            l_ObjManager.OnItemFound += e => l_iCount = ((EntryFound)e).m_iEntryCnt;
            string l_strDest = NewDestination();
            // The folders are picked by display name, so "Sent Mail" matches the folder whose full
            // ID is "[Gmail]/Sent Mail".
            Thread l_ObjWorker = StartBackup(l_ObjManager, l_ObjViewDTO, l_HTFolders.Values.Cast<Folder>().Where(f => f.m_strFolderName == "INBOX" || f.m_strFolderName == "Sent Mail"), l_strDest);
            try
            {
                string l_strUserDir = Path.Combine(l_strDest, USER);
                // The user directory may not exist yet when polling starts, so a missing directory
                // counts as no files.
                Func<string[]> l_Emls = () => Directory.Exists(l_strUserDir) ? Directory.GetFiles(l_strUserDir, "*.eml", SearchOption.AllDirectories) : new string[0];
                // Waits for both the reported count and the files on disk to reach five.
                Assert.True(WaitFor(() => l_iCount == 5 && l_Emls().Length == 5, 60), "count " + l_iCount + ", files: " + string.Join(", ", l_Emls()));

                Assert.Equal(new[] { "INBOX/Inbox one", "INBOX/Inbox three unread", "INBOX/Inbox two", "[Gmail]/Sent Mail/Sent one", "[Gmail]/Sent Mail/Sent two" },
                    l_Emls().Select(f => f.Substring(l_strUserDir.Length + 1, f.Length - l_strUserDir.Length - 5)).OrderBy(f => f, StringComparer.Ordinal));
                foreach (string l_strEml in l_Emls())
                {
                    // The raw file must begin with this exact header line and its CRLF, not merely
                    // parse as a message.
                    Assert.StartsWith("From: Alice <alice@example.com>\r\n", File.ReadAllText(l_strEml));
                    MimeMessage l_ObjMessage = MimeMessage.Load(l_strEml);
                    Assert.Equal(Path.GetFileNameWithoutExtension(l_strEml), l_ObjMessage.Subject);
                    // The expected body number is taken from the fifth character of the
                    // Message-ID, so each body is checked against its own message's header.
                    Assert.Equal("Hello, this is mail " + l_ObjMessage.MessageId.Substring(4, 1) + ".", l_ObjMessage.TextBody.TrimEnd());
                }
            }
            finally
            {
                EndBackup(l_ObjWorker, l_strDest);
            }
        }

        [Fact]
        public void BackupEndsWithoutMailsWhenTheServerRefusesTheReadersLogin()
        {
            Manager l_ObjManager = new Manager();
            ViewDTO l_ObjViewDTO = new ViewDTO();
            // Reads the app settings as start-up does, with no view.
            new SysFrmMainViewPresenter(null, new Navigator(), l_ObjManager).ReadAppSetting();
            l_ObjViewDTO.m_ObjCurrentRecord = new History();
            l_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName = USER;
            l_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strPassword = "changed";   // the password no longer valid when the mailbox is read
            // The mailbox is read with the changed password, so the reader's own login is refused.
            l_ObjManager.ReadUserMailBox(l_ObjViewDTO);
            string l_strDest = NewDestination();
            // Built by hand, since no login produced a folder list here.
            Thread l_ObjWorker = StartBackup(l_ObjManager, l_ObjViewDTO, new[] { new Folder { m_objFolderID = new FolderID("r", USER, "INBOX"), m_strFolderName = "INBOX" } }, l_strDest);
            try
            {
                // ReadingManager retries a folder for as long as the reader reports no error code
                Assert.True(l_ObjWorker.Join(60000), "the backup did not end");
                // No file at all may appear in the destination, not even an empty folder file.
                Assert.Empty(Directory.GetFiles(l_strDest, "*", SearchOption.AllDirectories));
            }
            finally
            {
                // IsPause is only raised when the backup is stuck, and it is reset afterwards so
                // later tests do not start paused.
                if (l_ObjWorker.IsAlive)
                    Constants.IsPause = true;   // ends ReadingManager's retry loop
                EndBackup(l_ObjWorker, l_strDest);
                Constants.IsPause = false;
            }
        }

        /// <summary>
        /// Fills the DTO as the backup options screen's Start does for an EML backup of the folders and runs the backup
        /// (Manager.ScanFolderList) on a worker thread as its presenter does.
        /// </summary>
        private static Thread StartBackup(Manager p_ObjManager, ViewDTO p_ObjViewDTO, IEnumerable<Folder> p_Folders, string p_strDest)
        {
            ViewDTO.SysFrmBackupOptionDTO l_ObjOption = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO;
            // One chained assignment ticks mails, EML format and apply filter.
            l_ObjOption.m_bisEmailSelect = l_ObjOption.m_bisRBEML = l_ObjOption.m_bIsApplyFilter = true;
            l_ObjOption.m_strDestPath = p_strDest;
            l_ObjOption.m_LstSelectedFolders = p_Folders.ToList();
            History l_ObjRecord = p_ObjViewDTO.m_ObjCurrentRecord;
            l_ObjRecord.UserName = p_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName;
            l_ObjRecord.DestinationPath = p_strDest;
            l_ObjRecord.ExportType = 0;
            l_ObjRecord.IsEmailSelect = true;
            // A background thread, so a backup that never ends cannot keep the test process alive.
            Thread l_ObjWorker = new Thread(() => p_ObjManager.ScanFolderList(l_ObjOption.m_LstSelectedFolders, p_ObjViewDTO)) { IsBackground = true };
            l_ObjWorker.Start();
            return l_ObjWorker;
        }

        /// <summary>
        /// Sets what a completed backup leaves (Manager.DownloadComplete), which ends the writer thread, and removes the destination.
        /// </summary>
        private static void EndBackup(Thread p_ObjWorker, string p_strDest)
        {
            Constants.IsComplete = true;
            Constants.IsExporting = false;
            // The join result is not checked. The destination is deleted whether or not the thread
            // ended.
            p_ObjWorker.Join(30000);
            Directory.Delete(p_strDest, true);
        }

        internal static string NewDestination()
        {
            // A new "mb-<guid>" directory under the temp path, created here and returned as a full
            // path.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mb-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// Logs in with the right password as the login screen does (its worker calls ValidateUser) and returns the folder list
        /// the presenter hands on when the mailbox is read.
        /// </summary>
        private static Hashtable LogIn(Manager p_ObjManager, ViewDTO p_ObjViewDTO, bool p_bRememberMe)
        {
            Hashtable l_HTFolders = null;
            Navigator l_ObjNavigator = new Navigator();
            new SysFrmMainViewPresenter(null, l_ObjNavigator, p_ObjManager).ReadAppSetting();   // as the program's start does
            // The view is disposed once the folder list has arrived. The DTO and Manager passed in
            // keep the login state.
            using (SysFrmLoginInfo l_ObjView = new SysFrmLoginInfo(l_ObjNavigator, p_ObjViewDTO, p_ObjManager))
            {
                SysFrmLoginInfoPresenter l_ObjPresenter = new SysFrmLoginInfoPresenter(l_ObjNavigator, p_ObjManager, l_ObjView, p_ObjViewDTO);
                l_ObjPresenter.OnFolderList += p => l_HTFolders = p;
                p_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strPassword = "secret";
                object l_ObjWorker = new BackgroundWorker();
                Assert.True(l_ObjPresenter.ValidateUser(USER, "secret", p_bRememberMe, ref l_ObjWorker));
                Assert.True(WaitFor(() => l_HTFolders != null, 30), "no folder list");
            }
            return l_HTFolders;
        }

        internal static bool WaitFor(Func<bool> p_Condition, int p_iSeconds)
        {
            DateTime l_DtEnd = DateTime.Now.AddSeconds(p_iSeconds);
            // Pumps the message queue every 50 ms, so work posted to the UI thread and the form's
            // events run while the test waits.
            while (!p_Condition() && DateTime.Now < l_DtEnd)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // The condition is checked once more after the deadline, so a change in the last
            // interval still counts.
            return p_Condition();
        }
    }
}
