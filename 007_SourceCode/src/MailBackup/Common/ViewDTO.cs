using System;
using System.Collections.Generic;
using System.Data;

namespace MailBackup.Common
{
    /// <summary>
    /// This is view DT class
    /// </summary>
    class ViewDTO
    {
        #region Members

        #region BMDLL Members Revert

        #region SysFormLogin Members

        /// <summary>
        /// Ref pointer to object of class SysFrmLoginInfoDTO
        /// </summary>
        internal SysFrmLoginInfoDTO m_ObjSysFrmLoginInfoDTO = null;


        #endregion

        /// <summary>
        /// Ref pointer to object of class SysFrmBackupOptionDTO
        /// </summary>
        internal SysFrmBackupOptionDTO m_ObjSysFrmBackupOptionDTO = null;

        /// <summary>
        /// The constructor fills the three Sys... DTO fields. m_HistoryDto and m_ObjCurrentRecord
        /// stay null until assigned.
        /// </summary>
        internal SysFrmThrottlingOptionDTO m_ObjSysFrmThrottlingDTO = null;

        internal System.Collections.Generic.List<History> m_HistoryDto = null;

        #endregion

        internal History m_ObjCurrentRecord = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor to initialize the class variables
        /// </summary>
        internal ViewDTO()
        {
            #region BMDLL Members Revert

            #region SysFormLogin Members

            // Created eagerly, so callers can set fields on these DTOs without a null check.
            m_ObjSysFrmLoginInfoDTO = new SysFrmLoginInfoDTO();


            #endregion

            m_ObjSysFrmBackupOptionDTO = new SysFrmBackupOptionDTO();

            m_ObjSysFrmThrottlingDTO = new SysFrmThrottlingOptionDTO();


            #endregion
        }
        #endregion

        #region BMDLL Members Revert

        #region SysFormLoginInfo Class

        /// <summary>
        /// class will be used to wrap the values for sysformlogininfo
        /// </summary>
        internal class SysFrmLoginInfoDTO
        {
            /// <summary>
            /// m_strUserName will be used to store user name
            /// </summary>
            internal string m_strUserName = string.Empty;

            /// <summary>
            /// m_strPassword will be used to store password
            /// </summary>
            internal string m_strPassword = string.Empty;

            /// <summary>
            /// m_bRememberCred will be used to store remeber cred
            /// </summary>
            internal bool m_bRememberCred;
        }

        #endregion

        #region SysFormBackupOption Class

        /// <summary>
        /// class will be used to wrap the values for SysFormBackupOption
        /// </summary>
        internal class SysFrmBackupOptionDTO
        {
            /// <summary>
            /// m_bisEmailSelect will be used to check if is email select
            /// </summary>
            internal bool m_bisEmailSelect = false;
            /// <summary>
            /// m_bisCalendarSelect will be used to check if is calender select
            /// </summary>
            internal bool m_bisCalendarSelect = false;
            /// <summary>
            /// m_bisContactSelect will be used to check if is contact select
            /// </summary>
            internal bool m_bisContactSelect = false;
            /// <summary>
            /// m_bisDocSelect will be used to check if is doc select
            /// </summary>
            internal bool m_bisDocSelect = false;
            /// <summary>
            /// m_bisRBEML will be used to check if rbeml is selected.
            /// </summary>
            internal bool m_bisRBEML = false;
            /// <summary>
            /// m_bisRBMSG will be used to check if rbmsg is selected.
            /// </summary>
            internal bool m_bisRBMSG = false;
            /// <summary>
            /// m_bisRBpst will be used to check if rbpst is selected.
            /// </summary>
            internal bool m_bisRBPST = false;
            /// <summary>
            /// m_bisRBMBOX will be used to check if rbmbox is selected.
            /// </summary>
            internal bool m_bisRBMBOX = false;
            /// <summary>
            /// m_bisRBASPOSE will be used to check if rbaspose is selected.
            /// </summary>
            internal bool m_bisRBASPOSE = false;
            /// <summary>
            /// m_bIsDeleteAfterDownload will be used to check if delete after download .
            /// </summary>
            internal bool m_bIsDeleteAfterDownload = false;

            internal bool m_bIsApplyFilter = false;

            /// <summary>
            /// m_strDestPath will be used to store the dest path
            /// </summary>
            internal string m_strDestPath = string.Empty;


            /// <summary>
            /// Both dates start at DateTime.MinValue, which is also default(DateTime), so an unset
            /// date and an explicit MinValue look the same.
            /// </summary>
            internal DateTime m_DtFromDate = DateTime.MinValue;

            internal DateTime m_DtToDate = DateTime.MinValue;


            internal bool m_bIsTimeIntervals = false;

            /// <summary>
            /// Starts null, not empty. Code that reads it must handle null before iterating.
            /// </summary>
            internal List<TORTEZA.DalvoNix.Folder> m_LstSelectedFolders = null;

            internal DateTime m_DtStartDownloadTime = DateTime.MinValue;
        }


        #endregion

        /// <summary>
        /// Throttling settings. The constructor always creates the time-slot table, so
        /// m_DTObjTimeSlot is non-null after construction.
        /// </summary>
        internal class SysFrmThrottlingOptionDTO
        {
            internal DataTable m_DTObjTimeSlot = null;
            internal DateTime m_FromTime = DateTime.MinValue;
            internal DateTime m_ToTime = DateTime.MinValue;
            internal decimal m_decInternalBW = 0;
            internal decimal m_decThrottleVal = 0;
            internal SysFrmThrottlingOptionDTO()
            {
                m_DTObjTimeSlot = new DataTable();
                // Rows must supply DateTime for FromTime and ToTime and decimal for ThrottleVal. A
                // value that cannot convert to the column type makes the DataTable throw on
                // assignment. Code that reads columns by name breaks if these names change.
                m_DTObjTimeSlot.Columns.Add("FromTime", typeof(DateTime));
                m_DTObjTimeSlot.Columns.Add("ToTime", typeof(DateTime));
                m_DTObjTimeSlot.Columns.Add("ThrottleVal", typeof(Decimal));
            }
        }

        /// <summary>
        /// Progress Thread Count Values
        /// </summary>
        internal class SysFrmProgressDTO
        {
            /// <summary>
            /// Progress counters start at 0. The ViewDTO constructor does not create an instance of
            /// this class.
            /// </summary>
            internal int m_iPercVal = 0;
            internal int m_iEmailCount = 0;
            internal int m_iCalCount = 0;
            internal int m_iContCount = 0;
            internal int m_iDocmCount = 0;
        }
        #endregion
    }
}
