/*
 * Runs the login panel of the mail backup application: it brands the panel for the configured
 * product, fills in a saved or remembered username, and checks credentials off the UI thread. A
 * login click, or Enter anywhere in the panel, hands the trimmed username, password and remember
 * flag to a reused BackgroundWorker, whose DoWork calls the presenter's ValidateUser. While that
 * runs, the presenter sends progress codes that this view answers with dialogs and a
 * ManualResetEvent handshake. On success the username is saved and the presenter chooses the next
 * view; on failure the button and the Enter handling are restored. Picking a language maps the
 * combo index to a culture name in AppSettings and asks the presenter to reload resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Presenter;
using MailBackup.Properties;
using MailBackup.Model;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using System.Security;
using System.Net.NetworkInformation;
using System.Reflection;


namespace MailBackup.View
{
    public partial class SysFrmLoginInfo : UserControl
    {
        /// <summary>
        /// Signature of OnFolderListFound; carries the folder table that the presenter's
        /// OnFolderList event delivers.
        /// </summary>
        internal delegate void FolderList(Hashtable p_HTFolderList);

        /// <summary>
        /// Signature of the OnChangeLanguage event; the argument is a resource name.
        /// </summary>
        internal delegate void ChangeLanguage(string p_ResourceName);

        #region -> Private Member Variable Declarations
        /// <summary>
        /// Class name passed to every LogError call in this control, so log entries show where they
        /// came from.
        /// </summary>
        private const string CLASS_NAME = "SysFrmLoginInfo"; 
        /// <summary>
        /// Shared view DTO; login writes the password into its login section, and on success the
        /// username is read back from that same section.
        /// </summary>
        private ViewDTO m_ObjViewDTO = null;
        /// <summary>
        /// Built in the constructor with this view, so the presenter can call back into it, for
        /// example through ShowLoginError.
        /// </summary>
        private SysFrmLoginInfoPresenter m_ObjLoginInfoPresenter = null;
        /// <summary>
        /// Enter-key gate: HandleKeyPress starts a login only while this is 0 and sets it to 1;
        /// only the failed-login path of RunWorkerCompleted puts it back to 0.
        /// </summary>
        private int count = 0;
        private Object m_LockObject = new Object();
        private bool m_IsCancle = false;
        /// <summary>
        /// Created on the first login click and reused on every later attempt, which is why its
        /// handlers are detached before being attached again.
        /// </summary>
        private BackgroundWorker m_BgWorker = null;
        #endregion        

        #region -> Events Declarations
        /// <summary>
        /// Raised by m_ObjLoginInfoPresenter_OnFolderList, which passes the presenter's folder
        /// table on to whoever subscribed to this control.
        /// </summary>
        internal event FolderList OnFolderListFound;
        internal event ChangeLanguage OnChangeLanguage;
        #region Property [Lbl_LoginHeaderText]
        /// <summary>
        /// Write-only; each of these text properties only sets the caption of one control, and
        /// nothing here reads them back.
        /// </summary>
        internal string Lbl_LoginHeaderText
        {
            set
            {
                lblLoginHeader.Text = value;
            }
        }
        #endregion

        #region Property [Lbl_UserNameText]
        internal string Lbl_UserNameText
        {
            set
            {
                lblUserName.Text = value;
            }
        }
        #endregion

        #region Property [Lbl_PasswordText]
        internal string Lbl_PasswordText
        {
            set
            {
                lblPassword.Text = value;
            }
        }
        #endregion

        #region Property [Ckb_RememberCredentialText]
        internal string Ckb_RememberCredentialText
        {
            set
            {
                ckbRememberCred.Text = value;
            }
        }
        #endregion

        #region Property [BtnLoginText]
        internal string BtnLoginText
        {
            set
            {
                btnLogin.Text = value;
            }
        }
        #endregion

        /// <summary>
        /// Write-only setter for the caption beside the language combo box.
        /// </summary>
        internal string LblSelectLanguage
        {
            set
            {
                lblSelectLanguage.Text =  value;
            }
        }

        /// <summary>
        /// Write-only setter for the link text under the login button; Load overwrites it for the
        /// Gmail product.
        /// </summary>
        internal string LblSingleUser
        {
            set
            {
                lblSingleUser.Text = value;
            }
        }

        #endregion

        #region -> Constructor
        /// <summary>
        /// Constructor[using perameteres - create instance of Presenter]
        /// </summary>
        internal SysFrmLoginInfo(Navigator p_ObjNavigator, ViewDTO p_ObjViewDTO, Manager p_ObjMang)
        {
            // The controls are created first, so they exist before the presenter is given this
            // view.
            InitializeComponent();            

            m_ObjViewDTO = p_ObjViewDTO;
            // The presenter receives the navigator, manager, this view and the shared DTO.
            m_ObjLoginInfoPresenter = new SysFrmLoginInfoPresenter(p_ObjNavigator, p_ObjMang, this, p_ObjViewDTO);
            // Subscribes to the presenter's folder-list event so found folders are passed on
            // through OnFolderListFound.
            RegisterLoginInfoPresEvents();
        }


        #endregion

        #region -> Events Handling


        #region SysFrmLoginInfo_Load() Event

        /// <summary>
        /// Event to implement UI changes
        /// </summary>
        /// <param name="p_SenderObj">i_sender</param>
        /// <param name="p_EArgs">Events Arguments</param>
        private void SysFrmLoginInfo_Load(object p_SenderObj, EventArgs p_EventArgs)
        {
            // Any failure during setup is logged and the panel stays in its designer state; the
            // finally block always resumes layout.
            try
            {
                this.SuspendLayout();
                // Shows the presenter's current language name in the combo before
                // InitializeResource applies the resource texts.
                comboBoxSelectLang.Text = m_ObjLoginInfoPresenter.GetComboBoxText();
                m_ObjLoginInfoPresenter.InitializeResource();
                
                // Branding by product: Gmail shows the domain suffix and its own link text, and
                // Hotmail and Yahoo swap the button, side image and spinner. Any other product
                // keeps the designer images.
                if (Constants.ProductName == Product.GmailBackup)
                {
                    lblDomainName.Text = "@gmail.com";
                    lblDomainName.Visible = true;
                    lblSingleUser.Text = Common.Common.MESSAGE_SINGLE_USER_GOOGLE_APPS;
                }
                else if (Constants.ProductName == Product.HotMailBackup)
                {
                    btnLogin.BackgroundImage = Resources.LoginBtnHotMail;
                    picbGoogleImage.BackgroundImage = Resources.Hotmail_Icons;
                    pcBoxLoginProgress.Image = Resources.ajax_loaderHot;
                }
                else if (Constants.ProductName == Product.YahooBackup)
                {
                    btnLogin.BackgroundImage = Resources.LoginBtnYahoo;
                    picbGoogleImage.BackgroundImage = Resources.Login_Screen___Yahoo_Backup;
                    pcBoxLoginProgress.Image = Resources.ajax_loaderYahoo;
                }

                // Placed after the branching because the Gmail branch does not set the button
                // image; this gives both Gmail and single-user Google Apps the Gmail button.
                if (Constants.ProductName == Product.SingleUserGoogleApps || Constants.ProductName == Product.GmailBackup)
                {
                    btnLogin.BackgroundImage = Resources.LoginBtnGmail;
                }

                // A stored username locks the username box and hides the domain suffix, so a later
                // login stays with the same account.
                AppSettings.Username = Settings.GetSettingValue("Username");
                if (!string.IsNullOrEmpty(AppSettings.Username))
                {
                    txtUserName.Text = AppSettings.Username;
                    txtUserName.Enabled = false;
                    lblDomainName.Visible = false;
                }

                // Remembered credentials are applied after the stored username, so when both exist
                // the decrypted remembered username replaces it. Fewer than two entries, or null,
                // leaves the fields as they are.
                List<string> _credentialslist = m_ObjLoginInfoPresenter.GetUserNamePass(); 
                if (_credentialslist != null && _credentialslist.Count >= 2)
                {
                    txtUserName.Text = StringCipher.Decrypt(_credentialslist[0],"Password");
                    txtPassword.Text = StringCipher.Decrypt(_credentialslist[1],"Password");
                    ckbRememberCred.Checked = true;
                }
                // Wires HandleKeyPress into this control and every child so Enter can start a
                // login from any field.
                AssignHandler(this);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "SysFrmLoginInfo_Load", ex);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

       #endregion

        #region btnLogin_Click() Event

        /// <summary>
        /// Event To Invoke Presenter to Login Website with User Name & Password
        /// </summary>
        /// <param name="p_SenderObj">i_sender</param>
        /// <param name="p_EArgs">Events Arguments</param>
        private void btnLogin_Click(object p_SenderObj, EventArgs p_EventArgs)
        {
            // Disables the button first, because RunWorkerAsync throws if the reused worker is
            // still busy, and a second click could otherwise reach it.
            string strErrorMessage = string.Empty;
            try
            {
                btnLogin.Enabled = false;
                txtPassword.Focus();
                // Clears the global export and completion flags so a new session starts from a
                // clean state.
                Constants.IsExporting = false;
                Constants.IsComplete = false;
                lblInvalidCredentials.Visible = false;

                // Only the password is copied into the DTO here; the username reaches the
                // presenter through the worker argument.
                m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strPassword = txtPassword.Text;                
                if (m_BgWorker == null)
                    m_BgWorker = new BackgroundWorker();
                m_BgWorker.WorkerSupportsCancellation = true;
                m_BgWorker.WorkerReportsProgress = true;
                // Handlers are removed and then added because the worker is reused; removing a
                // delegate that was never added does nothing, so each event keeps exactly one
                // subscription, which fires once per attempt.
                m_BgWorker.DoWork -= new DoWorkEventHandler(f_BgWorker_DoWork);
                m_BgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(f_BgWorker_RunWorkerCompleted);
                m_BgWorker.ProgressChanged -= new ProgressChangedEventHandler(f_BgWorker_ProgressChanged);
                m_BgWorker.ProgressChanged += new ProgressChangedEventHandler(f_BgWorker_ProgressChanged);
                m_BgWorker.DoWork += new DoWorkEventHandler(f_BgWorker_DoWork);
                m_BgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(f_BgWorker_RunWorkerCompleted);

                // Field values are captured here on the UI thread; DoWork unpacks them by
                // position: 0 username, 1 password, 2 remember flag.
                m_BgWorker.RunWorkerAsync(new object[] { txtUserName.Text.Trim(), txtPassword.Text, ckbRememberCred.Checked });
                
                pcBoxLoginProgress.Visible = true;
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "btnLogin_Click", ex);
            }            
        }

        #endregion

        #region f_BgWorker_ProgressChanged() Event

        /// <summary>
        /// Event To Report the Progress of Reading Folder & Mail List
        /// </summary>
        /// <param name="sender">Object [Background Worker Object]</param>
        /// <param name="e">Progression changed arguments</param>
        private void f_BgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. Progress codes: 0 shows the spinner; 1 asks the user to
            // confirm authentication; 2 reports that authentication was cancelled.
            try
            {
                if (e.ProgressPercentage == 0)
                {
                    pcBoxLoginProgress.Visible = true;
                }
                else if (e.ProgressPercentage == 1)
                {
                    // OK sets m_Proceed true; any other result sets it false and asks the worker
                    // to cancel. Both paths call Set on m_ManResetEve, which releases any thread
                    // waiting on that event.
                    if (DialogResult.OK == Messages.ShowAlert(AppSettings.ProductTitle, Common.Common.USER_AUTHENTICATION_MESSAGE, Messages.Choice.OK, Messages.IconType.INFORMATION))
                    {
                        m_ObjLoginInfoPresenter.m_Proceed = true;
                        m_ObjLoginInfoPresenter.m_ManResetEve.Set();
                    }
                    else
                    {
                        m_ObjLoginInfoPresenter.m_Proceed = false;
                        m_ObjLoginInfoPresenter.m_ManResetEve.Set();
                        ((BackgroundWorker)sender).CancelAsync();
                    }
                }
                else if (e.ProgressPercentage == 2)
                {
                    // Cancel notice: the user is told, then the event is released and m_Proceed is
                    // set to false.
                    Messages.ShowAlert(AppSettings.ProductTitle, Common.Common.USER_AUTHENTICATION_CANCEL_MESSAGE, Messages.Choice.OK, Messages.IconType.ERROR);
                    m_ObjLoginInfoPresenter.m_ManResetEve.Set();
                    m_ObjLoginInfoPresenter.m_Proceed = false;
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_BgWorker_ProgressChanged", ex);
                // Logs the stack trace as a second entry next to the exception entry.
                MessageConst.m_ExceptionLogger.LogError("", "StackTrace ::: ", ex.StackTrace);
            }
        }

        #endregion

        #region f_BgWorker_RunWorkerCompleted() Event

        /// <summary>
        /// Event on worker cpmpletion
        /// </summary>
        /// <param name="sender">Object [Background Worker Object]</param>
        /// <param name="e">Run Worker Completed Arguments</param>
        private void f_BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The result is the bool from ValidateUser, or false when DoWork caught an
                // exception.
                if ((bool)e.Result == true)
                {
                    // Saves the username setting that Load reads back next time, which is what
                    // locks the username box on the next start.
                    Settings.SetSettingValue("Username", m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName);

                    // When CheckRecentHistory returns true, nothing more happens here; otherwise
                    // the presenter loads the backup options view.
                    if (m_ObjLoginInfoPresenter.CheckRecentHistory(m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName, m_ObjViewDTO))
                    {
                        
                    }
                    else
                    {
                        m_ObjLoginInfoPresenter.LoadBackupOptionView();
                    }
                }
                else
                {
                    // Failure path: re-enables the button, resets the Enter gate, rebinds the
                    // click handler once by removing it first, reattaches Enter handling to all
                    // controls and hides the spinner.
                    if ((bool)e.Result == false)
                        btnLogin.Enabled = true;
                    count = 0;
                    btnLogin.Click -= new EventHandler(btnLogin_Click);
                    btnLogin.Click += new EventHandler(btnLogin_Click);
                    AssignHandler(this);
                    pcBoxLoginProgress.Visible = false;
                }                
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_BgWorker_RunWorkerCompleted", ex);
            }
        }

        #endregion

        #region f_BgWorker_DoWork() Event

        /// <summary>
        /// Event to Login to Webiste with Credentials
        /// </summary>
        /// <param name="sender">Object i_sender [Background Worker Object]</param>
        /// <param name="e">DoWork Event Arguments</param>
        private void f_BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; ValidateUser gets the worker by reference so it can
            // report the progress codes handled above.
            try
            {
                ((BackgroundWorker)sender).ReportProgress(0);
                //the credentials are read on the UI thread and handed in with the start of the worker
                object[] l_arrCredentials = (object[])e.Argument;
                e.Result = m_ObjLoginInfoPresenter.ValidateUser((string)l_arrCredentials[0], (string)l_arrCredentials[1], (bool)l_arrCredentials[2], ref sender);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_BgWorker_DoWork", ex);
                // An exception counts as a failed login, so RunWorkerCompleted takes its retry
                // path instead of failing on a null result.
                e.Result = false;
            }
        }

        #endregion

        #region ckbRememberCred_Paint() Event

        /// <summary>
        /// Draws a one-pixel border in the panel background colour; the size is reduced by 1
        /// because DrawRectangle covers width+1 by height+1 pixels.
        /// </summary>
        private void ckbRememberCred_Paint(object sender, PaintEventArgs e)
        {
            CheckBoxX chk = sender as CheckBoxX;
            e.Graphics.DrawRectangle(new Pen(ColorTranslator.FromHtml("#efefef")), 0, 0, chk.Width - 1, chk.Height - 1);
        }

        #endregion

        #region ckbRememberCred_CheckedChanged() Event

        /// <summary>
        /// Mirrors the checkbox state into the DTO's remember flag; the login itself passes Checked
        /// to the worker directly.
        /// </summary>
        private void ckbRememberCred_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ckbRememberCred.Checked)
                    m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_bRememberCred = true;
                else
                    m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_bRememberCred = false;
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ckbRememberCred_CheckedChanged", ex);
            }
        }

        #endregion

        #endregion

        #region -> Event Absorbers

        #region RegisterLoginInfoPresEvents() Event Absorber

        /// <summary>
        /// Event To Register Presenter Events
        /// </summary>
        private void RegisterLoginInfoPresEvents()
        {
            try
            {
                // The presenter's folder list is passed on by
                // m_ObjLoginInfoPresenter_OnFolderList.
                m_ObjLoginInfoPresenter.OnFolderList += m_ObjLoginInfoPresenter_OnFolderList;
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterLoginInfoPresEvents", ex);
            }
        }

        #endregion

        #region m_ObjLoginInfoPresenter_OnFolderList() Event Absorber

        /// <summary>
        /// Event to load the Folder List from  Google
        /// </summary>
        /// <param name="p_ObjFolderList">Hashtale consisting of Folder Names & Attribiutes</param>
        private void m_ObjLoginInfoPresenter_OnFolderList(Hashtable p_ObjFolderList)
        {
            try
            {
                // The null check skips raising the event when nobody has subscribed to
                // OnFolderListFound.
                if (OnFolderListFound != null)
                    OnFolderListFound(p_ObjFolderList);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjLoginInfoPresenter_OnFolderList", ex);
            }
        }

        #endregion

        #endregion

        #region -> Public Methods

        #region ShowLoginError() Method

        /// <summary>
        /// Shows Invalid Credentials Error
        /// </summary>
        internal void ShowLoginError(string p_Message)
        {
            // Invoke runs each lambda on the thread that owns the label and waits for it, so this
            // method can be called from the worker thread. The text is set before the label is
            // shown.
            MethodInvoker mivoker = null, mi = null;
            try
            {
                Invoke(mivoker = () => lblInvalidCredentials.Text = p_Message);
                Invoke(mi = () => { lblInvalidCredentials.Visible = true; });                
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ShowLoginError", ex);
            }
        }

        #endregion



        #endregion

        #region HandleKeyPress
        /// <summary>
        /// Enter ('\r') starts a login only while count is 0. The handlers are removed from every
        /// control before the click runs, and e.Handled stops the key from being processed further.
        /// </summary>
        protected void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (count == 0)
                {
                    count=1;
                    UnassignHandler(this);
                    btnLogin_Click(sender, e);
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region AssignHandler
        /// <summary>
        /// Recursive: subscribes c and all of its children. Each call adds one more subscription
        /// per control, so calls should be paired with UnassignHandler.
        /// </summary>
        public void AssignHandler(Control c)
        {
            c.KeyPress += new KeyPressEventHandler(HandleKeyPress);
            foreach (Control a in c.Controls)
            {
                AssignHandler(a);
            }
        }
        #endregion

        #region unAssignHandler
        /// <summary>
        /// Recursive: removes one HandleKeyPress subscription from c and each of its children.
        /// </summary>
        public void UnassignHandler(Control c)
        {
            c.KeyPress -= new KeyPressEventHandler(HandleKeyPress);
            foreach (Control a in c.Controls)
            {
                UnassignHandler(a);
            }
        }
        #endregion

        /// <summary>
        /// Maps the combo index to a culture name. For example, index 2 stores "de-De", which the
        /// link methods lower-case to "de-de" to choose the German page. An index outside 0 to 5,
        /// such as -1, leaves the language unchanged but still reloads resources.
        /// </summary>
        private void comboBoxSelectLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxSelectLang.SelectedIndex == 0)
            {
                AppSettings.AppLanguage = "en-US";
                comboItemEnUs.Text = "English";
            }
            else if (comboBoxSelectLang.SelectedIndex == 1)
            {
                AppSettings.AppLanguage = "fr";
                comboItemFr.Text = "français";
            }
            else if (comboBoxSelectLang.SelectedIndex == 2)
            {
                AppSettings.AppLanguage = "de-De";
                comboItemGr.Text = "Deutsch";
            }
            else if (comboBoxSelectLang.SelectedIndex == 3)
            {
                AppSettings.AppLanguage = "ja";
                comboItemJp.Text = "日本の";
            }
            else if (comboBoxSelectLang.SelectedIndex == 4)
            {
                AppSettings.AppLanguage = "pt-PT";
                comboItemPt.Text = "português";
            }
            else if (comboBoxSelectLang.SelectedIndex == 5)
            {
                AppSettings.AppLanguage = "es-ES";
                comboItemSp.Text = "español";
            }
            // Reloads the texts for the language just stored; DoEvents then processes pending
            // messages so the relabelled controls repaint at once.
            m_ObjLoginInfoPresenter.ChangeResourceFile();
            Application.DoEvents();
        }

        private void comboBoxSelectLang_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Replaces every typed character with '\0', so typing cannot change the drop-down
            // selection; only the mouse or arrow keys can.
            e.KeyChar = '\0';
            
        }

        
        /// <summary>
        /// Gmail opens the single-user order page and single-user Google Apps opens the pro order
        /// page; any other product does nothing.
        /// </summary>
        private void lblSingleUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (Constants.ProductName == Product.GmailBackup)
                {
                    OpenSingleUserGAppsBackupProductLink();
                }
                else if (Constants.ProductName == Product.SingleUserGoogleApps)
                {
                    OpenLanguaseSpciificGoogleAppsProProductLink();
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "lblSingleUser_LinkClicked", ex);
            }
        }

        private void OpenSingleUserGAppsBackupProductLink()
        {
            try
            {
                // The lower-cased language picks the localized page. For example, "pt-PT" becomes
                // "pt-pt"; "en-US" matches no case, so the default English page opens. A null
                // language throws, and the error is logged.
                switch(AppSettings.AppLanguage.ToLower())
                {
                        case "fr":
                        Process.Start("http://www.fr.backup-vendor.example/google-apps-sauvegarde-mail/order-now.html");
                        break;

                        case "de-de":
                        Process.Start("http://www.de.backup-vendor.example/google-app-mail-backup/order-now.html");
                        break;

                        case "ja":
                        Process.Start("http://www.jp.backup-vendor.example/google-apps-backup/order-now.html");
                        break;

                        case "pt-pt":
                        Process.Start("http://www.pt.backup-vendor.example/google-apps-de-backup-de-e-mail/order-now.html");
                        break;

                        case "es-es":
                        Process.Start("http://www.es.backup-vendor.example/google-apps-backup-de-correo-electrónico/order-now.html");
                        break;

                        default:
                            Process.Start("http://www.backup-vendor.example/google-apps-backup/order-now.html");
                            break;

                }

            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "OpenSingleUserGAppsBackupProductLink", ex);
            }
        }

        private void OpenLanguaseSpciificGoogleAppsProProductLink()
        {
            try
            {
                // Same language mapping as above, but for the pro order pages; the default case
                // opens the English order-now page.
                switch (AppSettings.AppLanguage.ToLower())
                {
                    case "fr":
                        Process.Start("http://www.fr.backup-vendor.example/google-apps-sauvegarde-mail/order-pro.html");
                        break;

                    case "de-de":
                        Process.Start("http://www.de.backup-vendor.example/google-app-mail-backup/order-pro.html");
                        break;

                    case "ja":
                        Process.Start("http://www.jp.backup-vendor.example/google-apps-backup/order-pro.html");
                        break;

                    case "pt-pt":
                        Process.Start("http://www.pt.backup-vendor.example/google-apps-de-backup-de-e-mail/order-pro.html");
                        break;

                    case "es-es":
                        Process.Start("http://www.es.backup-vendor.example/google-apps-backup-de-correo-electrónico/order-pro.html");
                        break;

                    default:
                        Process.Start("http://www.backup-vendor.example/google-apps-backup/order-now.html");
                        break;

                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "OpenLanguaseSpciificlink", ex);
            }
        }

        private void pnlSelectLang_Paint(object sender, PaintEventArgs e)
        {

        }

        private void comboBoxSelectLang_Validated(object sender, EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the address stored in AppSettings.SecurityLink with the system's default
                // handler.
                Process.Start(AppSettings.SecurityLink);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "linkLabel1_LinkClicked", ex);
            }

            
        }

        private void lnkLbl_auth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Gmail opens Google's account help page and Yahoo opens its account security
                // page; other products do nothing.
                if (Product.GmailBackup == Constants.ProductName)
                {
                    Process.Start("https://support.google.com/accounts/answer/1064203?hl=en");
                }
                else if (Product.YahooBackup == Constants.ProductName)
                {
                    Process.Start("https://login.yahoo.com/account/security");
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "lnkLbl_auth_LinkClicked", ex);
            }
            
        }

        private void labelX1_Click(object sender, EventArgs e)
        {

        }

        private void lnkLbl_Apps_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Gmail opens Google's less-secure-apps setting and Yahoo opens its account
                // security page; other products do nothing.
                if (Product.GmailBackup == Constants.ProductName)
                {
                    Process.Start("https://www.google.com/settings/security/lesssecureapps");
                }
                else if (Product.YahooBackup == Constants.ProductName)
                {
                    Process.Start("https://login.yahoo.com/account/security");
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "lnkLbl_Apps_LinkClicked", ex);
            }
        }

    }
}
