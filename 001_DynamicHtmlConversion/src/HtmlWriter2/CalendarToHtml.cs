/*
 * Turns an appointment item into an HTML page and copies any attachments into a folder beside it.
 * SaveCalendar lists the item's public properties as table rows through AppendProperty. It writes
 * the page to a temporary file, and CreateHtml copies that file to its destination.
 * SaveAllAttachmentsToDestFolder then writes the attachments. Path helpers make names unique,
 * shorten paths over 242 characters and replace invalid characters. Two events tell subscribers
 * when the disk is full or when a long path was moved to an issue folder.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using TORTEZA.Writer;
using TORTEZA.DalvoNix;
using TORTEZA.MessagingHelper;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using Aspose.Words;
namespace HtmlWriter2
{
    /// <summary>
    /// Holds two flags for the instance and raises two events. Each export path first goes through
    /// GetShortFilePathIfExceedsLongPath, which reads and resets the long-path flag.
    /// </summary>
    internal class CalendarToHtml
    {
        /// <summary>
        /// Gates the final status step in SaveCalendar. The constructor sets it to true, and
        /// nothing shown sets it to false, so that step runs once per save.
        /// </summary>
        private bool m_diskFullInfo;
        /// <summary>
        /// When true, moving a long path into the issue folder raises onExportFileNameChanged. The
        /// attachment code sets it to false before each shortening call so attachments are moved
        /// without an event, and GetShortFilePathIfExceedsLongPath sets it back to true on return.
        /// </summary>
        private bool m_isRaiseLongFilePath;

        /// <summary>
        /// Event Fired when free disk space is unavailable to save a file.
        /// </summary>
        public event ExportDriveFullInfo eDriveFullInfo;

        /// <summary>
        /// Event raised when a file is export and file name is changed because of invalid chars or long path.
        /// </summary>
        public event ExportFileNameChanged onExportFileNameChanged;

        ///<summary>
        /// contructor
        /// </summary>
        public CalendarToHtml()
        {
            m_diskFullInfo = true;
            m_isRaiseLongFilePath = true;
            // Loads the log4net settings from the application's configuration so that
            // Message.ObjLogger output goes to the configured appenders.
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Event handler to raise eDriveFullInfo event of objMethods
        /// </summary>
        private void objMethods_eDriveFullInfo()
        {
            try
            {
                // The null check skips the call when nothing is subscribed. An exception thrown by
                // a subscriber is logged and not passed on to the caller.
                if (eDriveFullInfo != null)
                {
                    eDriveFullInfo();
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// raise events eDriveFullInfo 
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                // Every disk-full path in this class comes here: a failed copy, a failed directory
                // creation or a failed attachment write. Handler exceptions are logged and
                // swallowed so the save can still return a status.
                if (eDriveFullInfo != null)
                {
                    eDriveFullInfo();
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->raiseEvent :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Remove Invalid Chars From File Name.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string str = filename;
            try
            {
                // Every character that is invalid in a file name, including directory separators,
                // becomes an underscore. For example, "Q1: plan/review" becomes "Q1_ plan_review".
                // A null name throws inside the try, is logged, and null is returned.
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    str = str.Replace(c, '_');
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return str;
        }


        /// <summary>
        /// Save .Calendar file.
        /// </summary>
        /// <param name="p_Params"></param>
        /// <param name="SavedFilePath"></param>
        /// <param name="FileNameChanged"></param>
        /// <param name="f_diskFullInfo"></param>
        /// <returns></returns>
        internal bool SaveCalendar(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            bool bStatus = false;
            SavedFilePath = null;
            FileNameChanged = false;
            StringBuilder objSb = null;
            byte[] buffer = null;
            FileStream fStream = null;
            string fileNameWithoutInvalidChars = null;
            // Gives the working copy a random numeric name in the temporary folder. The finally
            // block deletes that file whether the save succeeds or fails.
            Random rand = new Random();
            string HtmlCreated = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + rand.Next() + ".html";

            int loop = 0;
            bool shortfileName = false;
            string FileNameAfterRemoveInvalidChar, DestinationFilePathAfterRemoveInvalidChar;

            char seperator = Path.DirectorySeparatorChar;
            // Keeps the caller's font size, because the size is enlarged below for the table rows
            // and must be restored at the end.
            string FontSize = p_Params.pdfPageDetails.Font_Size;
            try
            {
                fileNameWithoutInvalidChars = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // The destination name is cleaned of file-name characters and joined with a
                // backslash. TrimEnd stops a trailing backslash in the folder path from being
                // doubled.
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + fileNameWithoutInvalidChars + ".html";

                if (!Directory.Exists(p_Params.DestinationFolderPath))
                    Directory.CreateDirectory(p_Params.DestinationFolderPath);

                // The cast assumes the generic item is an AppointmentItem. Any other type throws,
                // is caught by the outer handler, and the method returns false.
                AppointmentItem obj = (AppointmentItem)p_Params.objGenericMsgItem;
                objSb = new StringBuilder();
                PropertyInfo[] prop = obj.GetType().GetProperties();
                // Opens the page with a font tag built from the page details. The subject is
                // HTML-encoded so characters such as "<" show as text.
                objSb.Append("<html><font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");
                objSb.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(obj.Subject) + "</h1>");
                objSb.Append("<html><font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");
                objSb.Append("<table border ='1' align ='center'>");
                string htmsend = "";
                try
                {
                    int fontsizeC = 0;
                    // Doubles the size and adds a small offset for the table cells. Below 15 the
                    // result is 2*size+4, so 10 becomes 24. From 15 up it is 2*size+6, so 16
                    // becomes 38. A non-numeric size throws in Convert, the empty catch swallows
                    // it, and the size stays unchanged.
                    if (Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) < 15)
                    {
                        int next = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                        fontsizeC = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (12 + next);
                    }
                    else
                    {
                        int next = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                        fontsizeC = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (14 + next);
                    }
                    p_Params.pdfPageDetails.Font_Size = fontsizeC.ToString();
                }
                catch (Exception)
                {
                }
                // Reflection walks every public property. Names containing "_ID", "RTF", "ICSPath"
                // or "Attachments" are left out of the table. Each property has its own try, so
                // one failing getter drops only its own row.
                foreach (PropertyInfo info in prop)
                {
                    try
                    {
                        string name = info.Name;
                        if ((!name.Contains("_ID") && !name.Contains("RTF") && !name.Contains("ICSPath")) && !name.Contains("Attachments"))
                        {
                            object propValue = obj.GetType().GetProperty(name).GetValue(obj, null);
                            // When Body is null but RTFBody has content, the RTF is converted to
                            // HTML with Aspose.Words. This runs only if the license check on a
                            // file next to the executing assembly passes; otherwise Body stays
                            // null and no row is written.
                            if (name.Equals("Body") && obj.Body == null && obj.RTFBody != null)
                            {

                                string currentDirectoryPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\unis0000.dat";

                                FileProtectionAsposePDF objasppdf = new FileProtectionAsposePDF();

                                bool isAseposeLicensed = objasppdf.IsValidAsposeLicense(currentDirectoryPath);
                                if (isAseposeLicensed)
                                {
                                    propValue = obj.GetType().GetProperty("RTFBody").GetValue(obj, null);
                                    var buffer_c = System.Text.Encoding.ASCII.GetBytes(obj.RTFBody);

                                    // The RTF is written as ASCII bytes to a fixed file name
                                    // joined directly onto the temporary folder path. Aspose.Words
                                    // then loads that file and saves it as Output.html in the same
                                    // place. The text of that file becomes the Body value.
                                    FileStream filestreams = new FileStream(p_Params.TempStorageFolderPath + "tempRTF.rtf", FileMode.Create, FileAccess.Write, FileShare.None);
                                    if (buffer_c != null)
                                    {
                                        filestreams.Write(buffer_c, 0, buffer_c.Length);
                                        filestreams.Close();
                                        filestreams = null;
                                    }

                                    //Converting RTF content to test Html.
                                    Aspose.Words.Document doc = new Aspose.Words.Document(p_Params.TempStorageFolderPath + "tempRTF.rtf");
                                    doc.Save(p_Params.TempStorageFolderPath + "Output.html");
                                    propValue = File.ReadAllText(p_Params.TempStorageFolderPath + "Output.html");
                                }
                            }
                            // A value whose text equals this default date string counts as unset
                            // and gets no row. A null value throws on ToString here, the
                            // per-property catch handles it, and that property is skipped as well.
                            if (propValue.ToString() == "01-01-0001 12:00:00 AM")
                            {
                                propValue = null;
                            }
                            // Every value is HTML-encoded except the Body produced from RTF. That
                            // Body is already markup, so it is inserted as it is to keep its
                            // formatting.
                            if (!string.IsNullOrEmpty(name) && propValue != null)
                                AppendProperty(name, ref objSb, name.Equals("Body") && obj.Body == null ? propValue.ToString() : System.Net.WebUtility.HtmlEncode(propValue.ToString()), p_Params);
                        }
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("CalendarToHtml->SaveCalendar :: " + ex.Message);
                        Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                    }
                }

                // Restores the caller's font size so later use of the page details sees the
                // original value.
                p_Params.pdfPageDetails.Font_Size = FontSize;
                objSb.Append("</body></table></html>");
                // The finished markup is also stored on the parameters, so the caller gets it even
                // though the file is written separately.
                p_Params.HtmlContent = objSb.ToString();

                // Steps must stay in this order. First the path is made unique, then shortened if
                // it is too long, and only then written. Otherwise an existing export could be
                // overwritten or the copy could fail on a long path.
                if (File.Exists(SavedFilePath))
                {
                    SavedFilePath = CreateNewFileIsFileExistAlready(SavedFilePath);
                }
                shortfileName = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);

                // The page is written as UTF-8 to the temporary file. It is flushed before
                // CreateHtml copies it, so the copy holds the whole content.
                fStream = new FileStream(HtmlCreated, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                buffer = Encoding.UTF8.GetBytes(objSb.ToString());

                fStream.Write(buffer, 0, buffer.Length);
                fStream.Flush();
                bool isWritten = CreateHtml(SavedFilePath, f_diskFullInfo, HtmlCreated);

                fStream.Dispose();
                fStream = null;
                buffer = null;

                // The overall result is true only if both the HTML copy and the attachment export
                // succeed.
                isWritten &= SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);
                // Cleans only the returned path string; the file has already been written under
                // the earlier name.
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);

                // Runs at most once. The status is taken from isWritten and the loop breaks. If
                // the flag were false, the method would return false.
                while (m_diskFullInfo)
                {
                    try
                    {
                        bStatus = isWritten;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("CalendarToHtml->SaveCalendar :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            bStatus = false;
                            break;
                        }
                        bStatus = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->SaveCalendar :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            finally
            {
                if (fStream != null) fStream.Dispose();
                // Removes the temporary copy on every exit path. The destination file written by
                // CreateHtml stays.
                if (File.Exists(HtmlCreated)) File.Delete(HtmlCreated);
                objSb = null;
                rand = null;
            }

            return bStatus;
        }
        /// <summary>
        /// Create Html
        /// </summary>
        /// <param name="SavedFilePath"></param>
        /// <param name="p_diskFullInfo"></param>
        /// <param name="HtmlCreated"></param>
        /// <returns></returns>
        private bool CreateHtml(string SavedFilePath, bool p_diskFullInfo, string HtmlCreated)
        {
            bool status = false;
            // Makes one attempt: the loop body always ends in break. If the flag is false the copy
            // is skipped and false is returned. The copy overwrites an existing destination file.
            while (p_diskFullInfo)
            {
                try
                {
                    File.Copy(HtmlCreated, SavedFilePath, true);
                    status = true;
                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("CalendarToHtml->CreateHtml :: ", ex);
                    Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                    // A failure whose message contains the disk-space text raises eDriveFullInfo.
                    // Any other failure only sets the status to false.
                    if (ex.Message.Contains("There is not enough space on the disk"))
                    {
                        raiseEvent();
                        status = false;
                        break;
                    }
                    status = false;
                }
                break;
            }

            return status;
        }

        /// <summary>
        /// Get the html page of properties.
        /// </summary>
        /// <param name="p_Params"></param>
        /// <param name="objSb"></param>
        /// <returns></returns>
        private StringBuilder HtmlProperties(CreateParams p_Params, StringBuilder objSb)
        {

            // Builds a simpler page than SaveCalendar. It uses a fixed font and the same property
            // filter, but values are not HTML-encoded and no Body conversion is done. The builder
            // passed in is replaced by a new one, and the new one is returned.
            AppointmentItem obj = (AppointmentItem)p_Params.objGenericMsgItem;

            objSb = new StringBuilder();

            PropertyInfo[] prop = obj.GetType().GetProperties();

            objSb.Append("<html><font face=\"Courier New,Arial\" size=4>");
            objSb.Append("<h1 align ='center'>" + obj.Subject + "</h1>");
            objSb.Append("<body>");


            objSb.Append("<table border ='1' align ='center'>");
            foreach (PropertyInfo info in prop)
            {
                try
                {
                    string name = info.Name;
                    if ((!name.Contains("_ID") && !name.Contains("RTF") && !name.Contains("ICSPath")) && !name.Contains("Attachments"))
                    {
                        object propValue = obj.GetType().GetProperty(name).GetValue(obj, null);

                        if (!string.IsNullOrEmpty(name) && propValue != null)
                        {
                            objSb.Append("<tr><td><b>" + name + ":</b> </td>");
                            objSb.Append("<td>" + propValue.ToString() + "</td>");
                            objSb.Append("</tr>");
                        }
                    }

                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("CalendarToHtml->SaveCalendar :: " + ex.Message);
                    Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                }
            }
            objSb.Append("</table></body></html>");
            return objSb;
        }



        /// <summary>
        /// Append property
        /// </summary>
        /// <param name="p_PropertyName"></param>
        /// <param name="p_objbuild"></param>
        /// <param name="p_item"></param>
        /// <param name="p_Params"></param>
        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item, CreateParams p_Params)
        {
            // Each row has a name cell and a value cell, both styled from the page details.
            // Font_Size is written in px, so in SaveCalendar the enlarged size is used. The value
            // must already be encoded by the caller if it is not meant as markup.
            p_objbuild.Append("<tr><td style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";vertical-align:top;'>" + p_PropertyName + ":</b> </td>");
            p_objbuild.Append("<td><span style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";word-wrap;' >" + p_item + " </span></td>");
            p_objbuild.Append("</tr>");
        }

        /// <summary>
        /// Save all Attachments To Destination Folder.
        /// </summary>
        /// <param name="p_Params"></param>
        /// <param name="AttchList"></param>
        /// <param name="SavedFilePath"></param>
        /// <param name="p_diskFullInfo"></param>
        /// <returns></returns>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            // Starts as true, so an item without attachments counts as a success.
            bool bStatus = true;
            string destFileWithOutExtn = null;
            FileStream fStream = null;
            bool shortfileName = false;

            try
            {
                // Runs at most once, and every branch ends with break. When the flag is false,
                // nothing is written and true is returned.
                while (p_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            // Turns off the rename event while the attachment folder path is
                            // shortened; only the main HTML file's relocation is reported.
                            m_isRaiseLongFilePath = false;
                            // Attachments go into a folder named after the destination file,
                            // inside the destination folder. That path is then shortened if needed
                            // and cleaned of invalid path characters.
                            destFileWithOutExtn = p_Params.DestinationFolderPath.TrimEnd(new char[] { '\\' });
                            destFileWithOutExtn = destFileWithOutExtn + "\\" + p_Params.DestinationFileNameWithoutExtension;
                            shortfileName = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref destFileWithOutExtn);
                            destFileWithOutExtn = RemoveInvalidCharsFromFilePath(destFileWithOutExtn);

                            try
                            {
                                if (!System.IO.Directory.Exists(destFileWithOutExtn))
                                    System.IO.Directory.CreateDirectory(destFileWithOutExtn);
                            }
                            catch (System.IO.IOException ioex)
                            {
                                bool IsDriveFull = true;
                                // The low 16 bits of the HRESULT give the underlying error code.
                                // Only these two codes raise the drive-full event; other I/O
                                // errors when creating the folder are ignored and the loop goes
                                // on.
                                int errCode = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & 0xFFFF;

                                if (errCode == 39 || errCode == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (Exception ex)
                            {
                                Message.ObjLogger.Error("CalendarToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                            }
                            string destAttPath = null;
                            // get all attachments and save to a destination folder
                            foreach (Attachment att in p_Params.objGenericMsgItem.Attachments)
                            {
                                destAttPath = null;
                                // Cleared again on every attachment because each call to
                                // GetShortFilePathIfExceedsLongPath sets the flag back to true.
                                m_isRaiseLongFilePath = false;
                                // An attachment with no name is saved as "Untitled.eml" so it
                                // still gets a usable file name.
                                if (string.IsNullOrEmpty(att.FileName))
                                    att.FileName = "Untitled.eml";

                                string FileExtension = Path.GetExtension(att.FileName);//extract file extension if any

                                string ObjType = att.GetType().ToString().ToLower();

                                // Picks a fallback extension from the attachment's runtime type
                                // name. It is used only when the file name has no extension of its
                                // own.
                                if (ObjType.Equals("torteza.dalvonix.contactitem"))
                                    att.Extension = ".Vcf";
                                else if (ObjType.Equals("torteza.dalvonix.appointmentitem"))
                                    att.Extension = ".ics";
                                else if (ObjType.Equals("torteza.dalvonix.journalitem"))
                                    att.Extension = ".eml";
                                else if (ObjType.Equals("torteza.dalvonix.taskitem"))
                                    att.Extension = ".eml";
                                else if (ObjType.Equals("torteza.dalvonix.noteitem"))
                                    att.Extension = ".eml";
                                // Keeps only the part after the last slash or backslash so a name
                                // cannot point into other folders. A bare "." or ".." becomes "_".
                                string attName = att.FileName?.Substring(att.FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                                if (attName == "." || attName == "..") attName = "_";
                                if (!string.IsNullOrEmpty(FileExtension))
                                    destAttPath = destFileWithOutExtn + "\\" + attName;
                                else
                                    destAttPath = destFileWithOutExtn + "\\" + attName + att.Extension;

                                // The path is cleaned first and then made unique and shortened.
                                // For example, a second "report.pdf" becomes "report(1).pdf".
                                destAttPath = RemoveInvalidCharsFromFilePath(destAttPath);
                                shortfileName = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref destAttPath);

                                // Embedded mail messages are converted rather than copied as
                                // bytes. An empty or ".eml" extension gives EML output and ".msg"
                                // gives MSG. Any other extension on an embedded mail writes no
                                // file.
                                if (att.IsEmbeded && att.EmbeddedMessage.GetType().ToString() == "TORTEZA.DalvoNix.Mail")
                                {

                                    MailManipulator mailItem = new MailManipulator();
                                    if (string.IsNullOrEmpty(att.Extension) || att.Extension.ToLower() == ".eml")
                                    {
                                        Mail email = (Mail)att.EmbeddedMessage;
                                        mailItem.convertEmailItemToEml(ref email, destAttPath, destAttPath);
                                    }
                                    else if (string.IsNullOrEmpty(att.Extension) || att.Extension.ToLower() == ".msg")
                                    {
                                        Mail email = (Mail)att.EmbeddedMessage;
                                        mailItem.convertEmailItemToMsg(ref email, destAttPath, destAttPath);
                                    }

                                }
                                else
                                {
                                    //Save the attachment content to a file.
                                    using (fStream = new FileStream(destAttPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        // A null byte array still creates the file, which is left
                                        // empty.
                                        if (att.AsArray != null)
                                            fStream.Write(att.AsArray, 0, att.AsArray.Length);

                                    }
                                }
                            }
                        }
                        bStatus = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("CalendarToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        // The disk-space message raises the drive-full event. Any failure makes
                        // the method return false, and the remaining attachments are not written.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            bStatus = false;
                            break;
                        }
                        bStatus = false;
                        break;
                    }

                }//end of while loop
            }
            catch (Exception ex)
            {
                bStatus = false;
                Message.ObjLogger.Error("CalendarToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            finally
            {
                if (fStream != null)
                {
                    fStream.Dispose();
                    fStream = null;
                }
            }
            return bStatus;
        }

        /// <summary>
        /// Get Short File Path If Exceeds LongPath
        /// </summary>
        /// <param name="ShortFolderPath"></param>
        /// <param name="DestinationFilePath"></param>
        /// <returns></returns>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            bool shortFilePath = false;
            string TempFilePath = DestinationFilePath;
            string FileNameWithoutExtn = null;
            string strExtension = null;

            try
            {
                // A null or empty path skips all work and is returned as it is, with false.
                if (!string.IsNullOrEmpty(TempFilePath))
                {
                    // An existing file is first replaced by a numbered free name, so the shortened
                    // name is based on a path not yet in use.
                    if (File.Exists(TempFilePath))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(TempFilePath);
                        TempFilePath = DestinationFilePath;
                    }
                    FileNameWithoutExtn = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    try
                    {
                        // The name is split at its last dot. A name without a dot throws here. The
                        // empty catch then keeps the full name, and the extension stays null, so
                        // nothing is appended later.
                        FileNameWithoutExtn = FileNameWithoutExtn.Substring(0, FileNameWithoutExtn.LastIndexOf('.'));
                        strExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception) { }

                    // Only paths longer than 242 characters are moved and shortened; shorter ones
                    // come back unchanged apart from the uniqueness step.
                    if (DestinationFilePath.Length > 242)
                    {
                        shortFilePath = true;
                    }

                    if (shortFilePath)
                    {
                        // create an folder called issues file on Export Destination Path if it doesn't exists.

                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            // With no short folder given, the file stays in its own folder and
                            // only its name is trimmed. No issue folder is used and no event is
                            // raised.
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            // With a short folder, the file moves into the issue subfolder under
                            // it, which is created on demand. Disk-full error codes raise
                            // eDriveFullInfo.
                            if (!System.IO.Directory.Exists(ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName))
                            {
                                try
                                {
                                    System.IO.Directory.CreateDirectory(ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName);
                                }
                                catch (System.IO.IOException ioex)
                                {
                                    int errCode = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & 0xFFFF;

                                    if (errCode == 39 || errCode == 112)
                                    {
                                        raiseEvent();
                                    }
                                }
                                ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName;

                                if (m_isRaiseLongFilePath)
                                {
                                    // Tells subscribers the original path and the issue folder the
                                    // file was moved into, unless an attachment path cleared the
                                    // flag.
                                    ExportFileInfo obj = new ExportFileInfo();
                                    obj.OriginalFileName = TempFilePath;
                                    obj.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(obj);
                                }
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName;

                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo obj = new ExportFileInfo();
                                    obj.OriginalFileName = TempFilePath;
                                    obj.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                        onExportFileNameChanged(obj);
                                }
                            }

                        }
                        TempFilePath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + FileNameWithoutExtn;

                        int i = FileNameWithoutExtn.Length;
                        if (TempFilePath.Length > 242)
                        {
                            // Drops one character at a time from the end of the name until folder
                            // plus name is at most 242 characters, keeping at least one character.
                            // For example, a 230-character folder, a backslash and a 20-character
                            // name make 251, so 9 characters are removed. The extension is
                            // appended after this check.
                            while (TempFilePath.Length > 242)
                            {
                                if (i == 1)
                                {
                                    break;
                                }
                                TempFilePath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + FileNameWithoutExtn.Substring(0, i - 1);
                                i--;
                            }
                        }
                        else
                        {
                            DestinationFilePath = TempFilePath + strExtension;
                        }

                        string DestinationFilePathWithoutChar = TempFilePath + strExtension;
                        // The shortened name may clash with an existing file, so it is numbered
                        // again if needed.
                        if (File.Exists(DestinationFilePathWithoutChar))
                        {
                            DestinationFilePathWithoutChar = CreateNewFileIsFileExistAlready(DestinationFilePathWithoutChar);
                            TempFilePath = DestinationFilePathWithoutChar;
                        }
                        else
                            TempFilePath += strExtension;
                    }
                    else
                    {
                        TempFilePath = DestinationFilePath;
                    }
                }

                // The result goes back through the ref parameter. When an exception is caught, the
                // path holds whatever value it had reached before the failure.
                DestinationFilePath = TempFilePath;
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->GetShortFilePathIfExceedsLongPath :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            // Always restores event raising, so a caller that cleared the flag must clear it again
            // before its next call.
            m_isRaiseLongFilePath = true;
            return shortFilePath;
        }

        /// <summary>
        /// Create New File If File Exist Already.
        /// </summary>
        /// <param name="p_strFilePath"></param>
        /// <returns></returns>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            string strFileFolderPath = string.Empty;
            string strFileNameWithOutExtn = string.Empty;
            string strFileExtension = string.Empty;
            int strLoop = 1;
            try
            {
                // Provide filename without extension; You may find filename without extension with 
                // Path.GetFileNameWithoutExtension(Filename)  
                strFileNameWithOutExtn = Path.GetFileNameWithoutExtension(p_strFilePath);

                // Here you store your file Directory 
                strFileFolderPath = Path.GetDirectoryName(p_strFilePath);

                // Here you store the extension of a file that has to save in local with
                strFileExtension = Path.GetExtension(p_strFilePath);

                // Tries base(1), base(2) and so on, with the counter rising from 1 and the base
                // name fixed. If "a.html" and "a(1).html" exist, the result is "a(2).html". A path
                // that does not exist is returned unchanged.
                while (File.Exists(p_strFilePath))
                {
                    // DummyImgae.jpg exists; so try DummyImage(1).jpg 
                    //if  DummyImage(1).jpg is also exists then try DummyImage(2).jpg 
                    //and continue this loop until you not get file which is not exists
                    p_strFilePath = strFileFolderPath + "\\" + strFileNameWithOutExtn + "(" + strLoop++ + ")" + strFileExtension;
                }
            }
            catch (Exception)
            {
            }
            return p_strFilePath;

        }

        /// <summary>
        /// Remove Invalid Chars From File Path
        /// </summary>
        /// <param name="p_strFilePath"></param>
        /// <returns></returns>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string strFilePath = p_strFilePath;
            string strNetworkDrivePath = null;
            string strFileName = null;

            try
            {
                // Splits at the first backslash. The part before it, such as "C:", is kept as it
                // is, so the drive colon survives. Only the rest is cleaned.
                strNetworkDrivePath = p_strFilePath.Substring(0, p_strFilePath.IndexOf(@"\", 0));
                strFileName = p_strFilePath.Substring(p_strFilePath.IndexOf(@"\", 0));

                foreach (char c in Path.GetInvalidPathChars())
                {
                    strFileName = strFileName.Replace(c, '_');
                }
                // Wildcards, quotes, slashes, angle brackets and colons become underscores, but
                // backslashes stay as separators. For example, "C:\out\a:b?.html" becomes
                // "C:\out\a_b_.html". A path with no backslash throws above, and both parts stay
                // null, so an empty string is returned.
                strFileName = strFileName.Replace("*", "_");
                strFileName = strFileName.Replace("\"", "_");
                strFileName = strFileName.Replace("?", "_");
                strFileName = strFileName.Replace("/", "_");
                strFileName = strFileName.Replace(">", "_");
                strFileName = strFileName.Replace("<", "_");
                strFileName = strFileName.Replace(":", "_");
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("CalendarToHtml->RemoveInvalidCharsFromFilePath :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + ex.StackTrace);
            }
            return strNetworkDrivePath + strFileName;
        }

        /// <summary>
        /// Event Delegate ExportDriveFullInfo
        /// </summary>
        public delegate void ExportDriveFullInfo();

        /// <summary>
        /// ExportFileNameChanged
        /// </summary>
        /// <param name="p_exportFileNameChangedInfo"></param>
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);
    }
}
