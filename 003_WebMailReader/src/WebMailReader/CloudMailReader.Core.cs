/*
 * Holds the state of an IMAP reader and the one shared TLS connection it uses for listing,
 * selecting, deleting and logging out. Scan sends LIST, learns the server's hierarchy separator
 * and raises each folder through eGetFolder; GetFolderItems selects a folder, fetches every UID
 * with its \Seen state and hands them to startIteration, then raises completion if no error code
 * was set meanwhile. Public entry points reset or set LastErrorCode, which callers read through
 * GetLastErrorCode. Serialize saves account, folders, downloaded and skipped mails, and the
 * constructor restores them through Deserialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Logger;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;
using TORTEZA.MessagingHelper;
using TORTEZA.Reader.Reader2.ICloudReader;

namespace TORTEZA.WebMailReader
{
    /// <summary>
    /// Reads Mails from Imap mailboxes: reader state, the ICloudReader members and the shared connection.
    /// </summary>
    internal partial class CloudMailReader
    {
        #region Nested types
        /// <summary>
        /// Read state of a mail on the server (\Seen flag).
        /// </summary>
        internal enum Flags
        {
            Read,
            Unread
        }

        /// <summary>
        /// Work of one download worker: a folder and its UIDs (iterateMailIDList) or one UID (readEmailData).
        /// </summary>
        internal class ThreadData
        {
            public FolderID folderId;
            //IMAP name as sent in SELECT
            public string folderName;
            //folder path given to the mails (\<mailbox>\<folder>\<subfolder>)
            public string folderPath;
            public string destinationPath;
            public string uid;
            public CloudGetParams downLoadParams;
            //uid -> Flags.Read / Flags.Unread
            public Dictionary<string, string> mailIDDictionary;
            public bool ResumeDownload;
            public ReceiveResponseParams _Params;
        }
        #endregion

        #region Fields
        private const int DETECT_BAD_DATA_ATTEMPT_COUNT = 3;
        private const int RETRY_DOWNLOADING_COUNT = 3;
        /// <summary>
        /// Milliseconds (two minutes); here it bounds how long Serialize waits for workers to
        /// finish.
        /// </summary>
        private const int RECEIVE_tIMEOUT = 120000;

        private string CLASS_NAME = "CloudMailReader";
        private ExceptionLogger m_objLogFile = new ExceptionLogger("WebMailReader");

        private string m_hostName;
        private int PortNumber;
        private string m_sUserName;
        private string m_sPassword;
        //folder of the downloaded EML files
        private string m_DestinationPath;
        /// <summary>
        /// Its name heads every folder path and its IDs are part of every FolderID built by Scan.
        /// </summary>
        private Mailbox m_objMailbox;
        //hierarchy separator of the server's folder names
        private string m_strFolderSeparator = "/";
        //DownloadOnlyHeaders from Scan, the date filter from GetFolderItems
        private CloudGetParams m_downLoadParams = new CloudGetParams();
        //folder ID -> downloaded and skipped mails
        private Dictionary<string, FolderContainEntry> m_folderList = new Dictionary<string, FolderContainEntry>();
        //mail unique ID -> mail that could not be read
        private Dictionary<string, ImproperMailInfo> m_InvalidMailList = new Dictionary<string, ImproperMailInfo>();
        /// <summary>
        /// Replaced by each GetFolderItems call with the UID to read-state map of the folder it
        /// listed.
        /// </summary>
        private Dictionary<string, string> m_UidList = new Dictionary<string, string>();

        private bool m_IsDemo;
        private int m_DemoMailCount;
        private ErrorCode_Messages LastErrorCode = ErrorCode_Messages.NONE;
        private bool m_bStopProcess;
        private bool m_bPauseProcess;
        /// <summary>
        /// Result of the last InternetConnectionCheck.
        /// </summary>
        private bool m_bInternetConnection = true;
        private bool isUse_Max_Value;
        private int m_iLimitReach_MailCount;
        private int m_NumberOf_Zero_Bytes_occur;
        /// <summary>
        /// Incremented by GetFolderItems before startIteration; Serialize waits for it to reach
        /// zero when a stop was requested.
        /// </summary>
        private int m_intThreadCounter;
        private ManualResetEvent m_ManualResetEvent = new ManualResetEvent(false);
        private ManualResetEvent m_ManualResetTCP = new ManualResetEvent(false);
        //end of the previous mail's download, for the throttling
        private DateTime m_dtLastMail = DateTime.Now;

        //shared connection: folder list, UID list, date filter, deletion
        private TcpClient m_tcpClient;
        /// <summary>
        /// Replaced through the ref passed to RETRY_Connection and retryConnection; commands read
        /// the field at each call, so they use whatever stream the last reconnect put there.
        /// </summary>
        private SslStream m_sslStream;

        private ItemFound mailFoundHandler;
        private LastErrorCodeSet onLastErrorCodeSet;
        #endregion

        #region Events
        public event ItemFound eGetFolder;

        /// <summary>
        /// Explicit accessors keep the handlers in mailFoundHandler, so code in the class raises
        /// mails through that field, not through the event name.
        /// </summary>
        public event ItemFound eGetMail
        {
            add { mailFoundHandler += value; }
            remove { mailFoundHandler -= value; }
        }

        public event FolderItemsCompletion eFolderItemsCompletion;

        public event LastErrorCodeSet eveSetLastErrorCode
        {
            add { onLastErrorCodeSet += value; }
            remove { onLastErrorCodeSet -= value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the reader for a login (CreateCloudParams) or from a saved state (CreateParam.m_strDeSerialiseFilePath).
        /// </summary>
        /// <param name="p_objParams">CreateCloudParams or CreateParam</param>
        /// <param name="p_strProductGuid">product of the caller</param>
        public CloudMailReader(object p_objParams, string p_strProductGuid)
        {
            try
            {
                // The as-cast sends any parameter object that is not CreateCloudParams to the
                // restore path, where it must be a CreateParam.
                CreateCloudParams l_objCloudParams = p_objParams as CreateCloudParams;
                if (l_objCloudParams != null)
                {
                    // A new login gets a fresh GUID that also becomes the reader part of the
                    // MailboxID; a restored reader keeps its saved GUID.
                    m_ReaderGuid = Guid.NewGuid();
                    m_hostName = l_objCloudParams.HostName;
                    PortNumber = l_objCloudParams.PortNumber;
                    m_sUserName = l_objCloudParams.UserName;
                    m_sPassword = l_objCloudParams.Password;
                    m_DestinationPath = l_objCloudParams.m_strDestinationPath;
                    m_objMailbox = new Mailbox(new MailboxID(m_ReaderGuid.ToString(), m_sUserName), m_sUserName);
                }
                else
                    Deserialize(((CreateParam)p_objParams).m_strDeSerialiseFilePath);
                // Read through a CreateParam cast in both branches.
                m_IsDemo = ((CreateParam)p_objParams).m_IsDemoVersion;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "CloudMailReader()", ex);
                // Rethrown after logging, so a failed construction produces no reader.
                throw;
            }
        }
        #endregion

        #region ICloudReader
        public Guid m_ReaderGuid { get; private set; }

        public Guid GetReaderGuid()
        {
            return m_ReaderGuid;
        }

        /// <summary>
        /// Lists the folders of the mailbox (IMAP LIST) and raises eGetFolder for each.
        /// </summary>
        public void Scan(ScanParams p_objScanParams)
        {
            try
            {
                // Reset first, so a run that returns early leaves NONE or the code
                // OpenSharedConnection set, never a previous OK.
                LastErrorCode = ErrorCode_Messages.NONE;
                // Kept on the reader because GetFolderItems copies it onto the caller's
                // parameters, so the header-only choice made at scan time carries into downloads.
                m_downLoadParams.DownloadOnlyHeaders = p_objScanParams.DownloadOnlyHeaders;
                if (!OpenSharedConnection())
                    return;
                ReceiveResponseParams l_objResParams = new ReceiveResponseParams();
                // "$" is the tag every command uses; chkForSuccessfulResponse and IsTaggedOK look
                // for it.
                l_objResParams.command = "$ LIST \"\" \"*\"\r\n";
                l_objResParams.ssl = m_sslStream;
                string l_strResponse = receiveResponse(l_objResParams);
                if (!l_objResParams.result || l_strResponse == null)
                    return;
                //* LIST (\HasNoChildren) "/" "[Gmail]/Sent Mail"
                foreach (Match l_objLine in Regex.Matches(l_strResponse, "^\\* LIST \\([^)]*\\) (?:NIL|\"(\\\\?.)\") (\"(?:[^\"\\\\]|\\\\.)*\"|[^\\r\\n]+)\\r?$", RegexOptions.Multiline))
                {
                    // Group 1 is the quoted delimiter, absent for NIL; escapes are undone, so a
                    // quoted "\\" yields one backslash. Each line that has one overwrites the
                    // separator used for this and every later split and for GetFolderPath.
                    if (l_objLine.Groups[1].Success)
                        m_strFolderSeparator = Regex.Replace(l_objLine.Groups[1].Value, @"\\(.)", "$1");
                    string l_strName = l_objLine.Groups[2].Value;
                    // A quoted name loses its quotes and escapes; an unquoted name is used as
                    // sent.
                    if (l_strName.StartsWith("\""))
                        l_strName = Regex.Replace(l_strName.Substring(1, l_strName.Length - 2), @"\\(.)", "$1");
                    // Example: "[Gmail]/Sent Mail" with "/" gives name "Sent Mail" and parent
                    // "[Gmail]"; "INBOX" has no separator, so its parent is null.
                    int l_iSeparator = l_strName.LastIndexOf(m_strFolderSeparator, StringComparison.Ordinal);

                    Folder l_objFolder = new Folder();
                    // The full server name is the folder ID, which SelectFolder later quotes and
                    // sends.
                    l_objFolder.m_objFolderID = new FolderID(m_objMailbox.m_objMailboxID.m_strReaderID, m_objMailbox.m_objMailboxID.m_strMailboxID, l_strName);
                    l_objFolder.m_strFolderName = l_iSeparator < 0 ? l_strName : l_strName.Substring(l_iSeparator + m_strFolderSeparator.Length);
                    l_objFolder.m_parentFolderID = l_iSeparator < 0 ? null : l_strName.Substring(0, l_iSeparator);
                    l_objFolder.m_folderPath = GetFolderPath(l_strName);
                    l_objFolder.m_strMailboxName = m_objMailbox.m_strMailboxName;
                    l_objFolder.m_FolderType = FolderType.DriveType;
                    // Keyed by the full server name like the IDs GetFolderItems and
                    // DeleteServerMails use; a rescan keeps existing entries and their mail lists.
                    if (!m_folderList.ContainsKey(l_strName))
                        m_folderList.Add(l_strName, new FolderContainEntry());
                    if (eGetFolder != null)
                        eGetFolder(l_objFolder);
                }
                // Set only after every line was raised; an exception leaves the earlier code and
                // is only logged.
                LastErrorCode = ErrorCode_Messages.OK;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "Scan", ex);
            }
        }

        /// <summary>
        /// Downloads the mails of a folder (eGetMail per mail) and returns when the folder is done;
        /// a folder read to the end raises eFolderItemsCompletion and leaves the code OK.
        /// </summary>
        public void GetFolderItems(GetParams p_objGetParams, FolderID p_objFolderID)
        {
            try
            {
                LastErrorCode = ErrorCode_Messages.NONE;
                CloudGetParams l_objGetParams = p_objGetParams as CloudGetParams;
                if (l_objGetParams != null)
                {
                    // The scan-time header choice overrides the caller's, and the caller's object
                    // then becomes the reader's parameters, so ThrottleDownload and Serialize see
                    // its settings.
                    l_objGetParams.DownloadOnlyHeaders = m_downLoadParams.DownloadOnlyHeaders;
                    m_downLoadParams = l_objGetParams;
                }
                // Gives even a folder Scan never listed an entry to record mails in.
                if (!m_folderList.ContainsKey(p_objFolderID.m_strFolderID))
                    m_folderList.Add(p_objFolderID.m_strFolderID, new FolderContainEntry());
                if (!OpenSharedConnection())
                    return;

                //UIDs of the folder with their read state
                Dictionary<string, string> l_dicUids = new Dictionary<string, string>();
                // If SELECT fails even after a reconnect, the map handed on stays empty.
                if (SelectFolder(p_objFolderID.m_strFolderID))
                {
                    ReceiveResponseParams l_objResParams = new ReceiveResponseParams();
                    // One round trip returns the UID and flags of every message in the folder.
                    l_objResParams.command = "$ UID FETCH 1:* (FLAGS)\r\n";
                    l_objResParams.ssl = m_sslStream;
                    string l_strResponse = receiveResponse(l_objResParams) ?? string.Empty;
                    // Example: "* 3 FETCH (UID 57 FLAGS (\Seen))" maps "57" to "Read", and a line
                    // without \Seen maps to "Unread"; a repeated UID keeps the last line's state.
                    foreach (Match l_objLine in Regex.Matches(l_strResponse, @"^\* \d+ FETCH \(.*UID (\d+).*$", RegexOptions.Multiline))
                        l_dicUids[l_objLine.Groups[1].Value] = (l_objLine.Value.Contains("\\Seen") ? Flags.Read : Flags.Unread).ToString();
                }
                m_UidList = l_dicUids;
                // Starts the throttling clock here, so the first mail's wait is measured from the
                // listing.
                m_dtLastMail = DateTime.Now;

                ThreadData l_objThreadData = new ThreadData();
                l_objThreadData.folderId = p_objFolderID;
                // Quoted once so workers can send it in SELECT as is.
                l_objThreadData.folderName = QuoteFolderName(p_objFolderID.m_strFolderID);
                l_objThreadData.folderPath = GetFolderPath(p_objFolderID.m_strFolderID);
                l_objThreadData.destinationPath = m_DestinationPath;
                l_objThreadData.downLoadParams = m_downLoadParams;
                l_objThreadData.mailIDDictionary = l_dicUids;
                // Counted before the call so Serialize sees the work as running.
                Interlocked.Increment(ref m_intThreadCounter);
                startIteration(l_objThreadData);

                // Any code set during the iteration suppresses the completion event and is kept as
                // the result.
                if (LastErrorCode == ErrorCode_Messages.NONE)
                {
                    LastErrorCode = ErrorCode_Messages.OK;
                    if (eFolderItemsCompletion != null)
                    {
                        ClsFolderCompletion l_objCompletion = new ClsFolderCompletion();
                        l_objCompletion.m_objFolderID = p_objFolderID;
                        eFolderItemsCompletion(l_objCompletion);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetFolderItems", ex);
            }
        }

        public int GetLastErrorCode(out string p_strErrorMessage)
        {
            // The enum name serves as the message, its numeric value as the return.
            p_strErrorMessage = LastErrorCode.ToString();
            return (int)LastErrorCode;
        }

        public void StopProcess()
        {
            // Only sets the flag; ThrottleDownload's wait and Serialize's wait read it.
            m_bStopProcess = true;
        }

        public void Reset()
        {
            // Without this the stop flag stays set after StopProcess or LOGOUT.
            m_bStopProcess = false;
            m_bPauseProcess = false;
            LastErrorCode = ErrorCode_Messages.NONE;
        }

        /// <summary>
        /// Saves the reader state (account, folders, downloaded and skipped mails) for a later resume.
        /// </summary>
        public bool Serialize(string p_strPath)
        {
            try
            {
                //a stopped download first ends, so the state holds each mail it has handed over
                SpinWait.SpinUntil(() => !m_bStopProcess || m_intThreadCounter == 0, RECEIVE_tIMEOUT);
                // Deserialize reads these by index 0 to 10, so order is fixed and inserting an
                // entry shifts every later index. The password is stored as CurrentUser-protected
                // bytes, so only the same Windows user can restore it.
                object[] l_arrState = { m_ReaderGuid, m_hostName, PortNumber, m_sUserName, ProtectedData.Protect(Encoding.UTF8.GetBytes(m_sPassword), null, DataProtectionScope.CurrentUser), m_DestinationPath, m_objMailbox, m_strFolderSeparator, m_downLoadParams, m_folderList, m_InvalidMailList };
                // FileMode.Create overwrites an existing state file.
                using (FileStream l_objStream = new FileStream(p_strPath, FileMode.Create))
                    new BinaryFormatter().Serialize(l_objStream, l_arrState);
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "Serialize", ex);
                // Failure is logged and reported only as false.
                return false;
            }
        }

        public void SetDemoDownloadCount(int p_iCount)
        {
            m_DemoMailCount = p_iCount;
        }

        /// <summary>
        /// Mails that could not be downloaded.
        /// </summary>
        public ArrayList GetSkippedMailList()
        {
            ArrayList l_arrMails = new ArrayList();
            // The lock is on the dictionary object, shared with any code that locks it while
            // adding entries.
            lock (m_InvalidMailList)
            {
                foreach (ImproperMailInfo l_objInfo in m_InvalidMailList.Values)
                {
                    // New Mail objects are built, so callers get copies of the stored details.
                    Mail l_objMail = new Mail();
                    l_objMail.Subject = l_objInfo.Subject;
                    l_objMail.m_strFolderPath = l_objInfo.FolderPath;
                    l_objMail.m_strEMLFilePath = l_objInfo.EMLPath;
                    l_objMail.UnRead = l_objInfo.Unread;
                    l_objMail.m_objMailID = new MailID { m_objFolderID = l_objInfo.FolderId, m_strMailID = l_objInfo.UID };
                    l_arrMails.Add(l_objMail);
                }
            }
            return l_arrMails;
        }

        /// <summary>
        /// Deletes the downloaded mails from the server: Gmail's way (a copy into [Gmail]/Trash, purged there),
        /// then the originals are flagged \Deleted and expunged (servers where COPY keeps them).
        /// </summary>
        public void DeleteServerMails()
        {
            try
            {
                if (!OpenSharedConnection())
                    return;
                foreach (KeyValuePair<string, FolderContainEntry> l_objFolder in m_folderList)
                {
                    // SELECT precedes every mail, so each deleteTheMail runs with the folder
                    // selected even after a reconnect in the step before.
                    foreach (MailEntry l_objEntry in l_objFolder.Value.MailList.Values)
                        if (SelectFolder(l_objFolder.Key))
                            deleteTheMail(m_sslStream, l_objEntry.Mail_Uid);
                    // A folder with no downloaded mails, or that cannot be selected again, keeps
                    // its list and gets no second pass.
                    if (l_objFolder.Value.MailList.Count == 0 || !SelectFolder(l_objFolder.Key))
                        continue;
                    // Second pass flags the originals; the EXPUNGE below removes them for the
                    // whole folder at once.
                    foreach (MailEntry l_objEntry in l_objFolder.Value.MailList.Values)
                        deleteTheMailAfterDownloadComplete(m_sslStream, l_objEntry.Mail_Uid);
                    ReceiveResponseParams l_objResParams = new ReceiveResponseParams();
                    l_objResParams.command = "$ EXPUNGE\r\n";
                    l_objResParams.ssl = m_sslStream;
                    receiveResponse(l_objResParams);
                    // Cleared after EXPUNGE was sent, so a later call does not process those UIDs
                    // again.
                    l_objFolder.Value.MailList.Clear();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "DeleteServerMails", ex);
            }
        }

        /// <summary>
        /// Stops the download and logs out of the shared connection.
        /// </summary>
        public void LOGOUT()
        {
            // Set first so a running throttle wait ends before the connection goes away.
            m_bStopProcess = true;
            logout(m_sslStream, 1);
            CloseTCPForEmail(ref m_tcpClient);
        }
        #endregion

        #region Connection
        /// <summary>
        /// Connects and logs in the shared connection unless it is open.
        /// </summary>
        private bool OpenSharedConnection()
        {
            // A failed name lookup of the host ends here with NETWORK_NOT_AVAILABLE and no connect
            // attempt.
            if (!InternetConnectionCheck())
            {
                LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                return false;
            }
            // Reused while socket and stream still look usable; otherwise RETRY_Connection builds
            // a new stream into m_sslStream.
            if (m_tcpClient != null && m_tcpClient.Connected && m_sslStream != null && m_sslStream.CanWrite)
                return true;
            return RETRY_Connection(ref m_sslStream);
        }

        private void CreateTcpClient(int p_iConnection)
        {
            CreateTCPForEmails(ref m_tcpClient);
            if (m_tcpClient == null || !m_tcpClient.Connected)
                LastErrorCode = ErrorCode_Messages.CouldNotConnetytomachineandopenport;
        }

        private bool AuthenticateAndLogin(ref SslStream p_SslStream)
        {
            return AuthenticateAndLoginforEmail(ref m_tcpClient, ref p_SslStream);
        }

        /// <summary>
        /// TLS handshake with the server (implicit TLS).
        /// </summary>
        private bool AuthenticateASClient(ref SslStream p_SslStream, int p_iConnection)
        {
            try
            {
                // The host name is the name the server certificate is checked against; a handshake
                // exception is logged and returned as false.
                p_SslStream.AuthenticateAsClient(m_hostName);
                return p_SslStream.IsAuthenticated;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "AuthenticateASClient", ex);
                return false;
            }
        }

        private bool chkForSuccessfulResponse(string p_strResponse)
        {
            // Success is a line opening with the tag and OK, at the start or after a newline: "* 3
            // EXISTS\r\n$ OK done" passes, "$ NO" or null fails.
            return p_strResponse != null && Regex.IsMatch(p_strResponse, @"(^|\n)\$ OK");
        }

        /// <summary>
        /// Sends a command on the shared connection (or the stream in the params) and reads its response.
        /// </summary>
        private string receiveResponse(ReceiveResponseParams p_objResParams)
        {
            return receiveResponseForEmail(ref m_tcpClient, p_objResParams);
        }

        /// <summary>
        /// Selects a folder on the shared connection; a connection the server has dropped is opened again.
        /// </summary>
        private bool SelectFolder(string p_strFolderName)
        {
            ReceiveResponseParams l_objResParams = new ReceiveResponseParams();
            l_objResParams.command = "$ SELECT " + QuoteFolderName(p_strFolderName) + "\r\n";
            l_objResParams.ssl = m_sslStream;
            // retryConnection is reached only when the first SELECT fails, and its result then
            // decides.
            return chkForSuccessfulResponse(receiveResponse(l_objResParams)) || retryConnection(QuoteFolderName(p_strFolderName), ref m_sslStream);
        }

        private void logout(SslStream p_SslStream, int p_iConnection)
        {
            try
            {
                // Sends LOGOUT without reading the reply; a null or unwritable stream is skipped
                // and write errors are only logged.
                if (p_SslStream != null && p_SslStream.CanWrite)
                {
                    byte[] l_arrCommand = Encoding.ASCII.GetBytes("$ LOGOUT\r\n");
                    p_SslStream.Write(l_arrCommand, 0, l_arrCommand.Length);
                    p_SslStream.Flush();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "logout", ex);
            }
        }

        /// <summary>
        /// The network is there when the mail server's name resolves.
        /// </summary>
        private bool InternetConnectionCheck()
        {
            try
            {
                // The addresses are discarded; only whether resolution throws matters.
                Dns.GetHostAddresses(m_hostName);
                m_bInternetConnection = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "InternetConnectionCheck", ex);
                m_bInternetConnection = false;
            }
            return m_bInternetConnection;
        }

        private void checkInternet()
        {
            if (!InternetConnectionCheck())
                LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
        }

        /// <summary>
        /// True when the response has reached its tagged OK line (literals {n} are skipped whole).
        /// </summary>
        private static bool IsTaggedOK(string p_strResponse)
        {
            int l_iPos = 0;
            int l_iEnd;
            while ((l_iEnd = p_strResponse.IndexOf("\r\n", l_iPos, StringComparison.Ordinal)) >= 0)
            {
                string l_strLine = p_strResponse.Substring(l_iPos, l_iEnd - l_iPos);
                // A line ending in {n} announces n characters of literal data after its CRLF,
                // which may hold CRLFs or a line starting "$ "; jumping past it keeps message
                // content from being taken as the tagged reply.
                Match l_objLiteral = Regex.Match(l_strLine, @"\{(\d+)\}$");
                if (l_objLiteral.Success)
                    l_iPos = l_iEnd + 2 + int.Parse(l_objLiteral.Groups[1].Value);
                else if (l_strLine.StartsWith("$ "))
                    return l_strLine.StartsWith("$ OK");
                else
                    l_iPos = l_iEnd + 2;
                // The text ends inside a literal, so the response is not complete.
                if (l_iPos > p_strResponse.Length)
                    return false;
            }
            // No CRLF-terminated tagged line yet, including for an empty string.
            return false;
        }

        /// <summary>
        /// The message in a FETCH response: the first literal {n}, or the whole text if there is none.
        /// </summary>
        private static string GetLiteral(string p_strResponse)
        {
            // Example: for "* 1 FETCH (BODY[] {4}\r\nab\r\n)" it returns "ab\r\n".
            Match l_objLiteral = Regex.Match(p_strResponse, @"\{(\d+)\}\r\n");
            if (!l_objLiteral.Success)
                return p_strResponse;
            int l_iStart = l_objLiteral.Index + l_objLiteral.Length;
            // Length is capped at what was received, so a cut-off response gives the part present
            // instead of throwing.
            return p_strResponse.Substring(l_iStart, Math.Min(int.Parse(l_objLiteral.Groups[1].Value), p_strResponse.Length - l_iStart));
        }

        private static string QuoteFolderName(string p_strFolderName)
        {
            // Backslashes are doubled before quotes are escaped so the added backslashes are not
            // doubled again: My "Box" becomes "My \"Box\"".
            return "\"" + p_strFolderName.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Folder path of a folder's mails: \&lt;mailbox&gt;\&lt;folder&gt;\&lt;subfolder&gt;.
        /// </summary>
        private string GetFolderPath(string p_strFolderName)
        {
            // Example: mailbox "M" and folder "[Gmail]/Sent Mail" with "/" give "\M\[Gmail]\Sent
            // Mail"; before Scan the separator is "/".
            return "\\" + m_objMailbox.m_strMailboxName + "\\" + p_strFolderName.Replace(m_strFolderSeparator, "\\");
        }
        #endregion

        #region Mail processing
        private Mail ProcessMail(string emlFileName, string folderName, MailID mailid, bool raiseEvent, AttachFilterOptions filterOption, bool DownloadOnlyHeaders, MailManipulator mailProcessing, out bool IsSuccess, bool isMailProper, string uid)
        {
            // The mail is still processed, and returned, when isMailProper is false; only
            // IsSuccess is forced false and the UID logged.
            Mail l_objMail = ProcessMail(emlFileName, folderName, mailid, raiseEvent, filterOption, DownloadOnlyHeaders, mailProcessing, out IsSuccess);
            if (!isMailProper)
            {
                IsSuccess = false;
                m_objLogFile.LogInformation(CLASS_NAME + " ProcessMail mail not downloaded properly, UID " + uid);
            }
            return l_objMail;
        }

        /// <summary>
        /// Throttling: in a time slot (time of day) of the download parameters, waits after a mail so that the download
        /// keeps to the slot's share (ThrottlingPercentage %) of the internal bandwidth (Throttlingkbps, kilobits per second).
        /// </summary>
        private void ThrottleDownload(string p_strEMLFilePath)
        {
            TimeSpan l_tsNow = DateTime.Now.TimeOfDay;
            // With slots off or no EML file on disk, only the clock is reset.
            if (m_downLoadParams.IsUseTimeSloatThrottleList && m_downLoadParams.ThrottleValueList != null && File.Exists(p_strEMLFilePath))
                foreach (ThrottleOptions l_objSlot in m_downLoadParams.ThrottleValueList)
                    if (l_objSlot != null && l_objSlot.StartTime.TimeOfDay <= l_tsNow && l_tsNow < l_objSlot.EndTime.TimeOfDay && l_objSlot.Throttlingkbps > 0 && l_objSlot.ThrottlingPercentage > 0)
                    {
                        //time of the mail's bits at the throttled rate, less the time it took
                        DateTime l_dtEnd = m_dtLastMail.AddSeconds(new FileInfo(p_strEMLFilePath).Length * 8 / (l_objSlot.Throttlingkbps * 10.0 * l_objSlot.ThrottlingPercentage));
                        // Polls every 50 ms so a stop ends the wait at once; time already spent
                        // since the last mail counts toward it.
                        while (DateTime.Now < l_dtEnd && !m_bStopProcess)
                            Thread.Sleep(50);
                        // The first matching slot decides; later slots are not checked.
                        break;
                    }
            // Reset after every mail, throttled or not, so each wait covers only the next mail.
            m_dtLastMail = DateTime.Now;
        }

        private void m_objMailManipulator_eGetAttachment(TORTEZA.DalvoNix.Attachment p_objAttachment)
        {
            // Only the file name is logged.
            m_objLogFile.LogInformation(CLASS_NAME + " attachment found: " + p_objAttachment.FileName);
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Restores the state written by Serialize.
        /// </summary>
        private void Deserialize(string p_strPath)
        {
            object[] l_arrState;
            using (FileStream l_objStream = new FileStream(p_strPath, FileMode.Open, FileAccess.Read))
                l_arrState = (object[])new BinaryFormatter().Deserialize(l_objStream);
            m_ReaderGuid = (Guid)l_arrState[0];
            m_hostName = (string)l_arrState[1];
            PortNumber = (int)l_arrState[2];
            m_sUserName = (string)l_arrState[3];
            //the password is kept protected for the current user (a state saved before holds it as a string)
            m_sPassword = l_arrState[4] as string ?? Encoding.UTF8.GetString(ProtectedData.Unprotect((byte[])l_arrState[4], null, DataProtectionScope.CurrentUser));
            m_DestinationPath = (string)l_arrState[5];
            m_objMailbox = (Mailbox)l_arrState[6];
            m_strFolderSeparator = (string)l_arrState[7];
            m_downLoadParams = (CloudGetParams)l_arrState[8];
            // The restored lists keep downloaded and skipped mails, so DeleteServerMails and
            // GetSkippedMailList cover the earlier run.
            m_folderList = (Dictionary<string, FolderContainEntry>)l_arrState[9];
            m_InvalidMailList = (Dictionary<string, ImproperMailInfo>)l_arrState[10];
        }
        #endregion
    }
}
