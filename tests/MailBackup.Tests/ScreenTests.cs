/*
 * Drives the real main window in-process, one screen per test, by clicking its toolbar items and
 * calling the login presenter as the login screen would, then reads the shown controls and the
 * Navigator's view DTO through reflection. The DTO is the state the screens share, so tests set
 * its fields to stand in for user input or a running backup. Events that the reader, writer and
 * login workers raise are fired from a fresh thread by RaiseOnWorker, and WaitFor polls until the
 * UI shows the result. Static flags such as Constants.IsExporting and Constants.ProductName are
 * set only around the step that needs them and reset afterwards. Database rows a test writes are
 * deleted in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Model;
using MailBackup.Presenter;
using MailBackup.View;
using TORTEZA.DalvoNix;
using Xunit;

namespace MailBackup.Tests
{
    /// <summary>
    /// One test per screen, reached from the main window as the program reaches it (toolbar, Navigator, login presenter),
    /// each checking what the screen shows from its presenter. No path that shows the modal alert is taken.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Logs in most tests and is the account part of every FolderID that NewFolder builds.
        /// </summary>
        private const string USER = "testuser@gmail.com";

        [Fact]
        public void ToolbarOpensEachScreenForTheLoggedInUserAndLogoutGoesBackToLogin()
        {
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                Application.DoEvents();
                Control l_ObjFirstLogin = Body(l_ObjMain);
                // Before any login, Backup, Preferences and Logout must all be disabled; one
                // enabled item fails the test.
                Assert.False(Button(l_ObjMain, "tsBtnBackup").Enabled || Button(l_ObjMain, "tsBtnPreferences").Enabled || Button(l_ObjMain, "tsBtnLogout").Enabled);

                LogIn(l_ObjMain, USER);
                Assert.Equal(USER, Button(l_ObjMain, "lblUserName").Text);
                SysFrmBackupOption l_ObjOptions = Assert.IsType<SysFrmBackupOption>(Body(l_ObjMain));
                Assert.IsType<SysFrmThrottlingOption>(Click(l_ObjMain, "tsBtnPreferences"));
                Assert.IsType<AboutUs>(Click(l_ObjMain, "tsBtnAboutUs"));
                // Home must return the same backup options instance shown after login, not a new
                // one.
                Assert.Same(l_ObjOptions, Click(l_ObjMain, "tsBtnHome"));

                Assert.IsType<SysFrmLoginInfo>(Click(l_ObjMain, "tsBtnLogout"));
                // Logout builds a new login screen rather than reusing the first one, and clears
                // the user label.
                Assert.NotSame(l_ObjFirstLogin, Body(l_ObjMain));
                Assert.Equal(string.Empty, Button(l_ObjMain, "lblUserName").Text);
                Assert.False(Button(l_ObjMain, "tsBtnBackup").Enabled || Button(l_ObjMain, "tsBtnLogout").Enabled);

                // a second login at the server in this window, its folder list in before the login screen opens the backup options
                bool l_bListed = false;
                // The flag is set from whatever thread the Navigator raises the folder list on,
                // which is why the next steps poll for it.
                Field<Navigator>(l_ObjMain, "m_ObjNavigator").OnFolderListFound += l => l_bListed = true;
                object l_ObjWorker = null;
                // ValidateUser is given the password both as an argument and in the login DTO, as
                // the login screen fills both.
                Dto(l_ObjMain).m_ObjSysFrmLoginInfoDTO.m_strPassword = "secret";
                Assert.True(Field<SysFrmLoginInfoPresenter>(Body(l_ObjMain), "m_ObjLoginInfoPresenter").ValidateUser(USER, "secret", false, ref l_ObjWorker));
                // Waits for the folder list with a limit of 30; only after it arrives does LogIn
                // open the options, so the tree is built from that list.
                Assert.True(ReaderTests.WaitFor(() => l_bListed, 30), "no folder list");
                LogIn(l_ObjMain, USER);
                // Only the two top-level folders are root nodes; nested folders sit under their
                // parent.
                Assert.Equal(new[] { "INBOX", "[Gmail]" }, Field<TreeView>(Body(l_ObjMain), "tvFolders").Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void BackupOptionsShowsTheFolderTreeAndItsPresenterNamesAMissingDestinationOrFolder()
        {
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                LogIn(l_ObjMain, USER);
                SysFrmBackupOption l_ObjView = (SysFrmBackupOption)Body(l_ObjMain);
                // Captions come from the same resource set as the program, so a changed resource
                // string changes the expected text too.
                Assert.Equal(StartTests.Strings.GetString("BACKUPFORM_FORMAT_WITHOUTPST"), Field<Control>(l_ObjView, "rbPST2").Text);
                Assert.Equal(StartTests.Strings.GetString("BACKUPFORM_START"), Field<Control>(l_ObjView, "btnStart").Text);

                // the folder list arrives on a worker thread, as the login presenter's reading worker raises it
                Folder[] l_Folders = { NewFolder("INBOX", "INBOX", null), NewFolder("[Gmail]", "[Gmail]", null), NewFolder("[Gmail]/Sent Mail", "Sent Mail", "[Gmail]") };
                // The Hashtable is keyed by FolderID, as the event's handlers receive it.
                Hashtable l_HTFolders = new Hashtable();
                foreach (Folder l_ObjFolder in l_Folders)
                    l_HTFolders.Add(l_ObjFolder.m_objFolderID, l_ObjFolder);
                RaiseOnWorker(Field<Navigator>(l_ObjMain, "m_ObjNavigator"), "OnFolderListFound", l_HTFolders);
                TreeView l_ObjTree = Field<TreeView>(l_ObjView, "tvFolders");
                // Three folders give two root nodes, because "[Gmail]/Sent Mail" names "[Gmail]"
                // as its parent ID and is placed under it.
                Assert.True(ReaderTests.WaitFor(() => l_ObjTree.Nodes.Count == 2, 10), "no folder tree");
                Assert.Equal(new[] { "INBOX", "[Gmail]" }, l_ObjTree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Sent Mail", l_ObjTree.Nodes[1].Nodes.Cast<TreeNode>().Single().Text);
                // New folders arrive checked; the first root and the nested child are both
                // checked.
                Assert.True(l_ObjTree.Nodes[0].Checked && l_ObjTree.Nodes[1].Nodes[0].Checked);

                // what Start validates, through the view's presenter (a failed validation shows the modal alert on Start)
                SysFrmBackupOptionPresenter l_ObjPresenter = Field<SysFrmBackupOptionPresenter>(l_ObjView, "m_ObjBackupOptionPresenter");
                ViewDTO.SysFrmBackupOptionDTO l_ObjOption = Dto(l_ObjMain).m_ObjSysFrmBackupOptionDTO;
                // Setting mail selection and the filter flag leaves only the destination and the
                // folder list to fail validation.
                l_ObjOption.m_bisEmailSelect = l_ObjOption.m_bIsApplyFilter = true;
                l_ObjOption.m_LstSelectedFolders = l_Folders.ToList();
                l_ObjOption.m_strDestPath = "";
                // An empty destination is reported first and flagged as an option error.
                AssertValidation(l_ObjPresenter, "MESSAGE_DESTINATION_PATH_NOT_SELECTED", true);
                l_ObjOption.m_strDestPath = Path.GetTempPath();
                l_ObjOption.m_LstSelectedFolders = new List<Folder>();
                // With a destination but no folders, the folder message comes back and the
                // option-error flag stays false.
                AssertValidation(l_ObjPresenter, "MESSAGE_SELECT_ATLEAST_ONE_FOLDER", false);
                l_ObjOption.m_LstSelectedFolders = l_Folders.ToList();
                // With both set, validation passes with an empty message.
                AssertValidation(l_ObjPresenter, null, false);
            }
        }

        [Fact]
        public void ProgressScreenShowsTheManagersFolderCountRateDestinationAndStatusFromWorkerThreads()
        {
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                LogIn(l_ObjMain, USER);
                ViewDTO l_ObjDto = Dto(l_ObjMain);
                // A start one minute back gives the rate a known divisor.
                l_ObjDto.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime = DateTime.Now.AddMinutes(-1);
                l_ObjDto.m_ObjCurrentRecord.DestinationPath = "/backups";
                // Two mails counted before the progress screen opens, so only later mails count
                // towards the rate.
                l_ObjDto.m_ObjCurrentRecord.EmailCount = 2;   // already exported by the resumed backup
                Constants.IsExporting = true;
                // Constants.IsExporting is true only around this click, so other screens in later
                // tests do not see an export in progress.
                Control l_ObjShown = Click(l_ObjMain, "tsBtnBackup");   // during an export Backup shows the progress
                Constants.IsExporting = false;
                SysFrmBackupProgress l_ObjView = Assert.IsType<SysFrmBackupProgress>(l_ObjShown);
                Assert.Equal(StartTests.Strings.GetString("BACKUPPROGRESS_COUNT"), Field<Control>(l_ObjView, "lblCounts").Text);
                Assert.Equal(StartTests.Strings.GetString("PROGRESS_PAUSE_TEXT"), Field<Control>(l_ObjView, "btnPause").Text);
                Assert.Equal(StartTests.Strings.GetString("FOLDERVIEW_LBL_STATUS") + "     |     " + StartTests.Strings.GetString("FOLDERVIEW_LBL_STATUS_CONNECTED_VALUE"), Field<Control>(l_ObjView, "lblStatus").Text);
                // The count starts from the record's EmailCount.
                Assert.Equal("2", Field<Control>(l_ObjView, "lblCountValue").Text);

                Manager l_ObjManager = Field<Manager>(l_ObjMain, "m_ObjManager");
                RaiseOnWorker(l_ObjManager, "OnCurrentFolder", "INBOX");
                // An EntryFound of 5 sets the count label, the grid's second cell and the record's
                // EmailCount to 5.
                RaiseOnWorker(l_ObjManager, "OnItemFound", new EntryFound(5, DOWNLOAD_TYPE.EMAIL, USER));
                RaiseOnWorker(l_ObjManager, "eUpdateDestPath", "/backups/" + USER);
                RaiseOnWorker(l_ObjManager, "OnUpdateStatus", "Downloading");
                // The status update is raised last, so once it shows the earlier updates have been
                // polled past too.
                Assert.True(ReaderTests.WaitFor(() => Field<Control>(l_ObjView, "lblStatus").Text == "Downloading", 10), "status not shown");
                Assert.Equal("INBOX", Field<Control>(l_ObjView, "lblCurrentFolderValue").Text);
                Assert.Equal("/backups/" + USER, Field<Control>(l_ObjView, "lblDestinationPathValue").Text);
                Assert.Equal("5", Field<Control>(l_ObjView, "lblCountValue").Text);
                Assert.Equal(5, Field<DataGridView>(l_ObjView, "dgvItems").Rows[0].Cells[1].Value);
                Assert.Equal(5, l_ObjDto.m_ObjCurrentRecord.EmailCount);
                // Three new mails (5 minus 2) over just over a minute gives slightly under 3, e.g.
                // 3 / 1.02 = 2.94, hence the range 2.9 to 3.
                Assert.InRange(decimal.Parse(Field<Control>(l_ObjView, "lblRateValue").Text), 2.9m, 3m);   // 3 new mails in a minute
            }
        }

        [Fact]
        public void ThrottlingAddsValidSlotsToGridAndTableIgnoresAZeroValueAndDeletesFromBoth()
        {
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                LogIn(l_ObjMain, USER);
                SysFrmThrottlingOption l_ObjView = Assert.IsType<SysFrmThrottlingOption>(Click(l_ObjMain, "tsBtnPreferences"));
                Assert.Equal(StartTests.Strings.GetString("THROTTLEOPTION_BTN_ADD"), Field<Control>(l_ObjView, "btnAdd").Text);
                Assert.Equal(StartTests.Strings.GetString("THROTTLEOPTION_DGV_FROMCOL"), l_ObjView.dgvSummary.Columns[0].HeaderText);

                // Each slot is from-hour, to-hour, throttle value; the third, with value 0, must
                // be neither shown nor stored.
                foreach (int[] l_Slot in new[] { new[] { 10, 11, 30 }, new[] { 12, 13, 40 }, new[] { 14, 15, 0 } })
                {
                    Field<DateTimePicker>(l_ObjView, "dtpFrom").Value = DateTime.Today.AddHours(l_Slot[0]);
                    Field<DateTimePicker>(l_ObjView, "dtpTo").Value = DateTime.Today.AddHours(l_Slot[1]);
                    // Setting Text, not Value, leaves the number unparsed in the box, as typing
                    // does, so Add has to read it from the text.
                    Field<NumericUpDown>(l_ObjView, "nudThrottleVal").Text = l_Slot[2].ToString();   // as typing leaves it
                    Field<Button>(l_ObjView, "btnAdd").PerformClick();
                }
                DataTable l_DTSlots = Dto(l_ObjMain).m_ObjSysFrmThrottlingDTO.m_DTObjTimeSlot;
                // Each grid row is joined as from, to and value, e.g. "10:00:00 11:00:00 30"; only
                // the two nonzero slots appear.
                Assert.Equal(new[] { "10:00:00 11:00:00 30", "12:00:00 13:00:00 40" }, l_ObjView.dgvSummary.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
                // The DTO's table holds the same two slots, with ThrottleVal as decimal.
                Assert.Equal(new[] { 30m, 40m }, l_DTSlots.Rows.Cast<DataRow>().Select(r => (decimal)r["ThrottleVal"]));

                l_ObjView.dgvSummary.ClearSelection();
                // Only the first row is selected, so Delete removes the 10:00 slot from both grid
                // and table.
                l_ObjView.dgvSummary.Rows[0].Selected = true;
                Field<Button>(l_ObjView, "btnDelete").PerformClick();
                Assert.Equal("12:00:00", l_ObjView.dgvSummary.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                // The table stores FromTime as a full DateTime for today, while the grid shows
                // only the time.
                Assert.Equal(DateTime.Today.AddHours(12), (DateTime)l_DTSlots.Rows.Cast<DataRow>().Single()["FromTime"]);

                Field<NumericUpDown>(l_ObjView, "nudInternalBW").Text = "500";
                // OK keeps the internal bandwidth in the DTO and returns to the backup options
                // screen.
                Field<Button>(l_ObjView, "btnOk").PerformClick();
                Assert.IsType<SysFrmBackupOption>(Body(l_ObjMain));
                Assert.Equal(500m, Dto(l_ObjMain).m_ObjSysFrmThrottlingDTO.m_decInternalBW);
            }
        }

        [Fact]
        public void AboutShowsItsTextsFromTheResourcesAndTheProductsLinks()
        {
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                Application.DoEvents();
                AboutUs l_ObjView = Assert.IsType<AboutUs>(Click(l_ObjMain, "tsBtnAboutUs"));
                // Pairs of control name and resource key; each control's trimmed text must equal
                // its resource string.
                string[,] l_Texts = { { "lblAboutUs", "ABOUTUS_LABLEL_ABOUTUS" }, { "lnkLblBlog", "ABOUTUS_BLOG_LINK" }, { "lnkLblFaqs", "ABOUTUS_FAQ_LINK" },
                    { "lnkLblSupport", "ABOUTUS_LABLE_SUPPORT_MAIL_ID" }, { "lblWarningContent", "ABOUT_LABEL_WARNING" }, { "lblCopyRights", "ABOUTUS_COPYRIGHT" }, { "lnkLblPrinovex", "ABOUTUS_PRINOVEX_LINK" } };
                for (int l_Index = 0; l_Index < l_Texts.GetLength(0); l_Index++)
                    Assert.Equal(StartTests.Strings.GetString(l_Texts[l_Index, 1]), StartTests.Find<Control>(l_ObjView, l_Texts[l_Index, 0]).Text.Trim());
                // The name label joins product title and version with one space.
                Assert.Equal(AppSettings.ProductTitle + " " + AppSettings.VersionSequence, StartTests.Find<Control>(l_ObjView, "lblAppName").Text);
                Assert.Equal(AppSettings.ProductWebsite, StartTests.Find<Control>(l_ObjView, "lnkLblAppName").Text);
            }

            // the single-user Google Apps edition links its site too
            using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
            {
                l_ObjMain.Show();
                Application.DoEvents();
                // The edition is switched only for this second window and restored in finally, so
                // a failed assertion cannot leave it switched for later tests.
                Constants.ProductName = Product.SingleUserGoogleApps;
                try
                {
                    Assert.Equal(AppSettings.ProductWebsite, StartTests.Find<Control>(Click(l_ObjMain, "tsBtnAboutUs"), "lnkLblAppName").Text);
                }
                finally
                {
                    Constants.ProductName = Product.GmailBackup;
                }
            }
        }

        [Fact]
        public void HistoryListsTheUnfinishedBackupSavedWhenTheWindowClosedWithItsPercentageAndResume()
        {
            // A user of its own lets the finally block delete exactly the rows this test saved.
            const string HISTORY_USER = "screens-history@gmail.com";
            // A fixed start time lets the history row be compared exactly after its round trip
            // through text.
            DateTime l_DtStart = new DateTime(2001, 2, 3, 4, 5, 6);
            string l_strDest = Path.Combine(Path.GetTempPath(), "mb-screens-history");
            try
            {
                using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
                {
                    l_ObjMain.Show();
                    LogIn(l_ObjMain, HISTORY_USER);
                    History l_ObjRecord = Dto(l_ObjMain).m_ObjCurrentRecord;
                    // The record is filled by hand because Start, which normally fills it, is not
                    // clicked here.
                    l_ObjRecord.UserName = HISTORY_USER;   // as Start fills it
                    l_ObjRecord.DestinationPath = l_strDest;
                    l_ObjRecord.Percentage = 40;
                    Dto(l_ObjMain).m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime = l_DtStart;
                    // Closing the window saves the unfinished record for this user.
                    l_ObjMain.Close();   // SaveRecentHisoryDetails
                }

                using (SysfrmMainView l_ObjMain = new SysfrmMainView("a", "b"))
                {
                    l_ObjMain.Show();
                    Application.DoEvents();
                    Dto(l_ObjMain).m_ObjSysFrmLoginInfoDTO.m_strUserName = HISTORY_USER;
                    // In a new window, the saved record makes CheckRecentHistory return true and
                    // show the history screen instead of the options.
                    Assert.True(Field<SysFrmLoginInfoPresenter>(Body(l_ObjMain), "m_ObjLoginInfoPresenter").CheckRecentHistory(HISTORY_USER, Dto(l_ObjMain)));
                    SysFrmBackupHistory l_ObjView = Assert.IsType<SysFrmBackupHistory>(Body(l_ObjMain));
                    Application.DoEvents();
                    TableLayoutPanel l_ObjTable = Field<TableLayoutPanel>(l_ObjView, "tableHistory");
                    // Row 0 holds headings; the record is in row 1, column 0 the destination and
                    // column 1 the start time.
                    Assert.Equal(l_strDest, l_ObjTable.GetControlFromPosition(0, 1).Text);
                    // The start time is parsed back with Convert.ToDateTime, so its shown text
                    // must survive that round trip.
                    Assert.Equal(l_DtStart, Convert.ToDateTime(l_ObjTable.GetControlFromPosition(1, 1).Text));   // as Resume reads it back
                    SysFrmProgress l_ObjRow = StartTests.Find<SysFrmProgress>(l_ObjTable, "SysFrmProgress");
                    // The percentage is shown as the number, a space and a percent sign.
                    Assert.Equal("40 %", StartTests.Find<Control>(l_ObjRow, "lblPercentage").Text);
                    Assert.True(StartTests.Find<Control>(l_ObjRow, "btnResume").Visible);
                }

                // a statement that SQLite refuses is not reported as done
                SqlLiteDataBase l_ObjDb = SqlLiteDataBase.GetInstance();
                // ExecuteQuery returns false when SQLite rejects the statement, here for a table
                // that does not exist.
                Assert.False(l_ObjDb.ExecuteQuery("insert into NoSuchTable values(1)", l_ObjDb.m_oSQLiteConnection));
            }
            finally
            {
                SqlLiteDataBase l_ObjDb = SqlLiteDataBase.GetInstance();
                // Runs even when an assertion failed, so a later run starts with no history for
                // this user.
                l_ObjDb.ExecuteQuery("delete from History where Username='" + HISTORY_USER + "'", l_ObjDb.m_oSQLiteConnection);
            }
        }

        /// <summary>
        /// Goes on as the login screen does after a successful login without history (the Login button's reset of the
        /// export state, the user name in the DTO, the history check, then the backup options screen), without contacting the server.
        /// </summary>
        private static void LogIn(SysfrmMainView p_ObjMain, string p_strUser)
        {
            // Lets the window finish showing before the presenter is reached through it.
            Application.DoEvents();
            // Clears both flags as the Login button does, so a backup state left by another test
            // cannot change which screen opens.
            Constants.IsExporting = Constants.IsComplete = false;
            Dto(p_ObjMain).m_ObjSysFrmLoginInfoDTO.m_strUserName = p_strUser;
            SysFrmLoginInfoPresenter l_ObjPresenter = Field<SysFrmLoginInfoPresenter>(Body(p_ObjMain), "m_ObjLoginInfoPresenter");
            // This user must have no saved history; otherwise the history screen would open
            // instead of the options.
            Assert.False(l_ObjPresenter.CheckRecentHistory(p_strUser, Dto(p_ObjMain)));
            l_ObjPresenter.LoadBackupOptionView();
            Application.DoEvents();
        }

        /// <summary>
        /// Checks one validation outcome: a null key means validation passes with an empty message,
        /// otherwise it fails with that key's resource text.
        /// </summary>
        private static void AssertValidation(SysFrmBackupOptionPresenter p_ObjPresenter, string p_strKey, bool p_bIsOptionError)
        {
            string l_strMessage;
            // Starts false, so a validation that never sets the flag is read as no option error.
            bool l_bIsOptionError = false;
            Assert.Equal(p_strKey == null, p_ObjPresenter.ValidateAllFields(out l_strMessage, ref l_bIsOptionError));
            Assert.Equal(p_strKey == null ? "" : StartTests.Strings.GetString(p_strKey), l_strMessage);
            Assert.Equal(p_bIsOptionError, l_bIsOptionError);
        }

        /// <summary>
        /// The parent ID is the plain ID string of another folder, which is how the tree nests
        /// "Sent Mail" under "[Gmail]".
        /// </summary>
        private static Folder NewFolder(string p_strID, string p_strName, string p_strParentID) =>
            new Folder { m_objFolderID = new FolderID("r", USER, p_strID), m_strFolderName = p_strName, m_parentFolderID = p_strParentID };

        /// <summary>A toolbar item of the main window.</summary>
        private static ToolStripItem Button(SysfrmMainView p_ObjMain, string p_strName)
        {
            // Searches items of every ToolStrip on the main window; First throws if no item has
            // the name, failing the test at once.
            return p_ObjMain.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == p_strName);
        }

        /// <summary>Clicks a toolbar button and returns the view the main window then shows.</summary>
        private static Control Click(SysfrmMainView p_ObjMain, string p_strName)
        {
            Button(p_ObjMain, p_strName).PerformClick();
            // Processes the messages the click queued, so the new view is in the body panel before
            // it is read.
            Application.DoEvents();
            return Body(p_ObjMain);
        }

        /// <summary>
        /// Single throws unless the body panel holds exactly one control, which the tests read as
        /// the shown screen.
        /// </summary>
        private static Control Body(SysfrmMainView p_ObjMain) => p_ObjMain.Controls.Find("pnlBody", true)[0].Controls.Cast<Control>().Single();

        /// <summary>
        /// The Navigator's view DTO is the state the screens and presenters read and write, so
        /// tests set fields here instead of typing into controls.
        /// </summary>
        private static ViewDTO Dto(SysfrmMainView p_ObjMain) => Field<ViewDTO>(Field<Navigator>(p_ObjMain, "m_ObjNavigator"), "m_ObjViewDTO");

        /// <summary>
        /// Looks up an instance field by name, public or not, on the object's runtime type; a wrong
        /// name gives a null FieldInfo and GetValue then throws.
        /// </summary>
        internal static T Field<T>(object p_Obj, string p_strName) =>
            (T)p_Obj.GetType().GetField(p_strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(p_Obj);

        /// <summary>Raises an event of the object on a worker thread, as the reader, writer and login workers do.</summary>
        private static void RaiseOnWorker(object p_Obj, string p_strEvent, params object[] p_Args)
        {
            // For a field-like event the backing delegate field has the event's name;
            // DynamicInvoke calls every handler on this new thread.
            Thread l_ObjWorker = new Thread(() => Field<Delegate>(p_Obj, p_strEvent).DynamicInvoke(p_Args));
            l_ObjWorker.Start();
            // Join returns once the handlers have returned; the tests still poll for what reaches
            // the controls.
            l_ObjWorker.Join();
        }
    }
}
