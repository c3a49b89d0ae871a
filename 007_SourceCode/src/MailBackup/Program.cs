/*
 * Starts the mail backup application only when given exactly two arguments, a file path and a
 * password. Before showing any window it asks CheckIfAppRunning whether another copy is already
 * running. If one is, AnotherInstance shows a localized error alert and the program ends.
 * Otherwise the splash form runs until it closes, and then the main view opens with the two
 * arguments.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Logger;
using SYSLocalLibrary;
using MailBackup.Common;
using MailBackup;
using PrinoVex;

namespace MailBackup
{
    static class Program
    {
        #region Variables
        /// <summary>
        /// Created first in Main, because CheckIfAppRunning logs through it and needs it to exist
        /// before that call.
        /// </summary>
        private static ExceptionLogger m_LogObj;
        #endregion
        [STAThread]
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            m_LogObj = new ExceptionLogger("Program");
            // Any other argument count, including none, ends Main at once with no message.
            if (args.Length == 2)
            {
                string strFilePath = args[0];
                string password = args[1];
                if (CheckIfAppRunning())
                {
                    AnotherInstance instance = new AnotherInstance();
                    instance.ShowAnotherInstance();
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Application.Run blocks until the splash form closes, so the main view below
                    // starts only after that.
                    Application.Run(new Splash());
                    Application.Run(new SysfrmMainView(strFilePath, password));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool CheckIfAppRunning()
        {
            bool blnRunning = false;
            try
            {
                String strAppName = Process.GetCurrentProcess().ProcessName;
                Process[] colProcesses = Process.GetProcessesByName(strAppName);
                // The current process is itself in the list, so a count above one means another
                // copy exists; with two copies running, Length is 2.
                if (colProcesses.Length > 1)
                    blnRunning = true;
                else if (Type.GetType("Mono.Runtime") != null)
                {
                    // Mono lists another running MailBackup.exe under the runtime's own name: find the exe on its command line
                    Process objCurrent = Process.GetCurrentProcess();
                    foreach (Process objProcess in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(objCurrent.MainModule.FileName)))
                    {
                        // Skips its own Id, and counts a process only if one of its NUL-separated
                        // command-line arguments has the same file name as this executable.
                        if (objProcess.Id != objCurrent.Id && File.ReadAllText("/proc/" + objProcess.Id + "/cmdline").Split('\0').Any(a => Path.GetFileName(a) == Path.GetFileName(Application.ExecutablePath)))
                            blnRunning = true;
                    }
                }
            }
            catch (Exception objExp)
            {
                // On any error the check reports false, so the application starts anyway.
                m_LogObj.LogError("Program", "CheckIfAppRunning", objExp);
            }
            return blnRunning;
        }

        internal class AnotherInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal AnotherInstance()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ShowAnotherInstance()
            {
                // For this nested class Namespace is MailBackup, so strings are looked up under
                // MailBackup.MailBackup in the assembly that holds SysfrmMainView.
                ClassResourceManager ResourceManage = new ClassResourceManager(GetType().Namespace + ".MailBackup", typeof(SysfrmMainView).Assembly);
                string strMsg = "";
                // The checks run in order, so a Product value containing both Gmail and Google
                // gets the Gmail title.
                if (Settings.GetSettingValue("Product").Contains("Gmail"))
                {
                    strMsg = ResourceManage.GetString("PRODUCT_TITLE_GMAIL", Settings.GetSettingValue("AppLanguage"));
                }
                else if (Settings.GetSettingValue("Product").Contains("Google"))
                {
                    strMsg = ResourceManage.GetString("PRODUCT_TITLE_GOOGLE_APPS", Settings.GetSettingValue("AppLanguage"));
                }
                else if (Settings.GetSettingValue("Product").Contains("Yahoo"))
                {
                    strMsg = ResourceManage.GetString("PRODUCT_TITLE_YAHOO", Settings.GetSettingValue("AppLanguage"));
                }
                else if (Settings.GetSettingValue("Product").Contains("Hotmail"))
                {
                    strMsg = ResourceManage.GetString("PRODUCT_TITLE_HOTMAIL", Settings.GetSettingValue("AppLanguage"));
                }
                // Both the title and the message text are looked up in the AppLanguage setting's
                // language.
                Messages.ShowAlert(strMsg, ResourceManage.GetString("MESSAGE_ANOTHER_INSTANCE_RUNNING", Settings.GetSettingValue("AppLanguage")), Messages.Choice.OK, Messages.IconType.ERROR);
            }

        }
    }
}
