/*
 * Static constants and mutable flags shared across the application. They cover file and folder
 * names, XML attribute and writer names, progress and state flags, and theme images. Image and
 * colour fields start unset and hold nothing until other code assigns them. Path fields are built
 * once, when the class is first used, from where the running assembly or executable sits.
 */
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing;


namespace MailBackup.Common
{
    class Constants
    {

        /// <summary>
        /// A mutable static flag that starts true. Any code may change it at run time and every
        /// reader sees the change.
        /// </summary>
        internal static bool IsDemoVersion = true;

        internal const string READER_DLLXML_FILENAME = "XML\\SYSReaderDLLPaths.xml";

        /// <summary>
        /// This path is built from the executing assembly's location, while DatabasePath below is
        /// built from Application.ExecutablePath. The two differ if the assembly is loaded from
        /// somewhere else.
        /// </summary>
        internal static string WriterXmlFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\XML\\Writer.xml";

        internal static string DatabasePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\SqlDataBase.db";

        internal static string WriterXMLTagName = "Writer";

        internal static bool IsExporting = false;

        internal static bool IsComplete = false;

        internal const string LONGFOLDERPATH = @"CDTPL";

        internal static string DocumentFolderName = "Documents";
        internal static string ContactFolderName = "Contacts";
        internal static string CalendarFolderName = "Calendar";

        internal static bool TestBuild = false;

        internal static bool IsPause = false;

        internal static Product ProductName;

        internal static bool IsLogOut = false;

        // Chilkat Unlock Key
        internal const string CHILKAT_UNLOCK_KEY = "<CHILKAT_UNLOCK_KEY>";

        internal static Image ProductBtnUncheckedImage;

        internal static Color ThemeColor;

        internal static Image StripImage;

        internal static Image CheckBoxCheckedImage;

        internal static Image CheckBoxUncheckedImage;

        internal static Image BtnBgImage;

        internal static Image ActiveCheckBoxImage;

        /// <summary>
        /// A shared counter with no locking. Threads that update it at the same time can lose
        /// increments.
        /// </summary>
        internal static int m_MailCount = 0;

        /// <summary>
        /// Stays null until other code assigns a table. Check for null before any lookup.
        /// </summary>
        public static System.Collections.Hashtable m_HTUserNameNReaderObj = null;

        public static string January = "january";
        public static string February = "february";
        public static string March = "march";
        public static string April = "april";
        public static string May = "may";
        public static string June = "june";
        public static string July = "july";
        public static string August = "august";
        public static string September = "september";
        public static string October = "october";
        public static string November = "november";
        public static string December = "december";

        internal static string Domain = "";





        /// <summary>
        /// Factory class name
        /// </summary>
        public const string FACTORY_CLASS = "CloudReaderFactory";



        /// <summary>
        /// Temporary Folder Name
        /// </summary>
        public const string TEMPFOLDER = "CDTPLTemp";




        /// <summary>
        /// Attribute names used when reading reader and writer XML entries. They must match the XML
        /// exactly.
        /// </summary>
        internal static class RdrWriXMlAttributes
        {
            internal static string Name = "Name";
            internal static string Extensions = "Extensions";
            internal static string Dll = "Dll";
            internal static string ClassName = "ClassName";
        }

        /// <summary>
        /// Short writer identifiers. Their values are compared as strings, so changing one changes
        /// which writer entry matches.
        /// </summary>
        internal static class WriterName
        {
            internal static string  PAWWrite = "PAW";
            internal static string PSTWriter = "PST";
            internal static string MSGWriter = "MSG";
            internal static string MBOXWriter = "MBOX";
        }
    }
}
