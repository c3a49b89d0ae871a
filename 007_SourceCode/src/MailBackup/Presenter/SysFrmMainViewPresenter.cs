/*
 * Drives the main window: it loads configuration into the static AppSettings and Constants, picks
 * branding colours and images from the product title, fills toolbar captions with localized
 * strings, opens the About and throttling views through the navigator, and stores the progress of
 * an unfinished backup as a row in the SQLite History table. Init creates the shared resource
 * manager only when none exists yet. ReadAppSetting sets AppSettings.AppLanguage, which
 * ReadResources passes to every lookup, so ReadAppSetting must run first for captions to come out
 * in the configured language.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using MailBackup.View;
using MailBackup.Common;
using MailBackup.Model;
using System.Data.Odbc;
using System.Data.SQLite;
using MailBackup.Properties;
using Microsoft.Win32;
using System.Reflection;
using System.ComponentModel;
using SYSLocalLibrary;
using Settings = MailBackup.Common.Settings;

namespace MailBackup.Presenter
{
    /// <summary>
    /// Presenter for SysfrmMainView; it keeps no state of its own beyond the three collaborators
    /// given to the constructor.
    /// </summary>
    internal class SysFrmMainViewPresenter
    {
        #region Private Member Constants
        /// <summary>
        /// Passed as the source name to every LogError call so logged errors can be traced to this
        /// class.
        /// </summary>
        private const string CLASS_NAME = "SysFrmMainViewPresenter";
        #endregion

        #region Private Member Variables
        private SysfrmMainView m_objSysfrmMainView = null;
        /// <summary>
        /// Supplies the History object for the current backup and performs view navigation.
        /// </summary>
        private Navigator m_ObjNavigator = null;
        /// <summary>
        /// Handed on to each view opened through the navigator, and asked for the serialization
        /// path when history is saved.
        /// </summary>
        private Manager m_ObjManager = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Only stores the references; nothing is read or shown until the caller invokes the other
        /// methods.
        /// </summary>
        public SysFrmMainViewPresenter(SysfrmMainView p_objSysfrmMainView, Navigator p_ObjNavigator, Manager p_ObjManager)
        {
            this.m_objSysfrmMainView = p_objSysfrmMainView;
            this.m_ObjNavigator = p_ObjNavigator;
            this.m_ObjManager = p_ObjManager;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Each caption is looked up by key in the current AppLanguage; if a lookup throws, the
        /// error is logged and the captions after it keep their previous text.
        /// </summary>
        internal void ReadResources()
        {
            try
            {
                ClassResourceManager p_ResourceManager;
                p_ResourceManager = MailBackup.Common.Common.GetResourceManager();
                this.m_objSysfrmMainView.ToolStripBtnAboutUsText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_ABOUTUS", AppSettings.AppLanguage);
                this.m_objSysfrmMainView.ToolStripBtnBackupText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_BACKUP", AppSettings.AppLanguage);
                this.m_objSysfrmMainView.ToolStripBtnBuyText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_ACTIVATE", AppSettings.AppLanguage);
                this.m_objSysfrmMainView.ToolStripBtnHelpText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_HELP", AppSettings.AppLanguage);
                this.m_objSysfrmMainView.ToolStripBtnLogoutText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_LOGOUT", AppSettings.AppLanguage);
                this.m_objSysfrmMainView.ToolStripBtnPrefText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_PREFERENCES", AppSettings.AppLanguage);
                this.m_objSysfrmMainView.ToolStripBtnSupportText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_SUPPPORT", AppSettings.AppLanguage);
                this.m_objSysfrmMainView.ToolStripBtnHomeText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_HOME", AppSettings.AppLanguage);
                this.m_objSysfrmMainView.ToolStripBuyText = p_ResourceManager.GetString("MAINFORM_TOOLSTRIP_BUY", AppSettings.AppLanguage);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReadResources", ex);
            }
        }

        /// <summary>
        /// The null check makes this idempotent, so repeated calls keep the first resource manager
        /// instead of replacing it.
        /// </summary>
        internal void Init()
        {
            try
            {
                // The resource base name is the view's namespace plus ".MailBackup", e.g. a
                // namespace of MailBackup.View gives "MailBackup.View.MailBackup", looked up in
                // the assembly that contains SysfrmMainView.
                if (Common.Common.m_ResourcesManager == null)                
                  Common.Common.m_ResourcesManager = new SYSLocalLibrary.ClassResourceManager(m_objSysfrmMainView.GetType().Namespace + ".MailBackup", typeof(SysfrmMainView).Assembly);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Init", ex);
            }
        }

        internal void LoadAboutUsView()
        {
            try
            {
                // The manager is passed along so the opened view works with the same Manager
                // instance as this window.
                m_ObjNavigator.NavigateToView(ViewNames.SysFrmAboutUs, m_ObjManager);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadAboutUsView", ex);
            }
        }
        internal void LoadThrottlingView()
        {
            try
            {
                m_ObjNavigator.NavigateToView(ViewNames.SysFrmThrottlingOption, m_ObjManager);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadThrottlingView", ex);
            }
        }
       

        /// <summary>
        /// Copies the named settings into the static AppSettings and Constants, then chooses
        /// branding from the combined title; an exception stops the remaining assignments and is
        /// only logged.
        /// </summary>
        internal void ReadAppSetting()
        {
            try
            {
                AppSettings.AppLanguage = Settings.GetSettingValue("AppLanguage");
                AppSettings.Company = Settings.GetSettingValue("Company");
                AppSettings.Product = Settings.GetSettingValue("Product");
                AppSettings.Version = Settings.GetSettingValue("Version");
                AppSettings.VersionSequence = Settings.GetSettingValue("VersionSequence");
                AppSettings.ProductWebsite = Settings.GetSettingValue("ProductWebsite");
                AppSettings.BuyWebsite = Settings.GetSettingValue("BuyWebsite");
                AppSettings.HelpWebsite = Settings.GetSettingValue("HelpWebsite");
                AppSettings.SupportWebsite = Settings.GetSettingValue("SupportWebsite");
                AppSettings.Username = Settings.GetSettingValue("Username");
                AppSettings.ImapServerName = Settings.GetSettingValue("ServerType");
                AppSettings.PortNumber = Settings.GetSettingValue("Port");
                // Company and Product are joined with a space, e.g. "C" and "Gmail Backup" give "C
                // Gmail Backup", which the product checks below then search.
                AppSettings.ProductTitle = AppSettings.Company + " " + AppSettings.Product;
                // The comparison is case-insensitive, so "True" or "TRUE" also turn test mode on
                // and any other value turns it off; a null value would make ToLower throw and skip
                // the branding below.
                if (Settings.GetSettingValue("TestBuild").ToLower() == "true")
                {
                    Constants.TestBuild = true;
                }
                else
                {
                    Constants.TestBuild = false;
                }
                // Set before the product branches because it is the same image for every product.
                Constants.ProductBtnUncheckedImage = Resources.Unactive_Checkbox2;

                // Case-insensitive substring tests run in this order and the first match wins, so
                // a title containing both "gmail" and "hot" is treated as Gmail; if none match,
                // ProductName, Domain and the images keep whatever values they held before.
                if (AppSettings.ProductTitle.ToLower().Contains("gmail"))
                {
                    Constants.ProductName = Product.GmailBackup;
                    Constants.Domain = "@gmail.com";
                    Constants.ThemeColor = System.Drawing.ColorTranslator.FromHtml("#00a8ec");
                    Constants.StripImage = Resources.Strip_3;
                    Constants.CheckBoxCheckedImage = Resources.Selected_Check_Button1;
                    Constants.CheckBoxUncheckedImage = Resources.Unchecked_Button1;
                    Constants.ActiveCheckBoxImage = Resources.Active_Checkbox2;
                    Constants.BtnBgImage = Resources.B;
                }
                else if (AppSettings.ProductTitle.ToLower().Contains("google"))
                {
                    // This branch leaves Constants.Domain unchanged, so it keeps any earlier
                    // value.
                    Constants.ProductName = Product.SingleUserGoogleApps;
                    Constants.ThemeColor = System.Drawing.ColorTranslator.FromHtml("#00a8ec");
                    Constants.StripImage = Resources.Strip_3;
                    Constants.CheckBoxCheckedImage = Resources.Selected_Check_Button1;
                    Constants.CheckBoxUncheckedImage = Resources.Unchecked_Button1;
                    Constants.ActiveCheckBoxImage = Resources.Active_Checkbox2;
                    Constants.BtnBgImage = Resources.B;
                }
                else if (AppSettings.ProductTitle.ToLower().Contains("yahoo"))
                {
                    Constants.ProductName = Product.YahooBackup;
                    Constants.Domain = "@yahoo.com";
                    Constants.ThemeColor = System.Drawing.ColorTranslator.FromHtml("#8f2ab4");
                    Constants.StripImage = Resources.yahoo_Strip_3;
                    Constants.CheckBoxCheckedImage = Resources.yahoo_checked_button;
                    Constants.CheckBoxUncheckedImage = Resources.yahoo_uncheck_button;
                    Constants.ActiveCheckBoxImage = Resources.yahoo_Active_Checkbox;
                    Constants.BtnBgImage = Resources.yahoo_B;
                }
                else if (AppSettings.ProductTitle.ToLower().Contains("hot"))
                {
                    Constants.ProductName = Product.HotMailBackup;
                    Constants.Domain = "@live.com";
                    Constants.ThemeColor = System.Drawing.ColorTranslator.FromHtml("#f67f21");
                    Constants.StripImage = Resources.hotmail_Strip_3;
                    Constants.CheckBoxCheckedImage = Resources.hotmail_checked_button;
                    Constants.CheckBoxUncheckedImage = Resources.hotmail_uncheck_button;
                    Constants.ActiveCheckBoxImage = Resources.hotmail_Active_Checkbox;
                    Constants.BtnBgImage = Resources.hotmail_B;
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReadAppSetting", ex);
            }
        }
        /// <summary>
        /// Saves a History row only when there is a user name, a set DateTime and progress below
        /// 100, so completed backups are never written here.
        /// </summary>
        internal void SaveRecentHisoryDetails()
        {
            string serializePath = string.Empty;
            try
            {
                History history = m_ObjNavigator.GetViewDtoHistoryObject();
                if (history != null && history.UserName != null && history.DateTime != DateTime.MinValue)
                {
                    if (history != null && history.Percentage < 100)
                    {
                        // History is passed by ref, so whatever getSerializePath does to the
                        // object is what the insert below stores.
                        serializePath = m_ObjManager.getSerializePath(history.UserName, ref history);

                        SqlLiteDataBase managerObject = SqlLiteDataBase.GetInstance();
                        // Values are positional, so their order must match the History table's
                        // column order; text is single-quoted through EscapeSql, the date uses
                        // yyyy-MM-dd HH:mm:ss, flags become 0 or 1, and IncrementVal uses the
                        // invariant culture so 2.5 is written as "2.5" and not "2,5", which would
                        // split into two columns.
                        string query = "insert into History values('"
                          + EscapeSql(history.UserName.ToLower()) + "','"
                          + EscapeSql(history.DestinationPath) + "','"
                          + history.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                          + history.Percentage + ","
                          + history.EmailCount + ","
                          + history.CalendarCount + ","
                          + history.ContactCount + ","
                          + history.DocumentCount + ",'"
                          + EscapeSql(serializePath) + "',"
                          + history.ExportType + ",'"
                          + EscapeSql(history.LastEmailID) + "','"
                          + EscapeSql(history.LastCalendarID) + "','"
                          + EscapeSql(history.LastContactID) + "','"
                          + EscapeSql(history.LastDocumentID) + "',"
                          + Convert.ToInt32(history.IsEmailSelect) + ","
                          + Convert.ToInt32(history.IsCalendarSelect) + ","
                          + Convert.ToInt32(history.IsContactSelect) + ","
                          + Convert.ToInt32(history.IsDocumentSelect) + ","
                          + history.IncrementVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + ","
                          + Convert.ToInt32(history.IsDeleteAfterDownload) + ")";
                        // Runs on the connection held by the SqlLiteDataBase singleton; any
                        // failure is caught below and only logged.
                        managerObject.ExecuteQuery(query, managerObject.m_oSQLiteConnection);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "SaveRecentHisoryDetails", ex);
            }
        }              
        #endregion

        #region Private Methods
        /// <summary>
        /// Convert.ToString turns null into an empty string, and doubling each single quote keeps
        /// the value inside its SQL literal, e.g. it's becomes it''s.
        /// </summary>
        private static string EscapeSql(object p_Value)
        {
            return Convert.ToString(p_Value).Replace("'", "''");
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Builds the same History insert as SaveRecentHisoryDetails but does not call
        /// getSerializePath, so the serialize-path column receives the empty serializePath, and
        /// IncrementVal is formatted with the current culture.
        /// </summary>
        private void  f_objBackWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            string serializePath = string.Empty;
            try
            {
                History history = m_ObjNavigator.GetViewDtoHistoryObject();
                if (history != null && history.UserName != null && history.DateTime != DateTime.MinValue)
                {
                    if (history != null && history.Percentage < 100)
                    {
                        SqlLiteDataBase managerObject = SqlLiteDataBase.GetInstance();
                        string query = "insert into History values('"
                          + EscapeSql(history.UserName.ToLower()) + "','"
                          + EscapeSql(history.DestinationPath) + "','"
                          + history.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                          + history.Percentage + ","
                          + history.EmailCount + ","
                          + history.CalendarCount + ","
                          + history.ContactCount + ","
                          + history.DocumentCount + ",'"
                          + EscapeSql(serializePath) + "',"
                          + history.ExportType + ",'"
                          + EscapeSql(history.LastEmailID) + "','"
                          + EscapeSql(history.LastCalendarID) + "','"
                          + EscapeSql(history.LastContactID) + "','"
                          + EscapeSql(history.LastDocumentID) + "',"
                          + Convert.ToInt32(history.IsEmailSelect) + ","
                          + Convert.ToInt32(history.IsCalendarSelect) + ","
                          + Convert.ToInt32(history.IsContactSelect) + ","
                          + Convert.ToInt32(history.IsDocumentSelect) + ","
                          + history.IncrementVal + ","
                          + Convert.ToInt32(history.IsDeleteAfterDownload) + ")";
                                           
                        managerObject.ExecuteQuery(query, managerObject.m_oSQLiteConnection);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_objBackWorker_DoWork", ex);
            }
        }
        #endregion
    }
}
