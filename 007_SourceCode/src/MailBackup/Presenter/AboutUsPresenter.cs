/*
 * Fills the About dialog's labels and links with text for the current application language. The
 * constructor stores the view, and ReadResources, which must be called afterwards, looks up each
 * string in the shared resource manager by key and AppSettings.AppLanguage and writes it into a
 * view property. The one product link is chosen in two steps: ReadResources picks a helper by
 * Constants.ProductName, and that helper picks a URL by the lower-cased language code, falling
 * back to AppSettings.ProductWebsite. All output goes into the view object the presenter holds.
 */
using SYSLocalLibrary;
using System;
using System.Text;

namespace MailBackup.Presenter
{
    class AboutUsPresenter
    {
        /// <summary>
        /// The view that every setter writes into. It is set once by the constructor and never
        /// replaced, so a null view makes the first assignment in ReadResources throw.
        /// </summary>
        private MailBackup.View.AboutUs m_ObjAboutUs;

        /// <summary>
        /// Only keeps the reference; no text is loaded until ReadResources is called.
        /// </summary>
        internal AboutUsPresenter(MailBackup.View.AboutUs p_ObjAboutUs)
        {
            m_ObjAboutUs = null;
            m_ObjAboutUs = p_ObjAboutUs;
        }

        /// <summary>
        /// Sets text in a fixed order: the plain labels first, then the product-specific link, then
        /// the two remaining links.
        /// </summary>
        internal void ReadResources()
        {
            ClassResourceManager objResourceManager = MailBackup.Common.Common.GetResourceManager();
         
            this.m_ObjAboutUs.LblAboutUsText = objResourceManager.GetString("ABOUTUS_LABLEL_ABOUTUS",MailBackup.Common.AppSettings.AppLanguage);
            // This label is built rather than looked up: ProductTitle, one space, then
            // VersionSequence. A title "X" with version "2.1" therefore shows as "X 2.1".
            this.m_ObjAboutUs.LblAppNameText = MailBackup.Common.AppSettings.ProductTitle + " " + MailBackup.Common.AppSettings.VersionSequence;
            this.m_ObjAboutUs.LnkLblBlogText = objResourceManager.GetString("ABOUTUS_BLOG_LINK",MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LblBlogText = objResourceManager.GetString("ABOUTUS_BLOG_TEXT",MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LblCopyRightsText = objResourceManager.GetString("ABOUTUS_COPYRIGHT",MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LblFaqsText = objResourceManager.GetString("ABOUTUS_FAQ_TEXT",MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LblSupportText = objResourceManager.GetString("ABOUTUS_LABLEL_CONTACT_SUPPORT",MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LblTicketText = objResourceManager.GetString("ABOUTUS_LABLEL_SUBMIT_TICKET",MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LblWarningContentText = objResourceManager.GetString("ABOUT_LABEL_WARNING", MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LnkLblFaqsText = objResourceManager.GetString("ABOUTUS_FAQ_LINK",MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LnklblSupportText = objResourceManager.GetString("ABOUTUS_LABLE_SUPPORT_MAIL_ID",MailBackup.Common.AppSettings.AppLanguage);

            // At most one helper runs per product. When ProductName is none of the four listed
            // values, no branch runs and LnklblAppNameText keeps whatever the view already held.
            if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.GmailBackup)
            {
                SetGmailProductWebsite();
            }
            else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.SingleUserGoogleApps)
            {
                SetSingleUserGAppsProductWebsite(); 
            }
            else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.YahooBackup)
            {
                SetYahooBackupProductLink();
            }
            else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.HotMailBackup)
            {
                SetHotmailBackupProductLink();
            }
            // These two links are set after the product branch and do not depend on ProductName.
            this.m_ObjAboutUs.LnkLblCoreDataText = objResourceManager.GetString("ABOUTUS_COREDATA_LINK",MailBackup.Common.AppSettings.AppLanguage);
            this.m_ObjAboutUs.LnkLblPrinovexText = objResourceManager.GetString("ABOUTUS_PRINOVEX_LINK",MailBackup.Common.AppSettings.AppLanguage);
        }
        /// <summary>
        /// Maps the language to a localized page for the HotMailBackup product. Matching is on the
        /// lower-cased code, so "FR" and "fr" both hit the first case, while a bare "de" or "es"
        /// falls to the default.
        /// </summary>
        private void SetHotmailBackupProductLink()
        {
            try
            {
                // ToLower throws on a null AppLanguage. The empty catch then leaves the link text
                // unset instead of passing the exception up to ReadResources.
                switch (MailBackup.Common.AppSettings.AppLanguage.ToLower())
                {          
                    case "fr":
                        this.m_ObjAboutUs.LnklblAppNameText = "http://www.fr.mailtoolsvendor.example/hotmail-sauvegarde.html";
                        break;
                    case "de-de":
                        this.m_ObjAboutUs.LnklblAppNameText = "http://www.de.mailtoolsvendor.example/hotmail-backup.html";
                        break;
                    case "ja":
                        this.m_ObjAboutUs.LnklblAppNameText = "http://www.jp.mailtoolsvendor.example/hotmail-backup.html";
                        break;
                    case "pt-pt":
                        this.m_ObjAboutUs.LnklblAppNameText = "http://www.pt.mailtoolsvendor.example/backup-de-hotmail.html";
                        break;
                    case "es-es":
                        this.m_ObjAboutUs.LnklblAppNameText = "http://www.es.mailtoolsvendor.example/copia-de-seguridad-de-hotmail.html";
                        break;
                    // Any other language, including an empty code or "en", uses the product
                    // website from settings.
                    default:
                        this.m_ObjAboutUs.LnklblAppNameText = MailBackup.Common.AppSettings.ProductWebsite;
                        break;
                }
            }
            catch (System.Exception)
            { }
        }

        
    /// <summary>
    /// Same language-to-page mapping as SetHotmailBackupProductLink, for the YahooBackup product;
    /// only the URLs differ, and the same default and exception handling apply.
    /// </summary>
    private void SetYahooBackupProductLink()
    {
        try
        {
            // Case-insensitive match, as in the other helpers: "DE-DE" selects the second case,
            // "de" does not.
            switch (MailBackup.Common.AppSettings.AppLanguage.ToLower())
            {      
                case "fr":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.fr.mailtoolsvendor.example/sauvegarde-yahoo.html";
                    break;
                case "de-de":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.de.mailtoolsvendor.example/yahoo-backup.html";
                    break;
                case "ja":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.jp.mailtoolsvendor.example/yahoo-backup.html";
                    break;
                case "pt-pt":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.pt.mailtoolsvendor.example/de-yahoo-backup.html";
                    break;
                case "es-es":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.es.mailtoolsvendor.example/copia-de-seguridad-yahoo.html";
                    break;
                default:
                    this.m_ObjAboutUs.LnklblAppNameText = MailBackup.Common.AppSettings.ProductWebsite;
                    break;
            }
        }
        catch (System.Exception)
        { }

    }

    /// <summary>
    /// Language-to-page mapping for the SingleUserGoogleApps product. It follows the same cases,
    /// default and catch behaviour as the other three helpers.
    /// </summary>
    private void SetSingleUserGAppsProductWebsite()
    {
        try
        {
            switch (MailBackup.Common.AppSettings.AppLanguage.ToLower())
            {      
                case "fr":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.fr.mailtoolsvendor.example/google-apps-sauvegarde-mail.html";
                    break;
                case "de-de":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.de.mailtoolsvendor.example/google-app-mail-backup.html";
                    break;
                case "ja":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.jp.mailtoolsvendor.example/google-apps-email-backup.html";
                    break;
                case "pt-pt":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.pt.mailtoolsvendor.example/google-apps-de-backup-de-e-mail.html";
                    break;
                case "es-es":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.es.mailtoolsvendor.example/google-apps-backup-de-correo-electrónico.html";
                    break;
                default:
                    this.m_ObjAboutUs.LnklblAppNameText = MailBackup.Common.AppSettings.ProductWebsite;
                    break;
            }
        }
        catch (System.Exception)
        { }

    }

    /// <summary>
    /// Language-to-page mapping for the GmailBackup product. The five listed codes get fixed pages,
    /// and every other code gets AppSettings.ProductWebsite.
    /// </summary>
    private void SetGmailProductWebsite()
    {
        try
        {
            switch (MailBackup.Common.AppSettings.AppLanguage.ToLower())
            {      
                case "fr":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.fr.mailtoolsvendor.example/outil-sauvegarde-de-gmail.html";
                    break;
                case "de-de":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.de.mailtoolsvendor.example/google-mail-backup-tool.html";
                    break;
                case "ja":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.jp.mailtoolsvendor.example/gmail-backup.html";
                    break;
                case "pt-pt":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.pt.mailtoolsvendor.example/ferramenta-de-backup-gmail.html";
                    break;
                case "es-es":
                    this.m_ObjAboutUs.LnklblAppNameText = "http://www.es.mailtoolsvendor.example/copia-de-seguridad-gmail-tool.html";
                    break;
                default:
                    this.m_ObjAboutUs.LnklblAppNameText = MailBackup.Common.AppSettings.ProductWebsite;
                    break;
            }
        }
        catch (System.Exception)
        { }
        
    }
    }
}
