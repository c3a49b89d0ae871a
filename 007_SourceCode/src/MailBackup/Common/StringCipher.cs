using System;
using System.Security.Cryptography;
using System.Text;

namespace MailBackup.Common
{
    /// <summary>
    /// Encrypts strings (the remembered user name and password) with AES; the key is derived from a pass phrase
    /// (PBKDF2), and the random salt and IV travel at the head of the cipher text, which is then protected for the
    /// current user (DPAPI): a pass phrase in the program alone does not read it back.
    /// </summary>
    public static class StringCipher
    {
        #region "Members"

        /// <summary>
        /// Layout of the stored data before DPAPI: 16 salt bytes, 16 IV bytes, then the AES output.
        /// Changing any constant here makes texts saved before unreadable.
        /// </summary>
        private const int SALT_SIZE = 16;
        private const int IV_SIZE = 16;
        private const int KEY_SIZE = 32;
        /// <summary>
        /// PBKDF2 rounds; this Rfc2898DeriveBytes constructor uses HMAC-SHA1.
        /// </summary>
        private const int ITERATIONS = 1000;

        #endregion

        /// <summary>
        /// Encrypts a text with a pass phrase.
        /// </summary>
        /// <param name="p_strPlainText">Text to encrypt</param>
        /// <param name="p_strPassPhrase">Pass phrase</param>
        /// <returns>Base64 of salt + IV + cipher, protected for the current user</returns>
        public static string Encrypt(string p_strPlainText, string p_strPassPhrase)
        {
            // One random buffer, fresh for every call: bytes 0-15 are the salt and bytes 16-31 the
            // IV.
            byte[] l_Head = new byte[SALT_SIZE + IV_SIZE];
            using (RandomNumberGenerator l_Random = RandomNumberGenerator.Create())
                l_Random.GetBytes(l_Head);
            byte[] l_Plain = Encoding.UTF8.GetBytes(p_strPlainText);
            byte[] l_Cipher = Transform(true, l_Head, p_strPassPhrase, l_Plain, 0);
            byte[] l_Result = new byte[l_Head.Length + l_Cipher.Length];
            l_Head.CopyTo(l_Result, 0);
            l_Cipher.CopyTo(l_Result, l_Head.Length);
            // Example: 5 plain bytes pad to one 16-byte AES block (CBC with PKCS7 by default), so
            // 32 + 16 = 48 bytes go into DPAPI.
            return Convert.ToBase64String(ProtectedData.Protect(l_Result, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Decrypts a text made by <see cref="Encrypt"/> with the same pass phrase.
        /// </summary>
        /// <param name="p_strCipherText">Base64 of salt + IV + cipher, protected for the current user (or not, as saved before)</param>
        /// <param name="p_strPassPhrase">Pass phrase</param>
        /// <returns>The plain text</returns>
        public static string Decrypt(string p_strCipherText, string p_strPassPhrase)
        {
            byte[] l_Data = Convert.FromBase64String(p_strCipherText);
            try
            {
                // A failed unprotect leaves the decoded bytes as they are; corrupt data then fails
                // in the AES step instead.
                l_Data = ProtectedData.Unprotect(l_Data, null, DataProtectionScope.CurrentUser);
            }
            catch (CryptographicException)
            {
                // saved before the protection: salt + IV + cipher as they are
            }
            // The same array serves as head and input: salt and IV come from its start, the cipher
            // from byte 32. Fewer than 32 bytes throws in Array.Copy.
            return Encoding.UTF8.GetString(Transform(false, l_Data, p_strPassPhrase, l_Data, SALT_SIZE + IV_SIZE));
        }

        /// <summary>
        /// Runs AES over p_Input from p_iOffset with the key derived from the pass phrase and the salt / IV in p_Head.
        /// </summary>
        private static byte[] Transform(bool p_bEncrypt, byte[] p_Head, string p_strPassPhrase, byte[] p_Input, int p_iOffset)
        {
            byte[] l_Salt = new byte[SALT_SIZE];
            byte[] l_IV = new byte[IV_SIZE];
            Array.Copy(p_Head, 0, l_Salt, 0, SALT_SIZE);
            Array.Copy(p_Head, SALT_SIZE, l_IV, 0, IV_SIZE);
            // The same pass phrase and salt always give the same 32-byte key (AES-256).
            using (Rfc2898DeriveBytes l_Key = new Rfc2898DeriveBytes(p_strPassPhrase, l_Salt, ITERATIONS))
            using (Aes l_Aes = Aes.Create())
            using (ICryptoTransform l_Transform = p_bEncrypt ? l_Aes.CreateEncryptor(l_Key.GetBytes(KEY_SIZE), l_IV) : l_Aes.CreateDecryptor(l_Key.GetBytes(KEY_SIZE), l_IV))
            {
                // With a wrong pass phrase this most often fails the padding check with
                // CryptographicException.
                return l_Transform.TransformFinalBlock(p_Input, p_iOffset, p_Input.Length - p_iOffset);
            }
        }
    }
}
