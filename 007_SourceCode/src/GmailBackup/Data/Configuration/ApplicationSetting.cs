using System.Configuration;

namespace GmailBackup.Data.Configuration
{
    /// <summary>
    /// The &lt;ApplicationSetting&gt; section of the exe configuration: the product settings as key/value elements.
    /// </summary>
    public class ApplicationSetting : ConfigurationSection
    {
        /// <summary>
        /// Key/value elements of the section (&lt;ConnectionManager&gt;&lt;add key="..." value="..." /&gt;...).
        /// </summary>
        [ConfigurationProperty("ConnectionManager")]
        public ApplicationSettingCollection ConnectionManager
        {
            // The configuration system creates this collection, so it is empty rather than null
            // when the section has no ConnectionManager element.
            get { return (ApplicationSettingCollection)base["ConnectionManager"]; }
        }

    }

    /// <summary>
    /// Collection of the setting elements, keyed by <see cref="ApplicationSettingElement.Key"/>.
    /// </summary>
    [ConfigurationCollection(typeof(ApplicationSettingElement))]
    public class ApplicationSettingCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ApplicationSettingElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Elements are keyed by Key, so each key name maps to one element of the section.
            return ((ApplicationSettingElement)element).Key;
        }
    }

    /// <summary>
    /// One setting: &lt;add key="..." value="..." /&gt;.
    /// </summary>
    public class ApplicationSettingElement : ConfigurationElement
    {
        /// <summary>
        /// Required: an add element without a key fails the loading of the whole section.
        /// </summary>
        [ConfigurationProperty("key", IsKey = true, IsRequired = true)]
        public string Key
        {
            get { return (string)base["key"]; }
        }

        /// <summary>
        /// Settings.SetSettingValue writes this through the setter for the Username element; Key
        /// has no setter.
        /// </summary>
        [ConfigurationProperty("value")]
        public string Value
        {
            get { return (string)base["value"]; }
            set { base["value"] = value; }
        }
    }
}
