/*
 * Plain data carriers with only fields and constructors that set defaults. Filter groups item-type
 * selection flags, format flags, a destination path, a date range, a time-interval flag and a
 * throttle table. ReadThreadData and WriteThreadData bundle per-user values, and EntryFound pairs
 * an entry count with a download type and user name. Callers fill the fields after construction.
 */
using System;
using System.Data;
using MailBackup.Common;

namespace MailBackup.Presenter
{
    class Filter
    {
        internal Boolean f_bisEmailSelect;
        internal Boolean f_bisCalendarSelect;
        internal Boolean f_bisContactSelect;
        internal Boolean f_bisDocSelect;
        internal Boolean f_bisRBEML;
        internal Boolean f_bisRBMSG;
        internal Boolean f_bisRBPST;
        internal Boolean f_bisRBMBOX;
        internal Boolean f_bisRBASPOSE;
        internal Boolean f_bIsDeleteAfterDownload;
        internal Boolean f_bIsApplyFilter;
        internal String f_strDestPath;
        /// <summary>
        /// Both dates start at DateTime.MinValue, so an unset range cannot be told apart from one
        /// set to that value.
        /// </summary>
        internal DateTime f_DtFromDate;
        internal DateTime f_DtToDate;
        internal Boolean f_bIsTimeIntervals;       
        internal DataTable f_DTThrottleVal;

        public Filter()
        {
            this.f_bisEmailSelect = false;
            this.f_bisCalendarSelect = false;
            this.f_bisContactSelect = false;
            this.f_bisDocSelect = false;
            this.f_bisRBEML = false;
            this.f_bisRBMSG = false;
            this.f_bisRBPST = false;
            this.f_bisRBMBOX = false;
            this.f_bisRBASPOSE = false;
            this.f_bIsDeleteAfterDownload = false;
            this.f_bIsApplyFilter = false;    
            this.f_strDestPath = String.Empty;
            this.f_DtFromDate = DateTime.MinValue;
            this.f_DtToDate = DateTime.MinValue;
            this.f_bIsTimeIntervals = false;
            // Stays null until a caller assigns a table, so anything reading it must handle null.
            this.f_DTThrottleVal = null;
        }
    }

    class ReadThreadData
    {

        internal String m_strUserName;
        internal String m_strPassWord;

        public ReadThreadData()
        {
            m_strUserName = String.Empty;
            m_strPassWord = String.Empty;
        }
    }

    class WriteThreadData
    {   
        internal String m_strUserName;
        internal String m_strDestPath;
        /// <summary>
        /// Not set in the constructor, so it starts as false, the default for Boolean.
        /// </summary>
        internal Boolean isResume { get; set; }
        internal MailBackup.Common.ExportType m_enmExportType;

        public WriteThreadData()
        {
            m_strUserName = String.Empty;
            m_strDestPath = String.Empty;
            // The export type is EML unless the caller changes it.
            m_enmExportType = MailBackup.Common.ExportType.EML;
        }
    }

    public class EntryFound
    {
        internal int m_iEntryCnt;
        internal DOWNLOAD_TYPE m_enmDownloadType;
        internal string m_strUserName;

        public EntryFound(int p_iEntryCnt, DOWNLOAD_TYPE p_enmDownloadType, string p_strUserName)
        {
            m_iEntryCnt = 0;
            m_strUserName = String.Empty;
            // These assignments replace the zero and empty values set just above, so the fields
            // end up holding exactly the arguments, including a null user name if null is passed.
            m_iEntryCnt = p_iEntryCnt;
            m_enmDownloadType = p_enmDownloadType;
            m_strUserName = p_strUserName;
        }
    }
}
