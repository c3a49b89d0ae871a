#region NameSpaces...

using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;

using TORTEZA.MailExaminerCommon;
using TORTEZA.DalvoNix;

using TORTEZA.Reader;
using TORTEZA.Reader.Reader2.ICloudReader;
using TORTEZA.ReaderManager;
using System.Net;
using System.Net.NetworkInformation;
using System.Configuration;

using MailBackup.Common;
using MailBackup.Presenter;

using System.Net.Security;

#endregion

namespace MailBackup.Model
{
    /// <summary>
    /// To manage the reader Events
    /// </summary>
    internal class ReadingManager
    {
        #region Variables Used In ReadingManager

        private const string CLASS_NAME = "ReadingManager";

        /// <summary>
        /// Same numbers as ErrorCode_Messages 0 to 5. Codes 6 and up have no constant here and
        /// match none of the checks below.
        /// </summary>
        internal const int ERROR_CODE_NONE = 0;
        internal const int ERROR_CODE_NETWORK_NOT_AVAILABLE = 1;
        internal const int ERROR_CODE_OK = 2;
        internal const int ERROR_CODE_STILL_CONNECTION_NOT_ESTABLISHED = 3;
        internal const int ERROR_CODE_INVALID_USER_LOGIN = 4;
        internal const int ERROR_CODE_USER_STOP_EXPLICITLY = 5;

        /// <summary>
        /// File the mail reader serializes to. It is a new .dat under CDTPLTemp for a fresh login,
        /// or the file given when resuming from a saved reader.
        /// </summary>
        private string m_StrSerializePath = string.Empty;

        /// <summary>
        /// User name to reader for this instance. GetReaderObject falls back to
        /// Constants.m_HTUserNameNReaderObj when a user is missing here.
        /// </summary>
        internal Hashtable m_HTUserNameNReaderObj = null;

        private DownloadParams m_ObjDownloadParam = null;

        /// <summary>
        /// True after stop or StopReader and false again on resume. It tells a user stop from a
        /// pause when the reader reports code 5.
        /// </summary>
        private bool m_bStopExplicitly = false;
        private Hashtable m_objReaderDLLList = null;

        private ViewDTO m_ObjViewDTO = null;

        private ArrayList m_ArrDocumentEntry = null;
        private ArrayList m_ArrContactEntry = null;
        private ArrayList m_ArrCalenderEntry = null;

        private string m_strDownloadFolder = string.Empty;

        private CloudGetParams m_ObjCloudGetParams = null;

        private int CurrentUserID;
        /// <summary>
        /// Static, so all instances share them; every constructor overwrites them from the current
        /// record.
        /// </summary>
        private static int DocumentCounter = 0;
        private static int ContactCounter = 0;
        private static int CalendarCounter = 0;

        private Folder m_ContactFolder = null;
        private Folder m_CalendarFolder = null;

        private int m_iErrorCode;

        /// <summary>
        /// Starts unsignalled; resume and reconnect pulse it with Set followed by Reset.
        /// </summary>
        private ManualResetEvent PauseManResetEve = new ManualResetEvent(false);
        private object tmpLockObj = new object();

        private List<string> m_DocumentIDList = new List<string>();
        private List<string> m_CalendarEventIDList = new List<string>();
        private List<string> m_ContactIDList = new List<string>();
        /// <summary>
        /// Original and new path pairs of renamed documents, written out by createCSVReport.
        /// </summary>
        private List<string[]> m_ChangeDocPaths = new List<string[]>();
        private DataTable m_SkipDocTable = new DataTable();

        private ErrorCode_Messages LastErrorCode;

        /// <summary>
        /// Closed and cleared by getSerializePath on logout.
        /// </summary>
        private HttpWebRequest m_Request = null;
        private HttpWebResponse m_Response = null;
        private Stream m_sourceStream = null;

        #endregion

        #region Events...

        internal delegate void ItemFound(object p_ItemObj);
        internal delegate void FolderObjectFound(object p_FolderObj);
        internal delegate void OtherItemFound(int p_iItemCount, DOWNLOAD_TYPE p_enmDownload_Type);

        public delegate void OnInvalidLogin(string p_uerName);
        public delegate void Status(string p_StatusVal);

        internal delegate void OnUpdatePstFolder(Folder p_ObjFolder);
        internal delegate bool OnUpdatePstItem(TORTEZA.Writer.CreateParams p_CreateParams, Folder p_ObjFolder);
        internal delegate void CurrDownloadFolder(object p_objEntry);
        internal delegate void AfterDownloadFolder();
        internal delegate void DownloadCompleted();

        public event Status OnStatus;
        public event OnInvalidLogin OnLoginFailed;
        internal event ItemFound OnItemFound;
        internal event FolderObjectFound OnFolderObjectFound;
        internal event OtherItemFound OnOtherItemFound;

        internal event OnUpdatePstFolder OnUpdatePstFolders;
        internal event OnUpdatePstItem OnUpdatePstItems;
        internal event CurrDownloadFolder OnCurrentFolder;
        internal event AfterDownloadFolder OnAfterDownloadFolder;
        internal event DownloadCompleted OnDownloadCompleted;
        #endregion

        #region Constuctor...

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ReadingManager(ViewDTO p_ObjViewDTO)
        {

            m_ObjViewDTO = p_ObjViewDTO;

            m_ArrDocumentEntry = new ArrayList();
            m_ArrContactEntry = new ArrayList();
            m_ArrCalenderEntry = new ArrayList();

            m_HTUserNameNReaderObj = new Hashtable();

            m_objReaderDLLList = new Hashtable();

            // Counts are restored from the record so a resumed backup goes on from them.
            // m_ObjCurrentRecord must be set, or the constructor throws.
            CalendarCounter = m_ObjViewDTO.m_ObjCurrentRecord.CalendarCount;
            ContactCounter = m_ObjViewDTO.m_ObjCurrentRecord.ContactCount;
            DocumentCounter = m_ObjViewDTO.m_ObjCurrentRecord.DocumentCount;
            MailBackup.Common.Constants.m_MailCount = m_ObjViewDTO.m_ObjCurrentRecord.EmailCount;

            // A missing or unreadable XML only leaves the reader list empty; CreateReaderObject
            // then returns null.
            LoadTheReaderDLLFromXML();

        }

        #endregion

        #region All Callbacks Here...
        /// <summary>
        /// This callback  will call by Reader object when Reader find A Mail During backup Process
        /// </summary>
        /// <param name="p_obj">On Found this event we will sent Mail Object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void f_Reader2Obj_eGetMail(object p_obj)
        {

            try
            {
                // Demo limit of 100 mails: from then on each mail starts a logout and is not
                // passed on. Logout runs on its own thread, so LOGOUT is not called on the reader
                // from inside its own event handler.
                if (Constants.IsDemoVersion == true && Constants.m_MailCount >= 100)
                {
                    Thread thDemoCheck = new Thread(Logout);
                    thDemoCheck.Start();

                }
                else
                {
                    if (null != OnItemFound) OnItemFound(p_obj);
                }

            }
            catch (Exception p_Ex)
            {
                // Errors of subscribers are logged here and do not reach the reader.
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_Reader2Obj_eGetMail", p_Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_Reader2Obj_eGetMail", p_Ex.StackTrace);

            }
        }

        #endregion All Callbacks Here...

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void stop()
        {

            string strMethodName = "stop";
            ICloudReader objCloudReader = null;

            try
            {

                // No reader for the user throws here, is logged, and leaves m_bStopExplicitly
                // false.
                objCloudReader = GetReaderObject(m_ObjViewDTO.m_ObjCurrentRecord.UserName);
                objCloudReader.StopProcess();
                m_bStopExplicitly = true;
            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, strMethodName, ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, strMethodName, ex.StackTrace);

            }
        }




        /// <summary>   
        /// This callback  will call by Reader object when Reader find A Folder During backup Process
        /// </summary>
        /// <param name="p_obj">On Found this event we will sent Folder Object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void f_Reader2Obj_eGetFolder(object p_obj)
        {
            try
            {
                if (null != OnFolderObjectFound)
                    OnFolderObjectFound(p_obj);
            }
            catch (Exception p_Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_Reader2Obj_eGetFolder", p_Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_Reader2Obj_eGetFolder", p_Ex.StackTrace);

            }
        }

        #region "Pause While Download"


        /// <summary>
        /// The object parameter matches ParameterizedThreadStart. It must hold a bool, or the cast
        /// throws and is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void PauseDownloading(object p_IsPause)
        {
            string strUserName = string.Empty;
            string strMethodName = string.Empty;
            try
            {
                // Readers are looked up here by the login screen user name, while stop and Logout
                // use the current record's name.
                strUserName = m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName;

                lock (new object())
                {
                    if (((bool)p_IsPause))
                    {

                        TORTEZA.Reader.Reader2.ICloudReader.ICloudReader ObjReader;
                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError("", "Status :: ", "Paused.");
                        // Set before StopProcess, so when the running GetFolderItems returns with
                        // code 5, the folder loop in ScanFolderItems sees the pause and waits.
                        MailBackup.Common.Constants.IsPause = true;
                        MailBackup.Common.Constants.IsExporting = false;
                        if (null != OnStatus) OnStatus(Common.Common.DOWNLOAD_PAUSE);

                        // Without a reader for the name, the pause is only flagged and nothing is
                        // stopped.
                        if (m_HTUserNameNReaderObj.ContainsKey(strUserName))
                        {
                            ObjReader = (TORTEZA.Reader.Reader2.ICloudReader.ICloudReader)m_HTUserNameNReaderObj[strUserName];
                            ObjReader.StopProcess();
                            // State is saved to m_StrSerializePath so the backup can later resume
                            // from it.
                            ObjReader.Serialize(m_StrSerializePath);


                        }
                    }
                    else
                    {
                        TORTEZA.Reader.Reader2.ICloudReader.ICloudReader ObjReader;
                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError("", "Status :: ", "Resume.");
                        MailBackup.Common.Constants.IsExporting = true;
                        if (null != OnStatus) OnStatus(Common.Common.DOWNLOAD_STARTED);

                        // Cleared so that a later code 5 counts as a pause again, not as a user
                        // stop.
                        m_bStopExplicitly = false;
                        // Without a reader for the name, IsPause stays true and the backup stays
                        // paused.
                        if (m_HTUserNameNReaderObj.ContainsKey(strUserName))
                        {
                            ObjReader = (TORTEZA.Reader.Reader2.ICloudReader.ICloudReader)m_HTUserNameNReaderObj[strUserName];
                            // Must come before IsPause is cleared. WaitForResume returns once
                            // IsPause is false, and the folder loop then calls GetFolderItems
                            // again on this reader.
                            ObjReader.Reset();
                            //the download goes on once the reader is reset
                            MailBackup.Common.Constants.IsPause = false;
                            // Pulse: Set releases the waiting threads, and any thread calling
                            // WaitOne within the one-second window also passes. After Reset, new
                            // waits block again.
                            PauseManResetEve.Set();
                            Thread.Sleep(1000);
                            PauseManResetEve.Reset();


                        }
                    }


                }
            }
            catch (Exception p_Exception)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "PauseDownloading", p_Exception);
            }

        }

        /// <summary>
        /// Waits while the backup is paused.
        /// </summary>
        /// <returns>true when the backup was paused and is resumed (not logged out)</returns>
        internal bool WaitForResume()
        {
            bool l_bWasPaused = MailBackup.Common.Constants.IsPause;
            // IsLogOut ends the wait, so a logout during a pause does not leave the folder loop
            // waiting.
            while (MailBackup.Common.Constants.IsPause && !MailBackup.Common.Constants.IsLogOut)
                Thread.Sleep(100);
            // Paused then resumed gives true. Never paused gives false at once. Paused then logged
            // out gives false.
            return l_bWasPaused && !MailBackup.Common.Constants.IsLogOut;
        }

        #endregion

        #region "Write To File"

        #region "Write To File"
        /// <summary>
        /// Appends one row to DocumentsError.csv in the destination folder; the header is written
        /// only when the file is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void writeToFile(string UserName, string DocumentName, string reason, string p_FolerName,string Uid)
        {

            TextWriter txtWriter = null;
            string Path = null;


            try
            {
                Path = m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath;
                Path += @"\DocumentsError.csv";
                if (!File.Exists(Path))
                {
                    txtWriter = new StreamWriter(Path); //gives the Row...(Header)
                    txtWriter.WriteLine("UserName,Document Name,Reason,Folder Path,UID");
                }
                else
                {
                    txtWriter = new StreamWriter(Path, true);
                }
                txtWriter.WriteLine(UserName + "," + DocumentName + "," + reason+","+p_FolerName+","+Uid);
                txtWriter.Close();
                txtWriter = null;

            }

            catch (Exception Exp)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "writeToFile", Exp);
            }
        }

        #endregion

        #endregion

        #region InternnetCheck

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckForInternetConnection()
        {
            bool bIsConnectedToInternet = false;
            int iTimeIntervel = 0;
            int iTimeSpan = 0;
            const int iRepetetionRequired = 60000;

            try
            {
                DateTime dtCurrentTime = DateTime.Now;

                // A value that is not a number throws here. That reports the disconnected status
                // and returns false, although the network may be up.
                if (null != ConfigurationManager.AppSettings["TimeIntervel"])
                    iTimeIntervel = Convert.ToInt32(ConfigurationManager.AppSettings["TimeIntervel"]);

                if (null != ConfigurationManager.AppSettings["TimeSpan"])
                    iTimeSpan = Convert.ToInt32(ConfigurationManager.AppSettings["TimeSpan"]);

                int val = iRepetetionRequired * iTimeIntervel;
                if (iTimeIntervel != 0)
                {
                    int count = iTimeSpan / iTimeIntervel;
                }
                // Success means only that InternetCheckHost resolved through DNS. A null host
                // throws and counts as offline.
                System.Net.IPHostEntry objIpHost = System.Net.Dns.GetHostEntry(AppSettings.InternetCheckHost);
                bIsConnectedToInternet = true;
                return bIsConnectedToInternet;
            }
            catch (Exception ex)
            {
                if (null != OnStatus)
                    OnStatus(Common.Common.DOWNLOAD_DISCONNECT);


                bIsConnectedToInternet = false;
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CheckForInternetConnection", ex);

            }

            return bIsConnectedToInternet;

        }

        /// <summary>
        /// Removes the file name characters invalid on this system. Example: a/b?c gives abc. Null
        /// or empty is returned as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RemoveInvalidCharsForPST(string p_strName)
        {

            if (!string.IsNullOrEmpty(p_strName))
            {

                char[] InvalidChars = Path.GetInvalidFileNameChars();
                for (int iCounter = 0; iCounter < InvalidChars.Length; iCounter++)
                {
                    if (p_strName.Contains(InvalidChars[iCounter].ToString()))
                        p_strName = p_strName.Replace(InvalidChars[iCounter].ToString(), "");
                }
                p_strName = p_strName.Replace(":", "_");
            }
            return p_strName;
        }

        #endregion

        #region "Help:GetNewFileSequence"

        /// <summary> 
        /// get the new file name from sequence 1....2....3....
        /// </summary>
        /// <param name="f_strSrcFilepath">full path of the file</param>
        /// <returns>Returns(new file name with valid extention)</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getNewFileSequence(string f_strSrcFilepath)
        {
            int iCount = 1;
            string f_strNewFilepath,
                 strDirPath,
                 strFilename,
                 strExtension;

            strDirPath = Path.GetDirectoryName(f_strSrcFilepath);
            f_strNewFilepath = f_strSrcFilepath;
            strFilename = Path.GetFileName(f_strSrcFilepath);
            strExtension = Path.GetExtension(f_strSrcFilepath);


            try
            {
                while (File.Exists(f_strNewFilepath) || Directory.Exists(f_strNewFilepath))
                {
                    f_strNewFilepath = Path.GetFileNameWithoutExtension(f_strSrcFilepath);
                    f_strNewFilepath += "(" + iCount + ")";
                    f_strNewFilepath = (strDirPath + "\\" + f_strNewFilepath + strExtension);
                    iCount++;
                }
            }
            catch (Exception p_ex)
            {

                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "getNewFileSequence", p_ex);

            }
            finally
            {
                f_strSrcFilepath = null;
                strExtension = null;
                strFilename = null;
            }
            return f_strNewFilepath;
        }

        #endregion

        /// <summary>
        /// Checks every 60 seconds until InternetCheckHost resolves. There is no pause or logout
        /// exit, so it returns only once the host resolves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkInternet()
        {

            try
            {
                if (!InternetConnectionCheck())
                {
                    int iERR = 0;
                    bool isConnected = false;
                    object coutobj = new object();
                    while (!isConnected)
                    {
                        f_Reader2Obj_eveSetLastErrorCode(iERR);
                        System.Threading.Thread.Sleep(60000);
                        isConnected = InternetConnectionCheck();

                        if (isConnected)
                        {
                            iERR = 1;
                            f_Reader2Obj_eveSetLastErrorCode(iERR);
                            break;

                        }


                    }

                }
            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "checkInternet", ex);

            }
        }

        /// <summary>
        /// The same DNS test as CheckForInternetConnection, without the status event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InternetConnectionCheck()
        {
            try
            {
                System.Net.IPHostEntry objIpHost = System.Net.Dns.GetHostEntry(AppSettings.InternetCheckHost);
                return true;

            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "InternetConnectionCheck()", ex);
                return false;
            }


        }

        #region "Help:Serilization() "
        /// <summary>
        /// Writes m_DocumentIDList to m_StrSerializePath, one id per line, replacing earlier
        /// content. An empty path writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void serilization()
        {

            MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, " Serialization() :: ", "IN Serialize Method.");
            Stream objFileStream = null;
            StreamWriter objWriter = null;

            try
            {
                if (!string.IsNullOrEmpty(m_StrSerializePath))
                {
                    if (!File.Exists(m_StrSerializePath))
                        objFileStream = File.Open(m_StrSerializePath, FileMode.Create);
                    else
                        objFileStream = File.Open(m_StrSerializePath, FileMode.Truncate);

                    if (null != m_DocumentIDList)
                    {
                        objWriter = new StreamWriter(objFileStream);
                        foreach (string strDocumentID in m_DocumentIDList)
                        {
                            objWriter.WriteLine(strDocumentID);
                        }
                        objWriter.Flush();
                    }
                }
            }
            catch (Exception p_Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, " Serialization() :: ", p_Ex);

            }
            finally
            {
                // Closing the writer also closes objFileStream, so only one of them is closed.
                if (objWriter != null)
                    objWriter.Close();
                else if (objFileStream != null)
                    objFileStream.Close();
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, " Serialization() :: ", "Out Serialize Method.");
            }


        }

        #endregion

        #region "Help:DeSerisition() 'private"
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deserilization()
        {

            FileStream objFileStream = null;

            try
            {

                // A missing file is not an error; the method just returns.
                if (!File.Exists(m_StrSerializePath)) return;

                objFileStream = File.Open(m_StrSerializePath, FileMode.Open);

            }
            catch (Exception)
            {

                throw;
            }

        }

        #endregion

        #region "Help:CreateSkipFileReport() 'private"

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createSkipFileReport()
        {
            string strFilename = null;
            string strDate = null;
            StreamWriter m_Wrt = null;
            String Result = string.Empty;
            try
            {
                // The report goes to the parent of the download folder. Example: X:\Backup\User\
                // gives X:\Backup. A path without a backslash throws in Substring and is logged.
                m_strDownloadFolder = m_strDownloadFolder.TrimEnd('\\');
                string destPath = m_strDownloadFolder.Substring(0, m_strDownloadFolder.LastIndexOf("\\"));
                if (!Directory.Exists(destPath))
                {
                    Directory.CreateDirectory(destPath);
                }
                int seqsuffix = 0;
                string filename = null;
                string seqno = null;
                string underscore = "_";
                DateTime rightnow = DateTime.Now;
                // The date part is Day_Month_Year_Hour_Minute__Second_ without zero padding, with
                // a double underscore before the seconds. The last two characters of
                // DateTime.ToString() follow, and those depend on the current culture.
                strDate = rightnow.Day + underscore + rightnow.Month + underscore + rightnow.Year + underscore + rightnow.Hour + underscore + rightnow.Minute + underscore + underscore + rightnow.Second + underscore;
                string doubleseqno = rightnow.ToString();

                strDate = strDate + doubleseqno.Substring(doubleseqno.Length - 2);

                // No rows means no report file.
                if (m_SkipDocTable != null && m_SkipDocTable.Rows != null && m_SkipDocTable.Rows.Count > 0)
                {

                    try
                    {

                        strFilename = destPath.TrimEnd('\\') + @"\SysTools_Skip_Documents_Report" + strDate + ".csv";

                        // Suffixes add up, because each try starts from the last name. An existing
                        // ...Report<date>.csv gives ...Report<date>0.csv, then
                        // ...Report<date>01.csv.
                        while (File.Exists(strFilename))
                        {
                            strFilename = destPath.TrimEnd('\\') + @"\" + Path.GetFileNameWithoutExtension(strFilename);
                            strFilename = strFilename + seqsuffix++ + ".csv";
                        }
                        m_Wrt = new StreamWriter(strFilename, false, System.Text.Encoding.UTF8);

                        filename = null;
                        seqno = null;

                        m_Wrt.WriteLine("File Name ," + "Error");


                        foreach (DataRow dr in m_SkipDocTable.Rows)
                        {
                            // Both columns are quoted with UpdateValueForCSV, so commas and quotes
                            // in a value stay in one field.
                            filename = UpdateValueForCSV(dr[0].ToString());
                            seqno = UpdateValueForCSV(dr[1].ToString());
                            m_Wrt.WriteLine(filename + "," + seqno);
                        }

                        if (null != m_Wrt)
                        {
                            m_Wrt.Close();
                            m_Wrt = null;
                        }
                    }
                    catch (Exception exp)
                    {
                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError("ExportReport", "createSkipFileReport", exp.Message);

                    }
                    finally
                    {
                        m_Wrt = null;
                    }
                }

            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "createSkipFileReport", ex);

            }
        }

        #endregion

        #region "Help:CreateCSVReport() 'private"

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createCSVReport()
        {
            string strFilename = null;
            string strDate = null;
            StreamWriter m_Wrt = null;
            String Result = string.Empty;

            try
            {
                // Same folder, date and file naming rules as createSkipFileReport.
                m_strDownloadFolder = m_strDownloadFolder.TrimEnd('\\');
                string destPath = m_strDownloadFolder.Substring(0, m_strDownloadFolder.LastIndexOf("\\"));
                if (!Directory.Exists(destPath))
                {
                    Directory.CreateDirectory(destPath);
                }
                int seqsuffix = 0;
                string filename = null;
                string seqno = null;
                string underscore = "_";
                DateTime rightnow = DateTime.Now;
                strDate = rightnow.Day + underscore + rightnow.Month + underscore + rightnow.Year + underscore + rightnow.Hour + underscore + rightnow.Minute + underscore + underscore + rightnow.Second + underscore;
                string doubleseqno = rightnow.ToString();

                strDate = strDate + doubleseqno.Substring(doubleseqno.Length - 2);

                // Written only when changeFilepath renamed at least one document.
                if (m_ChangeDocPaths != null && m_ChangeDocPaths.Count > 0)
                {

                    try
                    {

                        strFilename = destPath.TrimEnd('\\') + @"\SysTools_Document_Name_Change_Report" + strDate + ".csv";

                        while (File.Exists(strFilename))
                        {
                            strFilename = destPath.TrimEnd('\\') + @"\" + Path.GetFileNameWithoutExtension(strFilename);
                            strFilename = strFilename + seqsuffix++ + ".csv";
                        }
                        m_Wrt = new StreamWriter(strFilename, false, System.Text.Encoding.UTF8);

                        filename = null;
                        seqno = null;

                        m_Wrt.WriteLine("Original File Name ," + "Updated File Name");


                        foreach (string[] file in m_ChangeDocPaths)
                        {

                            filename = UpdateValueForCSV(file[0]);
                            seqno = UpdateValueForCSV(file[1].ToString());
                            m_Wrt.WriteLine(filename + "," + seqno);
                        }

                        if (null != m_Wrt)
                        {
                            m_Wrt.Close();
                            m_Wrt = null;
                        }
                    }
                    catch (Exception exp)
                    {
                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError("ExportReport", "createCSVReport", exp.Message);

                    }
                    finally
                    {
                        m_Wrt = null;
                    }
                }

            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "createCSVReport", ex);

            }
        }

        #endregion

        #region "Help:UpdateValueForCSV"
        /// <summary>
        /// Doubles inner quotes and wraps the value in quotes. Example: a"b gives "a""b". Null
        /// comes back as null, as the exception is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string UpdateValueForCSV(string p_Value)
        {
            string strTemp;
            strTemp = "\"";
            try
            {
                p_Value = p_Value.Replace(strTemp, strTemp + strTemp);
                p_Value = strTemp + p_Value + strTemp;
            }
            catch
            { }

            return p_Value;
        }
        #endregion

        /// <summary>
        /// Cuts the path to its first 250 characters, appends the extension and numbers the name
        /// when it is taken. The pair is recorded for the name change report. A path shorter than
        /// 250 characters throws in Substring and comes back unchanged and unrecorded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string changeFilepath(string f_File_Desti_Path, string f_FileExtenstion)
        {
            try
            {
                string strRealPath = f_File_Desti_Path;
                string strDestinationPath = null;
                int iSerialNo = 1;
                strDestinationPath = f_File_Desti_Path.Substring(0, 250);
                int iExtLength = f_FileExtenstion.Length;
                if (null != f_FileExtenstion) strDestinationPath += "." + f_FileExtenstion;


                if (File.Exists(strDestinationPath))
                {
                    string directory = Path.GetDirectoryName(strDestinationPath);
                    string filename = Path.GetFileNameWithoutExtension(strDestinationPath);
                    string strNewPath = strDestinationPath;
                    while (File.Exists(strNewPath))
                    {
                        // Example: name.ext taken gives name_1.ext, then name_2.ext.
                        strNewPath = directory + "\\" + filename + "_" + iSerialNo + "." + f_FileExtenstion;
                        iSerialNo++;
                    }
                    f_File_Desti_Path = strNewPath;
                }
                else
                {

                    f_File_Desti_Path = strDestinationPath;

                }
                string[] file = { strRealPath, f_File_Desti_Path };
                m_ChangeDocPaths.Add(file);



            }
            catch (System.Exception)
            {
            }



            return f_File_Desti_Path;
        }

        /// <summary>
        /// Example: a.txt taken gives a_1.txt, then a_2.txt. Unlike getNewFileSequence it uses an
        /// underscore and ignores directories. Any error returns the input path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getFileName(string p_FilePath)
        {
            int iSerialNo = 1;
            string strNewPath = p_FilePath;
            try
            {
                string strFileName = null;
                string strExtension = null;
                string strPath = null;
                strFileName = Path.GetFileNameWithoutExtension(p_FilePath);
                strExtension = Path.GetExtension(p_FilePath);
                strPath = Path.GetDirectoryName(p_FilePath);
                if (File.Exists(strNewPath))
                {
                    string strNewFilePath = p_FilePath;
                    while (File.Exists(strNewFilePath))
                    {

                        strNewFilePath = strPath + "\\" + strFileName + "_" + iSerialNo + strExtension;
                        iSerialNo++;
                    }
                    strNewPath = strNewFilePath;
                }
            }
            catch (System.Exception)
            {
            }
            return strNewPath;
        }

        #region "Help:DocumentEntryFound() 'private"
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DocumentEntryFound(int m_objiDocCount, Common.DOWNLOAD_TYPE p_DownloadType)
        {
            try
            {
                if (null != OnOtherItemFound)
                {
                    OnOtherItemFound(m_objiDocCount, p_DownloadType);
                }
            }
            catch (Exception p_Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DocumentEntryFound", p_Ex);

            }
        }

        #endregion

        /// <summary>
        /// Downloads one folder with the current filter and throttling, then acts on the reader's
        /// error code. Every error is logged, not thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void GetFolderItems(string p_strUserName, FolderID p_ObjCurrFolderID, Filter p_ObjFilter)
        {
            ICloudReader objCloudReader = null;
            CloudGetParams objGetParams = null;
            ThrottleOptions[] objOptions = null;
            string m_StrLastErrorMessage = string.Empty;
            int iIdx;

            
            try
            {          
                objGetParams = new CloudGetParams();
                objGetParams.IsDeleteTheServerMails = p_ObjFilter.f_bIsDeleteAfterDownload;

                // The date filter is sent only when both options are on and both dates are set.
                // Dates go as text in the style of 14-April-2008, from getDateString.
                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bIsTimeIntervals == true &&
                    m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bIsApplyFilter == true &&
                    p_ObjFilter.f_DtFromDate != DateTime.MinValue &&
                    p_ObjFilter.f_DtToDate != DateTime.MinValue)
                {
                    objGetParams.FromFilterDate = getDateString(p_ObjFilter.f_DtFromDate);
                    objGetParams.ToFilterDate = getDateString(p_ObjFilter.f_DtToDate);
                }

                if (p_ObjFilter.f_DTThrottleVal != null)
                {


                    // Sized to the row count. A row that fails to convert is skipped without
                    // advancing iIdx, so the last slots stay null.
                    objOptions = new ThrottleOptions[p_ObjFilter.f_DTThrottleVal.Rows.Count];

                    if (p_ObjFilter.f_DTThrottleVal.Rows.Count > 0)
                    {

                        iIdx = 0;
                        foreach (DataRow dr in p_ObjFilter.f_DTThrottleVal.Rows)
                        {
                            try
                            {
                                objOptions[iIdx] = new ThrottleOptions();
                                objOptions[iIdx].StartTime = (System.DateTime)dr["FromTime"];
                                objOptions[iIdx].EndTime = (System.DateTime)dr["ToTime"];
                                // The cast from decimal to Int64 drops the fraction of the
                                // bandwidth.
                                objOptions[iIdx].Throttlingkbps = (System.Int64)m_ObjViewDTO.m_ObjSysFrmThrottlingDTO.m_decInternalBW;
                                // The cell holds a boxed decimal. Unboxing it straight to float
                                // would throw, hence the decimal step.
                                objOptions[iIdx].ThrottlingPercentage = (float)(decimal)dr["ThrottleVal"];


                                iIdx++;
                            }
                            catch (Exception ex)
                            {
                                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetFolderList", ex.Message);
                                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetFolderList", ex.StackTrace);
                            }
                        }

                        // An empty throttle table leaves the time slot throttling off.
                        objGetParams.IsUseTimeSloatThrottleList = true;
                        objGetParams.ThrottleValueList = objOptions;
                    }
                }
                // Without a reader for the user, objCloudReader stays null and GetFolderItems
                // below throws, which is logged.
                if (m_HTUserNameNReaderObj.ContainsKey(p_strUserName))
                {
                    objCloudReader = (ICloudReader)m_HTUserNameNReaderObj[p_strUserName];
                }
                

                // Kept so ScanFolderItems requests every folder with these same params.
                m_ObjCloudGetParams = objGetParams;

                SqlLiteDataBase db = SqlLiteDataBase.GetInstance();
                // Status 1 marks the folder as started; the completion event deletes the row. The
                // date uses a fixed pattern to match the stored rows. The folder id is escaped
                // because it sits in a quoted literal.
                string sqlFolders = "update FolderId SET Status=" + 1 + " WHERE DateTime='" + m_ObjViewDTO.m_ObjCurrentRecord.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND FolderId='" + EscapeSqlValue(p_ObjCurrFolderID.m_strFolderID) + "'";
                db.ExecuteQuery(sqlFolders, db.m_oSQLiteConnection);

                if (InternetConnectionCheck())
                {
                    // OnStatus is called without a null check here, so it needs a subscriber.
                    OnStatus(Common.Common.DOWNLOAD_STARTED);
                }
                // Blocks until the reader is done with the folder, paused or failed.
                objCloudReader.GetFolderItems(objGetParams, p_ObjCurrFolderID);
                // Kept in m_iErrorCode, which ProcessAccErrorCode reads.
                m_iErrorCode = objCloudReader.GetLastErrorCode(out m_StrLastErrorMessage);

                ProcessAccErrorCode(m_iErrorCode, p_strUserName, objGetParams, p_ObjCurrFolderID);
            }
            catch (Exception e)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError("ReadingManager->", "GetFolderList :: ", e.Message);
            }
        }

        /// <summary>
        /// Doubles the single quotes of a value that is placed inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSqlValue(string p_strValue)
        {
            // Example: it's gives it''s; null stays null.
            return p_strValue == null ? null : p_strValue.Replace("'", "''");
        }

        #region "Help:loadTheReaderDLLFromXML() 'private"
        /// <summary>
        /// To Load the ReaderDll From XML
        /// </summary>
        /// <returns>Returns(true:where DLL will adde to configuration)</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadTheReaderDLLFromXML()
        {
            string strDLLPath = string.Empty;
            XmlDocument objXmlDoc = null;
            string path = string.Empty;
            object[] objReaderDLLDetails = null;
            FileProtection objFileProtection = null;
            try
            {
                // The list is XML\SYSReaderDLLPaths.xml next to this assembly and is stored
                // encrypted; FileProtection decrypts it.
                path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\XML\SYSReaderDLLPaths.xml";
                if (File.Exists(path) == false)
                {
                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadTheReaderDLLFromXML", "--->File Not Present");
                    return false;
                }
                objFileProtection = new FileProtection();
                string _reader = objFileProtection.DecryptXMLFile(path);

                objXmlDoc = new XmlDocument();
                // No resolver, so DTDs and external entities in the file are not fetched.
                objXmlDoc.XmlResolver = null;
                objXmlDoc.LoadXml(_reader);
                XmlNodeList _List = objXmlDoc.SelectNodes("//Reader");
                string strReaderName = null;
                string strDLLPAth = null;
                string strClassName = null;
                foreach (XmlNode n in _List)
                {
                    // A Reader element missing Name, Dll or ClassName throws, ends the loop and
                    // returns false. Entries added before it stay.
                    strReaderName = ((XmlElement)n).Attributes["Name"].Value;
                    strDLLPAth = ((XmlElement)n).Attributes["Dll"].Value;
                    strClassName = ((XmlElement)n).Attributes["ClassName"].Value;
                    // [0] is the DLL path relative to the exe folder and [1] the class name;
                    // CreateReaderObject reads them in that order.
                    objReaderDLLDetails = new object[2];
                    objReaderDLLDetails[0] = strDLLPAth;
                    objReaderDLLDetails[1] = strClassName;
                    // The first entry of a name wins; later duplicates are ignored.
                    if (m_objReaderDLLList.Contains(strReaderName) == false)
                    {
                        m_objReaderDLLList.Add(strReaderName, objReaderDLLDetails);
                    }
                }
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadTheReaderDLLFromXML", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadTheReaderDLLFromXML", Ex.StackTrace);

                return false;
            }
            return true;
        }

        #endregion



        /// <summary>
        /// Stops and serializes the mail reader of the user and stores the last downloaded calendar, contact and document ids.
        /// </summary>
        /// <param name="p_strUserName"></param>
        /// <returns>the path the mail reader was serialized to</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string getSerializePath(string p_strUserName)
        {
            // Filled only when email is selected; otherwise the method returns an empty path.
            string m_StrSerializePath = string.Empty;

            try
            {
                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisEmailSelect)
                {
                    // LOGOUT runs first and Serialize second, so the saved state is the stopped
                    // one. serilizeReader also drops the reader from this instance's map.
                    StopReader(p_strUserName);
                    serilizeReader(p_strUserName);
                    m_StrSerializePath = this.m_StrSerializePath;
                }

                // "Complete" marks a finished type and is kept. Otherwise the last id found is
                // saved so the next run resumes after it.
                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisCalendarSelect && m_ArrCalenderEntry.Count > 0 && !m_ObjViewDTO.m_ObjCurrentRecord.LastCalendarID.Equals("Complete"))
                    m_ObjViewDTO.m_ObjCurrentRecord.LastCalendarID = (string)m_ArrCalenderEntry[m_ArrCalenderEntry.Count - 1];

                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisContactSelect && m_ArrContactEntry.Count > 0 && !m_ObjViewDTO.m_ObjCurrentRecord.LastContactID.Equals("Complete"))
                    m_ObjViewDTO.m_ObjCurrentRecord.LastContactID = (string)m_ArrContactEntry[m_ArrContactEntry.Count - 1];

                if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_bisDocSelect && m_ArrDocumentEntry.Count > 0 && !m_ObjViewDTO.m_ObjCurrentRecord.LastDocumentID.Equals("Complete"))
                    m_ObjViewDTO.m_ObjCurrentRecord.LastDocumentID = (string)m_ArrDocumentEntry[m_ArrDocumentEntry.Count - 1];

                    // Runs whatever the document condition above. On logout it closes the open web
                    // request, response and stream.
                    if (Constants.IsLogOut)
                    {
                        if (m_Request != null)
                        {
                            m_Request.Abort();
                            m_Request = null;
                        }

                        if (m_Response != null)
                        {
                            m_Response.Close();
                            m_Response = null;
                        }

                        if (m_sourceStream != null)
                        {
                            m_sourceStream.Close();
                            m_sourceStream = null;
                        }
                    }
                   
                
            }
            catch (System.Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "getSerializePath", Ex);
            }
            return m_StrSerializePath;
        }

        /// <summary>
        /// used to Serilize the Reader used for Mail
        /// </summary>
        /// <param name="p_strUserName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void serilizeReader(object p_strUserName)
        {
            try
            {
                ICloudReader objCloudReader = GetReaderObject((string)p_strUserName);

                if (objCloudReader != null)
                {

                    // Saves the state, detaches the handlers and drops the reader from this
                    // instance's map. Constants.m_HTUserNameNReaderObj still holds it, so
                    // GetReaderObject finds it afterwards.
                    objCloudReader.Serialize(m_StrSerializePath);
                    objCloudReader.eGetFolder -= f_Reader2Obj_eGetFolder;
                    objCloudReader.eGetMail -= f_Reader2Obj_eGetMail;
                    objCloudReader.eGetMail -= f_Reader2Obj_eGetMail;
                    objCloudReader.eFolderItemsCompletion -= f_Reader2Obj_eFolderItemsCompletion;

                    objCloudReader = null;
                    if (m_HTUserNameNReaderObj.ContainsKey(p_strUserName))
                        m_HTUserNameNReaderObj.Remove(p_strUserName);
                }
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "StopReader", Ex);
            }
        }

        /// <summary>
        /// used to Stop the Reader Used For Mail
        /// </summary>
        /// <param name="p_strUserName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopReader(object p_strUserName)
        {
            try
            {
                ICloudReader objCloudReader = GetReaderObject((string)p_strUserName);

                if (objCloudReader != null)
                {
                    // Set before LOGOUT so the code 5 that follows counts as a user stop, not a
                    // pause.
                    m_bStopExplicitly = true;
                    objCloudReader.LOGOUT();
                }
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "StopReader", Ex);
            }
        }

        /// <summary>
        /// Intlilizes the reader object from a serialized reader.
        /// </summary>
        /// <param name="p_strDeserializePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void IntializeReader(string p_strDeserializePath)
        {
            string strDLLPath = string.Empty;
            string strGUID = string.Empty;
            ICloudReader objCloudReader = null;
            string strTempDesPath = string.Empty;

            CreateParam objCreateParam = new CreateParam();
            string UserName = string.Empty;
           
            // Starts from an empty map, so this reader replaces any earlier one of the instance.
            m_HTUserNameNReaderObj.Clear();
            strTempDesPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\CDTTemp";
            // Files left from an earlier run are removed before the folder is reused.
            DeleteTempEmlFiles(strTempDesPath);
            if (!Directory.Exists(strTempDesPath))
            {
                Directory.CreateDirectory(strTempDesPath);
            }
            // The reader restores its state from this file.
            objCreateParam.m_strDeSerialiseFilePath = p_strDeserializePath;
            CheckItemType objCheckItem = new CheckItemType();
            objCheckItem.bChkAll = true;
            objCheckItem.bCkhMail = true;

            objCreateParam.m_IsDemoVersion = Constants.IsDemoVersion;

            // Passed to the reader's constructor after the create params; both IntializeReader
            // overloads pass the same value.
            string strProductGuid = "{01B5D572-D8B6-4ae0-95A2-01AA812F54B4}";
            object[] objReaderParms = { objCreateParam, strProductGuid };
            // Create WebMail Reader & Register Events to Reader

            try
            {
                UserName = m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName;
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\WebMailReader.dll";

                string m_strExportTO_Path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\CDTPLTemp";
                if (!Directory.Exists(m_strExportTO_Path))
                {
                    Directory.CreateDirectory(m_strExportTO_Path);
                }

                // Set before creation so later Serialize calls write back to the file resumed
                // from.
                m_StrSerializePath = p_strDeserializePath;
                objCloudReader = CreateReaderObject(path, objReaderParms);

                if (null != objCloudReader)
                {
                    RegisterReaderEvents(objCloudReader);
                    strGUID = objCloudReader.GetReaderGuid().ToString();

                }

                if (m_HTUserNameNReaderObj.Count > 0)
                {
                    TORTEZA.Reader.Reader2.ICloudReader.ICloudReader ObjReader = null;
                    foreach (TORTEZA.Reader.Reader2.ICloudReader.ICloudReader reader in m_HTUserNameNReaderObj.Values)
                    {
                        ObjReader = reader;
                        ObjReader.eGetFolder -= f_Reader2Obj_eGetFolder;
                        ObjReader.eGetMail -= f_Reader2Obj_eGetMail;
                        ObjReader.eFolderItemsCompletion -= f_Reader2Obj_eFolderItemsCompletion;
                    }
                    ObjReader = null;
                    if (m_HTUserNameNReaderObj.ContainsKey(UserName))
                    {
                        m_HTUserNameNReaderObj.Remove(UserName);
                    }

                }
                // Stored even when null, as happens without a reader list entry.
                m_HTUserNameNReaderObj.Add(UserName, objCloudReader);

                // The shared map is updated too, so GetReaderObject's fallback finds this reader.
                // It must already exist here; this overload does not create it.
                if (!Constants.m_HTUserNameNReaderObj.ContainsKey(UserName))
                {
                    Constants.m_HTUserNameNReaderObj.Add(UserName, objCloudReader);
                }
                else
                {
                    Constants.m_HTUserNameNReaderObj.Remove(UserName);
                    Constants.m_HTUserNameNReaderObj.Add(UserName, objCloudReader);
                }



            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "IntializeReader", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "IntializeReader", Ex.StackTrace);
            }

           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DeleteTempEmlFiles(string p_TempPath)
        {
            try
            {

                // A missing folder throws here and is swallowed; files that cannot be deleted are
                // skipped.
                string[] strFiles = Directory.GetFiles(p_TempPath);

                int iIdx = 0;
                while (iIdx < strFiles.Length)
                {
                    try
                    {
                        File.Delete(strFiles[iIdx]);
                    }
                    catch
                    { }
                    iIdx++;
                }


            }
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// Intlilizes the reader object for the user.
        /// </summary>
        /// <param name="p_strUserName"></param>
        /// <param name="p_strPassWord"></param>
        /// <param name="p_bisEmailSelect"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void IntializeReader(string p_strUserName, string p_strPassWord, bool p_bisEmailSelect)
        {
            string strDLLPath = string.Empty;
            string strGUID = string.Empty;
            ICloudReader objCloudReader = null;
            
            CreateCloudParams objCreateParam = new CreateCloudParams();
          

            string strTempDesPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\CDTTemp";

            if (!Directory.Exists(strTempDesPath))
            {
                Directory.CreateDirectory(strTempDesPath);
            }


            objCreateParam.HostName = AppSettings.ImapServerName;
            // Outside the try, so a non-numeric PortNumber throws to the caller before any reader
            // is created.
            objCreateParam.PortNumber = Convert.ToInt32(AppSettings.PortNumber);
            objCreateParam.m_strDestinationPath = strTempDesPath;
            objCreateParam.UserName = p_strUserName;
            objCreateParam.Password = p_strPassWord;

            objCreateParam.m_IsDemoVersion = Constants.IsDemoVersion;


            CheckItemType objCheckItem = new CheckItemType();
            objCheckItem.bChkAll = true;
            objCheckItem.bCkhMail = true;

            DownloadParams objParams = new DownloadParams();
            objParams.m_objScanType = ScanType.SCAN_LIST;
            objParams.m_objMode = TORTEZA.MailExaminerCommon.Mode.DISK;
            // One thread in the reader pool.
            objParams.m_iNumOfThreadsInPool = 1;
            objParams.m_ObjScanObjectList = objCheckItem;
            objParams.DownloadOnlyHeaders = false;
            objParams.IsDownloadAll_MAIL = false;
            // Kept for Scan, which hands it to the reader; it is set even when email is not
            // selected.
            m_ObjDownloadParam = objParams;
            string strProductGuid = "{01B5D572-D8B6-4ae0-95A2-01AA812F54B4}";
            object[] objReaderParms = { objCreateParam, strProductGuid };
            // Create WebMail Reader & Register Events to Reader

            if (p_bisEmailSelect == true)
            {
                try
                {
                    string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\WebMailReader.dll";

                    string m_strExportTO_Path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\CDTPLTemp";
                    if (!Directory.Exists(m_strExportTO_Path))
                    {
                        Directory.CreateDirectory(m_strExportTO_Path);
                    }

                    // A new .dat file for every fresh login, so earlier saved states are not
                    // overwritten.
                    m_StrSerializePath = m_strExportTO_Path + "\\" + Guid.NewGuid().ToString() + ".dat";
                    
                    objCloudReader = CreateReaderObject(path, objReaderParms);
                    // A null reader from a missing list entry makes GetReaderGuid throw; the error
                    // is logged and nothing is stored.
                    RegisterReaderEvents(objCloudReader);
                    strGUID = objCloudReader.GetReaderGuid().ToString();

                    // Any earlier reader of this user is replaced.
                    if (m_HTUserNameNReaderObj.ContainsKey(p_strUserName))
                        m_HTUserNameNReaderObj.Remove(p_strUserName);
                    m_HTUserNameNReaderObj.Add(p_strUserName, objCloudReader);

                    // Created here on first use; the resume overload expects it to exist already.
                    if (Constants.m_HTUserNameNReaderObj == null) Constants.m_HTUserNameNReaderObj = new Hashtable();

                    if (!Constants.m_HTUserNameNReaderObj.ContainsKey(p_strUserName))
                    {
                        Constants.m_HTUserNameNReaderObj.Add(p_strUserName, objCloudReader);
                    }
                    else
                    {
                        Constants.m_HTUserNameNReaderObj.Remove(p_strUserName);
                        Constants.m_HTUserNameNReaderObj.Add(p_strUserName, objCloudReader);
                    }

                }
                catch (Exception Ex)
                {
                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "IntializeReader", Ex.Message);
                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "IntializeReader", Ex.StackTrace);
                }

            }

           

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Scan(string p_strUserName)
        {
            string strException = string.Empty;
            ICloudReader objCloudReader = null;

            try
            {
                // Only this instance's map is searched. A missing user gives null, and the call
                // below throws, which is logged.
                objCloudReader = (ICloudReader)m_HTUserNameNReaderObj[p_strUserName];
                if (null != OnStatus) OnStatus(Common.Common.DOWNLOAD_STARTED);
                // Blocks while the reader lists folders through eGetFolder; its error code is not
                // read here.
                objCloudReader.Scan(m_ObjDownloadParam);
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Scan", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Scan", Ex.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessAccErrorCode(int p_iErrorCode, string p_strUserName, CloudGetParams p_objCloudGetParams, FolderID p_objFolderID)
        {
            string strException = string.Empty;
            try
            {
                // Works on m_iErrorCode, which every caller sets to the same value just before;
                // p_iErrorCode is not read.
                if (m_iErrorCode == ERROR_CODE_USER_STOP_EXPLICITLY)
                {
                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ProcessAccErrorCode", "stopexplicitly", null);
                    // A stop not asked for through stop or StopReader is taken as a pause. At the
                    // demo limit of 100 mails the pause flag is cleared instead.
                    if (!m_bStopExplicitly)
                    {
                        if (Constants.IsDemoVersion == true && Constants.m_MailCount >= 100)
                            Constants.IsPause = false;
                        else
                            Constants.IsPause = true;
                    }
                }
                // Codes 0, 1 and 3 lead to the retry below.
                if (m_iErrorCode == ERROR_CODE_NETWORK_NOT_AVAILABLE || m_iErrorCode == ERROR_CODE_STILL_CONNECTION_NOT_ESTABLISHED || m_iErrorCode == ERROR_CODE_NONE)
                {
                    try
                    {
                        if (m_iErrorCode == ERROR_CODE_NETWORK_NOT_AVAILABLE && null != OnStatus)
                            OnStatus(Common.Common.DOWNLOAD_DISCONNECT);

                    }
                    catch (Exception objEx)
                    {
                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ProcessAccErrorCode", objEx);

                    }

                    if (m_iErrorCode == ERROR_CODE_NETWORK_NOT_AVAILABLE)
                    {
                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ProcessAccErrorCode", "NetworkNorAvaliable", null);
                    }
                    if (m_iErrorCode == ERROR_CODE_USER_STOP_EXPLICITLY)
                    {
                        Constants.IsPause = true;
                    }
                    // Waits for the network and requests the folder again. m_iErrorCode takes the
                    // code of the retry, which the login check below then sees.
                    if (!Constants.IsPause) m_iErrorCode = CheckInternetConnection(p_strUserName, p_objCloudGetParams, p_objFolderID);

                    if (Constants.IsPause)
                    {
                        if (null != OnStatus && !(m_bStopExplicitly))
                        {
                            OnStatus(Common.Common.DOWNLOAD_PAUSE);
                        }

                        if (!(m_bStopExplicitly))
                        {
                            Constants.IsPause = true;
                        }
                    }


                }
                if (m_iErrorCode == ERROR_CODE_INVALID_USER_LOGIN)
                {


                    // Called without a null check, so it needs a subscriber; otherwise the
                    // exception is logged.
                    OnLoginFailed(p_strUserName);
                }

            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ProcessAccErrorCode", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ProcessAccErrorCode", Ex.StackTrace);
            }
        }

        /// <summary>
        /// Waits until the network answers or the backup is paused, then reports the started
        /// status. It returns m_iErrorCode unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CheckInternetConnection()
        {
            string strException = string.Empty;
            try
            {
                DateTime dtCurrentTime = DateTime.Now;
                int iTimeIntervel = 0;
                int iTimeSpan = 0;
                const int iRepetetionRequired = 30000;

                if (null != ConfigurationManager.AppSettings["TimeIntervel"])
                    iTimeIntervel = Convert.ToInt32(ConfigurationManager.AppSettings["TimeIntervel"]);

                if (null != ConfigurationManager.AppSettings["TimeSpan"])
                    iTimeSpan = Convert.ToInt32(ConfigurationManager.AppSettings["TimeSpan"]);

                // Wait between checks in ms is 30000 per TimeIntervel unit; for example, 2 gives
                // 60000 ms. A missing or 0 TimeIntervel gives 0, so the checks follow each other
                // without a pause. Above 71582 the product overflows int and turns negative, with
                // the same effect.
                int val = iRepetetionRequired * iTimeIntervel;
                if (iTimeIntervel != 0)
                {
                    float count = iTimeSpan / iTimeIntervel;
                }

                while (true)
                {
                    if (Constants.IsPause)
                    {
                        break;
                    }

                    if ((!CheckForInternetConnection()))
                    {
                        // Needs an OnStatus subscriber; the call has no null check.
                        OnStatus(Common.Common.DOWNLOAD_DISCONNECT);

                        SleepForInterval(val);
                    }
                    else
                    {
                        if (m_iErrorCode != ERROR_CODE_USER_STOP_EXPLICITLY)
                        {
                            // The event is pulsed only when the last code was not a user stop and
                            // no pause is set.
                            if (null != PauseManResetEve && !Constants.IsPause)
                            {
                                PauseManResetEve.Set();
                                PauseManResetEve.Reset();
                            }
                        }

                        OnStatus(Common.Common.DOWNLOAD_STARTED);
                        break;
                    }
                }

            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CheckInternetConnection", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CheckInternetConnection", Ex.StackTrace);
            }

            return m_iErrorCode;
        }

        /// <summary>
        /// Retries one folder until the reader returns 2, the backup is paused, the user stopped
        /// it, or no reader is found. Other codes, such as 4, request the folder again at once
        /// while the network is up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CheckInternetConnection(string p_UserName, CloudGetParams p_objCloudParam, FolderID p_objFolderID)
        {
            string strException = string.Empty;
            ICloudReader objCloudReader = null;
            try
            {

                DateTime dtCurrentTime = DateTime.Now;
                int iTimeIntervel = 0;
                int iTimeSpan = 0;
                const int iRepetetionRequired = 30000;

                if (null != ConfigurationManager.AppSettings["TimeIntervel"])
                    iTimeIntervel = Convert.ToInt32(ConfigurationManager.AppSettings["TimeIntervel"]);

                if (null != ConfigurationManager.AppSettings["TimeSpan"])
                    iTimeSpan = Convert.ToInt32(ConfigurationManager.AppSettings["TimeSpan"]);

                // Same wait as in the overload above: 30000 ms per TimeIntervel unit.
                int val = iRepetetionRequired * iTimeIntervel;
                if (iTimeIntervel != 0)
                {
                    float count = iTimeSpan / iTimeIntervel;
                }


                while (true)
                {
                    if (Constants.IsPause)
                    {
                        break;
                    }
                    if ((!CheckForInternetConnection()))
                    {
                        SleepForInterval(val);
                    }
                    else
                    {
                        // The started status is not shown when the last code was a user stop.
                        if (m_iErrorCode != ERROR_CODE_USER_STOP_EXPLICITLY) OnStatus(Common.Common.DOWNLOAD_STARTED);

                        objCloudReader = GetReaderObject(p_UserName);


                        // Reset clears the reader's stopped state before the folder is requested
                        // again. It is skipped when a pause was set meanwhile.
                        if (!Constants.IsPause) objCloudReader.Reset();

                        if (objCloudReader != null)
                        {
                            // Excludes any other code that locks the same reader object while the
                            // folder is requested.
                            lock (objCloudReader)
                            {
                                objCloudReader.GetFolderItems(p_objCloudParam, p_objFolderID);
                            }
                        }
                        // A null reader ends the retries.
                        if((objCloudReader !=null)) m_iErrorCode = objCloudReader.GetLastErrorCode(out strException); else break;

                        if (m_iErrorCode == ERROR_CODE_OK)
                        {
                            break;
                        }
                        else
                        {
                            if (null != OnStatus && m_iErrorCode == ERROR_CODE_NETWORK_NOT_AVAILABLE)
                            {
                                OnStatus(Common.Common.DOWNLOAD_DISCONNECT);
                            }
                            // Ends the retries only for a stop asked for through stop or
                            // StopReader.
                            if (m_bStopExplicitly && m_iErrorCode == ERROR_CODE_USER_STOP_EXPLICITLY)
                            {
                                if (null != OnStatus && !m_bStopExplicitly) OnStatus(Common.Common.DOWNLOAD_DISCONNECT);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CheckInternetConnection", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CheckInternetConnection", Ex.StackTrace);
            }
            return m_iErrorCode;
        }

        #region Helper Functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ICloudReader GetReaderObject(string p_UserName)
        {
            ICloudReader objCloudReader = null;
            // This instance's map is searched first, then the shared map; the result is null when
            // the user is in neither. If the shared map was never created, the lookup below
            // throws.
            if (m_HTUserNameNReaderObj.ContainsKey(p_UserName)) objCloudReader = (ICloudReader)m_HTUserNameNReaderObj[p_UserName];
            if (objCloudReader == null)
            {
                objCloudReader = (ICloudReader)Constants.m_HTUserNameNReaderObj[p_UserName];
            }
            return objCloudReader;
        }

        /// <summary>
        /// The Interval For Checking Internet Connection 
        /// </summary>
        /// <param name="val"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SleepForInterval(int val)
        {
            // Sleeps in 10 ms steps, so a pause or stop ends the wait within about 10 ms. Example:
            // a val of 60000 gives up to 6000 steps; any val below 10 returns at once.
            int interval = 10;
            int total = interval;
            try
            {
                while (total <= val)
                {
                    if (Constants.IsPause)
                    {
                        break;
                    }
                    if (m_bStopExplicitly)
                    {
                        break;
                    }
                    Thread.Sleep(interval);
                    total = total + interval;
                }

            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "SleppForInterval", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "SleppForInterval", Ex.StackTrace);
            }
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterReaderEvents(TORTEZA.Reader.Reader2.ICloudReader.ICloudReader f_Reader2Obj)
        {
            try
            {
                // Removing before adding keeps exactly one subscription of each handler when a
                // reader is registered twice.
                f_Reader2Obj.eGetFolder -= f_Reader2Obj_eGetFolder;
                f_Reader2Obj.eGetFolder += f_Reader2Obj_eGetFolder;
                f_Reader2Obj.eGetMail -= f_Reader2Obj_eGetMail;
                f_Reader2Obj.eGetMail += f_Reader2Obj_eGetMail;
                f_Reader2Obj.eFolderItemsCompletion -= f_Reader2Obj_eFolderItemsCompletion;
                f_Reader2Obj.eFolderItemsCompletion += f_Reader2Obj_eFolderItemsCompletion;
                f_Reader2Obj.eveSetLastErrorCode -= f_Reader2Obj_eveSetLastErrorCode;
                f_Reader2Obj.eveSetLastErrorCode += f_Reader2Obj_eveSetLastErrorCode;
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterReaderEvents", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RegisterReaderEvents", Ex.StackTrace);
            }
        }

        // TO UPDATE THE STATUS ICON IN UI.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void f_Reader2Obj_eveSetLastErrorCode(int p_ErrorCode)
        {
            try
            {
                if (null != OnStatus)
                {                    
                    // 1 and 3 show disconnected; every other code, 0 and 5 included, shows
                    // started.
                    if (p_ErrorCode == ERROR_CODE_NETWORK_NOT_AVAILABLE || p_ErrorCode == ERROR_CODE_STILL_CONNECTION_NOT_ESTABLISHED) OnStatus(Common.Common.DOWNLOAD_DISCONNECT); else OnStatus(Common.Common.DOWNLOAD_STARTED);
                }
            }
            catch (Exception p_Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_Reader2Obj_eveSetLastErrorCode", p_Ex);
            }
        }

        /// <summary>
        /// function when folder download get completed
        /// and remove from sqlite database.
        /// </summary>
        /// <param name="p_ClsFolderCompletion">object by which,folder Id shared with us</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void f_Reader2Obj_eFolderItemsCompletion(ClsFolderCompletion p_ClsFolderCompletion)
        {
            try
            {
                // Deleting the row marks the folder finished, so a resumed backup reads only the
                // rows left for this DateTime.
                string folderId = p_ClsFolderCompletion.m_objFolderID.m_strFolderID;
                SqlLiteDataBase db = SqlLiteDataBase.GetInstance();
                // Same fixed date pattern and escaping as the status update in GetFolderItems, so
                // the row matches.
                string sqlFolders = "delete from FolderId WHERE DateTime='" + m_ObjViewDTO.m_ObjCurrentRecord.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND FolderId='" + EscapeSqlValue(folderId) + "'";
                db.ExecuteQuery(sqlFolders, db.m_oSQLiteConnection);
            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_Reader2Obj_eFolderItemsCompletion", ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_Reader2Obj_eFolderItemsCompletion", ex.StackTrace);
            }
        }

        #region "CreateReaderObject() 'private"

        /// <summary>
        /// create object from reader(.dll) for export
        /// </summary>
        /// <returns>Returns the created reader object</returns>
        /// <param name="p_strDLLPath"></param>
        /// <param name="p_parms">Parameters passed to the reader</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TORTEZA.Reader.Reader2.ICloudReader.ICloudReader CreateReaderObject(string p_strDLLPath, object[] p_parms)
        {
            TORTEZA.Reader.Reader2.ICloudReader.ICloudReader objReader2 = null;
            TORTEZA.ReaderManager.ReaderManager objReaderMgr = new TORTEZA.ReaderManager.ReaderManager();

            string strDLLPath = string.Empty;
            string strClassName = string.Empty;
            object[] objReaderDetails = null;

            // Always the WebMailReader entry. The DLL path and class name come from the list
            // loaded from SYSReaderDLLPaths.xml.
            switch (ReaderDLLNames.WebMailReader)
            {
                case ReaderDLLNames.oauthWebMailReader:
                    objReaderDetails = (object[])m_objReaderDLLList[ReaderDLLNames.oauthWebMailReader.ToString()];
                    break;
                case ReaderDLLNames.WebMailReader:
                    objReaderDetails = (object[])m_objReaderDLLList[ReaderDLLNames.WebMailReader.ToString()];
                    break;
            }
            // No entry gives null, so callers must handle a null reader.
            if (objReaderDetails != null)
            {
                // The DLL path in the list is taken relative to the folder of this assembly.
                strDLLPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + objReaderDetails[0];
                objReader2 = (TORTEZA.Reader.Reader2.ICloudReader.ICloudReader)objReaderMgr.GetReader(strDLLPath, objReaderDetails[1].ToString(), p_parms);
            }
            return objReader2;
        }



        #endregion



        #region "GetFilePath()"

        /// <summary>Rename the file path if any duplicate file exist.
        /// </summary>
        /// <remarks>e.g :- C:\Test.txt (Changed to) :- C:\Test(1).txt, C:\Test(2).txt, C:\Test(3).txt.....</remarks>
        /// <returns>Returns a new file path that any like sequence 1,2,3,...</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFilePath(string sDownloadFilePath, string strExt)
        {
            MailBackup.Common.MessageConst.m_ExceptionLogger.LogInformation("DocumentLog:-  ReadingManager-->GetFilePath  Method started.");
            string ctemp = sDownloadFilePath;
            // At most 999 tries; after the last one, the name with (999) is returned without a
            // further check. A path without a dot throws in Substring on each try, which is
            // logged, and the input comes back.
            for (int l = 1; l < 1000; l++)
            {
                try
                {
                    if (File.Exists(ctemp))
                    {
                        ctemp = sDownloadFilePath.Substring(0, sDownloadFilePath.LastIndexOf('.')) + "(" + l + ")" + "." + strExt;
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {

                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogInformation("Documents Class -> DownloadDocs() Error while cheching file exist or not Due to:-  " + ex.Message);


                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogInformation(Environment.NewLine + "Stack Strace :: " + ex.StackTrace);

                }
            }

            MailBackup.Common.MessageConst.m_ExceptionLogger.LogInformation("DocumentLog:-  ReadingManager-->GetFilePath  Sucessfully Out.");
            return ctemp;
        }

        #endregion

        #region "CreateDataTable() 'private"

        /// <summary>
        /// create a schema for DataTable
        /// </summary>
        /// <returns>Returns a DataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable CreateDataTable()
        {
            // Column names here must match the names WriteContactEntry reads. Columns.Add(name)
            // makes each one a string column.
            DataTable oDataTable = new DataTable();

            try
            {
                oDataTable.Columns.Add("Last Name");
                oDataTable.Columns.Add("Middle Name");
                oDataTable.Columns.Add("First Name");
                oDataTable.Columns.Add("Name");
                oDataTable.Columns.Add("Gender");
                oDataTable.Columns.Add("Company");
                oDataTable.Columns.Add("Department");
                oDataTable.Columns.Add("Job Title");
                oDataTable.Columns.Add("Business Phone");
                oDataTable.Columns.Add("Home Phone");
                oDataTable.Columns.Add("Home Fax");
                oDataTable.Columns.Add("Mobile Phone");
                oDataTable.Columns.Add("Business Fax");
                oDataTable.Columns.Add("Home POBox");
                oDataTable.Columns.Add("Business POBox");
                oDataTable.Columns.Add("Home Street");
                oDataTable.Columns.Add("Home City");
                oDataTable.Columns.Add("Home State");
                oDataTable.Columns.Add("Title");
                oDataTable.Columns.Add("Home Country/Region");
                oDataTable.Columns.Add("Home Postal Code");
                oDataTable.Columns.Add("Business Street");
                oDataTable.Columns.Add("Business City");
                oDataTable.Columns.Add("Business State");
                oDataTable.Columns.Add("Business Postal Code");
                oDataTable.Columns.Add("Office Location");
                oDataTable.Columns.Add("Business Country/Region");
                oDataTable.Columns.Add("Personal Web Page");
                oDataTable.Columns.Add("Business Web Page");
                oDataTable.Columns.Add("E-mail Address");
                oDataTable.Columns.Add("Alternate Emails");
                oDataTable.Columns.Add("Other POBox");
                oDataTable.Columns.Add("Other Street");
                oDataTable.Columns.Add("Other City");
                oDataTable.Columns.Add("Other State");
                oDataTable.Columns.Add("Other Country/Region");
                oDataTable.Columns.Add("Other Postal Code");
                oDataTable.Columns.Add("Birthday");
                oDataTable.Columns.Add("Notes");
                oDataTable.Columns.Add("Nickname");
                oDataTable.Columns.Add("Pager");
                oDataTable.Columns.Add("IM Address");
                oDataTable.Columns.Add("RelationType");
                oDataTable.Columns.Add("RelationWith");
                oDataTable.Columns.Add("Other Phone");
                oDataTable.Columns.Add("Other Fax");
                oDataTable.Columns.Add("Assistant Phone");
                oDataTable.Columns.Add("Callback Phone");
                oDataTable.Columns.Add("Car Phone");
                oDataTable.Columns.Add("Company Phone");
                oDataTable.Columns.Add("ISDN Phone");
                oDataTable.Columns.Add("Primary Phone");
                oDataTable.Columns.Add("Radio Phone");
                oDataTable.Columns.Add("TTY_TDD Phone");
                oDataTable.Columns.Add("Telex Phone");
                oDataTable.Columns.Add("Anniversary");
                oDataTable.Columns.Add("ImageByteArray");
            }
            catch (Exception p_ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "createDataTable", p_ex);
            }

            return oDataTable;
        }

        #endregion

        #region "WriteContactEntry() 'public"

        // Contact
        /// <summary>
        /// Writes the contacts to disk in .vcf(VCFv2.1) format and delivers those to Export Destination
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteContactEntry(WriteContactEntry p_objOnWriteContactEntry)
        {
            string p_strVCFString = "";
            string strTempString = "";
            int p = 0;
            int i = 0;

            DataTable Contact = p_objOnWriteContactEntry.m_ObjDTContact;
            string p_strDestination = p_objOnWriteContactEntry.m_strDestPath;

            if (p_objOnWriteContactEntry.m_bIsPST == false)
            {
                // A plain export writes into a Contacts subfolder. For PST the cards are written
                // straight into the destination and removed after import.
                p_strDestination += @"\Contacts";

                if (!Directory.Exists(p_strDestination))
                    Directory.CreateDirectory(p_strDestination);
            }


            // A null table ends with false before anything is written.
            if (Contact == null || p_strDestination == string.Empty)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriteContactEntry()", "The Destination Path Is Empty");
                return false;
            }
            else
                try
                {
                    foreach (DataRow dr in Contact.Rows)
                    {
                        // A pause ends the loop; the remaining contacts are not written and the
                        // method still returns true.
                        if (!MailBackup.Common.Constants.IsPause)
                        {

                            string strName = "";
                            try
                            {
                                p_strVCFString += "BEGIN:VCARD";
                                p_strVCFString += Environment.NewLine + "VERSION:2.1";
                                // N is Last;First;Middle, plus ;Title when set. Example:
                                // Smith;Ann;;Dr when there is no middle name.
                                if (dr["Last Name"].ToString() != "" || dr["First Name"].ToString() != "" || dr["Middle Name"].ToString() != "")
                                {
                                    strTempString = dr["Last Name"].ToString().TrimEnd('\0') + ";" + dr["First Name"].ToString().TrimEnd('\0') + ";" + dr["Middle Name"].ToString().TrimEnd('\0');
                                    if (dr["Title"].ToString() != "")
                                    {
                                        strTempString += ";" + dr["Title"].ToString().TrimEnd('\0');
                                    }
                                    p_strVCFString += Environment.NewLine + "N;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Name"].ToString() != "")
                                {
                                    UnicodeEncoding enc = new UnicodeEncoding();
                                    string p_clsName = dr["Name"].ToString().TrimEnd('\0');
                                    strTempString = p_clsName;
                                    // strName names the file; a set e-mail address replaces it
                                    // below.
                                    strName = strTempString;
                                    p_strVCFString += Environment.NewLine + "FN;ENCODING=QUOTED-PRINTABLE:" + enc.GetString(enc.GetBytes(strTempString));
                                }
                                if (dr["Gender"].ToString() != "")
                                {
                                    strTempString = dr["Gender"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "X-WAB-GENDER:" + strTempString;
                                }
                                if (dr["Company"].ToString() != "")
                                {
                                    strTempString = dr["Company"].ToString().TrimEnd('\0');
                                    if (dr["Department"].ToString() != "")
                                    {
                                        strTempString += ";" + dr["Department"].ToString().TrimEnd('\0');
                                    }
                                    p_strVCFString += Environment.NewLine + "ORG;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Job Title"].ToString() != "")
                                {
                                    strTempString = dr["Job Title"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TITLE;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Business Phone"].ToString() != "")
                                {
                                    strTempString = dr["Business Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;WORK;VOICE;ENCODING=QUOTED-PRINTABLE:" + strTempString;

                                }
                                if (dr["Home Phone"].ToString() != "")
                                {
                                    strTempString = dr["Home Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;HOME;VOICE;ENCODING=QUOTED-PRINTABLE:" + strTempString;

                                }
                                if (dr["Home Fax"].ToString() != "")
                                {
                                    strTempString = dr["Home Fax"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;HOME;FAX;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Mobile Phone"].ToString() != "")
                                {
                                    strTempString = dr["Mobile Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;CELL;VOICE;ENCODING=QUOTED-PRINTABLE:" + strTempString;

                                }
                                if (dr["Business Fax"].ToString() != "")
                                {
                                    strTempString = dr["Business Fax"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;WORK;FAX;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Pager"].ToString() != "")
                                {
                                    strTempString = dr["Pager"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;PAGER;VOICE;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Other Phone"].ToString() != "")
                                {
                                    strTempString = dr["Other Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;VOICE;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Other Fax"].ToString() != "")
                                {
                                    strTempString = dr["Other Fax"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;FAX;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Assistant Phone"].ToString() != "")
                                {
                                    strTempString = dr["Assistant Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "X-MS-TEL;VOICE;ASSISTANT;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Callback Phone"].ToString() != "")
                                {
                                    strTempString = dr["Callback Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "X-MS-TEL;VOICE;CALLBACK;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Car Phone"].ToString() != "")
                                {
                                    strTempString = dr["Car Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;CAR;VOICE;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["ISDN Phone"].ToString() != "")
                                {
                                    strTempString = dr["ISDN Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;ISDN;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Primary Phone"].ToString() != "")
                                {
                                    strTempString = dr["Primary Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "TEL;PREF;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Radio Phone"].ToString() != "")
                                {
                                    strTempString = dr["Radio Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "X-MS-TEL;VOICE;RADIO;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["TTY_TDD Phone"].ToString() != "")
                                {
                                    strTempString = dr["TTY_TDD Phone"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "X-MS-TEL;TTYTDD;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                // Home and Other addresses are written when POBox, Street, City,
                                // Country or Postal Code is set. The Business address checks State
                                // instead of Country.
                                if (dr["Home POBox"].ToString() != "" || dr["Home Street"].ToString() != "" ||
                                    dr["Home City"].ToString() != "" || dr["Home Country/Region"].ToString() != "" ||
                                    dr["Home Postal Code"].ToString() != "")
                                {
                                    // ADR order is POBox;;Street;City;State;Postal Code;Country;
                                    // the empty second field is the vCard extended address.
                                    strTempString = dr["Home POBox"].ToString().TrimEnd('\0') + ";;" +
                                        dr["Home Street"].ToString().TrimEnd('\0') + ";" +
                                        dr["Home City"].ToString().TrimEnd('\0') + ";" +
                                        dr["Home State"].ToString().TrimEnd('\0') + ";" +
                                        dr["Home Postal Code"].ToString().TrimEnd('\0') + ";" +
                                        dr["Home Country/Region"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine +
                                        "ADR;HOME;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Business POBox"].ToString() != "" || dr["Business Street"].ToString() != "" ||
                                    dr["Business City"].ToString() != "" || dr["Business State"].ToString() != "" ||
                                    dr["Business Postal Code"].ToString() != "")
                                {
                                    try
                                    {
                                        strTempString = dr["Business POBox"].ToString().TrimEnd('\0') + ";;" +
                                            dr["Business Street"].ToString().TrimEnd('\0') + ";" +
                                            dr["Business City"].ToString().TrimEnd('\0') + ";" +
                                            dr["Business State"].ToString().TrimEnd('\0') + ";" +
                                            dr["Business Postal Code"].ToString().TrimEnd('\0') + ";" +
                                            dr["Business Country/Region"].ToString().TrimEnd('\0');
                                        p_strVCFString += Environment.NewLine +
                                            "ADR;WORK;PREF;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                    }
                                    catch (Exception e) { }
                                }
                                if (dr["Other POBox"].ToString() != "" || dr["Other Street"].ToString() != "" ||
                                    dr["Other City"].ToString() != "" || dr["Other Country/Region"].ToString() != "" ||
                                    dr["Other Postal Code"].ToString() != "")
                                {
                                    strTempString = dr["Other POBox"].ToString().TrimEnd('\0') + ";;" +
                                        dr["Other Street"].ToString().TrimEnd('\0') + ";" +
                                        dr["Other City"].ToString().TrimEnd('\0') + ";" +
                                        dr["Other State"].ToString().TrimEnd('\0') + ";" +
                                        dr["Other Postal Code"].ToString().TrimEnd('\0') + ";" +
                                        dr["Other Country/Region"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine +
                                        "ADR;POSTAL;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Personal Web Page"].ToString() != "")
                                {
                                    strTempString = dr["Personal Web Page"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "URL;HOME;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Business Web Page"].ToString() != "")
                                {
                                    strTempString = dr["Business Web Page"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "URL;WORK;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["E-mail Address"].ToString() != "")
                                {
                                    strTempString = dr["E-mail Address"].ToString().TrimEnd('\0');
                                    strName = dr["E-mail Address"].ToString();
                                    p_strVCFString += Environment.NewLine + "EMAIL;PREF;INTERNET;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Alternate Emails"].ToString() != "")
                                {
                                    string[] TotalStrArray;
                                    strTempString = dr["Alternate Emails"].ToString().TrimEnd('\0');
                                    // Split on ';'. The primary address is skipped, and an empty
                                    // part, as after a trailing ';', gives an empty EMAIL line.
                                    TotalStrArray = strTempString.Split(';');
                                    for (p = 0; p < TotalStrArray.Length; p++)
                                    {
                                        if (TotalStrArray[p] != dr["E-mail Address"].ToString())
                                        {
                                            p_strVCFString += Environment.NewLine + "EMAIL;INTERNET;ENCODING=QUOTED-PRINTABLE:" + TotalStrArray[p].TrimEnd('\0');
                                        }
                                    }
                                }
                                if (dr["IM Address"].ToString() != "")
                                {
                                    strTempString = dr["IM Address"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "X-MS-IMADDRESS:" + strTempString;
                                }

                                if (dr["RelationType"].ToString() != "")
                                {
                                    strTempString = dr["RelationType"].ToString().TrimEnd('\0');
                                    string strRelationWith = dr["RelationWith"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "X-MS-" + strTempString + ":" + strRelationWith;

                                }

                                if (dr["Birthday"].ToString() != "")
                                {
                                    try
                                    {
                                        DateTime birthday = Convert.ToDateTime(dr["Birthday"]);
                                        // The month is padded to two digits but the day is not:
                                        // month 3, day 7 gives YYYY-03-7.
                                        p_strVCFString += Environment.NewLine +
                                            "BDAY:" + birthday.Year + "-" +
                                            (birthday.Month.ToString().Length == 2 ? birthday.Month + "" :
                                            "0" + birthday.Month) + "-" + birthday.Day;
                                    }
                                    catch (Exception e)
                                    {
                                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriteContactEntry()", "--->Unable To Load The DLL\n");
                                    }
                                }
                                if (dr["Anniversary"].ToString() != "")
                                {
                                    try
                                    {
                                        DateTime Anniversary = Convert.ToDateTime(dr["Anniversary"]);
                                        p_strVCFString += Environment.NewLine +
                                            "X-MS-ANNIVERSARY:" + Anniversary.Year + "-" +
                                            (Anniversary.Month.ToString().Length == 2 ? Anniversary.Month + "" :
                                            "0" + Anniversary.Month) + "-" + Anniversary.Day;
                                    }
                                    catch (Exception e)
                                    {
                                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriteContactEntry()", "--->Unable To Load The DLL\n");
                                    }
                                }
                                if (dr["Notes"].ToString() != "")
                                {
                                    strTempString = dr["Notes"].ToString().TrimEnd('\0');
                                    // Line breaks become spaces so the note stays on one vCard
                                    // line.
                                    strTempString = strTempString.Replace(Environment.NewLine, " ");
                                    strTempString = strTempString.Replace("\n", " ");
                                    p_strVCFString += Environment.NewLine + "NOTE;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                if (dr["Nickname"].ToString() != "")
                                {
                                    strTempString = dr["Nickname"].ToString().TrimEnd('\0');
                                    p_strVCFString += Environment.NewLine + "NICKNAME;ENCODING=QUOTED-PRINTABLE:" + strTempString;
                                }
                                i++;
                                p = (i * 100) / Contact.Rows.Count;
                                if (dr["ImageByteArray"].ToString() != "")
                                {
                                    strTempString = dr["ImageByteArray"].ToString();
                                    // The cell text is written as the base64 JPEG data, as it is.
                                    p_strVCFString += Environment.NewLine + "PHOTO;ENCODING=BASE64;TYPE=JPEG:" + strTempString;
                                }


                                p_strVCFString += Environment.NewLine + "END:VCARD";
                                p_strVCFString += Environment.NewLine;
                            }
                            catch (Exception e)
                            {
                                // A failure part way leaves the card built so far, and it is still
                                // saved below.
                                try
                                {
                                    string strMailID, strContctName;
                                    strMailID = strContctName = "";
                                    if (dr["Name"] != null) strContctName = dr["Name"].ToString();
                                    if (dr["E-mail Address"] != null) strMailID = dr["E-mail Address"].ToString();
                                }
                                catch (System.Exception Ex)
                                {
                                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriteContactEntry()",
                                Ex);
                                }
                            }
                            // Without a name or e-mail the file is UnknownName.vcf;
                            // CreateNewPathForFileAlreadyExistFile numbers repeats.
                            if ((string.IsNullOrEmpty(strName)))
                            {
                                strName = "UnknownName";
                            }

                            SaveSingleVCard(p_strDestination, p_strVCFString, strName, p_objOnWriteContactEntry.m_bIsPST);

                            if (p_objOnWriteContactEntry.m_bIsPST == true)
                            {
                                try
                                {
                                    if (File.Exists(p_strDestination))
                                    {
                                        File.Delete(p_strDestination);
                                    }
                                }
                                catch (Exception Exp)
                                {
                                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriteContactEntry()", Exp);

                                }
                            }
                            // Reset per contact so each file holds one card.
                            p_strVCFString = "";

                        }
                        else
                        {
                            break;
                        }


                    }
                }
                catch (Exception Ex)
                {
                    MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "WriteContactEntry()", Ex);

                }
            p = 100;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CreateNewPathForFileAlreadyExistFile(ref string p_strOldFilePath)
        {
            // Example: a.vcf taken gives a0.vcf; if that is taken too, it gives a01.vcf, because
            // each try builds on the last name. The number comes from CurrentUserID, which keeps
            // rising across all files of the instance. Any exception returns false.
            string strPath = Path.GetDirectoryName(p_strOldFilePath);
            string strFileName = Path.GetFileName(p_strOldFilePath);
            try
            {
                if (!File.Exists(p_strOldFilePath))
                {
                    return true;
                }
                else
                {
                    string strFileNameWithouExtention = Path.GetFileNameWithoutExtension(strFileName);
                    string strExtention = Path.GetExtension(strFileName);
                    strFileNameWithouExtention = strFileNameWithouExtention + CurrentUserID++ + strExtention;
                    strPath = strPath + @"\" + strFileNameWithouExtention;

                    p_strOldFilePath = strPath;

                    if (!File.Exists(p_strOldFilePath))
                    {
                        return true;
                    }
                    else
                    {
                        return CreateNewPathForFileAlreadyExistFile(ref p_strOldFilePath);
                    }
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSingleVCard(string p_strDestination, string p_data, string p_Email, bool p_bIsPST)
        {

            ContactItem objContact = new ContactItem();
            try
            {
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    // Each invalid file name character becomes '_'; for example, a/b gives a_b.
                    p_Email = p_Email.Replace(c, '_');
                }
                // Names over 240 characters become their first 10 characters plus Trimmed_File.
                if (p_Email.Length > 240)
                {
                    p_Email = p_Email.Substring(0, 10) + "Trimmed_File";
                }
                p_strDestination = p_strDestination + @"\" + p_Email + ".vcf";

                // false comes back only after an exception; then an existing file of that name is
                // deleted and replaced.
                if ((CreateNewPathForFileAlreadyExistFile(ref p_strDestination)) == false)
                {
                    if (File.Exists(p_strDestination))
                    {
                        File.Delete(p_strDestination);
                    }
                }


                FileStream FStream = File.Create(p_strDestination);
                // Write(byte[]) writes the bytes as they are, so the writer's ASCII encoding does
                // not apply. The text is in Encoding.Default.
                BinaryWriter BWriter = new BinaryWriter(FStream, System.Text.Encoding.ASCII);
                BWriter.Write(System.Text.Encoding.Default.GetBytes(p_data));
                BWriter.Close();
                FStream.Close();

                if (p_bIsPST)
                {
                    bool bResult = false;
                    // The Contacts folder is made once per instance, under the first selected
                    // folder. With no selected folder the parent is null, so this throws and the
                    // contact returns false.
                    if (m_ContactFolder == null)
                    {
                        Folder objParentFolder = null;

                        if (m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders.Count > 0)
                        {
                            objParentFolder = m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders[0];
                        }
                        m_ContactFolder = new Folder();
                        m_ContactFolder.m_FolderType = FolderType.CONTACT;
                        m_ContactFolder.m_folderPath = "Contacts";
                        m_ContactFolder.m_strFolderName = "Contacts";
                        m_ContactFolder.m_objFolderID = new FolderID();
                        m_ContactFolder.m_objFolderID.m_strFolderID = Guid.NewGuid().ToString();
                        m_ContactFolder.m_strMailboxName = "Contacts";
                        m_ContactFolder.m_objFolderID.m_objMailboxId = objParentFolder.m_objFolderID.m_objMailboxId;
                        m_ContactFolder.m_parentFolderID = objParentFolder.m_objFolderID.m_strFolderID;

                        if (null != OnUpdatePstFolders)
                        {
                            OnUpdatePstFolders(m_ContactFolder);
                        }
                    }
                    // The card file goes to the PST writer through OnUpdatePstItems and is then
                    // deleted. Without a subscriber the result is false.
                    if (File.Exists(p_strDestination))
                    {
                        objContact.VCardPath = p_strDestination;
                        objContact.m_objIPMClassType = IPMClassType.CONTACT;
                        TORTEZA.Writer.CreateParams objCreatepar = new TORTEZA.Writer.CreateParams();
                        objCreatepar.DestinationFileNameWithoutExtension = p_strDestination;
                        objCreatepar.objGenericMsgItem = objContact;
                        if (null != OnUpdatePstItems)
                        {
                            bResult = OnUpdatePstItems(objCreatepar, m_ContactFolder);
                        }

                        if (File.Exists(p_strDestination))
                        {
                            try
                            {
                                File.Delete(p_strDestination);
                            }
                            catch { }
                        }

                        return bResult;
                    }
                }
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "SaveSingleVCard", Ex);
                return false;
            }
            // A plain export, or PST with no file written, ends with true.
            return true;

        }

        #endregion

        #region "ContactFound() 'private"

        /// <summary>
        /// Used to Catch the Event which is raised when Contact Is Found
        /// </summary>
        /// <param name="iCount">Total No. Of Contacts Found</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContactFound(int iCount)
        {
            try
            {
                if (null != OnOtherItemFound) OnOtherItemFound(iCount, DOWNLOAD_TYPE.CONTACT);
            }
            catch (Exception p_Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ContactFound", p_Ex);
            }
        }

        #endregion

        #region "GetDateString() 'private"

        /// <summary>
        /// To Convert the DateTime into the "day-Month-year" form
        /// </summary>
        /// <param name="date">date to convert</param>
        /// <returns>return the string in form day-Month-year (14-April-2008)</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getDateString(DateTime date)
        {
            string strDate = null;
            try
            {
                strDate = date.Day.ToString() + "-";
                // Month names come from Constants through getMonthValue.
                strDate = strDate + getMonthValue(date.Month) + "-";
                strDate += date.Year;
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "getDateString", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "getDateString", Ex.StackTrace);
            }
            return strDate;
        }

        #endregion

        #region "ReadICS() 'private"
        /// <summary>
        /// Splits an .ics file into 1.ics, 2.ics and so on in f_DestPath, one event each,
        /// overwriting files of those names. The first file keeps the original header lines; later
        /// ones get a fixed VCALENDAR header. Every line is upper-cased, values included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList readICS(string p_Path, string f_DestPath)
        {
            int iCounter = 1;
            

            ArrayList m_arrListICSFiles = new ArrayList();
            StreamReader reader = null;
            StreamWriter writer = null;
            string m_input = string.Empty;
            string m_inputComplete = string.Empty;
            string strAppendedFilepath = string.Empty;
            try
            {
                strAppendedFilepath = f_DestPath + "\\" + iCounter + ".ics";

                reader = new StreamReader(p_Path);
                writer = new StreamWriter(strAppendedFilepath);
                m_input += reader.ReadLine().ToUpper();
                while (!m_input.Equals("END:VEVENT"))
                {
                    // At the end of the file ReadLine gives null and ToUpper throws. The catch
                    // ends this first loop, and the first file is still closed off below.
                    try
                    {
                        m_inputComplete += m_input + Environment.NewLine;
                        m_input = reader.ReadLine().ToUpper();
                    }
                    catch (Exception ex)
                    {
                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "readICSreading ics file", ex);
                        break;
                    }

                }
                m_inputComplete += "END:VEVENT" + Environment.NewLine;
                m_inputComplete += "END:VCALENDAR" + Environment.NewLine;

                writer.WriteLine(m_inputComplete);
                writer.Flush();
                writer.Close();
                m_inputComplete = string.Empty;
                strAppendedFilepath = f_DestPath + "\\" + iCounter + ".ics";

                m_arrListICSFiles.Add(strAppendedFilepath);
                iCounter++;
                while (!reader.EndOfStream)
                {
                    try
                    {
                        m_inputComplete = string.Empty;
                        strAppendedFilepath = f_DestPath + "\\" + iCounter + ".ics";
                        writer = new StreamWriter(strAppendedFilepath);
                        m_input = string.Empty;
                        m_inputComplete += "BEGIN:VCALENDAR" + Environment.NewLine;
                        m_inputComplete += "VERSION:2.0" + Environment.NewLine;
                        // This fixed PRODID is written into every file after the first.
                        m_inputComplete += "PRODID:-//ddaysoftware.com//NONSGML DDay.iCal 1.0//EN)" + Environment.NewLine;
                        m_input += reader.ReadLine().ToUpper();

                        // Also stops at END:VCALENDAR, so the closing line of the source ends the
                        // last part.
                        while (!m_input.Equals("END:VEVENT") && !m_input.Equals("END:VCALENDAR"))
                        {
                            m_inputComplete += m_input + Environment.NewLine;

                            m_input = reader.ReadLine().ToUpper();

                        }

                        m_inputComplete += "END:VEVENT" + Environment.NewLine;
                        m_inputComplete += "END:VCALENDAR" + Environment.NewLine;

                        writer.WriteLine(m_inputComplete);
                        writer.Flush();
                        writer.Close();
                        strAppendedFilepath = f_DestPath + "\\" + iCounter + ".ics";
                        m_arrListICSFiles.Add(strAppendedFilepath);
                        iCounter++;


                    }
                    catch (Exception ex)
                    {
                        MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "readICS", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "readICS", ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }

            return m_arrListICSFiles;
        }
        #endregion

        /// <summary>
        /// Removes the invalid chars from the string.
        /// </summary>
        /// <param name="strString"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveInvalidChar(string strString)
        {
            string strHelperName = "RemoveInvalidChar";
            try
            {
                // Example: a:b gives a_b; null gives null through the catch.
                char[] InvalidChars = Path.GetInvalidFileNameChars();

                for (int iCounter = 0; iCounter < InvalidChars.Length; iCounter++)
                {
                    strString = strString.Replace(InvalidChars[iCounter], '_');
                }
                return strString;
            }

            catch (Exception)
            {
                return null;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getMonthValue(int number)
        {
            string value = null;
            try
            {
                // 1 to 12 map to the month texts in Constants; any other number gives null.
                switch (number)
                {
                    case 1:
                        value = Constants.January;
                        break;
                    case 2:
                        value = Constants.February;
                        break;
                    case 3:
                        value = Constants.March;
                        break;
                    case 4:
                        value = Constants.April;
                        break;
                    case 5:
                        value = Constants.May;
                        break;
                    case 6:
                        value = Constants.June;
                        break;
                    case 7:
                        value = Constants.July;
                        break;
                    case 8:
                        value = Constants.August;
                        break;
                    case 9:
                        value = Constants.September;
                        break;
                    case 10:
                        value = Constants.October;
                        break;
                    case 11:
                        value = Constants.November;
                        break;
                    case 12:
                        value = Constants.December;
                        break;
                }
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "getMonthValue", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "getMonthValue", Ex.StackTrace);
            }
            return value;
        }

        #region "GetNewDestPath() 'private"

        /// <summary>
        /// check if the destination path is not exist then create 
        /// </summary>
        /// <param name="f_strDestPathUser"></param>
        /// <returns>Destination path.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetNewDestPath(string f_strDestPathUser)
        {
            // CreateDirectory also creates missing parent folders.
            if (!Directory.Exists(f_strDestPathUser))
            {
                Directory.CreateDirectory(f_strDestPathUser);
            }
            return f_strDestPathUser;
        }

        #endregion



        /// <summary>
        /// Set Number Of Downloads For Demo Version
        /// </summary>
        /// <param name="p_Count"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDemoDownloadCount(int p_Count)
        {
        }

        #region "Scan() 'private "
        /// <summary>
        /// To Scan the users specific folders and files
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ScanFolderItems()
        {
            ICloudReader objCloudReader = null;

            string m_StrLastErrorMessage = string.Empty;
            string p_strUserName = string.Empty;
            string p_strPassword = string.Empty;
            string destPath = string.Empty;

            try
            {

                p_strUserName = m_ObjViewDTO.m_ObjCurrentRecord.UserName;
                p_strPassword = m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strPassword;
                bool IsDeleteAfterDownload = false;

                if (m_ObjViewDTO.m_ObjCurrentRecord.ExportType.Equals((int)ExportType.PST))
                    IsDeleteAfterDownload = true;
                // The destination is created when missing and copied to the backup options, where
                // writeToFile reads it.
                destPath = m_ObjViewDTO.m_ObjCurrentRecord.DestinationPath;
                destPath = GetNewDestPath(destPath);
                m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_strDestPath = destPath;
                if (m_ObjViewDTO.m_ObjCurrentRecord.IsEmailSelect == true)
                {
                    SqlLiteDataBase db = SqlLiteDataBase.GetInstance();
                    // Folders of this backup are the FolderId rows stored under the record's
                    // DateTime. This select must run before DateTime is changed below.
                    string sqlFolders = "select * from FolderId WHERE DateTime='" + m_ObjViewDTO.m_ObjCurrentRecord.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                    List<Folder> lstFolders = db.GetFolderIdFromDB(sqlFolders);
                    // Added to the selected folders; SaveSingleVCard uses the first one as the
                    // parent of Contacts.
                    m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_LstSelectedFolders.AddRange(lstFolders);

                    objCloudReader = GetReaderObject(p_strUserName);

                    // All rows of this reader then move to the new start time and the record
                    // follows, so later updates and deletes, which match on DateTime, still find
                    // them. A missing reader throws here and is logged.
                    string sqlDateTime = "update FolderID SET DateTime='" + m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime.ToString("yyyy-MM-dd HH:mm:ss") + "' where ReaderId='" + objCloudReader.m_ReaderGuid.ToString() + "'";
                    db.UpdateDateTime(sqlDateTime);
                    m_ObjViewDTO.m_ObjCurrentRecord.DateTime = m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime;

                    if (MailBackup.Common.Constants.IsDemoVersion == true)
                    {
                        // The reader gets the count so far, so the demo limit covers earlier runs
                        // too.
                        objCloudReader.SetDemoDownloadCount(Constants.m_MailCount);
                    }



                    if (m_ObjViewDTO.m_ObjCurrentRecord.IsEmailSelect == true && !MailBackup.Common.Constants.IsPause)
                    {
                        foreach (Folder folder in lstFolders)
                        {
                            // Blocks here while paused, before each folder.
                            WaitForResume();
                            if (!MailBackup.Common.Constants.IsPause)
                            {
                                // Demo limit of 100 mails, unless the user already stopped.
                                if (MailBackup.Common.Constants.IsDemoVersion && MailBackup.Common.Constants.m_MailCount >=100 && !m_bStopExplicitly)
                                {
                                    break;
                                }
                                if (null != OnCurrentFolder) OnCurrentFolder(folder.m_strFolderName);
                                db = SqlLiteDataBase.GetInstance();
                                // Marks the folder started; the completion event deletes the row.
                                sqlFolders = "update FolderId SET Status=" + 1 + " WHERE DateTime='" + m_ObjViewDTO.m_ObjCurrentRecord.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND FolderId='" + EscapeSqlValue(folder.m_objFolderID.m_strFolderID) + "'";
                                db.ExecuteQuery(sqlFolders, db.m_oSQLiteConnection);
                                //paused in the folder: after the resume the folder is requested again
                                do
                                    objCloudReader.GetFolderItems(m_ObjCloudGetParams, folder.m_objFolderID);
                                while ((m_iErrorCode = objCloudReader.GetLastErrorCode(out m_StrLastErrorMessage)) == ERROR_CODE_USER_STOP_EXPLICITLY && WaitForResume());
                                // Skipped when paused, so a paused folder is not retried by the
                                // network loop.
                                if (!MailBackup.Common.Constants.IsPause) ProcessAccErrorCode(m_iErrorCode, p_strUserName, m_ObjCloudGetParams, folder.m_objFolderID);
                                // Not raised after a network failure, an invalid login, a pause or
                                // a logout.
                                if (null != OnAfterDownloadFolder && !MailBackup.Common.Constants.IsPause && !MailBackup.Common.Constants.IsLogOut && m_iErrorCode != ERROR_CODE_NETWORK_NOT_AVAILABLE && m_iErrorCode != ERROR_CODE_INVALID_USER_LOGIN) OnAfterDownloadFolder();
                            }
                            else
                            {
                                break;
                            }
                        }

                        // Server mails are deleted only after every folder, and only when the
                        // backup is not paused or logged out.
                        if (m_ObjViewDTO.m_ObjCurrentRecord.IsDeleteAfterDownload && !MailBackup.Common.Constants.IsPause && !MailBackup.Common.Constants.IsLogOut) DeleteServerMails();
                        if (!MailBackup.Common.Constants.IsPause) GetSkippedMailList();
                        if (!MailBackup.Common.Constants.IsPause) Logout();

                        // COMPLETED is set only when the last folder ended with code 2; the other
                        // item types use "Complete".
                        if (m_iErrorCode == ERROR_CODE_OK) m_ObjViewDTO.m_ObjCurrentRecord.LastEmailID = "COMPLETED";
                    }
                }

                // Not raised while paused.
                if (null != OnDownloadCompleted && !MailBackup.Common.Constants.IsPause && LastErrorCode != ErrorCode_Messages.DownloadingStopExplicitly) OnDownloadCompleted();
            }
            catch (Exception e)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ScanFolderItems", e.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ScanFolderItems", e.StackTrace);
            }
        }
        #endregion

        #region Helper Methods For Skipped Mail List

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void GetSkippedMailList()
        {
            string p_strUserName = string.Empty;

            ICloudReader objCloudReader = null;

            ArrayList arrSkippedMailList = null;

            try
            {

                // Demo runs write no skip report.
                if (!Constants.IsDemoVersion)
                {


                    p_strUserName = m_ObjViewDTO.m_ObjCurrentRecord.UserName;

                    objCloudReader = GetReaderObject(p_strUserName);

                    if (objCloudReader != null)
                        arrSkippedMailList = objCloudReader.GetSkippedMailList();

                    // Rows go to DocumentsError.csv through writeToFile.
                    if (null != arrSkippedMailList && arrSkippedMailList.Count > 0)
                        DumpArrayList(p_strUserName, arrSkippedMailList);
                }

            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetSkippedMailList", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetSkippedMailList", Ex.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DumpArrayList(string p_strUserName, ArrayList p_arrSkippedMailList)
        {
            try
            {
                for (int iCount = 0; iCount < p_arrSkippedMailList.Count; iCount++)
                {
                    // Every item must be a TORTEZA.DalvoNix.Mail; another type throws and ends the
                    // dump at that item.
                    TORTEZA.DalvoNix.Mail mail = (TORTEZA.DalvoNix.Mail)p_arrSkippedMailList[iCount];
                    writeToFile(p_strUserName, mail.Subject, "Due to some error mail is skipped", mail.m_strFolderPath , mail.m_objMailID.m_strMailID);
                }
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DumpArrayList", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DumpArrayList", Ex.StackTrace);
            }
        }

        #endregion

        #region "DeleteServerMails() 'private"

        // Mail
        /// <summary>
        /// the mails from server are deleted if u check Delete After Download(true)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DeleteServerMails()
        {
            string strUserName = string.Empty;

            ICloudReader objCloudReader = null;

            try
            {

                strUserName = m_ObjViewDTO.m_ObjCurrentRecord.UserName;

                objCloudReader = GetReaderObject(strUserName);

                // A missing reader throws here and is logged.
                objCloudReader.DeleteServerMails();
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DeleteServerMails", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DeleteServerMails", Ex.StackTrace);
            }
        }
        #endregion

        #region "Logout() 'private"
        // Mail
        /// <summary>
        /// to connect to reader and Signoff
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Logout()
        {
            string strException = string.Empty;
            string p_strUserName = string.Empty;
            ICloudReader objCloudReader = null;

            try
            {

                p_strUserName = m_ObjViewDTO.m_ObjCurrentRecord.UserName;
                objCloudReader = GetReaderObject(p_strUserName);
                objCloudReader.LOGOUT();
                // Collects the reader's generation and all younger ones.
                GC.Collect(GC.GetGeneration(objCloudReader));
            }
            catch (Exception Ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Logout", Ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Logout", Ex.StackTrace);

            }
        }
        #endregion

        #region "GetLastErrorCode() 'private"
        // Mail
        /// <summary>
        /// to get the latest error code
        /// </summary>
        /// <returns>return an integer errorcode</returns>
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetLastErrorCode()
        {
            const string strHelperName = "GetLastErrorCode";
            ICloudReader objCloudReader = null;
            string strDescription = null;
            try
            {
                objCloudReader = GetReaderObject(m_ObjViewDTO.m_ObjCurrentRecord.UserName);

                // 0 (NONE) comes back both when the reader reports it and when no reader is found
                // or the call fails.
                return objCloudReader.GetLastErrorCode(out strDescription);
            }
            catch (Exception ex)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, strHelperName, ex.Message);
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, strHelperName, ex.StackTrace);
            }
            return 0;
        }
        #endregion

        #endregion
    }
}
