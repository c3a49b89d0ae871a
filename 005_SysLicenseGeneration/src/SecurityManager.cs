/*
 * Encrypts and decrypts whole files with Rijndael by copying byte by byte through a CryptoStream,
 * using one of two keys set in the constructor. Encryption rewrites a file in place: ciphertext
 * goes to a sibling _Temp file, which then replaces the original. Decryption leaves the source
 * unchanged and writes the plaintext into a DecryptTemp or DecryptTempParam folder beside the
 * executing assembly, returning that path for the caller to read. Every file method catches all
 * exceptions, logs them through ExceptionLogger and returns normally, so a caller cannot detect
 * failure by catching.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using log4net;
using log4net.Config;
using log4net.Appender;
using log4net.Layout;

namespace SysLicensGeneration
{
    public class SecurityManager
    {
        /// <summary>
        /// Used by EncryptXMLFile, DecryptXMLFile and DecryptParamXMLFile. Each of these passes the
        /// same array as both the Rijndael key and the IV, so a file can only be decrypted by a
        /// method that uses this same array.
        /// </summary>
        private byte[] key;
        /// <summary>
        /// Used the same way by EncryptLicensFile, DecryptLicensFile and DecryptParameterFile. Data
        /// encrypted under one key cannot be read back with the other.
        /// </summary>
        private byte[] Generalkey;

        /// <summary>
        /// Encrypts p_FilePath in place under key. It returns true even when an exception was
        /// caught and logged, so the result does not report success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool EncryptXMLFile(string p_FilePath)
        {
            try
            {
                int l_intRetval;
                string l_strDirectory = System.IO.Path.GetFileNameWithoutExtension(p_FilePath);
                // Example: C:\data\cfg.xml gives C:\data\cfg_Temp.xml. FileMode.Create overwrites
                // any existing file of that name.
                string l_strNewPath = System.IO.Path.GetDirectoryName(p_FilePath) + "\\" + l_strDirectory + "_Temp" + System.IO.Path.GetExtension(p_FilePath);
                FileStream fsOut = new FileStream(l_strNewPath, FileMode.Create);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                // RijndaelManaged defaults to CBC mode with PKCS7 padding and a 16-byte block, so
                // the ciphertext rounds up to the next multiple of 16: a 20-byte file becomes 32
                // bytes, and a 32-byte file becomes 48.
                CryptoStream csEncrypt = new CryptoStream(fsOut, RMCrypto.CreateEncryptor(key, key),
                    CryptoStreamMode.Write);
                FileStream fsInput = new FileStream(p_FilePath, FileMode.Open);
                while ((l_intRetval = fsInput.ReadByte()) != -1)
                {
                    csEncrypt.WriteByte((byte)l_intRetval);
                }
                fsInput.Close();
                // Closing the CryptoStream writes the final padded block. It must close before the
                // output is finished, or the last block is lost.
                csEncrypt.Close();
                fsOut.Close();
                // The original is deleted only after the ciphertext is complete. If Delete or Move
                // throws, the _Temp file remains next to the original path.
                File.Delete(p_FilePath);
                File.Move(l_strNewPath, p_FilePath);
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("SecurityManager", "EncrptFile", ex);
            }
            return true;
        }

        /// <summary>
        /// Decrypts p_FilePath under key and returns the output path. It returns an empty string if
        /// it fails before the path is built, but returns the path of a partial output if it fails
        /// later, for example on a padding error from a wrong key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String DecryptXMLFile(string p_FilePath)
        {
            string l_strPath = "";
            try
            {
                FileStream fsInput = new FileStream(p_FilePath, FileMode.Open);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                CryptoStream csdecrypt = new CryptoStream(fsInput, RMCrypto.CreateDecryptor(key, key),
                    CryptoStreamMode.Read);
                //Temporary Fileing
                string l_strFilename = Path.GetFileNameWithoutExtension(p_FilePath);
                l_strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                l_strPath = Path.Combine(l_strPath, "DecryptTemp");

                if (!Directory.Exists(l_strPath))
                {
                    Directory.CreateDirectory(l_strPath);
                }
                // Example: D:\lic\data.xml decrypts to <assembly
                // folder>\DecryptTemp\data_Temp.xml. A later call for a file with the same name
                // and extension overwrites it.
                l_strPath = l_strPath + @"\" + l_strFilename + "_Temp" + Path.GetExtension(p_FilePath);
                FileStream fsOut = new FileStream(l_strPath, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fsOut);

                int readvalue;
                // ReadByte returns -1 only after the last block has been decrypted and its padding
                // removed, so the output has the original plaintext length.
                while ((readvalue = csdecrypt.ReadByte()) != -1)
                {
                    bw.Write((Byte)readvalue);
                }
                fsOut.Close();
                csdecrypt.Close();
                fsInput.Close();
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("SecurityManager", "DecryptFile", ex);
            }
            return l_strPath;
        }

        /// <summary>
        /// Does the same in-place rewrite as EncryptXMLFile, but under Generalkey. It returns
        /// p_FilePath unchanged whether or not encryption succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string EncryptLicensFile(string p_FilePath)
        {
            try
            {
                int l_intRetval;
                string l_strDirectory = System.IO.Path.GetFileNameWithoutExtension(p_FilePath);
                string l_strNewPath = System.IO.Path.GetDirectoryName(p_FilePath) + "\\" + l_strDirectory + "_Temp" + System.IO.Path.GetExtension(p_FilePath);
                FileStream fsOut = new FileStream(l_strNewPath, FileMode.Create);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                CryptoStream csEncrypt = new CryptoStream(fsOut, RMCrypto.CreateEncryptor(Generalkey, Generalkey),
                    CryptoStreamMode.Write);
                FileStream fsInput = new FileStream(p_FilePath, FileMode.Open);
                while ((l_intRetval = fsInput.ReadByte()) != -1)
                {
                    csEncrypt.WriteByte((byte)l_intRetval);
                }
                fsInput.Close();
                csEncrypt.Close();
                fsOut.Close();
                File.Delete(p_FilePath);
                File.Move(l_strNewPath, p_FilePath);
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("SecurityManager", "EncryptOuterFile", ex);
            }
            return p_FilePath;
        }

        /// <summary>
        /// Counterpart of EncryptLicensFile. It writes into the same DecryptTemp folder as
        /// DecryptXMLFile, so outputs from both methods with the same base name and extension
        /// overwrite each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String DecryptLicensFile(string p_FilePath)
        {
            string l_strPath = "";
            try
            {
                FileStream fsInput = new FileStream(p_FilePath, FileMode.Open);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                CryptoStream csdecrypt = new CryptoStream(fsInput, RMCrypto.CreateDecryptor(Generalkey, Generalkey),
                    CryptoStreamMode.Read);
                //Temporary Fileing
                string l_strFilename = Path.GetFileNameWithoutExtension(p_FilePath);
                l_strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                l_strPath = Path.Combine(l_strPath, "DecryptTemp");

                if (!Directory.Exists(l_strPath))
                {
                    Directory.CreateDirectory(l_strPath);
                }
                l_strPath = l_strPath + @"\" + l_strFilename + "_Temp" + Path.GetExtension(p_FilePath);
                FileStream fsOut = new FileStream(l_strPath, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fsOut);

                int readvalue;
                while ((readvalue = csdecrypt.ReadByte()) != -1)
                {
                    bw.Write((Byte)readvalue);
                }
                fsOut.Close();
                csdecrypt.Close();
                fsInput.Close();
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("SecurityManager", "DecryptLicensFile", ex);
            }
            return l_strPath;
        }

        /// <summary>
        /// Decrypts under Generalkey into DecryptTempParam, and empties and removes that folder
        /// first. This clears any earlier output of this method and of DecryptParamXMLFile before
        /// the new file is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String DecryptParameterFile(string p_FilePath)
        {
            string l_strPath = "";
            try
            {
                FileStream fsInput = new FileStream(p_FilePath, FileMode.Open);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                CryptoStream csdecrypt = new CryptoStream(fsInput, RMCrypto.CreateDecryptor(Generalkey, Generalkey),
                    CryptoStreamMode.Read);
                //Temporary Fileing
                string l_strFilename = Path.GetFileNameWithoutExtension(p_FilePath);
                l_strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                l_strPath = Path.Combine(l_strPath, "DecryptTempParam");
                // The clearing runs before the existence check, so the folder is recreated right
                // after. If the deletion fails, it is only logged and the existing folder is
                // reused.
                DeleteDecrptFolder(l_strPath);
                if (!Directory.Exists(l_strPath))
                {
                    Directory.CreateDirectory(l_strPath);
                }
                l_strPath = l_strPath + @"\" + l_strFilename + "_Temp" + Path.GetExtension(p_FilePath);
                FileStream fsOut = new FileStream(l_strPath, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fsOut);

                int readvalue;
                while ((readvalue = csdecrypt.ReadByte()) != -1)
                {
                    bw.Write((Byte)readvalue);
                }
                fsOut.Close();
                csdecrypt.Close();
                fsInput.Close();
            }
            catch (Exception ex)
            {
                // Logged under the name DecryptLicensFile, so entries from this method and
                // DecryptLicensFile share one label.
                ExceptionLogger.LogError("SecurityManager", "DecryptLicensFile", ex);
            }
            return l_strPath;
        }


        /// <summary>
        /// Decrypts under key into DecryptTempParam without clearing the folder first. Its output
        /// stays next to other files there until DecryptParameterFile next runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String DecryptParamXMLFile(string p_FilePath)
        {
            string l_strPath = "";
            try
            {
                FileStream fsInput = new FileStream(p_FilePath, FileMode.Open);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                CryptoStream csdecrypt = new CryptoStream(fsInput, RMCrypto.CreateDecryptor(key, key),
                    CryptoStreamMode.Read);
                //Temporary Fileing
                string l_strFilename = Path.GetFileNameWithoutExtension(p_FilePath);
                l_strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                l_strPath = Path.Combine(l_strPath, "DecryptTempParam");

                if (!Directory.Exists(l_strPath))
                {
                    Directory.CreateDirectory(l_strPath);
                }
                l_strPath = l_strPath + @"\" + l_strFilename + "_Temp" + Path.GetExtension(p_FilePath);
                FileStream fsOut = new FileStream(l_strPath, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fsOut);

                int readvalue;
                while ((readvalue = csdecrypt.ReadByte()) != -1)
                {
                    bw.Write((Byte)readvalue);
                }
                fsOut.Close();
                csdecrypt.Close();
                fsInput.Close();
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("SecurityManager", "DecryptFile", ex);
            }
            return l_strPath;
        }


        /// <summary>
        /// Deletes each file in the folder, logging any single failure and moving on, then removes
        /// the folder itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void DeleteDecrptFolder(string f_strApplicationPath)
        {
            try
            {
                if (Directory.Exists(f_strApplicationPath))
                {
                    String[] Files = Directory.GetFiles(f_strApplicationPath);

                    for (int i = 0; i < Files.Length; i++)
                    {
                        try
                        {
                            File.Delete(Files[i]);
                        }
                        catch (Exception ex)
                        {
                            ExceptionLogger.LogError("LicenseDetails", "DeleteFile", ex);
                        }
                    }
                    // Directory.Delete without the recursive flag throws if a subfolder or an
                    // undeleted file remains. The outer catch logs that, and the folder stays.
                    Directory.Delete(f_strApplicationPath);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("LicenseDetails", "DeleteDecrptFolder", ex);
            }
        }

        /// <summary>
        /// The ASCII byte count of each literal sets the key size, which Rijndael requires to be
        /// 16, 24 or 32. Because the same array is also the IV, it must also equal the 16-byte
        /// default block size. Changing either literal makes files encrypted earlier unreadable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecurityManager()
        {
            key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
            Generalkey = Encoding.ASCII.GetBytes("GENERAL_KEY_HOLD");
        }
    }
}
