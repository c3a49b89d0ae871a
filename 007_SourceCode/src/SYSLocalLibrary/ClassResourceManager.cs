using System.Globalization;
using System.Reflection;
using System.Resources;

namespace SYSLocalLibrary
{
    /// <summary>
    /// Reads the string resources of the program in the language the user chose ("en-US", "fr", "de-De", "ja",
    /// "pt-PT", "es-ES", in any case); a language without resources of its own gets the neutral (English) strings.
    /// </summary>
    public class ClassResourceManager
    {
        #region "Members"

        private ResourceManager m_ResourceManager = null;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Creates the manager for the resources named <paramref name="p_strBaseName"/> (e.g. "MailBackup.MailBackup").
        /// </summary>
        /// <param name="p_strBaseName">Base name of the resources</param>
        /// <param name="p_ObjAssembly">Assembly that holds the neutral resources</param>
        public ClassResourceManager(string p_strBaseName, Assembly p_ObjAssembly)
        {
            m_ResourceManager = new ResourceManager(p_strBaseName, p_ObjAssembly);
        }

        #endregion

        /// <summary>
        /// Gets the text of a resource key in the given language.
        /// </summary>
        /// <param name="p_strKey">Resource key</param>
        /// <param name="p_strLanguage">Language code (culture name)</param>
        /// <returns>Localised text</returns>
        public string GetString(string p_strKey, string p_strLanguage)
        {
            return m_ResourceManager.GetString(p_strKey, CultureInfo.GetCultureInfo(p_strLanguage));
        }
    }
}
