/*
 * Writes a note item to an HTML file and saves its attachments beside it, reporting failure
 * through a boolean result rather than exceptions. SaveNote reads the item's public properties by
 * reflection and renders each one as a row of an HTML table, styled from the page details in
 * CreateParams. The markup goes first to a randomly named temporary file, which CreateHtml then
 * copies to a destination that has been given a free "(n)" name and, when longer than 242
 * characters, moved and trimmed by GetShortFilePathIfExceedsLongPath. Attachments are written to a
 * folder named after the note, with embedded mail converted to EML or MSG. Disk-full failures are
 * reported to subscribers through eDriveFullInfo, and other errors are logged through the shared
 * logger in Message. The m_isRaiseLongFilePath flag is shared state: a caller clears it just
 * before calling the shortener to suppress the rename event, and the shortener sets it back to
 * true on every exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using log4net;
using log4net.Config;
using System.Runtime.InteropServices;
using TORTEZA.Writer;
using TORTEZA.DalvoNix;
using TORTEZA.MessagingHelper;
using Aspose.Words;
using System.Threading.Tasks;

namespace HtmlWriter2
{
    /// <summary>
    /// Required classes for converting Contact/Distibution List/Calendar-Appointment Item to HTML file
    /// </summary>
    static class Message
    {
        #region Global_Member_Declaration
        /// <summary>
        /// File Extension : String constant to hold default Html file  extension (like '.html')
        /// </summary>
        internal static string FileExtension = ".html";
        /// <summary>
        /// Log implementation object
        /// </summary>
        internal static ILog ObjLogger = LogManager.GetLogger("");
        /// <summary>
        /// Error Massage : Folder object is null
        /// </summary>
        internal static string ErrMsg_FoderObject_Is_Null = "Folder object is null.";
        /// <summary>
        /// Error Massage : Folder creation failed
        /// </summary>
        internal static string ErrMsg_FolderCreation_Failed = "Error while creating folder";
        /// <summary>
        /// Error Massage : Folder path is null
        /// </summary>
        internal static string ErrMsg_FolderPath_Is_Null = "Folder path is null.";
        internal static string IssueFilePath = null;
        /// <summary>
        /// Name of the subfolder that GetShortFilePathIfExceedsLongPath appends to ShortFolderPath
        /// when a destination path is too long; shortened files and attachment folders are placed
        /// there.
        /// </summary>
        internal static string IssueFileFolderName = "CDTPL";
        /// <summary>
        /// Invalid is 0, so a default-initialized MailType field reads as Invalid.
        /// </summary>
        public enum MailType
        {
            /// <summary>
            /// Represents invalid MAPI Document type
            /// </summary>
            Invalid = 0,
            /// <summary>
            /// Represents Contact MAPI Document type
            /// </summary>
            Contact = 1,
            /// <summary>
            /// Represents Calendar Appointment MAPI Document type
            /// </summary>
            Appointment = 2,
            /// <summary>
            /// Represents Distribution List MAPI Document type
            /// </summary>
            DistList = 3,
            /// <summary>
            /// Represents Note MAPI Document type
            /// </summary>
            Note = 4,
            /// <summary>
            /// Represents Sticky Note MAPI Document type
            /// </summary>
            StickyNote = 5,
            /// <summary>
            /// Represents Task MAPI Document type
            /// </summary>
            Task = 6,
            /// <summary>
            /// Represents MessageManager MAPI Document type
            /// </summary>
            MessageManager = 7,
            /// <summary>
            /// Represents MicrosoftMigrationStatus MAPI Document type
            /// </summary>
            MicrosoftMigrationStatus = 8,
            /// <summary>
            /// Represents RuleOrganizer MAPI Document type
            /// </summary>
            RuleOrganizer = 9,
            /// <summary>
            /// Represents RuleMessage MAPI Document type
            /// </summary>
            RuleMessage = 10,
            /// <summary>
            /// Represents ExtendedRuleMessage MAPI Document type
            /// </summary>
            ExtendedRuleMessage = 11,
            /// <summary>
            /// Represents ConfigurationRssRule MAPI Document type
            /// </summary>
            ConfigurationRssRule = 12,
            /// <summary>
            /// Represents Journal MAPI Document type
            /// </summary>
            Journal = 13,
        }
        #endregion
    }
    /// <summary>
    /// Class is used to write sticky note item to html file
    /// </summary>
    class StickyNoteToHtml
    {

        #region  NEW METHODS

        private bool m_diskFullInfo = true;
        //flag to know type of call of GetShortFilePathIfExceedsLongPath. If true the Event raises
        private bool m_isRaiseLongFilePath = true;

        /// <summary>
        /// Parameterless callback raised through raiseEvent when a write fails for lack of disk
        /// space; any exception a subscriber throws is caught and logged, not passed on.
        /// </summary>
        public delegate void ExportDriveFullInfo();
        public event ExportDriveFullInfo eDriveFullInfo;

        /// <summary>
        /// Raised by GetShortFilePathIfExceedsLongPath when a long destination is redirected into
        /// the IssueFileFolderName subfolder; the ExportFileInfo carries the original full path and
        /// the new folder, not the new file name.
        /// </summary>
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);
        public event ExportFileNameChanged onExportFileNameChanged;

        public StickyNoteToHtml()
        {
            // Loads log4net settings from the application configuration file; this runs on every
            // construction, so each new instance applies the logging setup again.
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// For raising the drive full event
        /// </summary>
        private void objMethods_eDriveFullInfo()
        {
            // Behaves like raiseEvent, but logs the exception object itself so log4net records its
            // full details.
            try
            {
                // The null check skips the call when nobody has subscribed, because invoking a
                // null delegate would throw.
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->objMethods_eDriveFullInfo :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
        }

        /// <summary>
        /// Raised event
        /// </summary>
        private void raiseEvent()
        {
            // Exceptions thrown by a subscriber are caught here and only logged, so reporting a
            // full disk never breaks off the caller's own error handling.
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->raiseEvent :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// To remove invalid chars from file name string
        /// </summary>
        /// <param name="filename">FileName</param>
        /// <returns>Valid Filename</returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            // Starts from the input so that, if the loop throws, the caller gets the original
            // value back; a null name makes Replace throw and null is returned.
            string Tmp_FileName = filename;
            try
            {
                // Each character the platform forbids in a file name becomes an underscore, so on
                // Windows "Q1/Q2: plan" becomes "Q1_Q2_ plan". Separators are replaced too, so
                // this is meant for a single name, not a full path.
                char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                foreach (char invalidfilechar in invalidFileNameChars)
                {
                    Tmp_FileName = Tmp_FileName.Replace(invalidfilechar, '_');
                }

            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return Tmp_FileName;
        }



        /// <summary>
        /// To save sticky note as html file.
        /// </summary>
        /// <param name="p_Params">CreateParams object with details read from XML way</param>
        /// <param name="SavedFilePath">FilePath with which the note is saved</param>
        /// <param name="FileNameChanged">out: to determine whether file name has changed</param>
        /// <param name="f_diskFullInfo">To determine whether to raise a DiskfullThreshold Exception or not</param>
        /// <returns>True: Note saved successfully
        ///          False: Note saving failed</returns>
        internal bool SaveNote(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            bool IsSaved = false;
            SavedFilePath = null;
            FileNameChanged = false;
            StringBuilder objbuild = null;
            byte[] webdata = null;
            FileStream fsstrem = null;
            string tmpfilename = null;
            bool result = false;
            Random objRandom = new Random();
            NoteItem objStickyItem = null;
            // A random number names the temporary HTML file inside TempStorageFolderPath; the
            // finally block deletes it whether or not saving succeeds.
            string HtmlCreated = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + objRandom.Next().ToString() + ".html";
            // Keeps the caller's font size so it can be put back after the table rows are rendered
            // with the enlarged size computed below.
            string FontSize = p_Params.pdfPageDetails.Font_Size;
            try
            {
                // Only the name part is cleaned here; the folder part is used as given, and the
                // whole out path is cleaned by RemoveInvalidCharsFromFilePath at the end.
                tmpfilename = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // Trailing backslashes are trimmed before one is added, so "D:\Out\" and "D:\Out"
                // both give "D:\Out\name.html".
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + tmpfilename + ".html";
                if (!Directory.Exists(p_Params.DestinationFolderPath))
                    Directory.CreateDirectory(p_Params.DestinationFolderPath);
                // The generic item must actually be a NoteItem; any other type makes the cast
                // throw, which the outer catch logs, and the method returns false.
                objStickyItem = (NoteItem)p_Params.objGenericMsgItem;
                objbuild = new StringBuilder();
                // Public properties of the runtime type are listed, so every readable property,
                // including ones from derived types, can become a table row.
                PropertyInfo[] list = objStickyItem.GetType().GetProperties();
                // The header font tag and the title use the unscaled size because the scaling
                // below happens after they are appended; the subject is HTML-encoded so markup in
                // it is shown as text.
                objbuild.Append("<html><font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");
                objbuild.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objStickyItem.Subject) + "</h1>");
                objbuild.Append("<html><font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");
                objbuild.Append("<table border ='1' align ='center'>");
                #region Format the font size to apply in Body of mail
                try
                {
                    // Trace: Font_Size "10" gives Addition 2 and 10 + (10 + 2) = 22; "16" gives
                    // Addition 8 and 16 + (12 + 8) = 36. In effect the size becomes 2 × size + 2
                    // below 15 and 2 × size + 4 from 15 up. A non-numeric size makes
                    // Convert.ToInt32 throw, the empty catch swallows it, and the rows keep the
                    // original size.
                    int FontSizeToAdd = 0;
                    // if the Font Size selected in design is less than 15, we add only 10 point
                    //else add 12 point
                    if (Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) < 15)
                    {
                        int Addition = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                        FontSizeToAdd = (Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (10 + Addition));
                    }
                    else
                    {
                        int Addition = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                        FontSizeToAdd = (Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (12 + Addition));
                    }
                    // The scaled value is written back into the shared page details because
                    // AppendProperty reads the size from p_Params; it is restored after the loop.
                    p_Params.pdfPageDetails.Font_Size = (FontSizeToAdd).ToString();

                }
                catch (Exception)
                { }
                #endregion
                // Each property has its own try, so a failing getter only logs and drops that row
                // instead of stopping the whole note.
                foreach (PropertyInfo info in list)
                {
                    try
                    {
                        string propertyName = info.Name;
                        // Names containing these fragments are left out of the table: identifiers,
                        // raw RTF, ICS paths and attachments, which are written as files
                        // separately.
                        if (!propertyName.Contains("_ID")
                            && !propertyName.Contains("RTF")
                            && !propertyName.Contains("ICSPath")
                            && !propertyName.Contains("Attachments"))
                        {
                            // Reads the value by name through reflection; a null value produces no
                            // row because of the check before AppendProperty.
                            object outString = objStickyItem.GetType().GetProperty(propertyName).GetValue(objStickyItem, null);
                            // RTF is converted only when the plain Body is null and RTFBody is
                            // not; otherwise Body is rendered as encoded plain text.
                            if (propertyName.Equals("Body") && objStickyItem.Body == null && objStickyItem.RTFBody != null)
                            {
                                // RTF Initialization
                                string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)
                                              + "\\unis0000.dat";
                                // The conversion runs only when the license check on the file
                                // beside the executing assembly returns true; if it returns false,
                                // outString stays the null Body and no Body row is written.
                                FileProtectionAsposePDF fileProtection = new FileProtectionAsposePDF();
                                bool success = fileProtection.IsValidAsposeLicense(path);
                                if (success)
                                {
                                    outString = objStickyItem.GetType().GetProperty("RTFBody").GetValue(objStickyItem, null);
                                    // The RTF text is written as ASCII to a temporary .rtf file
                                    // under TempStorageFolderPath so Aspose.Words can load it from
                                    // disk.
                                    byte[] rtfByteData = Encoding.ASCII.GetBytes(objStickyItem.RTFBody);
                                    FileStream fileStreamRTF = new FileStream(p_Params.TempStorageFolderPath + "tempRTF.rtf", FileMode.Create, FileAccess.Write, FileShare.None);

                                    if (rtfByteData != null)
                                    {
                                        fileStreamRTF.Write(rtfByteData, 0, rtfByteData.Length);
                                        fileStreamRTF.Close();
                                        fileStreamRTF = null;
                                    }
                                    #region Aspose.words

                                    // Aspose.Words loads the RTF and, since the target name ends
                                    // in .html, saves it as HTML; that file's text then replaces
                                    // the Body value.
                                    Document doc = new Document(p_Params.TempStorageFolderPath + "tempRTF.rtf");

                                    doc.Save(p_Params.TempStorageFolderPath + "Output.html");
                                    outString = File.ReadAllText(p_Params.TempStorageFolderPath + "Output.html");
                                    #endregion


                                }

                            }
                            // Converted HTML is appended raw, since Body is null in that case, so
                            // its markup renders; every other value, including a non-null Body, is
                            // HTML-encoded first.
                            if (!string.IsNullOrEmpty(propertyName) && outString != null)
                                AppendProperty(propertyName, ref objbuild, propertyName.Equals("Body") && objStickyItem.Body == null ? outString.ToString() : System.Net.WebUtility.HtmlEncode(outString.ToString()), p_Params);
                        }
                    }
                    catch (Exception e)
                    {
                        Message.ObjLogger.Error("StickyNoteToHtml->SaveNote :: " + e.Message);
                        Message.ObjLogger.Error("StackTrace :: " + e.StackTrace);
                    }
                }
                // Restores the caller's font size so the enlarged value does not carry over into
                // later conversions that share the same page details.
                p_Params.pdfPageDetails.Font_Size = FontSize;
                // Append html tag
                objbuild.Append("</table></html>");
                // HtmlContent keeps the full markup on p_Params; the success check further down
                // requires it to be set.
                p_Params.HtmlContent = objbuild.ToString();

                // An existing file is not overwritten: a free "(n)" name is chosen first, then the
                // path is shortened if too long, which may choose yet another free name.
                if (File.Exists(SavedFilePath))
                {
                    SavedFilePath = CreateNewFileIsFileExistAlready(SavedFilePath);
                }
                // The return value only tells whether the path was over the limit; the shortened
                // path itself comes back through SavedFilePath.
                result = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);

                // The markup is written as UTF-8 to the temporary file and flushed, so the copy in
                // CreateHtml sees the full content while this stream is still open;
                // FileShare.ReadWrite allows that read.
                fsstrem = new FileStream(HtmlCreated, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                webdata = Encoding.UTF8.GetBytes(objbuild.ToString());
                fsstrem.Write(webdata, 0, webdata.Length);
                fsstrem.Flush();
                // Creating Html file                    
                bool isWritten = CreateHtml(SavedFilePath, f_diskFullInfo, HtmlCreated);
                fsstrem.Dispose();
                fsstrem = null;
                webdata = null;
                //to remove the invalid chars if present in attachment paths
                //after short file name created
                isWritten &= SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);

                // The out path is cleaned of invalid path characters only after the HTML and
                // attachments have been written using the uncleaned value.
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);

                // With f_diskFullInfo false this loop is skipped, and CreateHtml has already
                // returned false without copying, so the method returns false and no HTML file is
                // written to the destination.
                while (f_diskFullInfo)
                {
                    try
                    {
                        IsSaved = isWritten;
                        break;
                    }
                    catch (Exception e)
                    {
                        Message.ObjLogger.Error("StickyNoteToHtml->SaveNote :: ", e);
                        Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                        if (e.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            IsSaved = false;
                            break;
                        }
                        else
                        {
                            IsSaved = false;
                            break;
                        }
                    }
                }
                // The final result is the combined HTML and attachment outcome, or false when no
                // markup was produced.
                if (p_Params.HtmlContent != null)
                    IsSaved = isWritten;
                else
                    IsSaved = false;

            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->SaveNote :: " + e.Message);
                Message.ObjLogger.Error("StackTrace :: " + e.StackTrace);
            }
            finally
            {
                // The stream is disposed before the delete, so the temporary HTML file can be
                // removed even when an exception left it open.
                if (fsstrem != null) fsstrem.Dispose();
                if (File.Exists(HtmlCreated)) File.Delete(HtmlCreated);
                objStickyItem = null;
                objbuild = null;
                objRandom = null;
            }
            return IsSaved;
        }
        /// <summary>
        /// To set the file path less than 242(255-13) chars in Excceds Long File Path Exception
        /// </summary>
        /// <param name="ShortFolderPath"></param>
        /// <param name="DestinationFilePath"></param>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            // Returns true when the destination exceeds 242 characters; the possibly changed path
            // comes back through DestinationFilePath, which also gets a free "(n)" name when a
            // file already exists there.
            bool status = false;
            string tmpPath = DestinationFilePath;
            string tmpfile = null;
            string tmpExtn = null;
            try
            {
                if (!string.IsNullOrEmpty(tmpPath))
                {
                    //In case is file path is already existing.
                    if (File.Exists(tmpPath))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(tmpPath);
                        tmpPath = DestinationFilePath;
                    }
                    // Splits off the file name and extension at the last backslash and last dot,
                    // so "D:\Out\note.html" gives "note" and ".html". With no dot in the name the
                    // Substring throws, the empty catch keeps the whole name, and the extension
                    // stays null.
                    tmpfile = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    try
                    {
                        tmpfile = tmpfile.Substring(0, tmpfile.LastIndexOf('.'));
                        tmpExtn = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception)
                    { }
                    // The limit is measured on the whole path, extension included.
                    if (DestinationFilePath.Length > 242)
                    {
                        status = true;
                    }
                    if (status)
                    {
                        // Without a ShortFolderPath the file stays in its own folder and only its
                        // name is trimmed.
                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            //also create folder if requested folder not exists
                            if (!Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName))
                            {
                                // The subfolder is created under ShortFolderPath when missing; in
                                // both branches the rename event fires unless a caller cleared
                                // m_isRaiseLongFilePath beforehand.
                                Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo objExportFileInfo = new ExportFileInfo();
                                    objExportFileInfo.OriginalFileName = tmpPath;
                                    objExportFileInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(objExportFileInfo);
                                }
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo objExportFileInfo = new ExportFileInfo();
                                    objExportFileInfo.OriginalFileName = tmpPath;
                                    objExportFileInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(objExportFileInfo);
                                }
                            }

                        }
                        // Trimming works on the path without its extension: the name loses one
                        // character per pass until the path fits in 242 characters or only one
                        // character is left. For example, a 239-character folder plus the
                        // backslash leaves room for two characters of name.
                        tmpPath = ShortFolderPath.TrimEnd('\\') + "\\" + tmpfile;
                        int len = tmpfile.Length;
                        if (tmpPath.Length > 242)
                        {
                            while (tmpPath.Length > 242)
                            {
                                if (len == 1)
                                {
                                    break;
                                }
                                tmpPath = ShortFolderPath.TrimEnd('\\') + "\\" + tmpfile.Substring(0, len - 1);
                                len--;
                            }

                        }
                        else
                        {
                            DestinationFilePath = tmpPath + tmpExtn;
                        }
                        #region Check if Pdf filepath already exists (while writing Msg item to pdf)
                        // The extension is added back after trimming, so the final path can exceed
                        // 242 by the extension's length; if that name is taken, a "(n)" suffix is
                        // added.
                        string chckIfAlreadyExtisted;
                        chckIfAlreadyExtisted = tmpPath + tmpExtn;
                        if (File.Exists(chckIfAlreadyExtisted))
                        {
                            chckIfAlreadyExtisted = CreateNewFileIsFileExistAlready(chckIfAlreadyExtisted);
                            tmpPath = chckIfAlreadyExtisted;
                        }
                        else
                            tmpPath = tmpPath + tmpExtn;
                        #endregion

                    }
                    else
                    {
                        // Paths within the limit come back unchanged, apart from any "(n)" rename
                        // done at the start.
                        tmpPath = DestinationFilePath;
                    }
                }
                DestinationFilePath = tmpPath;
            }
            catch (IOException ex)
            {
                // The low 16 bits of the HRESULT hold the Win32 error code; 39 and 112 are the
                // Win32 disk-full codes. Only these raise eDriveFullInfo, and other IO errors are
                // neither logged nor reported.
                int ErrorCode = Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                // test for disk full.
                if (ErrorCode == 39 || ErrorCode == 112)
                {
                    raiseEvent();
                }
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->GetShortFilePathIfExceedsLongPath :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            // Set back on every exit, so clearing the flag suppresses the rename event for the
            // next call only.
            m_isRaiseLongFilePath = true;
            return status;
        }

        /// <summary>
        /// Creating Html file
        /// </summary>
        /// <param name="SavedFilePath"></param>
        /// <param name="p_diskFullInfo"></param>
        /// <param name="HtmlCreated"></param>
        /// <returns></returns>
        private bool CreateHtml(string SavedFilePath, bool p_diskFullInfo, string HtmlCreated)
        {

            // Copies the temporary HTML to the destination, overwriting any file there; the loop
            // body runs at most once, so there is no retry. When p_diskFullInfo is false nothing
            // is copied and false is returned.
            bool retVal = false;

            while (p_diskFullInfo)
            {

                try
                {
                    File.Copy(HtmlCreated, SavedFilePath, true);
                    retVal = true;
                }
                catch (Exception e)
                {
                    Message.ObjLogger.Error("StickyNoteToHtml->CreateHtml :: ", e);
                    Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                    // Disk-full failures are recognized by matching the exception message and are
                    // reported through eDriveFullInfo; any other failure just returns false.
                    if (e.Message.Contains("There is not enough space on the disk"))
                    {
                        raiseEvent();
                        retVal = false;
                        break;
                    }
                    retVal = false;
                }

                break;
            }

            return retVal;
        }

        /// <summary>
        /// Creates new filepath if the file path is already repeated
        /// </summary>
        /// <param name="p_strFilePath"></param>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            // Appends "(1)", "(2)" and so on to the original base name until no file has that
            // path; "D:\Out\a.html", with a.html and a(1).html present, becomes
            // "D:\Out\a(2).html". The base name is taken once, so suffixes never stack as
            // "a(1)(2)". File.Exists ignores directories, and on any exception the path reached so
            // far is returned.
            string strFileName = string.Empty;
            string strDirPath = string.Empty;
            string strFileExt = string.Empty;
            int count = 1;
            try
            {
                //Get file name without extension
                strFileName = Path.GetFileNameWithoutExtension(p_strFilePath);
                //Get folder path
                strDirPath = Path.GetDirectoryName(p_strFilePath);
                strFileExt = Path.GetExtension(p_strFilePath);
                while (File.Exists(p_strFilePath))
                {
                    p_strFilePath = strDirPath + "\\" + strFileName + "(" + count++ + ")" + strFileExt;
                }
            }
            catch (Exception)
            { }
            return p_strFilePath;
        }

        /// <summary>
        /// To append the key value pair to the string builder
        /// </summary>
        /// <param name="p_PropertyName">String property name</param>
        /// <param name="p_objbuild">StringBuilder value where value should be appended</param>
        /// <param name="p_item">String to append</param>
        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item, CreateParams p_Params)
        {
            // Adds one table row: the property name in the first cell and the value in the second,
            // both styled with the size in px, the color and the family from the page details.
            // p_item is inserted as given, so callers must encode it; SaveNote passes raw HTML
            // only for converted RTF.
            p_objbuild.Append("<tr><td style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";vertical-align:top;'>" + p_PropertyName + ":</b> </td>");
            p_objbuild.Append("<td><span style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";word-wrap;' >" + p_item + " </span></td>");

            p_objbuild.Append("</tr>");
        }

        /// <summary>
        /// Save all attachments to destination folder
        /// </summary>
        /// <param name="p_Params"></param>
        /// <param name="SavedFilePath">Note saved file path</param>
        /// <param name="p_diskFullInfo">To determine whether to raise a DiskfullThreshold Exception or not</param>
        /// <returns></returns>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            // Starts true, so a note without attachments, or a call with p_diskFullInfo false,
            // reports success; the loop body runs at most once.
            bool result = true;
            string AttachmentPath = null;
            FileStream fsstrem = null;
            bool IsPathExceeds = false;
            try
            {
                while (p_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            // Cleared so the shortener does not raise onExportFileNameChanged for
                            // attachment paths; it is cleared again before each attachment because
                            // every shortener call resets it.
                            m_isRaiseLongFilePath = false;
                            //To set the Attachment folder name(if File name has long file path set CreateParams.LongFolderPath else set DestinationFilePath
                            AttachmentPath = p_Params.DestinationFolderPath.TrimEnd('\\');
                            // Attachments go in a folder named after the note next to its HTML
                            // file, such as "D:\Out\Minutes" for "D:\Out\Minutes.html"; the folder
                            // path goes through the same shortening and cleaning as file paths.
                            AttachmentPath = AttachmentPath + "\\" + p_Params.DestinationFileNameWithoutExtension;
                            IsPathExceeds = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref AttachmentPath);
                            AttachmentPath = RemoveInvalidCharsFromFilePath(AttachmentPath);

                            try
                            {
                                // Disk-full errors while creating the folder raise eDriveFullInfo,
                                // and any error here is only logged; if the folder is missing, the
                                // file writes below throw and end the loop.
                                if (!Directory.Exists(AttachmentPath)) Directory.CreateDirectory(AttachmentPath);
                            }
                            catch (IOException ex)
                            {
                                int ErrorCode = Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                                // test for disk full.
                                if (ErrorCode == 39 || ErrorCode == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (Exception e)
                            {
                                Message.ObjLogger.Error("StickyNoteToHtml->SaveAllAttachmentsToDestFolder :: ", e);
                                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                            }
                            string path = null;
                            foreach (Attachment attachment in p_Params.objGenericMsgItem.Attachments)
                            {
                                m_isRaiseLongFilePath = false;
                                path = null;
                                // Only the last segment after a backslash or slash is kept, so
                                // directory parts in the stored name are dropped; "." and ".."
                                // become "_". When the file name has no extension, the
                                // attachment's Extension is appended.
                                string str = Path.GetExtension(attachment.FileName);
                                string attName = attachment.FileName?.Substring(attachment.FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                                if (attName == "." || attName == "..") attName = "_";
                                if (!string.IsNullOrEmpty(str))
                                    path = AttachmentPath + "\\" + attName;
                                else
                                    path = AttachmentPath + "\\" + attName + attachment.Extension;

                                path = RemoveInvalidCharsFromFilePath(path);
                                // Each attachment path gets its own long-path handling and "(n)"
                                // renaming, so two attachments with the same name are both kept.
                                IsPathExceeds = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref path);
                                #region Separate Handling Of Embedded Message
                                // Embedded items whose runtime type is the Mail class are
                                // converted rather than written as bytes: an empty or ".eml"
                                // Extension gives EML, ".msg" gives MSG, and any other extension
                                // writes nothing.
                                if (attachment.IsEmbeded && attachment.EmbeddedMessage.GetType().ToString() == "TORTEZA.DalvoNix.Mail")
                                {
                                    MailManipulator objMailManipulator = new MailManipulator();
                                    if (string.IsNullOrEmpty(attachment.Extension) || attachment.Extension.ToLower() == ".eml")
                                    {
                                        Mail objMail = (Mail)attachment.EmbeddedMessage;
                                        objMailManipulator.convertEmailItemToEml(ref objMail, path, path);
                                    }
                                    else if (string.IsNullOrEmpty(attachment.Extension) || attachment.Extension.ToLower() == ".msg")
                                    {
                                        Mail objMail = (Mail)attachment.EmbeddedMessage;
                                        objMailManipulator.convertEmailItemToMsg(ref objMail, path, path);
                                    }
                                }
                                else
                                {
                                    // Other attachments are written from their raw bytes; a null
                                    // AsArray leaves an empty file at that path.
                                    using (fsstrem = new FileStream(path,
                                                     FileMode.Create,
                                                     FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        if (attachment.AsArray != null)
                                            fsstrem.Write(attachment.AsArray, 0, attachment.AsArray.Length);
                                    }
                                }
                                #endregion
                            }
                        }
                        break;
                    }
                    catch (Exception e)
                    {
                        // Any exception ends the whole loop, so the remaining attachments are not
                        // written and the result becomes false; the message match decides whether
                        // eDriveFullInfo is also raised.
                        Message.ObjLogger.Error("StickyNoteToHtml->SaveAllAttachmentsToDestFolder :: ", e);
                        Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                        if (e.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            result = false;
                        }
                        else
                        {
                            result = false;
                        }
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                result = false;
                Message.ObjLogger.Error("StickyNoteToHtml->SaveAllAttachmentsToDestFolder :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            finally
            {
                if (fsstrem != null)
                {
                    fsstrem.Dispose();
                    fsstrem = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Remove InvalidChars file path
        /// </summary>
        /// <param name="p_strFilePath"></param>
        /// <returns></returns>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            // Everything before the first backslash, normally a drive such as "C:", is kept
            // unchanged so its colon survives; in the rest, invalid path characters and * " ? / >
            // < : become underscores, so "C:\Notes\a:b?.html" becomes "C:\Notes\a_b_.html".
            // Backslashes stay, preserving folder structure. A path with no backslash makes
            // Substring throw; the error is logged and, since both parts stay null, an empty
            // string is returned.
            string DriveName = null;
            string PathAfterDrive = null;
            try
            {
                //To Get the drive name
                DriveName = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\"));
                //Get the remaining path after the drive name
                PathAfterDrive = p_strFilePath.Substring(p_strFilePath.IndexOf("\\"));
                char[] invalidFileNameChars = Path.GetInvalidPathChars();
                foreach (char invalidfilechar in invalidFileNameChars)
                {
                    PathAfterDrive = PathAfterDrive.Replace(invalidfilechar, '_');
                }
                PathAfterDrive = PathAfterDrive.Replace("*", "_");
                PathAfterDrive = PathAfterDrive.Replace("\"", "_");
                PathAfterDrive = PathAfterDrive.Replace("?", "_");
                PathAfterDrive = PathAfterDrive.Replace("/", "_");
                PathAfterDrive = PathAfterDrive.Replace(">", "_");
                PathAfterDrive = PathAfterDrive.Replace("<", "_");
                PathAfterDrive = PathAfterDrive.Replace(":", "_");
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("StickyNoteToHtml->RemoveInvalidCharsFromFilePath :: " + e.Message);
                Message.ObjLogger.Error("StackTrace ::" + e.StackTrace);
            }

            return DriveName + PathAfterDrive;
        }
        #endregion
    }
}
