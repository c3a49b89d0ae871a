/*
 * Drives the backup history screen: it fills the view's header and column captions with localized
 * text, and resumes a past backup picked by its DateTime value. A resume reads the matching
 * History row from the SQLite store. It copies the row's saved counts, last item IDs, selections,
 * destination and export format into the ViewDTO, opens the progress view, and hands the saved
 * deserialize path to the Manager. Only after all that does it delete the row. The Navigator,
 * Manager and ViewDTO come in through the constructor, so values written into the ViewDTO reach
 * every other holder of that object.
 */
using System;
using System.Linq;
using System.Text;
using MailBackup.View;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MailBackup.Common;
using MailBackup.Model;

namespace MailBackup.Presenter
{
    class SysFrmBackupHistoryPresenter
    {
        #region members

        /// <summary>
        /// Class name passed to the exception logger so each log entry shows which class it came
        /// from.
        /// </summary>
        private const string  CLASS_NAME = "SysFrmBackupHistoryPresenter";
        Navigator m_ObjNavigator;
        Manager m_ObjManager;
        SysFrmBackupHistory m_ObjBackupHistoryView;
        /// <summary>
        /// Transfer object that a resume fills; setViewDTObj writes both its backup-option part and
        /// its current-record part.
        /// </summary>
        ViewDTO m_objViewDTO;

        #endregion

        #region Constructor

        /// <summary>
        /// constructor for the SysFrmBackupHistoryPresenter
        /// </summary>
        /// <param name="p_ObjBackupHistoryView">View object</param>
        internal SysFrmBackupHistoryPresenter(Navigator p_ObjNavigator, Manager p_ObjManager, ViewDTO p_objViewDTO,
                                                    SysFrmBackupHistory p_ObjBackupHistoryView)
        {
            m_ObjNavigator = null;
            m_ObjManager = null;
            m_ObjBackupHistoryView = null;
            m_objViewDTO = null;
            m_ObjNavigator = p_ObjNavigator;
            m_ObjManager = p_ObjManager;
            m_objViewDTO = p_objViewDTO;
            m_ObjBackupHistoryView = p_ObjBackupHistoryView;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Initializes the resource of the Backup History.
        /// </summary>
        internal void InitializeResource()
        {
            try
            {
                // Each caption is looked up under AppSettings.AppLanguage; if any lookup or setter
                // throws, the error is logged and the captions after it keep their earlier text.
                var l_ObjResMgr = Common.Common.m_ResourcesManager;
                m_ObjBackupHistoryView.Lbl_HeaderText = l_ObjResMgr.GetString("BACKUPHISTORY_LBL_HEADERTEXT", AppSettings.AppLanguage);
                m_ObjBackupHistoryView.DestinationPath = l_ObjResMgr.GetString("HISTORY_COL_HEADER_DESTINATION_PATH", AppSettings.AppLanguage);
                m_ObjBackupHistoryView.DateTimeHeaderText = l_ObjResMgr.GetString("HISTORY_COL_DATETIME", AppSettings.AppLanguage);
                m_ObjBackupHistoryView.CountHeaderText = l_ObjResMgr.GetString("HISTORY_COL_COUNT", AppSettings.AppLanguage);
			    m_ObjBackupHistoryView.StatusHeaderText = l_ObjResMgr.GetString("HISTORY_COL_HEADER_PROGRESS", AppSettings.AppLanguage);
                m_ObjBackupHistoryView.LblViewPastInfo = l_ObjResMgr.GetString("HISTORY_VIEW_PAST_INFO", AppSettings.AppLanguage);
          }
            catch (Exception Ex)
            {
                Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "InitializeResource", Ex);
            }
        }

        /// <summary>
        /// method to get the serializepath based on the date time
        /// </summary>
        /// <param name="p_strDateTime"></param>
        internal void GetSerializePath(string p_strDateTime)
        {
            HistoryDetails l_objHistoryDet = null;
            SqlLiteDataBase l_objSqlLite = null;
            try
            {
                // The shared pause flag is cleared before a resume starts.
                Constants.IsPause = false;
                // Single quotes are doubled so the value stays one SQL string literal, e.g. O'Neil
                // becomes O''Neil; null becomes an empty string. The same escaped text is reused
                // for the delete below.
                string l_strDateTime = (p_strDateTime ?? string.Empty).Replace("'", "''");
                string l_strQuery = "select * from History WHERE DateTime='" + l_strDateTime + "'";
                l_objSqlLite = SqlLiteDataBase.GetInstance();
                // The result is cast to HistoryDetails; if it is null, setViewDTObj throws, so no
                // navigation, reader creation or delete happens.
                l_objHistoryDet = (HistoryDetails)l_objSqlLite.GetSerialisePath(l_strQuery);
          
                
                // Order matters: the ViewDTO is filled before the progress view opens, and the
                // reader is created after it, from the saved deserialize path.
                setViewDTObj(l_objHistoryDet);
                m_ObjNavigator.NavigateToView(ViewNames.SysFrmBackupProgress, m_ObjManager);
                m_ObjManager.CreateReaderObject(l_objHistoryDet.m_strDeserializePath);
                //the row goes only once the resume is under way
                string l_strDeleteQuery = "delete  from History where DateTime='" + l_strDateTime + "'";
                // Any exception in the steps above jumps straight to the catch, which leaves the
                // History row in place so the same entry can be chosen again.
                l_objSqlLite.ExecuteQuery(l_strDeleteQuery, l_objSqlLite.m_oSQLiteConnection);
            }
            catch (Exception Ex)
            {
                // Errors are logged and not rethrown, so the caller gets no sign that the resume
                // failed.
                Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetSerializePath", Ex);
            }
        }
       
        /// <summary>
        /// Set the ViewDTO to the  HistoryDetail class's values
        /// </summary>
        /// <param name="p_objHistoryDet"></param>
        private void setViewDTObj(HistoryDetails p_objHistoryDet)
        {
            // The saved selection flags are written to both the current record and the
            // backup-option DTO, so the two agree after a resume.
            try
            {
                m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath = p_objHistoryDet.m_strDestPath;
                m_objViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName = p_objHistoryDet.m_strUserName;
                m_objViewDTO.m_ObjCurrentRecord.UserName = p_objHistoryDet.m_strUserName;
                m_objViewDTO.m_ObjCurrentRecord.DestinationPath = p_objHistoryDet.m_strDestPath;
                // The start time is the moment of resume, not the saved DateTime, which is kept
                // separately in the current record.
                m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime = DateTime.Now;
                m_objViewDTO.m_ObjCurrentRecord.Percentage = p_objHistoryDet.m_iPer;
                m_objViewDTO.m_ObjCurrentRecord.EmailCount = p_objHistoryDet.m_iEmailCount;
                m_objViewDTO.m_ObjCurrentRecord.CalendarCount = p_objHistoryDet.m_iCalCount;
                m_objViewDTO.m_ObjCurrentRecord.ContactCount = p_objHistoryDet.m_iContCount;
                m_objViewDTO.m_ObjCurrentRecord.DocumentCount = p_objHistoryDet.m_iDocCount;
                m_objViewDTO.m_ObjCurrentRecord.IncrementVal = p_objHistoryDet.m_fIncrementVal;
                m_objViewDTO.m_ObjCurrentRecord.DateTime = p_objHistoryDet.m_DateTime;
                m_objViewDTO.m_ObjCurrentRecord.IsEmailSelect = p_objHistoryDet.m_IsMailSelect;
                m_objViewDTO.m_ObjCurrentRecord.IsCalendarSelect = p_objHistoryDet.m_IsCalendarSelect;
                m_objViewDTO.m_ObjCurrentRecord.IsContactSelect = p_objHistoryDet.m_IsContactSelect;
                m_objViewDTO.m_ObjCurrentRecord.IsDocumentSelect = p_objHistoryDet.m_IsDocSelect;
                m_objViewDTO.m_ObjCurrentRecord.IsDeleteAfterDownload = p_objHistoryDet.m_IsDeleteAfterDownload;
                m_objViewDTO.m_ObjCurrentRecord.LastEmailID = p_objHistoryDet.m_LastEmailID;
                m_objViewDTO.m_ObjCurrentRecord.LastCalendarID = p_objHistoryDet.m_LastCalendarId;
                m_objViewDTO.m_ObjCurrentRecord.LastContactID = p_objHistoryDet.m_LastContactId;
                m_objViewDTO.m_ObjCurrentRecord.LastDocumentID = p_objHistoryDet.m_LastDocumentId;
                m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisEmailSelect = p_objHistoryDet.m_IsMailSelect;
                m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisCalendarSelect = p_objHistoryDet.m_IsCalendarSelect;
                m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisContactSelect = p_objHistoryDet.m_IsContactSelect;
                m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisDocSelect = p_objHistoryDet.m_IsDocSelect;
                // The saved integer export type is turned back into the option flags.
                SetWriterType(p_objHistoryDet.m_ExportType);
            }
            catch (Exception Ex)
            {
                Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "setViewDTObj", Ex);
                // Rethrown after logging so GetSerializePath stops before navigating, creating the
                // reader or deleting the row.
                throw;
            }
        }

        /// <summary>
        /// To set the write type
        /// </summary>
        /// <param name="p_ExportType"></param>
        private void SetWriterType(int p_ExportType)
        {
            // Each listed ExportType sets exactly one of the five flags true and the rest false;
            // an unlisted value matches no case and leaves all five as they were.
            switch (p_ExportType)
            {
                case (int)ExportType.EML:
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBEML = true;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMSG = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBPST = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMBOX = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBASPOSE = false;
                    break;
                case (int)ExportType.MSG:
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBEML = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMSG = true;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBPST = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMBOX = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBASPOSE = false;
                    break;
                case (int)ExportType.PST:
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBEML = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMSG = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBPST = true;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMBOX = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBASPOSE = false;
                    break;
                case (int)ExportType.MBOX:
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBEML = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMSG = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBPST = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMBOX = true;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBASPOSE = false;
                    break;
                // ExportType.PAW maps to the m_bisRBASPOSE flag.
                case (int)ExportType.PAW:
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBEML = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMSG = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBPST = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMBOX = false;
                    m_objViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBASPOSE = true;
                    break;
            }
        }
        #endregion
    }
}
