using System.Runtime.CompilerServices;
using SYSLocalLibrary;

namespace MailBackup.Common
{
    /// <summary>
    /// The string resources of the program and the messages that several screens and the reader show,
    /// read in the current application language.
    /// </summary>
    public static class Common
    {
        #region "Members"

        /// <summary>
        /// Resource manager of the string resources "MailBackup.MailBackup" (set by the main view presenter).
        /// </summary>
        internal static ClassResourceManager m_ResourcesManager = null;

        #endregion

        #region "Messages"

        /// <summary>
        /// Each property name is its resource key. GetString gets the member name through
        /// CallerMemberName, so renaming a property changes the key it reads.
        /// </summary>
        internal static string NO_HISTORY_AVAILABLE { get { return GetString(); } }
        internal static string MESSAGE_SINGLE_USER_GOOGLE_APPS { get { return GetString(); } }
        internal static string USER_AUTHENTICATION_MESSAGE { get { return GetString(); } }
        internal static string USER_AUTHENTICATION_CANCEL_MESSAGE { get { return GetString(); } }
        internal static string MESSAGE_ENTER_CREDENTIALS { get { return GetString(); } }
        internal static string MESSAGE_NO_INTERNET_CONNECTION { get { return GetString(); } }
        internal static string MESSAGE_NOT_SUPPORTED_DOMAIN { get { return GetString(); } }
        internal static string NO_LESS_SECURE_APPS { get { return GetString(); } }
        internal static string MESSAGE_INVALID_CREDENTIALS { get { return GetString(); } }
        internal static string MESSAGE_UNABLE_TO_CONNECT { get { return GetString(); } }
        internal static string DOWNLOAD_STARTED { get { return GetString(); } }
        internal static string DOWNLOAD_PAUSE { get { return GetString(); } }
        internal static string DOWNLOAD_DISCONNECT { get { return GetString(); } }

        #endregion

        /// <summary>
        /// Gets the resource manager of the program's string resources, creating it on first use.
        /// </summary>
        /// <returns>The shared resource manager</returns>
        internal static ClassResourceManager GetResourceManager()
        {
            if (m_ResourcesManager == null)
                m_ResourcesManager = new ClassResourceManager("MailBackup.MailBackup", typeof(Common).Assembly);
            return m_ResourcesManager;
        }

        /// <summary>
        /// Text of the resource key named like the calling member, in the application language.
        /// </summary>
        private static string GetString([CallerMemberName] string p_strKey = null)
        {
            // The language is read at each call, so changing AppSettings.AppLanguage switches the
            // text of later reads without a new manager.
            return GetResourceManager().GetString(p_strKey, AppSettings.AppLanguage);
        }
    }
}
