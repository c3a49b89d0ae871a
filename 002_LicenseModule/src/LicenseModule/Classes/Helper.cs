using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace LicenseModule.Classes
{
    /// <summary>
    /// Class to read and write the protected customer details file and to open the application configuration.
    /// </summary>
    public static class Helper
    {
        #region Regular methods

        /// <summary>
        /// Reads a file protected by <see cref="EncryptFileContents"/> and returns its plain text.
        /// </summary>
        /// <param name="filePath">path of the protected file</param>
        public static string DecryptFileContents(string filePath)
        {
            byte[] plainBytes = ProtectedData.Unprotect(File.ReadAllBytes(filePath), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(plainBytes);
        }

        /// <summary>
        /// Protects the plain text of a file in place for the current user.
        /// </summary>
        /// <param name="filePath">path of the plain text file</param>
        public static void EncryptFileContents(string filePath)
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(File.ReadAllText(filePath));
            File.WriteAllBytes(filePath, ProtectedData.Protect(plainBytes, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Opens the configuration of the running application.
        /// </summary>
        public static Configuration CreateConfiObject()
        {
            return ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
        }

        #endregion
    }
}
