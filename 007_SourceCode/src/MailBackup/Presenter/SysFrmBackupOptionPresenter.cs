/*
 * Presents the backup-options form by sharing four references: the form, a Navigator, a ViewDTO
 * and a Manager. It fills the form's captions from localized resources and checks the user's
 * choices in the DTO, returning a message for the first rule that fails. It works out the progress
 * step each backup unit is worth, records the selected folders in a SQLite table, and starts the
 * backup by moving to the progress view and scanning folders on a BackgroundWorker. Every method
 * reads or writes the same ViewDTO. The rows InsertFolderIdInDataBase writes carry the start time
 * that LoadBackupProgressView last stored. Exceptions are logged and not rethrown, so callers see
 * only default return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using SYSLocalLibrary;
using TORTEZA.DalvoNix;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Data;
using MailBackup.Model;
using MailBackup.View;


#region <<   SysFrmBackupOptionPresenter class >>
namespace MailBackup.Presenter
{
    using MailBackup.Common;

    internal class SysFrmBackupOptionPresenter
    {
        #region Data Members
        /// <summary>
        /// Used as the class tag in every log entry this presenter writes.
        /// </summary>
        private const string CLASS_NAME = "SysFrmBackupOptionPresenter";
        private Navigator DM_Navigator;
        MailBackup.Common.ViewDTO DM_ViewDTO;
        Manager DM_Manager;
        SysFrmBackupOption DM_SysFrmBackupOption;
        #endregion 

        #region <<< Constructor >>>
        #region <<<< SysFrmBackupOptionPresenter >>>>
        /// <summary>
        /// Constructor for SysFrmBackupOptionPresenter
        /// </summary>
        /// <param name="p_objSysFrmBackupOption"></param>
        /// <param name="p_ObjNavigator"></param>
        /// <param name="p_ObjViewDTO"></param>
        /// <param name="p_ObjManager"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SysFrmBackupOptionPresenter(SysFrmBackupOption p_objSysFrmBackupOption, Navigator p_ObjNavigator, MailBackup.Common.ViewDTO p_ObjViewDTO, Manager p_ObjManager)
        {
            DM_Navigator = null;
            DM_Manager = null;
            DM_ViewDTO = null;
            DM_SysFrmBackupOption = null;

            // The arguments are stored without null checks. A null reference only shows up later,
            // when a method uses it, and that method's catch block logs it.
            DM_SysFrmBackupOption = p_objSysFrmBackupOption;
            DM_Navigator = p_ObjNavigator;
            DM_ViewDTO = p_ObjViewDTO;
            DM_Manager = p_ObjManager;
        }
        #endregion
        #endregion

        #region<<<< f_objBackWorker_RunWorkerCompleted >>>>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// This method used for Complete Mailbackup Work.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void f_objBackWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { } 
        #endregion

        #region<<<< f_objBackWorker_DoWork >>>>
        /// <summary>
        /// Runs on the worker's background thread and passes the selected folder list together with
        /// the whole DTO to Manager.ScanFolderList. Because the exception is caught and logged
        /// here, it does not reach RunWorkerCompleted through e.Error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// This method used for Start Mailbackup Work.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void f_objBackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DM_Manager.ScanFolderList(DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders, DM_ViewDTO);
            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_objBackWorker_DoWork", ex);
            }
        }
        #endregion

        #region <<<< LoadBackupProgressView >>>>
        /// <summary>
        /// This function is used for loading backup progress options view
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadBackupProgressView()
        {
            try
            {
                // InsertFolderIdInDataBase writes this timestamp into every FolderId row, so the
                // rows from one run share the same start time.
                DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime = DateTime.Now;
                // Resets the last document, contact and calendar IDs on the shared current record
                // to empty strings before the new run starts.
                DM_ViewDTO.m_ObjCurrentRecord.LastDocumentID = "";
                DM_ViewDTO.m_ObjCurrentRecord.LastContactID = "";
                DM_ViewDTO.m_ObjCurrentRecord.LastCalendarID = "";

                // Navigation happens before the worker is created, so the progress view is
                // requested before any scanning starts.
                DM_Navigator.NavigateToView(ViewNames.SysFrmBackupProgress, DM_Manager);
                // A new worker is created on each call, so the IsBusy check below is always false
                // for it. Calling this method twice therefore starts two independent workers.
                System.ComponentModel.BackgroundWorker oBackWorker = new System.ComponentModel.BackgroundWorker();
                // These flags permit ReportProgress and CancelAsync on this worker. No
                // ProgressChanged handler is attached in this class.
                oBackWorker.WorkerReportsProgress = true;
                oBackWorker.WorkerSupportsCancellation = true;
                oBackWorker.DoWork += new DoWorkEventHandler(f_objBackWorker_DoWork);
                oBackWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(f_objBackWorker_RunWorkerCompleted);

                if (!oBackWorker.IsBusy)
                {
                    oBackWorker.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
                // The message and the stack trace are logged as two separate entries under the
                // same method name.
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, 
                    "LoadBackupProgressView", ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, 
                    "LoadBackupProgressView", ex.StackTrace);
            }
        }
        #endregion

        #region <<<< InitilizeStringResources >>>>
        /// <summary>
        /// This function is used for initilizing All string value
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitilizeStringResources()
        {
            try
            {
                // The manager is obtained through GetResourceManager here, while ValidateAllFields
                // reads the Common.m_ResourcesManager field directly.
                ClassResourceManager lObjResourceManager = MailBackup.Common.Common.GetResourceManager();
                // Each caption is looked up by key for AppSettings.AppLanguage. If one lookup
                // throws, the captions after it keep their previous text and the earlier ones stay
                // set.
                DM_SysFrmBackupOption.BtnApplyFilterText = lObjResourceManager.GetString("BACKUPFORM_APPLY_FILTER", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnBrowseText = lObjResourceManager.GetString("BACKUPFORM_BROWSE_DESTINATION_PATH", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnContactsText = lObjResourceManager.GetString("BACKUPFORM_BTN_CONTACTS", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnDeleteAfterDownloadText = lObjResourceManager.GetString("BACKUPFORM_DELETE_AFTER_DOWNLOAD", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnDocumentText = lObjResourceManager.GetString("BACKUPFORM_BTN_DOCUMENT", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnMailsText = lObjResourceManager.GetString("Email_Label", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnEMLText = lObjResourceManager.GetString("BACKUPFORM_FORMAT_EML", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnMboxText = lObjResourceManager.GetString("BACKUPFORM_FORMAT_MBOX", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnMSGText = lObjResourceManager.GetString("BACKUPFORM_FORMAT_MSG", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnPstText = lObjResourceManager.GetString("BACKUPFORM_FORMAT_PST", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnPSTText2 = lObjResourceManager.GetString("BACKUPFORM_FORMAT_WITHOUTPST", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnStartText = lObjResourceManager.GetString("BACKUPFORM_START", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnTimeIntervalText = lObjResourceManager.GetString("BACKUPFORM_FILETR_TIMEINTERVALS", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.LblFromText = lObjResourceManager.GetString("BACKUPFORM_FILETR_TIMEINTERVALS_FROM", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.LblToText = lObjResourceManager.GetString("BACKUPFORM_FILETR_TIMEINTERVALS_TO", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.LblSelectDestinationText = lObjResourceManager.GetString("BACKUPFORM_SELECT_DESTINATION", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.LblSlectCategoryText = lObjResourceManager.GetString("BACKUPFORM_SELECTCATEGARY", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.LblSelectFormatText = lObjResourceManager.GetString("BACKUPFORM_SELECT_EMAIL_FORMAT", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.LblSelectFoldersText = lObjResourceManager.GetString("BACKUPFORM_SELECT_FOLDERS", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnCalendarsText = lObjResourceManager.GetString("BACKUPFORM_BTN_CALENDARS", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.TabItemFilterText = lObjResourceManager.GetString("BACKUPFORM_FILTERS", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.TabItemOptionsText = lObjResourceManager.GetString("BACKUPFORM_OPTIONS", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.LblNoteSelectCategoryText = lObjResourceManager.GetString("BACKUPFORM_LBL_NOTE_SELECT_ITEMS_TYPE", AppSettings.AppLanguage);
                DM_SysFrmBackupOption.BtnDateFiltersText = lObjResourceManager.GetString("BACKUPFORM_FILETR_OPTIONS", AppSettings.AppLanguage);
            }
            catch (System.Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, 
                    "InitilizeStringResources", ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, 
                    "InitilizeStringResources", ex.StackTrace);
            }
        }
        #endregion

        #region <<<< ValidateAllFields >>>>
        /// <summary>
        /// This function is used for validating all (email,Doc,Contect,Calendar),checked options
        /// </summary>
        /// <param name="p_Message"></param>
        /// <param name="p_IsOptionError"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ValidateAllFields(out string p_Message, ref bool p_IsOptionError)
        {
            // On success p_Message is empty. p_IsOptionError is a ref parameter and is left
            // unchanged on success, on the null-folder-list branch and on the exception path, so
            // the caller's initial value matters.
            p_Message = "";
            try
            {
                //To Remove last character "\" from the time of error message display
                DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath = DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath.TrimEnd
                    (new char[] { '\\' });
                string lstrDirPath = DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath;

                ClassResourceManager lObjResourceManager = MailBackup.Common.Common.m_ResourcesManager;
                // The checks run in a fixed order: category, empty path, invalid path, null folder
                // list, empty folder list, then dates. Only the first failure is reported.
                if (!DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisEmailSelect && !DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisDocSelect
                    && !DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisContactSelect && !DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisCalendarSelect)
                {
                    p_IsOptionError = true;
                    p_Message = lObjResourceManager.GetString("MESSAGE_SELECT_ATLEAST_ONE_CATEGORY", AppSettings.AppLanguage);
                    return false;
                }

                // Catches both an empty path and a path that was made only of backslashes, since
                // TrimEnd reduces that to an empty string.
                if (string.IsNullOrEmpty(lstrDirPath))
                {
                    p_IsOptionError = true;
                    p_Message = lObjResourceManager.GetString("MESSAGE_DESTINATION_PATH_NOT_SELECTED", AppSettings.AppLanguage);
                    return false;
                }

                // Rejects directories that do not exist, paths starting with a backslash (such as
                // \\server\share), and any path containing a doubled backslash or a doubled
                // forward slash.
                if (!Directory.Exists(lstrDirPath) || lstrDirPath.StartsWith("\\") || 
                    lstrDirPath.Contains("\\\\") || lstrDirPath.Contains("//"))
                {
                    p_IsOptionError = true;
                    p_Message = lObjResourceManager.GetString("MESSAGE_DESTINATION_PATH_NOT_VALID", AppSettings.AppLanguage);
                    return false;
                }

                // This check applies even when email is not selected. A null list is reported as a
                // selection still in progress, and p_IsOptionError is not touched.
                if (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders == null)
                {
                    p_Message = lObjResourceManager.GetString("MESSAGE_SELECTION_PROCESS_IN_PROGRESS", AppSettings.AppLanguage);
                    return false;
                }

                // The list can no longer be null at this point, so only Count == 0 matters here.
                // With email selected and no filter, the message reports that the folder list is
                // still being read.
                if (((DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders == null) || (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders.Count == 0))
                    && (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisEmailSelect == true) && DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bIsApplyFilter == false)
                {
                    p_IsOptionError = false;
                    p_Message = lObjResourceManager.GetString("MESSAGE_READING_GMAIL_FOLDERLIST", AppSettings.AppLanguage);
                    return false;
                }

                // Same empty-list case, but with the filter on, so the user is asked to pick at
                // least one folder instead.
                if (((DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders == null) || (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders.Count == 0))
                   && (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisEmailSelect == true) && DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bIsApplyFilter == true)
                {
                    p_IsOptionError = false;
                    p_Message = lObjResourceManager.GetString("MESSAGE_SELECT_ATLEAST_ONE_FOLDER", AppSettings.AppLanguage);
                    return false;
                }
                // Dates are checked only when the filter and the time-interval option are both on.
                // From and To are compared by date only, so equal days pass. To is compared with
                // DateTime.Now including the time of day, so a To value later than the current
                // moment fails.
                if (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bIsApplyFilter && DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bIsTimeIntervals)
                {
                    // If FromDate is not less ToDate And ToDate is not greater than CurrentDate
                    if (!(DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtToDate.Date.CompareTo(DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtFromDate.Date) >= 0
                        && DateTime.Now.CompareTo(DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtToDate) >= 0))
                    {
                        p_IsOptionError = false;
                        p_Message = lObjResourceManager.GetString("MESSAGE_SELECTED_DATE_IS_NOT_PROPER", AppSettings.AppLanguage);
                        return false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, 
                    "ValidateAllFields", ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, 
                    "ValidateAllFields", ex.StackTrace);
                // An exception also returns false, with p_Message still empty.
                return false;
            }
            return true;
        }
        #endregion

        #region <<<< CalculatePercentage >>>>
        /// <summary>
        /// This function is used for calculating percentage
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal float CalculatePercentage()
        {
            // Counts progress units: one per selected folder when email is chosen, plus one each
            // for calendar, contacts and documents.
            float lNoticicationMailCount = 0;
            float lResult = 0;
            float lHandredPercentVal = 100;
            try
            {
                if (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisEmailSelect)
                    lNoticicationMailCount = DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders.Count;
                if (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisCalendarSelect)
                    ++lNoticicationMailCount;
                if (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisContactSelect)
                    ++lNoticicationMailCount;
                if (DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisDocSelect)
                    ++lNoticicationMailCount;
                // Example: email with 3 folders plus contacts gives 4 units, so 100 / 4 = 25. With
                // nothing selected the count is 0, and float division yields Infinity rather than
                // throwing. If email is selected while the folder list is null, the Count access
                // throws, the error is logged and 0 is returned.
                lResult = (lHandredPercentVal / lNoticicationMailCount);
                // Stored on the shared current record as the step per finished unit. It is not
                // updated when an exception occurs above.
                DM_ViewDTO.m_ObjCurrentRecord.IncrementVal = lResult;
            }
            catch (System.Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CalculatePercentage", ex);
            }
            return lResult;
        }
        #endregion

        #region <<<< InsertFolderIdInDataBase >>>>
        /// <summary>
        /// This function is used for inserting folderid into database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InsertFolderIdInDataBase()
        {
            try
            {
                // Uses the shared SQLite instance and its connection. The table is created only if
                // it does not already exist, so repeated calls keep earlier rows.
                SqlLiteDataBase lObjSqlite = SqlLiteDataBase.GetInstance();

                // The table has no key or unique constraint, so calling this method twice inserts
                // each folder twice.
                string lStrQuery = "Create table if not exists FolderId(DateTime DateTime,FolderID TEXT,MailBoxId TEXT,ReaderID TEXT,PerantID TEXT,FolderName TEXT,Status INT)";
                lObjSqlite.ExecuteQuery(lStrQuery, lObjSqlite.m_oSQLiteConnection);

                // A null list throws on Count, and the error is logged without inserting anything.
                // If an insert fails partway through the loop, the rows already inserted remain.
                List<Folder> lObjFolderList = DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders;
                for (int llpCounter = 0; llpCounter < lObjFolderList.Count; llpCounter++)
                {
                    FolderID lObjFolderID = lObjFolderList[llpCounter].m_objFolderID;
                    // Builds one INSERT per folder. The start time is formatted as yyyy-MM-dd
                    // HH:mm:ss, each text value goes through EscapeSqlValue, and Status is always
                    // written as 0.
                    string lStrFolderQuery = "insert into FolderId values('" + DM_ViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" + EscapeSqlValue(lObjFolderID.m_strFolderID) + "','" + EscapeSqlValue(lObjFolderID.m_objMailboxId.m_strMailboxID) + "','" + EscapeSqlValue(lObjFolderID.m_objMailboxId.m_strReaderID) + "','" + EscapeSqlValue(lObjFolderList[llpCounter].m_parentFolderID) + "','" + EscapeSqlValue(lObjFolderList[llpCounter].m_strFolderName) + "'," + 0 + ")";
                    lObjSqlite.ExecuteQuery(lStrFolderQuery, lObjSqlite.m_oSQLiteConnection);
                }
            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "InsertFolderIdInDataBase", ex);
            }
        }
        #endregion

        #region <<<< EscapeSqlValue >>>>
        /// <summary>
        /// Doubles single quotes so a value can be placed inside an SQL string literal.
        /// </summary>
        private static string EscapeSqlValue(object p_Value)
        {
            // Null becomes an empty string. Otherwise every single quote is doubled, for example
            // O'Brien becomes O''Brien, so the value stays inside its quoted literal.
            return p_Value == null ? "" : p_Value.ToString().Replace("'", "''");
        }
        #endregion
    }
}
#endregion
