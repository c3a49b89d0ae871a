using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Presenter;
using MailBackup.View;

namespace MailBackup
{
    /// <summary>
    /// Main window: a toolbar above the panel that hosts the view the Navigator hands over.
    /// </summary>
    public partial class SysfrmMainView : Form
    {
        #region Private Member Variables
        private const string CLASS_NAME = "SysfrmMainView";
        private Manager m_ObjManager = null;
        private Navigator m_ObjNavigator = null;
        private SysFrmMainViewPresenter m_ObjMainViewPresenter = null;
        private Hashtable m_HTPendingFolderList = null;
        #endregion

        #region Properties
        internal string ToolStripBtnAboutUsText { set { tsBtnAboutUs.Text = value; } }
        internal string ToolStripBtnBackupText { set { tsBtnBackup.Text = value; } }
        internal string ToolStripBtnBuyText { set { tsBtnActivate.Text = value; } }
        internal string ToolStripBtnHelpText { set { tsBtnHelp.Text = value; } }
        internal string ToolStripBtnLogoutText { set { tsBtnLogout.Text = value; } }
        internal string ToolStripBtnPrefText { set { tsBtnPreferences.Text = value; } }
        internal string ToolStripBtnSupportText { set { tsBtnSupport.Text = value; } }
        internal string ToolStripBtnHomeText { set { tsBtnHome.Text = value; } }
        internal string ToolStripBuyText { set { tsBtnBuy.Text = value; } }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the Manager, the Navigator and the presenter, reads the settings and resources and shows the login screen.
        /// </summary>
        /// <param name="strFilePath">first command line argument</param>
        /// <param name="password">second command line argument</param>
        public SysfrmMainView(string strFilePath, string password)
        {
            // Controls must exist before the presenter and the handlers below use them.
            InitializeComponent();
            try
            {
                m_ObjManager = new Manager();
                m_ObjNavigator = new Navigator();
                m_ObjMainViewPresenter = new SysFrmMainViewPresenter(this, m_ObjNavigator, m_ObjManager);
                m_ObjMainViewPresenter.ReadAppSetting();
                m_ObjMainViewPresenter.Init();
                m_ObjMainViewPresenter.ReadResources();
                this.Text = AppSettings.ProductTitle;
                lblUserName.ForeColor = Constants.ThemeColor;
                // Handlers are attached before the first NavigateToView so nothing it raises is
                // missed.
                m_ObjNavigator.OnUpdateUI += m_ObjNavigator_OnUpdateUI;
                m_ObjNavigator.OnUpdateUserName += m_ObjNavigator_OnUpdateUserName;
                m_ObjNavigator.OnFolderListFound += m_ObjNavigator_OnFolderListFound;
                // A language change re-reads every toolbar caption.
                m_ObjNavigator.OnChangeResourceFile += m_ObjMainViewPresenter.ReadResources;
                m_ObjNavigator.NavigateToView(ViewNames.SysFrmLoginInfo, m_ObjManager);
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the form still opens, possibly with an empty
                // panel.
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "SysfrmMainView", ex);
            }
        }
        #endregion

        #region Navigator Event Handlers
        /// <summary>
        /// Hosts the view handed over by the Navigator.
        /// </summary>
        private void m_ObjNavigator_OnUpdateUI(ViewNames p_View, object p_ObjView)
        {
            try
            {
                // A view that is not a Control throws here and is logged, leaving the old view in
                // place.
                Control l_ObjView = (Control)p_ObjView;
                l_ObjView.Dock = DockStyle.Fill;
                // Clear does not dispose the old view, so one kept by the Navigator can be shown
                // again.
                pnlBody.Controls.Clear();
                pnlBody.Controls.Add(l_ObjView);
                // A folder list that arrived before this view existed is delivered once, then
                // dropped.
                if (m_HTPendingFolderList != null && l_ObjView is SysFrmBackupOption)
                {
                    ((SysFrmBackupOption)l_ObjView).LoadFolderList(m_HTPendingFolderList);
                    m_HTPendingFolderList = null;
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjNavigator_OnUpdateUI", ex);
            }
        }

        /// <summary>
        /// Shows the logged in user and enables the toolbar buttons that need a login.
        /// </summary>
        private void m_ObjNavigator_OnUpdateUserName(string p_UserName)
        {
            lblUserName.Text = p_UserName;
            // These buttons start disabled in the designer until a user logs in.
            tsBtnHome.Enabled = tsBtnBackup.Enabled = tsBtnPreferences.Enabled = tsBtnLogout.Enabled = true;
        }

        /// <summary>
        /// Hands the folder list (raised on a worker thread) to the backup options view on the UI thread,
        /// or keeps it for that view when the login screen has not opened it yet.
        /// </summary>
        private void m_ObjNavigator_OnFolderListFound(Hashtable p_HTFolderList)
        {
            try
            {
                // Marshals to the UI thread, so m_HTPendingFolderList is only touched there and
                // needs no lock. BeginInvoke throws before the window handle exists; that is
                // logged and the list is lost.
                BeginInvoke((MethodInvoker)delegate
                {
                    SysFrmBackupOption l_ObjBackupOption = m_ObjNavigator.LookUpInHashTable(ViewNames.SysFrmBackupOption) as SysFrmBackupOption;
                    if (l_ObjBackupOption != null)
                        l_ObjBackupOption.LoadFolderList(p_HTFolderList);
                    else
                        m_HTPendingFolderList = p_HTFolderList;
                });
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjNavigator_OnFolderListFound", ex);
            }
        }
        #endregion

        #region Toolbar Event Handlers
        private void tsBtnBackup_Click(object sender, EventArgs e)
        {
            m_ObjNavigator.NavigateToView(ViewNames.SysFrmBackupOption, m_ObjManager);
        }

        private void tsBtnPreferences_Click(object sender, EventArgs e)
        {
            m_ObjMainViewPresenter.LoadThrottlingView();
        }

        private void tsBtnAboutUs_Click(object sender, EventArgs e)
        {
            m_ObjMainViewPresenter.LoadAboutUsView();
        }

        /// <summary>
        /// Opens the help, support or buy web site with the shell's URL handler.
        /// </summary>
        private void tsBtnWebsite_Click(object sender, EventArgs e)
        {
            try
            {
                // Any sender other than Help or Support opens the buy site.
                if (sender == tsBtnHelp)
                    Process.Start(AppSettings.HelpWebsite);
                else if (sender == tsBtnSupport)
                    Process.Start(AppSettings.SupportWebsite);
                else
                    Process.Start(AppSettings.BuyWebsite);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "tsBtnWebsite_Click", ex);
            }
        }

        /// <summary>
        /// Opens the activation dialog (its constructor shows it modally).
        /// </summary>
        private void tsBtnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                new LicenseModule.MainClass();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "tsBtnActivate_Click", ex);
            }
        }

        /// <summary>
        /// Logs out (asking first while a backup runs) and goes back to the login screen.
        /// </summary>
        private void tsBtnLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt appears only while exporting. Answering No leaves the session
                // untouched.
                if (m_ObjNavigator.CheckIsExporting() && DialogResult.Yes != Messages.ShowAlert(AppSettings.ProductTitle,
                    "A backup is in progress. Do you want to stop it and logout?", Messages.Choice.YESNO, Messages.IconType.QUESTION))
                    return;
                // The flag is set before the history is saved, in the same order as on close.
                Constants.IsLogOut = true;
                m_ObjMainViewPresenter.SaveRecentHisoryDetails();
                m_ObjManager.ResetUserQueue();
                m_ObjNavigator.ResetAllUserControls();
                lblUserName.Text = string.Empty;
                // Returns the buttons to their logged-out state from the designer.
                tsBtnHome.Enabled = tsBtnBackup.Enabled = tsBtnPreferences.Enabled = tsBtnLogout.Enabled = false;
                m_ObjNavigator.NavigateToView(ViewNames.SysFrmLoginInfo, m_ObjManager);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "tsBtnLogout_Click", ex);
            }
        }
        #endregion

        #region Form Event Handlers
        /// <summary>
        /// Stores an unfinished backup in the history before the window closes.
        /// </summary>
        private void SysfrmMainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is never cancelled, even during a backup; the history is only saved.
            Constants.IsLogOut = true;
            m_ObjMainViewPresenter.SaveRecentHisoryDetails();
        }
        #endregion
    }
}
