/*
 * About screen built as a passive view. The constructor builds the controls and hands the control
 * to an AboutUsPresenter, which fills the texts through the write-only properties. On load, the
 * strip image and theme colour are applied, then the presenter reads the resources. A clicked link
 * label opens whatever text it shows. Errors in loading or opening are written to the shared
 * exception log instead of being shown to the user.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Presenter;

namespace MailBackup.View
{
    /// <summary>
    /// About screen: product name and version, web links, support contact and copyright.
    /// </summary>
    public partial class AboutUs : UserControl
    {
        #region Private Member Variables
        private const string CLASS_NAME = "AboutUs";
        private AboutUsPresenter m_ObjAboutUsPresenter = null;
        #endregion

        #region Properties
        /// <summary>
        /// Prefixes five spaces to the heading text, apparently to leave room for the strip image
        /// set as its background in AboutUs_Load.
        /// </summary>
        internal string LblAboutUsText { set { lblAboutUs.Text = "     " + value; } }
        internal string LblAppNameText { set { lblAppName.Text = value; } }
        internal string LnklblAppNameText { set { lnkLblAppName.Text = value; } }
        internal string LblBlogText { set { lblBlog.Text = value; } }
        internal string LnkLblBlogText { set { lnkLblBlog.Text = value; } }
        internal string LblFaqsText { set { lblFaqs.Text = value; } }
        internal string LnkLblFaqsText { set { lnkLblFaqs.Text = value; } }
        internal string LblSupportText { set { lblSupport.Text = value; } }
        internal string LnklblSupportText { set { lnkLblSupport.Text = value; } }
        internal string LblTicketText { set { lblTicket.Text = value; } }
        internal string LblWarningContentText { set { lblWarningContent.Text = value; } }
        internal string LblCopyRightsText { set { lblCopyRights.Text = value; } }
        internal string LnkLblCoreDataText { set { lnkLblCoreData.Text = value; } }
        internal string LnkLblPrinovexText { set { lnkLblPrinovex.Text = value; } }
        #endregion

        #region Constructor
        public AboutUs()
        {
            InitializeComponent();
            // Created after InitializeComponent so the controls behind the setters exist; the
            // presenter only fills them later, in AboutUs_Load.
            m_ObjAboutUsPresenter = new AboutUsPresenter(this);
        }
        #endregion

        #region Event Handlers
        private void AboutUs_Load(object sender, EventArgs e)
        {
            try
            {
                lblAboutUs.BackgroundImage = Constants.StripImage;
                lblAboutUs.ForeColor = Constants.ThemeColor;
                // Runs after the theme is applied; if anything throws, the rest of the load is
                // skipped and logged.
                m_ObjAboutUsPresenter.ReadResources();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AboutUs_Load", ex);
            }
        }

        /// <summary>
        /// Opens the link's target (a web address, or a mail address in the mail program).
        /// </summary>
        private void lnkLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Uses the sender's visible text rather than link data, so the handler serves any
                // link label, and the target is exactly what the presenter set.
                string l_strTarget = ((LinkLabel)sender).Text.Trim();
                // Text with '@' but no "://" is treated as a mail address and gets "mailto:". A
                // web address that contains '@' keeps its form.
                if (l_strTarget.Contains("@") && !l_strTarget.Contains("://"))
                    l_strTarget = "mailto:" + l_strTarget;
                // Any failure to open the target lands in the catch below and is only logged.
                Process.Start(l_strTarget);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "lnkLbl_LinkClicked", ex);
            }
        }
        #endregion
    }
}
