/*
 * Downloads the messages of one mail folder over an IMAP session carried in an SslStream and hands
 * each parsed mail to the mailFoundHandler callback. A worker thread enters through
 * startIteration, which checks the stop flag, the network and the demo limit, runs
 * iterateMailIDList and then decrements the shared thread counter and signals m_ManualResetEvent.
 * iterateMailIDList connects and logs in through CreateTCPForEmails and
 * AuthenticateAndLoginforEmail, selects the folder, then for each UID fetches the body or headers
 * into a per-message .eml file through receiveResponseForEmail and GetDownloadedStringEmail. Each
 * file is parsed by ProcessMail and the result is recorded in m_folderList or m_InvalidMailList.
 * Instance fields such as LastErrorCode, m_bStopProcess, m_DemoMailCount, m_DestinationPath and
 * m_downLoadParams are shared by these methods, and an error code set deep in the reading loop is
 * what ends the outer loops.
 */
using TORTEZA.Reader.Reader2.ICloudReader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORTEZA.MailExaminerCommon;

using System.Threading;
using TORTEZA.MessagingHelper;
using System.Net.Security;
using System.Net.Sockets;

using System.Security.Cryptography.X509Certificates;

using System.Collections.Concurrent;
using TORTEZA.DalvoNix;
using System.IO;
using System.Security.Authentication;

namespace TORTEZA.WebMailReader
{
    partial class CloudMailReader : TORTEZA.Reader.Reader2.ICloudReader.ICloudReader
    {
        //Function for reading email using TCP connection
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void iterateMailIDList(object p_ThreadObj)
        {
            //Initializing tcpclient and sslstream
            TcpClient tcpClientToRetrieveMailIDs = null;
            
            // Declared before the try so the finally block can log out and close whatever
            // connection was opened, even when a step in between throws.
            string WebMail_FolderName= null; 
            SslStream sslstr = null;
            FolderID objFolderID = null;

            ReceiveResponseParams objResponseParam = null;
            string strunisoft_Read_FileName_for_processing = null;
            string WebMail_FolderPath = null;
            MailManipulator m_objMailManipulator = null;
            MailID objMailID = null;

            // Maps each server UID to a flag string; a value equal to Flags.Unread.ToString()
            // marks the message as unread, and any other value counts as read.
            Dictionary<string, string> mailIDList = new Dictionary<string, string>();
            bool ResumeDownload = false;

            try
            {
                // p_ThreadObj must be a ThreadData; any other type throws InvalidCastException,
                // which the outer catch logs, and the finally block still runs. Destination path
                // and download parameters go into instance fields because ProcessMail and the
                // fetch branch below read them from there.
                objFolderID = ((ThreadData)p_ThreadObj).folderId;
                WebMail_FolderName = ((ThreadData)p_ThreadObj).folderName;
                WebMail_FolderPath = ((ThreadData)p_ThreadObj).folderPath;
                m_DestinationPath = ((ThreadData)p_ThreadObj).destinationPath;
                m_downLoadParams= ((ThreadData)p_ThreadObj).downLoadParams;

                mailIDList = ((ThreadData)p_ThreadObj).mailIDDictionary;
                ResumeDownload = ((ThreadData)p_ThreadObj).ResumeDownload;
                // Demo mode allows 100 mails in total: with m_DemoMailCount at 100 the test !(100
                // < 100) is true, so the method returns MAIL_LIMIT_CROSSED before any connection
                // is opened.
                if (m_IsDemo == true)
                {
                    if (!(m_DemoMailCount < 100))
                    {
                        this.LastErrorCode = ErrorCode_Messages.MAIL_LIMIT_CROSSED;
                        return;
                    }
                }

                // CreateTCPForEmails closes any previous client and connects a new one; if the
                // network check fails or the connect throws, the variable stays null and control
                // goes to the retry path.
                CreateTCPForEmails(ref tcpClientToRetrieveMailIDs);
                if (null == tcpClientToRetrieveMailIDs || tcpClientToRetrieveMailIDs.Connected == false)
                {
                    // The retry result is ignored at this point; the connection is tested again
                    // after the stop and network checks.
                    retryTCPConnectionEmail(ref tcpClientToRetrieveMailIDs, ref sslstr);
                }
                else //if connected
                {
                    // A 120000 ms read timeout means a silent server makes Read throw after two
                    // minutes instead of blocking the thread forever. A false return from the TLS
                    // handshake and LOGIN ends the method, and the finally block still closes the
                    // stream and the client.
                    sslstr = new SslStream(tcpClientToRetrieveMailIDs.GetStream());
                    sslstr.ReadTimeout = 120000;
                    //Authenticating server
                    if (AuthenticateAndLoginforEmail(ref tcpClientToRetrieveMailIDs, ref sslstr) == false)
                        return;
                } 
                
                // Checked after the connection is made, so a stop requested during the connect or
                // login ends the method before any folder is selected.
                if (m_bStopProcess == true)
                {
                    this.LastErrorCode = ErrorCode_Messages.LOGOUT_CLICKED;
                    return;
                }

                if (InternetConnectionCheck() == false)
                {
                    m_objLogFile.LogInformation(CLASS_NAME + " iterateMailIDList : :: NetworkNotAvaliable");
                    this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                    return;
                }  

                // Short-circuit evaluation matters here: when the retry returns false, sslstr is
                // never dereferenced, so a still-null stream does not throw.
                if (null == tcpClientToRetrieveMailIDs || tcpClientToRetrieveMailIDs.Connected == false)
                {
                    if (retryTCPConnectionEmail(ref tcpClientToRetrieveMailIDs, ref sslstr) == false || sslstr.CanRead==false || tcpClientToRetrieveMailIDs.Connected==false)
                        return;
                }
                // If either test fails, the method falls through to the finally block having
                // downloaded nothing.
                if (tcpClientToRetrieveMailIDs.Connected == true && sslstr.CanRead == true)
                {
                    //Selecting Email Folder
                    objResponseParam = new ReceiveResponseParams();
                    // "$" is the command tag used throughout; replies are read until the tagged
                    // completion line, and the fetch cleanup strips "$ OK ..." text. The folder
                    // name is inserted as given, without quotes.
                    objResponseParam.command = "$ SELECT " + WebMail_FolderName + "\r\n";
                    objResponseParam.ssl = sslstr;
                    objResponseParam.bAppendDataTofile = false;
                    objResponseParam.ssl.ReadTimeout = 120000;
                    if (m_bPauseProcess)
                    {
                       
                    }

                    // bAppendDataTofile false keeps the SELECT reply in DownloadingString instead
                    // of writing it to a file.
                    receiveResponseForEmail(ref tcpClientToRetrieveMailIDs, objResponseParam);
                    if (objResponseParam.result == false)
                    {
                        // Up to three further attempts resend the same SELECT through the same
                        // parameter object, with a network check before each one; a lost network
                        // ends the method with NETWORK_NOT_AVAILABLE.
                        for (int iCount = 0; iCount < 3; iCount++)
                        {
                            if (this.InternetConnectionCheck() == false)
                            {
                                m_objLogFile.LogInformation(CLASS_NAME + " iterateMailIDList : :: NetworkNotAvaliable");
                                this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                                return;
                            }
                            receiveResponseForEmail(ref tcpClientToRetrieveMailIDs, objResponseParam);
                            if (objResponseParam.result == true)
                            {
                                break;
                            }
                        }

                    }

                    // Every UID is handled in dictionary enumeration order. "continue" skips a
                    // single message without recording it, and "break" ends the whole folder. The
                    // try around each pass means an exception in one message is only logged and
                    // the next UID is still processed.
                    foreach (string key in mailIDList.Keys)
                    {

                        try
                        {
                            // Checked again for every message because the count grows inside this
                            // loop.
                            if (m_IsDemo == true)
                            {
                                if (!(m_DemoMailCount < 100))
                                {
                                    this.LastErrorCode = ErrorCode_Messages.MAIL_LIMIT_CROSSED;
                                    break;
                                }
                            }


                            m_objLogFile.LogInformation(CLASS_NAME + " DownloadFolderMails Current UID IS --->" + key);
                            if (m_bStopProcess == true)
                            {
                                this.LastErrorCode = ErrorCode_Messages.LOGOUT_CLICKED;
                                break;
                            }
                            // checkInternet updates LastErrorCode and m_bInternetConnection, which
                            // the next two tests read; either failure stops the rest of the
                            // folder.
                            checkInternet();
                            if (LastErrorCode == ErrorCode_Messages.NETWORK_NOT_AVAILABLE || LastErrorCode == ErrorCode_Messages.PASSWORD_CHANGED_RETRY_LATER)
                            {
                                break;
                            }
                            if (m_bInternetConnection == false)
                            {
                                break;
                            }
                            // If reconnecting fails, only this UID is skipped with "continue", and
                            // the next UID tries to reconnect again.
                            if (tcpClientToRetrieveMailIDs.Connected == false)
                            {
                                //if there is no active connection retry connecting
                                if (retryTCPConnectionEmail(ref tcpClientToRetrieveMailIDs, ref sslstr) == false || sslstr.CanRead == false || tcpClientToRetrieveMailIDs.Connected == false)
                                {
                                    continue;
                                }

                            }

                            // SkippedUids receives UIDs that ran out of download retries in the
                            // retry loop below, so later passes do not fetch them again.
                            if (m_folderList != null)
                                if (m_folderList[objFolderID.m_strFolderID].SkippedUids != null)
                                    if (m_folderList[objFolderID.m_strFolderID].SkippedUids.Contains(key))
                                        continue;

                            try
                            {
                                string mailID = null;
                                string mailFolderID = null;
                                string UID = null;
                                bool readMail = false;
                                bool bIsMailProper = false;
                                bool mailExceptionFromCore = false;
                                
                                Mail objMail = null;
                              
                                strunisoft_Read_FileName_for_processing = null;
                                // The file name joins reader ID, folder ID and UID with no
                                // separator, for example reader "R", folder "F" and UID "42" give
                                // "RF42.eml" under m_DestinationPath.
                                strunisoft_Read_FileName_for_processing = System.IO.Path.Combine(m_DestinationPath, (objFolderID.m_objMailboxId.m_strReaderID + objFolderID.m_strFolderID + key)+ ".eml");
                                // The old file has to go because the download appends to this
                                // path; leftover text from an earlier attempt would otherwise be
                                // placed in front of the new message. One more delete is tried if
                                // the first throws, and a second failure is ignored.
                                try
                                {
                                    if (System.IO.File.Exists(strunisoft_Read_FileName_for_processing))
                                        System.IO.File.Delete(strunisoft_Read_FileName_for_processing);
                                }
                                catch (Exception)
                                {
                                    try
                                    {
                                        if (System.IO.File.Exists(strunisoft_Read_FileName_for_processing))
                                            System.IO.File.Delete(strunisoft_Read_FileName_for_processing);
                                    }
                                    catch
                                    {
                                    }
                                }
                            
                                // Only the exact string of Flags.Unread counts as unread; an empty
                                // or different value is treated as read.
                                if (mailIDList[key].Equals(Flags.Unread.ToString()))
                                    readMail = false;
                                else
                                    readMail = true;
                                // The read state becomes part of the ID: UID "42" unread gives
                                // "42-0" and read gives "42-1". The duplicate check below
                                // therefore matches only an entry stored with the same read state.
                                if (readMail)
                                {
                                    UID = "" + key + "-1";
                                }
                                else
                                {
                                    UID = "" + key + "-0";
                                }
                                // The unique ID built from reader, mailbox, folder and suffixed
                                // UID is the key used in both MailList and m_InvalidMailList.
                                objMailID = new MailID(m_objMailbox.m_objMailboxID.m_strReaderID, m_objMailbox.m_objMailboxID.m_strMailboxID, objFolderID.m_strFolderID, UID);
                                mailID = (objMailID).GetUniqueID();
                                mailFolderID = objMailID.m_objFolderID.m_strFolderID;
                                //Checking for email already exist
                                if (m_folderList != null && m_folderList.ContainsKey(mailFolderID))
                                {
                                    //MailList vaiable of class FolderContainEntry --->  Dictionary<string, MailEntry> 
                                    //Dictionary<MailIDMailUID, MailEntry>
                                    if (m_folderList[mailFolderID].MailList != null)
                                        if (m_folderList[mailFolderID].MailList.ContainsKey(mailID))
                                            continue;
                                }
                                //Downloading email

                                if (!m_downLoadParams.DownloadOnlyHeaders)
                                {
                                    // A fresh parameter object per message keeps result and error
                                    // flags from the SELECT or the previous UID from carrying
                                    // over.
                                    objResponseParam = null;
                                    objResponseParam = new ReceiveResponseParams();
                                    if (!String.IsNullOrEmpty(m_downLoadParams.FromFilterDate) && !String.IsNullOrEmpty(m_downLoadParams.ToFilterDate))
                                    {
                                        // The date filter runs only when both From and To are set;
                                        // an ineligible message is skipped before any body bytes
                                        // are fetched.
                                        bool isMailEligible = ApplyDateFilterBeforeDownloading(sslstr, key); 
                                        if (!isMailEligible)
                                            continue;
                                    }

                                    // "UID FETCH <uid> body[]" returns the whole message, and
                                    // bAppendDataTofile makes the reply go into the .eml file
                                    // rather than into memory.
                                    objResponseParam.command = "$ UID FETCH " + key + " body[]\r\n";
                                    objResponseParam.ssl = sslstr;
                                    objResponseParam.bAppendDataTofile = true;
                                    objResponseParam.fileName = strunisoft_Read_FileName_for_processing;
                                    receiveResponseForEmail(ref tcpClientToRetrieveMailIDs, objResponseParam);
                                    int iRetryDownloadCount = 0;
                                    ReceiveResponseParams objResponseParamTemp = null;
                                    // GetDownloadedStringEmail sets this flag on a "* BYE System
                                    // Error" or "NO System Error (Failure)" reply. The code then
                                    // reconnects and fetches again; a null result marks
                                    // RetryDownloading so the loop below keeps trying.
                                    if (objResponseParam.isForceFullyCloseConnection == true)
                                    {
                                        retryTCPConnectionEmail(ref tcpClientToRetrieveMailIDs, ref sslstr);
                                        objResponseParamTemp = retryDownloading(key, WebMail_FolderName, strunisoft_Read_FileName_for_processing, ref tcpClientToRetrieveMailIDs, ref sslstr);
                                        if (objResponseParamTemp != null)
                                        {
                                            objResponseParam = objResponseParamTemp;
                                        }
                                        else
                                            objResponseParam.RetryDownloading = true;
                                    }
                                    // Runs only while the client is disconnected and a retry is
                                    // wanted. When the counter passes RETRY_DOWNLOADING_COUNT and
                                    // the download still failed, the UID goes into SkippedUids and
                                    // the loop ends, so later passes skip that message.
                                    while ((tcpClientToRetrieveMailIDs.Connected == false && objResponseParam.RetryDownloading == true))
                                    {
                                        if (this.InternetConnectionCheck() == false)
                                        {
                                            m_objLogFile.LogInformation(CLASS_NAME + " iterateMailIDList : :: NetworkNotAvaliable");
                                            this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                                            return;
                                        }
                                        if (++iRetryDownloadCount > RETRY_DOWNLOADING_COUNT)
                                        {
                                            if (objResponseParam.result == false)
                                                if (m_folderList != null)
                                                    if (m_folderList[objFolderID.m_strFolderID].SkippedUids != null)
                                                    {
                                                        m_folderList[objFolderID.m_strFolderID].SkippedUids.Add(key);
                                                        break;
                                                    }
                                        }
                                        objResponseParamTemp = retryDownloading(key, WebMail_FolderName, strunisoft_Read_FileName_for_processing, ref tcpClientToRetrieveMailIDs, ref sslstr);
                                        if (objResponseParamTemp != null)
                                        {
                                            objResponseParam = objResponseParamTemp;
                                        }
                                        else
                                            objResponseParam.RetryDownloading = true;
                                    }
                                }
                                else
                                {
                                    // Headers-only mode fetches FLAGS and the header section of
                                    // the message into the same .eml path.
                                    objResponseParam = null;

                                    objResponseParam = new ReceiveResponseParams();
                                    objResponseParam.command = "$ UID FETCH " + key + " (FLAGS body[header])\r\n";
                                    objResponseParam.ssl = sslstr;
                                    objResponseParam.bAppendDataTofile = true;
                                    objResponseParam.fileName = strunisoft_Read_FileName_for_processing;

                                    // A lost network here ends the whole method with
                                    // PASSWORD_CHANGED_RETRY_LATER as the error code.
                                    if (this.InternetConnectionCheck() == false)
                                    {
                                        this.LastErrorCode = ErrorCode_Messages.PASSWORD_CHANGED_RETRY_LATER;
                                        return;
                                    }
                                    receiveResponseForEmail(ref tcpClientToRetrieveMailIDs, objResponseParam);
                                    // A failed header fetch is logged and the UID skipped; it is
                                    // not put into SkippedUids, so a later run tries it again.
                                    if (objResponseParam.result == false)
                                    {
                                        m_objLogFile.LogInformation(CLASS_NAME + " DownloadFolderMails Downloading for mail id failed.:" + key);
                                        continue;
                                    }

                                }
                                // Runs after either fetch path, with the file written, and before
                                // the message is parsed.
                                ThrottleDownload(strunisoft_Read_FileName_for_processing);
                                // A new manipulator per message. Removing the handler before
                                // adding it means it is attached once, because removing a delegate
                                // that was never added does nothing.
                                m_objMailManipulator = new MailManipulator();
                                m_objMailManipulator.eGetAttachment -= new AttachmentFound(m_objMailManipulator_eGetAttachment);
                                m_objMailManipulator.eGetAttachment += new AttachmentFound(m_objMailManipulator_eGetAttachment);
                                m_objMailManipulator.m_objMail = new Mail();
                                //Marking unCheck Mail as unread,since its getting changed while giving FETCH command.
                                if (readMail == false)
                                {
                                    // Under IMAP rules, a non-PEEK fetch of body[] or body[header]
                                    // sets \Seen on the server. "UID STORE ... -FLAGS (\Seen)"
                                    // clears it so a message that was unread stays unread. The
                                    // STORE reply is read but not examined, and with
                                    // bAppendDataTofile false nothing is written to fileName.
                                    m_objMailManipulator.m_objMail.UnRead = true;
                                    //own parameters: the download's result and isMailProper stay for the checks below
                                    ReceiveResponseParams objFlagParam = new ReceiveResponseParams();
                                    objFlagParam.command = "$ UID STORE " + key + " -FLAGS (\\Seen)\r\n";
                                    objFlagParam.ssl = sslstr;
                                    objFlagParam.bAppendDataTofile = false;
                                    objFlagParam.fileName = strunisoft_Read_FileName_for_processing;
                                    if (this.InternetConnectionCheck() == false)
                                    {
                                        m_objLogFile.LogInformation(CLASS_NAME + " iterateMailIDList : :: NetworkNotAvaliable");
                                        this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                                        return;
                                    }
                                    receiveResponseForEmail(ref tcpClientToRetrieveMailIDs, objFlagParam);
                                }
                                else
                                    m_objMailManipulator.m_objMail.UnRead = false;
                                //Check if file is present in temporary folder or not
                                if (!System.IO.File.Exists(strunisoft_Read_FileName_for_processing))
                                {
                                    // A missing file marks the download as improper, so the mail
                                    // is recorded as invalid below even if parsing returns an
                                    // object.
                                    objResponseParam.isMailProper = false;

                                }
                                Mail m_objMail;
                                // ProcessMail fills the manipulator's Mail from the file and
                                // returns it; it returns null with bIsMailProper false when a
                                // stop, a network error or a parse exception occurs.
                                m_objMail = ProcessMail(strunisoft_Read_FileName_for_processing, WebMail_FolderPath, objMailID, true, null, m_downLoadParams.DownloadOnlyHeaders, m_objMailManipulator, out bIsMailProper);
                                //check condition to only proper mails retain
                                //If everything is fine then only increase the count
                                if (mailFoundHandler != null && bIsMailProper == true && m_objMail != null && objResponseParam.isMailProper == true && objResponseParam.result == true)
                                {
                                    // A mail reaches this point only when a handler exists,
                                    // parsing succeeded, the object is not null, and the download
                                    // left both isMailProper and result true.
                                    MailEntry objMailEntry = new MailEntry();
                                    objMailEntry.Mail_Uid = key;
                                    // This sets the error code but does not break, so the current
                                    // mail is still delivered; the check at the top of the next
                                    // pass ends the loop.
                                    if (m_bStopProcess == true)
                                    {
                                        this.LastErrorCode = ErrorCode_Messages.LOGOUT_CLICKED;
                                    }
                                    // With the count at 99, the check passes and the increment
                                    // makes it 100, which is not above 100, so the 100th mail is
                                    // delivered; the next UID then stops at the per-message demo
                                    // check.
                                    if (m_IsDemo == true)
                                        if (!(m_DemoMailCount < 100))
                                        {
                                            this.LastErrorCode = ErrorCode_Messages.MAIL_LIMIT_CROSSED;
                                            break;
                                        }
                                    if (mailFoundHandler != null)
                                    {
                                        // The counter is incremented for every delivered mail, in
                                        // demo mode or not, and before the handler runs.
                                        m_DemoMailCount++;
                                        if (m_IsDemo == true)
                                            if (m_DemoMailCount > 100)
                                            {
                                                this.LastErrorCode = ErrorCode_Messages.MAIL_LIMIT_CROSSED;
                                                break;
                                            }

                                        mailFoundHandler(m_objMail);
                                    }

                                    // Records the mail as downloaded: MailList is created on first
                                    // use, the unique ID is added once, and LastDownloadedUID
                                    // follows the last successful UID in enumeration order.
                                    if (m_folderList.ContainsKey(objMailID.m_objFolderID.m_strFolderID))
                                    {
                                        if (m_folderList[objMailID.m_objFolderID.m_strFolderID].MailList == null)
                                            m_folderList[objMailID.m_objFolderID.m_strFolderID].MailList = new Dictionary<string, MailEntry>();
                                        if (m_folderList[objMailID.m_objFolderID.m_strFolderID].MailList.ContainsKey(objMailID.GetUniqueID()) == false)
                                        {
                                            m_folderList[objMailID.m_objFolderID.m_strFolderID].MailList.Add(objMailID.GetUniqueID(), objMailEntry);
                                        }
                                        m_folderList[objMailID.m_objFolderID.m_strFolderID].LastDownloadedUID = key;
                                    }

                                    String mailUID = objMailID.GetUniqueID();
                                    // m_InvalidMailList is locked because other download threads
                                    // update it. A successful download removes an earlier invalid
                                    // entry for the same unique ID.
                                    lock (m_InvalidMailList)
                                    {
                                        if (m_InvalidMailList != null)
                                        {
                                            if (m_InvalidMailList.ContainsKey(mailUID))
                                            {
                                                m_InvalidMailList.Remove(mailUID);
                                            }
                                        }
                                    }
                                    mailUID = null;

                                    // Resets the over-quota counter that GetDownloadedStringEmail
                                    // increments, so only consecutive quota replies add up.
                                    m_iLimitReach_MailCount = 0;
                                }
                                else
                                    bIsMailProper = false;//from the call ProcessMail return value may be true but the isMailProper may false in some case

                                // Because the else branch above clears bIsMailProper, every parsed
                                // mail that was not delivered ends up here, even when parsing
                                // itself succeeded. A null mail records nothing.
                                if ((objResponseParam.isMailProper == false || bIsMailProper == false) && m_objMail != null)
                                {
                                    //mail information - for successful reorganize
                                    ImproperMailInfo objImproperMailInfo = new ImproperMailInfo();
                                    String mailUID = null;
                                    try
                                    {
                                        objImproperMailInfo.EMLPath = m_objMail.m_strEMLFilePath;
                                        objImproperMailInfo.Subject = m_objMail.Subject;
                                        objImproperMailInfo.UID = key;
                                        objImproperMailInfo.FolderName = WebMail_FolderName;
                                        objImproperMailInfo.FolderId = objFolderID;
                                        objImproperMailInfo.FolderPath = m_objMail.m_strFolderPath;
                                        objImproperMailInfo.Unread = m_objMail.UnRead;

                                        mailUID = objMailID.GetUniqueID();
                                        // Only the first invalid record per unique ID is kept;
                                        // later failures for the same ID leave the existing entry
                                        // unchanged.
                                        lock (m_InvalidMailList)
                                        {
                                            if (!m_InvalidMailList.ContainsKey(mailUID))
                                            {
                                                m_InvalidMailList.Add(mailUID, objImproperMailInfo);
                                            }
                                        }
                                        objImproperMailInfo = null;
                                        mailUID = null;

                                        
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLogFile.LogError(CLASS_NAME, " [iterateMailIDList: While adding improper mail to list] ", ex);
                                    }
                                }
                                m_objMail = null;
                            }

                            catch (Exception ex)
                            {
                                m_objLogFile.LogError(CLASS_NAME, " [iterateMailIDList] ", ex);
                                // An exception anywhere in this message's handling is logged and
                                // the UID is handed to AddUidInvalidList with the folder and file
                                // path.
                                AddUidInvalidList(WebMail_FolderName, objFolderID, strunisoft_Read_FileName_for_processing, objMailID, key);
                            }
                            objMailID = null;
                        }
                        catch (Exception ex)
                        {
                            // Catches what the inner handler misses, such as a failing reconnect
                            // or lookup, so the loop continues with the next UID.
                            m_objLogFile.LogError(CLASS_NAME, " iterateMailIDList::forach loop :: ", ex);
                        }
                    }//iteration of message uids completed for this folder
                    }//Selecting the folder is successfully done
            }//Get the mail id list for the selected folder id is done
            catch (Exception ex)
            {
                // Any exception from setup or the SELECT ends the method here; the finally block
                // still closes the connection.
                m_objLogFile.LogError(CLASS_NAME, " iterateMailIDList:::: ", ex);

            }
            finally
            {
                try
                {
                    // Logout, stream close and client close always run in this order, even after
                    // an early return. Any exception among them is only logged.
                    logout(sslstr, 1);
                    if (sslstr != null)
                    {
                        sslstr.Close();
                        sslstr.Dispose();
                        sslstr = null;
                    }
                    //// Close Connection
                    CloseTCPForEmail(ref tcpClientToRetrieveMailIDs);
                    //Dispose object
                    objResponseParam = null;
                    mailIDList = null;
                    m_objMailManipulator = null;
                    p_ThreadObj = null;
                    objMailID = null;
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError(CLASS_NAME, " iterateMailIDList::finally:: ", ex);
                }
            }

        }


        /// <summary>
        /// A null client is left alone. A disconnected client only has its socket closed, and the
        /// variable keeps its reference. A connected client is shut down with Disconnect(false), so
        /// the socket cannot be reused, then closed and set to null. An exception is logged and the
        /// reference cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseTCPForEmail(ref TcpClient p_tcpClient)
        {
            string CLASS_FUNCTION = "[ CloseTCPForEmail ] ";
            try
            {
                if (p_tcpClient != null && p_tcpClient.Connected == false)
                {
                    p_tcpClient.Client.Close();
                }
                if (p_tcpClient != null && p_tcpClient.Connected == true)
                {
                    p_tcpClient.Client.Disconnect(false);
                    p_tcpClient.Client.Close();
                    p_tcpClient.GetStream().Close();
                    p_tcpClient.Close();
                    p_tcpClient = null;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, CLASS_FUNCTION, ex);
                p_tcpClient = null;
            }
        }




        /// <summary>
        /// Parses the downloaded file into the Mail that the caller placed on mailProcessing and
        /// returns it. IsSuccess becomes true only when MailHeaderPropertiesMapping finishes
        /// without throwing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Mail ProcessMail(string emlFileName, string folderName, MailID mailid, bool raiseEvent, AttachFilterOptions filterOption, bool DownloadOnlyHeaders, MailManipulator mailProcessing, out bool IsSuccess)
        {
            Mail objmail = null;
            IsSuccess = false;
          
            try
            {
                // A stop request, a network or password error code, or a lost connection all
                // return null with IsSuccess false before the file is read.
                if (m_bStopProcess == true)
                {
                    IsSuccess = false;
                    this.LastErrorCode = ErrorCode_Messages.LOGOUT_CLICKED;
                    return null;
                }
                if (LastErrorCode == ErrorCode_Messages.NETWORK_NOT_AVAILABLE || LastErrorCode == ErrorCode_Messages.PASSWORD_CHANGED_RETRY_LATER)
                     return null;
                if (m_bInternetConnection == false)
                    return null;

               
                mailProcessing.m_objMail.m_objMailID = mailid;
                mailProcessing.m_objMail.m_strEMLFilePath = emlFileName;
                // Set before mapping, so this class stays unless the mapping changes it.
                mailProcessing.m_objMail.m_objIPMClassType = IPMClassType.ipm_note_smime;
                mailProcessing.MailHeaderPropertiesMapping(emlFileName, folderName, m_DestinationPath, filterOption);
                objmail = mailProcessing.m_objMail;
                // Detaching the Mail from the manipulator leaves the caller as its only holder.
                mailProcessing.m_objMail = null;
                // The caller passes the folder path here, so m_strFolderPath receives the folder
                // path and not the folder name.
                objmail.m_strFolderPath = folderName;
                IsSuccess = true;
            }
            catch (Exception ex)
            {
                 m_objLogFile.LogError(CLASS_NAME, " [ProcessMail] ", ex);

            }
            mailProcessing = null;
            return objmail;
        }

      


        /// <summary>
        /// Thread entry point; state is handed unchanged to iterateMailIDList, so it must be a
        /// ThreadData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private  void startIteration(Object state)
        {
            try
            {
                // These checks repeat the ones in iterateMailIDList so a thread whose turn comes
                // after a stop, a network loss or the demo limit does nothing.
                if (m_bStopProcess == true)
                {
                    this.LastErrorCode = ErrorCode_Messages.LOGOUT_CLICKED;
                    return;
                }
                if (InternetConnectionCheck() == false)
                {
                    this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                    return;
                }
                if (m_IsDemo==true)
                    if (!(m_DemoMailCount < 100))
                    {
                        this.LastErrorCode = ErrorCode_Messages.MAIL_LIMIT_CROSSED;
                        return;
                    }
                iterateMailIDList(state);
               
            }
            catch (Exception ex)
            {
                 m_objLogFile.LogError(CLASS_NAME, "startIteration() :", ex);
            }
            finally
            {
                // The finally block runs on every path. The counter is decremented before the
                // event is set, so a thread woken by m_ManualResetEvent already sees the lower
                // count.
                if (m_bStopProcess == true)
                    this.LastErrorCode = ErrorCode_Messages.LOGOUT_CLICKED;
                System.Threading.Interlocked.Decrement(ref m_intThreadCounter);
                m_ManualResetEvent.Set();
            }


        }


        /// <summary>
        /// Performs the same thread bookkeeping as startIteration: the shared counter is
        /// decremented and m_ManualResetEvent set, so a waiter is released.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private  void fetchEmail(Object p_objThreadData)
        {
            // prototype for Email
            try
            {
            }
            catch (Exception ex)
            {
                 m_objLogFile.LogError(CLASS_NAME,"fetchEmail() :", ex);
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref m_intThreadCounter);
                m_ManualResetEvent.Set();
            }

        }

        //Authentiation function for TCP connection
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool AuthenticateAndLoginforEmail(ref TcpClient p_tcpClient, ref SslStream p_SslStream)
        {
            // Returns true only when the TLS handshake succeeds and the server's reply to LOGIN
            // passes chkForSuccessfulResponse; a network failure, a failed handshake, a rejected
            // login or an exception all return false.
            string CLASS_FUNCTION = "AuthenticateAndLoginforEmail";
            int iRetryDownloadCount = 0;
            bool b_Authenticated = false;
            string replyString = null;
            bool status = false;
            ReceiveResponseParams objResponseParm = null;
            try
            {
                if (InternetConnectionCheck() == false)
                {
                    this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                    return status;
                }

                // The handshake is tried at most twice.
                b_Authenticated = AuthenticateASClient(ref p_SslStream, 1);
                if (b_Authenticated == false)
                {
                    iRetryDownloadCount++;
                    if (AuthenticateASClient(ref p_SslStream, 1) == true)
                    {
                        b_Authenticated = true;

                        iRetryDownloadCount = RETRY_DOWNLOADING_COUNT;
                    }
                }
                if (b_Authenticated == true)
                {
                    // An empty command sends nothing and makes the reader stop after one Read,
                    // which consumes the server greeting before LOGIN is sent.
                    objResponseParm = new ReceiveResponseParams();
                    objResponseParm.command = "";
                    objResponseParm.ssl = p_SslStream;
                    objResponseParm.bAppendDataTofile = false;
                    //Sending Login request
                    receiveResponseForEmail(ref p_tcpClient, objResponseParm);
                    objResponseParm = null;

                    //Yahoo Changes: The login information in the header of any message sent to the server must be parenthesized (in quotes)--  Login "President" "password"
                    objResponseParm = new ReceiveResponseParams();
                    // Backslashes are escaped before quotes so the quote escapes are not doubled,
                    // for example ab"c\d is sent as "ab\"c\\d". A null password becomes an empty
                    // string. The user name is sent without quotes.
                    string quotedPassword = (m_sPassword ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
                    objResponseParm.command = "$ LOGIN " + m_sUserName + " \"" + quotedPassword + "\"\r\n";
                    objResponseParm.ssl = p_SslStream;
                    objResponseParm.bAppendDataTofile = false;
                    //Sending Login request
                    replyString = receiveResponseForEmail(ref p_tcpClient, objResponseParm);
                    //Validating the  response recieved
                    status = chkForSuccessfulResponse(replyString);
                    if (status == false)
                    {
                        this.LastErrorCode = ErrorCode_Messages.AuthenticationFailed;
                        m_objLogFile.LogError(CLASS_NAME, CLASS_FUNCTION, "XXXXXXXXXXXXXXXXXXXXXX  Login Failed XXXXXXXXXXXXXXXXXXXXXX");
                    }
                    else
                    {
                    }
                }
                else
                {
                    m_objLogFile.LogError(CLASS_NAME, CLASS_FUNCTION, "XXXXXXXXXXXXXXXXXXXXXX  AuthenticateASClient failed XXXXXXXXXXXXXXXXXXXXXX");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "AuthenticateAndLoginforEmail", ex);
                m_objLogFile.LogError(CLASS_NAME, "StackTrace :: ", ex.StackTrace);

            }
            return status;
        }





        //TCP and Yahoo Changes: Function for creating TCP connection
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateTCPForEmails(ref TcpClient p_tcpClient)
        {
            // Any previous client is closed first, then new TcpClient(m_hostName, PortNumber)
            // connects synchronously. If it throws, the error is logged, the network is checked
            // again, and the reference keeps whatever value CloseTCPForEmail left.
            string CLASS_FUNCTION = "[ CreateTCPForEmils ] ";
            try
            {
                if (InternetConnectionCheck() == false)
                {
                    this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                    return;

                }
                CloseTCPForEmail(ref p_tcpClient);
                p_tcpClient = new TcpClient(m_hostName, (PortNumber));
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, CLASS_FUNCTION, ex);
                InternetConnectionCheck();
            }
        }


        //Function for reading and processing tcp response
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string receiveResponseForEmail(ref TcpClient p_tcpClient, ReceiveResponseParams p_responseParams)
        {
            // Sends a command if one is given, then reads the reply. The reply text is returned
            // only when it was not written to a file.
            string CLASS_FUNCTION = "[ receiveResponseForEmail ]";
           
            try
            {
                // A non-empty command is sent only on a connected client with a writable stream;
                // otherwise result becomes false and null is returned.
                if (p_responseParams.command != "")
                {
                    if (InternetConnectionCheck() == false)
                    {
                        this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                        return null;
                    }
                    if (p_tcpClient.Connected == true && p_responseParams.ssl.CanWrite == true)
                    {
                        // Encoding.ASCII turns any character above 127 into "?", so commands must
                        // be plain ASCII.
                        byte[] sendBytes = Encoding.ASCII.GetBytes(p_responseParams.command);
                        if (p_responseParams.ssl.CanWrite) //SslStream may not be initialized when authentication failed
                        {
                            p_responseParams.ssl.Write(sendBytes, 0, sendBytes.Length);
                        }
                    }
                    else
                    {
                        InternetConnectionCheck();
                        p_responseParams.result = false;
                        return null;
                    }
                }
                p_responseParams.ssl.Flush();
                // A sent command makes the reader wait for the tagged completion; an empty command
                // means a single read.
                if (p_responseParams.command != "")
                    p_responseParams.chkforOK_MSG = true;
                else
                    p_responseParams.chkforOK_MSG = false;
                bool onlyReadOK = false;
                // With the demo limit reached, the reply is left unread in the stream and the
                // current DownloadingString is returned.
                if (m_IsDemo == true)
                    if (!(m_DemoMailCount < 100))
                    {
                        this.LastErrorCode = ErrorCode_Messages.MAIL_LIMIT_CROSSED;
                        return p_responseParams.DownloadingString;
                    }
                //Start reading the response
                GetDownloadedStringEmail(ref p_tcpClient, p_responseParams, out onlyReadOK);

            }
            catch (Exception ex)
            {
                p_responseParams.result = false;
                m_objLogFile.LogError(CLASS_NAME, CLASS_FUNCTION, ex);
            }
            // For a file download, this is whatever DownloadingString already held, not the
            // message.
            return p_responseParams.DownloadingString;
        }
        //Function for reading downloaded buffers and parsing into a string from tcp response
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetDownloadedStringEmail(ref TcpClient p_tcpClient, ReceiveResponseParams p_param, out bool p_ReadMore)
        {
            // Reads the reply into a StringBuilder until the tagged completion or an error marker
            // appears, then either appends the cleaned text to p_param.fileName or stores it in
            // DownloadingString. p_ReadMore is always false.
            string CLASS_FUNCTION = "[ GetDownloadedStringEmail ] ";
            byte[] buffer;
            string MessageText = null;
            StreamWriter sw = null;
            int bytes = -1;
            int dataLength = 0;
            p_ReadMore = false;
            FileInfo MsgFile = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                // One 1024000-byte buffer is reused for every Read, and only the first "bytes"
                // bytes of it are decoded.
                dataLength = 1024000;
                buffer = new byte[dataLength];
                // Each pass checks the demo limit, the network and the stop flag before reading,
                // so a long download can be stopped between chunks.
                while (p_param.ssl.CanRead)
                {
                    MessageText = null;
                    MessageText = string.Empty;
                    if (m_IsDemo == true)
                        if (!(m_DemoMailCount < 100))
                        {
                            this.LastErrorCode = ErrorCode_Messages.MAIL_LIMIT_CROSSED;
                            return;
                        }
                    if (p_param.ssl.CanRead)
                    {
                        if (InternetConnectionCheck() == false)
                        {
                            this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                           
                            return;
                        }
                        //Condition to check user logout or cancel download
                        if (m_bStopProcess == true)
                        {
                            this.LastErrorCode = ErrorCode_Messages.LOGOUT_CLICKED;
                            return;
                        }
                        //Reading response
                        bytes = p_param.ssl.Read(buffer, 0, dataLength);
                    }
                    // Without a completion to wait for, one read is enough; its bytes are
                    // discarded and sb stays empty.
                    if (p_param.chkforOK_MSG == false)
                    {
                        break;
                    }
                    else if (bytes > 0)
                    {
                      // Code page 28591 (Latin-1) maps each byte to exactly one character, so
                      // writing with the same encoding puts back the bytes that were received.
                      MessageText=  Encoding.GetEncoding(28591).GetString(buffer, 0, bytes);
                      sb.Append(MessageText);
                        // The reply is complete when the latest chunk ends in CRLF and IsTaggedOK
                        // accepts the accumulated text. Otherwise only this chunk is scanned for
                        // error markers, and with none found the loop reads again.
                        if (!(MessageText.EndsWith("\r\n") && IsTaggedOK(sb.ToString())))
                        {
                            // A tagged BAD, or a tagged NO in any letter case, marks the command
                            // as failed.
                            if (MessageText.Contains("$ BAD Invalid Arguments") || MessageText.Contains("$ BAD ") || MessageText.ToLower().Contains("$ no"))
                            {
                                m_objLogFile.LogError(CLASS_NAME, "GetDownloadedStringEmail() :: replyString ::  ", MessageText);
                                p_param.result = false;
                                break;
                            }
                            else if (MessageText.Contains("BYE [OVERQUOTA] Account exceeded command or bandwidth limits"))
                            {
                                // An over-quota reply marks the message improper and counts toward
                                // m_iLimitReach_MailCount, which a later successful mail resets.
                                m_iLimitReach_MailCount++;
                                m_objLogFile.LogError(CLASS_NAME, "GetDownloadedStringEmail() :: replyString ::  ", MessageText);
                                p_param.isMailProper = false;
                                if (m_iLimitReach_MailCount > 3)
                                {
                                }
                                break;
                            }
                            else if (MessageText.Contains("* BYE System Error") || MessageText.Contains("NO System Error (Failure)"))
                            {
                                m_objLogFile.LogError(CLASS_NAME, "GetDownloadedStringEmail() :: replyString ::", MessageText);
                                // A system error asks the caller to reconnect and retry the fetch.
                                p_param.isForceFullyCloseConnection = true;
                                p_param.isMailProper = false;
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        // A zero-byte read on a connected client is counted in a field shared
                        // across calls; at DETECT_BAD_DATA_ATTEMPT_COUNT the counter resets and
                        // the message is marked improper. A disconnected client ends the loop at
                        // once.
                        if (p_tcpClient.Connected == true && bytes == 0)
                        {
                            m_NumberOf_Zero_Bytes_occur++;
                            if (m_NumberOf_Zero_Bytes_occur >= DETECT_BAD_DATA_ATTEMPT_COUNT)
                            {
                                m_NumberOf_Zero_Bytes_occur = 0;
                                m_objLogFile.LogError(CLASS_NAME, (CLASS_FUNCTION + "[Mail Skip because of zero bytes read::] "), "");
                                p_param.isMailProper = false;
                                break;
                            }
                        }
                        else
                            break;
                    }
                    // Clears the whole buffer after every chunk, although decoding only ever uses
                    // the bytes just read.
                    Array.Clear(buffer, 0, buffer.Length);
                }//While

                // The file is written only when a file was requested and neither result nor
                // isMailProper was cleared during the read.
                if (p_param.bAppendDataTofile == true && p_param.isMailProper == true && p_param.result==true)
                {
                    //Removing the server's completion text
                    if (sb.ToString().Contains("$ OK Completed"))
                        sb.Remove(sb.ToString().LastIndexOf("$ OK Completed"), "$ OK Completed".Length);
                    
                    if (sb.ToString().Contains(")$ OK Success"))
                        sb.Remove(sb.ToString().LastIndexOf(")$ OK Success"), ")$ OK Success".Length);
                    else if (sb.ToString().Contains(")\r\n$ OK Success"))
                        sb.Remove(sb.ToString().LastIndexOf(")\r\n$ OK Success"), ")\r\n$ OK Success".Length);
                    else if (sb.ToString().Contains(")\r\n$ OK UID FETCH completed"))
                        sb.Remove(sb.ToString().LastIndexOf(")\r\n$ OK UID FETCH completed"), ")\r\n$ OK UID FETCH completed".Length);
                    if (sb.ToString().Contains("[THROTTLED]"))
                        sb.Remove(sb.ToString().LastIndexOf("[THROTTLED]"), "[THROTTLED]".Length);
                    if (sb.ToString().Contains("$ OK FETCH Completed"))
                        sb.Remove(sb.ToString().LastIndexOf("$ OK FETCH Completed"), "$ OK FETCH Completed".Length);
                    if (sb.ToString().Contains("$ OK Fetch completed.\r\n"))
                        sb.Remove(sb.ToString().LastIndexOf("$ OK Fetch completed.\r\n"), "$ OK Fetch completed.\r\n".Length);
                     
                    try
                    {
                        // A missing temp directory is created; if that fails, the StreamWriter
                        // below throws IOException, which is logged without writing.
                        MsgFile = new FileInfo(p_param.fileName);
                        if (!MsgFile.Directory.Exists)
                            System.IO.Directory.CreateDirectory(MsgFile.Directory.FullName);
                    }
                    catch (Exception exc)
                    {
                        m_objLogFile.LogError(CLASS_NAME, (CLASS_FUNCTION + "[while creating the directory at temporary]"), exc);
                    }
                        // Append mode (true) is why the caller deletes an old file first;
                        // GetLiteral's output of the cleaned reply is what ends up in the .eml
                        // file.
                        sw = new StreamWriter(p_param.fileName, true, Encoding.GetEncoding(28591));
                        sw.Write(GetLiteral(sb.ToString()));
                        sw.Flush();
                        sw.BaseStream.Flush();
                        sw.Close();
                        sw.Dispose();
                        MsgFile = null;
                        sw = null;
                        // Forces a full garbage collection after every message written.
                        GC.Collect();
                        //Memory cleanup
                }//Copy to temp File
                else
                {
                    // Also taken by file downloads that failed, which leaves their partial text in
                    // DownloadingString instead of on disk.
                    p_param.DownloadingString = sb.ToString();
                }
            }
            catch (IOException io)
            {
                m_objLogFile.LogError(CLASS_NAME, CLASS_FUNCTION + "__IOException", io);
            }
            catch (Exception ex)
            {
                // Besides failing the call, this sets RetryDownloading, which lets the retry loop
                // in iterateMailIDList fetch again once the client is disconnected.
                m_objLogFile.LogError(CLASS_NAME, CLASS_FUNCTION, ex);
                buffer = null;
                p_param.result = false;
                p_ReadMore = false;
                p_param.RetryDownloading = true;
            }
            finally
            {
                sb = null;
                buffer = null;
                MessageText = null;
                sw = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool f_ObjEmailEngine_eve_CheckPreviousMailDownload(string p_MailID, string p_FoldeID)
        {
            // Returns true when the folder's MailList already holds p_MailID; a missing folder or
            // any other exception is logged and gives false.
            string MailUId = null;
            bool retVal = false;
            try
            {
                MailUId = p_MailID;
                if (m_folderList != null && m_folderList.ContainsKey(p_FoldeID))
                {
                 }
                if (m_folderList[p_FoldeID].MailList != null)
                    if ( m_folderList[p_FoldeID].MailList.ContainsKey(MailUId))
                    {
                        retVal = true;
                    }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "f_ObjEmailEngine_eve_CheckPreviousMailDownload  :", ex);
            }
            p_MailID = null;
            p_FoldeID = null;
            MailUId = null;
            return retVal;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool f_ObjEmailEngine_eve_CheckLogout()
        {
            // Exposes the stop flag to a caller that asks whether the user logged out.
            return m_bStopProcess;
        }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void f_ObjEmailEngine_eve_CheckForConnection(int p_ErrorCode)
        {
            try
            {
                // Code 0 is recorded as NETWORK_NOT_AVAILABLE; every code, 0 included, is passed
                // unchanged to onLastErrorCodeSet when a listener is attached.
                if (p_ErrorCode == 0)
                    this.LastErrorCode = ErrorCode_Messages.NETWORK_NOT_AVAILABLE;
                if (this.onLastErrorCodeSet != null)
                    this.onLastErrorCodeSet(p_ErrorCode);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "f_ObjEmailEngine_eve_CheckForConnection  :", ex);
            }
        }

    }
}
