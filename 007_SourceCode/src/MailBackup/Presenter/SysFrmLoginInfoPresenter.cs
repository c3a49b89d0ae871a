/*
 * Drives the mail-backup login form: it localizes the form's labels and links for the current
 * product and language, checks entered credentials, and on success reads the mailbox in the
 * background. The constructor subscribes to the Manager's OnFolderFound event, so each folder
 * reported while ReadUserMailBox runs is added to m_HTFolderID. When the BackgroundWorker
 * completes, that table is passed to OnFolderList subscribers. Remembered credentials are written
 * encrypted to a SQLite Login table and read back by GetUserNames or GetUserNamePass.
 * CheckRecentHistory uses m_SqlLiteDataBase, so one of those methods or a remember-me login must
 * have assigned it first.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Drawing;
using System.Windows.Forms;

using SYSLocalLibrary;

using MailBackup.Common;
using MailBackup.Model;
using MailBackup.View;

using TORTEZA.DalvoNix;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Net;
using System.Security.Cryptography;
using System.Threading;

namespace MailBackup.Presenter
{
    class SysFrmLoginInfoPresenter
    {
        #region Private Variables

        /// <summary>
        /// Screen navigation service, used to move to the backup-option or backup-history views and
        /// to refresh the main form's resources.
        /// </summary>
        private Navigator m_ObjNavigator = null;
        /// <summary>
        /// Mailbox manager that raises OnFolderFound and performs ReadUserMailBox; it is passed on
        /// to the next view when navigating.
        /// </summary>
        private Manager m_ObjManager = null;
        /// <summary>
        /// Shared view data: ValidateUser stores the user name in it and CheckRecentHistory stores
        /// history rows in it.
        /// </summary>
        private ViewDTO m_ObjViewDTO = null;
        private SysFrmLoginInfo m_ObjLoginInfoView = null;
        /// <summary>
        /// Folders keyed by their folder ID, filled by m_ObjManager_OnFolderFound; Hashtable.Add
        /// throws on a repeated ID, so the first folder with a given ID is kept and the repeat is
        /// only logged.
        /// </summary>
        private Hashtable m_HTFolderID;
        private const String CLASS_NAME = "SysFrmLoginInfoPresenter";
        /// <summary>
        /// Set by DomainMapper when the domain cannot be converted to ASCII; IsValidEmail resets it
        /// before each check and reads it after the replace.
        /// </summary>
        private bool invalid = false;
        private String m_TokenResponsePath = null;
        /// <summary>
        /// SQLite helper, assigned from SqlLiteDataBase.GetInstance() only by ValidateUser
        /// (remember-me path), GetUserNames and GetUserNamePass; it stays null until one of them
        /// runs.
        /// </summary>
        private SqlLiteDataBase m_SqlLiteDataBase = null;
        internal bool m_Proceed = false;
        /// <summary>
        /// Signature of the callback that receives the completed folder table.
        /// </summary>
        internal delegate void FolderList(Hashtable p_Obj);
        /// <summary>
        /// Raised once per background read, after the worker completes, with m_HTFolderID as its
        /// argument.
        /// </summary>
        internal event FolderList OnFolderList;
        internal ManualResetEvent m_ManResetEve = null;
        #endregion

        #region Constructors

        // This is initialized when this form activated first.
        /// <summary>
        /// Initializes Login Presenter Object
        /// </summary>
        /// <param name="p_ObjNavigator">Navigator Object</param>
        /// <param name="p_ObjManager">Manager Object</param>
        /// <param name="p_ObjLoginInfoView">LoginInfo UI Object</param>
        /// <param name="p_ObjViewDTO">ViewDTO Object</param>
        internal SysFrmLoginInfoPresenter(Navigator p_ObjNavigator, Manager p_ObjManager, SysFrmLoginInfo p_ObjLoginInfoView, ViewDTO p_ObjViewDTO)
        {
            m_ObjNavigator = p_ObjNavigator;
            m_ObjManager = p_ObjManager;
            m_ObjLoginInfoView = p_ObjLoginInfoView;
            m_ObjViewDTO = p_ObjViewDTO;
            // Created before RegisterManagerEvents so the handler always has a table to add to.
            m_HTFolderID = new Hashtable();
            // Gives the view data a fresh History record for the session.
            m_ObjViewDTO.m_ObjCurrentRecord = new History();
            // Must run before any ReadMailBox call, or folders found during the read would not be
            // collected.
            RegisterManagerEvents();

          
        }

        #endregion

        #region Methods

        /// <summary>
        /// Invoked when the Folder is processed
        /// </summary>
        /// <param name="p_ItemObj">Folder</param>
        private void m_ObjManager_OnFolderFound(Object p_ItemObj)
        {
            TORTEZA.DalvoNix.Folder l_objFolder = null;
            try
            {
                // A non-Folder argument makes this cast throw; the exception is logged and nothing
                // is added.
                l_objFolder = (TORTEZA.DalvoNix.Folder)p_ItemObj;
                m_HTFolderID.Add(l_objFolder.m_objFolderID, l_objFolder);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjManager_OnFolderFound", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjManager_OnFolderFound", ex.StackTrace);
            }
        }



       


        /// <summary>
        /// Called when the backgroundworker is completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void f_objBackWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                
                // Null when nobody has subscribed, so the event is raised only if there is a
                // handler. DoWork catches its own exceptions, so this runs after failed reads as
                // well and passes whatever folders were collected.
                if (OnFolderList != null)
                    OnFolderList(m_HTFolderID);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_objBackWorker_RunWorkerCompleted", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_objBackWorker_RunWorkerCompleted", ex.StackTrace);
            }
        }


        private void f_objBackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread; ReadMailBox logs its own failures, so this catch only
                // sees errors that escape it.
                ReadMailBox();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_objBackWorker_DoWork", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_objBackWorker_DoWork", ex.StackTrace);
            }
        }

        /// <summary>
        /// Binds Events defined in Manager class
        /// </summary>
        private void RegisterManagerEvents()
        {
            try
            {
                // Routes each folder the Manager reports to m_ObjManager_OnFolderFound.
                m_ObjManager.OnFolderFound += new Manager.FolderFound(m_ObjManager_OnFolderFound);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterManagerEvents", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterManagerEvents", ex.StackTrace);
            }

        }

        /// <summary>
        /// Reads mailbox folders and presents them to the user in view
        /// </summary>
        private void ReadMailBox()
        {

            try
            {
                // Uses the view data, whose user name ValidateUser set before starting the worker.
                m_ObjManager.ReadUserMailBox(m_ObjViewDTO);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReadMailBox", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReadMailBox", ex.StackTrace);
            }
        }
        #endregion
   
        #region View Methods

        /// <summary>
        /// Invoked when the login Info form is loaded first
        /// just to initialize the resources. 
        /// </summary>
        internal void InitializeResource()
        {
            try
            {
  
                // Resource lookup; every string below is fetched in AppSettings.AppLanguage.
                ClassResourceManager clsRes = Common.Common.GetResourceManager();

                // Picks the header title by product; a product not listed here leaves the header
                // text unchanged.
                if (Constants.ProductName == Product.GmailBackup)
                {
                    m_ObjLoginInfoView.Lbl_LoginHeaderText = clsRes.GetString("LOGIN_GMAIL_TITLE", AppSettings.AppLanguage);
                }
                else if (Constants.ProductName == Product.SingleUserGoogleApps)
                {
                    m_ObjLoginInfoView.Lbl_LoginHeaderText = clsRes.GetString("LOGIN_SINGLE_USER_GOOGLE_APPS_BACKUP_TITLE", AppSettings.AppLanguage);
                }
                else if (Constants.ProductName == Product.YahooBackup)
                {
                    m_ObjLoginInfoView.Lbl_LoginHeaderText = clsRes.GetString("LOGIN_YAHOO_TITLE", AppSettings.AppLanguage);
                }
                else if (Constants.ProductName == Product.HotMailBackup)
                {
                    m_ObjLoginInfoView.Lbl_LoginHeaderText = clsRes.GetString("LOGIN_HOTMAIL_TITLE", AppSettings.AppLanguage);
                }
                
                // These label texts are the same for all products and only depend on language.
                m_ObjLoginInfoView.Lbl_UserNameText = clsRes.GetString("LOGININFO_LBL_USERNAME", AppSettings.AppLanguage);
                m_ObjLoginInfoView.Lbl_PasswordText = clsRes.GetString("LOGININFO_LBL_PASSWORD", AppSettings.AppLanguage);
                m_ObjLoginInfoView.Ckb_RememberCredentialText = clsRes.GetString("LOGININFO_CKB_REMEMBERCREDENDIAL", AppSettings.AppLanguage);
                m_ObjLoginInfoView.BtnLoginText = clsRes.GetString("LOGIN_LOGIN_BTN_TEXT", AppSettings.AppLanguage);
                m_ObjLoginInfoView.LblSelectLanguage = clsRes.GetString("SELECT_LANGUAGE" , AppSettings.AppLanguage );
                m_ObjLoginInfoView.LblSingleUser = clsRes.GetString("MESSAGE_SINGLE_USER_GOOGLE_APPS", AppSettings.AppLanguage);
                // For the Yahoo product the apps link is shown and the auth link hidden; other
                // products keep the visibility set in the designer.
                if (Product.YahooBackup == Constants.ProductName)
                {
                    m_ObjLoginInfoView.lnkLbl_Apps.Visible = true;

                    m_ObjLoginInfoView.lnkLbl_auth.Visible = false;

                }
               
                // The language is lowercased, so "en-US" set by GetComboBoxText matches the
                // "en-us" case. Each case shows exactly one of the six language labels, sets the
                // link captions and places the links at pixel positions that differ by language
                // and product.
                switch (AppSettings.AppLanguage.ToLower())
                { 
                    case "de-de":

                        m_ObjLoginInfoView.labelX_EN.Visible = false;
                        m_ObjLoginInfoView.labelX_PT.Visible = false;
                        m_ObjLoginInfoView.labelX_Ger.Visible = true;
                        m_ObjLoginInfoView.labelX_Jp.Visible = false;
                        m_ObjLoginInfoView.labelX_Fr.Visible = false;
                        m_ObjLoginInfoView.labelX_Spanish.Visible = false;
                        m_ObjLoginInfoView.lnkLbl_auth.Text = "Klick hier";
                        m_ObjLoginInfoView.lnkLbl_Apps.Text = "Klick hier";
                        if (Product.YahooBackup == Constants.ProductName)
                        {
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(115, 64);
                           
                        }
                        else if (Product.GmailBackup == Constants.ProductName)
                        {
                            // Only for Gmail does the visible language label get the
                            // security-setting message; the Yahoo branch moves only the apps link.
                            m_ObjLoginInfoView.labelX_Ger.Text = clsRes.GetString("MSG_SECURITY_SETTING", AppSettings.AppLanguage);
                            m_ObjLoginInfoView.lnkLbl_auth.Location = new Point(287, 49);
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(355, 64);
                        }
                      
                        break;
                    // English layout; the link positions here differ from the other languages.
                    case "en-us":
                        m_ObjLoginInfoView.labelX_EN.Visible = true;
                        m_ObjLoginInfoView.labelX_PT.Visible = false;
                        m_ObjLoginInfoView.labelX_Ger.Visible = false;
                        m_ObjLoginInfoView.labelX_Jp.Visible = false;
                        m_ObjLoginInfoView.labelX_Fr.Visible = false;
                        m_ObjLoginInfoView.labelX_Spanish.Visible = false;
                        m_ObjLoginInfoView.lnkLbl_auth.Text = "Click here";
                        m_ObjLoginInfoView.lnkLbl_Apps.Text = "Click here";
                        if (Product.YahooBackup == Constants.ProductName)
                        {
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(469, 32);
                        }
                        else if (Product.GmailBackup == Constants.ProductName)
                        {
                            m_ObjLoginInfoView.labelX_EN.Text = clsRes.GetString("MSG_SECURITY_SETTING", AppSettings.AppLanguage);
                            m_ObjLoginInfoView.lnkLbl_auth.Location = new Point(223, 32);
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(247, 50);
                        }
                        break;

                    // French layout, same pattern as the German case with its own coordinates.
                    case "fr":
                        m_ObjLoginInfoView.labelX_EN.Visible = false;
                        m_ObjLoginInfoView.labelX_PT.Visible = false;
                        m_ObjLoginInfoView.labelX_Ger.Visible = false;
                        m_ObjLoginInfoView.labelX_Jp.Visible = false;
                        m_ObjLoginInfoView.labelX_Fr.Visible = true;
                        m_ObjLoginInfoView.labelX_Spanish.Visible = false;
                        m_ObjLoginInfoView.lnkLbl_auth.Text = "cliquez ici";
                        m_ObjLoginInfoView.lnkLbl_Apps.Text = "cliquez ici";
                        if (Product.YahooBackup == Constants.ProductName)
                        {
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(70, 64);
                        }
                        else if (Product.GmailBackup == Constants.ProductName)
                        {
                            m_ObjLoginInfoView.labelX_Fr.Text = clsRes.GetString("MSG_SECURITY_SETTING", AppSettings.AppLanguage);
                            m_ObjLoginInfoView.lnkLbl_auth.Location = new Point(265, 49);
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(350, 64);
                        }
                        break;

                    // Japanese layout; unlike the other cases, the link captions are set only
                    // inside the product branches, so other products keep their previous captions.
                    case "ja":
                        m_ObjLoginInfoView.labelX_EN.Visible = false;
                        m_ObjLoginInfoView.labelX_PT.Visible = false;
                        m_ObjLoginInfoView.labelX_Ger.Visible = false;
                        m_ObjLoginInfoView.labelX_Jp.Visible = true;
                        m_ObjLoginInfoView.labelX_Fr.Visible = false;
                        m_ObjLoginInfoView.labelX_Spanish.Visible = false;
                        if (Product.YahooBackup == Constants.ProductName)
                        {
                            // The Yahoo product uses a shorter Japanese caption than Gmail.
                            m_ObjLoginInfoView.lnkLbl_auth.Text = "クリック";
                            m_ObjLoginInfoView.lnkLbl_Apps.Text = "クリック";
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(460, 33); 
                        }
                        else if (Product.GmailBackup == Constants.ProductName)
                        {
                            m_ObjLoginInfoView.lnkLbl_auth.Text = "ここをクリック";
                            m_ObjLoginInfoView.lnkLbl_Apps.Text = "ここをクリック";
                            m_ObjLoginInfoView.labelX_Jp.Text = clsRes.GetString("MSG_SECURITY_SETTING", AppSettings.AppLanguage);
                            m_ObjLoginInfoView.lnkLbl_auth.Location = new Point(135, 32);
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(260, 50);
                        }
                        break;

                    // Portuguese layout, same pattern as the German case.
                    case "pt-pt":
                        m_ObjLoginInfoView.labelX_EN.Visible = false;
                        m_ObjLoginInfoView.labelX_PT.Visible = true;
                        m_ObjLoginInfoView.labelX_Ger.Visible = false;
                        m_ObjLoginInfoView.labelX_Jp.Visible = false;
                        m_ObjLoginInfoView.labelX_Fr.Visible = false;
                        m_ObjLoginInfoView.labelX_Spanish.Visible = false;
                        m_ObjLoginInfoView.lnkLbl_auth.Text = "Clique aqui";
                        m_ObjLoginInfoView.lnkLbl_Apps.Text = "Clique aqui";
                        if (Product.YahooBackup == Constants.ProductName) 
                        {
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(79, 65);
                        }
                        else if (Product.GmailBackup == Constants.ProductName)
                        {
                            m_ObjLoginInfoView.labelX_PT.Text = clsRes.GetString("MSG_SECURITY_SETTING", AppSettings.AppLanguage);
                            m_ObjLoginInfoView.lnkLbl_auth.Location = new Point(230, 49);
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(355, 64);
                        }
                        break;

                    // Spanish layout, same pattern as the German case.
                    case "es-es":
                        m_ObjLoginInfoView.labelX_EN.Visible = false;
                        m_ObjLoginInfoView.labelX_PT.Visible = false;
                        m_ObjLoginInfoView.labelX_Ger.Visible = false;
                        m_ObjLoginInfoView.labelX_Jp.Visible = false;
                        m_ObjLoginInfoView.labelX_Fr.Visible = false;
                        m_ObjLoginInfoView.labelX_Spanish.Visible = true;
                        m_ObjLoginInfoView.lnkLbl_auth.Text = "haga clic aquí";
                        m_ObjLoginInfoView.lnkLbl_Apps.Text = "haga clic aquí";
                        if (Product.YahooBackup == Constants.ProductName)
                        {

                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(105, 64);
                        }
                        else if (Product.GmailBackup == Constants.ProductName)
                        {
                            m_ObjLoginInfoView.labelX_Spanish.Text = clsRes.GetString("MSG_SECURITY_SETTING", AppSettings.AppLanguage);
                            m_ObjLoginInfoView.lnkLbl_auth.Location = new Point(270, 49);
                            m_ObjLoginInfoView.lnkLbl_Apps.Location = new Point(355, 64);
                        }
                        break;
                   // An unrecognized language changes no label visibility, captions or positions.
                   default:
                        break;
                }

                // Clears any earlier login error whenever resources are reloaded, including after
                // a language change.
                m_ObjLoginInfoView.lblInvalidCredentials.Text = "";
             
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "InitializeResource", ex);
            }
        }

        /// <summary>
        /// Once authentication is successfull, this navigates to folder list view.
        /// </summary>
        internal void LoadBackupOptionView()
        {
            try
            {
                // Hands the same Manager to the backup-option view so the mailbox session
                // continues there.
                m_ObjNavigator.NavigateToView(ViewNames.SysFrmBackupOption , m_ObjManager);

            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadBackupOptionView", ex);
            }
        }

        /// <summary>
        /// Invoked when validating the credentials, authenticate the 
        /// user with provided credentials and navigates to folder view
        /// on successful authentication.
        /// </summary>
        /// <param name="p_strUserName">Username for mailbox</param>
        /// <param name="p_strPassword">Password for mailbox</param>
        /// <returns>True for success</returns>
        internal bool ValidateUser(String p_strUserName, String p_strPassword ,bool p_RememberMe, ref Object p_BGWorker)
        {
            // The result only becomes true after IMAP authentication succeeds; every earlier check
            // returns false directly.
            bool l_bSuccess = false;
            bool bResult = false;
      
            try
            {
                
                // Checks run in order: empty input, spaces in the name, connectivity, domain
                // completion, product domain, then IMAP login. Each failure shows its own message
                // and returns false. A null user name makes ToString throw; that is caught below
                // and the method returns false.
                if (string.IsNullOrEmpty(p_strUserName.ToString()) || string.IsNullOrEmpty(p_strPassword))
                {
                    m_ObjLoginInfoView.ShowLoginError(Common.Common.MESSAGE_ENTER_CREDENTIALS);

                    return false;
                }
                // A user name containing any space, such as "john doe", is rejected before any
                // network access.
                if (p_strUserName.Contains(" "))
                { 
                    m_ObjLoginInfoView.ShowLoginError("Invalid user name.");
                    return false;
                }

                // Placed before domain handling so that going offline gives its own message and
                // not a login failure.
                if (!InternetConnectionCheck())
                {
                    m_ObjLoginInfoView.ShowLoginError(Common.Common.MESSAGE_NO_INTERNET_CONNECTION);
                    return false;
                }

                p_strUserName = DomainCheck(p_strUserName);
                // Stored before the product-domain check, so the view data holds the name even
                // when it is rejected below.
                m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName = p_strUserName;


                if (Product.YahooBackup == Constants.ProductName)
                {
                    if (!(p_strUserName.Contains("@yahoo.")) && !(p_strUserName.Contains("@yahoo.net")) && !(p_strUserName.Contains("@ymail.com")))
                    {
                        m_ObjLoginInfoView.ShowLoginError(Common.Common.MESSAGE_NOT_SUPPORTED_DOMAIN);
                        return false;
                    }
                }
                else if (Product.GmailBackup == Constants.ProductName)
                {
                        // For Gmail only names containing the one Gmail domain are accepted.
                        if (!(p_strUserName.Contains("@gmail.com")))
                        {
                            m_ObjLoginInfoView.ShowLoginError(Common.Common.MESSAGE_NOT_SUPPORTED_DOMAIN);

                            return false;
                        }
                }
                else if (Product.HotMailBackup == Constants.ProductName)
                {
                    // "@outlook" has no suffix, so any outlook.* domain passes.
                    if (!(p_strUserName.Contains("@live.com")) && !(p_strUserName.Contains("@hotmail.com")) && !(p_strUserName.Contains("@outlook")))
                    {
                        m_ObjLoginInfoView.ShowLoginError(Common.Common.MESSAGE_NOT_SUPPORTED_DOMAIN);
                        return false;
                    }
                }

                // Opens a separate IMAP connection only to verify the credentials; that connection
                // is closed again before the mailbox read starts.
                bResult = AutheticateSigleUserForBackUp(p_strUserName, p_strPassword);

                if (bResult == true)
                {
                    l_bSuccess = true;
                    #region Read Mailbox

                    // A new worker is created for each successful login, so IsBusy is always false
                    // here and the read always starts. ValidateUser returns true without waiting;
                    // the folders arrive later through OnFolderList.
                    BackgroundWorker f_objBackWorker = new BackgroundWorker();
                    f_objBackWorker.WorkerReportsProgress = true;
                    f_objBackWorker.WorkerSupportsCancellation = true;
                    f_objBackWorker.DoWork += new DoWorkEventHandler(f_objBackWorker_DoWork);
                    f_objBackWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(f_objBackWorker_RunWorkerCompleted);
                    if (!f_objBackWorker.IsBusy)
                    {
                        f_objBackWorker.RunWorkerAsync();
                    }
                    #endregion Read Mailbox

                    #region For Remembering Credentials

                    // Remember-me keeps a single saved login: the table is created if absent and
                    // all existing rows are deleted before the insert.
                    if (p_RememberMe == true)
                    {
                        m_SqlLiteDataBase = SqlLiteDataBase.GetInstance();
                        m_SqlLiteDataBase.ExecuteQuery(m_SqlLiteDataBase.m_CreateLoginTable, m_SqlLiteDataBase.m_oSQLiteConnection);
                        m_SqlLiteDataBase.ExecuteQuery(m_SqlLiteDataBase.m_DeleteFromLogin, m_SqlLiteDataBase.m_oSQLiteConnection);

                        // Both values are stored as StringCipher output, not as plain text;
                        // GetUserNamePass reads them back from the same table.
                        string myUserName = StringCipher.Encrypt(p_strUserName,"Password");
                        string myPwd = StringCipher.Encrypt(p_strPassword,"Password");

                        // Single quotes in the cipher text are doubled so each value stays inside
                        // its SQL string literal.
                        m_SqlLiteDataBase.ExecuteQuery("insert into Login(Username,Password) values('" + myUserName.Replace("'", "''") + "','" + myPwd.Replace("'", "''") + "')", m_SqlLiteDataBase.m_oSQLiteConnection);
                    }
                    #endregion For Remembering Credentials
                }
                else if(bResult == false )
                {
                    l_bSuccess = false;
                }
            }

            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ValidateUser", ex);

            }
            // The result is false after any exception, including failures that happen after
            // authentication succeeded.
            return l_bSuccess;
        }

        internal bool CheckRecentHistory(String p_Username ,ViewDTO p_ViewDto)
        {
            try
            {
                // Creates the History table if it is missing so the select below does not fail on
                // a new database.
                m_SqlLiteDataBase.ExecuteQuery(m_SqlLiteDataBase.m_CreateHistoryTable, m_SqlLiteDataBase.m_oSQLiteConnection);
                // The name is lowercased before matching, so only rows whose stored Username is
                // lowercase are found; quotes are doubled for the SQL literal.
                List<History> HistoryDto = m_SqlLiteDataBase.GetRecentHistory("select * from History where Username ='" + p_Username .ToLower().Replace("'", "''") + "'");

                // Navigates to the history view only when rows exist and returns true; otherwise
                // the method returns false so the caller can choose another view.
                if (HistoryDto.Count > 0)
                {
                    p_ViewDto.m_HistoryDto = HistoryDto;
                    m_ObjNavigator.NavigateToView(ViewNames.SysFrmBackupHistory, m_ObjManager);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Also reached when m_SqlLiteDataBase is still null, in which case the method
                // returns false.
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CheckRecentHistory", ex);
            }
            return false;
        }
          #endregion View Methods

        #region private methods


        /// <summary>
        ///  Append user name for backup purpose
        /// </summary>
        /// <param name="p_strUserName"></param>
        /// <returns></returns>
        private string DomainCheck(String p_strUserName)
        {
            try
            {
                // Only the absence of "@" is tested; a name such as "a@" is returned unchanged.
                if (!p_strUserName.Contains("@"))
                {
                    p_strUserName = p_strUserName + Constants.Domain;
                }
                else
                {
                   
                }

            }

            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DomainCheck", ex);
            }
            // On any exception the name is returned as it was passed in.
            return p_strUserName;
        }

        /// <summary>
        ///Check Internet Connectivity.
        /// </summary>
        /// <returns></returns>
        private bool InternetConnectionCheck()
        {
            IPHostEntry hst = null;

            try
            {
                // Connectivity is judged only by whether DNS can resolve the configured host; the
                // resolved entry itself is not examined.
                hst = System.Net.Dns.GetHostEntry(AppSettings.InternetCheckHost);
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "InternetConnectionCheck()", Ex);
                // Any resolution failure, such as an unknown host or no network, counts as
                // offline.
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Valid email checker
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        private string DomainMapper(Match match)
        {
            // Used as the Regex.Replace evaluator in IsValidEmail: group 1 is the "@" and group 2
            // is everything after it.
            IdnMapping idn = new IdnMapping();

            string domainName = match.Groups[2].Value;

            try
            {
                // Converts an internationalized domain to its ASCII form, for example "bücher.de"
                // becomes "xn--bcher-kva.de".
                domainName = idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
                // An unconvertible domain is flagged and returned unchanged; IsValidEmail then
                // rejects the address.
                invalid = true;
            }
            return match.Groups[1].Value + domainName;
        }

        /// <summary>
        /// Invalid email checker
        /// </summary>
        /// <param name="strIn">string</param>
        /// <returns></returns>
        public bool IsValidEmail(string strIn)
        {
            // Reset first because DomainMapper only ever sets the flag to true.
            invalid = false;
            if (String.IsNullOrEmpty(strIn))
                return false;

            // Use IdnMapping class to convert Unicode domain names.
            try
            {
                // "(.+)$" takes everything after the first "@" as the domain, so a later "@" stays
                // inside that text and fails the pattern below.
                strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper, RegexOptions.None);
            }
            catch
            {
                // Any exception during the domain conversion counts as an invalid address.
                return false;
            }

            if (invalid)
                return false;
            try
            {
                return Regex.IsMatch(strIn,
                    @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                    @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,24}))$",
                    RegexOptions.IgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Authenticate Single User
        /// </summary>
        /// <param name="Username">Username</param>
        /// <param name="Password">Password</param>
        /// <returns>True for Success</returns>
        public bool AutheticateSigleUserForBackUp(string Username, string Password)
        {
            // Starts false; it is set to true only if Connect succeeds and then stays true only if
            // Login succeeds.
            bool l_bIsValidEmail = false;
            bool l_bSuccess = false;
            Chilkat.Imap ObjImap = null;
            try
            {
                // A new IMAP object is created for each call and is always disconnected in the
                // finally block.
                ObjImap = new Chilkat.Imap();
                ObjImap.ClearSessionLog();
                // Implicit SSL on the port from AppSettings.PortNumber; Convert.ToInt32 throws on
                // a non-numeric setting, which the catch turns into false.
                ObjImap.Ssl = true;
                ObjImap.Port = Convert.ToInt32(AppSettings.PortNumber);
                // Peek mode keeps fetched messages from being marked as seen.
                ObjImap.PeekMode = true;
                ObjImap.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");
                String imapServerName = AppSettings.ImapServerName;
                // A failed connect shows the unable-to-connect message and not invalid
                // credentials.
                l_bSuccess = ObjImap.Connect(imapServerName);

                if (l_bSuccess == true)
                {
                    if ((Username != null) && (Password != null))
                    {
                        // The same format check used by IsValidEmail; it also resets and may set
                        // the invalid flag.
                        l_bIsValidEmail = IsValidEmail(Username);

                        if (l_bIsValidEmail == true)
                        {
                            l_bSuccess = false;
                            // The assignment stores the login result in l_bSuccess while it is
                            // tested.
                            if (l_bSuccess = ObjImap.Login(Username, Password))
                            {
                                return true;
                            }
                            else
                            {
                                // The server's last response is searched for a provider help-page
                                // reference, which leads to the less-secure-apps message instead
                                // of the invalid-credentials message.
                                if (ObjImap.LastResponse.Contains("http://support.google.com/mail/accounts/bin/answer.py?answer"))
                                {
                                    m_ObjLoginInfoView.ShowLoginError(Common.Common.NO_LESS_SECURE_APPS);
                                }
                                else
                                    m_ObjLoginInfoView.ShowLoginError(Common.Common.MESSAGE_INVALID_CREDENTIALS);
                                
                                return false;
                            }
                        }
                        else
                        {
                            // A badly formed address is reported as invalid credentials, without a
                            // separate format message.
                            m_ObjLoginInfoView.ShowLoginError(Common.Common.MESSAGE_INVALID_CREDENTIALS);
                           
                            return false;
                        }

                    }
                }
                else
                {
                    m_ObjLoginInfoView.ShowLoginError(Common.Common.MESSAGE_UNABLE_TO_CONNECT);
              
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AutheticateSigleUserForBackUp", ex);
                return false;
            }
            finally
            {
                // Runs after every return above, including the successful one, so no IMAP session
                // outlives this method.
                if (ObjImap != null)
                    ObjImap.Disconnect();
                ObjImap = null;
            }
            return l_bSuccess;
        }


        /// <summary>
        /// Gets the saved user names
        /// </summary>
        /// <returns></returns>
        internal List<String > GetUserNames()
        {
            List<string> l_HtUserNames = null;
            try
            {
                m_SqlLiteDataBase = SqlLiteDataBase.GetInstance();
                // The database is a file next to the executable.
                string m_dbpath = Path.GetDirectoryName(Application.ExecutablePath) + "\\SqlDataBase.db";
                bool bisfile = false;

                // Existence is checked before opening the connection, so if this call is what
                // creates the file, no query runs and null is returned.
                if (File.Exists(m_dbpath))
                {
                    bisfile = true;
                }
                SQLiteConnection m_oSQLiteConnection = m_SqlLiteDataBase.GetConnection(m_dbpath);
               
                // Opened even when the file did not exist; only the query depends on bisfile.
                m_SqlLiteDataBase.OpenConnection(m_oSQLiteConnection);
                if (bisfile)
                {
                    l_HtUserNames = m_SqlLiteDataBase.GetUserNames("select * from Login", m_oSQLiteConnection);
                }
               
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetDataTable", ex);
            }
            // Null when the file was absent or the lookup failed, so callers must handle null as
            // well as an empty list.
            return l_HtUserNames;
        }

        /// <summary>
        /// Gets the saved user names and passwords
        /// </summary>
        /// <returns></returns>
        internal List<String> GetUserNamePass()
        {
            List<string> l_HtUserNames = null;
            try
            {
                m_SqlLiteDataBase = SqlLiteDataBase.GetInstance();
                // Uses Constants.DatabasePath, not the executable-relative path that GetUserNames
                // uses.
                SQLiteConnection m_oSQLiteConnection = m_SqlLiteDataBase.GetConnection(Constants.DatabasePath);
                m_SqlLiteDataBase.OpenConnection(m_oSQLiteConnection);
                // Creates the Login table first so the select below works on a new database.
                m_SqlLiteDataBase.ExecuteQuery(m_SqlLiteDataBase.m_CreateLoginTable, m_oSQLiteConnection);
                l_HtUserNames = m_SqlLiteDataBase.GetUserNamePass("select * from Login");

            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetUserNamePass", ex);
            }
            // Null on any failure; otherwise the list produced by GetUserNamePass from the Login
            // rows.
            return l_HtUserNames;

        }

        #endregion

        #region LanguageFunctionalities


        /// <summary>
        /// Function to change the resource files and save the language setting
        /// </summary>
       internal void ChangeResourceFile()
        {
            try
            {
                // The order matters: the login form is relabeled first, then the main form, and
                // only then is the language saved.
                InitializeResource();
                m_ObjNavigator.ChangeMainFormResources();
                // Saves the language to settings so later runs start with the same choice.
                Settings.SetSettingValue("AppLanguage", AppSettings.AppLanguage);
           }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ChangeResourceFile", ex);
            }
        }

        /// <summary>
        /// Function to get the current language
        /// </summary>
        /// <returns></returns>
        internal string GetComboBoxText()
        {
            try
            {
                // Marker files in the assembly's folder set the language once at startup.
                String currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // The files are checked in a fixed order (en, gr, ja, pt, sp, fr); only the first
                // one found is used and then deleted, so it takes effect once and any others
                // remain for later runs.
                if (File.Exists(currentDir + "\\en.txt"))
                {
                    AppSettings.AppLanguage = "en-US";
                    File.Delete(currentDir + "\\en.txt");
                }
                else if (File.Exists(currentDir + "\\gr.txt"))
                {
                    AppSettings.AppLanguage = "de-de";
                    File.Delete(currentDir + "\\gr.txt");
                }
                else if (File.Exists(currentDir + "\\ja.txt"))
                {
                    AppSettings.AppLanguage = "ja";
                    File.Delete(currentDir + "\\ja.txt");
                }
                else if (File.Exists(currentDir + "\\pt.txt"))
                {
                    AppSettings.AppLanguage = "pt-pt";
                    File.Delete(currentDir + "\\pt.txt");
                }
                else if (File.Exists(currentDir + "\\sp.txt"))
                {
                    AppSettings.AppLanguage = "es-es";
                    File.Delete(currentDir + "\\sp.txt");
                }
                else if (File.Exists(currentDir + "\\fr.txt"))
                {
                    AppSettings.AppLanguage = "fr";
                    File.Delete(currentDir + "\\fr.txt");
                }



                // Maps the language code to the combo-box display name; "en-us" and any unknown
                // code have no case and fall through.
                switch (AppSettings.AppLanguage.ToLower())
                {
                    case "fr":
                        return "français";
                    case "de-de":
                        return "Deutsch";
                    case "ja":
                        return "日本の";
                    case "pt-pt":
                        return "português";
                    case "es-es":
                        return "español";
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME , "GetComboBoxText" , ex);
            }
            // Also returned after an exception, so the combo box always gets a display name.
            return "English" ;
          
        }
        
        #endregion
   }
}
