/*
 * Builds a plain demo-license XML for a product and wraps an already encrypted file into a padded
 * ".Lic" container. GenerateXMlData writes <product>.xml containing a fresh GUID and the demo
 * period, and sets StartDate and ExpiryDate on the instance. GenerateLicense takes 256 bytes from
 * GenrateRandom and picks a header length with SelectRangeRandomNum. It lays out random filler, a
 * header-length marker, the 4-byte payload length, the encrypted payload and a random tail, and
 * Combine joins them into one array. The static offset and header-length fields are overwritten on
 * every GenerateLicense call and are shared by all instances. Errors are logged through
 * ExceptionLogger instead of being thrown.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;


namespace SysLicensGeneration
{
    public class CreateXML
    {
        #region Declarations
        public string m_strMachineID;
        public string m_strProdctName;
        public string m_strDestPath;
        /// <summary>
        /// Backing field for StartDate. GenerateXMlData sets it to the local time at which the XML
        /// is generated.
        /// </summary>
        public DateTime m_strInstalledDate;
        /// <summary>
        /// Backing field for ExpiryDate. GenerateXMlData sets it to StartDate plus the demo day
        /// count.
        /// </summary>
        public DateTime m_strExpiredDate;
        public int m_intDemoLimit;
        public int m_intRemaningExpiryday;
        /// <summary>
        /// Index of the header-length marker inside the .Lic header. It is always 1..15 because
        /// GenrateRandom rejects a first byte that is a multiple of 16. Being static, each
        /// GenerateLicense call overwrites it for every instance.
        /// </summary>
        public static Int32 f_intPayLoadOffset = 0;
        /// <summary>
        /// Header length chosen for the current call, in the range 20..255. In the written file the
        /// payload starts at exactly this index.
        /// </summary>
        public static Byte f_intRandNum = new Byte();
        #endregion

        #region Properties
        /// <summary>
        /// To get the application start date
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return m_strInstalledDate;
            }
            set
            {
                m_strInstalledDate = value;
            }
        }
        /// <summary>
        /// To get the application End date
        /// </summary>
        public DateTime ExpiryDate
        {
            get
            {
                return m_strExpiredDate;
            }
            set
            {
                m_strExpiredDate = value;
            }
        }
        /// <summary>
        /// To Get the remaining expiry day for application
        /// </summary>
        public int RemainingExpiryday
        {
            get
            {
                return m_intRemaningExpiryday;
            }
            set
            {
                m_intRemaningExpiryday = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// This method is used to generate the plain xml  
        /// </summary>
        /// <param name="p_strProductName"></param> Product Name
        /// <param name="p_DemoLimit"></param> No of day for DEMO
        /// <param name="p_strProductVer"></param> Version of the product
        /// <param name="p_strDestinationPath"></param> Path to save XML
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GenerateXMlData(String p_strProductName, String p_DemoLimit, String p_strProductVer, String p_strDestinationPath)
        {
            // Holds first the destination folder and then the file path. It is only assigned after
            // the demo limit is parsed, so a non-numeric limit makes the method return null.
            String Str = null;
            String xmlstr = null;
            String f_strValidity = "DEMO";
            String f_strMin = p_strProductVer;
            try
            {
                Guid g1 = Guid.NewGuid();
                StartDate = DateTime.Now;
                // Convert.ToInt16 accepts only whole numbers that fit in Int16. For example, "30"
                // gives a 30-day span, so a start at 10:00 on day 1 expires at 10:00 on day 31,
                // while "abc" throws into the catch.
                TimeSpan f_objTimr = new TimeSpan(Convert.ToInt16(p_DemoLimit), 0, 0, 0);
                ExpiryDate = StartDate.Add(f_objTimr);
                // Product name, version and demo limit are inserted into the markup as given. The
                // start, end and machine elements are left empty, so the computed dates exist only
                // in StartDate and ExpiryDate.
                xmlstr = "<DATA><RESULT>SUCESS</RESULT><GUID>" + g1.ToString() + "</GUID><PRODUCTNAME>" + p_strProductName + "</PRODUCTNAME><PRODUCTVERSION>" + f_strMin + "</PRODUCTVERSION><STARTDATE></STARTDATE><ENDDATE></ENDDATE>"
                + "<MACHINEID></MACHINEID><DEMOPERIOD>" + "" + p_DemoLimit + "" + "</DEMOPERIOD><VERSION>" + f_strValidity + "</VERSION><BUSINESSLICENSE>NO</BUSINESSLICENSE><UNLIMITEDPERIOD>NO</UNLIMITEDPERIOD><PAINDINGDAY></PAINDINGDAY><CHECKDATE></CHECKDATE></DATA>";


                Str = p_strDestinationPath;
                // CreateDirectory also creates any missing parent folders of the destination.
                if (!Directory.Exists(Str))
                {
                    Directory.CreateDirectory(Str);
                }
                // The file is named after the product; for example, product "Viewer" gives
                // <dest>\Viewer.xml.
                Str = Path.Combine(Str, p_strProductName + ".xml");
                // The false argument means overwrite, so an existing file with the same name is
                // replaced.
                StreamWriter SW = new StreamWriter(Str, false);
                SW.WriteLine(xmlstr);
                SW.Close();

            }

            catch (Exception Ex)
            {
                ExceptionLogger.LogError("CreateXMl", "GenerateXMlData", Ex);
            }
            return Str;
        }
        /// <summary>
        /// Generates the License like file "Lic"
        /// that has some random data , payload data ,random data
        /// </summary>
        /// <param name="p_EncreptedFilePath"></param>
        /// <returns>Store path as string</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GenerateLicense(String p_EncreptedFilePath, String p_strDestLicPath, String p_ProductName)
        {
            String f_strDestPath = null;
            // These 256 random bytes supply the leading filler, the filler after the length field
            // and the tail. Byte 0 also decides the marker offset.
            Byte[] f_byArrayRandmArray = GenrateRandom();
            Byte[] f_byArrayToWrite = null;
            Byte[] f_byArrayEncArray = null;
            try
            {
                if (f_byArrayRandmArray != null)
                {
                    // /Payload Random Offset is Computed here */
                    f_intPayLoadOffset = f_byArrayRandmArray[0] % 16;
                    // The header length is also the payload start index. For example, offset 3 and
                    // header 40 put marker byte 40 at index 3 and the payload at index 40.
                    f_intRandNum = SelectRangeRandomNum();
                    // The header buffer is exactly the chosen header length, so the marker value
                    // equals the position where the payload begins once Combine appends it.
                    f_byArrayToWrite = new Byte[f_intRandNum];
                    Int32 f_intArrayWriter = 0;
                    //To Write the Random Data
                    for (Int32 i = 0; i < f_intPayLoadOffset; i++)
                    {
                        // Leading filler copies random bytes 0..offset-1 unchanged, so byte 0 of
                        // the file equals random byte 0 and offset = byte0 % 16 can be recomputed
                        // from the file.
                        f_byArrayToWrite[f_intArrayWriter] = f_byArrayRandmArray[i];
                        f_intArrayWriter++;
                    }
                    // Marker byte holding the header length, which is the payload's start index in
                    // the final array.
                    f_byArrayToWrite[f_intArrayWriter++] = f_intRandNum;
                    // Zero separator directly after the marker.
                    f_byArrayToWrite[f_intArrayWriter++] = 0;
                    /* To Write 4bytes size length of Payload data*/

                    Int32 f_ByteslEngth;
                    // Stays four zero bytes if the encrypted file does not exist.
                    Byte[] f_bytLengthBuffer = new Byte[4];
                    // If the file is missing, f_byArrayEncArray stays null and Combine throws on
                    // it. The outer catch then logs the error, no file is written and null is
                    // returned.
                    if (File.Exists(p_EncreptedFilePath))
                    {
                        f_byArrayEncArray = File.ReadAllBytes(p_EncreptedFilePath);
                        f_ByteslEngth = f_byArrayEncArray.Length;
                        // BitConverter uses the machine's byte order; on a little-endian host a
                        // 1000-byte payload becomes E8 03 00 00.
                        f_bytLengthBuffer = BitConverter.GetBytes(f_ByteslEngth);
                    }
                    if (f_bytLengthBuffer != null)
                    {


                        for (Int32 i = 0; i < f_bytLengthBuffer.Length; i++)
                        {
                            f_byArrayToWrite[f_intArrayWriter++] = f_bytLengthBuffer[i];
                        }
                        // Second zero separator, placed after the four length bytes.
                        f_byArrayToWrite[f_intArrayWriter++] = 0;
                        // Fills the rest of the header from the random array at the same indices.
                        // The loop index and the write position advance together until they reach
                        // the header length.
                        for (Int32 i = f_intArrayWriter; i < f_intRandNum; i++)
                        {
                            f_byArrayToWrite[f_intArrayWriter++] = f_byArrayRandmArray[i];
                        }

                    }
                    // The tail holds 256 minus the header length, so header plus tail is always
                    // 256 bytes. For example, header 40 leaves 216 tail bytes, and the file size
                    // is payload length + 256.
                    Byte[] f_bArray = new Byte[256 - f_intRandNum];
                    Int32 f_intDupWriter = f_intRandNum;
                    Int32 f_intIncrmnt = 0;
                    while (f_intDupWriter < 256)
                    {
                        try
                        {
                            // The tail reuses random bytes from the header length up to index 255.
                            f_bArray[f_intIncrmnt] = f_byArrayRandmArray[f_intDupWriter];
                        }
                        catch (Exception f_objEx)
                        {
                            ExceptionLogger.LogError("CreateXML", "GenerateLicenFile", f_objEx);
                        }
                        f_intDupWriter++;
                        f_intIncrmnt++;

                    }
                    // Final order is header, payload, tail; a null payload throws inside Combine.
                    Byte[] f_byArrayToCopy = Combine(f_byArrayToWrite, f_byArrayEncArray, f_bArray);

                    // The container is named <product>.Lic in the given folder.
                    f_strDestPath = Path.Combine(p_strDestLicPath, p_ProductName + ".Lic").Trim();
                    // File.Delete raises no error for a missing file in an existing folder, so the
                    // write starts from a fresh file.
                    File.Delete(f_strDestPath);
                    File.WriteAllBytes(f_strDestPath, f_byArrayToCopy);
                }

            }
            catch (Exception Ex)
            {
                ExceptionLogger.LogError("CreateXML", "CreateDemoLicens", Ex);
            }
            return f_strDestPath;
        }
        /// <summary>
        /// Selects Randum  number of specified length
        /// </summary>
        /// <param name="p_byteArray"></param>
        /// <param name="p_intPost"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Byte SelectRandomNum(Byte[] p_byteArray, Int32 p_intPost)
        {
            // Returns the byte at the given index. If the index is out of range or the array is
            // null, it logs the error and returns 0.
            Byte f_bytNumVal = new Byte();
            try
            {
                f_bytNumVal = p_byteArray[p_intPost];
            }
            catch (Exception Ex)
            {
                ExceptionLogger.LogError("CreateXML", "SelectRandomNum", Ex);
            }
            return f_bytNumVal;

        }
        /// <summary>
        /// Selects range of random number 
        /// </summary>
        /// <returns>A number from 20 to 255</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Byte SelectRangeRandomNum()
        {
            Int32 f_intRandpointer;
            Byte f_bytRanNum1 = 0;
            try
            {
                // A new Random is created per call. Next(20, 256) excludes its upper bound, so the
                // value is 20..255 and Convert.ToByte cannot overflow.
                Random f_objRandom = new Random();
                f_intRandpointer = f_objRandom.Next(20, 256);
                if (f_objRandom != null)
                {
                    f_bytRanNum1 = Convert.ToByte(f_intRandpointer);
                }
            }
            catch (Exception Ex)
            {
                ExceptionLogger.LogError("CreateXML", "SelectRangeRandomNum", Ex);
            }
            return f_bytRanNum1;
        }
        /// <summary>
        /// To Combine Three Bytes Into one
        /// </summary>
        /// <param name="a1"></param>
        /// <param name="a2"></param>
        /// <param name="a3"></param>
        /// <returns>Byte[] f_buffer</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        byte[] Combine(byte[] a1, byte[] a2, byte[] a3)
        {
            // A null argument throws NullReferenceException here, before the try; the catch only
            // rethrows.
            byte[] f_buffer = new byte[a1.Length + a2.Length + a3.Length];
            try
            {
                System.Array.Copy(a1, 0, f_buffer, 0, a1.Length);
                System.Array.Copy(a2, 0, f_buffer, a1.Length, a2.Length);
                System.Array.Copy(a3, 0, f_buffer, a1.Length + a2.Length, a3.Length);
            }
            catch
            {
                throw;
            }
            return f_buffer;
        }
        /// <summary>
        /// Generates 256 Random Bytes
        /// </summary>
        /// <returns>Random as Byte</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Byte[] GenrateRandom()
        {

            Byte[] f_ByArrayRandmArray = new Byte[256];
            try
            {
                // The cryptographic generator fills all 256 bytes.
                using (RNGCryptoServiceProvider f_objRandm = new RNGCryptoServiceProvider())
                {
                    f_objRandm.GetBytes(f_ByArrayRandmArray);
                }

                //*To ensure that random offset generated is valid and dosen't skip 16 bytes*/
                if (f_ByArrayRandmArray[0] % 16 == 0)
                {
                    // Retries while byte 0 is a multiple of 16, so the derived offset is 1..15.
                    // With offset 0 the marker would land at index 0 and byte0 % 16 would yield
                    // the header length mod 16 instead. Each draw has a 1-in-16 chance of
                    // retrying.
                    return GenrateRandom();
                }

            }
            catch (Exception Ex)
            {
                ExceptionLogger.LogError("CreateXML", "GenrateRandom", Ex);
            }
            return f_ByArrayRandmArray;
        }
        #endregion

    }
}
