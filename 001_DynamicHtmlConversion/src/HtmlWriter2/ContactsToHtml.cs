/*
 * Renders a contact item as an HTML page. The constructor loads an encrypted XML map of property
 * names to display labels and visibility flags. SaveContact walks the contact's public properties
 * by reflection and appends one table row for each mapped, visible, non-null value. It then
 * settles the target path: a "(n)" suffix avoids name collisions, and paths longer than 242
 * characters are moved into a short folder. It writes the UTF-8 HTML when export is requested and
 * copies attachments into a folder named after the contact. eDriveFullInfo reports disk-full
 * conditions and onExportFileNameChanged reports relocated paths; m_isRaiseLongFilePath is cleared
 * before attachment paths are shortened, so only the main file's relocation is reported.
 */
using log4net;
using log4net.Config;
using TORTEZA.MailExaminerCommon;
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Linq;
using TORTEZA.DalvoNix;

using TORTEZA.MailbeeHelper;
using TORTEZA.MailbeeHelper.Properties;
using Aspose.Words;

namespace HtmlWriter2
    {
        class ContactsToHtml
        {
            #region members
            /// <summary>
            /// Not read or written by any code in this class.
            /// </summary>
            bool m_diskFullInfo = true;
            /// <summary>
            /// When true, GetShortFilePathIfExceedsLongPath raises onExportFileNameChanged as it
            /// relocates a long path. That method sets it back to true on every exit, so
            /// SaveAllAttachmentsToDestFolder clears it again before each call it makes for the
            /// attachment folder and each attachment file.
            /// </summary>
            bool m_isRaiseLongFilePath = true;
            #endregion

            #region delegates
            /// <summary>
            /// Handler signature for the drive-full notification. It carries no arguments, so
            /// subscribers learn only that a disk-full condition was seen.
            /// </summary>
            public delegate void ExportDriveFullInfo();
            /// <summary>
            /// Raised through raiseEvent when creating a directory fails with error code 39 or 112,
            /// or when an exception message reports that the disk has no space. Exceptions thrown
            /// by subscribers are logged and swallowed.
            /// </summary>
            public event ExportDriveFullInfo eDriveFullInfo;

            /// <summary>
            /// Handler signature for the relocation notice; the argument holds the original full
            /// path and the short folder it was moved to.
            /// </summary>
            public delegate void ExportFileNameChanged(TORTEZA.Writer.ExportFileInfo p_exportFileNameChangedInfo);
            /// <summary>
            /// Raised by GetShortFilePathIfExceedsLongPath only when a path longer than 242
            /// characters is moved into a non-empty ShortFolderPath and m_isRaiseLongFilePath is
            /// true. ChangedFileName receives the folder, not the final file path.
            /// </summary>
            public event ExportFileNameChanged onExportFileNameChanged;
            #endregion

            /// <summary>
            /// Property name to label and visibility, filled once by the constructor. SaveContact
            /// emits a row only for properties found here whose ShowInMSG is true, so an empty map
            /// yields a table with no rows.
            /// </summary>
            private Dictionary<string, PropertyDetails> m_ContactsProperties = new Dictionary<string, PropertyDetails>();

            #region constructor


            /// <summary>
            /// Must complete before SaveContact is used, because the row filter depends on the map
            /// loaded here.
            /// </summary>
            public ContactsToHtml()
            {
                // Sets up log4net from the application configuration, so the Message logger calls
                // used throughout have somewhere to write.
                log4net.Config.XmlConfigurator.Configure();
                // The XML file is looked up in an XML subfolder beside the executing assembly. If
                // the file is missing or unreadable, the map is simply empty and no exception
                // reaches the caller.
                m_ContactsProperties = GetPropertyDetailsFromXMLFile(getApplicationPath() + "\\XML\\ContactProperties.xml");
            }
            #endregion
            #region GetMetaDataForContact
            /// <summary>
            /// This function is used to get the property details like name,displayname,options from XML files
            /// </summary>
            /// <param name="XmlFilePath"></param>
            /// <returns></returns>
            internal Dictionary<string, PropertyDetails> GetPropertyDetailsFromXMLFile(string XmlFilePath)
            {

                // Returns a new dictionary in every case: it is empty when the file is missing,
                // when decryption yields nothing, or when loading the document throws. Otherwise
                // it holds one entry for each qualifying Property element.
                XmlDocument xmlDoc = null;
                Dictionary<string, PropertyDetails> propDetails = new Dictionary<string, PropertyDetails>();
                // Shared by all loop iterations, but bool.TryParse always assigns it, so no value
                // carries over between nodes.
                bool isValue = true;

                try
                {
                    if (File.Exists(XmlFilePath))
                    {
                        // The file is stored encrypted; DecryptXMLFile turns it into XML text,
                        // which is then parsed from a string rather than read directly from disk.
                        FileProtection objFileProt = new FileProtection();
                        string xmlContent = objFileProt.DecryptXMLFile(XmlFilePath);
                        if (!String.IsNullOrEmpty(xmlContent))
                        {
                            xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(xmlContent);

                            // GetElementsByTagName matches Property elements at any depth, not
                            // only direct children of the root.
                            XmlNodeList itemsNodeList = xmlDoc.GetElementsByTagName("Property");
                            if (itemsNodeList != null && itemsNodeList.Count > 0)
                            {
                                foreach (XmlNode item in itemsNodeList)
                                {
                                    // Each node has its own try block, so one malformed element is
                                    // logged and skipped while the rest still load.
                                    try
                                    {
                                        // Elements missing any of the three attributes are skipped
                                        // silently, without logging.
                                        if (item.Attributes["Name"] != null && item.Attributes["DisplayName"] != null && item.Attributes["ShowInPDF"] != null)
                                        {
                                            PropertyDetails objPropDetails = new PropertyDetails();
                                            objPropDetails.Name = item.Attributes["Name"].Value;
                                            objPropDetails.DisplayName = item.Attributes["DisplayName"].Value;
                                            // The ShowInPDF attribute drives the ShowInMSG flag.
                                            // TryParse accepts "true" or "false" in any case; any
                                            // other text, such as "yes" or "1", yields false and
                                            // hides the property.
                                            bool.TryParse(item.Attributes["ShowInPDF"].Value, out isValue);
                                            objPropDetails.ShowInMSG = isValue;


                                            // On duplicate names the first element wins and later
                                            // ones are ignored, because Add would otherwise throw.
                                            if (!propDetails.ContainsKey(item.Attributes["Name"].Value))
                                            {
                                                propDetails.Add(item.Attributes["Name"].Value, objPropDetails);
                                            }
                                            objPropDetails = null;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        Message.ObjLogger.Error("ContactsToHtml->GetPropertyDetailsFromXMLFile :: while reading property from xml file");
                                    }
                                }
                            }
                        }
                    }
                    else
                    { }
                }
                catch (Exception ex)
                {
                    // Failures in decryption or XML parsing end up here; entries added before the
                    // failure are kept and returned.
                    Message.ObjLogger.Error("ContactsToHtml->GetPropertyDetailsFromXMLFile :: ", ex);
                    Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                }
                return propDetails;
            }
            #endregion
            #region getApplicationPath
            /// <summary>
            /// This function is used to get the path of the application
            /// </summary>
            /// <returns></returns>
            internal string getApplicationPath()
            {
                // If locating the assembly throws, the error is logged and this initial text is
                // returned unchanged, so any path built from it will not exist.
                string path = "getApplicationPath";
                try
                {
                    // Uses the directory of the assembly holding this class, not the process
                    // working directory.
                    path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("ContactsToHtml->getApplicationPath :: " + ex.Message);
                    Message.ObjLogger.Error("Stack Strace :: " + ex.StackTrace);
                }
                return path;
            }
            #endregion
            #region eDeleteDiskFullInfo
            /// <summary>
            /// This function is used to raise the drive full info event
            /// </summary>
            private void objMethods_eDriveFullInfo()
            {
                try
                {
                    // The null check skips raising when nothing is subscribed; invoking a null
                    // delegate would throw.
                    if (eDriveFullInfo != null) eDriveFullInfo();
                }
                catch (Exception ex)
                {
                    // Any exception thrown by a subscriber is logged here and not passed on to the
                    // caller.
                    Message.ObjLogger.Error("ContactsToHtml->objMethods_eDriveFullInfo :: ", ex);
                    Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                }
            }
            #endregion
            #region raiseEvent
            /// <summary>
            /// This function is used to raise the drive full info event
            /// </summary>
            private void raiseEvent()
            {
                try
                {
                    // Called by CreateHtml, GetShortFilePathIfExceedsLongPath and
                    // SaveAllAttachmentsToDestFolder when they detect a full disk. Handler
                    // exceptions are logged, so the caller's own error handling goes on.
                    if (eDriveFullInfo != null) eDriveFullInfo();
                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("ContactsToHtml->raiseEvent :: " + ex.Message);
                    Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                }
            }
            #endregion
            #region RemoveInvalidCharsFromFileName
            /// <summary>
            /// This function is used to remove the inavlid character from the subject line and user for saving the file in the disk.
            /// </summary>
            /// <param name="filename"></param>
            /// <returns></returns>
            public string RemoveInvalidCharsFromFileName(string filename)
            {
                // Replaces each character that Path.GetInvalidFileNameChars reports with an
                // underscore; for example, "Smith: A/B?" becomes "Smith_ A_B_" on Windows. A null
                // input makes Replace throw, which is logged, and null is returned.
                string sanitisedNameToReturn = filename;
                try
                {
                    foreach (char c in Path.GetInvalidFileNameChars())
                    {
                        sanitisedNameToReturn = sanitisedNameToReturn.Replace(c, '_');
                    }
                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("ContactsToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                    Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                }

                return sanitisedNameToReturn;
            }
            #endregion
            #region SaveContact
            /// <summary>
            /// This function is used to save the contact in the html
            /// </summary>
            /// <param name="p_Params"></param>
            /// <param name="SavedFilePath"></param>
            /// <param name="FileNameChanged"></param>
            /// <param name="IsExportToHTML"></param>
            /// <returns></returns>
            internal bool SaveContact(TORTEZA.Writer.CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool IsExportToHTML)
            {
                // Reports true only when the HTML write and the attachment save both succeed and
                // HtmlContent was set. Any exception that reaches the outer catch leaves it false.
                bool isSuccess = false;
                // Starts true and is cleared by a failed HTML write or a failed attachment save.
                // When IsExportToHTML is false nothing is written, so it stays true.
                bool isWritten = true;
                SavedFilePath = null;
                FileNameChanged = false;
                StringBuilder objbuild = null;
                byte[] byData = null;
                FileStream fs = null;
                bool isShortFilePath = false ;
                string strFileName = null;
                Random rndm = new Random();
                // Random file name in the temp folder; the finally block deletes a file at this
                // path if one exists.
                string strTempPath = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar.ToString() + rndm.Next().ToString() + ".html";
                int shortFilePathId = 0;
                // Keeps the caller's font size, because the table-building loop below overwrites
                // Font_Size and it is put back after the loop.
                string FontSize = p_Params.pdfPageDetails.Font_Size;
                try
                {
                    // Only the file name part is sanitised here; the destination folder is used as
                    // given.
                    strFileName = this.RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);

                    // Trailing backslashes are trimmed before the separator is added, so "D:\out\"
                    // and "D:\out" both give "D:\out\Name.html".
                    SavedFilePath = p_Params.DestinationFolderPath.TrimEnd(new char[] { '\\' }) + Path.DirectorySeparatorChar  + strFileName + ".html";
                    
                    // The cast throws if the generic item is not a ContactItem; the outer catch
                    // logs it and SaveContact returns false.
                    ContactItem objCntItm = (ContactItem)p_Params.objGenericMsgItem;
                    objbuild = new StringBuilder();
                    PropertyInfo[] itemProperties = objCntItm.GetType().GetProperties();

                    objbuild.Append("<html>"
                                + "<font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");
                    // The subject heading is HTML-encoded, so markup characters in the subject
                    // show as text.
                    objbuild.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objCntItm.Subject) + "</h1>");

                    objbuild.Append("<html>"
                                  + "<font face=\"" + p_Params.pdfPageDetails.Font_Family + "\" font-size:" + p_Params.pdfPageDetails.Font_Size + ".0pt color=" + p_Params.pdfPageDetails.Font_Color + ">");

                    objbuild.Append("<table border ='1' align ='center'>");


                    try
                    {
                        int newFontSize = 0;
                        // Enlarges the size used in table cells: new = size + 10 + (size − 8)
                        // below 15, and size + 11 + (size − 8) otherwise. For "12" that gives 12 +
                        // 10 + 4 = 26; for "16" it gives 16 + 11 + 8 = 35. A non-numeric size
                        // throws, is ignored, and leaves Font_Size unchanged.
                        if (Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) < 15)
                        {
                            int fontsize = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                            newFontSize = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (10 + fontsize);
                        }
                        else
                        {
                            int fontsize = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) - 8;
                            newFontSize = Convert.ToInt32(p_Params.pdfPageDetails.Font_Size) + (11 + fontsize);
                        }
                        // AppendProperty reads Font_Size from p_Params, so writing the enlarged
                        // value back is what makes each row use it as a pixel size.
                        p_Params.pdfPageDetails.Font_Size = newFontSize.ToString();
                    }
                    catch (Exception)
                    {

                    }

                    // Properties are visited in the order reflection returns them, which sets the
                    // order of the rows.
                    foreach (PropertyInfo item in itemProperties)
                    {
                        // Each property has its own try block, so a failing getter drops only that
                        // row.
                        try
                        {
                            String propName = item.Name;
                            // Substring tests: any property whose name contains "_ID", "RTF",
                            // "ICSPath" or "Attachments" is never shown, even if the XML map lists
                            // it as visible.
                            if (!propName.Contains("_ID") && !propName.Contains("RTF") && !propName.Contains("ICSPath") && !propName.Contains("Attachments"))
                            {
                                object value = objCntItm.GetType().GetProperty(propName).GetValue(objCntItm, null);

                                // Used only when Body is null and RTFBody holds text. The RTF is
                                // converted to HTML so the contact's notes still appear, and only
                                // when the license check passes; otherwise the Body row is left
                                // out, because value stays null.
                                if (propName.Equals("Body") && objCntItm.Body == null && objCntItm.RTFBody != null)
                                {
                                    string licensePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\unis0000.dat";
                                    FileProtectionAsposePDF objFileProt = new FileProtectionAsposePDF();
                                    bool isValid = objFileProt.IsValidAsposeLicense(licensePath);
                                    if (isValid)
                                    {
                                        value = objCntItm.GetType().GetProperty("RTFBody").GetValue(objCntItm, null);
                                        byte[] byteArray = Encoding.ASCII.GetBytes(objCntItm.RTFBody);
                                        // The temp file names are joined to TempStorageFolderPath
                                        // with no separator, so the files land inside that folder
                                        // only when its path ends with one. The fixed names mean
                                        // each contact overwrites the previous contact's temp
                                        // files.
                                        FileStream fileStream = new FileStream(p_Params.TempStorageFolderPath + "tempRTF.rtf", FileMode.Create, FileAccess.Write, FileShare.None);
                                        if (byteArray != null)
                                        {
                                            fileStream.Write(byteArray, 0, byteArray.Length);
                                            fileStream.Close();
                                            fileStream = null;
                                        }
                                        // Aspose.Words loads the RTF file and saves it as HTML;
                                        // the full HTML text then replaces the value shown in the
                                        // Body row.
                                        Document document = new Document(p_Params.TempStorageFolderPath + "tempRTF.rtf");
                                        document.Save(p_Params.TempStorageFolderPath + "Output.html");
                                        value = System.IO.File.ReadAllText(p_Params.TempStorageFolderPath + "Output.html");
                                        
                                    }
                                }

                                // Both filters must pass: the property must be in the XML map and
                                // its ShowInMSG flag must be true. Null values are skipped here
                                // too.
                                if (!string.IsNullOrEmpty(propName) && value != null && m_ContactsProperties.ContainsKey(propName) && m_ContactsProperties[propName].ShowInMSG)
                                {

                                    if (value.GetType().Name.Equals("DateTime"))
                                    {
                                        // DateTime.MinValue comes back as null, so unset dates are
                                        // not shown; other dates are formatted with the current
                                        // culture.
                                        value = GetDateTimeValue((DateTime)value);
                                    }
                                    // HTML produced from RTF is inserted as markup, unencoded;
                                    // every other value is HTML-encoded, so "<" in a name shows as
                                    // text.
                                    if (value != null)
                                        AppendProperty(m_ContactsProperties[propName].DisplayName, ref objbuild, propName.Equals("Body") && objCntItm.Body == null ? value.ToString() : System.Net.WebUtility.HtmlEncode(value.ToString()), p_Params);
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            Message.ObjLogger.Error("ContactsToHtml->SaveContact :: " + ex.Message);
                            Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                        }
                    }
                    // Puts back the font size captured before the loop, so the caller's p_Params
                    // is unchanged after this call.
                    p_Params.pdfPageDetails.Font_Size = FontSize;
                    objbuild.Append("</table></html>");
                    // Set before any file I/O, so the HTML is available to the caller even when
                    // IsExportToHTML is false.
                    p_Params.HtmlContent = objbuild.ToString();

                    if (File.Exists(SavedFilePath))
                    {
                        // Picks the first free "Name(n).html" so an earlier export is not
                        // overwritten.
                        SavedFilePath = CreateNewFileIsFileExistAlready(SavedFilePath);
                    }
                    // May replace SavedFilePath with a shorter path in the short folder; the flag
                    // it returns is not used later in this method.
                    isShortFilePath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                    if (IsExportToHTML)
                    {
                        // The folder is everything before the last backslash, so the destination
                        // path must use backslashes.
                        string _filePathFolderPath = SavedFilePath.Substring(0, SavedFilePath.LastIndexOf('\\'));

                        if (!Directory.Exists(_filePathFolderPath))
                        {
                            Directory.CreateDirectory(_filePathFolderPath);
                        }
                        try
                        {
                            // FileMode.Create truncates a file left at this path, though the
                            // collision check above normally yields a new name.
                            fs = new FileStream(SavedFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                            byData = Encoding.UTF8.GetBytes(objbuild.ToString());
                            fs.Write(byData, 0, byData.Length);
                        }
                        catch (Exception ex1)
                        {
                            // A write failure is logged and marks the result failed, but
                            // attachments are still processed below.
                            Message.ObjLogger.Error("ContactsToHtml->SaveContact :: " + ex1.Message);
                            Message.ObjLogger.Error("StackTrace :: " + ex1.StackTrace);
                            isWritten = false;
                        }

                    }
                    // The stream is disposed only after the try block, so it is released whether
                    // the write succeeded or failed.
                    if (fs != null)
                        fs.Dispose();
                    fs = null;
                    byData = null;

                    shortFilePathId = 0;
                    if (isShortFilePath)
                        shortFilePathId = 0;
                    // IsExportToHTML is passed as the attachment method's loop flag, so
                    // attachments are written only when exporting. Any attachment failure makes
                    // the whole save report false.
                    isWritten &= SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, IsExportToHTML);
                    // The returned path goes through the path sanitiser, which keeps the part
                    // before the first backslash and replaces reserved characters after it.
                    SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);

                    if (p_Params.HtmlContent != null)
                        isSuccess = isWritten;
                    else
                        isSuccess = false;


                }

                catch (Exception ex)
                {
                    // Errors outside the per-property and write blocks, such as a bad cast or a
                    // null destination folder, end here with the result still false.
                    Message.ObjLogger.Error("ContactsToHtml->SaveContact :: " + ex.Message);
                    Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                }
                finally
                {
                    //Remove the temp file.
                    if (File.Exists(strTempPath))
                        File.Delete(strTempPath);

                    // Runs whether or not an exception occurred; it only drops local references.
                    objbuild = null;
                    rndm = null;

                }
                return isSuccess;
            }
            #endregion
            #region CreateHtml
            /// <summary>
            /// This function is used to create html
            /// </summary>
            /// <param name="SavedFilePath"></param>
            /// <param name="HtmlCreated"></param>
            /// <returns></returns>
            private bool CreateHtml(string SavedFilePath, string HtmlCreated)
            {
                // Copies a finished HTML file to the destination, overwriting it. Returns true on
                // success; on failure it returns false, and also raises eDriveFullInfo when the
                // message reports no disk space.
                bool isSucc = false;
                try
                {
                    File.Copy(HtmlCreated, SavedFilePath, true);
                    isSucc = true;
                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("ContactsToHtml->CreateHtml :: ", ex);
                    Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                    // Detects a full disk by the exception message text, so this check depends on
                    // the English system message.
                    if (ex.Message.Contains("There is not enough space on the disk"))
                    {
                        raiseEvent();
                        isSucc = false;

                    }
                    else
                    {
                        isSucc = false;
                    }
                }
                return isSucc;
            }
            #endregion
            #region GetDateTimeValue
            /// <summary>
            /// This function is used to get the date time value in proper string format.
            /// </summary>
            /// <param name="objDateTime"></param>
            /// <returns></returns>
            private object GetDateTimeValue(DateTime objDateTime)
            {
                // Returns null for DateTime.MinValue, which callers treat as "no value". Any other
                // date is formatted as a string in the current culture.
                string returnval = null;
                try
                {
                    if (objDateTime == DateTime.MinValue)
                    {
                        returnval = null;
                    }
                    else
                    {
                        returnval = Convert.ToString(objDateTime);
                    }
                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("ContactsToHtml->GetDateTimeValue :: " + ex.Message);
                    Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                }
                return returnval;
            }
            #endregion
            #region AppendProperty
            /// <summary>
            /// This function is used to append the property and its value to the string bulder.
            /// </summary>
            /// <param name="p_PropertyName"></param>
            /// <param name="p_objbuild"></param>
            /// <param name="p_item"></param>
            /// <param name="p_Params"></param>
            internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item, TORTEZA.Writer.CreateParams p_Params)
            {
                // First cell holds the label, styled with the current pdfPageDetails font; during
                // SaveContact Font_Size holds the enlarged value, used as px. The label is
                // inserted without HTML encoding.
                p_objbuild.Append("<tr><td style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";vertical-align:top;'>" + p_PropertyName + ":</b> </td>");
                // p_item goes into the cell exactly as given; any encoding is the caller's
                // responsibility.
                p_objbuild.Append("<td><span style='font-size:" + p_Params.pdfPageDetails.Font_Size + "px;color:" + p_Params.pdfPageDetails.Font_Color + ";font-family:\"" + p_Params.pdfPageDetails.Font_Family + "\";word-wrap;' >" + p_item + " </span></td>");
                p_objbuild.Append("</tr>");
            }
            #endregion

            #region GetShortFilePathIfExceedsLongPath
            /// <summary>
            /// This method verifies if the full destination file path exceeds more than 242 characters.
            /// Then it creates the short file name by truncating the actual file name if required).
            /// It reconstructs the file path to fit it below 242 characters if required.
            /// </summary>
            /// <param name="ShortFolderPath"></param>
            /// <param name="DestinationFilePath">As an input string, it contains the actual file path which may exceed 242 chars. As an output, it contains the shortened file path if required</param>
            public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
            {
                // True only when the path after the collision check is longer than 242 characters.
                // DestinationFilePath is updated in place in all non-error cases.
                bool isShortFilePath = false;
                string strTempFilePath = DestinationFilePath;
                string strActualFileName = null;
                string strExtension = null;
                try
                {
                    if (!string.IsNullOrEmpty(strTempFilePath))
                    {
                        // Checked first so that the length test below applies to the
                        // collision-free "(n)" name.
                        if (File.Exists(strTempFilePath))
                        {
                            DestinationFilePath = CreateNewFileIsFileExistAlready(strTempFilePath);
                            strTempFilePath = DestinationFilePath;
                        }
                        // Everything after the last backslash is the file name; a path with no
                        // backslash gives the whole string.
                        strActualFileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                        try
                        {
                            // Splits at the last dot. With no dot, Substring(0, -1) throws, the
                            // catch leaves the whole name in strActualFileName and strExtension
                            // null, and later concatenation adds nothing. Folder paths without
                            // dots pass through this way.
                            strActualFileName = strActualFileName.Substring(0, strActualFileName.LastIndexOf('.'));

                            strExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));

                        }
                        catch (Exception)
                        {
                        }
                        if (DestinationFilePath.Length > 242)
                        {
                            isShortFilePath = true;
                        }

                        if (isShortFilePath)
                        {

                            // With no short folder configured, the path stays in its own directory
                            // and only the file name is trimmed; no rename event is raised in this
                            // case.
                            if (string.IsNullOrEmpty(ShortFolderPath))
                            {
                                ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                            }
                            else
                            {
                                // The short location is always the IssueFileFolderName subfolder
                                // of ShortFolderPath, created on demand.
                                if (!System.IO.Directory.Exists(ShortFolderPath.TrimEnd(new char[] { '\\' }) + System.IO.Path.DirectorySeparatorChar + Message.IssueFileFolderName))
                                {
                                    try
                                    {
                                        System.IO.Directory.CreateDirectory(ShortFolderPath.TrimEnd(new char[] { '\\' }) + System.IO.Path.DirectorySeparatorChar + Message.IssueFileFolderName);
                                    }
                                    catch (System.IO.IOException ex)
                                    {

                                        // The low 16 bits of the exception's HRESULT carry the
                                        // Win32 error code. Codes 39 and 112 raise the drive-full
                                        // event; any other IOException is ignored and the path is
                                        // still used.
                                        int errorCode = System.Runtime.InteropServices.Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                                        if (errorCode == 39 || errorCode == 112)
                                        {
                                            raiseEvent();
                                        }
                                    }
                                    ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + System.IO.Path.DirectorySeparatorChar + Message.IssueFileFolderName;

                                    // Cleared by SaveAllAttachmentsToDestFolder, so attachment
                                    // relocations are not reported to subscribers.
                                    if (m_isRaiseLongFilePath)
                                    {
                                        TORTEZA.Writer.ExportFileInfo info = new TORTEZA.Writer.ExportFileInfo();
                                        info.OriginalFileName = strTempFilePath;
                                        info.ChangedFileName = ShortFolderPath;
                                        if (onExportFileNameChanged != null) onExportFileNameChanged(info);
                                    }
                                }
                                else
                                {
                                    ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + Path.DirectorySeparatorChar  + Message.IssueFileFolderName;
                                    if (m_isRaiseLongFilePath)
                                    {
                                        TORTEZA.Writer.ExportFileInfo info = new TORTEZA.Writer.ExportFileInfo();
                                        info.OriginalFileName = strTempFilePath;
                                        info.ChangedFileName = ShortFolderPath;
                                        if (onExportFileNameChanged != null) onExportFileNameChanged(info);
                                    }
                                }
                            }
                            // Rebuilt from the short folder and the base name without its
                            // extension; the extension is added after the trimming loop.
                            strTempFilePath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + Path.DirectorySeparatorChar + strActualFileName;
                            int _MaxLength = strActualFileName.Length;
                            if (strTempFilePath.Length > 242)
                            {
                                // Drops one trailing character per pass until the length is at
                                // most 242 or one character is left. For example, a 230-character
                                // folder-plus-separator with a 20-character name (250 total) is
                                // cut to a 12-character name, giving 242. The extension is
                                // appended afterwards, so the final path can exceed 242 by its
                                // length.
                                while (strTempFilePath.Length > 242)
                                {
                                    if (_MaxLength == 1)
                                    {
                                        break;
                                    }
                                    strTempFilePath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + Path.DirectorySeparatorChar + strActualFileName.Substring(0, _MaxLength - 1);
                                    _MaxLength = _MaxLength - 1;
                                }
                            }
                            else
                            {
                                DestinationFilePath = strTempFilePath + strExtension;
                            }

                            // With a null extension (no dot in the name), this is just the trimmed
                            // path.
                            string newFilePath = strTempFilePath + strExtension;

                            if (File.Exists(newFilePath))
                            {
                                // The shortened name can clash with an existing file, so it gets
                                // its own "(n)" suffix.
                                newFilePath = CreateNewFileIsFileExistAlready(newFilePath);
                                strTempFilePath = newFilePath;
                            }
                            else
                                strTempFilePath = strTempFilePath + strExtension;
                        }
                        else
                        {
                            // Paths of 242 characters or less are returned unchanged apart from
                            // the collision rename.
                            strTempFilePath = DestinationFilePath;
                        }
                    }
                    // Errors before this line skip it, so DestinationFilePath then keeps whatever
                    // value it held at the point of failure.
                    DestinationFilePath = strTempFilePath;
                }
                catch (Exception ex)
                {
                    Message.ObjLogger.Error("ContactsToHtml->GetShortFilePathIfExceedsLongPath :: ", ex);
                    Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                }
                // Reset on every exit, including after an exception, so callers that want to
                // suppress the event must clear it before each call.
                m_isRaiseLongFilePath = true;
                return isShortFilePath;
            }
            #endregion
            #region CreateNewFileIsFileExistAlready
            /// <summary>
            /// This method is to create a file name (or check if the file name exists already).
            /// </summary>
            /// <param name="p_strFilePath">p_strFilePath contains the file path</param>
            /// <returns></returns>
            internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
            {
                // Appends "(1)", "(2)" and so on before the extension until a name is free. For
                // example, if "D:\out\Ann.html" and "D:\out\Ann(1).html" exist, it returns
                // "D:\out\Ann(2).html".
                string saveFilePath = string.Empty;
                string strActualFileName = string.Empty;
                string strExtension = string.Empty;
                int i = 1;
                try
                {

                    strActualFileName = System.IO.Path.GetFileNameWithoutExtension(p_strFilePath);

                    saveFilePath = System.IO.Path.GetDirectoryName(p_strFilePath);
                    strExtension = System.IO.Path.GetExtension(p_strFilePath);
                    // The suffix is always built from the original base name, so the results are
                    // "Ann(1)", "Ann(2)" and never "Ann(1)(2)".
                    while (File.Exists(p_strFilePath))
                    {
                        p_strFilePath = saveFilePath + Path.DirectorySeparatorChar + strActualFileName + "(" + i++ + ")" + strExtension;

                    }
                }
                catch (Exception)
                { }
                // If a Path call throws, the exception is swallowed and the path returned is
                // whichever one was being tested at that moment.
                return p_strFilePath;//Returning the file name
            }
            #endregion
            #region SaveAllAttachmentsToDestFolder
            /// <summary>
            /// This function is used to save all the attachments from the message to file system.
            /// </summary>
            /// <param name="p_Params"></param>
            /// <param name="AttchList"></param>
            /// <param name="SavedFilePath"></param>
            /// <param name="p_diskFullInfo"></param>
            private bool SaveAllAttachmentsToDestFolder(TORTEZA.Writer.CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
            {
                // Starts true, so when the item has no attachments, or when the loop flag is
                // false, the method reports success without writing anything.
                bool isSucc = true;

                string FolderPath = null;
                FileStream fs = null;
                bool isShortFilePath = false;
                try
                {
                    // Runs at most once: both the success path and every catch path end in break.
                    // A false p_diskFullInfo skips the body entirely.
                    while (p_diskFullInfo)
                    {
                        try
                        {
                            if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                            {
                                FolderPath = null;
                                fs = null;

                                // Suppresses the rename event for the attachment folder path.
                                m_isRaiseLongFilePath = false;
                                FolderPath = p_Params.DestinationFolderPath.TrimEnd(Path.DirectorySeparatorChar );
                                // Attachments go into a folder named after the contact's
                                // destination file name, beside the HTML file.
                                FolderPath = FolderPath + Path.DirectorySeparatorChar  + p_Params.DestinationFileNameWithoutExtension;
                                // A folder path normally has no dot, so it is shortened as a whole
                                // name; a dot in the contact name would instead be taken as the
                                // start of an extension.
                                isShortFilePath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref FolderPath);
                                FolderPath = RemoveInvalidCharsFromFilePath(FolderPath);

                                try
                                {
                                    if (!Directory.Exists(FolderPath))
                                    {
                                        try
                                        {
                                            Directory.CreateDirectory(FolderPath);
                                        }
                                        catch (System.IO.IOException ex)
                                        {
                                            // Directory creation failures do not fail the method;
                                            // the writes below then fail on their own if the
                                            // folder is missing.
                                            isSucc = true;

                                            // Same low-16-bit Win32 code check as in
                                            // GetShortFilePathIfExceedsLongPath; codes 39 and 112
                                            // raise eDriveFullInfo.
                                            int errorCode = System.Runtime.InteropServices.Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                                            if (errorCode == 39 || errorCode == 112)
                                            {
                                                raiseEvent();
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Message.ObjLogger.Error("ContactsToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                                    Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                                }

                                string FilePath = null;
                                foreach (TORTEZA.DalvoNix.Attachment att in p_Params.objGenericMsgItem.Attachments)
                                {
                                    // Cleared again for every attachment, because each shortening
                                    // call sets the flag back to true.
                                    m_isRaiseLongFilePath = false;
                                    FilePath = null;
                                    string strExtension = Path.GetExtension(att.FileName);
                                    // Keeps only the text after the last backslash or forward
                                    // slash, so a name such as "..\x\a.txt" becomes "a.txt".
                                    string strAttName = att.FileName?.Substring(att.FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                                    // The names "." and ".." would refer to a folder, so they are
                                    // replaced by an underscore.
                                    if (strAttName == "." || strAttName == "..") strAttName = "_";
                                    // When the stored file name has no extension, the attachment's
                                    // Extension property is appended; for example, "report" plus
                                    // ".pdf" gives "report.pdf".
                                    if (!string.IsNullOrEmpty(strExtension))
                                        FilePath = FolderPath + Path.DirectorySeparatorChar + strAttName;
                                    else
                                        FilePath = FolderPath + Path.DirectorySeparatorChar + strAttName + att.Extension;
                                    // Sanitised before shortening, so the length check measures
                                    // the final characters.
                                    FilePath = RemoveInvalidCharsFromFilePath(FilePath);
                                    isShortFilePath = GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref FilePath);

                                    // Embedded messages of the Mail type are converted and saved
                                    // as messages instead of being written as raw bytes.
                                    if (att.IsEmbeded && att.EmbeddedMessage.GetType().ToString() == "TORTEZA.DalvoNix.Mail")
                                    {
                                        TORTEZA.MessagingHelper.MailManipulator objManipulator = new TORTEZA.MessagingHelper.MailManipulator();
                                        // An empty extension or ".eml", compared without regard to
                                        // case, saves the message as EML.
                                        if (String.IsNullOrEmpty(att.Extension) || att.Extension.ToLower() == ".eml")
                                        {
                                            TORTEZA.DalvoNix.Mail mailItem = (TORTEZA.DalvoNix.Mail)att.EmbeddedMessage;
                                            objManipulator.convertEmailItemToEml(ref mailItem, FilePath, FilePath);
                                        }
                                        else if (String.IsNullOrEmpty(att.Extension) || att.Extension.ToLower() == ".msg")
                                        {
                                            TORTEZA.DalvoNix.Mail mailItem = (TORTEZA.DalvoNix.Mail)att.EmbeddedMessage;
                                            objManipulator.convertEmailItemToMsg(ref mailItem, FilePath, FilePath);
                                        }
                                    }
                                    else
                                    {

                                        // Each attachment gets its own stream, closed by the using
                                        // block; FileMode.Create overwrites a file already at that
                                        // path.
                                        using (fs = new System.IO.FileStream(FilePath, System.IO.FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                        {
                                            // An attachment with no byte content leaves an empty
                                            // file.
                                            if (att.AsArray != null) fs.Write(att.AsArray, 0, att.AsArray.Length);


                                        }
                                    }

                                }
                            }
                            isSucc = true;
                            break;
                        }
                        catch (Exception ex)
                        {
                            // One failing attachment stops the remaining ones and makes the method
                            // return false.
                            Message.ObjLogger.Error("ContactsToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                            Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                            // The disk-full case is detected by message text and raises
                            // eDriveFullInfo before the method returns false.
                            if (ex.Message.Contains("There is not enough space on the disk"))
                            {
                                raiseEvent();
                                isSucc = false;
                                break;
                            }
                            else
                            {
                                isSucc = false;
                                break;
                            }
                        }

                    }



                }
                catch (Exception ex)
                {
                    isSucc = false;
                    Message.ObjLogger.Error("ContactsToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                    Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                }
                finally
                {
                    //Dispose off the filestream object created
                    if (fs != null)
                    {
                        // The using block has already disposed the stream in normal runs; a second
                        // Dispose call on a FileStream has no effect.
                        fs.Dispose();
                        fs = null;
                    }
                }
                return isSucc;

            }
            #endregion

            #region RemoveInvalidFilePath
            /// <summary>
            /// This function removes the invalid characters from the file path.
            /// </summary>
            /// <param name="p_strFilePath"></param>
            /// <returns></returns>
            public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
            {
                // Splits the path at its first backslash: the drive part before it is kept as is,
                // and reserved characters after it become underscores. For example,
                // "C:\a:b\c?.html" becomes "C:\a_b\c_.html".
                string removeInvalid = p_strFilePath;
                string driveName = null;
                string pathAfterDrive = null;
                try
                {
                    // The colon after the drive letter is in this kept part, so it survives the
                    // colon replacement below.
                    driveName = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                    pathAfterDrive = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));
                    // Path.GetInvalidPathChars covers control characters and a few symbols; the
                    // explicit replacements below add the other reserved characters.
                    foreach (char c in Path.GetInvalidPathChars())
                    {
                        pathAfterDrive = pathAfterDrive.Replace(c, '_');
                    }
                    pathAfterDrive = pathAfterDrive.Replace("*", "_");//remove * (asterisk) symbol, as it is a reserved character
                    pathAfterDrive = pathAfterDrive.Replace("\"", "_");//remove " (quote) symbol, as it is a reserved character
                    pathAfterDrive = pathAfterDrive.Replace("?", "_"); //remove ? (question mark) symbol, as it is a reserved character
                    // A forward slash is replaced, not treated as a separator, so only backslashes
                    // divide folders in the result.
                    pathAfterDrive = pathAfterDrive.Replace("/", "_"); //remove / (forward slash ) symbol, as it is a reserved character
                    pathAfterDrive = pathAfterDrive.Replace(">", "_");  //remove > (greater than) symbol, as it is a reserved character
                    pathAfterDrive = pathAfterDrive.Replace("<", "_"); //remove < (less than) symbol, as it is a reserved character
                    pathAfterDrive = pathAfterDrive.Replace(":", "_"); //remove : (colon) symbol, as it is a reserved character
                }
                catch (Exception ex)
                {
                    // A null path, or one with no backslash, makes Substring throw; the error is
                    // logged and the parts assigned so far are joined and returned.
                    Message.ObjLogger.Error("ContactsToHtml->RemoveInvalidCharsFromFilePath :: " + ex.Message);
                    Message.ObjLogger.Error("StackTrace ::" + ex.StackTrace);
                }

                return driveName + pathAfterDrive;

            }
            #endregion
        }
        /// <summary>
        /// One entry of the property map: the name as found on the contact type, the label shown in
        /// the table, and whether the row is shown.
        /// </summary>
        class PropertyDetails
        {
            public string Name;
            public string DisplayName;
            /// <summary>
            /// Filled from the XML ShowInPDF attribute, and controls whether SaveContact shows the
            /// property.
            /// </summary>
            public bool ShowInMSG;
            public PropertyDetails()
            {
                Name = null;
                DisplayName = null;
                // Defaults to visible, but the XML loader always overwrites it with the parsed
                // ShowInPDF value.
                ShowInMSG = true;

            }
        }
    }
