/*
 * Stores and reads key/value settings kept in a single encrypted ".prop" file in the executing
 * assembly's folder. Each file is tied to a machine through an "M_ID" entry holding the value of
 * HDDSerialNumber.getSerialNumber(). SetValue either creates a fresh appSettings XML with the key
 * and M_ID, or decrypts the existing .prop, extracts its XML with GetXmlData and adds or updates
 * the key. It then encrypts the XML, wraps it with Parameter.GenerateParameterFile and encrypts
 * the result. GetValue decrypts each .prop, extracts the XML and returns the key's value only when
 * M_ID matches this machine. Both public methods remove their temporary folders in finally blocks
 * and log errors rather than throwing them.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SysLicensGeneration
{
    public class CustomAttributes
    {
        #region Declarations

        String m_ClassName = "CustomAttributes";
        /// <summary>
        /// Path of the working XML. SetValue assigns it both directly and through XmlPath.
        /// </summary>
        String m_strResultPath = null;
        /// <summary>
        /// Supplies the machine value that is stored as M_ID and later compared in GetValue.
        /// </summary>
        HDDSerialNumber f_HDDSerialNumber = new HDDSerialNumber();

        #endregion Declarations

        #region Properties

        /// <summary>
        /// Path of the working xml data
        /// </summary>
        private String XmlPath
        {
            get
            {
                return m_strResultPath;
            }
            set
            {
                m_strResultPath = value;
            }
        }

        #endregion -Properties

        #region PublicMethods
        /// <summary>
        /// This methods is used to set the value against a key named.
        /// </summary>
        /// <param name="p_key">key</param>
        /// <param name="p_value">value</param>
        /// <returns>If success full retuns true other wile Exception will caught</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean SetValue(String p_key, String p_value)
        {
            Boolean f_blnRetValue = false;
            String[] f_strFileName = null;
            SecurityManager f_SecurityManager = null;
            String f_strXmlPath = null;
            try
            {
                // Only the top level of the executing assembly's folder is searched for .prop
                // files.
                String f_strApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                f_strFileName = Directory.GetFiles(f_strApplicationPath, "*.prop", SearchOption.TopDirectoryOnly);

                // With two or more .prop files the method returns false without changing anything.
                // The finally block still runs, but f_strXmlPath is null, so
                // Directory.Exists(null) is false and nothing is deleted.
                if (f_strFileName.Length > 1)
                {
                    //if number of .Prop file is greater than 1 then return the function by returning f_blnRetValue equal false
                    return f_blnRetValue;
                }
                //If the property file is not created then create property file and set the key and value
                XmlDocument f_xmlDoc = null;
                // On first use the new document holds the requested key followed by the M_ID
                // entry.
                if (f_strFileName.Length == 0)
                {
                    // if property file is  not created then create and set the key and value otherwise update the key and value
                    XmlPath = f_strApplicationPath;
                    f_SecurityManager = new SecurityManager();
                    f_xmlDoc = new XmlDocument();
                    XmlElement f_xmlRoot = f_xmlDoc.CreateElement("appSettings");
                    f_xmlDoc.AppendChild(f_xmlRoot);
                    if (f_xmlRoot != null)
                    {
                        XmlElement f_xmlElem1 = f_xmlDoc.CreateElement("add");
                        f_xmlElem1.SetAttribute("key", p_key);
                        f_xmlElem1.SetAttribute("value", p_value);

                        f_xmlRoot.AppendChild(f_xmlElem1);
                    }
                    if (f_xmlRoot != null)
                    {
                        String f_strKey = "M_ID";
                        String f_strValue = f_HDDSerialNumber.getSerialNumber();
                        XmlElement f_xmlElem1 = f_xmlDoc.CreateElement("add");
                        f_xmlElem1.SetAttribute("key", f_strKey);
                        f_xmlElem1.SetAttribute("value", f_strValue);
                        f_xmlRoot.AppendChild(f_xmlElem1);
                    }
                    // The plain XML is built under <appdir>\Test, and any earlier Test folder's
                    // files are removed first.
                    m_strResultPath = f_strApplicationPath + "\\Test";
                    DeleteDecrptFolder(m_strResultPath);
                    if (!Directory.Exists(m_strResultPath))
                    {
                        Directory.CreateDirectory(m_strResultPath);
                    }
                    m_strResultPath = Path.Combine(m_strResultPath, "parameter.xml");
                    f_strXmlPath = m_strResultPath;
                    f_xmlDoc.Save(f_strXmlPath);
                }
                else
                {
                    //if property file is already there then update the key,vlaue information in that file
                    String f_strProp = f_strFileName[0].ToString();
                    f_SecurityManager = new SecurityManager();


                    // GetXmlData reads whatever .prop DecryptParameterFile has left under
                    // <appdir>\DecryptTempParam, so these two calls must stay in this order.
                    f_SecurityManager.DecryptParameterFile(f_strProp);
                    f_strXmlPath = GetXmlData();
                    // A null or empty path means extraction failed. The update is skipped, but
                    // EncryptXMLFile below still receives that path.
                    if (!String.IsNullOrEmpty(f_strXmlPath))
                    {
                        f_xmlDoc = new XmlDocument();
                        f_xmlDoc.Load(f_strXmlPath);
                        XmlNode f_xmlRoot = f_xmlDoc.SelectSingleNode("appSettings");
                        if (f_xmlRoot != null)
                        {
                            // ToXPathLiteral quotes the key so that keys containing apostrophes
                            // still form a valid query. When several entries match, only the first
                            // is updated.
                            XmlNodeList nodelst = f_xmlDoc.SelectNodes("/appSettings/add[@key=" + ToXPathLiteral(p_key) + "]");
                            if (nodelst.Count == 0)
                            {
                                XmlElement f_xmlElem1 = f_xmlDoc.CreateElement("add");
                                f_xmlElem1.SetAttribute("key", p_key);
                                f_xmlElem1.SetAttribute("value", p_value);
                                f_xmlRoot.AppendChild(f_xmlElem1);
                            }
                            else
                            {
                                ((XmlElement)nodelst[0]).SetAttribute("value", p_value);
                            }
                        }

                        f_xmlDoc.Save(f_strXmlPath);
                    }
                }
                // The working XML goes to EncryptXMLFile and then, under the same path, to
                // GenerateParameterFile, which reads that file's bytes as its payload.
                Boolean EncryptXml = f_SecurityManager.EncryptXMLFile(f_strXmlPath);

                if (EncryptXml)
                {
                    Parameter f_Parameter = new Parameter();
                    String strParamPath = f_Parameter.GenerateParameterFile(f_strXmlPath);
                    if (!String.IsNullOrEmpty(strParamPath))
                    {
                        // The new .prop is encrypted last. The result is true whenever
                        // GenerateParameterFile returned a path; EncryptLicensFile's outcome is
                        // not checked.
                        f_SecurityManager.EncryptLicensFile(strParamPath);
                        f_blnRetValue = true;
                    }
                }
            }
            catch (Exception f_ExceptionObject)
            {
                f_blnRetValue = false;
                ExceptionLogger.LogError(m_ClassName, "SetValues", f_ExceptionObject);
            }
            finally
            {
                // Removes the folder that holds the working XML, together with its files: Test for
                // a new file, otherwise the folder of the path GetXmlData returned.
                if (Directory.Exists(Path.GetDirectoryName(f_strXmlPath)))
                {
                    DeleteDecrptFolder(Path.GetDirectoryName(f_strXmlPath));
                }
            }

            return f_blnRetValue;
        }

        /// <summary>
        /// Returns the value against corresponding key
        /// </summary>
        /// <param name="p_key">Key value </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetValue(String p_key)
        {
            // Computed outside the try so that the finally block can build the DecryptTempParam
            // path.
            String f_strApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String f_strValue = null;
            try
            {
                String[] f_strFileName = null;
                f_strFileName = Directory.GetFiles(f_strApplicationPath, "*.prop", SearchOption.TopDirectoryOnly);



                // Every .prop is checked in turn, and a later file containing the key overwrites
                // an earlier value. A file whose M_ID differs throws and ends the loop, keeping
                // any value already found.
                foreach (String f_strProp in f_strFileName)
                {
                    String f_strValProp = f_strProp.ToString();
                    SecurityManager f_SecurityManager = new SecurityManager();
                    f_SecurityManager.DecryptParameterFile(f_strValProp);
                    String f_XmlPath = GetXmlData();
                    XmlDocument f_xmlDoc = new XmlDocument();
                    // If GetXmlData returned null, ToString throws here; the catch logs it and the
                    // method returns whatever was found before.
                    f_xmlDoc.Load(f_XmlPath.ToString());
                    // A file without an M_ID entry is skipped without error.
                    XmlNode f_xmlrootMID = f_xmlDoc.SelectSingleNode("appSettings/add[@key='M_ID']");
                    if (f_xmlrootMID != null)
                    {
                        String f_strKeyMID = null;
                        if (f_xmlrootMID.Attributes["value"] != null)
                        {
                            f_strKeyMID = f_xmlrootMID.Attributes["value"].Value;
                        }
                        if (f_strKeyMID != null)
                        {

                            // The key is read only when the stored M_ID equals this machine's
                            // current value. Otherwise "Invalid Property File" is thrown, logged
                            // and the method returns.
                            if (f_strKeyMID == f_HDDSerialNumber.getSerialNumber())
                            {
                                XmlNode f_xmlroot = f_xmlDoc.SelectSingleNode("appSettings/add[@key=" + ToXPathLiteral(p_key) + "]");
                                if (f_xmlroot != null)
                                {
                                    if (f_xmlroot.Attributes["value"] != null)
                                    {
                                        f_strValue = f_xmlroot.Attributes["value"].Value;
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Invalid Property File");
                            }

                        }

                    }
                }
            }
            catch (Exception f_ExceptionObject)
            {
                ExceptionLogger.LogError(m_ClassName, "GetValues", f_ExceptionObject);
            }
            finally
            {
                //delete the Folder which is created decryption
                DeleteDecrptFolder(Path.Combine(f_strApplicationPath, "DecryptTempParam"));
            }
            return f_strValue;
        }
        #endregion PublicMethods

        #region InternalMethods
        /// <summary>
        /// To delete the exiting folder,subfolder and file within folder
        /// if exist contents
        /// </summary>
        /// <param name="f_strApplicationPath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void DeleteDecrptFolder(String f_strApplicationPath)
        {
            try
            {
                // Deletes top-level files one by one, logging and skipping any that fail, then
                // removes the folder. Directory.Delete without recursion throws if subfolders or
                // undeleted files remain, and that is caught and logged.
                if (Directory.Exists(f_strApplicationPath))
                {
                    String[] f_files = Directory.GetFiles(f_strApplicationPath);

                    for (int i = 0; i < f_files.Length; i++)
                    {
                        try
                        {
                            File.Delete(f_files[i]);
                        }
                        catch (Exception Ex)
                        {
                            ExceptionLogger.LogError("LicenseDetails", "DeleteFile", Ex);
                        }
                    }



                    Directory.Delete(f_strApplicationPath);
                }
            }
            catch (Exception f_objEx)
            {
                ExceptionLogger.LogError("LicenseDetails", "DeleteDecrptFolder", f_objEx);
            }
        }
        /// <summary>
        /// To Get the XML data from a decrypted Param file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        String GetXmlData()
        {
            String f_strSourcepath = null;
            String f_strReadxmlPath = null;
            String f_strApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            try
            {
                Int32 f_intOffsetPoint;
                Int32 f_intPayLoad = 0;
                Byte[] g1 = null;
                f_strSourcepath = f_strApplicationPath + "\\DecryptTempParam";
                // Subfolders are searched too; when several files match, the loop keeps the last
                // one.
                String[] f_files = Directory.GetFiles(f_strSourcepath, "*.prop", SearchOption.AllDirectories);
                if (f_files.Length > 0)
                {
                    for (int i = 0; i < f_files.Length; i++)
                    {
                        f_strSourcepath = f_files[i];
                    }
                }
                // If no .prop was found the path still names the folder. File.Exists is false for
                // a folder, so null is returned.
                if (File.Exists(f_strSourcepath))
                {
                    Byte[] f_byArrayReadFromFile = File.ReadAllBytes(f_strSourcepath);
                    //buffer for the 4 byte payload length
                    Byte[] buffer = new Byte[4];
                    if (f_byArrayReadFromFile != null)
                    {
                        //* /Payload Random Offset is Computed here */
                        Int32 f_intPayLoadOffset = f_byArrayReadFromFile[0] % 16;
                        // Reverses the layout written by Parameter.GenerateParameterFile: offset =
                        // byte0 % 16, and the byte at the offset is the payload start. For
                        // example, byte0 = 35 gives offset 3, and byte 3 = 40 means the payload
                        // starts at index 40.
                        f_intOffsetPoint = f_byArrayReadFromFile[f_intPayLoadOffset];
                        Byte f_intRandNum1 = f_byArrayReadFromFile[f_intPayLoadOffset + 1];
                        // The byte after the marker must be zero; otherwise g1 stays null and no
                        // payload is extracted.
                        if (f_intRandNum1 == 0)
                        {
                            // The length follows at offset + 2, in the same BitConverter byte
                            // order that was used to write it.
                            Int32 f_intNextBuff = f_intPayLoadOffset + 2;
                            for (Int32 i = 0; i < buffer.Length; i++)
                            {
                                buffer[i] = f_byArrayReadFromFile[f_intNextBuff++];
                            }
                            // The byte after the length must also be zero; otherwise the length
                            // stays 0 and an empty payload is copied.
                            if (f_byArrayReadFromFile[f_intNextBuff] == 0)
                            {
                                f_intPayLoad = BitConverter.ToInt32(buffer, 0);
                            }

                            //To read data to an array
                            g1 = new Byte[f_intPayLoad];

                            // Copies payload-length bytes starting at the start index; start 40
                            // and length 1000 copy file bytes 40..1039. A failing read is logged
                            // per byte and leaves a zero.
                            for (Int32 i = f_intOffsetPoint, j = 0; i < f_intOffsetPoint + f_intPayLoad; i++, j++)
                            {
                                try
                                {
                                    g1[j] = f_byArrayReadFromFile[i];
                                }
                                catch (Exception f_objEx)
                                {
                                    ExceptionLogger.LogError(m_ClassName, "GetXmlData", f_objEx);
                                }
                            }
                        }
                        // The extracted payload is written next to the decrypted .prop and handed
                        // to DecryptParamXMLFile, whose returned path becomes the result.
                        f_strReadxmlPath = f_strApplicationPath + "\\DecryptTempParam\\Parameter.xml";
                        File.WriteAllBytes(f_strReadxmlPath, g1);
                        SecurityManager f_SecurityManager = new SecurityManager();
                        f_strReadxmlPath = f_SecurityManager.DecryptParamXMLFile(f_strReadxmlPath);
                    }
                }

            }
            catch (Exception f_objEx)
            {
                ExceptionLogger.LogError(m_ClassName, "GetXmlData", f_objEx);
            }
            return f_strReadxmlPath;
        }

        /// <summary>
        /// Quotes a value as an XPath string literal
        /// </summary>
        static String ToXPathLiteral(String p_value)
        {
            // XPath 1.0 string literals have no escape character, so the quoting is chosen by
            // content. No apostrophe gives 'a', an apostrophe alone gives "it's", and both kinds
            // are split with concat: a'b"c becomes concat('a',"'",'b"c').
            if (p_value == null)
            {
                // A null value is matched as the empty string.
                return "''";
            }
            if (!p_value.Contains("'"))
            {
                return "'" + p_value + "'";
            }
            if (!p_value.Contains("\""))
            {
                return "\"" + p_value + "\"";
            }
            return "concat('" + p_value.Replace("'", "',\"'\",'") + "')";
        }
        #endregion InternalMethods


    }
}
