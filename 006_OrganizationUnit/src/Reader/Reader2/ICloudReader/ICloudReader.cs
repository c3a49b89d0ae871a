using System;
using System.Collections;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;

namespace TORTEZA.Reader.Reader2.ICloudReader
{
    /// <summary>
    /// Last error of a reader. GetLastErrorCode returns it as an int, which ReadingManager reads as
    /// 0 none, 1 network not available, 2 OK, 3 connection not established, 4 invalid login, 5 stopped by the user.
    /// </summary>
    public enum ErrorCode_Messages
    {
        NONE = 0,
        NETWORK_NOT_AVAILABLE = 1,
        OK = 2,
        /// <summary>
        /// Value 3. With 0 and 1 it is one of the codes after which ReadingManager waits for the
        /// network and requests the folder again.
        /// </summary>
        CouldNotConnetytomachineandopenport = 3,
        AuthenticationFailed = 4,
        DownloadingStopExplicitly = 5,
        /// <summary>
        /// Shares the value 5 with DownloadingStopExplicitly, so a logout reads the same as a user
        /// stop in ReadingManager's ERROR_CODE_USER_STOP_EXPLICITLY checks.
        /// </summary>
        LOGOUT_CLICKED = DownloadingStopExplicitly,
        /// <summary>
        /// Codes 6 to 8 have no ERROR_CODE_ constant in ReadingManager, so none of its checks match
        /// them.
        /// </summary>
        MAIL_LIMIT_CROSSED = 6,
        DemoSoDownloadStopped = 7,
        PASSWORD_CHANGED_RETRY_LATER = 8
    }

    /// <summary>
    /// Raised with a Folder (eGetFolder) or a Mail (eGetMail).
    /// </summary>
    public delegate void ItemFound(object p_objItem);

    /// <summary>
    /// Raised when a folder is complete; ReadingManager then deletes that folder's row from the
    /// FolderId table.
    /// </summary>
    public delegate void FolderItemsCompletion(ClsFolderCompletion p_objFolderCompletion);

    public delegate void LastErrorCodeSet(int p_iErrorCode);

    /// <summary>
    /// A mail reader plug-in (created by TORTEZA.ReaderManager.ReaderManager.GetReader).
    /// </summary>
    public interface ICloudReader
    {
        event ItemFound eGetFolder;
        event ItemFound eGetMail;
        event FolderItemsCompletion eFolderItemsCompletion;
        /// <summary>
        /// The int is one of the ErrorCode_Messages values. ReadingManager shows the disconnected
        /// status for 1 and 3 and the started status for any other value.
        /// </summary>
        event LastErrorCodeSet eveSetLastErrorCode;

        /// <summary>ID of the reader, stamped into the folder IDs as MailboxID.m_strReaderID.</summary>
        Guid m_ReaderGuid { get; }

        Guid GetReaderGuid();

        /// <summary>Lists the folders of the mailbox (eGetFolder).</summary>
        void Scan(ScanParams p_objScanParams);

        /// <summary>Downloads the mails of one folder (eGetMail); returns when the folder is done.</summary>
        void GetFolderItems(GetParams p_objGetParams, FolderID p_objFolderID);

        /// <summary>
        /// ReadingManager reads this right after Scan or GetFolderItems returns and compares the
        /// int with its ERROR_CODE_ constants.
        /// </summary>
        int GetLastErrorCode(out string p_strErrorMessage);

        /// <summary>
        /// Called on pause before Serialize, and by stop. ReadingManager's folder loop treats a
        /// code 5 read after a pause as that pause.
        /// </summary>
        void StopProcess();

        /// <summary>
        /// Called before a folder is requested again after a pause or a network retry.
        /// </summary>
        void Reset();

        /// <summary>Saves the reader state for a later resume.</summary>
        bool Serialize(string p_strPath);

        void SetDemoDownloadCount(int p_iCount);

        /// <summary>Mails that could not be downloaded, as TORTEZA.DalvoNix.Mail objects.</summary>
        ArrayList GetSkippedMailList();

        void DeleteServerMails();

        /// <summary>
        /// StopReader sets the explicit-stop flag before calling this, so the code 5 that follows
        /// counts as a user stop, not a pause.
        /// </summary>
        void LOGOUT();
    }
}
