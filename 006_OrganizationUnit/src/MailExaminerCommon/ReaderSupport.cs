using System;
using System.Collections.Generic;
using System.Net.Security;
using TORTEZA.DalvoNix;

namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// One IMAP command and the state of its response (used by the reader's response loop).
    /// </summary>
    public class ReceiveResponseParams
    {
        public string command;
        public SslStream ssl;
        //append the response to fileName instead of returning it in DownloadingString
        public bool bAppendDataTofile;
        public string fileName;
        public bool result = true;
        public bool isMailProper = true;
        public bool isForceFullyCloseConnection;
        public bool RetryDownloading;
        public bool chkforOK_MSG;
        public string DownloadingString;
    }

    /// <summary>
    /// A mail that could not be downloaded or processed.
    /// </summary>
    [Serializable]
    public class ImproperMailInfo
    {
        public string EMLPath;
        public string Subject;
        public string UID;
        public string FolderName;
        public string FolderPath;
        public FolderID FolderId;
        public bool Unread;
    }

    /// <summary>
    /// Download state of one folder: downloaded mails, skipped UIDs, last downloaded UID.
    /// </summary>
    [Serializable]
    public class FolderContainEntry
    {
        public List<string> SkippedUids = new List<string>();
        public Dictionary<string, MailEntry> MailList = new Dictionary<string, MailEntry>();
        public string LastDownloadedUID;
    }

    /// <summary>
    /// Attachment filter of MailManipulator.MailHeaderPropertiesMapping.
    /// </summary>
    [Serializable]
    public class AttachFilterOptions
    {
    }

    /// <summary>
    /// Month names as IMAP writes them in dates (SEARCH SINCE/BEFORE).
    /// </summary>
    public static class CloudMessage
    {
        public const string January = "Jan";
        public const string February = "Feb";
        public const string March = "Mar";
        public const string April = "Apr";
        public const string May = "May";
        public const string June = "Jun";
        public const string July = "Jul";
        public const string August = "Aug";
        public const string September = "Sep";
        public const string October = "Oct";
        public const string November = "Nov";
        public const string December = "Dec";
    }
}
