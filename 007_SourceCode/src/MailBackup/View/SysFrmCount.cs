using System;
using System.Windows.Forms;
using MailBackup.Common;

namespace MailBackup.View
{
    /// <summary>
    /// Shows the item counts of mail, calendar, contact and document.
    /// </summary>
    public partial class SysFrmCount : UserControl
    {
        #region Constructor
        /// <summary>
        /// Leaves the counts and titles at their designer text, since ReadResources is never called
        /// here.
        /// </summary>
        public SysFrmCount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize control with the item counts.
        /// </summary>
        /// <param name="p_MailCount">Mail count.</param>
        /// <param name="p_CalendarCount">Calendar count.</param>
        /// <param name="p_ContactCount">Contact count.</param>
        /// <param name="p_DocumentCount">Document count.</param>
        public SysFrmCount(int p_MailCount, int p_CalendarCount, int p_ContactCount, int p_DocumentCount)
        {
            InitializeComponent();
            lblMailCount.Text = p_MailCount.ToString();
            lblCalendarCount.Text = p_CalendarCount.ToString();
            blConatctCount.Text = p_ContactCount.ToString();
            lblDocumentCount.Text = p_DocumentCount.ToString();
            // Titles are read after the counts are set, so if a lookup throws, the counts still
            // show and only the title labels not yet reached keep their designer text.
            ReadResources();
        }
        #endregion

        #region Read Resources
        /// <summary>
        /// Reads the titles from the language resources.
        /// </summary>
        private void ReadResources()
        {
            try
            {
                lblMail.Text = MailBackup.Common.Common.m_ResourcesManager.GetString("COUNT_TITLE_MAIL", AppSettings.AppLanguage);
                lblContact.Text = MailBackup.Common.Common.m_ResourcesManager.GetString("COUNT_TITLE_CONTACT", AppSettings.AppLanguage);
                lblCalendar.Text = MailBackup.Common.Common.m_ResourcesManager.GetString("COUNT_TITLE_CALENDAR", AppSettings.AppLanguage);
                lblDocument.Text = MailBackup.Common.Common.m_ResourcesManager.GetString("COUNT_TITLE_DOCUMENT", AppSettings.AppLanguage);
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the control is still built with partly translated
                // titles.
                MessageConst.m_ExceptionLogger.LogError("SysFrmCount", "ReadResources", ex);
            }
        }
        #endregion
    }
}
