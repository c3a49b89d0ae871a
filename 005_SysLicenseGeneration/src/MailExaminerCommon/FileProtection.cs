using System.IO;
using SysLicensGeneration;

namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// File protection of the program's XML files: the maker's <see cref="SecurityManager"/>,
    /// handing back the decrypted text instead of the decrypted temp file.
    /// </summary>
    public class FileProtection : SecurityManager
    {
        /// <summary>
        /// Decrypts a protected XML file.
        /// </summary>
        /// <param name="p_FilePath">Protected XML file</param>
        /// <returns>The decrypted XML text, or null when it could not be decrypted</returns>
        public new string DecryptXMLFile(string p_FilePath)
        {
            // The base call leaves the decrypted XML in a temp file. It is read into memory and
            // then deleted, so callers get the text and no decrypted copy stays on disk.
            string l_strTempPath = base.DecryptXMLFile(p_FilePath);
            if (!File.Exists(l_strTempPath))
            {
                return null;
            }
            string l_strXml = File.ReadAllText(l_strTempPath);
            File.Delete(l_strTempPath);
            return l_strXml;
        }
    }
}
