using System.Windows.Forms;

namespace MailBackup.Common
{
    class DemoVersionLimitations
    {
        //SOURCE FILE CONTENT :- this class contains all the demo version limitations  

        internal static bool ChkDemoLimitations = true;
        internal static int TotalFileCount = 10;
        internal static int EachFileTypeCount = 2;
        /// <summary>
        /// 2147483648 = 2 × 1024 × 1024 × 1024 bytes, one above int.MaxValue, so the field must
        /// stay long.
        /// </summary>
        internal static long FileSize = 2147483648;  //2 GB
        internal static int CaseLimit = 1;
        internal static int ExportLimit = 50;
    }
}
