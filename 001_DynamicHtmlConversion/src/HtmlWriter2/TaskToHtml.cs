/*
 * Turns a task item into an HTML file with its attachments, reporting disk-full and long-path
 * relocations through events. SaveTask drives the work: it reflects over the task's properties to
 * build an HTML table, writes it to a randomly named temp file, and copies that file to a
 * destination path. The destination path has had invalid characters replaced, gets a "(n)" suffix
 * on collision and is shortened when over 242 characters. Attachments then go into a folder named
 * after the destination file, using the same path helpers. The m_isRaiseLongFilePath flag is
 * shared between these steps so that only the main file's relocation raises
 * onExportFileNameChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TORTEZA.Parsers.XmlParser;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;
using log4net;
using log4net.Config;
using TORTEZA.MessagingHelper;
using System.Reflection;
using TORTEZA.SysMessagingHelper;
using System.Text.RegularExpressions;
using HtmlWriter;
namespace HtmlWriter2
{
    class TaskToHtml
    {
        #region Delegate
        /// <summary>
        /// Signature for eDriveFullInfo, raised with no arguments when a write or directory
        /// creation fails because the disk is full.
        /// </summary>
        public delegate void ExportDriveFullInfo();
        /// <summary>
        /// Raised when a file is moved to another folder because its path is too long.
        /// </summary>
        /// <param name="p_exportFileNameChangedInfo"></param>
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);
        #endregion
        #region Variables
        Boolean m_diskFullInfo;

        /// <summary>
        /// When true, GetShortFilePathIfExceedsLongPath raises onExportFileNameChanged on
        /// relocating a path; it resets this to true on every return, and
        /// SaveAllAttachmentsToDestFolder clears it before each call so attachment paths are
        /// shortened silently.
        /// </summary>
        Boolean m_isRaiseLongFilePath;

        #endregion

        #region Events declaration

        public event ExportDriveFullInfo eDriveFullInfo;
        public event ExportFileNameChanged onExportFileNameChanged;
        #endregion
        /// <summary>
        /// Set while the property loop in SaveTask meets a ReminderSet value of true, and reset at
        /// the start of every SaveTask; it decides whether ReminderTime is written.
        /// </summary>
        bool m_bIsReminderSet;
        public TaskToHtml()
        {
            m_diskFullInfo = true;
            m_isRaiseLongFilePath = true;
            m_bIsReminderSet = false;
            // Loads log4net settings from the application configuration so that Message.ObjLogger
            // output goes to the configured appenders.
            log4net.Config.XmlConfigurator.Configure();
        }
        private void objMethods_eDriveFullInfo()
        {
            try
            {
                // Handler exceptions are caught and logged here, so a failing subscriber never
                // aborts the export.
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Raised while writing items, if the disk is full while a file is being created
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                // Called from the disk-full paths of CreateHtml, GetShortFilePathIfExceedsLongPath
                // and SaveAllAttachmentsToDestFolder; subscriber exceptions are logged and
                // swallowed.
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->raiseEvent :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars reports with '_', including
        /// path separators, so "a/b:c" becomes "a_b_c" on Windows; used only on the bare file name,
        /// never on a whole path.
        /// </summary>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string res = filename;
            try
            {
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    res = res.Replace(c, '_');
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return res;
        }


        #region Public Methods

        /// <summary>
        /// Save As Html Task
        /// </summary>
        /// <param name="p_Params"></param>
        /// <param name="SavedFilePath">Output,path of the converted HTML task file.</param>
        /// <param name="FileNameChanged"></param>
        /// <param name="f_diskFullInfo">
        /// is space available on the system</param>
        /// <returns>true or false;
        /// true, if CONVERT TO HTML file successfully</returns>
        internal bool SaveTask(CreateParams p_Params, out string SavedFilePath, out Boolean FileNameChanged, Boolean f_diskFullInfo)
        {
            // Returns true only when the HTML copy to SavedFilePath and every attachment write
            // succeed; any exception before that leaves it false.
            bool success = false;
            SavedFilePath = null;
            FileNameChanged = false;
            StringBuilder sb = null;
            byte[] convert = null;
            FileStream fs = null;
            bool b_pathShortened = false;
            string sValidFilename = null;
            var rand = new Random();
            m_bIsReminderSet = false;
            // The HTML is first written to this randomly named temp file and then copied to the
            // destination; the finally block deletes it whatever the outcome.
            string HtmlCreated = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar.ToString() + rand.Next().ToString() + ".html";
            // Kept so the caller's Font_Size can be restored after the table cells have been built
            // with the enlarged size computed below.
            string fontSize = p_Params.pdfPageDetails.Font_Size;
            try
            {
                sValidFilename = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // The path is built from the sanitised name with a literal backslash, so a
                // trailing backslash on the folder is trimmed first to avoid a doubled separator.
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + sValidFilename + ".html";
                // Check if directory exists if not.. CREATE NEW
                if (!System.IO.Directory.Exists(p_Params.DestinationFolderPath))
                    System.IO.Directory.CreateDirectory(p_Params.DestinationFolderPath);
                // A non-task item makes this cast throw, which the outer catch logs, so SaveTask
                // returns false without writing anything.
                TaskItem taskitem = (TaskItem)p_Params.objGenericMsgItem;
                sb = new StringBuilder();
                PropertyInfo[] Propertys = taskitem.GetType().GetProperties();

                // Opens the document with the page font and puts the HTML-encoded subject as a
                // centred heading above the property table.
                sb.Append("<html><font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");
                sb.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(taskitem.Subject) + "</h1>");

                sb.Append("<html><font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");
                sb.Append("<table border ='1' align ='center'>");

                try
                {
                    // Enlarges the font for the table cells: below 15 the new size is 2F+2 (10
                    // becomes 22), otherwise 2F+3 (16 becomes 35). A non-numeric Font_Size throws
                    // in Convert.ToInt32, the empty catch swallows it, and the size is left
                    // unchanged.
                    int addFontSizeTo = 0;
                    if (Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) < 15)
                    {
                        int LowfontSizeDif = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                        addFontSizeTo = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (10 + LowfontSizeDif);
                    }
                    else
                    {
                        int fontSizeDif = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                        addFontSizeTo = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (11 + fontSizeDif);
                    }
                    p_Params.pdfPageDetails.Font_Size = addFontSizeTo.ToString();
                }
                catch (Exception)
                {
                }
                foreach (PropertyInfo propertyInfo in Propertys)
                {
                    // Each property is wrapped on its own, so a failure on one property is logged
                    // and the loop goes on with the next.
                    try
                    {
                        string propertyName = propertyInfo.Name;
                        // Skips identifier, RTF, ICS path and attachment properties; names are
                        // matched by substring, so any property whose name merely contains one of
                        // these parts is skipped too.
                        if (!propertyName.Contains("_ID") && !propertyName.Contains("RTF") && !propertyName.Contains("ICSPath") && !propertyName.Contains("Attachments"))
                        {
                            object propValue = taskitem.GetType().GetProperty(propertyName).GetValue(taskitem, null);
                            if (propertyName.Equals("Body"))
                            {
                                // A plain-text body takes priority; the RTF body is converted only
                                // when Body is null and RTFBody is present, and only if the
                                // license check on unis0000.dat beside the assembly passes.
                                if (taskitem.Body == null)
                                {
                                    if (taskitem.RTFBody != null)
                                    {
                                        string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\unis0000.dat";
                                        FileProtectionAsposePDF obj = new FileProtectionAsposePDF();
                                        bool IsInstance = obj.IsValidAsposeLicense(path);
                                        if (IsInstance)
                                        {
                                            propValue = taskitem.GetType().GetProperty("RTFBody").GetValue(taskitem, null);
                                            byte[] result = Encoding.ASCII.GetBytes(taskitem.RTFBody);
                                            FileStream oFileStream = new FileStream(p_Params.TempStorageFolderPath + "tempRTF.rtf", FileMode.Create, FileAccess.Write, FileShare.None);

                                            if (result != null)
                                            {
                                                oFileStream.Write(result, 0, result.Length);
                                                oFileStream.Close();
                                                oFileStream = null;
                                            }

                                            // Aspose.Words loads the RTF and saves it as HTML, and
                                            // HTMLToText then reduces that HTML to plain text for
                                            // the Body cell.
                                            var doc = new Aspose.Words.Document(p_Params.TempStorageFolderPath + "tempRTF.rtf");
                                            doc.Save(p_Params.TempStorageFolderPath + "Output.html");
                                            propValue = File.ReadAllText(p_Params.TempStorageFolderPath + "Output.html");
                                            propValue = HTMLToText(propValue.ToString());
                                        }
                                    }
                                }
                            }

                            // A property whose string form matches this default-date text is
                            // treated as unset and gets no table row.
                            if (propValue.ToString() == "01-01-0001 12:00:00 AM")
                            {
                                propValue = null;
                            }

                            // Boolean.Parse only runs for ReminderSet because of short-circuit
                            // evaluation; the flag it sets gates the ReminderTime row below.
                            if (propertyName == "ReminderSet" && Boolean.Parse(propValue.ToString()))
                            {
                                m_bIsReminderSet = true;
                            }
                            if (!string.IsNullOrEmpty(propertyName) && propValue != null)
                                if (propertyName == "ReminderTime")
                                {
                                    if (m_bIsReminderSet)
                                        AppendProperty(propertyName, ref sb, propValue.ToString(), p_Params);
                                }
                                else
                                {
                                    AppendProperty(propertyName, ref sb, propValue.ToString(), p_Params);
                                }
                        }
                    }
                    catch (Exception pEx)
                    {
                        Message.ObjLogger.Error("TaskToHtml->SaveTask :: " + pEx.Message);
                        Message.ObjLogger.Error("StackTrace :: " + pEx.StackTrace);
                    }
                }
                p_Params.pdfPageDetails.Font_Size = fontSize;
                sb.Append("</table></html>");
                // Stored on the params so callers can reuse the markup; the null check near the
                // end also depends on it.
                p_Params.HtmlContent = sb.ToString();
                //Check If File Exist Already. If it does add Sequence Numbers to Existing File Names
                if (File.Exists(SavedFilePath))
                {
                    // Avoids overwriting: an existing "Task.html" turns into "Task(1).html", or
                    // the next free number.
                    SavedFilePath = CreateNewFileIsFileExistAlready(SavedFilePath);
                }
                // May move the file into a short folder and trim its name; the returned flag is
                // not used further here.
                b_pathShortened = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                // The stream is opened with FileShare.ReadWrite and flushed before CreateHtml, so
                // File.Copy can read the finished bytes while this handle is still open.
                fs = new FileStream(HtmlCreated, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                convert = Encoding.UTF8.GetBytes(sb.ToString());
                fs.Write(convert, 0, convert.Length);
                fs.Flush();
                // Copies the temp file to the final path; with f_diskFullInfo false no copy is
                // attempted and this is false.
                bool isWritten = CreateHtml(SavedFilePath, f_diskFullInfo, HtmlCreated);
                fs.Dispose();
                fs = null;
                convert = null;

                // Attachments go into a sibling folder named after the destination name; their
                // outcome is ANDed in, so a failed attachment makes SaveTask return false.
                isWritten &= SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);

                // Replaces invalid characters after the first backslash in the reported path, once
                // the writes to that path are done.
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);

                if (p_Params.HtmlContent != null)
                    success = isWritten;
                else
                    success = false;
            }
            catch (System.Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->SaveTask :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            finally
            {
                if (fs != null) fs.Dispose();
                if (File.Exists(HtmlCreated)) File.Delete(HtmlCreated);
                sb = null;
                rand = null;
            }
            return success;
        }

        /// <summary>
        /// Collapses all whitespace to single spaces, drops head and script blocks, turns common
        /// entities into characters, starts a new line before each "&lt;br" and "&lt;p " tag, then
        /// strips every tag. For example, "&lt;br&gt;a&amp;amp;b" becomes "\na&amp;b".
        /// </summary>
        public string HTMLToText(string HTMLCode)
        {
            // Remove new lines since they are not visible in HTML
            HTMLCode = HTMLCode.Replace("\n", " ");

            // Remove tab spaces
            HTMLCode = HTMLCode.Replace("\t", " ");

            // Remove multiple white spaces from HTML
            HTMLCode = Regex.Replace(HTMLCode, "\\s+", " ");

            // Remove HEAD tag
            HTMLCode = Regex.Replace(HTMLCode, "<head.*?</head>", ""
                                , RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // Remove any JavaScript
            HTMLCode = Regex.Replace(HTMLCode, "<script.*?</script>", ""
              , RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // Replace special characters like &, <, >, ", etc.
            StringBuilder sbHTML = new StringBuilder(HTMLCode);
            // Note: There are many more special characters, these are just
            // most common. You can add new characters in this arrays if needed
            string[] OldWords = {"&nbsp;", "&amp;", "&quot;", "&lt;", 
               "&gt;", "&reg;", "&copy;", "&bull;", "&trade;","&#39;"};
            string[] NewWords = { " ", "&", "\"", "<", ">", "Â®", "Â©", "â€¢", "â„¢", "'" };
            for (int i = 0; i < OldWords.Length; i++)
            {
                sbHTML.Replace(OldWords[i], NewWords[i]);
            }

            // Check if there are line breaks (<br>) or paragraph (<p>)
            sbHTML.Replace("<br>", "\n<br>");
            sbHTML.Replace("<br ", "\n<br ");
            sbHTML.Replace("<p ", "\n<p ");

            // Finally, remove all HTML tags and return plain text
            return Regex.Replace(
              sbHTML.ToString(), "<[^>]*>", "");
        }

        /// <summary>
        /// The while loop runs at most once and only serves as a breakable block; when
        /// p_diskFullInfo is false nothing is copied and false is returned.
        /// </summary>
        private bool CreateHtml(String SavedFilePath, bool p_diskFullInfo, string HtmlCreated)
        {
            bool success = false;

            while (p_diskFullInfo)
            {
                try
                {
                    // Overwrite is true because the caller has already picked a free name; any
                    // leftover file at that path is replaced.
                    File.Copy(HtmlCreated, SavedFilePath, true);
                    success = true;
                }
                catch (System.Exception ex)
                {
                    Message.ObjLogger.Error("TaskToHtml->CreateHtml :: ", ex);
                    Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                    // Disk-full is detected by the exception message text; it raises
                    // eDriveFullInfo, while other failures are only logged.
                    if (ex.Message.Contains("There is not enough space on the disk"))
                    {
                        raiseEvent();
                        success = false;
                        break;
                    }
                    success = false;
                }
                break;
            }
            return success;
        }

        /// <summary>
        /// To Change The FilePath if it Exceeeds 242 Characters
        /// </summary>
        /// <param name="ShortFolderPath"></param>
        /// <param name="DestinationFilePath">Suggested file path.</param>
        /// <returns>true,If filepath shortened
        /// false, if file name not shortened</returns>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            // Returned flag: true when the incoming path, after any "(n)" renaming, was longer
            // than 242 characters.
            bool ShortenedFilePath = false;
            string actualFilePath = DestinationFilePath;
            string shortfilePath;
            string File_extension = null;
            try
            {
                if (!String.IsNullOrEmpty(actualFilePath))
                {
                    //Check If File Exist Already. If it does add Sequence Numbers to Existing File Names
                    if (File.Exists(actualFilePath))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(actualFilePath);
                        actualFilePath = DestinationFilePath;
                    }
                    // Splits off the last path segment. With no '.' in it, Substring(0, -1) throws
                    // and the empty catch keeps the full name with a null extension, which then
                    // concatenates as nothing.
                    shortfilePath = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    try
                    {
                        shortfilePath = shortfilePath.Substring(0, shortfilePath.LastIndexOf('.'));
                        File_extension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (System.Exception) { }
                    if (DestinationFilePath.Length > 242)
                    {
                        ShortenedFilePath = true; // Long path                        
                    }
                    if (ShortenedFilePath) // Long path, Shorten to 242 chars
                    {
                        // With no short folder configured, the name is trimmed in place inside its
                        // own directory; otherwise the file moves into the
                        // Message.IssueFileFolderName subfolder of the short folder, which is
                        // created on first use.
                        if (String.IsNullOrEmpty(ShortFolderPath))
                        {
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            if (!Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName))
                            {
                                Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                {
                                    // Tells subscribers the original path and the new folder only
                                    // while m_isRaiseLongFilePath is set, which
                                    // SaveAllAttachmentsToDestFolder clears for attachments.
                                    if (m_isRaiseLongFilePath)
                                    {
                                        ExportFileInfo exfi = new ExportFileInfo();
                                        exfi.OriginalFileName = actualFilePath;
                                        exfi.ChangedFileName = ShortFolderPath;
                                        if (onExportFileNameChanged != null)
                                            onExportFileNameChanged(exfi);
                                    }
                                }
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                {
                                    if (m_isRaiseLongFilePath)
                                    {
                                        ExportFileInfo exfi = new ExportFileInfo();
                                        exfi.OriginalFileName = actualFilePath;
                                        exfi.ChangedFileName = ShortFolderPath;
                                        if (onExportFileNameChanged != null)
                                            onExportFileNameChanged(exfi);
                                    }
                                }
                            }
                        }
                        // The 242 limit is checked on folder plus name without the extension,
                        // which is appended afterwards.
                        actualFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + shortfilePath;
                        int nameLength = shortfilePath.Length;
                        if (actualFilePath.Length > 242)
                        {
                            // Drops one trailing character per pass. With a 240-character folder
                            // and the name "report", lengths go 247, 246 … 242 and the name ends
                            // up as "r"; a one-character name stops the loop even if the path is
                            // still too long.
                            while (actualFilePath.Length > 242)
                            {
                                if (nameLength == 1)
                                {
                                    break;
                                }
                                actualFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + shortfilePath.Substring(0, nameLength - 1);
                                nameLength -= 1;
                            }
                        }
                        else
                        {
                            DestinationFilePath = actualFilePath + File_extension;
                        }
                        string strPath = actualFilePath + File_extension;
                        // The shortened name may clash with an earlier file in the same short
                        // folder, so a "(n)" suffix is added again here.
                        if (File.Exists(strPath))
                        {
                            strPath = CreateNewFileIsFileExistAlready(strPath);
                            actualFilePath = strPath;
                        }
                        else
                            actualFilePath = actualFilePath + File_extension;
                    }
                    else
                    {
                        actualFilePath = DestinationFilePath;
                    }
                    // Only at this point does the caller's ref variable receive the final path; an
                    // exception earlier leaves it at its last assigned value.
                    DestinationFilePath = actualFilePath;

                }
            }
            // Disk full info
            catch (IOException ex)
            {
                // The low 16 bits of the HRESULT give the Win32 error code; 39 and 112 are the
                // Windows disk-full codes, which raise eDriveFullInfo without logging.
                int iError = System.Runtime.InteropServices.Marshal.GetHRForException(ex) & 0xFFFF;
                if (iError == 39 || iError == 112)
                {
                    raiseEvent();
                }
            }
            catch (System.Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->GetShortFilePathIfExceedsLongPath :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            // Reset on every return, so a cleared flag only affects a single call.
            m_isRaiseLongFilePath = true;
            return ShortenedFilePath;
        }

        /// <summary>
        /// To Change the File Path If the File Already Exist
        /// </summary>
        /// <param name="p_strFilePath">Suggested file name</param>
        /// <returns>New file name.</returns>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            string StrFileFath = string.Empty;
            string strFilename = string.Empty;
            string StrFileExtension = string.Empty;
            // Suffixes are always built from the original name, so candidates are "Task(1).html",
            // "Task(2).html" and so on, never nested ones like "Task(1)(2)".
            int i = 1;
            try
            {
                strFilename = Path.GetFileNameWithoutExtension(p_strFilePath);
                StrFileFath = Path.GetDirectoryName(p_strFilePath);
                StrFileExtension = Path.GetExtension(p_strFilePath);
                // Loops until a path is found that does not exist; any exception is swallowed and
                // the last candidate built is returned.
                while (File.Exists(p_strFilePath))
                {
                    p_strFilePath = StrFileFath + @"\" + strFilename + "(" + i++.ToString() + ")" + StrFileExtension;
                }
            }
            catch (System.Exception)
            {
            }
            return p_strFilePath;
        }

        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item, CreateParams p_Params)
        {
            // The name cell is not HTML-encoded, while the value cell is. The size is given in px
            // from Font_Size, which during SaveTask holds the enlarged value.
            p_objbuild.Append("<tr><td style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";vertical-align:top;'>" + p_PropertyName + ":</b> </td>");
            p_objbuild.Append("<td><span style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";word-wrap;' >" + System.Net.WebUtility.HtmlEncode(p_item) + " </span></td>");
            p_objbuild.Append("</tr>");
        }

        // Try to Save All attachments into destination folder.
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, String SavedFilePath, bool p_diskFullInfo)
        {
            // Starts true, so an item with no attachments, or a call with p_diskFullInfo false
            // that skips the loop, counts as success.
            bool success = true;
            FileStream fs = null;
            bool b_pathShortened = false;
            //To build a path which will be used to store Attachment
            string FolderPath = null;
            try
            {
                // if attachments exists and checked write them as well
                while (p_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            // Stops attachment-folder relocation from raising
                            // onExportFileNameChanged; GetShortFilePathIfExceedsLongPath sets the
                            // flag back to true on return, so it is cleared again before each
                            // attachment.
                            m_isRaiseLongFilePath = false;
                            FolderPath = p_Params.DestinationFolderPath.TrimEnd('\\');
                            // The folder is named after the unsanitised destination name;
                            // RemoveInvalidCharsFromFilePath below then replaces invalid path
                            // characters in it.
                            FolderPath = FolderPath + "\\" + p_Params.DestinationFileNameWithoutExtension;
                            b_pathShortened = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref FolderPath);
                            FolderPath = RemoveInvalidCharsFromFilePath(FolderPath);
                            try
                            {
                                // Directory failures are handled here so the attachment loop still
                                // runs; a disk-full error code raises eDriveFullInfo, and any
                                // other error is logged.
                                if (!System.IO.Directory.Exists(FolderPath))
                                    System.IO.Directory.CreateDirectory(FolderPath);
                            }
                            catch (IOException ex)
                            {
                                int iError = System.Runtime.InteropServices.Marshal.GetHRForException(ex) & 0xFFFF;
                                if (iError == 39 || iError == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (System.Exception ex)
                            {
                                Message.ObjLogger.Error("TaskToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                            }

                            //Save Attachment Files
                            string attachmentfileName = null;
                            foreach (Attachment attachment in p_Params.objGenericMsgItem.Attachments)
                            {
                                m_isRaiseLongFilePath = false;
                                attachmentfileName = null;

                                string attachExt = Path.GetExtension(attachment.FileName);
                                try
                                {
                                    // An embedded item's runtime type chooses the extension used
                                    // for attachments whose file name has none: contacts get .Vcf,
                                    // appointments get .ics, and journal, task and note items get
                                    // .eml.
                                    if (attachment.EmbeddedMessage != null)
                                    {
                                        string eMailType = attachment.EmbeddedMessage.GetType().ToString().ToLower();
                                        if (eMailType.Equals("torteza.dalvonix.contactitem")) attachment.Extension = ".Vcf";
                                        else if (eMailType.Equals("torteza.dalvonix.appointmentitem")) attachment.Extension = ".ics";
                                        else if (eMailType.Equals("torteza.dalvonix.journalitem")) attachment.Extension = ".eml";
                                        else if (eMailType.Equals("torteza.dalvonix.taskitem")) attachment.Extension = ".eml";
                                        else if (eMailType.Equals("torteza.dalvonix.noteitem")) attachment.Extension = ".eml";
                                    }
                                }
                                catch { }

                                // Keeps only the part after the last '\' or '/', and a bare "." or
                                // ".." becomes "_", so a crafted attachment name cannot point
                                // outside FolderPath.
                                string attName = attachment.FileName?.Substring(attachment.FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                                if (attName == "." || attName == "..") attName = "_";
                                // An extension already in the file name is kept; otherwise the
                                // extension chosen above is appended.
                                if (!(String.IsNullOrEmpty(attachExt)))
                                    attachmentfileName =  FolderPath + "\\" + attName;
                                else
                                    attachmentfileName =  FolderPath + "\\" + attName + attachment.Extension;

                                attachmentfileName = RemoveInvalidCharsFromFilePath(attachmentfileName);
                                b_pathShortened = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref attachmentfileName);

                                // Embedded mail is written with MailManipulator as .eml, or as
                                // .msg when that extension is set; any other embedded mail
                                // extension writes no file. Every other attachment has its raw
                                // bytes written.
                                if (attachment.IsEmbeded && attachment.EmbeddedMessage.GetType().ToString() =="TORTEZA.DalvoNix.Mail" )
                                {
                                    MailManipulator objMail = new MailManipulator();
                                    if (String.IsNullOrEmpty(attachment.Extension) || attachment.Extension.ToLower() == ".eml")
                                    {
                                        Mail eml =  (Mail)attachment.EmbeddedMessage;
                                        objMail.convertEmailItemToEml(ref eml, attachmentfileName, attachmentfileName);
                                    }
                                    else if (String.IsNullOrEmpty(attachment.Extension) || attachment.Extension.ToLower() == ".msg")
                                    {
                                        Mail msg = (Mail)attachment.EmbeddedMessage;
                                        objMail.convertEmailItemToMsg(ref msg, attachmentfileName, attachmentfileName);
                                    }
                                }
                                else
                                {
                                    using (fs = new FileStream(attachmentfileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        if (attachment.AsArray != null)
                                            fs.Write(attachment.AsArray, 0, attachment.AsArray.Length);
                                    }
                                }
                            }
                        }
                        success = true;
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        Message.ObjLogger.Error("TaskToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        // As in CreateHtml, disk-full is recognised from the message text; either
                        // way the failure ends the loop and returns false.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            success = false;
                            break;
                        }
                        success = false;
                        break;
                    }

                }
            }
            catch (System.Exception ex)
            {
                success = false;
                Message.ObjLogger.Error("TaskToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                    fs = null;
                }
            }

            return success;
        }

        // Replaces invalid characters in the part of the path after its first separator
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {

            string strFilePath = p_strFilePath;
            string strfilename = null; string strFrontpath = null;
            try
            {
                // A path without any backslash makes Substring throw; the error is logged, both
                // parts stay null, and the concatenated result is empty.
                strFrontpath = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                strfilename = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));
                foreach (char pathChar in System.IO.Path.GetInvalidPathChars())
                {
                    strfilename = strfilename.Replace(pathChar, '_');
                }
                // Path.GetInvalidPathChars does not cover these wildcard and reserved characters,
                // so they are replaced explicitly; '/' becomes '_' rather than acting as a
                // separator.
                strfilename = strfilename.Replace("*", "_");
                strfilename = strfilename.Replace("\"", "_");
                strfilename = strfilename.Replace("?", "_");
                strfilename = strfilename.Replace("/", "_");
                strfilename = strfilename.Replace(">", "_");
                strfilename = strfilename.Replace("<", "_");
                strfilename = strfilename.Replace(":", "_");
            }
            catch (System.Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->RemoveInvalidCharsFromFilePath :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + ex.StackTrace);
            }
            return strFrontpath+strfilename;
        }
        #endregion
    }
}
