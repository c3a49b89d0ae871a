/*
 * Stores mail items in a backup using the export format chosen by ExportType; each Mail carries
 * the path of an EML file already on disk. IntializeWriter picks the output path. CreateBackupFile
 * then looks up a writer DLL name in an encrypted XML list, loads that DLL from the executing
 * assembly's directory, and asks a factory class found by reflection to create an IWriter. AddItem
 * dispatches each Mail on the stored export type: EML files are moved straight into a folder tree,
 * while the other types go through the writer and then have their EML file deleted. A shared
 * static count in Constants rises for each stored mail and is reported through onItemFound.
 */
using System;
using System.IO;
using System.Collections.Generic;
using TORTEZA.Writer;
using MailBackup.Common;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;
using System.Xml;
using Microsoft.Win32;
using System.Reflection;


namespace MailBackup.Model
{
    /// <summary>
    /// Holds one writer at a time; AddItem chooses its branch from m_ExportType, which only
    /// CreateBackupFile sets, so CreateBackupFile must run before items are added.
    /// </summary>
    internal class WritingManager
    {
        private const string CLASS_NAME = "WritingManager";
        /// <summary>
        /// Writer built by CreateBackupFile; null until then. PST and PAW keep the previous value
        /// when creation returns null. AddItems, AddFolder, ReleaseWriter and the non-EML branches
        /// of AddItem all call through it.
        /// </summary>
        private IWriter m_objWriter;
        private ExportType m_ExportType;
        /// <summary>
        /// Folders searched by GetFolderItem to turn a mail's folder ID into the Folder handed to
        /// the writer.
        /// </summary>
        private List<Folder> m_LstFolders;
        /// <summary>
        /// Read by CreateWriterObject to pick Resume or Genegral mode, so it must be set before
        /// CreateBackupFile or IntializeWriter runs.
        /// </summary>
        public bool m_isResume;

        /// <summary>
        /// Leaves m_LstFolders null, so every GetFolderItem lookup from an instance built this way
        /// returns null.
        /// </summary>
        internal WritingManager()
        {
            m_objWriter = null;
            m_LstFolders = null;
            m_isResume = false;
        }

        /// <summary>
        /// Overwrites the shared static Constants.m_MailCount with lastEmailCount, so counts
        /// reported through onItemFound continue from that value; for example 120 makes the next
        /// stored mail report 121.
        /// </summary>
        internal WritingManager(List<Folder> p_LstFolders, int lastEmailCount)
        {
            m_objWriter = null;
            m_LstFolders = null;
            m_isResume = false;
            Constants.m_MailCount = lastEmailCount;
            m_LstFolders = p_LstFolders;
        }
        internal delegate void ItemFound(Object p_Obj);
        /// <summary>
        /// Raised with the updated Constants.m_MailCount, boxed as an Object, after a mail is
        /// stored; for EML it is raised even when the move fails.
        /// </summary>
        internal event ItemFound onItemFound;

        internal delegate void FileNameChanged(ExportFileInfo p_ObjExportInfo);
        /// <summary>
        /// Raised with the original and changed file name when a path is shortened or relocated
        /// here, or, for MSG only, when the writer reports such a change.
        /// </summary>
        internal event FileNameChanged eFileNameChanged;
        /// <summary>
        /// Passes the writer's file-name event on to this class's subscribers; only the MSG branch
        /// of CreateBackupFile subscribes it, and an exception thrown by a handler is logged rather
        /// than returned to the writer.
        /// </summary>
        private void Writer_onExportFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
            try
            {
                if (eFileNameChanged != null)
                    eFileNameChanged(p_objEptFileInfo);
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "Writer_onExportFileNameChanged", exp);
            }
        }

        /// <summary>
        /// Builds the writer for the export type and returns true only when the created object is
        /// not null. For PST, MBOX, MSG and PAW the DLL name comes from the XML writer list and is
        /// appended to the executing assembly's directory; if no entry matches, the path ends in a
        /// backslash, no file exists there, and the result is false. EML and any unlisted type
        /// create no writer and return false.
        /// </summary>
        public bool CreateBackupFile(ExportType p_ExportType, string p_strDestPath)
        {
            bool retVal = false;
            string outputFilteredDllPath = string.Empty;
            string strWriterName = string.Empty;
            IWriter objWriter = null;
            try
            {
                // Stored before the switch, so AddItem follows this type even when writer creation
                // fails.
                m_ExportType = p_ExportType;
                string strFactoryType;
                string strDllName;

                switch (p_ExportType)
                {
                    case ExportType.PST:
                        GetClassNameFromWriterXMLFile(Constants.WriterName.PSTWriter, out strFactoryType, out strDllName);                       
                        outputFilteredDllPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + strDllName;
                        // The cast throws if the factory returns something that is not an IWriter;
                        // the catch below turns that into false.
                        objWriter  =  (IWriter)CreateWriterObject (p_ExportType, outputFilteredDllPath, p_strDestPath);
                        if (objWriter == null)
                        {
                            MessageConst.m_ExceptionLogger.LogError (CLASS_NAME, "CreateBackupFile", "Writer Object Unable To Initialsise...\n" + outputFilteredDllPath);                           
                        }
                        else
                        {
                            m_objWriter = objWriter;
                        }
                         break;
                    case ExportType.MBOX:
                        GetClassNameFromWriterXMLFile(Constants.WriterName.MBOXWriter, out strFactoryType, out strDllName);
                        outputFilteredDllPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + strDllName;
                        objWriter = (IWriter)CreateWriterObject(p_ExportType, outputFilteredDllPath, p_strDestPath);      
                        m_objWriter = objWriter;
                        break;
                    case ExportType.EML:
                        break;
                    case ExportType.MSG:
                        GetClassNameFromWriterXMLFile(Constants.WriterName.MSGWriter , out strFactoryType, out strDllName);                      
                        outputFilteredDllPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + strDllName;
                        objWriter = (IWriter)CreateWriterObject(p_ExportType,outputFilteredDllPath, p_strDestPath);
                        m_objWriter = objWriter ;                      
                        // Only MSG forwards the writer's file-name changes; the other types never
                        // subscribe.
                        m_objWriter.onExportFileNameChanged += new ExportFileNameChanged(Writer_onExportFileNameChanged);
                        break;
                    case ExportType.PAW:
                        GetClassNameFromWriterXMLFile(Constants.WriterName.PAWWrite, out strFactoryType, out strDllName);;
                        outputFilteredDllPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + strDllName;
                        objWriter = (IWriter)CreateWriterObject(p_ExportType, outputFilteredDllPath, p_strDestPath);
                        if (objWriter == null)
                        {
                            MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CreateBackupFile", "Writer Object Unable To Initialsise...\n" + outputFilteredDllPath);
                        }
                        else
                        {
                            m_objWriter = objWriter;
                        }
                        break;
                }
                retVal = null != objWriter;
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CreateBackupFile", exp);
                return false ;
            }
            finally
            {
                outputFilteredDllPath = null;
            }
            return retVal;
        }

        /// <summary>
        /// This method return maximum possible file size of pst file
        /// </summary>
        /// <returns></returns>
        public int GetMaxPstSize()
        {
            int intSize = 18;
            try
            {
                // The chosen size is used by CreateWriterObject as a count of 1024×1024×1024-byte
                // units, so 45 becomes 48,318,382,080 bytes before the reserve is taken off.
                switch (GetOutlookVersion())
                {
                    case 2000:
                        intSize = 2;
                        break;
                    case 2002:
                        intSize = 2;
                        break;
                    case 2003:
                        intSize = 19;
                        break;
                    case 2007:
                        intSize = 19;
                        break;
                    case 2010:
                        intSize = 45;
                        break;
                    case 2013:
                        intSize = 45;
                        break;
                    case 2016:
                        intSize = 45;
                        break;
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetMaxPstSize", exp);
            }
            finally
            {
                
            }
            return intSize;
        }

        #region Outlook Version

        /// <summary>
        /// Reads the default value of the CurVer subkey under HKEY_CLASSES_ROOT and maps the number
        /// after its last dot to a year; a value ending in .15 gives 15 and returns 2013. A missing
        /// key, a value with no dot, an unlisted number such as 13, or any exception ends at the
        /// final return of 2000.
        /// </summary>
        internal int GetOutlookVersion()
        {
                RegistryKey objKey = null;
            try
            {
                        objKey = Registry.ClassesRoot.
                            OpenSubKey("Outlook.Application\\CurVer", false);
                
                if (objKey != null)
                {
                    // The second argument is returned when the default value is absent; it ends in
                    // .9 and so yields 2000.
                    string strVersion = objKey.GetValue("", "Outlook.Application.9").ToString();
                    // Closed before parsing, since the returns below leave the method with no
                    // finally block to do it.
                    objKey.Close();
                    int intDot = strVersion.LastIndexOf(".");
                    if (intDot >= 0)
                    {
                        // Keeps only the text after the last dot, e.g. a value ending in .16
                        // becomes 16.
                        strVersion = strVersion.Remove(0, intDot + 1);
                        if (strVersion.Equals("9"))
                        {
                            return 2000;
                        }
                        if (strVersion.Equals("10"))
                        {
                            return 2002;
                        }
                        if (strVersion.Equals("11"))
                        {
                            return 2003;
                        }
                        if (strVersion.Equals("12"))
                        {
                            return 2007;
                        }
                        if (strVersion.Equals("14"))
                        {
                            return 2010;
                        }
                        if (strVersion.Equals("15"))
                        {
                            return 2013;
                        }
                        if (strVersion.Equals("16"))
                        {
                            return 2016;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                if (objKey != null)
                    objKey.Close();
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetOutlookVersion", exp);
            }
            return 2000;
        }

        #endregion Outlook Version

        #region Load dll from path

        /// <summary>
        /// This method reads the factory class name and dll name of a writer from the writer XML file.
        /// </summary>
        private void GetClassNameFromWriterXMLFile(string p_WriterName, out string p_FactoryClassName, out string p_DllName)
        {
            // Both outputs stay empty when the XML file is missing, decryption returns nothing, no
            // element matches, or an exception is logged; CreateBackupFile then builds a DLL path
            // with no file name.
            p_FactoryClassName = string.Empty;
            p_DllName = string.Empty;

            FileProtection objFileProtection = null;
            XmlDocument xmlDoc = null;
            XmlNodeList lstXMLNodeList = null;
            try
            {
                if (System.IO.File.Exists(Constants.WriterXmlFilePath))
                {

                    objFileProtection = new FileProtection();
                    // The file on disk is encrypted; DecryptXMLFile returns its XML text, and an
                    // empty result skips parsing.
                    string strDecryptedText = objFileProtection.DecryptXMLFile(Constants.WriterXmlFilePath);

                    if (!string.IsNullOrEmpty(strDecryptedText))
                    {
                        xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(strDecryptedText);

                        lstXMLNodeList = xmlDoc.GetElementsByTagName(Constants.WriterXMLTagName);

                        foreach (XmlNode xs in lstXMLNodeList)
                        {
                            // An element is considered only when it has the name, DLL and
                            // class-name attributes; the tag and writer-name comparisons both
                            // ignore case by lowering each side.
                            if (xs != null && xs.Name.ToLower() == Constants.WriterXMLTagName.ToLower()
                                && xs.Attributes[Constants.RdrWriXMlAttributes.Name] != null
                                && xs.Attributes[Constants.RdrWriXMlAttributes.Dll] != null
                                && null != xs.Attributes[Constants.RdrWriXMlAttributes.ClassName])
                            {
                                // The first matching element wins because of the break, so a
                                // repeated writer name later in the file is ignored.
                                if (xs.Attributes[Constants.RdrWriXMlAttributes.Name].Value.ToLower() == p_WriterName.ToLower())
                                {
                                    p_FactoryClassName = xs.Attributes[Constants.RdrWriXMlAttributes.ClassName].Value;
                                    p_DllName = xs.Attributes[Constants.RdrWriXMlAttributes.Dll].Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetClassNameFromWriterXMLFile", ex);
            }
            finally
            {
                objFileProtection = null;
                xmlDoc = null;
                lstXMLNodeList = null;
            }
        }

        /// <summary>
        /// Wraps a CreateWriterParams in a one-element argument array and passes it to the
        /// reflection loader; process looks up CreateInstance by the runtime types of these
        /// arguments, so the array's contents decide which overload is called. Returns null when
        /// loading fails.
        /// </summary>
        private Object CreateWriterObject(ExportType p_ExportType, string p_strDllFullPathToLoad, string p_strDestPath)
        {
            object[] objParams = null;
            Object ref_object = null;
            try
            {
                objParams = new object[1];
                CreateWriterParams objCWParam = new CreateWriterParams();
                // Mode comes from m_isResume, so resume must be set on this instance before the
                // writer is built.
                if (m_isResume)
                    objCWParam.objMode = Mode.Resume;
                else
                    objCWParam.objMode = Mode.Genegral;
                objCWParam.p_strPath = p_strDestPath;
                if (p_ExportType == ExportType.PST)
                {
                    // Only PST gets a size limit. The int from GetMaxPstSize is held in a long, so
                    // the product cannot overflow: 19 gives 19 × 1,073,741,824 = 20,401,094,656
                    // bytes, minus the 104,857,600-byte reserve, leaving 20,296,237,056.
                    long lngMaxPstSize = GetMaxPstSize();
                    long lngRedundant = 104857600L; //storing extra 100 mb size at the time of adding folder path and adding item for prevent exceeding the limit.
                    objCWParam.SizeLimit = (lngMaxPstSize * 1024 * 1024 * 1024) - lngRedundant;
                }
                objParams[0] = objCWParam;
                ref_object = LoadDllFromPathUsingReflection(p_strDllFullPathToLoad, objParams);
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CreateWriterObject", exp);
            }
            return ref_object;
        }

        /// <summary>
        /// Returns null at once if the file does not exist, which is the case when the DLL name
        /// lookup found nothing. Otherwise it loads the assembly and takes the first class in
        /// GetTypes order that has an ancestor named IWriterFactory and whose direct base class is
        /// abstract, then asks process to call CreateInstance on it. If no type qualifies, or
        /// GetTypes throws, the result is null.
        /// </summary>
        private Object LoadDllFromPathUsingReflection(string p_strDLLFullPathToLoad, object[] p_objParams)
        {
            Assembly objAssembly = null;
            string strModule = string.Empty;
            Object ref_object = null;
            try
            {
                if (!System.IO.File.Exists(p_strDLLFullPathToLoad))
                {
                    return null;
                }
                objAssembly = Assembly.LoadFrom(p_strDLLFullPathToLoad);
                Type[] AssemblyTypes = objAssembly.GetTypes();
                foreach (Type type in AssemblyTypes)
                {
                    if (!type.IsInterface && type.IsClass == true)
                    {
                        if (checkBaseType(type))
                        {
                            if (type.BaseType != null && type.BaseType.IsAbstract)
                            {
                                // The break means later qualifying classes are never tried, even
                                // when this call returns null.
                                ref_object = process(type, "CreateInstance", p_objParams);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadDllFromPathUsingReflection", exp);
            }
            return ref_object;
        }

        /// <summary>
        /// method to process dll
        /// </summary>
        /// <param name="p_Type"></param>
        /// <param name="p_MethodName"></param>
        /// <param name="p_ParameterForMethod"></param>
        /// <returns></returns>
        private object process(Type p_Type, string p_MethodName, object[] p_ParameterForMethod)
        {
            Type[] types = null;
            MethodInfo objMethodInfo = null;
            ConstructorInfo constructor = null;
            Type type = null;
            object ref_object = null;
            object ref_objectInstance = null;            
            int i = 0;
            try
            {
                type = p_Type;
                
                // The signature is built from each argument's runtime type, so the single
                // CreateWriterParams gives CreateInstance(CreateWriterParams). A null argument
                // leaves a null slot, which makes GetMethod throw and the method return null.
                // GetMethod matches by name and exact parameter types; if nothing matches it
                // returns null, the Invoke below throws, and that is logged.
                types = new Type[p_ParameterForMethod.GetUpperBound(0) + 1];

                //this code must be executed only if argument is passed.
                //get the parameters of methods
                foreach (object index in p_ParameterForMethod)
                {
                    try
                    {
                        if (index != null)
                            types[i] = index.GetType();
                        i++;
                    }
                    catch (Exception exp)
                    {
                        MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "process", exp);
                    }
                }
                //get methodinfo instance by passing method and parameters type
                objMethodInfo = type.GetMethod(p_MethodName, types);

                //calling object
                constructor = type.GetConstructor(Type.EmptyTypes);
                // The type needs a public parameterless constructor; without one GetConstructor
                // returns null, this call throws, and the result is null.
                ref_objectInstance = constructor.Invoke(null);

                // The new instance is only the factory; the value CreateInstance returns is what
                // the caller receives and casts to IWriter.
                ref_object = objMethodInfo.Invoke(ref_objectInstance, p_ParameterForMethod);
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "process", exp);
            }
            finally
            {
                objMethodInfo = null;
                constructor = null;
                ref_objectInstance = null;
                type = null;
                types = null;
            }
            return ref_object;
        }

        /// <summary>
        /// Walks up the base-class chain and returns true once a base class's simple name is
        /// exactly IWriterFactory, with case and namespace not considered. It returns false on
        /// reaching a base named object in any case, a null base, a null type, or an exception. The
        /// type itself is never compared, only its ancestors: for Factory deriving from WriterBase
        /// deriving from IWriterFactory, WriterBase is not a match, so it recurses on WriterBase,
        /// whose base matches.
        /// </summary>
        private bool checkBaseType(Type p_type)
        {
            try
            {
                if  (p_type != null)
                {
                    if ( p_type.BaseType != null)
                    {
                        if (p_type.BaseType.Name.ToLower().CompareTo("object") != 0)
                        {
                            if (p_type.BaseType.Name.CompareTo("IWriterFactory") == 0)
                                return true;
                            return checkBaseType(p_type.BaseType);
                        }
                        else
                            return false;
                    }
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "checkBaseType", exp);
            }
            return false;
        }

        #endregion Load dll from path

        internal void IntializeWriter(string p_strDestPathWithUser, ExportType p_ExportType, 
            string p_strUserName, string p_strDestPath)
        {
            string strFilePath = string.Empty;
            try
            {           
                // Creates a Temp folder in the executing assembly's directory when it is absent.
                string strTempFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Temp\\";
                if (!Directory.Exists(strTempFolderPath))
                    Directory.CreateDirectory(strTempFolderPath);
                try
                {
                    if (p_ExportType.Equals(ExportType.PST) || p_ExportType.Equals(ExportType.PAW))
                    {
                         // The extension comes from ExportType.PST, so PAW output also ends in
                         // .pst.
                         strFilePath = p_strDestPathWithUser + "\\" + p_strUserName + "." + ExportType.PST.ToString().ToLower() ;                        
                    }

                    
                    if (p_ExportType.Equals(ExportType.MBOX))
                    {
                        strFilePath = p_strDestPathWithUser + "\\" + p_strUserName + "." + p_ExportType.ToString().ToLower();
                    }

                    // MSG ignores the user-specific path and passes p_strDestPath straight to the
                    // writer.
                    if (p_ExportType.Equals(ExportType.MSG))
                        strFilePath = p_strDestPath;

                    p_strDestPathWithUser = strFilePath;     
                    //Writer intialized with EML format which writes at the time of fetching mail from the server
                    //and hence no extra writer is involved at that level.
                    if (p_ExportType != ExportType.EML)
                        CreateBackupFile(p_ExportType, strFilePath);
                }
                catch (Exception exp)
                {
                    MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "IntializeWriter", exp);
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "IntializeWriter", exp);
            }
        }

        /// <summary>
        /// Returns DestinationFilePath unchanged when it is null, empty, or 242 characters or
        /// shorter. A longer path is moved into ShortFolderPath\BRASATRO, created on demand, or
        /// kept in its own folder when ShortFolderPath is empty. The file name is then cut one
        /// character at a time until the path without its extension fits 242 characters or one
        /// character remains. Afterwards the extension is appended, getNewFileSequence avoids a
        /// clash, and eFileNameChanged reports the old and new names.
        /// </summary>
        internal string GetShortFilePathIfExceedsLongPath(string ShortFolderPath, string DestinationFilePath)
        {
            bool bIsExceeded = false;
            string NewFilePath = DestinationFilePath;
            string strFileName = null;
            string strFileExtn = null;
            try
            {
                if (!string.IsNullOrEmpty(NewFilePath))
                {
                    strFileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    // A file name with no dot makes LastIndexOf return -1 and Substring throw; the
                    // catch then returns the path unchanged.
                    strFileName = strFileName.Substring(0, strFileName.LastIndexOf('.'));

                    // Taken from the last dot of the whole path, so it includes the dot, e.g.
                    // .eml.
                    strFileExtn = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));

                    if (DestinationFilePath.Length > 242)
                    {
                        bIsExceeded = true;
                    }

                    if (bIsExceeded)
                    {
                        //raise event to store old and new file path to be written in the log file.
                        ExportFileInfo objExportFileInfo = new ExportFileInfo();
                        objExportFileInfo.OriginalFileName = DestinationFilePath;

                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            // With no short folder the file stays in its own directory, so only
                            // trimming the name can shorten it.
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            if (!Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\BRASATRO"))
                            {
                                Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\BRASATRO");
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\BRASATRO";
                            }
                            else
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\BRASATRO";
                        }
                        NewFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + strFileName;

                        int intFileLength = strFileName.Length;
                        if (NewFilePath.Length > 242)
                        {
                            // Worked case: a 230-character target folder plus the backslash leaves
                            // room for 11 name characters, so a 20-character name loses 9; the
                            // extension is added after this check, so .eml makes the final path
                            // 246 characters long.
                            while (NewFilePath.Length > 242)
                            {
                                if(intFileLength == 1)
                                {
                                    //ending while loop if file name is not smaller than andy mo0re.
                                    //this will happen if there is deep sub folder structure and the destination path is not even capable of creating the folder.
                                    break;
                                }
                                NewFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + strFileName.Substring(0, intFileLength - 1);
                                intFileLength = intFileLength - 1;
                            }
                        }
                        NewFilePath = NewFilePath + strFileExtn;
                        // Adds (1), (2) and so on only if the shortened path already exists as a
                        // file or folder.
                        NewFilePath = getNewFileSequence(NewFilePath);
                        objExportFileInfo.ChangedFileName = NewFilePath;
                        if (eFileNameChanged != null)
                            eFileNameChanged(objExportFileInfo);
                    }
                    else
                    {
                        //setting the same path.
                        NewFilePath = DestinationFilePath;
                    }

                }

            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetShortFilePathIfExceedsLongPath", exp);
            }
            return NewFilePath;
        }

        /// <summary>
        /// Stores one Mail and, when it is stored, increments Constants.m_MailCount and raises
        /// onItemFound. The Mail's folder path is rewritten in place without its first segment, so
        /// passing the same Mail twice strips two segments. For PST, PAW, MBOX and MSG, the file at
        /// m_strEMLFilePath is deleted once the writer call returns, whether it returned true or
        /// false; EML moves that file instead. Exceptions, including a p_ItemObj that is not a
        /// Mail, are logged and the item is skipped.
        /// </summary>
        internal void AddItem(Object p_ItemObj, string p_strDestPathWithUser)
        {
            string strFolderPath = string.Empty;
            try
            {
                Mail objMail = (Mail)p_ItemObj;               

                // Example: \Mailbox\Inbox\Work becomes \Inbox\Work; a single-segment path gives an
                // empty string, and the Mail keeps its path.
                strFolderPath = GetMailFolderPath(strFolderPath, objMail);
                if (!string.IsNullOrEmpty(strFolderPath))
                   objMail.m_strFolderPath = strFolderPath;

                switch (m_ExportType)
                {
                    case ExportType.EML:                        
                        ConvertMailToEml(objMail, p_strDestPathWithUser);
                        break;

                    case ExportType.PAW:
                        CreateParams objPawParams = new CreateParams();
                        objPawParams.objGenericMsgItem = objMail;
                        objPawParams.DestinationFileNameWithoutExtension = objMail.Subject;
                        objPawParams.DestinationFolderPath = p_strDestPathWithUser + "\\" + objMail.m_strFolderPath.TrimStart('\\');
                        objPawParams.ShortFolderPath = p_strDestPathWithUser;
                        m_objWriter.DiskFullContinue = true;
                        // GetFolderItem returns null when the folder ID is unknown or m_LstFolders
                        // is null, and that null is passed to the writer as it is.
                        if (m_objWriter.AddItem(GetFolderItem(objMail.m_objMailID.m_objFolderID), objPawParams))
                        {
                            Constants.m_MailCount++;
                            if (onItemFound != null)
                                onItemFound(Constants.m_MailCount);
                        }

                        // Delete errors are ignored, so a file that cannot be removed stays behind
                        // without any log entry.
                        try
                        {
                            System.IO.File.Delete(objMail.m_strEMLFilePath);
                        }
                        catch { }

                        break;

                    case ExportType.PST:
                        CreateParams objCreateParams = new CreateParams();
                        objCreateParams.objGenericMsgItem = objMail;
                        objCreateParams.DestinationFileNameWithoutExtension = objMail.Subject;
                        objCreateParams.DestinationFolderPath = p_strDestPathWithUser + "\\" + objMail.m_strFolderPath.TrimStart('\\');
                        objCreateParams.ShortFolderPath = p_strDestPathWithUser;
                        m_objWriter.DiskFullContinue = true;
                        if (m_objWriter.AddItem(GetFolderItem(objMail.m_objMailID.m_objFolderID), objCreateParams))
                        {
                            Constants.m_MailCount++;
                            if (onItemFound != null)
                                onItemFound(Constants.m_MailCount);
                        }

                        try
                        {
                            System.IO.File.Delete(objMail.m_strEMLFilePath);
                        }
                        catch { }

                        break;

                    case ExportType.MBOX:
                        CreateParams objMBoxWriter = new CreateParams();
                        objMBoxWriter.objGenericMsgItem = objMail;
                        objMBoxWriter.DestinationFileNameWithoutExtension = objMail.Subject;
                        objMBoxWriter.DestinationFolderPath = p_strDestPathWithUser + "\\" + objMail.m_strFolderPath.TrimStart('\\');
                        objMBoxWriter.ShortFolderPath = p_strDestPathWithUser;
                        // Unlike the other branches, MBOX writes the mail's folder path onto the
                        // shared Folder from m_LstFolders, so that Folder keeps the path of the
                        // last mail written to it. A null Folder throws on the next line and the
                        // outer catch skips the mail, leaving its EML file in place.
                        Folder p_ObjFolder = GetFolderItem(objMail.m_objMailID.m_objFolderID);
                        p_ObjFolder.m_folderPath = objMail.m_strFolderPath;
                        if (m_objWriter.AddItem(p_ObjFolder, objMBoxWriter))
                        {
                            Constants.m_MailCount++;
                            if (onItemFound != null)
                                onItemFound(Constants.m_MailCount);
                        }
                        try
                        {
                            System.IO.File.Delete(objMail.m_strEMLFilePath);
                        }
                        catch { }
                        break;

                    case ExportType.MSG:
                        CreateParams objCreateParamsMsg = new CreateParams();
                        m_objWriter.DiskFullContinue = true;

                        // MSG replaces an empty subject here because the subject becomes the file
                        // name.
                        if (string.IsNullOrEmpty(objMail.Subject))
                            objMail.Subject = "no subject";

                        // Folder names are cleaned of characters invalid in file names, and the
                        // folder is created up front; creation errors are ignored and the writer
                        // call still goes ahead.
                        string strMailPathMSG = RemoveInvalidChar(objMail.m_strFolderPath);
                        objCreateParamsMsg.objGenericMsgItem = objMail;
                        objCreateParamsMsg.DestinationFileNameWithoutExtension = objMail.Subject;
                        objCreateParamsMsg.DestinationFolderPath = p_strDestPathWithUser + "\\" + strMailPathMSG.TrimStart('\\');
                        objCreateParamsMsg.ShortFolderPath = p_strDestPathWithUser;
                        try
                        {
                            if (!Directory.Exists(objCreateParamsMsg.DestinationFolderPath))
                            {
                                Directory.CreateDirectory(objCreateParamsMsg.DestinationFolderPath);
                            }
                        }
                        catch { }
                        if (m_objWriter.AddItem((GetFolderItem(objMail.m_objMailID.m_objFolderID)), objCreateParamsMsg))
                        {
                            Constants.m_MailCount++;
                            if (onItemFound != null)
                                onItemFound(Constants.m_MailCount);
                        }

                        try
                        {
                            System.IO.File.Delete(objMail.m_strEMLFilePath);
                        }
                        catch { }
                        break;
                }
                objMail = null;
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AddItem", exp);
            }
        }

        /// <summary>
        /// Appends every segment after the first to path, each with a leading backslash; empty
        /// segments from doubled or edge backslashes are dropped first. A null m_strFolderPath
        /// throws, and AddItem's catch logs it.
        /// </summary>
        private static string GetMailFolderPath(string path, Mail f_ObjMail)
        {
            string[] strArrFolderPath = f_ObjMail.m_strFolderPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);

            for (int m = 1; m < strArrFolderPath.Length; m++)
            {
                path = path + "\\" + strArrFolderPath[m];
            }
            return path;
        }

        /// <summary>
        /// Linear search of m_LstFolders by exact, case-sensitive m_strFolderID that returns the
        /// first match. It returns null when the list is null, nothing matches, or a null ID makes
        /// the comparison throw.
        /// </summary>
        private Folder GetFolderItem(FolderID f_ObjFolderId)
        {
            try
            {
                if (m_LstFolders == null)
                    MessageConst.m_ExceptionLogger.LogInformation("WritingManager::GetFolderItemm_LstFolders is null");
                else
                {
                    for (int i = 0; i < m_LstFolders.Count; i++)
                    {
                        if (f_ObjFolderId.m_strFolderID.Equals(m_LstFolders[i].m_objFolderID.m_strFolderID))
                        {
                            return m_LstFolders[i];
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "GetFolderItem", exp);
            }
            return null;
        }

        /// <summary>
        /// Returns the path unchanged if neither a file nor a directory exists there. Otherwise it
        /// tries name(1).ext, name(2).ext and so on in the same directory, always built from the
        /// original name, until one is free: with D:\out\a.eml and D:\out\a(1).eml present, the
        /// result is D:\out\a(2).eml.
        /// </summary>
        private string getNewFileSequence(string f_strSrcFilepath)
        {
            int i = 1;
            string strDirPath = System.IO.Path.GetDirectoryName(f_strSrcFilepath);
            string renamepath = f_strSrcFilepath;
            string strFileName = System.IO.Path.GetFileName(f_strSrcFilepath);
            string extn = System.IO.Path.GetExtension(f_strSrcFilepath);
            try
            {
                while (System.IO.Directory.Exists(renamepath) || System.IO.File.Exists(renamepath))
                {
                    renamepath = System.IO.Path.GetFileNameWithoutExtension(f_strSrcFilepath);
                    renamepath = renamepath + "(" + i + ")";

                    renamepath = (strDirPath + @"\" + renamepath + extn);
                    i++;
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "getNewFileSequence", exp);
            }
            finally
            {
                strFileName = null;
                extn = null;
                f_strSrcFilepath = null;
                
            }
            return renamepath;
        }

        /// <summary>
        /// Moves the mail's EML file from m_strEMLFilePath into a folder under p_strDestPath named
        /// after the mail's cleaned folder path, using the cleaned subject as the file name. It
        /// also rewrites p_ObjMail.m_strFolderPath, and an empty Subject, in place. Paths are held
        /// to 248 characters here and then to 242 by GetShortFilePathIfExceedsLongPath, with name
        /// clashes resolved by getNewFileSequence before and after that step.
        /// </summary>
        private void ConvertMailToEml(Mail p_ObjMail, string p_strDestPath)
        {
            string strFolderPath, strEMLFilePath, strEMLFileName;
            try
            {
                // Outer backslashes are trimmed, colons become underscores, and each segment is
                // cleaned by RemoveInvalidChar, so \Inbox\Re: x becomes Inbox\Re_ x.
                p_ObjMail.m_strFolderPath = RemoveInvalidChar(p_ObjMail.m_strFolderPath.Trim('\\').Replace(':', '_'));

                strFolderPath = p_strDestPath + @"\" + p_ObjMail.m_strFolderPath.Trim('\\');
                // A folder path that is too long falls back to one fixed CDTPL folder directly
                // under p_strDestPath, so mails from different deep folders end up together there.
                if (strFolderPath.Length > 248)
                {
                    //if path is to big then moving it under new folder i.e. under BRASATRO folder 
                    strFolderPath = p_strDestPath + @"\CDTPL";
                }
                //Table checks if folder exists
                if (!Directory.Exists(strFolderPath))
                    Directory.CreateDirectory(strFolderPath);

                strEMLFilePath = p_ObjMail.m_strEMLFilePath;

                if (string.IsNullOrEmpty(p_ObjMail.Subject) || p_ObjMail.Subject.Length == 0)
                    p_ObjMail.Subject = "no subject";
                // Backslashes in the subject become underscores first; otherwise RemoveInvalidChar
                // would treat them as folder separators.
                strEMLFileName = RemoveInvalidChar(p_ObjMail.Subject.Replace(':', '_').Replace('\\', '_'));
                strFolderPath = strFolderPath + "\\" + strEMLFileName + ".eml";
                // Worked case: destination D:\B (4 characters) and a 200-character folder give a
                // 205-character folder path. A 60-character name plus the backslash and .eml makes
                // 270, which is 22 over 248, so the name is cut to 38 and the path is exactly 248.
                if (strFolderPath.Length > 248)
                {
                    //substring the file name, leaving only 248 length of path.
                    if (strEMLFileName.Length > strFolderPath.Length - 248)
                    {
                        strEMLFileName = strEMLFileName.Substring(0, strEMLFileName.Length - (strFolderPath.Length - 248));
                        //creating the final path
                        strFolderPath = p_strDestPath + "\\" + p_ObjMail.m_strFolderPath.Trim('\\') + "\\" + 
                            strEMLFileName + ".eml";
                    }
                    else
                    {
                        // When the name alone cannot absorb the excess, the file goes directly
                        // into p_strDestPath; the change is reported only when the destination
                        // itself is shorter than 248.
                        if (p_strDestPath.Length < 248)
                        {
                            //raising the path change event for shortening only when folder path is smaller then the limit.
                            ExportFileInfo objExportInfo = new ExportFileInfo();
                            objExportInfo.OriginalFileName = strFolderPath;
                            strFolderPath = p_strDestPath + "\\" + strEMLFileName + ".eml";
                            objExportInfo.ChangedFileName = strFolderPath;

                            if (eFileNameChanged != null)
                                eFileNameChanged(objExportInfo);
                        }
                        else
                        {
                            strFolderPath = p_strDestPath + "\\" + strEMLFileName + ".eml";
                        }
                    }
                }
                try
                {
                    if (File.Exists(strFolderPath))
                        strFolderPath = getNewFileSequence(strFolderPath);
                }
                catch (Exception exp)
                {
                    MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ConvertMailToEml", exp);
                }

                try
                {
                    // Applies the 242 limit with p_strDestPath as the short folder, so the
                    // 248-character path from the worked case above is moved under
                    // p_strDestPath\BRASATRO.
                    strFolderPath = GetShortFilePathIfExceedsLongPath(p_strDestPath, strFolderPath);
                    if (File.Exists(strFolderPath))
                    {
                        strFolderPath = getNewFileSequence(strFolderPath);
                    }

                    // If the move throws, for example because the source file is missing, the
                    // count stays unchanged and the error is logged.
                    File.Move(strEMLFilePath, strFolderPath);
                    Constants.m_MailCount++;
                }
                catch (Exception exp)
                {
                    MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ConvertMailToEml", exp);
                }

                // Raised even when the move failed, in which case it reports the unchanged count.
                if (onItemFound != null)
                    onItemFound(Constants.m_MailCount);
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ConvertMailToEml", exp);
            }
        }

        /// <summary>
        /// Passes caller-built parameters straight to the writer and returns its result; it returns
        /// false when no writer exists or the call throws. Unlike AddItem, it neither changes the
        /// mail count nor raises onItemFound.
        /// </summary>
        internal bool AddItems(CreateParams p_CreateParams, Folder p_ObjFolder)
        {
            try
            {
                if (m_objWriter != null)
                {
                   return m_objWriter.AddItem(p_ObjFolder, p_CreateParams);
                }
                else
                {
                    MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AddItems", "Writer object is null...");
                }
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AddItems", exp);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Forwards to the writer; with no writer the null reference is caught and logged, so the
        /// folder is not added and only the log shows it.
        /// </summary>
        internal void AddFolder(Folder p_ObjFolder)
        {
            try
            {
                m_objWriter.AddFolder(p_ObjFolder);
            }
            catch (Exception exp)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AddFolder", exp);
            }
        }

        /// <summary>
        /// Splits on backslashes, drops empty segments, replaces every character from
        /// Path.GetInvalidFileNameChars in each remaining segment with an underscore, and rejoins
        /// the segments with no leading backslash, so \Inbox\\Sent\ becomes Inbox\Sent. A null
        /// input throws inside the try and gives an empty string.
        /// </summary>
        public static string RemoveInvalidChar(string strString)
        {
            string funcName = "RemoveInvalidChar";
            string strFolderPath = "";
            try
            {
                string[] all_FolderNames;
                all_FolderNames = strString.Split('\\');

                for (int itr = 0; itr < all_FolderNames.Length; itr++)
                {
                    if (!string.IsNullOrEmpty(all_FolderNames[itr]))
                    {
                        foreach (char invalid_char in System.IO.Path.GetInvalidFileNameChars())
                        {
                            all_FolderNames[itr] = all_FolderNames[itr].Replace(invalid_char, '_');
                        }
                        strFolderPath = strFolderPath + "\\" + all_FolderNames[itr];
                    }
                }

            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, funcName, ex);
            }
            return strFolderPath.TrimStart('\\');
        }

        /// <summary>
        /// Calls Release on the writer if one exists but keeps the reference in m_objWriter, so
        /// later AddItem, AddItems or AddFolder calls still go to the released writer.
        /// </summary>
        internal void ReleaseWriter()
        {
            if (m_objWriter != null)
                m_objWriter.Release();
        }
    }
}
