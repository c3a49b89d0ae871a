/*
 * Keeps the custom "ApplicationSetting" config section encrypted on disk while serving its values
 * from an in-memory key/value cache. The static constructor first encrypts the section, copying
 * its plain values into the cache, and then runs a decrypt pass that fills any gaps. That second
 * pass covers the case where the file was already protected. After that, GetSettingValue reads
 * only from the cache. SetSettingValue updates the cache, writes the key's value back into the
 * file, saves, and re-encrypts. Every method swallows exceptions.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using GmailBackup.Data.Configuration;

namespace MailBackup.Common
{
    public static class Settings
    {
        #region "Members"

        /// <summary>
        /// Cache of every setting key and value. It is filled only by the encrypt and decrypt
        /// passes, and both skip keys already present. While it is empty, GetSettingValue and
        /// SetSettingValue do nothing.
        /// </summary>
        public static KeyValueConfigurationCollection m_keyValueCollection = null;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Static constructor for instantiating all static objects
        /// </summary>
        static Settings()
        {
            m_keyValueCollection = new KeyValueConfigurationCollection();
            // Order matters here. On an unprotected file, encrypting first copies the plain values
            // into the cache before protecting and saving. On a file that is already protected,
            // encrypt does nothing, and decrypt then unprotects the section in memory to fill the
            // cache.
            EncryptConfigSection("ApplicationSetting");
            DecryptConfigSection("ApplicationSetting");
        }
        #endregion

        /// <summary>
        /// Get the value of the specified keyname from the configuration settings.
        /// </summary>
        /// <param name="keyName">Configuration settings name</param>
        /// <returns>Configuration settings value</returns>
        public static string GetSettingValue(string keyName)
        {
            string returnValue = null;
            try
            {
                Configuration configObj = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConfigurationSection configSection = configObj.GetSection("ApplicationSetting");
                // With an empty cache this returns null without looking further. Unprotecting the
                // opened section here only changes this in-memory Configuration object, which is
                // never saved.
                if (m_keyValueCollection.Count != 0)
                {
                    //Unprotect Section 
                    if (configSection.SectionInformation.IsProtected)
                        configSection.SectionInformation.UnprotectSection();
                    // The value comes from the cache, not from the file. Changes made to the file
                    // by other code after startup are not seen.
                    if (m_keyValueCollection[keyName] != null)
                    {
                        returnValue = m_keyValueCollection[keyName].Value;
                    }
                }
            }
            catch (Exception exObj)
            {
            }
            finally {; }
            // Null when the key is missing, when the cache is empty, or when any exception is
            // raised.
            return returnValue;
        }

        /// <summary>
        /// Set the value of the specified keyname in the configuration settings.
        /// </summary>
        /// <param name="keyName">Configuration settings name</param>
        /// <param name="value">Configuration settings value</param>

        public static string SetSettingValue(string keyName, string value)
        {
            // Nothing assigns returnValue, so this method returns null on every path.
            string returnValue = null;
            try
            {
                Configuration configObj = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ApplicationSetting configSection = configObj.GetSection("ApplicationSetting") as ApplicationSetting;
                if (m_keyValueCollection.Count != 0)
                {
                    //Unprotect Section 
                    if (configSection.SectionInformation.IsProtected)
                        configSection.SectionInformation.UnprotectSection();

                    // A new key is added only to the cache. It reaches the file only through the
                    // Username or AppLanguage branches below.
                    if (m_keyValueCollection[keyName] == null)
                        m_keyValueCollection.Add(keyName, value);
                    else
                    {
                        m_keyValueCollection[keyName].Value = value;
                    }
                    // Username goes into the custom section's elements only when appSettings has
                    // no Username key. If appSettings does have one, neither branch runs and only
                    // the cache changes.
                    if (keyName == "Username" && configObj.AppSettings.Settings["Username"] == null)
                    {
                        foreach (ApplicationSettingElement element in configSection.ConnectionManager)
                        {
                            if (element.Key == "Username")
                            {
                                element.Value = value;
                            }
                        }
                    }
                    else if (keyName == "AppLanguage")
                    {
                        // This throws if appSettings lacks AppLanguage. The catch swallows the
                        // error, so the save and re-encryption below are skipped.
                        configObj.AppSettings.Settings["AppLanguage"].Value = value;
                    }
                    // The order is save, then refresh so later reads reload the section, then
                    // protect the section again so it does not stay in plain text on disk.
                    configObj.Save(ConfigurationSaveMode.Full);
                    ConfigurationManager.RefreshSection("ApplicationSetting");
                    EncryptConfigSection("ApplicationSetting");
                }
            }
            catch (Exception exObj)
            {
            }
            finally { ;}
            return returnValue;
        }

        /// <summary>
        /// Encrypt configuration section by using DpapiProtectedConfigurationProvider class.
        /// </summary>
        /// <param name="p_strSectName"> Section name to be encrypted </param>
        /// <returns> Flag value </returns>
        public static bool EncryptConfigSection(string p_strSectName)
        {
            try
            {
                // If the section is missing or is not an ApplicationSetting, the cast gives null.
                // The next line then throws and the method returns false.
                Configuration configObj = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ApplicationSetting configSection = configObj.GetSection(p_strSectName) as ApplicationSetting;
                //// Encrypts Section by DpapiProtectConfigurationProvider
                if (!configSection.SectionInformation.IsProtected)
                {
                    // Values are copied into the cache before the section is protected, while they
                    // can still be read. Keys already cached are left unchanged.
                    foreach (ApplicationSettingElement element in configSection.ConnectionManager)
                    {
                        if (m_keyValueCollection[element.Key] == null)
                        {
                            m_keyValueCollection.Add(element.Key, element.Value);
                        }
                    }
                    // "DataProtectionConfigurationProvider" is the DPAPI-based provider, so the
                    // encrypted section can be decrypted only on the same machine.
                    configSection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    ConfigurationManager.RefreshSection("ApplicationSetting");
                    //// Save explicitely need to save the section (if Save is invoked) 
                    //// even if no changes have been made to the in-memory 
                    //// Sectioninformation object.
                    configSection.SectionInformation.ForceSave = true;
                    // ForceSave makes Save write the section even when no other setting changed.
                    // Without it, the protection change would not reach the file. When the section
                    // is already protected, this whole block is skipped and the method returns
                    // true.
                    configObj.Save(ConfigurationSaveMode.Full);
                }
            }
            catch (Exception)
            {
                // Any failure, including a missing section, is reported only as false. The cache
                // may be partly filled at that point.
                return false;
            }
            finally
            {
                // Runs on success and on failure alike.
                GC.Collect();
            }
            return true;
        }

        /// <summary>
        /// Decrypt configuration section by using DpapiProtectedConfigurationProvider class.
        /// </summary>
        /// <param name="p_strSectName"> Section name to be decrypted </param>
        /// <returns> Flag value </returns>
        public static bool DecryptConfigSection(string p_strSectName)
        {
            try
            {
                Configuration configObj = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConfigurationSection configSection = configObj.GetSection(p_strSectName);
                // The section is unprotected only in memory. The file stays encrypted, because
                // this method never saves.
                if (configSection.SectionInformation.IsProtected)
                    configSection.SectionInformation.UnprotectSection();

                // This reads AppLanguage from the standard appSettings, not from the custom
                // section. If that key is missing, the call throws and the method returns false
                // before any section elements are cached.
                if (m_keyValueCollection["AppLanguage"] == null)
                {
                    m_keyValueCollection.Add("AppLanguage", configObj.AppSettings.Settings["AppLanguage"].Value.ToString());
                }
                ApplicationSetting appConfigSection = configObj.GetSection(p_strSectName) as ApplicationSetting;
                // Keys already cached, such as those added by the encrypt pass, are left alone. So
                // on startup this only fills keys the encrypt pass did not add.
                foreach (ApplicationSettingElement element in appConfigSection.ConnectionManager)
                {
                    if (m_keyValueCollection[element.Key] == null)
                    {
                        m_keyValueCollection.Add(element.Key, element.Value);
                    }
                }
            }
            catch (Exception)
            {
                // False means the cache may be missing some or all section values.
                return false;
            }
            return true;
        }
    }
}
