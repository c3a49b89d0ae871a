/*
 * Turns a journal item into an HTML file holding a two-column table of its properties, and writes
 * the item's attachments into a folder beside it. SaveJournal drives the flow. It reads the item's
 * properties by reflection, and when Body is null it converts the RTF body to plain text through
 * Aspose.Words. AppendProperty builds each row, the markup goes to a randomly named temp file, and
 * CreateHtml copies that file to the destination. Destination paths are renamed on collision and
 * shortened when too long before use. The m_isRaiseLongFilePath flag is shared:
 * SaveAllAttachmentsToDestFolder clears it before each shortening call, and
 * GetShortFilePathIfExceedsLongPath resets it afterwards. Disk-full errors raise eDriveFullInfo.
 */
using TORTEZA.MessagingHelper;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Words;

namespace HtmlWriter2
{
    internal class JournalToHtml
    {
        private bool m_diskFullInfo;
        /// <summary>
        /// Controls whether GetShortFilePathIfExceedsLongPath raises onExportFileNameChanged when
        /// it moves a file into the short folder. That method sets it back to true at the end of
        /// every call, so the suppression lasts for only one call.
        /// </summary>
        private bool m_isRaiseLongFilePath;

        #region Events
        /// <summary>
        /// Raised through raiseEvent when a write or folder creation fails because the disk is
        /// full, so the caller can react, for example by prompting for space.
        /// </summary>
        public delegate void ExportDriveFullInfo();
        public event ExportDriveFullInfo eDriveFullInfo;

        /// <summary>
        /// Resolved against the folder of the executing assembly and checked before the RTF body is
        /// converted; if the check fails, a null Body produces no row.
        /// </summary>
        private const string BodyRtfConverterLicenseFileName = "unis0000.dat";

        /// <summary>
        /// Raised with the original path and the replacement folder when an over-long path is
        /// redirected into the short folder.
        /// </summary>
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);

        public event ExportFileNameChanged onExportFileNameChanged;
        #endregion

        /// <summary>
        /// Both flags start true. The log4net configuration is loaded here because every method
        /// below logs its errors through Message.ObjLogger.
        /// </summary>
        public JournalToHtml()
        {
            m_diskFullInfo = true;
            m_isRaiseLongFilePath = true;
            //* 
            //* Set the configuration for logger
            //* 
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Invokes eDriveFullInfo when it has subscribers and logs any exception the handlers throw
        /// instead of passing it on.
        /// </summary>
        private void objMethods_eDriveFullInfo()
        {
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }

        }
        /// <summary>
        /// Used by every disk-full branch in this class. An exception thrown by a handler is logged
        /// and swallowed, so a failing subscriber cannot abort the save that detected the full
        /// disk.
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                if (eDriveFullInfo != null)
                    eDriveFullInfo();
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->raiseEvent :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }


        /// <summary>
        /// THIS FUNCTION USED TO REMOVE INVALID CHARTECTERS IN FILENAME
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            // If filename is null, Replace throws, the catch logs the error and null is returned
            // unchanged.
            string returnValue = filename;
            try
            {
                // Each character that is invalid in a file name on the current platform becomes
                // '_', so on Windows "a/b:c" becomes "a_b_c"; directory separators are replaced
                // too, so the result is a single path segment.
                char[] invalidFileChars = System.IO.Path.GetInvalidFileNameChars();
                foreach (char ch in invalidFileChars)
                {
                    returnValue = returnValue.Replace(ch, '_');
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return returnValue;
        }



        #region Methods
        /// <summary>
        /// Returns true only when the HTML copy and the attachment save both succeed and
        /// HtmlContent was set. SavedFilePath receives the final destination, after any collision
        /// renaming, shortening and character cleanup. FileNameChanged is always false in this
        /// method. Exceptions are logged and give false instead of propagating.
        /// </summary>
        internal bool SaveJournal(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            bool blnresult = false;
            SavedFilePath = null;
            FileNameChanged = false;
            string SaveFileName = null;
            StringBuilder htmlDoc = null;
            byte[] buffer = null;
            FileStream objFileStream = null;
            bool blnIsLongfileRenamed = false;
            // Random.Next returns a non-negative int, so the temp file is named like
            // "1234567.html" inside TempStorageFolderPath and will not clash with the destination
            // name.
            Random rndName = new Random();
            //
            // These lines of CODE to save body of Journal to Temp folder
            // We are getting File not Exists issue.
            //
            string HtmlCreated = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + rndName.Next() + ".html";
            // Saved here so the font size can be restored at the end, because the enlarged value
            // is written back into the caller's shared pdfPageDetails while the rows are built.
            string FontSize = p_Params.pdfPageDetails.Font_Size;

            try
            {
                ////
                ////Remove Invalid chars from FileName
                ////
                SaveFileName = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);

                //
                //  The filename has the extension .msg. So change that to .html
                //
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + SaveFileName + ".html";


                if (!Directory.Exists(p_Params.DestinationFolderPath))
                    Directory.CreateDirectory(p_Params.DestinationFolderPath);


                // The cast throws if the generic item is not a JournalItem; the outer catch logs
                // it and the method returns false.
                JournalItem objGenJournal = (JournalItem)p_Params.objGenericMsgItem;


                htmlDoc = new StringBuilder();

                // Every public property becomes a candidate row, in the order that reflection
                // returns them.
                PropertyInfo[] props = objGenJournal.GetType().GetProperties();

                //
                //Add header info
                //
                htmlDoc.Append("<html><font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");
                // The subject is HTML-encoded so that markup characters in it show as text in the
                // heading.
                htmlDoc.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objGenJournal.Subject) + "</h1>");
                htmlDoc.Append("<html><font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");

                htmlDoc.Append("<table border ='1' align ='center'>");
                try
                {
                    // Enlarges the font size for the table cells: the result is 2 * size + 2 below
                    // 15 and 2 * size + 4 from 15 upward. For example, 10 gives 10 + (10 + 2) =
                    // 22, and 16 gives 16 + (12 + 8) = 36. A non-numeric size throws, the empty
                    // catch ignores it, and the original value stays in use.
                    int valueToUpdate = 0;
                    if (Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) < 15)
                    {
                        int minus = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                        valueToUpdate = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (10 + minus);
                    }
                    else
                    {
                        int minus = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                        valueToUpdate = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (12 + minus);
                    }
                    p_Params.pdfPageDetails.Font_Size = valueToUpdate.ToString();
                }
                catch (Exception e)
                {


                }
                foreach (PropertyInfo prp in props)
                {
                    try
                    {

                        String propName = prp.Name;
                        object objResult;
                        string value = null;
                        // The checks are substring matches, so RTFBody is skipped along with any
                        // name containing "_ID", "ICSPath" or "Attachments"; Body itself is kept.
                        if (!propName.Contains("_ID") && !propName.Contains("RTF") && !propName.Contains("ICSPath") && !propName.Contains("Attachments"))
                        {
                            objResult = objGenJournal.GetType().GetProperty(propName).GetValue(objGenJournal, null);




                            // Only when Body is null is the RTF body rendered to plain text to
                            // fill the Body row; a non-null Body is used as read.
                            if (propName.Equals("Body") && objGenJournal.Body == null)
                            {



                                if (objGenJournal.RTFBody != null)
                                {
                                    String licenseFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + BodyRtfConverterLicenseFileName;
                                    FileProtectionAsposePDF fileProtectionAsposePDF = new FileProtectionAsposePDF();
                                    bool status1 = fileProtectionAsposePDF.IsValidAsposeLicense(licenseFilePath);
                                    if (status1)
                                    {
                                        objResult = objGenJournal.GetType().GetProperty("RTFBody").GetValue(objGenJournal, null);

                                        // The RTF text is written to a fixed temp file as ASCII
                                        // bytes. The path is made by plain concatenation, so
                                        // TempStorageFolderPath must end with a separator for the
                                        // file to land inside that folder.
                                        byte[] buff = Encoding.ASCII.GetBytes(objGenJournal.RTFBody);
                                        FileStream fs = new FileStream(p_Params.TempStorageFolderPath + "tempRTF.rtf", FileMode.Create, FileAccess.Write, FileShare.None);
                                        if (buff != null)
                                        {
                                            fs.Write(buff, 0, buff.Length);
                                            fs.Close();
                                            fs = null;
                                        }

                                        // Aspose.Words loads the RTF and saves it as HTML; the
                                        // HTML is read back and reduced to plain text by
                                        // HTMLToText, so the row shows readable text instead of
                                        // markup.
                                        Document document = new Document(p_Params.TempStorageFolderPath + "tempRTF.rtf");
                                        document.Save(p_Params.TempStorageFolderPath + "Output.html");
                                        objResult = File.ReadAllText(p_Params.TempStorageFolderPath + "Output.html");

                                        objResult = HTMLToText(objResult.ToString());
                                    }
                                }
                            }


                            if (objResult.ToString() == "01-01-0001 12:00:00 AM")
                            {
                                objResult = objGenJournal.GetType().GetProperty("").GetValue(objGenJournal, null);
                            }
                            // A null value is skipped, so properties with no value produce no row.
                            if (!String.IsNullOrEmpty(propName) && objResult != null)
                                AppendProperty(propName, ref htmlDoc, objResult.ToString(), p_Params);

                        }
                    }
                    catch (Exception ex)
                    {
                        // An error on one property is logged and the loop moves on, so a single
                        // bad property does not stop the rest of the table.
                        Message.ObjLogger.Error("JournalToHtml->SaveJournal :: " + ex.Message);
                        Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                    }
                }//Append row for each property
                // Restores the caller's font size captured before the enlargement.
                p_Params.pdfPageDetails.Font_Size = FontSize;
                htmlDoc.Append("</table></html>");
                // The finished markup is also handed back through p_Params. The check near the end
                // of the method uses it to decide whether the save counts as a success.
                p_Params.HtmlContent = htmlDoc.ToString();
                // FileShare.ReadWrite lets other handles open the temp file while this stream is
                // still open.
                objFileStream = new FileStream(HtmlCreated, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                buffer = Encoding.UTF8.GetBytes(htmlDoc.ToString());
                objFileStream.Write(buffer, 0, buffer.Length);
                // A name collision is resolved before shortening, so an existing "x.html" leads to
                // "x(1).html".
                if (File.Exists(SavedFilePath))
                {
                    SavedFilePath = CreateNewFileIsFileExistAlready(SavedFilePath);
                }
                // May move the target into the short folder and cut the name when the path exceeds
                // 242 characters; the returned flag is not used further in this method.
                blnIsLongfileRenamed = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                // Disposing flushes the buffered bytes to the temp file. This must happen before
                // CreateHtml copies it, or the copy could miss the content.
                objFileStream.Dispose();
                objFileStream = null;
                buffer = null;
                bool isWritten = CreateHtml(SavedFilePath, f_diskFullInfo, HtmlCreated);

                //
                //Save All Attachments to the destination folder
                //

                isWritten &= SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);

                // Character cleanup is applied to the path handed back through SavedFilePath after
                // the files have been written.
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);

                // The body ends in a break on the first pass, and the loop is skipped entirely
                // when f_diskFullInfo is false. The check after it sets the returned value in
                // either case.
                while (f_diskFullInfo)
                {
                    try
                    {



                        {
                            blnresult = isWritten;
                            break;
                        }


                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("JournalToHtml->SaveJournal :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            blnresult = false;
                            break;
                        }
                        else
                        {
                            blnresult = false;
                            break;
                        }
                    }
                }

                if (p_Params.HtmlContent != null)
                    blnresult = isWritten;
                else blnresult = false;
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->SaveJournal :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            finally
            {
                // Runs on every exit path. It closes the stream if an exception came before the
                // dispose above, and deletes the temp HTML so temp files do not pile up in the
                // temp folder.
                if (objFileStream != null) objFileStream.Dispose();
                if (File.Exists(HtmlCreated))
                    File.Delete(HtmlCreated);
                htmlDoc = null;
                rndName = null;
            }




            return blnresult;
        }

        /// <summary>
        /// Reduces HTML to plain text in a fixed order. Whitespace is collapsed first, then the
        /// head and script blocks are removed and common entities are decoded. A newline is then
        /// placed before each &lt;br and &lt;p tag, and finally every tag is stripped. For example,
        /// "&lt;p class=x&gt;Hi&amp;amp;you&lt;br&gt;" yields "\nHi&amp;you\n".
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

            // Replace special characters like &, <, >, " etc.
            StringBuilder sbHTML = new StringBuilder(HTMLCode);
            // Note: There are many more special characters, these are just
            // most common. You can add new characters in this arrays if needed
            string[] OldWords = {"&nbsp;", "&amp;", "&quot;", "&lt;",
                   "&gt;", "&reg;", "&copy;", "&bull;", "&trade;","&#39;"};
            string[] NewWords = { " ", "&", "\"", "<", ">", "Â®", "Â©", "â€¢", "â„¢", "'" };
            // The two arrays are matched by position, so each entity in OldWords is replaced with
            // the entry at the same index in NewWords.
            for (int i = 0; i < OldWords.Length; i++)
            {
                sbHTML.Replace(OldWords[i], NewWords[i]);
            }

            // Check if there are line breakers (<br>, <p>) and replace them with new lines
            sbHTML.Replace("<br>", "\n<br>");
            // These replacements run after the whitespace collapse, so the inserted newlines
            // survive the tag stripping and become the only line breaks in the result.
            sbHTML.Replace("<br ", "\n<br ");
            sbHTML.Replace("<p ", "\n<p ");

            // Finally, remove all HTML tags and return plain text
            return Regex.Replace(sbHTML.ToString(), "<[^>]*>", "");

        }

        /// <summary>
        /// Copies the temp HTML over any file at SavedFilePath. The loop body runs at most once,
        /// because every path ends in a break. When p_diskFullInfo is false nothing is copied and
        /// false is returned. A disk-full message also raises eDriveFullInfo.
        /// </summary>
        private bool CreateHtml(string SavedFilePath, bool p_diskFullInfo, string HtmlCreated)
        {
            bool blnresult = false;
            while (p_diskFullInfo)
            {
                try
                {
                    File.Copy(HtmlCreated, SavedFilePath, true);
                    blnresult = true;
                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("JournalToHtml->CreateHtml :: ", ex);
                    Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                    if (ex.Message.Contains("There is not enough space on the disk"))
                    {
                        raiseEvent();
                        blnresult = false;
                        break;
                    }
                    else
                    {
                        blnresult = false;

                    }


                }
                break;
            }
            return blnresult;
        }




        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_PropertyName"></param>
        /// <param name="p_objbuild"></param>
        /// <param name="p_item"></param>
        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item, CreateParams p_Params)
        {


            // Emits one table row. The label cell holds the property name as it is, while the
            // value cell is HTML-encoded. Both cells use the enlarged Font_Size as pixels, with
            // the color and family from pdfPageDetails.
            p_objbuild.Append("<tr>" +
                                 "<td style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";vertical-align:top;'>" + p_PropertyName + ":</b> </td>");
            p_objbuild.Append("<td><span style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";word-wrap;' >" + System.Net.WebUtility.HtmlEncode(p_item) + " </span></td>");
            p_objbuild.Append("</tr>");

        }
        #endregion




        /// <summary>
        /// Returns true when the path, after collision renaming, is longer than 242 characters, and
        /// in that case rewrites DestinationFilePath. Without ShortFolderPath the file stays in its
        /// own folder; otherwise it moves into ShortFolderPath plus IssueFileFolderName. The name
        /// is then cut one character at a time until the path without its extension fits.
        /// Exceptions are logged and the flag is returned.
        /// </summary>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            bool blnresult = false;
            string FileName = DestinationFilePath;
            string TempFileName = null;
            string FileExtension = null;
            try
            {
                if (!String.IsNullOrEmpty(FileName))
                {
                    if (File.Exists(FileName))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(FileName);
                        FileName = DestinationFilePath;
                    }
                    // Takes the text after the last backslash, then removes the extension. If the
                    // name has no dot, Substring throws, the empty catch ignores it, and
                    // TempFileName keeps the full name while FileExtension stays null.
                    TempFileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);

                    try
                    {
                        TempFileName = TempFileName.Substring(0, TempFileName.LastIndexOf('.'));
                        FileExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception)
                    { }

                    if (DestinationFilePath.Length > 242)
                    {
                        blnresult = true;
                    }

                    if (blnresult)
                    {
                        if (String.IsNullOrEmpty(ShortFolderPath))
                        {
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            // The short folder is created on first use. The low 16 bits of the
                            // HRESULT hold the Win32 error code, and codes 39 and 112 are treated
                            // as disk-full and reported through raiseEvent.
                            if (!Directory.Exists(ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName))
                            {
                                try
                                {
                                    Directory.CreateDirectory(ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName);
                                }
                                catch (IOException IOexp)
                                {
                                    int errorCode = System.Runtime.InteropServices.Marshal.GetHRForException(IOexp) & ((1 << 16) - 1);
                                    //
                                    // These are the exceptions while doing file I/O operations, when disk is full. 

                                    if (errorCode == 39 || errorCode == 112)
                                    {
                                        raiseEvent();
                                    }

                                }
                                ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName;

                                // Both branches report the same change; they differ only in
                                // whether the folder had to be created first.
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo objExportFileChangedInfo = new ExportFileInfo();
                                    objExportFileChangedInfo.OriginalFileName = FileName;
                                    objExportFileChangedInfo.ChangedFileName = ShortFolderPath;


                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(objExportFileChangedInfo);
                                }

                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName;

                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo objExportFileChangedInfo = new ExportFileInfo();
                                    objExportFileChangedInfo.OriginalFileName = FileName;
                                    objExportFileChangedInfo.ChangedFileName = ShortFolderPath;


                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(objExportFileChangedInfo);
                                }
                            }
                        }

                        FileName = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + TempFileName;
                        int FileNameLength = TempFileName.Length;

                        // Example: a 200-character folder plus a separator and a 60-character name
                        // gives 261, so the loop cuts the name to 41 characters, reaching 242. It
                        // stops at one character even if the path is still too long. The extension
                        // is appended afterwards, so the final path can exceed 242 by the
                        // extension's length.
                        if (FileName.Length > 242)
                        {
                            while (FileName.Length > 242)
                            {
                                if (FileNameLength == 1)
                                {
                                    break;
                                }
                                FileName = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + TempFileName.Substring(0, FileNameLength - 1);
                                FileNameLength--;
                            }
                        }
                        else
                        {
                            DestinationFilePath = FileName + FileExtension;
                        }

                        string NewFileName = FileName + FileExtension;
                        // The shortened name may collide with an existing file, so it goes through
                        // the same numbered renaming.
                        if (File.Exists(NewFileName))
                        {
                            NewFileName = CreateNewFileIsFileExistAlready(NewFileName);
                            FileName = NewFileName;
                        }
                        else
                            FileName = FileName + FileExtension;

                    }
                    else
                    {
                        FileName = DestinationFilePath;
                    }
                }
                DestinationFilePath = FileName;
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->GetShortFilePathIfExceedsLongPath :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);

            }
            // Reset on every exit, so a caller that cleared the flag must clear it again before
            // each call.
            m_isRaiseLongFilePath = true;
            return blnresult;
        }

        /// <param name="p_strFilePath"></param>
        /// <returns></returns>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            string p_strDirectoryName = string.Empty;
            string p_strFileNameWithoutExtension = string.Empty;
            string p_strExtension = string.Empty;
            // The counter keeps increasing while the original base name is reused, so "a.html"
            // becomes "a(1).html", then "a(2).html", and so on, never "a(1)(2).html". A path that
            // does not exist is returned unchanged.
            int x = 1;
            try
            {
                p_strFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(p_strFilePath);
                p_strDirectoryName = System.IO.Path.GetDirectoryName(p_strFilePath);
                p_strExtension = System.IO.Path.GetExtension(p_strFilePath);
                while (File.Exists(p_strFilePath))
                {
                    p_strFilePath = p_strDirectoryName + "\\" + p_strFileNameWithoutExtension + "(" + x++ + ")" + p_strExtension;
                }
            }
            catch (Exception ex)
            { }
            return p_strFilePath;
        }


        /// <summary>
        /// This method save all attachment to ufficiant folder
        /// </summary>
        /// <returns></returns>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            bool blnreturn = true;
            string p_strAttachmentFolderPath = null;
            FileStream objFileStream = null;
            bool blnrenamed = false;
            try
            {
                while (p_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            // Cleared so that shortening the attachment folder path does not raise
                            // onExportFileNameChanged; the shortening call resets it, which is why
                            // it is cleared again for each attachment.
                            m_isRaiseLongFilePath = false;
                            p_strAttachmentFolderPath = p_Params.DestinationFolderPath.TrimEnd(new char[] { '\\' });
                            p_strAttachmentFolderPath = p_strAttachmentFolderPath + "\\" + p_Params.DestinationFileNameWithoutExtension;
                            blnrenamed = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref p_strAttachmentFolderPath);
                            p_strAttachmentFolderPath = RemoveInvalidCharsFromFilePath(p_strAttachmentFolderPath);
                            try
                            {
                                if (!Directory.Exists(p_strAttachmentFolderPath))
                                    Directory.CreateDirectory(p_strAttachmentFolderPath);
                            }
                            catch (IOException IOexp)
                            {
                                // The same disk-full detection as in
                                // GetShortFilePathIfExceedsLongPath. A failure to create the
                                // folder is only logged or reported, and the attachment writes
                                // that follow then fail and end the loop.
                                int errorCode = System.Runtime.InteropServices.Marshal.GetHRForException(IOexp) & ((1 << 16) - 1);
                                //
                                // These are the exceptions while doing file I/O operations, when disk is full. 

                                if (errorCode == 39 || errorCode == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (Exception exp)
                            {
                                Message.ObjLogger.Error("JournalToHtml->SaveAllAttachmentsToDestFolder :: ", exp);
                                Message.ObjLogger.Error(" StackTrace:: " + exp.StackTrace);

                            }
                            string filePath = null;
                            foreach (Attachment attach in p_Params.objGenericMsgItem.Attachments)
                            {
                                m_isRaiseLongFilePath = false;
                                filePath = null;
                                string ext = Path.GetExtension(attach.FileName);
                                // Only the part after the last backslash or slash is kept, so a
                                // name carrying a path cannot lead outside the attachment folder.
                                // The names "." and ".." become "_".
                                string attName = attach.FileName?.Substring(attach.FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                                if (attName == "." || attName == "..") attName = "_";
                                // When the stored file name has no extension, the attachment's
                                // Extension property is appended; otherwise the name is used as it
                                // is.
                                if (!string.IsNullOrEmpty(ext))
                                    filePath = p_strAttachmentFolderPath + "\\" + attName;
                                else
                                    filePath = p_strAttachmentFolderPath + "\\" + attName + attach.Extension;
                                filePath = RemoveInvalidCharsFromFilePath(filePath);
                                blnrenamed = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref filePath);

                                // Embedded mail items are written through MailManipulator as an
                                // .eml when the extension is empty or ".eml", and as a .msg when
                                // it is ".msg". Other extensions on embedded mail write nothing.
                                if (attach.IsEmbeded && attach.EmbeddedMessage.GetType().ToString() == "TORTEZA.DalvoNix.Mail")
                                {
                                    MailManipulator manipulator = new MailManipulator();
                                    if (String.IsNullOrEmpty(attach.Extension) || attach.Extension.ToLower() == ".eml")
                                    {
                                        Mail objEmbedMail = (Mail)attach.EmbeddedMessage;
                                        manipulator.convertEmailItemToEml(ref objEmbedMail, filePath, filePath);
                                    }
                                    else if (String.IsNullOrEmpty(attach.Extension) || attach.Extension.ToLower() == ".msg")
                                    {
                                        Mail objEmbedMail = (Mail)attach.EmbeddedMessage;
                                        manipulator.convertEmailItemToMsg(ref objEmbedMail, filePath, filePath);
                                    }
                                }
                                else
                                {
                                    // Other attachments are written as raw bytes. FileMode.Create
                                    // truncates any existing file, and a null AsArray leaves an
                                    // empty file.
                                    using (objFileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        if (attach.AsArray != null)
                                            objFileStream.Write(attach.AsArray, 0, attach.AsArray.Length);
                                    }
                                }

                            }

                        }

                        blnreturn = true;
                        break;


                    }
                    catch (Exception ex)
                    {
                        // Any failure ends the loop and returns false. A disk-full message also
                        // raises eDriveFullInfo.
                        Message.ObjLogger.Error("JournalToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            blnreturn = false;
                            break;
                        }
                        else
                        {
                            blnreturn = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                blnreturn = false;
                Message.ObjLogger.Error("JournalToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);

            }
            finally
            {
                if (objFileStream != null)
                {
                    objFileStream.Dispose();
                    objFileStream = null;
                }
            }
            return blnreturn;
        }

        /// <summary>
        /// Keeps everything before the first backslash, such as "C:", unchanged so the drive colon
        /// survives. In the rest, invalid path characters and * " ? / &gt; &lt; : are replaced with
        /// '_', so "C:\dir\a:b?.html" becomes "C:\dir\a_b_.html".
        /// </summary>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string returnValue = p_strFilePath;
            string DriveName = null;
            string MailFilePathWitoutDrive = null;
            try
            {
                // A path with no backslash makes Substring throw. The error is logged, both parts
                // stay null, and the concatenation returns an empty string.
                DriveName = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                MailFilePathWitoutDrive = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));
                char[] invalidFileChars = System.IO.Path.GetInvalidPathChars();
                foreach (char ch in invalidFileChars)
                {
                    MailFilePathWitoutDrive = MailFilePathWitoutDrive.Replace(ch, '_');
                }
                MailFilePathWitoutDrive = MailFilePathWitoutDrive.Replace("*", "_");
                MailFilePathWitoutDrive = MailFilePathWitoutDrive.Replace("\"", "_");
                MailFilePathWitoutDrive = MailFilePathWitoutDrive.Replace("?", "_");
                MailFilePathWitoutDrive = MailFilePathWitoutDrive.Replace("/", "_");
                MailFilePathWitoutDrive = MailFilePathWitoutDrive.Replace(">", "_");
                MailFilePathWitoutDrive = MailFilePathWitoutDrive.Replace("<", "_");
                MailFilePathWitoutDrive = MailFilePathWitoutDrive.Replace(":", "_");


            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->RemoveInvalidCharsFromFilePath :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + ex.StackTrace);
            }
            return DriveName + MailFilePathWitoutDrive;
        }


    }
}
