/*
 * Reads, refreshes and generates encrypted license files and keeps a per-user record of the dates
 * seen for each license. LicenseDetails drives both paths. UpdateLicensFile decrypts the single
 * .Lic beside the assembly through SecurityManager and XMLDetails, updates dates, remaining days
 * and machine ID in a LicenseInfo struct and in the XML, then re-encrypts the result.
 * CreateFullVersion turns a decrypted license XML into a new demo or full license.
 * ValidateLicenseFile looks up the license GUID in a JobTable kept under the user's application
 * data, recording dates on first sight and comparing against them on later runs. SysLicenseUtil
 * wraps one shared LicenseDetails whose IsFullVersion must run before the installed-date and
 * remaining-days getters report anything from a license.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using log4net;
using System.Management;


namespace SysLicensGeneration
{
    /// <summary>
    ///     JobTable class is used to create the JobTable.
    /// </summary>
    public class JobTable
    {
        #region Data Members

        /// <summary>
        /// Column names of the job table. GetEmptyJobSummaryDT adds them in this order, and
        /// ValidateLicenseFile reads the start and end dates by position 1 and 2, so reordering the
        /// Add calls changes which values it compares.
        /// </summary>
        public const string ID = "Id"; //ID TableDefinition
        public const string START_DATE = "StartDate";
        public const string END_DATE = "EndDate";
         public const string CURRENT_DATE = "Current_Date";
        /// <summary>
        /// Root folder for the job table files: the CDTPL folder under the user's roaming
        /// application data. The constructor sets it once so SaveJobDetail and GetJobDetail always
        /// point at the same pair of files.
        /// </summary>
        string strTemp_AppDirectoryPath;

        #endregion Data Members

        /// <summary>
        /// To save the Data Table
        /// </summary>
        /// <param name="p_DT">Data Table</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveJobDetail(DataTable p_DT)
        {
            // A null table is ignored; nothing is written and any existing file stays as it was.
            if (p_DT != null)
            {
                // The data file and its schema are written side by side so GetJobDetail can load
                // the schema first and get the column definitions back before reading rows.
                string strFilePath = strTemp_AppDirectoryPath + @"\Jobs\TORTEZA_Table\JobExportDetail.xml";
                string strXMLSchemaPath = strTemp_AppDirectoryPath + @"\Jobs\TORTEZA_Table\JobExportDetailSchema.xml";
                // CreateDirectory builds the whole chain of missing folders, so the first save for
                // a user also creates the Jobs folder under CDTPL.
                if (!Directory.Exists(Path.GetDirectoryName(strFilePath)))
                {
                     Directory.CreateDirectory(Path.GetDirectoryName(strFilePath));
                }
                p_DT.TableName = "JobDetail";
                // AcceptChanges marks added and modified rows as unchanged before the DiffGram
                // write, so the file holds plain current rows rather than pending changes; rows
                // marked deleted are dropped by this call and never reach the file.
                p_DT.AcceptChanges();
                p_DT.WriteXmlSchema(strXMLSchemaPath);
                p_DT.WriteXml(strFilePath, XmlWriteMode.DiffGram);
            }
        }
        /// <summary>
        /// Loads the saved job table, or returns an empty table with the four job columns when
        /// either file is missing. In the missing-file case callers get an empty table, not null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetJobDetail()
        {
            DataTable DtMsgLevelTable = null;
            string strFilePath = strTemp_AppDirectoryPath + @"\Jobs\TORTEZA_Table\JobExportDetail.xml";
            string strXMLSchemaPath = strTemp_AppDirectoryPath + @"\Jobs\TORTEZA_Table\JobExportDetailSchema.xml";
            // Both files must be present; a data file without its schema falls through to the
            // empty table, so any stored rows are ignored for this read.
            if (File.Exists(strFilePath) && File.Exists(strXMLSchemaPath))
            {
                DtMsgLevelTable = new DataTable();
                // The schema is read first so the columns exist with their stored types before
                // ReadXml fills the rows.
                DtMsgLevelTable.ReadXmlSchema(strXMLSchemaPath);
                DtMsgLevelTable.ReadXml(strFilePath);
            }
            else
            {
                DtMsgLevelTable = GetEmptyJobSummaryDT();
            }
            return DtMsgLevelTable;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetEmptyJobSummaryDT()
        {
            // Columns are added by name only, so each has the default string type; the dates
            // ValidateLicenseFile puts into them are kept as text and parsed back with
            // Convert.ToDateTime.
            DataTable MyDataTable = new DataTable();
           

            MyDataTable.Columns.Add(ID);
            MyDataTable.Columns.Add(START_DATE);
            MyDataTable.Columns.Add(END_DATE);
            MyDataTable.Columns.Add(CURRENT_DATE);
            return MyDataTable;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JobTable()
        {
            // GetFolderPath resolves the roaming application data folder of the current user, so
            // each user account keeps its own job table.
            strTemp_AppDirectoryPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "CDTPL");
        }
    }

    /// <summary>
    /// Summary description for XMLDetails.
    /// </summary>
    public class XMLDetails
    {
        /// <summary>
        /// To read the license 
        /// </summary>
        /// <returns>string</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadXMLData()
        {
            // Pulls an embedded payload out of a .Lic file in the DecryptTemp folder beside the
            // running assembly, writes it to Demo.xml in that folder and returns what
            // SecurityManager.DecryptXMLFile gives for that file. Each exception caught by the
            // outer handler ends in a null return.
            string strFilePtah = null;
            string dcrptXMLFilSource = null;
            string strAppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            try
            {
                string strTempPath = strAppPath + "\\DecryptTemp";
                
                // GetFiles throws when DecryptTemp does not exist; the outer catch logs that and
                // the method returns null.
                string[] files = Directory.GetFiles(strTempPath, "*.Lic", System.IO.SearchOption.TopDirectoryOnly);

                if (files.Length > 0)
                {
                    // The loop keeps overwriting the path, so with several .Lic files the last one
                    // in the order GetFiles returns is used. With none, the path stays null and
                    // File.Exists(null) is false, so nothing is read.
                    for (int index = 0; index < files.Length; index++)
                    {
                        strFilePtah = files[index];
                    }
                }


                if (File.Exists(strFilePtah))
                {
                    string sourceFile = strFilePtah;
                    Byte[] byteSource = File.ReadAllBytes(sourceFile);
                    byte[] xmlFileSize = new byte[4];
                    int resXMLFIleSize = 0;
                    byte[] xMlFileBYtes = null;
                    // Header layout, traced from the code: the first byte modulo 16 picks a header
                    // position p from 0 to 15. The byte at p is the payload start offset, the byte
                    // at p+1 must be zero, bytes p+2 to p+5 hold the payload length as a 32-bit
                    // integer in the machine's byte order, and the byte at p+6 must be zero for
                    // that length to be used. A file shorter than p+7 bytes throws into the outer
                    // catch.
                    if (byteSource != null)
                    {
                        // Example: a first byte of 35 gives p = 3, so the offset comes from byte
                        // 3, byte 4 must be 0, the length is read from bytes 5 to 8 and byte 9 is
                        // checked. Because the offset is one byte, the payload starts within the
                        // first 256 bytes.
                        int res = byteSource[0] % 16;
                        int offset = byteSource[res];
                        int res1 = byteSource[res + 1];
                        // When this marker byte is not zero the payload array stays null, the
                        // WriteAllBytes call below throws, and the outer catch turns that into a
                        // null return.
                        if (res1 == 0)
                        {
                            int resFileSize = res + 2;
                            for (int resIdx = 0; resIdx < xmlFileSize.Length; resIdx++)
                            {
                                xmlFileSize[resIdx] = byteSource[resFileSize++];
                            }
                            // When the byte after the length is not zero the length stays 0, so an
                            // empty array is allocated, the copy loop does nothing and Demo.xml is
                            // written empty.
                            if (byteSource[resFileSize] == 0)
                            {
                                resXMLFIleSize = BitConverter.ToInt32(xmlFileSize, 0);
                            }
                            xMlFileBYtes = new byte[resXMLFIleSize];
                            int res2 = offset;
                            int xMlFileSize = 0;
                            // Copies bytes offset through offset+length-1; for example offset 40
                            // and length 100 copy bytes 40 to 139. A read past the end of the file
                            // throws for that byte only, which is logged, and the loop goes on,
                            // leaving a zero in that slot.
                            while (res2 < (offset + resXMLFIleSize))
                            {
                                try
                                {
                                    xMlFileBYtes[xMlFileSize] = byteSource[res2];
                                }
                                catch (Exception ex)
                                {
                                    ExceptionLogger.LogError("ReadData",
                                                             "ExtractValue",
                                                             ex);
                                }

                                res2++;
                                xMlFileSize++;
                            }

                        }

                        // Demo.xml goes into the same DecryptTemp folder, replacing any earlier
                        // copy; LicenseDetails empties and removes that folder around its own use.
                        string DIrPAth = strAppPath + "\\DecryptTemp" + "\\" + "Demo.xml";
                       
                        File.WriteAllBytes(DIrPAth, xMlFileBYtes);
                        SecurityManager objSecurityMgr = new SecurityManager();
                        // The returned string is passed on as is; UpdateLicensFile hands it to
                        // XmlDocument.Load, so callers treat it as the location of the decrypted
                        // XML.
                        dcrptXMLFilSource = objSecurityMgr.DecryptXMLFile(DIrPAth);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("ReadData::",
                                         "ExtractValue",
                                         ex);
            }
            return dcrptXMLFilSource;
        }

    }

    /// <summary>
    /// This Class is used to save the license information
    /// </summary>
    public struct LicenseInfo
    {
        /// <summary>
        /// As a struct, LicenseInfo is copied on assignment. LicenseDetails keeps it in a field and
        /// sets its properties in place, and assigning new LicenseInfo() resets every value to
        /// null, zero or DateTime.MinValue.
        /// </summary>
        private string f_strProductName;
        private string f_strMachineID;
        /// <summary>
        /// Holds the VERSION text; CreateFullVersion writes "DEMO" or "FULL", and IsFullVersion
        /// compares it after ToUpper.
        /// </summary>
        private string f_strVersion;
        private DateTime f_InstalledDate;
        private DateTime f_ExpirayDate;
        /// <summary>
        /// Kept as text and parsed with Convert.ToInt32 or Convert.ToInt16 wherever day arithmetic
        /// needs it; a null value parses as 0.
        /// </summary>
        private string f_DemoPeriod;
        private string f_strProductVersion;
        /// <summary>
        /// Holds the BUSINESSLICENSE text through LicenseType; CheckHDNumber compares it with "YES"
        /// to skip the machine check.
        /// </summary>
        private string f_BlnBusinessLicense;
        private string f_LicenseGUID;
        /// <summary>
        /// Can go negative in UpdateLicensFile; CalCulateRemainingDays sets it to 0 once it is no
        /// longer positive, and GetRemainingDayForExpiration reports negatives as 0.
        /// </summary>
        private int f_dtRemainingDays;
        /// <summary>
        ///  To define the license type
        /// </summary>
        public string LicenseType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_BlnBusinessLicense;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_BlnBusinessLicense = value;
            }
        }

        public string ProductVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_strProductVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_strProductVersion = value;
            }
        }
        public string Version
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_strVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_strVersion = value;
            }
        }
        public string DemoPeriod
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_DemoPeriod;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_DemoPeriod = value;
            }
        }
        public DateTime InstalledDate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_InstalledDate;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_InstalledDate = value;
            }
        }
        public DateTime ExpiryDate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_ExpirayDate;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_ExpirayDate = value;
            }
        }
        public int RemainingDays
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_dtRemainingDays;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_dtRemainingDays = value;
            }
        }
        /// <summary>
        /// The drive serial the license is bound to, read from MACHINEID or taken from HDDNumber on
        /// first run.
        /// </summary>
        public string machineID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_strMachineID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_strMachineID = value;
            }
        }
        public string productName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_strProductName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_strProductName = value;
            }
        }
        public string LicenseGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return f_LicenseGUID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                f_LicenseGUID = value;
            }
        }





    }
    public class LicenseDetails
    {
        #region Data Members
        /// <summary>
        /// Label used as the class name in log entries.
        /// </summary>
        private string m_strClassName;

        /// <summary>
        /// Created only in GetXMLDetails and used by CreateFullVersion, so GetXMLDetails must run
        /// first on the same instance; otherwise CreateFullVersion hits a null reference, logs it
        /// and returns false.
        /// </summary>
        private SecurityManager m_objSecurityMgr;
        private XMLDetails objXMLDetails;
        /// <summary>
        /// License values shared by the methods of this instance: UpdateLicensFile fills it,
        /// ValidateLicenseFile, CalCulateRemainingDays and CheckHDNumber read and update it, and
        /// the getters report what the last run left there.
        /// </summary>
        private LicenseInfo objLicenseInfo;

        #endregion Data Members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseDetails()
        {
            m_strClassName = "ValidateLicens";
        }

        #region Business Methods

        /// <summary>
        /// To get the license informations and validate the details
        /// </summary>
        /// <returns>Return License status</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateLicensFile(out string p_strMessage)
        {
            // Reads the one .Lic file beside the assembly, decrypts its embedded XML, refreshes
            // check date, start date, remaining days, end date and machine ID, then regenerates
            // and re-encrypts the license. Returns true only when EncryptLicensFile returns
            // non-empty text; p_strMessage is set only when the stored check date is not before
            // the current time, and true can still be returned alongside it.
            string strLicensSource = null;
            string dcrptLicensFilSource = null;
            string dcrptXMLFilSource = null;
            string enryptedLicensFile = null;
            string destXmlPath = null;
            string strAppPath = null;
            string strProductName = null;
            string strMachineID = null;
            SecurityManager objSecurityMgr = null;
            int paindDaty;
            XMLDetails objXMLDetails = null;
            p_strMessage = null;
            bool blnStatus = false;
            string strAppPath1 = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string strTempPath = strAppPath1 + "\\DecryptTemp";
            try
            {
                // DecryptTemp is emptied first so ReadXMLData, which reads that same folder, only
                // finds files written after this cleanup; the finally block empties it again.
                DeleteDecrptFolder(strTempPath);
                strAppPath = strAppPath1;
                string[] files = Directory.GetFiles(strAppPath, "*.Lic", System.IO.SearchOption.TopDirectoryOnly);
                // Zero or several .Lic files skip all work and return false with no message, which
                // IsFullVersion reports as UnableToUpdateLicensFile.
                if (files.Length == 1)
                {
                    objLicenseInfo = new LicenseInfo();
                    objSecurityMgr = new SecurityManager();
                    for (int index = 0; index < files.Length; index++)
                    {
                        strLicensSource = files[index].ToString();
                        dcrptLicensFilSource = objSecurityMgr.DecryptLicensFile(strLicensSource);
                        if (!string.IsNullOrEmpty(dcrptLicensFilSource))
                        {
                            objXMLDetails = new XMLDetails();

                            dcrptXMLFilSource = objXMLDetails.ReadXMLData();
                            if (!string.IsNullOrEmpty(dcrptXMLFilSource))
                            {
                                XmlDocument doc = new XmlDocument();
                                doc.XmlResolver = null;
                                try
                                {
                                    // A load failure is only logged; the document stays empty, the
                                    // nodes selected below are null, and the first InnerText read
                                    // without a null check throws into the outer catch, so the
                                    // method returns false.
                                    doc.Load(dcrptXMLFilSource);
                                }
                                catch (Exception ex)
                                {
                                    ExceptionLogger.LogError("ValidateLicen", "UpdateLicenFile", ex);
                                }
                                // GUID, PRODUCTNAME, DEMOPERIOD and BUSINESSLICENSE are checked
                                // for null; VERSION, MACHINEID, STARTDATE, CHECKDATE, PAINDINGDAY
                                // and ENDDATE are used directly and must exist.
                                XmlNode nlGUID = doc.SelectSingleNode("DATA/GUID");
                                if (nlGUID != null)
                                {
                                    objLicenseInfo.LicenseGuid = nlGUID.InnerText.ToString();
                                }
                                XmlNode node = doc.SelectSingleNode("DATA/PRODUCTNAME");
                                if (node != null)
                                {
                                    objLicenseInfo.productName = node.InnerText;
                                    strProductName = node.InnerText.Trim();
                                }
                                XmlNode node1 = doc.SelectSingleNode("DATA/DEMOPERIOD");
                                if (node1 != null)
                                {
                                    objLicenseInfo.DemoPeriod = node1.InnerText;
                                }
                                XmlNode nlVersion = doc.SelectSingleNode("DATA/VERSION");
                                XmlNode nlMACHINE = doc.SelectSingleNode("DATA/MACHINEID");
                                XmlNode nlStartDate = doc.SelectSingleNode("DATA/STARTDATE");
                                XmlNode nlCheckDate = doc.SelectSingleNode("DATA/CHECKDATE");
                                XmlNode NDBusinessLicense = doc.SelectSingleNode("DATA/BUSINESSLICENSE");
                                // LicenseType is set only from a non-empty BUSINESSLICENSE value;
                                // otherwise it stays null and the machine check in CheckHDNumber
                                // applies.
                                if (NDBusinessLicense != null && !String.IsNullOrEmpty(NDBusinessLicense.InnerText))
                                {
                                    objLicenseInfo.LicenseType = NDBusinessLicense.InnerText.ToString();
                                }
                                //Update the Check Date
                                if (!string.IsNullOrEmpty(nlCheckDate.InnerText))
                                {
                                    // A stored check date at or after the current time means the
                                    // clock now reads no later than at the last run; that sets the
                                    // message, which IsFullVersion turns into InvalidLicense, yet
                                    // the file is still rewritten.
                                    DateTime dtCheckDate = Convert.ToDateTime(nlCheckDate.InnerText);
                                    if (dtCheckDate >= System.DateTime.Now)
                                    {
                                        objLicenseInfo.Version = nlVersion.InnerText;
                                        p_strMessage = "Trying to change installed date";
                                        // Every branch stamps the current time, so each run is
                                        // compared with the previous one. ToString and
                                        // Convert.ToDateTime both use the current culture, so the
                                        // stored text parses back only while that culture's date
                                        // format stays the same.
                                        nlCheckDate.InnerText = System.DateTime.Now.ToString();

                                    }
                                    else
                                    {
                                        nlCheckDate.InnerText = System.DateTime.Now.ToString();
                                    }
                                }
                                else
                                {
                                    nlCheckDate.InnerText = System.DateTime.Now.ToString();
                                }
                                //Update the number of days
                                if (!string.IsNullOrEmpty(nlStartDate.InnerText))
                                {
                                    // Remaining days are DemoPeriod minus whole days since the
                                    // start date, with elapsed days rounded by Convert.ToInt32.
                                    objLicenseInfo.InstalledDate = Convert.ToDateTime(nlStartDate.InnerText);
                                    XmlNode nlPaindDay = doc.SelectSingleNode("DATA/PAINDINGDAY");
                                    if (!string.IsNullOrEmpty(nlPaindDay.InnerText))
                                    {
                                        Int32 licencePaindPeriod = Convert.ToInt32(nlPaindDay.InnerText);
                                        Int32 dtTotalDays = Convert.ToInt32((System.DateTime.Now - objLicenseInfo.InstalledDate).TotalDays);
                                        paindDaty = Convert.ToInt32(objLicenseInfo.DemoPeriod) - dtTotalDays;
                                        // The stored PAINDINGDAY only decreases. Example:
                                        // DemoPeriod 30, started 12 days ago, stored 25: 30 - 12 =
                                        // 18 is saved. If the clock later shows 5 days since
                                        // start, 25 > 18, so 18 is kept. An empty PAINDINGDAY here
                                        // leaves RemainingDays at 0.
                                        if (paindDaty <= licencePaindPeriod)
                                        {
                                            nlPaindDay.InnerText = paindDaty.ToString();
                                            objLicenseInfo.RemainingDays = paindDaty;
                                        }
                                        else
                                        {
                                            objLicenseInfo.RemainingDays = licencePaindPeriod;
                                        }
                                    }
                                }
                                else
                                {
                                    // First run: with no start date the license starts now. Since
                                    // InstalledDate was just set to now, elapsed days round to 0
                                    // and a missing PAINDINGDAY becomes the full DemoPeriod; a
                                    // value already present, as CreateFullVersion writes, is used
                                    // as given.
                                    objLicenseInfo.InstalledDate = System.DateTime.Now;
                                    nlStartDate.InnerText = System.DateTime.Now.ToString();
                                    XmlNode nlPaindDay = doc.SelectSingleNode("DATA/PAINDINGDAY");
                                    if (string.IsNullOrEmpty(nlPaindDay.InnerText))
                                    {
                                        Int32 dtTotalDays = Convert.ToInt32((System.DateTime.Now - objLicenseInfo.InstalledDate).TotalDays);
                                        paindDaty = Convert.ToInt32(objLicenseInfo.DemoPeriod) - dtTotalDays;
                                        nlPaindDay.InnerText = paindDaty.ToString();
                                        objLicenseInfo.RemainingDays = paindDaty;
                                    }
                                    else
                                    {
                                        objLicenseInfo.RemainingDays = Convert.ToInt32(nlPaindDay.InnerText);
                                    }
                                }

                                //Update End Date 
                                XmlNode nlEndDate = doc.SelectSingleNode("DATA/ENDDATE");
                                // An empty end date becomes now plus DemoPeriod days;
                                // Convert.ToInt16 throws above 32767 days. Example: DemoPeriod 30
                                // gives an expiry 30 days after this run.
                                if (!string.IsNullOrEmpty(nlEndDate.InnerText))
                                {
                                    objLicenseInfo.ExpiryDate = Convert.ToDateTime(nlEndDate.InnerText);
                                }
                                else
                                {
                                    TimeSpan dtTimeSpan = new TimeSpan((Int16)Convert.ToInt16(objLicenseInfo.DemoPeriod), 0, 0, 0);
                                    objLicenseInfo.ExpiryDate = DateTime.Now.Add(dtTimeSpan);
                                    nlEndDate.InnerText = objLicenseInfo.ExpiryDate.ToString();
                                }
                                //Read the HDD serial no
                                if (!string.IsNullOrEmpty(nlMACHINE.InnerText))
                                {
                                    // An empty MACHINEID binds the license to this machine's drive
                                    // serial on first run and is never overwritten here
                                    // afterwards. If the serial cannot be read, the node stays
                                    // empty and binding is tried again on the next run.
                                    objLicenseInfo.machineID = nlMACHINE.InnerText;
                                }
                                else
                                {
                                    strMachineID = HDDNumber();
                                    if (!string.IsNullOrEmpty(strMachineID))
                                    {
                                        objLicenseInfo.machineID = strMachineID.Trim();
                                        nlMACHINE.InnerText = objLicenseInfo.machineID;
                                    }
                                }
                                //Read the version
                                if (!string.IsNullOrEmpty(nlVersion.InnerText))
                                {
                                    objLicenseInfo.Version = nlVersion.InnerText;
                                }
                                // Updated.xml is saved inside DecryptTemp, so the finally cleanup
                                // removes it after it has been encrypted and converted.
                                destXmlPath = Path.Combine(strTempPath, "Updated.xml");
                                doc.Save(destXmlPath);
                            }
                            // When no decrypted XML was found, destXmlPath is still null when it
                            // reaches EncryptXMLFile.
                            bool blnStatus1 = objSecurityMgr.EncryptXMLFile(destXmlPath);
                            if (blnStatus1)
                            {
                                CreateXML obj = new CreateXML();
                                string m_LicenseFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                                // The license is regenerated into the assembly folder from
                                // Updated.xml under the product name read above; EncryptLicensFile
                                // then processes that output, and a non-empty result is the only
                                // success signal.
                                string convertedXML = obj.GenerateLicense(destXmlPath, m_LicenseFile, strProductName);
                                enryptedLicensFile = objSecurityMgr.EncryptLicensFile(convertedXML);
                                if (!string.IsNullOrEmpty(enryptedLicensFile))
                                {
                                    blnStatus = true;
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(m_strClassName, "UpdateLicensFile", ex);
            }
            finally
            {
                // Runs on success, failure and exception alike.
                DeleteDecrptFolder(strTempPath);
            }
            return blnStatus;
        }
        /// <summary>
        /// Deletes the top-level files of a folder one by one, logging each file that fails, then
        /// removes the folder. Directory.Delete is not recursive, so a leftover file or any
        /// subfolder makes it throw; that is logged and the folder stays. A missing folder is
        /// skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DeleteDecrptFolder(String f_strApplicationPath)
        {
            try
            {
                if (Directory.Exists(f_strApplicationPath))
                {
                    string[] Files = Directory.GetFiles(f_strApplicationPath);
                    //delete the all the File in Active directory using Loop.
                    for (int i = 0; i < Files.Length; i++)
                    {
                        try
                        {
                            File.Delete(Files[i]);
                        }
                        catch(Exception ex)
                        {
                            ExceptionLogger.LogError("LicenseDetails", "DeleteFile", ex);
                        }
                    }
                    Directory.Delete(f_strApplicationPath);
                    ExceptionLogger.LogInformation("Temp Folder Deleted Successfully!!");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("LicenseDetails", "DeleteDecrptFolder", ex);
            }


        }
        /// <summary>
        /// Decrypts the given license file and returns the decrypted XML location from ReadXMLData,
        /// leaving the temp files in place so CreateFullVersion can take that location as input. It
        /// also creates m_objSecurityMgr, which CreateFullVersion needs. Returns null on failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetXMLDetails(string p_strSourcesLicenseFilePath)
        {
            string dcrptXMLFilSource = null;
            string dcrptLicensFilSource = null;
            string strFileName = Path.GetDirectoryName(p_strSourcesLicenseFilePath);
            // The folder cleared here is DecryptTemp beside the given license file, while
            // ReadXMLData always reads DecryptTemp beside the assembly; they are the same folder
            // only when the license file sits in the assembly folder.
            string strLicensFileDir = strFileName + "\\DecryptTemp";
            try
            {
                DeleteDecrptFolder(strLicensFileDir);
                objLicenseInfo = new LicenseInfo();
                m_objSecurityMgr = new SecurityManager();
                dcrptLicensFilSource = m_objSecurityMgr.DecryptLicensFile(p_strSourcesLicenseFilePath);
                if (!string.IsNullOrEmpty(dcrptLicensFilSource))
                {
                    objXMLDetails = new XMLDetails();
                    dcrptXMLFilSource = objXMLDetails.ReadXMLData();
                }

            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(m_strClassName,
                                      "GetXMLDetails",
                                      ex);
            }
            return dcrptXMLFilSource;
        }
        /// <summary>
        /// Rewrites a decrypted license XML as a new license: new GUID, new period, cleared dates
        /// and a DEMO or FULL version, then encrypts it and generates the license in p_strDestPath.
        /// Returns true only when EncryptLicensFile returns non-empty text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CreateFullVersion(bool f_blnExtendedDemo, bool f_blnUnLimitedPeriodFullVer, bool f_blnBusinessLicense, string p_strDcrptedLicensXMlFilePath, int p_intLicenPeriod, string p_strDestPath, out string p_ProductName)
        {
            
            string destXmlPath = null;
            string enryptedLicensFile = null;
            string stProductName = null;
            bool blnStatus = false;
            p_ProductName = null;
            // The input's folder is the work folder: Updated.xml is saved there, and the finally
            // block deletes every top-level file in it, including the input XML, then the folder
            // itself.
            string strAppPath = Path.GetDirectoryName(p_strDcrptedLicensXMlFilePath);
            try
            {
                objLicenseInfo = new LicenseInfo();
                if (!string.IsNullOrEmpty(p_strDcrptedLicensXMlFilePath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    try
                    {
                        doc.Load(p_strDcrptedLicensXMlFilePath);
                    }
                    catch (Exception ex)
                    {
                        ExceptionLogger.LogError("Licensedetails", "CreateFullVersion", ex);
                    }
                    XmlNode nlGUID = doc.SelectSingleNode("DATA/GUID");
                    if (nlGUID != null)
                    {
                        // A new GUID makes ValidateLicenseFile treat the generated license as
                        // unseen, so its first run adds a new job-table row instead of reusing
                        // dates recorded under the old GUID.
                        Guid strgGUidNo = Guid.NewGuid();
                        nlGUID.InnerText = strgGUidNo.ToString();
                    }
                    XmlNode node = doc.SelectSingleNode("DATA/PRODUCTNAME");
                    if (node != null)
                    {
                        if (!String.IsNullOrEmpty(node.InnerText))
                        {
                            objLicenseInfo.productName = node.InnerText;
                            stProductName = node.InnerText.Trim();
                            p_ProductName = stProductName;
                        }
                    }

                    XmlNode node1 = doc.SelectSingleNode("DATA/DEMOPERIOD");
                    if (node1 != null)
                    {
                        // DEMOPERIOD and PAINDINGDAY both get the requested period, and STARTDATE,
                        // ENDDATE and CHECKDATE are cleared, so the first UpdateLicensFile on the
                        // target machine starts the period from that run. Example: a period of 90
                        // gives an end date 90 days after first use and 90 remaining days.
                        objLicenseInfo.DemoPeriod = p_intLicenPeriod.ToString();
                        node1.InnerText = p_intLicenPeriod.ToString();
                    }
                    XmlNode node2 = doc.SelectSingleNode("DATA/STARTDATE");
                    if (node2 != null)
                    {
                        node2.InnerText = String.Empty;
                    }
                    XmlNode node3 = doc.SelectSingleNode("DATA/PAINDINGDAY");
                    if (node3 != null)
                    {
                        node3.InnerText = p_intLicenPeriod.ToString();
                    }
                    XmlNode nlEndDate = doc.SelectSingleNode("DATA/ENDDATE");
                    if (nlEndDate != null)
                    {
                        nlEndDate.InnerText = String.Empty;
                    }
                    XmlNode nlVersion = doc.SelectSingleNode("DATA/VERSION");

                    if (nlVersion != null)
                    {
                        // Version is DEMO when f_blnExtendedDemo is set and FULL otherwise.
                        // UNLIMITEDPERIOD and BUSINESSLICENSE are only ever set to YES here, never
                        // cleared, so values in the input carry over; MACHINEID is left as loaded.
                        if (f_blnExtendedDemo)
                        {
                            objLicenseInfo.Version = "DEMO";
                            nlVersion.InnerText = "DEMO";
                        }

                        else
                        {
                            objLicenseInfo.Version = "FULL";
                            nlVersion.InnerText = "FULL";
                        }
                    }
                    if (f_blnUnLimitedPeriodFullVer)
                    {
                        XmlNode NodeFXUnLimitedPer = doc.SelectSingleNode("DATA/UNLIMITEDPERIOD");
                        if (NodeFXUnLimitedPer != null)
                        {
                            NodeFXUnLimitedPer.InnerText = "YES";
                        }
                    }
                    if (f_blnBusinessLicense)
                    {
                        XmlNode NdBusinessLicense = doc.SelectSingleNode("DATA/BUSINESSLICENSE");
                        if (NdBusinessLicense != null)
                        {
                            // With YES here, CheckHDNumber accepts the license on any machine.
                            NdBusinessLicense.InnerText = "YES";
                        }
                    }
                    XmlNode nlCheckDate = doc.SelectSingleNode("DATA/CHECKDATE");
                    if (nlCheckDate != null)
                    {
                        nlCheckDate.InnerText = String.Empty;
                    }
                    destXmlPath = Path.Combine(strAppPath, "Updated.xml");
                    if (!Directory.Exists(strAppPath))
                    {
                        Directory.CreateDirectory(strAppPath);
                    }
                    doc.Save(destXmlPath);
                    // m_objSecurityMgr must already exist from an earlier GetXMLDetails call on
                    // this instance.
                    bool blnStatus1 = m_objSecurityMgr.EncryptXMLFile(destXmlPath);
                    if (blnStatus1)
                    {
                        CreateXML obj = new CreateXML();
                        string convertedXML = obj.GenerateLicense(destXmlPath, p_strDestPath, stProductName);
                        enryptedLicensFile = m_objSecurityMgr.EncryptLicensFile(convertedXML);
                        if (!string.IsNullOrEmpty(enryptedLicensFile))
                        {
                            blnStatus = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(m_strClassName, "UpdateLicensFile", ex);
            }
            finally
            {
                DeleteDecrptFolder(strAppPath);
            }
            return blnStatus;
        }

        #endregion Business Methods

        #region Private Methods

        /// <summary>
        /// To get the HDD number of Machine
        /// </summary>
        /// <returns>Return HDD serial number</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string HDDNumber()
        {
            // Returns the drive serial from HDDSerialNumber, or null when reading it throws;
            // callers treat null and empty alike.
            string strVolume = null;
            try
            {
                HDDSerialNumber objClsHDD = new HDDSerialNumber();
                strVolume = objClsHDD.getSerialNumber();
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("ValidateLicens",
                                         "HDDNumber",
                                         ex);
            }




            return strVolume;
        }
        /// <summary>
        /// To find the remaining expiration days 
        /// </summary>
        /// <returns>integer value</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetRemainingDayForExpiration()
        {
            // Reports the RemainingDays left by the last IsFullVersion run, with negatives shown
            // as 0; before any run the struct default of 0 is returned.
            int iRemainingDay = 0;
            try
            {
                if (objLicenseInfo.RemainingDays >= 0)
                {
                    iRemainingDay = objLicenseInfo.RemainingDays;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("LicenseDetails",
                                         "RemainingDayForExpiration",
                                         ex);
            }



            return iRemainingDay;
        }
        /// <summary>
        /// This method is to get the product installed date
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DateTime GetProductInstalledDate()
        {
            // Returns the start date from the last license read; before any read InstalledDate is
            // DateTime.MinValue, so the current time set here is not what callers get.
            DateTime strfInstalledDate = DateTime.Now;

            try
            {

                strfInstalledDate = objLicenseInfo.InstalledDate;
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("LicenseDetails",
                                         "RemainingDayForExpiration",
                                         ex);



            }

            return strfInstalledDate;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseStatus IsFullVersion()
        {
            string strmessage = null;
            // UpdateLicensFile must run first: it rebuilds objLicenseInfo, whose GUID and dates
            // ValidateLicenseFile then uses.
            bool retVerifyXML = UpdateLicensFile(out strmessage);
            LicenseStatus LicenseStatus = ValidateLicenseFile();

            try
            {
                // Branches are taken in priority order: a clock-back message, then a failed
                // update, then the version-specific results. A null Version makes ToUpper throw;
                // the catch logs it and the status from ValidateLicenseFile is returned unchanged.
                // Example: ValidLicense with Version "full" becomes FullVersion only if
                // CheckHDNumber passes.
                if (!String.IsNullOrEmpty(strmessage))
                {
                    LicenseStatus = LicenseStatus.InvalidLicense;
                }
                else if (retVerifyXML == false && string.IsNullOrEmpty(strmessage))
                {
                    LicenseStatus = LicenseStatus.UnableToUpdateLicensFile;
                }
                else if (LicenseStatus.ValidLicense == LicenseStatus &&
                            objLicenseInfo.Version.ToUpper() == "DEMO")
                {
                    LicenseStatus = LicenseStatus.DemoVersion;
                }
                else if (LicenseStatus.ValidLicense == LicenseStatus &&
                           objLicenseInfo.Version.ToUpper() == "FULL")
                {
                    if (!CheckHDNumber())
                    {
                        LicenseStatus = LicenseStatus.InvalidLicense;
                    }
                    else
                    {
                        LicenseStatus = LicenseStatus.FullVersion;
                    }
                }
                else if (LicenseStatus.LicenseExpired == LicenseStatus &&
                           objLicenseInfo.Version.ToUpper() == "DEMO")
                {
                    LicenseStatus = LicenseStatus.DemoVersionExpired;
                }
                else if (LicenseStatus.LicenseExpired == LicenseStatus &&
                           objLicenseInfo.Version.ToUpper() == "FULL")
                {
                    LicenseStatus = LicenseStatus.FullVersionExpired;
                }
                else if (!CheckHDNumber())
                {
                    // Any other combination, such as an InvalidLicense date result or an unknown
                    // version, keeps its status unless the machine check fails, which makes it
                    // InvalidLicense.
                    LicenseStatus = LicenseStatus.InvalidLicense;
                }

            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("LicenseDetails",
                                         "IsFullVersion",
                                         ex);

            }
            return LicenseStatus;
        }
        /// <summary>
        /// This method is used to validate the License
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        LicenseStatus ValidateLicenseFile()
        {
            // Without a GUID the job table is not consulted and ValidLicense is returned.
            LicenseStatus LicenseStatus = LicenseStatus.ValidLicense;
            string strUId = null;
            JobTable m_JobTable = new JobTable();
            DataTable dtJobTable = null;
            DateTime dtPStartdate = System.DateTime.Now;
            DateTime dtPEndDate = System.DateTime.Now;


            try
            {
                if (objLicenseInfo.LicenseGuid != null)
                {
                    strUId = objLicenseInfo.LicenseGuid;
                    dtJobTable = m_JobTable.GetJobDetail();
                    // Single quotes in the GUID are doubled so it stays a valid literal inside the
                    // Select filter.
                    DataRow[] dt = dtJobTable.Select("Id='" + strUId.Replace("'", "''") + "'");
                    object[] Jobs;
                    if (dt.Length > 0)
                    {
                        foreach (DataRow drRow in dt)
                        {
                            Jobs = drRow.ItemArray;
                            // Jobs[1] and Jobs[2] are StartDate and EndDate by column order; with
                            // duplicate rows for one GUID, the last row decides.
                            dtPStartdate = Convert.ToDateTime(Jobs[1]);
                            dtPEndDate = Convert.ToDateTime(Jobs[2]);
                            LicenseStatus = ComapareDate(dtPStartdate, dtPEndDate);
                        }
                    }
                    else
                    {
                        // First sight of a GUID: its start and expiry dates are recorded and the
                        // license counts as valid for this run. Later runs compare against these
                        // recorded dates, not the ones in the file. CURRENT_DATE is left empty.
                        DataRow newRow = dtJobTable.NewRow();
                        newRow["Id"] = strUId;
                        newRow[JobTable.START_DATE] = objLicenseInfo.InstalledDate;
                        newRow[JobTable.END_DATE] = objLicenseInfo.ExpiryDate;
                        dtJobTable.Rows.Add(newRow);
                        m_JobTable.SaveJobDetail(dtJobTable);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(m_strClassName,
                                             "ValidateLicenseFile",
                                             ex);

            }
            return LicenseStatus;
        }
        /// <summary>
        /// THis method is used to compare with LicenseDateTime and Machine Date Time 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private LicenseStatus ComapareDate(DateTime P_StartDate, DateTime P_EndDate)
        {

            try
            {

                // Now strictly between start and end, or equal to both, defers to
                // CalCulateRemainingDays; past the end is expired; before the start and the end is
                // invalid. Other combinations, such as now exactly at the end, fall through to
                // ValidLicense.
                DateTime dtCurrenttDate = System.DateTime.Now;
                int reStartVal = DateTime.Compare(dtCurrenttDate, P_StartDate);
                int reEndVal = DateTime.Compare(dtCurrenttDate, P_EndDate);
                int iRemainingDays = 0;
                if (reStartVal > 0 && reEndVal < 0)
                {
                    // Example: start 40 days ago, end 10 days ahead, DemoPeriod 30 gives 30 - 40 =
                    // -10, so LicenseExpired even though the end date is still ahead.
                    iRemainingDays = CalCulateRemainingDays(P_StartDate);
                    if (iRemainingDays > 0)
                    {
                        return LicenseStatus.ValidLicense;
                    }
                    else
                    {
                        return LicenseStatus.LicenseExpired;
                    }

                }
                else if (reStartVal == 0 && reEndVal == 0)
                {
                    iRemainingDays = CalCulateRemainingDays(P_StartDate);
                    if (iRemainingDays > 0)
                    {
                        return LicenseStatus.ValidLicense;
                    }
                    else
                    {
                        return LicenseStatus.LicenseExpired;
                    }


                }
                else if (reStartVal > 0 && reEndVal > 0)
                {
                    // The result is discarded, but the call still updates RemainingDays for
                    // GetRemainingDays.
                    CalCulateRemainingDays(P_StartDate);
                    return LicenseStatus.LicenseExpired;

                }
                else if (reStartVal < 0 && reEndVal < 0)
                {
                    CalCulateRemainingDays(P_StartDate);
                    return LicenseStatus.InvalidLicense;
                }
            }

            catch (Exception ex)
            {
                ExceptionLogger.LogError(m_strClassName,
                                             "ComapreDate",
                                             ex);
            }


            return LicenseStatus.ValidLicense;
        }
        /// <summary>
        /// This function is used to find the remaning days
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CalCulateRemainingDays(DateTime P_InstalledDate)
        {
            int Ipaindingdays = 0;
            try
            {

                // Convert.ToInt32 rounds the elapsed days to the nearest whole number, halves to
                // even. Example: DemoPeriod 30 with 12.6 days elapsed rounds to 13 and gives 17.
                Int32 SPent = Convert.ToInt32((System.DateTime.Now - P_InstalledDate).TotalDays);
                Int32 SRemain = Convert.ToInt32(objLicenseInfo.DemoPeriod) - SPent;
                // RemainingDays is refreshed only while it is still positive; once it is 0 or
                // below it is set to 0 and 0 is returned, and it stays there until the next
                // UpdateLicensFile rebuilds the struct.
                if (objLicenseInfo.RemainingDays > 0)
                {
                    objLicenseInfo.RemainingDays = SRemain;
                    Ipaindingdays = SRemain;
                }
                else
                {
                    objLicenseInfo.RemainingDays = 0;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(m_strClassName,
                                            "CalCulateRemainingDays",
                                            ex);

            }
            return Ipaindingdays;
        }
        /// <summary>
        /// To verify the HDD number 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckHDNumber()
        {
            bool blnResult = false;
            try
            {
                // A business license accepts any machine. Otherwise the current serial, trimmed,
                // must equal the stored machine ID exactly; an unreadable serial or an empty
                // stored ID fails.
                if (objLicenseInfo.LicenseType == "YES")
                {
                    blnResult = true;
                    return blnResult;
                }
                string strVolume = HDDNumber();
                if (!String.IsNullOrEmpty(strVolume))
                {
                    if (objLicenseInfo.machineID == strVolume.Trim())
                    {
                        blnResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("LicenseDetails",
                                        "CheckHDNumber",
                                        ex);
            }




            return blnResult;
        }

        #endregion Private Methods
    }
    public static class SysLicenseUtil
    {
        #region Data Member
        /// <summary>
        /// One LicenseDetails instance is shared by all three methods and created when the class is
        /// first used. GetActivationDate and GetRemainingDays only report what the last
        /// GetLicenseStatus call loaded, so call that first.
        /// </summary>
        static LicenseDetails objLiceDetail = new LicenseDetails();
        #endregion Data Member
        /// <summary>
        /// To get the  License Status
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static LicenseStatus GetLicenseStatus()
        {

            // Each call reruns the full update, decrypting, rewriting and re-encrypting the .Lic
            // file every time.
            return objLiceDetail.IsFullVersion();

        }
        /// <summary>
        /// To get the installed date 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DateTime GetActivationDate()
        {
            return objLiceDetail.GetProductInstalledDate();
        }
        /// <summary>
        /// To get the Remaining no Of Days 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetRemainingDays()
        {
            return objLiceDetail.GetRemainingDayForExpiration();
        }
    }
}
