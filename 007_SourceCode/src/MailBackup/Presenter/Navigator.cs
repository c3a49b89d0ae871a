/*
 * Caches at most one instance of each view in a Hashtable keyed by the ViewNames value's string,
 * and hands every view the same ViewDTO, this navigator and the Manager passed in. NavigateToView
 * redirects requests for the backup option view to the progress view while exporting or complete,
 * gets or builds the view through CreateAndRegister, then raises OnUpdateUI so a listener can show
 * it. Folder-list and percentage events from the login and backup option views are re-raised as
 * this class's own events. ResetAllUserControls drops every cached view and the shared DTO, so the
 * next navigation builds fresh ones. Most methods log exceptions through MessageConst and swallow
 * them.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using MailBackup.View;
using MailBackup.Common;


namespace MailBackup.Presenter
{
    class Navigator
    {
        #region Properties

        /// <summary>
        /// Class label passed to every LogError call made here.
        /// </summary>
        const string CLASS_NAME = "Navigator";  
        SysFrmLoginInfo m_ObjLoginInfo;
        SysFrmBackupOption m_ObjBackupOption;
        SysFrmThrottlingOption m_ObjThrottlingOption;
        SysFrmBackupHistory m_ObjBackupHistory;
        SysFrmBackupProgress m_ObjBackupProgress;
        AboutUs m_ObjAboutUs;
        /// <summary>
        /// Key is ViewNames.ToString() and the value is the view object. Lookups, inserts and
        /// resets all use that same string form.
        /// </summary>
        Hashtable m_HTObjStoreView;
        /// <summary>
        /// One DTO is shared by every view created here. ResetAllUserControls replaces it, so views
        /// built before a reset were given the old instance.
        /// </summary>
        ViewDTO m_ObjViewDTO;

        #endregion

        #region Constructor

        public Navigator()
        {
            m_ObjLoginInfo = null;
            m_ObjBackupOption = null;
            m_ObjThrottlingOption = null;
            m_ObjBackupHistory = null;
            m_ObjBackupProgress = null;
            m_ObjAboutUs = null;
            m_HTObjStoreView = new Hashtable();
            m_ObjViewDTO = new ViewDTO();
        }

        #endregion

        #region Events

        /// <summary>
        /// Carries the view name after any redirect, plus the view object, which is null when
        /// creation failed.
        /// </summary>
        public delegate void updateUI(ViewNames View, object Obj);
        public event updateUI OnUpdateUI;

        public delegate void FolderList(Hashtable p_ObjFolderList);
        public event FolderList OnFolderListFound;

        public delegate void UpdatePerc(float p_PercVal);
        public event UpdatePerc OnUpdatePerc;

        /// <summary>
        /// Relays progress from the backup option view to this class's subscribers. An exception
        /// thrown by a subscriber is logged and not passed back to the view.
        /// </summary>
        private void BackupOption_OnUpdatePerc(float p_PercVal)
        {
            try
            {
                if (OnUpdatePerc != null)
                    OnUpdatePerc(p_PercVal);
            }
            catch (Exception e)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "BackupOption_OnUpdatePerc", e);
            }
        }

        /// <summary>
        /// Relays the folder list from the login view in the same way. Subscriber exceptions are
        /// logged here.
        /// </summary>
        private void p_ObjSysFrmLoginInfo_OnFolderListFound(Hashtable p_HTFolderList)
        {
            try
            {
                if (OnFolderListFound != null)
                    OnFolderListFound(p_HTFolderList);
            }
            catch (Exception e)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "p_ObjSysFrmLoginInfo_OnFolderListFound", e);
            }
        }

        /// <summary>
        /// Raised with the login DTO's user name when the history or backup option view is first
        /// built.
        /// </summary>
        public delegate void UpdateUserName(string p_UserName);
        public event UpdateUserName OnUpdateUserName;

        /// <summary>
        /// Called only for a newly built option view, because views are created only when missing
        /// from the cache, so each instance is subscribed once.
        /// </summary>
        private void RegisterBackupOptionEvents(SysFrmBackupOption p_ObjBackupOption)
        {
            try
            {
                p_ObjBackupOption.OnUpdatePerc += BackupOption_OnUpdatePerc;
            }
            catch (Exception e)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterBackupOptionEvents", e);
            }
        }

        #region Private Methods


        private void RegisterLoginInfoEvents(SysFrmLoginInfo p_ObjSysFrmLoginInfo)
        {
            try
            {
                p_ObjSysFrmLoginInfo.OnFolderListFound += p_ObjSysFrmLoginInfo_OnFolderListFound;
            }
            catch (Exception e)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterLoginInfoEvents", e);
            }
        }



        #endregion


        #endregion

        #region Methods

        /// <summary>
        /// Returns the cached view if there is one. Otherwise it builds the view, wires its events,
        /// caches it and returns it. The result is null for a name with no case, or when an
        /// exception is logged.
        /// </summary>
        private object CreateAndRegister(ViewNames p_ViewName, Manager p_ManagerObj)
        {
            object l_ObjView = null;
            try
            {
                l_ObjView = LookUpInHashTable(p_ViewName);
                if (l_ObjView == null)
                {
                    switch (p_ViewName)
                    {
                        case ViewNames.SysFrmLoginInfo:
                            m_ObjLoginInfo = new SysFrmLoginInfo(this, m_ObjViewDTO, p_ManagerObj);
                            RegisterLoginInfoEvents(m_ObjLoginInfo);
                            // Hashtable.Add throws on a duplicate key, and the lookup above
                            // guarantees this key is absent.
                            m_HTObjStoreView.Add(p_ViewName.ToString(), m_ObjLoginInfo);
                            return m_ObjLoginInfo;

                        case ViewNames.SysFrmBackupHistory:
                            m_ObjBackupHistory = new SysFrmBackupHistory(this, m_ObjViewDTO, p_ManagerObj);
                            // Subscribers get the user name currently held in the login section of
                            // the shared DTO.
                            if (OnUpdateUserName != null)
                                OnUpdateUserName(m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName);
                            m_HTObjStoreView.Add(p_ViewName.ToString(), m_ObjBackupHistory);

                            // Building the history view also builds the option view if it is not
                            // cached yet. A later request for the option view then finds this
                            // instance, so that request does not raise OnUpdateUserName.
                            if (!m_HTObjStoreView.Contains(ViewNames.SysFrmBackupOption.ToString()))
                            {
                                m_ObjBackupOption = new SysFrmBackupOption(this, m_ObjViewDTO, p_ManagerObj);
                                RegisterBackupOptionEvents(m_ObjBackupOption);
                                m_HTObjStoreView.Add(ViewNames.SysFrmBackupOption.ToString(), m_ObjBackupOption);
                            }

                            return m_ObjBackupHistory;

                        case ViewNames.SysFrmBackupOption:
                            m_ObjBackupOption = new SysFrmBackupOption(this, m_ObjViewDTO, p_ManagerObj);
                            if (OnUpdateUserName != null)
                                OnUpdateUserName(m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName);
                            RegisterBackupOptionEvents(m_ObjBackupOption);
                            m_HTObjStoreView.Add(p_ViewName.ToString(), m_ObjBackupOption);
                            return m_ObjBackupOption;

                        case ViewNames.SysFrmThrottlingOption:
                            m_ObjThrottlingOption = new SysFrmThrottlingOption(this, m_ObjViewDTO, p_ManagerObj);
                            m_HTObjStoreView.Add(p_ViewName.ToString(), m_ObjThrottlingOption);
                            return m_ObjThrottlingOption;

                        case ViewNames.SysFrmBackupProgress:
                            m_ObjBackupProgress = new SysFrmBackupProgress(this, m_ObjViewDTO, p_ManagerObj);
                            m_HTObjStoreView.Add(p_ViewName.ToString(), m_ObjBackupProgress);
                            return m_ObjBackupProgress;

                        // Built without the navigator, the DTO or the manager, and no events are
                        // wired.
                        case ViewNames.SysFrmAboutUs:
                            m_ObjAboutUs = new AboutUs();
                            m_HTObjStoreView.Add(p_ViewName.ToString(), m_ObjAboutUs);
                            return m_ObjAboutUs;

                    }
                }
            }
            catch (Exception err)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CreateAndRegister", err.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CreateAndRegister", err.StackTrace);
            }
            return l_ObjView;
        }

        /// <summary>
        /// Returns null for a view not built yet, including every view after ResetAllUserControls.
        /// </summary>
        internal object LookUpInHashTable(ViewNames p_ViewName)
        {
            object l_ObjView = null;
            try
            {
                if (m_HTObjStoreView.ContainsKey(p_ViewName.ToString()))
                {
                    l_ObjView = m_HTObjStoreView[p_ViewName.ToString()];
                }
            }
            catch (Exception err)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LookUpInHashTable", err.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LookUpInHashTable", err.StackTrace);

            }
            return l_ObjView;
        }


        /// <summary>
        /// Navigator to view
        /// </summary>
        /// <param name="p_SpecificView"></param>
        public void NavigateToView(ViewNames p_SpecificView, Manager p_MangObj)
        {
            object l_ObjView = null;
            try
            {
                // Example: with IsExporting true, a request for SysFrmBackupOption becomes
                // SysFrmBackupProgress, and OnUpdateUI reports that name. The IsComplete check
                // below does the same after an export finishes.
                if ((p_SpecificView == ViewNames.SysFrmBackupOption)
                    && (Constants.IsExporting == true))
                {
                    p_SpecificView = ViewNames.SysFrmBackupProgress;
                }

                if ((p_SpecificView == ViewNames.SysFrmBackupOption)
                    && (Constants.IsComplete == true))
                {
                    p_SpecificView = ViewNames.SysFrmBackupProgress;
                }

                l_ObjView = CreateAndRegister(p_SpecificView, p_MangObj);
                // Raised even when the view object is null.
                if (OnUpdateUI != null)
                {
                    OnUpdateUI(p_SpecificView, l_ObjView);
                }
            }
            catch (Exception err)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "NavigateToView", err.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "NavigateToView", err.StackTrace);
            }
        }

        internal History GetViewDtoHistoryObject()
        {
            // Stamps the current record with the download start time from the option DTO before
            // handing it out, so the record always carries that time.
            m_ObjViewDTO.m_ObjCurrentRecord.DateTime = m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime;
            return m_ObjViewDTO.m_ObjCurrentRecord;
        }

        /// <summary>
        /// The Hashtable indexer returns null for a missing key, so views never built are skipped
        /// without error.
        /// </summary>
        internal void ResetAllUserControls()
        {
            try
            {
                if (m_HTObjStoreView[ViewNames.SysFrmAboutUs.ToString()] != null)
                {
                    m_HTObjStoreView[ViewNames.SysFrmAboutUs.ToString()] = null;
                }
                if (m_HTObjStoreView[ViewNames.SysFrmBackupHistory.ToString()] != null)
                {
                    m_HTObjStoreView[ViewNames.SysFrmBackupHistory.ToString()] = null;
                }
                if (m_HTObjStoreView[ViewNames.SysFrmBackupOption.ToString()] != null)
                {
                    m_HTObjStoreView[ViewNames.SysFrmBackupOption.ToString()] = null;
                }
                if (m_HTObjStoreView[ViewNames.SysFrmBackupProgress.ToString()] != null)
                {
                    m_HTObjStoreView[ViewNames.SysFrmBackupProgress.ToString()] = null;
                }
                if (m_HTObjStoreView[ViewNames.SysFrmLoginInfo.ToString()] != null)
                {
                    m_HTObjStoreView[ViewNames.SysFrmLoginInfo.ToString()] = null;
                }
                if (m_HTObjStoreView[ViewNames.SysFrmThrottlingOption.ToString()] != null)
                {
                    m_HTObjStoreView[ViewNames.SysFrmThrottlingOption.ToString()] = null;
                }

                // The DTO is replaced and the table cleared, so every later lookup misses and the
                // next navigation builds new views that share an empty DTO.
                m_ObjViewDTO = new ViewDTO();
                m_HTObjStoreView.Clear();

            }
            catch (Exception err)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ResetAllUserControls", err.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ResetAllUserControls", err.StackTrace);
            }
        }


        internal Boolean CheckIsExporting()
        {
            // Gives callers read access to the global exporting flag.
            return Constants.IsExporting;
        }

        /// <summary>
        /// Change the language of the main form
        /// </summary>
        public delegate void ChangeResourceFile();
        public event ChangeResourceFile OnChangeResourceFile;

        /// <summary>
        /// Raises OnChangeResourceFile with no arguments, and does nothing when there are no
        /// subscribers.
        /// </summary>
        internal void ChangeMainFormResources()
        {
            if (OnChangeResourceFile != null)
            {
                OnChangeResourceFile();
            }
        }
        #endregion
    }
}
