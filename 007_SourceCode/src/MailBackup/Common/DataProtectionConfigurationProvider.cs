using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace MailBackup.Common
{
    /// <summary>
    /// Protects a configuration section with the data protection API of the current user
    /// (System.Security.Cryptography.ProtectedData). Registered in the exe configuration under the
    /// name "DataProtectionConfigurationProvider", which Settings.EncryptConfigSection asks for.
    /// </summary>
    public class DataProtectionConfigurationProvider : ProtectedConfigurationProvider
    {
        /// <summary>
        /// Encrypts the section node into &lt;EncryptedData&gt;&lt;CipherData&gt;&lt;CipherValue&gt;base64&lt;/CipherValue&gt;...
        /// </summary>
        public override XmlNode Encrypt(XmlNode node)
        {
            // CurrentUser scope: only the same Windows user account can decrypt, so the saved
            // section cannot be read under another account.
            byte[] l_Cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(node.OuterXml), null, DataProtectionScope.CurrentUser);
            XmlDocument l_Doc = new XmlDocument();
            // Base64 text has no characters that need XML escaping, so this concatenation always
            // parses.
            l_Doc.LoadXml("<EncryptedData><CipherData><CipherValue>" + Convert.ToBase64String(l_Cipher) + "</CipherValue></CipherData></EncryptedData>");
            return l_Doc.DocumentElement;
        }

        /// <summary>
        /// Decrypts the &lt;EncryptedData&gt; node written by <see cref="Encrypt"/> back into the section node.
        /// </summary>
        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            // InnerText of the whole EncryptedData node is the base64 text, as CipherValue holds
            // its only text when written by Encrypt.
            byte[] l_Plain = ProtectedData.Unprotect(Convert.FromBase64String(encryptedNode.InnerText), null, DataProtectionScope.CurrentUser);
            XmlDocument l_Doc = new XmlDocument();
            // Keeps the whitespace of the section exactly as it was encrypted.
            l_Doc.PreserveWhitespace = true;
            l_Doc.LoadXml(Encoding.UTF8.GetString(l_Plain));
            return l_Doc.DocumentElement;
        }
    }
}
