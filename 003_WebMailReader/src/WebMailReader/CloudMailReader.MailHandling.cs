using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;
using System.Net.Security;
using System.Threading;
using Chilkat;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;
using TORTEZA.MessagingHelper;


namespace TORTEZA.WebMailReader
{
    /// <summary>
    /// Reads Mails from Imap mailboxes.
    /// </summary>
    internal partial class CloudMailReader : TORTEZA.Reader.Reader2.ICloudReader.ICloudReader
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool f_ObjEmailEngine_eve_CheckPauseStatus()
        {
            return m_bPauseProcess;
        }
        /// <summary>
        /// Set invalid email id 
        /// </summary>
        /// <param name="p_MaiId"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void f_ObjEmailEngine_eve_SetInvlidID(string p_MaiId, bool p_isremove, ImproperMailInfo p_info)
        {
            try
            {
                // Removing tolerates a null list or an absent ID and does nothing in those cases.
                if (p_isremove)
                {
                    //Remove invalidID from List
                    if (m_InvalidMailList != null && m_InvalidMailList.ContainsKey(p_MaiId))
                    {
                        m_InvalidMailList.Remove(p_MaiId);
                        p_MaiId = null;
                    }
                }
                else
                {
                    //Add InvalidID to List
                    if (!m_InvalidMailList.ContainsKey(p_MaiId))
                    { 
                     // Duplicate IDs are ignored, so the first ImproperMailInfo stored for an ID
                     // is kept.
                     m_InvalidMailList.Add(p_MaiId, p_info);
                     p_MaiId = null;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "f_ObjEmailEngine_eve_SetInvlidID() :", ex);
            }
            // Assigning null to by-value parameters clears only the local copies; the caller's
            // references are unaffected.
            p_MaiId = null;
            p_info = null;
        }

        /// <summary>
        /// Raises the mail found event and records the mail in its folder entry
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool f_ObjEmailEngine_eve_GetSysEmail(TORTEZA.DalvoNix.Mail p_objMail, TORTEZA.DalvoNix.MailID p_MailID, MailEntry p_MailEntry)
        {
          string l_sKey=null;
            try
            {
                //check if mail reader stop the process explicitly
                if (m_bStopProcess)
                {
                    LastErrorCode = TORTEZA.Reader.Reader2.ICloudReader.ErrorCode_Messages.DownloadingStopExplicitly;
                    return false;
                }
                
                // The count is checked before it is incremented, so the handler fires for 100
                // mails in demo mode. The next call sets DemoSoDownloadStopped and returns true,
                // the only path that returns true.
                if (m_IsDemo)
                {
                    if (m_DemoMailCount > 99)
                    {
                        LastErrorCode = TORTEZA.Reader.Reader2.ICloudReader.ErrorCode_Messages.DemoSoDownloadStopped;
                        p_objMail = null;
                        return true;
                    }
                }
                if (this.mailFoundHandler != null)
                    this.mailFoundHandler(p_objMail);
                // The demo count rises even when no handler is attached.
                m_DemoMailCount++;

                //Add email to folderlist
                l_sKey = p_MailID.GetUniqueID();
                // A mail is recorded only for a folder already in m_folderList. For an unknown
                // folder the handler still fires but nothing is stored.
                if (m_folderList.ContainsKey(p_MailID.m_objFolderID.m_strFolderID))
                {
                    if (m_folderList[p_MailID.m_objFolderID.m_strFolderID].MailList == null)
                        m_folderList[p_MailID.m_objFolderID.m_strFolderID].MailList = new Dictionary<string, MailEntry>();
                    // The first MailEntry stored for a key is kept. LastDownloadedUID is updated
                    // even when the key was already present.
                    if (!m_folderList[p_MailID.m_objFolderID.m_strFolderID].MailList.ContainsKey(l_sKey))
                    {
                        m_folderList[p_MailID.m_objFolderID.m_strFolderID].MailList.Add(l_sKey, p_MailEntry);
                    }
                    m_folderList[p_MailID.m_objFolderID.m_strFolderID].LastDownloadedUID = p_MailEntry.Mail_Uid;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "f_ObjEmailEngine_eve_GetSysEmail() :", ex);
            }
            p_objMail = null;
            p_MailID = null;
            p_MailEntry = null;
            l_sKey = null;
            return false;
        }
        /// <summary>
        /// CheckUidList is Read or Unread Email.
        /// </summary>
        /// <param name="p_Uid"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool f_ObjEmailEngine_eve_CheckUidList(string p_Uid)
        {
            bool l_bstat = false;
            try
            {
                // A null UID list reports false, the same as an Unread UID.
                if (m_UidList != null)
                {
                    // Any flag other than Unread counts as read. A lookup that throws is logged
                    // and gives false.
                    if (m_UidList[p_Uid].Equals(CloudMailReader.Flags.Unread.ToString()))
                        l_bstat = false;
                    else
                        l_bstat = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(this.CLASS_NAME, "f_ObjEmailEngine_eve_CheckUidList() :", ex);
            }
            p_Uid = null;
            return l_bstat;
        }
        /// <summary>
        /// f_ObjEmailEngine_eve_CheckSkipMailID
        /// </summary>
        /// <param name="p_Id"></param>
        /// <param name="p_KeyID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool f_ObjEmailEngine_eve_CheckSkipMailID(string p_Id, string p_KeyID)
        {
            bool l_bStatus = false;
            try
            {
                // Any exception from the folder lookup is logged and treated as "not skipped".
                if (m_folderList != null && m_folderList[p_KeyID].SkippedUids != null)
                {
                    if (m_folderList[p_KeyID].SkippedUids.Contains(p_Id))
                        l_bStatus = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "f_ObjEmailEngine_eve_CheckSkipMailID() :", ex);
                l_bStatus = false;
            }
            p_Id = null;
            p_KeyID = null;
            return l_bStatus;
        }
        /// <summary>
        /// f_ObjEmailEngine_eve_AddUidInvalidList
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="p_folderId"></param>
        /// <param name="EmlFileName"></param>
        /// <param name="mailid"></param>
        /// <param name="uid"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void f_ObjEmailEngine_eve_AddUidInvalidList(string folderName , FolderID p_folderId, string EmlFileName, MailID mailid, string uid)
        {
            try
            {
                AddUidInvalidList(folderName , p_folderId, EmlFileName, mailid, uid );
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "f_ObjEmailEngine_eve_AddUidInvalidList() :", ex);
            }
            folderName = null;
            p_folderId = null;
            EmlFileName = null;
            mailid = null;
            uid = null;
        }
        /// <summary>
        /// f_ObjEmailEngine_eve_AddSkipMailID
        /// </summary>
        /// <param name="p_UID"></param>
        /// <param name="p_ID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool f_ObjEmailEngine_eve_AddSkipMailID(string p_UID, string p_ID)
        {
            bool l_bstat = false;
            try
            {
                // Returns true only when the UID was actually added. An unknown folder key or a
                // null list gives false.
                if (m_folderList != null && m_folderList[p_ID].SkippedUids != null)
                {
                    m_folderList[p_ID].SkippedUids.Add(p_UID);
                    l_bstat = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "eve_AddInvalidMailID() :", ex);
                l_bstat = false;
            }
            p_UID = null;
            p_ID = null;
            return l_bstat;
        }
        /// <summary>
        /// retryTCPConnectionEmail
        /// </summary>
        /// <param name="p_TCPClient"></param>
        /// <param name="p_sslStream"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool retryTCPConnectionEmail(ref TcpClient p_TCPClient, ref SslStream p_sslStream)
        {
            bool l_bStatus = false;
            try
            {
                // The network is checked first, so no socket is created while offline.
                if (!InternetConnectionCheck())
                {
                    m_objLogFile.LogInformation(CLASS_NAME + "  --RETRY_Connection-- Network not available.");
                    return false;
                }
                m_objLogFile.LogError(CLASS_NAME, "retryTCPConnectionEmail() :", "-----------Inside RETRY_Connection-----------");
                CreateTCPForEmails(ref p_TCPClient);
                // ReceiveTimeout is in milliseconds: 60000 is 60 s, otherwise RECEIVE_tIMEOUT
                // applies.
                if (this.isUse_Max_Value)
                    p_TCPClient.ReceiveTimeout = 60000;
                else
                    p_TCPClient.ReceiveTimeout = RECEIVE_tIMEOUT;
                p_sslStream = new SslStream(p_TCPClient.GetStream());
                // 120000 ms is 2 minutes for reads on the encrypted stream, separate from the
                // socket timeout above.
                p_sslStream.ReadTimeout = 120000;
                if (AuthenticateAndLoginforEmail(ref p_TCPClient, ref p_sslStream))
                    l_bStatus = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "retryTCPConnectionEmail() :", ex);
                m_objLogFile.LogError(CLASS_NAME, "retryTCPConnectionEmail() Stacktarce:", ex.StackTrace);
            }
            return l_bStatus;
        }
        /// <summary>
        /// This method downloads the mail.
        /// </summary>
        /// <param name="p_ThreadObj">Thread data holding folder and mail UID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void readEmailData(object p_ThreadObj)
        {
            string l_sFolderName = null;
            // This is a local copy of the shared stream. A reconnect through retryConnection
            // replaces only this local reference, not m_sslStream.
            SslStream l_objSslStream = m_sslStream;
            FolderID l_objFolderId = null;
            string l_sUid = null;
            ReceiveResponseParams l_objResParams = null;
            string l_sReceivedString = null;
            string l_sMethodName = "readEmail";
            string l_sEmlFileName = null;
            string l_sFolderPath = null;
            MailManipulator l_objMailManipulator = null;
            MailID l_objMailID = null;
            try
            {
                l_objResParams = ((ThreadData)p_ThreadObj)._Params;
                l_objFolderId = ((ThreadData)p_ThreadObj).folderId;
                l_sFolderName = ((ThreadData)p_ThreadObj).folderName;
                l_sFolderPath = ((ThreadData)p_ThreadObj).folderPath;
                l_sUid = ((ThreadData)p_ThreadObj).uid;

                m_objLogFile.LogInformation(CLASS_NAME + " DownloadFolderMails Current UID IS --->" + l_sUid);

                //check if mail reader stop the process explicitly
                if (m_bStopProcess)
                {
                    m_objLogFile.LogInformation(l_sMethodName + " ::::Error Set as : :: DownloadingStopExplicitly");
                    LastErrorCode = TORTEZA.Reader.Reader2.ICloudReader.ErrorCode_Messages.DownloadingStopExplicitly;
                    return;
                }
                //check if connection is stablished
                if (!m_tcpClient.Connected)
                {
                    if (!retryConnection(l_sFolderName, ref l_objSslStream))
                        return;
                    // After a reconnect, both the new stream and the shared client must be usable,
                    // or the mail is abandoned without an invalid-list entry.
                    if (!l_objSslStream.CanRead)
                        return;
                    if (!m_tcpClient.Connected)
                        return;
                }
                //Check the Uid is in the skipUid list
                if (m_folderList[l_objFolderId.m_strFolderID].SkippedUids.Contains(l_sUid))
                    return;
                try
                {
                    bool l_bApplyDateFilter;
                    int l_iRetryDownloadcounter = 0;
                    ReceiveResponseParams l_ResParamClone = null;
                    //Set localized Result string to empty
                    l_sReceivedString = null;
                    l_sEmlFileName = null;
                    //Create file name as mailbox + folderid + mail uid
                    l_sEmlFileName = Path.Combine(m_DestinationPath, l_objFolderId.m_objMailboxId.m_strReaderID + l_objFolderId.m_strFolderID + l_sUid) + ".eml";
                    try
                    {
                        // The download appends to this file (bAppendDataTofile is true), so a file
                        // left from an earlier attempt would be joined to the new data. It is
                        // deleted first, and a failure gets one silent second attempt.
                        if (File.Exists(l_sEmlFileName))
                            File.Delete(l_sEmlFileName);
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            if (File.Exists(l_sEmlFileName))
                                File.Delete(l_sEmlFileName);
                        }
                        catch (Exception) { }
                    }
                    //download the body if download full message only is chosen in settting page
                    if (!m_downLoadParams.DownloadOnlyHeaders)
                    {
                        // Full-message branch. This replaces the parameters from the thread data.
                        // When both filter dates are set, the header is fetched first. A mail
                        // outside the range is then skipped without entering any list.
                        l_objResParams = null;
                        l_objResParams = new ReceiveResponseParams();
                        //check if the date filter option is activated
                        if (!string.IsNullOrEmpty(m_downLoadParams.FromFilterDate) && !string.IsNullOrEmpty(m_downLoadParams.ToFilterDate))
                        {
                            //apply date filter to the mail if option activated
                            l_bApplyDateFilter = ApplyDateFilterBeforeDownloading(l_objSslStream, l_sUid);
                            //return if the mail does not satisfy the date filter condition
                            if (!l_bApplyDateFilter)
                                return;
                        }
                        //Append Fectch UID With Headers  And Body
                        l_objResParams.command = "$ UID FETCH " + l_sUid + " body[]\r\n";
                        //As the ssl is secure , its usefull for mail attachment.
                        l_objResParams.ssl = l_objSslStream;
                        //As the stream overwrites the existing contents, like atatchment since it downloads 32k memory.
                        //Append the stream dato to a file.
                        l_objResParams.bAppendDataTofile = true;
                        //Set the file name to get accessed.
                        l_objResParams.fileName = l_sEmlFileName;

                        //Get the stream result  from the ssl 
                        l_sReceivedString = receiveResponse(l_objResParams);
                        l_iRetryDownloadcounter = 0;
                        l_ResParamClone = null;
                        //If TCP stream gets force functs all the connection param has to be reinitilized and retried afresh
                        //also has to sked the fct from which it has to be retried
                        if (l_objResParams.isForceFullyCloseConnection)
                        {
                            // After a forced close the connection is rebuilt and the folder
                            // reselected, and then RetryDownloading is set. The reconnect result
                            // is not checked here; the loop below re-tests m_tcpClient.Connected.
                            retryConnection(l_sFolderName, ref l_objSslStream);
                            if (l_ResParamClone != null)
                            {
                                l_objResParams = l_ResParamClone;
                            }
                            else
                                l_objResParams.RetryDownloading = true;
                        }

                        //Download mail headers for 3 times , after downloading reset the counter and set the flag as true.
                        while (!m_tcpClient.Connected && l_objResParams.RetryDownloading)
                        {
                            // The loop runs only while the shared client is disconnected and
                            // RetryDownloading is set. It stops at once when the network check
                            // fails or a stop was requested.
                            if (!InternetConnectionCheck() || m_bStopProcess)
                            {
                                break;
                            }
                            // After more than RETRY_DOWNLOADING_COUNT passes the loop gives up.
                            // Example: with a count of 3, the fourth pass breaks. A UID whose
                            // download result is false is then added to SkippedUids, so later
                            // passes skip it at the check above.
                            if (++l_iRetryDownloadcounter > RETRY_DOWNLOADING_COUNT)
                            {
                                if (!l_objResParams.result)
                                    m_folderList[l_objFolderId.m_strFolderID].SkippedUids.Add(l_sUid);
                                break;
                            }
                            if (l_ResParamClone != null)
                            {
                                l_objResParams = l_ResParamClone;
                            }
                            else
                                l_objResParams.RetryDownloading = true;
                        }
                    }
                    else
                    //download the email headers if download header option is chosen in setting page
                    {
                        l_objResParams = null;
                        l_objResParams = new ReceiveResponseParams();
                        //Append Fectch UID With Headers  
                        l_objResParams.command = "$ UID FETCH " + l_sUid + " (FLAGS body[header])\r\n";
                        //As the ssl is secure , its usefull for mail attachment.
                        l_objResParams.ssl = l_objSslStream;
                        //As the stream overwrites the existing contents, like atatchment since it downloads 32k memory.
                        //Append the stream dato to a file.
                        l_objResParams.bAppendDataTofile = true;
                        //Set the file name to get accessed.
                        l_objResParams.fileName = l_sEmlFileName;
                        l_sReceivedString = receiveResponse(l_objResParams);
                        //hand quit the dowload process if it force fully quit due to intenet connectivitu
                        if (!l_objResParams.result)
                        {
                            // In the headers-only branch, a failed fetch returns without retrying
                            // and without an invalid-list entry.
                            m_objLogFile.LogInformation(this.CLASS_NAME + " DownloadFolderMails Downloading for mail id failed.:" + l_sUid);
                            return;
                        }
                    }
                    string l_sReadOrUnread;
                    l_objMailManipulator = new MailManipulator();
                    l_objMailManipulator.eGetAttachment += new AttachmentFound(m_objMailManipulator_eGetAttachment);
                    l_objMailManipulator.m_objMail = new Mail();
                    // Holding the lock on m_UidList makes the flag reset and the read or unread
                    // decision one step per UID across download threads.
                    lock (m_UidList)
                    {
                        // For a mail flagged Unread, the \Seen flag is removed on the server,
                        // because a plain UID FETCH of body[] marks the message seen under IMAP.
                        // This keeps its unread state on the server. The STORE uses its own
                        // parameter object, so the download's result and isMailProper still drive
                        // the checks below.
                        if (m_UidList[l_sUid].Equals(CloudMailReader.Flags.Unread.ToString()))
                        {
                            //If the Mail topic is 'Unread' 
                            //Change The Flag Status To Seen, So that the read or unread status is perfect
                            //own parameters: the download's result and isMailProper stay for the checks below
                            ReceiveResponseParams l_objFlagParams = new ReceiveResponseParams();
                            //Append Command To Set \\Seen Flag
                            l_objFlagParams.command = "$ UID STORE " + l_sUid + " -FLAGS (\\Seen)\r\n";
                            //Then the Ssl buffer is encrypted
                            l_objFlagParams.ssl = l_objSslStream;
                            //Response need to be append
                            l_objFlagParams.bAppendDataTofile = false;
                            //Filename
                            l_objFlagParams.fileName = l_sEmlFileName;
                            //Get The Result. No Need To Scrutinize The Result.
                            l_sReceivedString = receiveResponse(l_objFlagParams);
                        }
                        if (m_UidList[l_sUid].Equals(CloudMailReader.Flags.Read.ToString()))
                        {
                            // The suffix records the read state inside the MailID, so the same UID
                            // gives different keys when read and when unread. Example: UID 4521
                            // read gives "4521-1", and unread gives "4521-0". Any value other than
                            // Read, including Unread, takes the "-0" branch.
                            l_sReadOrUnread = l_sUid + "-1";
                            l_objMailManipulator.m_objMail.UnRead = false;
                        }
                        else
                        {
                            l_sReadOrUnread = l_sUid + "-0";
                            l_objMailManipulator.m_objMail.UnRead = true;
                        }
                    }
                    l_objMailID = new MailID(this.m_objMailbox.m_objMailboxID.m_strReaderID, this.m_objMailbox.m_objMailboxID.m_strMailboxID, l_objFolderId.m_strFolderID, l_sReadOrUnread);
                    bool l_bMailIsAdded = false;
                    //let's check whether the eml file exists.
                    if (!File.Exists(l_sEmlFileName))
                    {
                        m_objLogFile.LogInformation("Eml file is not present.");
                        // A missing eml file marks the mail improper. ProcessMail receives that
                        // flag, and the result is then kept out of the event and put on the
                        // invalid list.
                        l_objResParams.isMailProper = false;
                    }

                    Mail l_objMail = ProcessMail(l_sEmlFileName, l_sFolderPath, l_objMailID, true, null, m_downLoadParams.DownloadOnlyHeaders, l_objMailManipulator, out l_bMailIsAdded, l_objResParams.isMailProper, l_sUid);
                    //Raise The Event If its proper mail
                    if (this.mailFoundHandler != null && l_bMailIsAdded != false && l_objMail != null && !m_bStopProcess && l_objResParams.isMailProper && l_objResParams.result)
                    {
                        m_objLogFile.LogInformation(this.CLASS_NAME + " ProcessMail Raise mail event.");
                        // Holding the lock on the handler delegate makes consumers see one mail at
                        // a time across the download threads.
                        lock (mailFoundHandler)
                        {
                            this.mailFoundHandler(l_objMail);
                        }
                        m_objLogFile.LogInformation(this.CLASS_NAME + " ProcessMail Out of mail event.");
                        //It If " object is found ,then Remove 'Mail Key' From 'Mail List'
                        string Key = l_objMailID.GetUniqueID();
                        // A mail that now downloads properly is taken off the invalid list, so an
                        // earlier failure for the same key does not linger.
                        lock (m_InvalidMailList)
                        {
                            if (m_InvalidMailList != null && m_InvalidMailList.ContainsKey(Key))
                            {
                                m_InvalidMailList.Remove(Key);
                                Key = null;
                            }
                        }
                    }
                    else
                        l_bMailIsAdded = false;
                    //If the Mail Info is Not Proper . Add The Mail Info To List
                    if ((!l_objResParams.isMailProper || !l_bMailIsAdded) && null != l_objMail)
                    {
                        ImproperMailInfo i_info = new ImproperMailInfo();
                        string l_sMailID = null;
                        try
                        {
                            i_info.EMLPath = l_objMail.m_strEMLFilePath;
                            i_info.Subject = l_objMail.Subject;
                            i_info.UID = l_sUid;
                            i_info.FolderName = l_sFolderName;
                            i_info.FolderId = l_objFolderId;
                            i_info.FolderPath = l_objMail.m_strFolderPath;
                            l_sMailID = l_objMailID.GetUniqueID();
                            lock (m_InvalidMailList)
                            {
                                if (!m_InvalidMailList.ContainsKey(l_sMailID))
                                {
                                    m_objLogFile.LogError("Add mail to error list :: " + l_sMailID, "", "From folder :: " + l_sFolderName);
                                    m_InvalidMailList.Add(l_sMailID, i_info);
                                    l_sMailID = null;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogError(CLASS_NAME, " [DownloadFolderMails: While adding improper mail to list] ", ex);
                        }
                    }
                    // LastDownloadedUID advances only for mails actually handed to the handler.
                    if (m_folderList.ContainsKey(l_objFolderId.m_strFolderID) && l_bMailIsAdded)
                    {
                        m_folderList[l_objFolderId.m_strFolderID].LastDownloadedUID = l_sUid;
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError(CLASS_NAME, " [DownloadFolderMails:Downloading mail] ", ex);
                    // Any exception during download records the UID as invalid, so it can be
                    // reported or retried later.
                    AddUidInvalidList(l_sFolderName, l_objFolderId, l_sEmlFileName, l_objMailID,l_sUid );
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                //Decrement the TCP Connection Counter
                System.Threading.Interlocked.Decrement(ref m_intThreadCounter);
                // The finally block runs on every path, including the early returns above. The
                // thread counter is always decremented and m_ManualResetEvent always set, so a
                // waiter is released even when a mail is skipped or fails.
                m_ManualResetEvent.Set();
            }
        }
        /// <summary>
        /// This method adss the mail to the invalid mail list
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="p_folderId"></param>
        /// <param name="EmlFileName"></param>
        /// <param name="mailid"></param>
        /// <param name="uid"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddUidInvalidList(string folderName , FolderID p_folderId ,string EmlFileName, MailID mailid, string uid)
        {
            ImproperMailInfo i_info = new ImproperMailInfo();
            string l_sMailID = null;
            try
            {
                i_info.EMLPath = EmlFileName;
                i_info.UID = uid;
                i_info.FolderName = folderName;
                i_info.FolderId = p_folderId;
                // No Mail object exists on this path, so FolderPath takes the folder name and
                // Subject stays unset.
                i_info.FolderPath =  folderName;
                l_sMailID = mailid.GetUniqueID();
                lock (m_InvalidMailList)
                {
                    // Duplicate keys are ignored, and the first entry wins.
                    if (!m_InvalidMailList.ContainsKey(l_sMailID))
                    {
                        m_InvalidMailList.Add(l_sMailID, i_info);
                        l_sMailID = null;
                        m_objLogFile.LogInformation("AddUidInvalidListMaiId added to invalid list.");
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddUidInvalidList", "adding mail not proper list", ex);
            }
        }
        /// <summary>
        /// This method retry TCP connnection and authenticate the passord if the TCP connection is lost
        /// </summary>
        /// <param name="sslStream"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool RETRY_Connection(ref System.Net.Security.SslStream sslStream)
        {
            bool result = false;
            try
            {

                if (m_bStopProcess)
                {
                    LastErrorCode = TORTEZA.Reader.Reader2.ICloudReader.ErrorCode_Messages.DownloadingStopExplicitly;
                    return false;
                }

                // No new connection is tried after an authentication failure or an unreachable
                // host, since the same error code would recur.
                if (LastErrorCode == TORTEZA.Reader.Reader2.ICloudReader.ErrorCode_Messages.AuthenticationFailed ||
                LastErrorCode == TORTEZA.Reader.Reader2.ICloudReader.ErrorCode_Messages.CouldNotConnetytomachineandopenport)
                    return false;
                if (!m_bInternetConnection)
                    return false;

                m_objLogFile.LogInformation(CLASS_NAME + "  --RETRY_Connection-- In RETRY_Connection method.");
                if (!InternetConnectionCheck())
                {
                    m_objLogFile.LogInformation(CLASS_NAME + "  --RETRY_Connection-- Network not available.");
                    return false;
                }
                // Stop is checked again after the network probe, so a stop requested during the
                // probe prevents a new connection.
                if (m_bStopProcess)
                {
                    LastErrorCode = TORTEZA.Reader.Reader2.ICloudReader.ErrorCode_Messages.DownloadingStopExplicitly;
                    return false;
                }
                CreateTcpClient(1);
                if (this.isUse_Max_Value)
                    m_tcpClient.ReceiveTimeout = 60000;
                else
                    m_tcpClient.ReceiveTimeout = RECEIVE_tIMEOUT;
                sslStream = new System.Net.Security.SslStream(m_tcpClient.GetStream());
                // 180000 ms is 3 minutes for reads on the encrypted stream. It is separate from
                // the socket ReceiveTimeout set above, which is 60000 ms (60 s) or
                // RECEIVE_tIMEOUT.
                sslStream.ReadTimeout = 180000;
                if (AuthenticateAndLogin(ref sslStream))
                    result = true;

                // give the signal to the thread which waits for the tcp connection
                if (result && m_ManualResetTCP != null)
                {
                    // Set followed by Reset pulses the event. Threads already waiting for the TCP
                    // connection are released, and threads that wait afterwards block until the
                    // next successful reconnect.
                    m_ManualResetTCP.Set();
                    m_ManualResetTCP.Reset(); // reset it back

                }


            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, " [RETRY_Connection] ", ex);
            }
            m_objLogFile.LogInformation(CLASS_NAME + "  --RETRY_Connection-- Out RETRY_Connection method.");
            return result;
        }
        /// <summary>
        /// This method retry the TCP connnection and to access the folder if TcP conection is lost
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="sslStream"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool retryConnection(string folderName, ref System.Net.Security.SslStream sslStream)
        {
            ReceiveResponseParams objResParams = null;
            try
            {
                if (m_bStopProcess)
                {
                    LastErrorCode = TORTEZA.Reader.Reader2.ICloudReader.ErrorCode_Messages.DownloadingStopExplicitly;
                    return false;
                }

                m_objLogFile.LogInformation(CLASS_NAME + "  --retryConnection-- In retryConnection method.");
                {
                    if (RETRY_Connection(ref sslStream))
                    {
                        objResParams = new ReceiveResponseParams();
                        // A fresh IMAP session has no mailbox selected, and UID commands need one.
                        // The folder is therefore selected again before this method reports
                        // success.
                        objResParams.command = "$ SELECT " + folderName + "\r\n";
                        objResParams.ssl = sslStream;
                        objResParams.bAppendDataTofile = false;
                        receiveResponse(objResParams);
                        return objResParams.result;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, " [retryConnection] ", ex);
            }
            m_objLogFile.LogInformation(CLASS_NAME + "  --retryConnection-- Out retryConnection method.");
            return objResParams.result;

        }
        /// <summary>
        /// This method will again select the file and get the stream from the start.
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="folderName"></param>
        /// <param name="EmlFileName"></param>
        /// <param name="p_tcpClient"></param>
        /// <param name="sslStream"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ReceiveResponseParams retryDownloading(string uid, string folderName, string EmlFileName,ref TcpClient p_tcpClient, ref SslStream sslStream)
        {
            ReceiveResponseParams objResParams = null;
            try
            {
                bool l_bStatus = false;
                // An existing connection is reused only when it is connected and the stream can
                // both read and write. Otherwise a full reconnect is made.
                if (p_tcpClient.Connected && sslStream != null && sslStream.CanRead && sslStream.CanWrite)
                    l_bStatus = true;
                else
                l_bStatus = RETRY_Connection(ref sslStream);
                if (l_bStatus)
                {
                    objResParams = new ReceiveResponseParams();
                    objResParams.command = "$ SELECT " + folderName + "\r\n";
                    objResParams.ssl = sslStream;
                    objResParams.bAppendDataTofile = false;
                    receiveResponseForEmail(ref p_tcpClient,objResParams);
                    // If SELECT fails, the parameters are returned with result false and no FETCH
                    // is sent.
                    if (!objResParams.result)
                        return objResParams;
                    objResParams.command = "$ UID FETCH " + uid + " body[]\r\n";
                    objResParams.ssl = sslStream;
                    objResParams.bAppendDataTofile = true;
                    objResParams.fileName = EmlFileName;
                    receiveResponseForEmail(ref p_tcpClient,objResParams);
                    return objResParams;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, " [retryDownloading] ", ex);
            }
            // The return is null when the reconnect fails or an exception occurs before the
            // parameters exist. Callers must check for null before reading result.
            return objResParams;
        }
        /// <summary>
        /// This method will apply date filter if year is selected.
        /// </summary>
        /// <param name="sslStream"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ApplyDateFilterBeforeDownloading(System.Net.Security.SslStream sslStream, string uid)
        {
            m_objLogFile.LogInformation(CLASS_NAME + " ApplyDateFilterBeforeDownloading In ApplyDateFilterBeforeDownloading method.");
            ReceiveResponseParams objResParams = null;
            string result = null;
            Chilkat.Email objEmail = null;
            bool bApplyFilter = false;
            try
            {
                objResParams = null;
                objResParams = new ReceiveResponseParams();
                objResParams.command = "$ UID FETCH " + uid + " (FLAGS body[header])\r\n";
                objResParams.ssl = sslStream;
                objResParams.bAppendDataTofile = false;
                result = receiveResponse(objResParams);
                // A failed header fetch returns false, which makes the caller skip the mail. A
                // parse exception below does the same.
                if (!objResParams.result)
                    return bApplyFilter;

                objEmail = new Chilkat.Email();
                objEmail.SetFromMimeText(result);
                if (!string.IsNullOrEmpty(m_downLoadParams.FromFilterDate) && !string.IsNullOrEmpty(m_downLoadParams.ToFilterDate))
                {
                    DateTime FromeDate = Convert.ToDateTime(m_downLoadParams.FromFilterDate);
                    DateTime ToDate = Convert.ToDateTime(m_downLoadParams.ToFilterDate);
                    // Only the date part of the mail's local date is compared, and both ends of
                    // the range are inclusive. The filter strings are parsed by Convert.ToDateTime
                    // with the current culture.
                    if (FromeDate <= objEmail.LocalDate.Date && objEmail.LocalDate.Date <= ToDate)
                        bApplyFilter = true;
                    else
                    {
                        m_objLogFile.LogInformation(CLASS_NAME + " ApplyDateFilterBeforeDownloading --Filter out by the date filter.");
                        bApplyFilter = false;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, " [ApplyDateFilterBeforeDownloading] ", ex);
            }
            objResParams = null;
            result = null;
            if (objEmail != null)
            {
                // The Chilkat email object is disposed on every path that created it.
                objEmail.Dispose();
                objEmail = null;
            }
            m_objLogFile.LogInformation(CLASS_NAME + " ApplyDateFilterBeforeDownloading Out ApplyDateFilterBeforeDownloading method.");
            return bApplyFilter;
        }
        /// <summary>
        /// This method changes the email as \\Deleted flag.
        /// </summary>
        /// <param name="sslStream"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string deleteTheMailAfterDownloadComplete(System.Net.Security.SslStream sslStream, string uid)
        {
            m_objLogFile.LogInformation(CLASS_NAME + " deleteTheMail In deleteTheMail method.");
            ReceiveResponseParams objResParams = null;
            string result = null;
            string ForcefullyClosedString = null;
            try
            {
                objResParams = null;
                objResParams = new ReceiveResponseParams();
                // The .silent form sets \Deleted without the server echoing the new flags. Nothing
                // is expunged here.
                objResParams.command = "$ UID STORE " + uid + " +FLAGS.silent (\\Deleted)\r\n";
                objResParams.ssl = sslStream;
                objResParams.bAppendDataTofile = false;
                result = receiveResponse(objResParams);
                // After a forced close, up to RETRY_DOWNLOADING_COUNT reconnects are tried. The
                // STORE is reissued once, and only if one of them succeeded.
                if (objResParams.isForceFullyCloseConnection)
                {
                    bool l_bStatus = false;
                    for (int i = 0; i < RETRY_DOWNLOADING_COUNT; i++)
                    {
                        if (RETRY_Connection(ref sslStream))
                        {
                            l_bStatus = true;
                            break;
                        }
                    }
                    objResParams = null;
                    objResParams = new ReceiveResponseParams();
                    objResParams.command = "$ UID STORE " + uid + " +FLAGS.silent (\\Deleted)\r\n";
                    objResParams.ssl = sslStream;
                    objResParams.bAppendDataTofile = false;
                    if (l_bStatus)
                    {
                        result = receiveResponse(objResParams);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "deleteTheMail", ex);
            }
            objResParams = null;
            result = null; m_objLogFile.LogInformation(CLASS_NAME + " deleteTheMail Out deleteTheMail method.");
            return ForcefullyClosedString;
        }

        /// <summary>
        /// This moves a mail to the Gmail trash in order: it clears \Deleted, copies the mail to
        /// "[Gmail]/Trash", selects the trash, marks the copy \Deleted and \Seen, then expunges.
        /// Exceptions are only logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void deleteTheMail(System.Net.Security.SslStream sslStream, string uid)
        {
            m_objLogFile.LogInformation(CLASS_NAME + " deleteTheMail In deleteTheMail method.");
            ReceiveResponseParams objResParams = null;
            string result = null;
            string CopyMessageID = null;
            try
            {
                objResParams = null;
                objResParams = new ReceiveResponseParams();
                objResParams.command = "$ UID STORE " + uid + " -FLAGS.silent (\\Deleted)\r\n";
                objResParams.ssl = sslStream;
                objResParams.bAppendDataTofile = false;
                result = receiveResponse(objResParams);

                objResParams = null;
                objResParams = new ReceiveResponseParams();
                objResParams.command = "$ UID COPY " + uid + " \"[Gmail]/Trash\"\r\n";
                objResParams.ssl = sslStream;
                objResParams.bAppendDataTofile = false;
                result = receiveResponse(objResParams);

                // The COPY response carries the UID the copy received in the trash folder. That
                // UID is needed to flag the copy after the trash is selected.
                CopyMessageID = RetriveTheCopiedUID(result);
                objResParams = null;
                objResParams = new ReceiveResponseParams();
                try
                {
                    objResParams.command = "$ SELECT \"[Gmail]/Trash\"\r\n";
                }
                catch (Exception ex)
                {
                    objResParams.command = "$ SELECT \"[Gmail]/Bin\"\r\n";
                }
                objResParams.ssl = sslStream;
                objResParams.bAppendDataTofile = false;
                receiveResponse(objResParams);
                // An empty response to the first SELECT falls back to a folder named "Trash".
                if (string.IsNullOrEmpty(objResParams.DownloadingString))
                {
                    objResParams.command = "$ SELECT \"Trash\"\r\n";
                    receiveResponse(objResParams);
                }
                // The copy is flagged only if selecting the trash succeeded. Otherwise the EXPUNGE
                // below still runs.
                if (objResParams.result)
                {
                    objResParams = null;
                    objResParams = new ReceiveResponseParams();
                    objResParams.command = "$ UID STORE " + CopyMessageID + " +FLAGS.silent (\\Deleted \\Seen)\r\n";
                    objResParams.ssl = sslStream;
                    objResParams.bAppendDataTofile = false;
                    result = receiveResponse(objResParams);
                }

                objResParams = null;
                objResParams = new ReceiveResponseParams();
                // EXPUNGE acts on the currently selected mailbox, which is the trash here. After
                // this call the session no longer has the source folder selected.
                objResParams.command = "$ EXPUNGE\r\n";
                objResParams.ssl = sslStream;
                objResParams.bAppendDataTofile = false;
                result = receiveResponse(objResParams);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "deleteTheMail", ex);
            }
            objResParams = null;
            result = null;
            CopyMessageID = null;
            m_objLogFile.LogInformation(CLASS_NAME + " deleteTheMail Out deleteTheMail method.");
        }
        /// <summary>
        /// Retrive the Backend server moved uid from the receive string
        /// </summary>
        /// <param name="ResultString"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string RetriveTheCopiedUID(string ResultString)
        {
            m_objLogFile.LogInformation(CLASS_NAME + " RetriveTheCopiedUID In RetriveTheCopiedUID method.");
            string l_sResultMsgID = null;
            string temp = null;
            int index = 0;
            int length = 0;
            string[] newString = null;
            try
            {
                // The UID comes from the first bracketed response code. Example: "OK [COPYUID
                // 38505 304 3956] done" cuts "[COPYUID 38505 304 3956", splits it on spaces and
                // takes the last token, "3956". A missing bracket or a null input throws, which is
                // logged, and null is returned.
                index = ResultString.IndexOf("[");
                length = ResultString.IndexOf("]");
                temp = ResultString.Substring(index, length - index);
                newString = temp.Split(' ');
                l_sResultMsgID = newString[newString.Length - 1];
                l_sResultMsgID = l_sResultMsgID.Trim();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "RetriveTheCopiedUID", ex);
            }
            temp = null;
            newString = null;
            m_objLogFile.LogInformation(CLASS_NAME + " RetriveTheCopiedUID Out RetriveTheCopiedUID method.");
            return l_sResultMsgID;
        }
        #region Code to handle datetimes
        /// <summary>
        /// Get Month Name
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string getMonthValue(int number)
        {
            string monthValue = null;
            try
            {
                // Only 1 to 12 map to month names. Any other number returns null.
                switch (number)
                {
                    case 1:
                        monthValue = CloudMessage.January;
                        break;
                    case 2:
                        monthValue = CloudMessage.February;
                        break;
                    case 3:
                        monthValue = CloudMessage.March;
                        break;
                    case 4:
                        monthValue = CloudMessage.April;
                        break;
                    case 5:
                        monthValue = CloudMessage.May;
                        break;
                    case 6:
                        monthValue = CloudMessage.June;
                        break;
                    case 7:
                        monthValue = CloudMessage.July;
                        break;
                    case 8:
                        monthValue = CloudMessage.August;
                        break;
                    case 9:
                        monthValue = CloudMessage.September;
                        break;
                    case 10:
                        monthValue = CloudMessage.October;
                        break;
                    case 11:
                        monthValue = CloudMessage.November;
                        break;
                    case 12:
                        monthValue = CloudMessage.December;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "[ getMonthValue ] ", ex);
            }
            return monthValue;
        }
        #endregion
    }
}
