/*
 * Coordinates a mailbox backup. A ReadingManager lists and fetches folders and items, and a
 * WritingManager writes them to a destination folder in the chosen export format; this class wires
 * the two together and relays their progress to the view as its own events. Mail items the reader
 * reports go into a per-user Queue in m_HTUserIdNQue, and a separate writer thread running
 * DeQueItems drains that queue into the writer, with both sides locking the hashtable. A fresh run
 * calls ReadUserMailBox and then ScanFolderList; a restored run calls CreateReaderObject, which
 * reloads reader state and scans on a BackgroundWorker. Static flags in Constants (IsExporting,
 * IsPause, IsComplete, IsLogOut) steer the reading and writing loops, and PauseDownlodProcess
 * stops and restarts the writer thread around a pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;

using MailBackup.Model;
using MailBackup.Common;

using TORTEZA;
using TORTEZA.DalvoNix;

namespace MailBackup.Presenter
{
    /// <summary>
    /// This class is the Core Manager calss in Presentor layer. This class act intrface between View & Model layer.
    /// </summary>
    internal class Manager
    {
        #region "Constants"
        /// <summary>
        /// Class name written as the source of the error log entries made here.
        /// </summary>
        private const string CLASS_NAME = "Manager";
        #endregion
        #region "Data Members & events"
        /// <summary>
        /// Reader for the current run: created by ReadUserMailBox and replaced by
        /// CreateReaderObject, which logs the previous one out first.
        /// </summary>
        private ReadingManager m_ObjReaderMang;
        /// <summary>
        /// Writer for the current run: every CreateWriterObject call builds a new one and attaches
        /// its events again.
        /// </summary>
        private WritingManager m_ObjWriterMang;
        /// <summary>
        /// Maps a user name to the Queue of items the reader has reported and the writer thread has
        /// not yet written. The hashtable itself is the lock object for every enqueue and dequeue,
        /// because these run on different threads.
        /// </summary>
        private Hashtable m_HTUserIdNQue;
        private ViewDTO m_ObjViewDTO;
        /// <summary>
        /// Last writer thread started by StartWriterThread; a resume in PauseDownlodProcess joins
        /// it before starting the next one.
        /// </summary>
        private Thread m_WriterThread;
        /// <summary>
        /// Serializes the background work of overlapping PauseDownlodProcess calls, so one call's
        /// join, reader call and thread start cannot interleave with another's.
        /// </summary>
        private readonly object m_PauseLock = new object();
        public string m_AccessToken, m_RefreshToken;
        #region "events"
        /// <summary>
        /// The events below are raised to the view, mostly by handlers that forward the reader's
        /// and writer's own events under a null check.
        /// </summary>
        internal delegate void FolderFound(object p_ItemObj);
        internal event FolderFound OnFolderFound;

        internal delegate void ItemFound(object p_objEntry);
        internal event ItemFound OnItemFound;

        internal delegate void CurrentDownloadFolder(object p_objEntry);
        internal event CurrentDownloadFolder OnCurrentFolder;

        internal delegate void DownloadFolder();
        internal event DownloadFolder OnDownloadFolder;

        internal delegate void DownloadCompleted();
        internal event DownloadCompleted OnDownloadCompleted;

        internal delegate void UpdateStatus(string p_DownloadStatus);
        internal event UpdateStatus OnUpdateStatus;

        internal delegate void FileNameChanged(TORTEZA.Writer.ExportFileInfo p_ObjExportInfo);
        internal event FileNameChanged eFileNameChanged;

        internal delegate void UpdateDestPath(string p_strChangedDestPath);
        internal event UpdateDestPath eUpdateDestPath;
        #endregion
        #endregion
        #region "Constructor"
        /// <summary>
        /// Starts with no queues; ReadMaibox or CreateReaderObject must add the user's queue before
        /// any item can be queued.
        /// </summary>
        internal Manager()
        {
            m_HTUserIdNQue = new Hashtable();
        }
        #endregion
        #region "Event Handlers"
        /// <summary>
        /// Passes the writer's export file info to the view unchanged; an exception from a view
        /// handler is logged and does not reach the writer.
        /// </summary>
        private void WriterMang_eFileNameChanged(TORTEZA.Writer.ExportFileInfo p_ObjExportInfo)
        {
            try
            {
                if (this.eFileNameChanged != null)
                    this.eFileNameChanged(p_ObjExportInfo);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriterMang_eFileNameChanged", ex);
            }
        }
        /// <summary>
        /// The reader's end-of-run signal goes through DownloadComplete, so the same pause check
        /// and flag updates apply as at the end of ScanFolderList.
        /// </summary>
        private void ReaderMang_OnDownloadCompleted()
        {
            try
            {
                DownloadComplete();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReaderMang_OnDownloadCompleted", ex);
            }
        }
        /// <summary>
        /// Forwards a status text from the reader to the view.
        /// </summary>
        private void ReaderMang_OnStatus(string p_StatusVal)
        {
            try
            {
                if (this.OnUpdateStatus != null)
                {
                    this.OnUpdateStatus(p_StatusVal);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReaderMang_OnStatus", ex);
            }
        }
        /// <summary>
        /// Folders for PST output go straight to the writer, synchronously in the reader's call,
        /// not through the item queue.
        /// </summary>
        private void ReaderMang_OnUpdatePstFolders(Folder p_ObjFolder)
        {
            m_ObjWriterMang.AddFolder(p_ObjFolder);
        }
        /// <summary>
        /// Same direct route for PST items; the writer's boolean result is handed back to the
        /// reader.
        /// </summary>
        internal bool ReaderMang_OnUpdatePstItems(TORTEZA.Writer.CreateParams p_CreateParams, TORTEZA.DalvoNix.Folder p_ObjFolder)
        {
            return m_ObjWriterMang.AddItems(p_CreateParams, p_ObjFolder);
        }
        /// <summary>
        /// The payload is cast to a string folder name before it is relayed as the current folder.
        /// </summary>
        private void ReaderMang_OnFolderFound(object p_FolderObj)
        {
            string strObj = (string)p_FolderObj;
            try
            {
                if (this.OnCurrentFolder != null)
                {
                    OnCurrentFolder(strObj);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReaderMang_OnFolderFound", ex);
            }
        }
        /// <summary>
        /// Wraps a count of non-mail items, its download type and the logged-in user name in an
        /// EntryFound for the view.
        /// </summary>
        private void ReaderMang_OnOtherItemFound(int p_iItemCount, DOWNLOAD_TYPE p_enmDownload_Type)
        {
            try
            {
                EntryFound objEntryFound = new EntryFound(p_iItemCount, p_enmDownload_Type, m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName);
                if (this.OnItemFound != null)
                {
                    this.OnItemFound(objEntryFound);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjReaderMang_OnOtherItemFound", ex);
            }
        }
        /// <summary>
        /// Items are not written here; they are queued for the writer thread, so the reader's event
        /// returns without waiting on the writer.
        /// </summary>
        private void ReaderMang_OnItemFound(object p_ItemObj)
        {
            //Report the found item
            try
            {
                EnQueItems(p_ItemObj);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjReaderMang_OnItemFound", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjReaderMang_OnItemFound", ex.StackTrace);
            }
        }
        private void ReaderMang_OnFolderObjectFound(object p_FolderObj)
        {
            try
            {
                if (this.OnFolderFound != null)
                {
                    this.OnFolderFound(p_FolderObj);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjReaderMang_OnFolderObjectFound", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "m_ObjReaderMang_OnFolderObjectFound", ex.StackTrace);
            }
        }
        /// <summary>
        /// The writer reports a count boxed as an int. It is unboxed and sent to the view as an
        /// EMAIL EntryFound, so a payload of any other type throws and is only logged.
        /// </summary>
        private void WriterMang_onItemFound(object p_Obj)
        {
            int cnt = 0;
            try
            {
                cnt = (int)p_Obj;
                //converting object to item so that it can be sent to view layer. 
                EntryFound objEntryFound = new EntryFound(cnt, DOWNLOAD_TYPE.EMAIL, m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName);
                //raiseing event
                if (this.OnItemFound != null)
                {
                    this.OnItemFound(objEntryFound);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriterMang_onItemFound", ex);
            }
        }
        /// <summary>
        /// Tells the view that a folder has finished downloading.
        /// </summary>
        private void ReaderMang_OnAfterDownloadFolder()
        {
            try
            {
                if (this.OnDownloadFolder != null)
                {
                    this.OnDownloadFolder();
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReaderMang_OnAfterDownloadFolder ", ex);
            }
        }
        /// <summary>
        /// Relays the reader's current-folder object to the view as is.
        /// </summary>
        private void ReaderMang_OnCurrentFolder(object p_objEntry)
        {
            try
            {
                if (this.OnCurrentFolder != null)
                {
                    this.OnCurrentFolder(p_objEntry);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "", ex);
            }
        }
        #endregion
        #region "METHODS"

        /// <summary>
        /// This method returns the respective queue Object for a User
        /// </summary>
        /// <param name="p_strUserName">use name for whom a queue object is required.</param>
        internal Queue GetQue(string p_strUserName)
        {
            // Returns null rather than throwing when no queue is registered under the name, so
            // callers must expect null.
            Queue objQueui = null;
            try
            {
                if (m_HTUserIdNQue.ContainsKey(p_strUserName))
                {
                    objQueui = (Queue)m_HTUserIdNQue[p_strUserName];
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetQue", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetQue", ex.StackTrace);
            }
            return objQueui;
        }

        /// <summary>
        /// This method capture events from reader layer & put the items into queue.
        /// </summary>
        /// <param name="p_ItemObj">Object of a particular item that is going to be put into a Queue for a User</param>
        private void EnQueItems(object p_ItemObj)
        {
            string strUserName = string.Empty;
            Queue objQueue = null;
            try
            {
                // The key is the logged-in user name, the same name DeQueItems uses to find the
                // queue it drains.
                strUserName = m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName;
                // If no queue is registered, objQueue is null, the Enqueue below throws, and the
                // catch logs it, so the item is not queued.
                objQueue = GetQue(strUserName);
                // The lookup runs outside the lock, but the Enqueue must be inside it because the
                // writer thread dequeues from the same non-thread-safe Queue under this lock.
                lock (m_HTUserIdNQue)
                {
                    //It will enqueui an item based for a particular User. 
                    //There can be multiple users. 
                    objQueue.Enqueue(p_ItemObj);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "EnQueItems", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "EnQueItems", ex.StackTrace);
            }
        }

        /// <summary>
        /// This method register all the events of Writer Manager class.
        /// </summary>
        private void RegisterWriterManagerEvents()
        {
            try
            {
                //To Avoid multiple Registration.
                m_ObjWriterMang.onItemFound -= new WritingManager.ItemFound(WriterMang_onItemFound);
                m_ObjWriterMang.eFileNameChanged -= new WritingManager.FileNameChanged(WriterMang_eFileNameChanged);

                // Removing a handler that is not attached has no effect, so the removals above are
                // harmless on a freshly created writer.
                m_ObjWriterMang.onItemFound += new WritingManager.ItemFound(WriterMang_onItemFound);
                m_ObjWriterMang.eFileNameChanged += new WritingManager.FileNameChanged(WriterMang_eFileNameChanged);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterWriterManagerEvents", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterWriterManagerEvents", ex.StackTrace);
            }
        }

        /// <summary>
        /// This method register all the events of Reader Manger class.
        /// </summary>
        private void RegisterReaderManagerEvents()
        {
            try
            {
                //To Avoid multiple Registration.
                m_ObjReaderMang.OnItemFound -= new ReadingManager.ItemFound(ReaderMang_OnItemFound);
                m_ObjReaderMang.OnFolderObjectFound -= new ReadingManager.FolderObjectFound(ReaderMang_OnFolderObjectFound);
                m_ObjReaderMang.OnOtherItemFound -= new ReadingManager.OtherItemFound(ReaderMang_OnOtherItemFound);
                m_ObjReaderMang.OnUpdatePstFolders -= new ReadingManager.OnUpdatePstFolder(ReaderMang_OnUpdatePstFolders);
                m_ObjReaderMang.OnUpdatePstItems -= new ReadingManager.OnUpdatePstItem(ReaderMang_OnUpdatePstItems);
                m_ObjReaderMang.OnCurrentFolder -= new ReadingManager.CurrDownloadFolder(ReaderMang_OnCurrentFolder);
                m_ObjReaderMang.OnAfterDownloadFolder -= new ReadingManager.AfterDownloadFolder(ReaderMang_OnAfterDownloadFolder);
                m_ObjReaderMang.OnStatus -= new ReadingManager.Status(ReaderMang_OnStatus);
                m_ObjReaderMang.OnDownloadCompleted -= new ReadingManager.DownloadCompleted(ReaderMang_OnDownloadCompleted);

                // Item events feed the queue, PST folder and item events go straight to the
                // writer, and progress events are passed on to the view.
                m_ObjReaderMang.OnItemFound += new ReadingManager.ItemFound(ReaderMang_OnItemFound);
                m_ObjReaderMang.OnFolderObjectFound += new ReadingManager.FolderObjectFound(ReaderMang_OnFolderObjectFound);
                m_ObjReaderMang.OnOtherItemFound += new ReadingManager.OtherItemFound(ReaderMang_OnOtherItemFound);
                m_ObjReaderMang.OnUpdatePstFolders += new ReadingManager.OnUpdatePstFolder(ReaderMang_OnUpdatePstFolders);
                m_ObjReaderMang.OnUpdatePstItems += new ReadingManager.OnUpdatePstItem(ReaderMang_OnUpdatePstItems);
                m_ObjReaderMang.OnCurrentFolder += new ReadingManager.CurrDownloadFolder(ReaderMang_OnCurrentFolder);
                m_ObjReaderMang.OnAfterDownloadFolder += new ReadingManager.AfterDownloadFolder(ReaderMang_OnAfterDownloadFolder);
                m_ObjReaderMang.OnStatus += new ReadingManager.Status(ReaderMang_OnStatus);
                m_ObjReaderMang.OnDownloadCompleted += new ReadingManager.DownloadCompleted(ReaderMang_OnDownloadCompleted);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterReaderManagerEvents", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterReaderManagerEvents", ex.StackTrace);
            }
        }

        /// <summary>
        /// This method reads the user mailbox.
        /// </summary>
        internal void ReadUserMailBox(ViewDTO p_ObjViewDTO)
        {
            string strPwd = string.Empty;
            string strUserName = string.Empty;
            ReadThreadData objReadThreadData = null;
            try
            {
                // The DTO is kept for the whole run; ScanFolderList, EnQueItems, DeQueItems and
                // the writer setup read user names, paths and options from it.
                m_ObjViewDTO = p_ObjViewDTO;
                // Cleared so that a writer thread in this run does not stop because of a
                // completion flag left over from an earlier run.
                Constants.IsComplete = false;
                m_ObjReaderMang = new ReadingManager(m_ObjViewDTO);
                // Events are attached before ReadMaibox so that nothing the reader raises during
                // its first scan is missed.
                RegisterReaderManagerEvents();
                objReadThreadData = new ReadThreadData();
                objReadThreadData.m_strUserName = m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName;
                objReadThreadData.m_strPassWord = m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strPassword;
                // ReadMaibox takes an object parameter but is called directly here, so the scan
                // runs on the calling thread.
                ReadMaibox(objReadThreadData);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReadUserMailBox", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReadUserMailBox", ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the export type stored on the current record as an int and casts it, returning EML
        /// if that throws. WriteMailbox later replaces this value with GetWriterType's result.
        /// </summary>
        private ExportType checkExportType(ViewDTO p_ObjViewDTO)
        {
            ExportType eType = ExportType.EML;
            try
            {
                eType = (ExportType)p_ObjViewDTO.m_ObjCurrentRecord.ExportType;
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("Manager->", "checkCategory :: ", ex.Message);
            }
            return eType;
        }
        /// <summary>
        /// Runs a fresh backup of the given folders. It prepares a unique destination, starts the
        /// writer, downloads mail folder by folder, then logs out and marks each selected category
        /// done. Each step is guarded by Constants.IsPause, so a pause partway skips everything
        /// after it.
        /// </summary>
        internal void ScanFolderList(List<Folder> p_ObjFolderList, ViewDTO p_ObjViewDTO)
        {
            string strPwd = string.Empty;
            string strUserName = string.Empty;
            string strDestPathUser = string.Empty;
            bool IsChanged = false;
            try
            {
                // Set before the writer thread starts in CreateWriterObject, because DeQueItems
                // waits for items only while IsExporting is true.
                Constants.IsPause = false;
                Constants.IsExporting = true;
                //the FolderId rows of this backup carry its start time
                m_ObjViewDTO.m_ObjCurrentRecord.DateTime = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime;
                strUserName = m_ObjViewDTO.m_ObjCurrentRecord.UserName;
                strDestPathUser = m_ObjViewDTO.m_ObjCurrentRecord.DestinationPath + "\\" + m_ObjViewDTO.m_ObjCurrentRecord.UserName;
                strDestPathUser = GetNewDestPath(strDestPathUser, ref IsChanged);
                // The view is told only when a numbered folder had to be chosen.
                if (eUpdateDestPath != null && IsChanged)
                    eUpdateDestPath(strDestPathUser);
                // Both DTO copies are updated before the writer is built: CreateWriterObject takes
                // its destination from the record, and DeQueItems reads m_strDestPath.
                m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath = strDestPathUser;
                m_ObjViewDTO.m_ObjCurrentRecord.DestinationPath = strDestPathUser;
                // The writer gets the record's user name; the reader calls below use the login
                // user name assigned next.
                CreateWriterObject(p_ObjViewDTO, strUserName, strDestPathUser, false);
                // The filter carries the backup options to the reader for each folder download.
                Filter objFilter = new Filter();

                strUserName = p_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName;
                strPwd = p_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strPassword;

                objFilter.f_bisEmailSelect = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisEmailSelect;
                objFilter.f_bisCalendarSelect = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisCalendarSelect;
                objFilter.f_bisContactSelect = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisContactSelect;
                objFilter.f_bisDocSelect = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisDocSelect;
                objFilter.f_bisRBEML = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBEML;
                objFilter.f_bisRBMBOX = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMBOX;
                objFilter.f_bisRBMSG = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMSG;
                objFilter.f_bisRBPST = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBPST;
                objFilter.f_bisRBASPOSE = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBASPOSE;
                objFilter.f_bIsDeleteAfterDownload = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bIsDeleteAfterDownload;
                objFilter.f_DTThrottleVal = p_ObjViewDTO.m_ObjSysFrmThrottlingDTO.m_DTObjTimeSlot;
                objFilter.f_strDestPath = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath;

                // Date limits are set only when time intervals are enabled; otherwise the filter's
                // own date fields are left as they are.
                if (p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bIsTimeIntervals)
                {
                    objFilter.f_DtFromDate = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtFromDate;
                    objFilter.f_DtToDate = p_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtToDate;
                }
                if(p_ObjFolderList == null)
                    MessageConst.m_ExceptionLogger.LogInformation("Manager::ScanFolderList::FOLDER list is null");
                if(p_ObjFolderList.Count == 0)
                    MessageConst.m_ExceptionLogger.LogInformation("Manager::ScanFolderList::FOLDER list count is zero");
                if (objFilter.f_bisEmailSelect && (!Constants.IsPause))
                    FolderwiseDownload(p_ObjFolderList, strUserName, objFilter);
                // After a pause the method returns at once, leaving logout, the other categories
                // and the completion event undone.
                if (Constants.IsPause)
                {
                    return;
                }
                m_ObjReaderMang.GetSkippedMailList();
                // Logout and the email marker happen only if neither a pause nor a logout happened
                // during the folder loop; getSerializePath later copies the marker into the
                // history.
                if (!Constants.IsPause && !Constants.IsLogOut)
                {
                    m_ObjReaderMang.Logout();
                    m_ObjViewDTO.m_ObjCurrentRecord.LastEmailID = "COMPLETED";
                }
                // Each category below follows one pattern: download if it is selected and not
                // paused, then set its marker only if still not paused or logged out, since either
                // flag can change during the download.
                if (objFilter.f_bisCalendarSelect && (!Constants.IsPause))
                    CalendarDownload(strUserName, strPwd, strDestPathUser, objFilter.f_bisRBPST);
                if (objFilter.f_bisCalendarSelect && (!Constants.IsPause) && !Constants.IsLogOut)
                {
                    m_ObjViewDTO.m_ObjCurrentRecord.LastCalendarID = "Complete";
                }
                if (objFilter.f_bisContactSelect && (!Constants.IsPause))
                    ContactDownload(strUserName, strPwd, strDestPathUser, objFilter.f_bisRBPST);
                if (objFilter.f_bisContactSelect && (!Constants.IsPause) && !Constants.IsLogOut)
                {
                    m_ObjViewDTO.m_ObjCurrentRecord.LastContactID = "Complete";
                }
                if (objFilter.f_bisDocSelect && (!Constants.IsPause))
                    DocumentDownload(strDestPathUser);
                if (objFilter.f_bisDocSelect && (!Constants.IsPause) && !Constants.IsLogOut)
                {
                    m_ObjViewDTO.m_ObjCurrentRecord.LastDocumentID = "Complete";
                }
                // Completion is raised only when the run reached its end without a pause or
                // logout.
                if (!Constants.IsPause && !Constants.IsLogOut)
                    DownloadComplete();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("Manager->", "ScanFolderList :: ", ex.Message);
            }
        }
        /// <summary>
        /// The flags change only when a view handler is attached and no pause is active. Setting
        /// IsExporting to false lets the writer's wait loop end, and setting IsComplete to true
        /// lets it exit once the queue is empty.
        /// </summary>
        private void DownloadComplete()
        {
            try
            {
                if (this.OnDownloadCompleted != null && !Constants.IsPause)
                {
                    Constants.IsExporting = false;
                    Constants.IsComplete = true;
                    this.OnDownloadCompleted();
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("Manager->", "DownloadComplete :: ", ex.Message);
            }
        }

        /// <summary>
        /// Returns a destination folder that did not exist before and creates it; IsChanged reports
        /// whether a numbered name was needed.
        /// </summary>
        private static string GetNewDestPath(string f_strDestPathUser, ref bool IsChanged)
        {
            IsChanged = false;
            if (!Directory.Exists(f_strDestPathUser))
            {
                Directory.CreateDirectory(f_strDestPathUser);
            }
            else
            {
                IsChanged = true;
                // Numbering starts at 2 because i is incremented before use: if user1 exists,
                // user1(2) is tried, then user1(3), until neither a folder nor a file has that
                // name.
                int i = 1;
                string strNewPath = f_strDestPathUser;
                // The loop always runs at least once, because this branch is reached only when the
                // base folder already exists.
                while (Directory.Exists(strNewPath) || File.Exists(strNewPath))
                {
                    strNewPath = f_strDestPathUser + "(" + (++i) + ")";
                }
                f_strDestPathUser = strNewPath;
                Directory.CreateDirectory(f_strDestPathUser);
            }
            return f_strDestPathUser;
        }

        /// <summary>
        /// Builds a new writer, attaches its events, initializes it for the export type through
        /// WriteMailbox, and starts the writer thread only when the record has email selected.
        /// Fresh runs pass p_IsResume false and restored runs pass true.
        /// </summary>
        private void CreateWriterObject(ViewDTO p_ObjViewDTO, string p_strUserName,
            string p_strDestPathUser, bool p_IsResume)
        {
            try
            {
                // The writer receives the selected folder list and the record's email count as
                // they stand at this moment.
                m_ObjWriterMang = new WritingManager(m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders, m_ObjViewDTO.m_ObjCurrentRecord.EmailCount);
                RegisterWriterManagerEvents();
                WriteThreadData objWThreadData = new WriteThreadData();
                objWThreadData.m_strUserName = p_strUserName;
                // The destination comes from the record, not from the p_strDestPathUser parameter,
                // so callers must update the record first.
                objWThreadData.m_strDestPath = m_ObjViewDTO.m_ObjCurrentRecord.DestinationPath;
                // WriteMailbox overwrites this with GetWriterType's result.
                objWThreadData.m_enmExportType = checkExportType(p_ObjViewDTO);
                objWThreadData.isResume = p_IsResume;
                WriteMailbox(objWThreadData);
                if (m_ObjViewDTO.m_ObjCurrentRecord.IsEmailSelect)
                {
                    StartWriterThread();
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CreateWriterObject", ex);
            }
        }

        /// <summary>
        /// Each call replaces m_WriterThread without stopping the earlier thread, so callers must
        /// make sure it has ended, as PauseDownlodProcess does by joining it.
        /// </summary>
        private void StartWriterThread()
        {
            m_WriterThread = new Thread(new ThreadStart(DeQueItems));
            m_WriterThread.Start();
        }

        private void CalendarDownload(string f_strUserName, string f_strPassword, string f_strDestPathUser, bool p_bIsPst)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CalendarDownload", ex);
            }
        }

        /// <summary>
        /// A pause sets IsPause at once on the caller's thread, so the running loops see it
        /// immediately. The rest runs on a new thread so that the join does not block the caller.
        /// </summary>
        internal void PauseDownlodProcess(bool p_IsPause)
        {
            try
            {
                if (p_IsPause)
                    Constants.IsPause = p_IsPause;
                //a resume waits for the paused writer thread to end and starts the new one once the reader is reset
                Thread oThread = new Thread(delegate ()
                {
                    lock (m_PauseLock)
                    {
                        // The join and drain apply only to a resume after a writer thread has been
                        // started; a pause goes straight to the reader call.
                        if (!p_IsPause && m_WriterThread != null)
                        {
                            // Join blocks until the old writer's DeQueItems has left its loop, so
                            // two threads never drain the queue at the same time.
                            m_WriterThread.Join();
                            //mails the reader handed over after the writer ended are written first: the folder requested again deletes their temp EML
                            DeQueItems();
                        }
                        // The reader is paused or resumed only after any old writer has finished
                        // and the items left in the queue have been written.
                        m_ObjReaderMang.PauseDownloading(p_IsPause);
                        // A new writer thread is started after the reader resumes, so the items
                        // the resumed reader queues are drained.
                        if (!p_IsPause)
                            StartWriterThread();
                    }
                });
                oThread.Start();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "PauseDownlodProcess", ex);
            }

        }



        private void ContactDownload(string f_strUserName, string f_strPassword, string f_strDestPathUser, bool p_IsPst)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ContactDownload", ex);
            }

        }

        private void DocumentDownload(string f_strDestPathUser)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DocumentDownload", ex);
            }

        }
        
        /// <summary>
        /// Restores a run from serialized reader state. The current reader is logged out and
        /// replaced, the queues are reset to one new queue for the record's user, and the scan
        /// continues on a BackgroundWorker.
        /// </summary>
        internal void CreateReaderObject(string p_strDeserializePath)
        {
            string strUserName = string.Empty;
            Queue objQueue = null;
            BackgroundWorker objBackgroundWorker = null;
            try
            {
                strUserName = m_ObjViewDTO.m_ObjCurrentRecord.UserName;
                objQueue = new Queue();
                //the reader of the login gives way to the restored one
                m_ObjReaderMang.Logout();
                m_ObjReaderMang = new ReadingManager(m_ObjViewDTO);
                
                // A new, empty user-to-reader table is placed in the shared Constants before the
                // new reader is initialized.
                Constants.m_HTUserNameNReaderObj = new Hashtable();

                RegisterReaderManagerEvents();
                // Queues from the earlier run are dropped before the new one is added, so the Add
                // below cannot hit a duplicate key.
                m_HTUserIdNQue.Clear();
                m_ObjReaderMang.IntializeReader(p_strDeserializePath);
                // The queue is keyed by the record's user name, while EnQueItems and DeQueItems
                // look it up by the login user name, so the two names must be equal for restored
                // items to be queued and written.
                m_HTUserIdNQue.Add(strUserName, objQueue);
                // The worker runs f_objBackWorker_DoWork on another thread, so this method returns
                // before the restored scan ends.
                objBackgroundWorker = new BackgroundWorker();

                objBackgroundWorker.WorkerReportsProgress = true;
                objBackgroundWorker.WorkerSupportsCancellation = true;
                objBackgroundWorker.DoWork += new DoWorkEventHandler(f_objBackWorker_DoWork);
                if (objBackgroundWorker.IsBusy != true)
                {
                    objBackgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CreateReaderObject", ex);
            }

        }

        /// <summary>
        /// Worker body for a restored run: it resets the flags, builds the writer in resume mode in
        /// the record's existing destination (GetNewDestPath is not called here), then lets the
        /// reader scan the remaining folders.
        /// </summary>
        private void f_objBackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Constants.IsExporting = true;
                Constants.IsPause = false;
                //filled by ScanFolderItems with the folders still to do, for the writer
                m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders = new List<Folder>();
                string strUserName = m_ObjViewDTO.m_ObjCurrentRecord.UserName;
                string strDestPathUser = m_ObjViewDTO.m_ObjCurrentRecord.DestinationPath;
                // The writer is created before ScanFolderItems so that, with email selected, its
                // thread is already draining the queue when items arrive.
                CreateWriterObject(m_ObjViewDTO, strUserName, strDestPathUser, true);
                m_ObjReaderMang.ScanFolderItems();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_objBackWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// Downloads the folders in list order through the reader, blocking in WaitForResume while
        /// paused. A folder interrupted by an explicit user stop is retried after the resume, and a
        /// folder that throws is logged and skipped.
        /// </summary>
        private void FolderwiseDownload(List<Folder> p_ObjFolderList, string f_strUserName, Filter f_ObjFilter)
        {
            try
            {
                if (!Constants.IsPause)
                {
                    for (int index = 0; index < p_ObjFolderList.Count; index++)
                    {
                        Folder objFolder = null;
                        try
                        {
                            objFolder = p_ObjFolderList[index];
                            int cde = 0;
                            // Blocks while a pause is in effect; if the pause still holds
                            // afterwards, the else branch below breaks out of the loop.
                            m_ObjReaderMang.WaitForResume();
                            if (!Constants.IsPause)
                            {
                                // Demo limit: once 100 mails are counted, every remaining folder
                                // is skipped but still reported to the view as done. cde is still
                                // 0 here, so its checks always pass.
                                if (Constants.IsDemoVersion && Constants.m_MailCount >= 100)
                                {
                                    if (this.OnDownloadFolder != null && !Constants.IsPause && cde != 1 && cde != 4)
                                        this.OnDownloadFolder();
                                    continue;
                                }
                                else
                                {
                                if (this.OnCurrentFolder != null)
                                    this.OnCurrentFolder(objFolder.m_strFolderName);
                                m_ObjReaderMang.GetFolderItems(f_strUserName, objFolder.m_objFolderID, f_ObjFilter);
                                // Error code of the reader's last operation, used below to choose
                                // between retry, report and log.
                                cde = m_ObjReaderMang.GetLastErrorCode();
                                //paused in the folder: after the resume the folder is requested again (its downloaded mails are skipped)
                                if (m_ObjReaderMang.WaitForResume() && cde == ReadingManager.ERROR_CODE_USER_STOP_EXPLICITLY)
                                {
                                    // Stepping index back makes the continue revisit the same
                                    // folder. Example: a stop during the third folder (index 2)
                                    // sets index to 1, and the loop increment brings it back to 2.
                                    index--;
                                    continue;
                                }
                                // A folder counts as done for the view only when no pause or
                                // logout happened and the reader did not fail on network or login;
                                // otherwise, including when no handler is attached, the error code
                                // is logged.
                                if (this.OnDownloadFolder != null && !Constants.IsPause && !Constants.IsLogOut && cde != ReadingManager.ERROR_CODE_NETWORK_NOT_AVAILABLE && cde != ReadingManager.ERROR_CODE_INVALID_USER_LOGIN)
                                    this.OnDownloadFolder();
                                else
                                    MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "FolderwiseDownload::" + objFolder.m_strFolderName + ":: ErroCode :: ", cde.ToString());
                                    
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception in one folder does not end the loop; the next folder is
                            // tried.
                            MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "FolderwiseDownload::foreach :: ", ex);
                        }
                    }
                    // Server mails are deleted only after the whole loop finishes without a pause
                    // or logout.
                    if (f_ObjFilter.f_bIsDeleteAfterDownload && !Constants.IsPause && !Constants.IsLogOut)
                        m_ObjReaderMang.DeleteServerMails();
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "FolderwiseDownload", ex);
            }
        }

        #region "Serialization"

        /// <summary>
        /// Prepares a stop for saving: clears IsExporting, asks the reader for the user's
        /// serialized state path, and copies the four progress markers from the record into the
        /// caller's history.
        /// </summary>
        internal string getSerializePath(string p_strUserName, ref History p_CurrentHistory)
        {
            string strSerializationPath = string.Empty;
            try
            {
                // With IsExporting false, the writer thread's wait for items ends, so it can reach
                // its exit check.
                Constants.IsExporting = false;
                strSerializationPath = m_ObjReaderMang.getSerializePath(p_strUserName);
                p_CurrentHistory.LastEmailID = m_ObjViewDTO.m_ObjCurrentRecord.LastEmailID;
                p_CurrentHistory.LastContactID = m_ObjViewDTO.m_ObjCurrentRecord.LastContactID;
                p_CurrentHistory.LastCalendarID = m_ObjViewDTO.m_ObjCurrentRecord.LastCalendarID;
                p_CurrentHistory.LastDocumentID = m_ObjViewDTO.m_ObjCurrentRecord.LastDocumentID;
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "getSerializePath", ex);
            }
            return strSerializationPath;
        }

        #endregion

        #endregion "Methods"

        #region "Thread Ops"

        /// <summary>
        /// This method start reading the mailbox & store the items into a Queue
        /// </summary>
        /// <param name="p_ObjThreadData">Input data for reading process.</param>
        internal void ReadMaibox(object p_ObjThreadData)
        {
            string strUserName = string.Empty;
            string strPwd = string.Empty;
            Queue objQueue = null;
            bool blnFetchFirstLevelFolderInfo = true;
            try
            {
                objQueue = new Queue();
                ReadThreadData objReadThreadData = (ReadThreadData)p_ObjThreadData;
                strUserName = objReadThreadData.m_strUserName;
                strPwd = objReadThreadData.m_strPassWord;
                // The reader is initialized with the credentials and first-level folder info
                // before the queue is registered, and Scan runs afterwards, so the items it
                // reports find their queue.
                m_ObjReaderMang.IntializeReader(strUserName, strPwd, blnFetchFirstLevelFolderInfo);
                // Add throws if a queue already exists under this name; the catch logs it, and
                // Scan is not reached.
                m_HTUserIdNQue.Add(strUserName, objQueue);
                m_ObjReaderMang.Scan(strUserName);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReadMaibox", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ReadMaibox", ex.StackTrace);
            }
        }

        /// <summary>
        /// This method start writing the mailbox. This method retrieves items from the queye & store the items on the storage device eg. HardDisk, Tape, Floppy etc.
        /// </summary>
        /// <param name="p_ObjWriteThreadData">Input data for Writing process.</param>
        /// 
        internal void WriteMailbox(object p_ObjWriteThreadData)
        {
            WriteThreadData objWriteThreadData = null;
            string strUserName = string.Empty;
            string strDestPath = string.Empty;
            // Computed outside the try and written back to the record as an int, which
            // checkExportType and the release check in DeQueItems read later.
            ExportType enmExportType = GetWriterType();
            m_ObjViewDTO.m_ObjCurrentRecord.ExportType = (int)enmExportType;
            string strDest = string.Empty;
            try
            {
                objWriteThreadData = (WriteThreadData)p_ObjWriteThreadData;
                objWriteThreadData.m_enmExportType = enmExportType;
                strUserName = objWriteThreadData.m_strUserName;
                strDestPath = objWriteThreadData.m_strDestPath;
                // The resume flag is set on the writer before it is initialized.
                m_ObjWriterMang.m_isResume = objWriteThreadData.isResume;
                strDest = strDestPath;
                // PST and PAW writers are initialized only when email, calendar or contacts are
                // selected, and MSG and MBOX writers always; for EML, IntializeWriter is not
                // called here.
                if ((enmExportType == ExportType.PST || enmExportType == ExportType.PAW) &&
                    (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisEmailSelect ||
                    m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisCalendarSelect ||
                    m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisContactSelect))
                {
                    m_ObjWriterMang.IntializeWriter(strDest, GetWriterType(), strUserName, strDestPath);
                }
                else if (enmExportType == ExportType.MSG || enmExportType == ExportType.MBOX)
                {
                    m_ObjWriterMang.IntializeWriter(strDest, GetWriterType(), strUserName, strDestPath);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriteMailbox", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriteMailbox", ex.StackTrace);
            }
        }

        /// <summary>
        /// Picks the first selected option in the order PST, MSG, MBOX, ASPOSE (PAW); with none
        /// selected, or if reading the DTO throws, the result is EML. Example: with both PST and
        /// MSG set, the result is PST.
        /// </summary>
        private ExportType GetWriterType()
        {
            try
            {
                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBPST)
                {
                    return ExportType.PST;
                }
                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMSG)
                {
                    return ExportType.MSG;
                }
                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBMBOX)
                {
                    return ExportType.MBOX;
                }
                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisRBASPOSE)
                {
                    return ExportType.PAW;
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetWriterType", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetWriterType", ex.StackTrace);
            }
            return ExportType.EML;
        }

        /// <summary>
        /// This method deQueues the items from the queue & write it into the required format.
        /// </summary>
        internal void DeQueItems()
        {
            string strUserName = string.Empty;
            string strDestPath = string.Empty;
            string strPath = string.Empty;
            Queue objQueue = null;
            object obj = null;

            try
            {

                // This event is never set, so WaitOne(500) below is a 500 ms pause between queue
                // checks.
                ManualResetEvent emptyEvent = new ManualResetEvent(false);

                strUserName = m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName;
                strDestPath = m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath;
                strPath = strDestPath;
                // The queue is looked up once, by the login user name; a queue that later replaces
                // it in the hashtable is not seen by this loop.
                if (m_HTUserIdNQue.ContainsKey(strUserName))
                    objQueue = (Queue)m_HTUserIdNQue[strUserName];
                obj = null;

                while (true)
                {
                    try
                    {
                        // Demo limit: writing stops once 100 mails are counted.
                        if (Constants.IsDemoVersion && Constants.m_MailCount >= 100)
                        {
                            break;
                        }

                        // Waits while the queue is empty and an export is running; the wait ends
                        // when an item arrives or IsExporting becomes false.
                        while (objQueue != null && objQueue.Count == 0
                            && Constants.IsExporting)
                        {
                            if (Constants.IsDemoVersion && Constants.m_MailCount >= 100)
                            {
                                break;
                            }
                            emptyEvent.WaitOne(500);
                        }

                        // Dequeues under the same lock as EnQueItems, since the reader may be
                        // enqueueing at the same moment.
                        lock (m_HTUserIdNQue)
                        {
                            if (objQueue.Count > 0)
                                obj = objQueue.Dequeue();
                        }
                        if (obj != null)
                            m_ObjWriterMang.AddItem(obj, strPath);
                        // The loop exits only when the queue is empty and the run has completed,
                        // paused or logged out, so items queued before a pause are still written.
                        if ((Constants.IsComplete || Constants.IsPause || Constants.IsLogOut) && objQueue.Count == 0)
                        {
                            break;
                        }
                        // Cleared so that a pass that dequeues nothing does not write the previous
                        // item again.
                        if (obj != null)
                            obj = null;

                    }
                    catch (Exception ex)
                    {
                        MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DeQueItems", ex.Message);
                        // After a failed item the loop goes on with the next one.
                        obj = null;
                    }

                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DeQueItems", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DeQueItems", ex.StackTrace);
            }
            finally
            {
                if (obj != null)
                    obj = null;
                // The writer is released when exporting has stopped or the demo limit was reached,
                // unless the record's export type is 1 or a pause is active, so a paused run keeps
                // its writer.
                if ((!Constants.IsExporting || Constants.IsDemoVersion && Constants.m_MailCount >= 100) && m_ObjViewDTO.m_ObjCurrentRecord.ExportType != 1)
				{
				    if(!Constants.IsPause)
                    m_ObjWriterMang.ReleaseWriter();
				}
            }
        }

        /// <summary>
        /// Drops every user's queue. A running DeQueItems loop keeps the Queue it already fetched,
        /// and later enqueues find no queue until one is added again.
        /// </summary>
        internal void ResetUserQueue()
        {
            m_HTUserIdNQue.Clear();
        }
        #endregion
    }
}
