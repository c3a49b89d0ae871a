/*
 * Connects the backup progress screen to the Manager that runs the export. The constructor builds
 * a two-column table for renamed files and subscribes private handlers to seven Manager events.
 * Most handlers re-raise their payload through this presenter's own events so the view can update.
 * File-name changes are instead stored as table rows, and the whole table goes out when the
 * download completes. The view also calls in to set localized captions, pause or resume the
 * Manager, and get a per-minute item rate that leaves out items exported before this run.
 */
using MailBackup.Common;
using MailBackup.Model;
using MailBackup.View;
using System;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

namespace MailBackup.Presenter
{
    class SysFrmBackupProgressPresenter
    {
        #region Members

        private const string CLASS_NAME = "SysFrmBackupProgressPresenter";
        Navigator m_ObjNavigator;
        Manager m_ObjManager;
        SysFrmBackupProgress m_ObjSysFrmBackupProgress;
        /// <summary>
        /// Rows of original and changed file paths, collected during the run and handed to
        /// OnDownloadComplete subscribers as this same table object.
        /// </summary>
        DataTable m_DataTableObj;
        /// <summary>
        /// Count of items exported before this presenter was created; CalculateRate subtracts it so
        /// only this run's items count toward the rate.
        /// </summary>
        int m_OldExoirtedItemCount;
        #endregion

        #region Delegates

        /// <summary>
        /// Signatures of the events raised to the view; each mirrors a Manager event, except that
        /// DownloadComplete carries this presenter's rename table.
        /// </summary>
        internal delegate void ChangedDestPath(string p_strChangedDestPath);
        internal delegate void DownloadComplete(DataTable p_objDataTable);
        internal delegate void DownloadedFolder();
        internal delegate void DownloadingStatus(string p_status);
        internal delegate void FolderObjectFound(object p_FolderObj);
        internal delegate void ItemFound(object p_ItemObj);

        #endregion

        #region UI Methods

        /// <summary>
        /// Initializes the resource of the SysFrmBackupProgress page.
        /// </summary>
        internal void ReadResources()
        {
            // Captions are read in AppSettings.AppLanguage; unlike the other methods here, this
            // one has no catch, so a failed lookup reaches the caller.
            var l_ObjResMgr = Common.Common.GetResourceManager();

            //Progress bar
            m_ObjSysFrmBackupProgress.LblCountsText = l_ObjResMgr.GetString("BACKUPPROGRESS_COUNT", AppSettings.AppLanguage);
            m_ObjSysFrmBackupProgress.LblCurrentFolderNameText = l_ObjResMgr.GetString("BACKUPPROGRESS_CUREENT_FOLDER_NAME", AppSettings.AppLanguage);
            m_ObjSysFrmBackupProgress.LblRateText = l_ObjResMgr.GetString("BACKUPPROGRESS_RATE", AppSettings.AppLanguage);
            m_ObjSysFrmBackupProgress.BtnPauseText = l_ObjResMgr.GetString("PROGRESS_PAUSE_TEXT", AppSettings.AppLanguage);
            m_ObjSysFrmBackupProgress.LblProgressText = l_ObjResMgr.GetString("BACKUPPROGRESS_LBL_PROGRESS", AppSettings.AppLanguage);
            // The status line joins the status caption and the connected value with a spaced bar
            // between them.
            m_ObjSysFrmBackupProgress.LblStatusText = l_ObjResMgr.GetString("FOLDERVIEW_LBL_STATUS", AppSettings.AppLanguage)
                + "     |     " + l_ObjResMgr.GetString("FOLDERVIEW_LBL_STATUS_CONNECTED_VALUE", AppSettings.AppLanguage);
            m_ObjSysFrmBackupProgress.LblUnitText = l_ObjResMgr.GetString("PROGRESS_RATE_UNIT", AppSettings.AppLanguage);

            m_ObjSysFrmBackupProgress.DgvColItemName = l_ObjResMgr.GetString("BACKUPPROGRESS_GRID_COL_ITEMNAME", AppSettings.AppLanguage);
            m_ObjSysFrmBackupProgress.DgvColItemCount = l_ObjResMgr.GetString("BACKUPPROGRESS_GRID_COL_COUNT", AppSettings.AppLanguage);

            m_ObjSysFrmBackupProgress.DestinationPathHeader = l_ObjResMgr.GetString("BACKUPPROGRESS_DESTINATION_PATH", AppSettings.AppLanguage);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// constructor for the SysFrmBackupProgressPresenter
        /// </summary>
        /// <param name="p_ObjSysFrmBackupProgress">View object to be presented</param>
        internal SysFrmBackupProgressPresenter(Navigator p_ObjNavigator, Manager p_ObjManager,
                                                    SysFrmBackupProgress p_ObjSysFrmBackupProgress, int p_oldExportedItemCount)
        {
            m_ObjNavigator = null;
            m_ObjManager = null;
            m_ObjSysFrmBackupProgress = null;
            m_DataTableObj = null;
            m_OldExoirtedItemCount = 0;
            m_ObjNavigator = p_ObjNavigator;
            m_ObjManager = p_ObjManager;
            m_ObjSysFrmBackupProgress = p_ObjSysFrmBackupProgress;
            // Column order matters, because Manager_eFileNameChanged adds its values by position:
            // original path first, then changed path.
            m_DataTableObj = new DataTable();
            m_OldExoirtedItemCount = p_oldExportedItemCount;
            m_DataTableObj.Columns.Add("Original File Path", typeof(string));
            m_DataTableObj.Columns.Add("Changed File Path", typeof(string));
            // Subscribing last means the table already exists before any rename event can arrive.
            RegisterManagerEvents();
        }

        #endregion

        #region Events

        internal event FolderObjectFound OnFolderObjectFound;
        internal event ItemFound OnItemFound;
        internal event DownloadedFolder OnDownloadedFolder;
        internal event DownloadComplete OnDownloadComplete;
        internal event DownloadingStatus OnDownloadingStatus;
        //Change Destination Path
        internal event ChangedDestPath OnChangedDestPath;

        private void Manager_OnUpdateStatus(string p_status)
        {
            try
            {
                // Each forwarder checks for subscribers first, so a Manager event with no view
                // listening is simply dropped.
                if (OnDownloadingStatus != null) 
                    OnDownloadingStatus(p_status);
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Manager_OnUpdateStatus", Ex);
            }
        }

        private void Manager_OnDownloadCompleted()
        {
            // There is no try/catch here, so an exception in a completion handler propagates back
            // to whatever raised the Manager event.
            if (OnDownloadComplete != null)
                OnDownloadComplete(m_DataTableObj);
        }
        private void Manager_OnDownloadFolder()
        {
            try
            {
                if (OnDownloadedFolder != null)
                    OnDownloadedFolder();
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjManager_OnDownloadFolder", Ex);
            }

        }
        
        #endregion
        #region Methods
        /// <summary>
        /// To Pause the Downloading Progress 
        /// </summary>
        /// <param name="p_IsPause"></param>
        internal void PauseDownloading(bool p_IsPause)
        {
            try
            {
                // Passes the flag straight to the Manager; any error is only logged.
                m_ObjManager.PauseDownlodProcess(p_IsPause);
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "PauseDownloading", Ex);
            }
        }

        /// <summary>
        ///fetch the change part of the changed destination path 
        /// </summary>
        /// <param name="p_ObjExportInfo"></param>
        private void Manager_eFileNameChanged(TORTEZA.Writer.ExportFileInfo p_ObjExportInfo)
        {
            try
            {
                // Each rename becomes one row; duplicates are not filtered, so a pair reported
                // twice appears twice.
                m_DataTableObj.Rows.Add(p_ObjExportInfo.OriginalFileName, p_ObjExportInfo.ChangedFileName);
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Manager_eFileNameChanged", Ex);
            }
        }


        /// <summary>
        /// Event called when the item if found for the Backup
        /// </summary>
        /// <param name="p_objEntry"></param>
        private void Manager_OnItemFound(object p_objEntry)
        {
            try
            {
                if (OnItemFound != null)
                    OnItemFound(p_objEntry);
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Manager_OnItemFound", Ex);
            }
        }

        /// <summary>
        /// Event called when the folderFound
        /// </summary>
        /// <param name="p_FolderPath"></param>
        private void Manager_OnFolderFound(object p_FolderPath)
        {
            string l_strFolderPath = "";
            try
            {
                // A non-string payload throws InvalidCastException, which is logged; a null
                // payload passes through as null.
                l_strFolderPath = (string)p_FolderPath;

                if (OnFolderObjectFound != null)
                    OnFolderObjectFound(l_strFolderPath);
            }
            catch (Exception Ex)
            {
                // The message and the stack trace are written as two separate log entries.
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjManager_OnFolderFound", Ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjManager_OnFolderFound", Ex.StackTrace);
            }
        }
        /// <summary>
        /// Event called when the Destination path is changed 
        /// </summary>
        /// <param name="p_strChangedDestPath"></param>
        private void Manager_eUpdateDestPath(string p_strChangedDestPath)
        {
            try
            {
                if (OnChangedDestPath != null)
                    OnChangedDestPath(p_strChangedDestPath);
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Manager_eUpdateDestPath", Ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Manager_eUpdateDestPath", Ex.StackTrace);
            }
        }


        /// <summary>
        /// Registers all the events of the Manager
        /// </summary>
        private void RegisterManagerEvents()
        {
            try
            {
                // Delegates built from the same method on the same instance compare equal, which
                // lets the removals below find earlier subscriptions.
                Manager.DownloadFolder l_objDownloadFolder = new Manager.DownloadFolder(Manager_OnDownloadFolder);
                Manager.CurrentDownloadFolder l_objCurrentDownloadFolder = new Manager.CurrentDownloadFolder(Manager_OnFolderFound);
                Manager.ItemFound l_objItemFound = new Manager.ItemFound(Manager_OnItemFound);
                Manager.DownloadCompleted l_objDownloadCompleted = new Manager.DownloadCompleted(Manager_OnDownloadCompleted);
                Manager.UpdateStatus l_objUpdateStatus = new Manager.UpdateStatus(Manager_OnUpdateStatus);
                Manager.FileNameChanged l_objFileNameChanged = new Manager.FileNameChanged(Manager_eFileNameChanged);
                Manager.UpdateDestPath l_objUpdateDestPath = new Manager.UpdateDestPath(Manager_eUpdateDestPath);

                // Removing before adding keeps each handler at a single subscription even if this
                // runs more than once for this presenter; handlers belonging to other presenter
                // instances are not removed.
                m_ObjManager.OnDownloadFolder -= l_objDownloadFolder;
                m_ObjManager.OnCurrentFolder -= l_objCurrentDownloadFolder;
                m_ObjManager.OnItemFound -= l_objItemFound;
                m_ObjManager.OnDownloadCompleted -= l_objDownloadCompleted;
                m_ObjManager.OnUpdateStatus -= l_objUpdateStatus;
                m_ObjManager.eFileNameChanged -= l_objFileNameChanged;
                m_ObjManager.eUpdateDestPath -= l_objUpdateDestPath;

                m_ObjManager.OnDownloadFolder += l_objDownloadFolder;
                m_ObjManager.OnCurrentFolder += l_objCurrentDownloadFolder;
                m_ObjManager.OnItemFound += l_objItemFound;
                m_ObjManager.OnDownloadCompleted += l_objDownloadCompleted;
                m_ObjManager.OnUpdateStatus += l_objUpdateStatus;
                m_ObjManager.eFileNameChanged += l_objFileNameChanged;
                m_ObjManager.eUpdateDestPath += l_objUpdateDestPath;
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterManagerEvents", Ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterManagerEvents", Ex.StackTrace);
                
            }
        }

        /// <summary>
        /// Loads the backup progress
        /// </summary>
        internal void LoadBackupProgressView()
        {
            try
            {
                // Asks the Navigator to show the progress view, passing along the same Manager.
                m_ObjNavigator.NavigateToView(ViewNames.SysFrmBackupProgress, m_ObjManager);
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadBackupProgressView", Ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadBackupProgressView", Ex.StackTrace);
            }
        }

        /// <summary>
        /// calculate the Rate of Download progress 
        /// </summary>
        /// <param name="p_StartTime"></param>
        /// <returns> rate</returns>
        internal string CalculateRate(DateTime p_StartTime,int p_TotalExportExportedItem)
        {
            decimal l_decDifference = 0;
            decimal l_decRate = 0;
            try
            {
                // Elapsed time is truncated to whole seconds, e.g. 90.8 s becomes 90.
                l_decDifference = (long)(DateTime.Now - p_StartTime).TotalSeconds;
                // Example: started 120 s ago with 250 items exported in total, 50 of them before
                // this run, gives (250 - 50) * 60 / 120 = 100 items per minute. Less than one
                // second elapsed gives a divisor of 0, which throws DivideByZeroException.
                l_decRate = ((decimal)p_TotalExportExportedItem - (decimal)m_OldExoirtedItemCount) * 60 / l_decDifference;
                // Decimal Math.Round to two places uses banker's rounding by default, so 2.345
                // becomes 2.34.
                l_decRate = Math.Round(l_decRate, 2);
                return l_decRate.ToString();
            }
            catch (Exception Ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CalculateRate", Ex);
                // On failure this returns whatever l_decRate held, which is 0 when the division
                // itself failed, so the text is "0".
                return l_decRate.ToString();
            }
        }
        #endregion
    }
}
