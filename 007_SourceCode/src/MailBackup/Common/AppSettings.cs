/*
 * Static, process-wide application settings shared by the rest of the program. Nearly all start
 * empty, and other code fills them in at run time.
 */
using System;

namespace MailBackup.Common
{
    class AppSettings
    {
        #region "Fields"        

        //Language
        internal static string AppLanguage = "en-US";

        
        /// <summary>
        /// These product and link fields start as empty strings, so any reader must allow for an
        /// empty value until something assigns it.
        /// </summary>
        internal static string Company = "";
        internal static string Product = "";
        internal static string Version = "";
        internal static string VersionSequence = "";
        internal static string ProductWebsite = "";
        internal static string BuyWebsite = "";
        internal static string HelpWebsite = "";
        internal static string TestBuild = "";

        internal static string Username = "";

        //Ask Question
        internal static string SupportWebsite = "";
        internal static string ProductTitle = "";
        internal static string ImapServerName="";
        internal static string PortNumber="";
        //Host resolved to check the network (appSettings key InternetCheckHost)
        internal static string InternetCheckHost = System.Configuration.ConfigurationManager.AppSettings["InternetCheckHost"];
        internal static string SecurityLink = "https://myaccount.google.com/security";
        #endregion
    }
}
