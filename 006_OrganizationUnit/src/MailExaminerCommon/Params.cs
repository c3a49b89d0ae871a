using System;
using System.Data;
using TORTEZA.DalvoNix;

namespace TORTEZA.MailExaminerCommon
{
    public enum Mode
    {
        DISK,
        Resume,
        Genegral
    }

    public enum ScanType
    {
        SCAN_LIST
    }

    /// <summary>
    /// Parameters of ICloudReader.GetFolderItems.
    /// </summary>
    [Serializable]
    public class GetParams
    {
        //download only the header block of each mail
        public bool DownloadOnlyHeaders;
    }

    /// <summary>
    /// GetFolderItems parameters of the cloud reader: date filter ("d-month-yyyy"), deletion and throttling.
    /// </summary>
    [Serializable]
    public class CloudGetParams : GetParams
    {
        public bool IsDeleteTheServerMails;
        public string FromFilterDate;
        public string ToFilterDate;
        public bool IsUseTimeSloatThrottleList;
        public ThrottleOptions[] ThrottleValueList;
    }

    /// <summary>
    /// Parameters of ICloudReader.Scan.
    /// </summary>
    [Serializable]
    public class ScanParams : GetParams
    {
        public ScanType m_objScanType;
        public Mode m_objMode;
        public int m_iNumOfThreadsInPool;
        public CheckItemType m_ObjScanObjectList;
    }

    [Serializable]
    public class DownloadParams : ScanParams
    {
        public bool IsDownloadAll_MAIL;
    }

    /// <summary>
    /// Bandwidth limit for a time slot.
    /// </summary>
    [Serializable]
    public class ThrottleOptions
    {
        public DateTime StartTime;
        public DateTime EndTime;
        public long Throttlingkbps;
        public float ThrottlingPercentage;
    }

    /// <summary>
    /// Item kinds to scan.
    /// </summary>
    [Serializable]
    public class CheckItemType
    {
        public bool bChkAll;
        public bool bCkhMail;
    }

    /// <summary>
    /// Reader creation parameters when the reader is restored from a serialized state file.
    /// </summary>
    [Serializable]
    public class CreateParam
    {
        public string m_strDeSerialiseFilePath;
        public bool m_IsDemoVersion;
    }

    /// <summary>
    /// Reader creation parameters for a new login to an IMAP server.
    /// </summary>
    [Serializable]
    public class CreateCloudParams : CreateParam
    {
        public string HostName;
        public int PortNumber;
        //folder of the downloaded EML files
        public string m_strDestinationPath;
        public string UserName;
        public string Password;
    }

    /// <summary>
    /// Sent by the reader when all items of a folder are downloaded.
    /// </summary>
    [Serializable]
    public class ClsFolderCompletion
    {
        public FolderID m_objFolderID;
    }

    /// <summary>
    /// Contacts to write as vCards (and into a PST).
    /// </summary>
    public class WriteContactEntry
    {
        public DataTable m_ObjDTContact;
        public string m_strDestPath;
        public bool m_bIsPST;
    }
}
