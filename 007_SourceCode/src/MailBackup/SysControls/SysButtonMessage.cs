/*
 * A button whose look follows Constants.ProductName. It starts with a product-specific Ok image on
 * a light grey background with theme-coloured text. While the pointer is over it, it shows a flat
 * theme-coloured fill with white text, and it restores the image and colours when the pointer
 * leaves.
 */
using System;
using MailBackup.Common;
using System.Windows.Forms;
using System.Drawing;
using MailBackup.Properties;

namespace MailBackup.SysControls
{
    /// <summary>
    /// Class creating Ok /Yes/ No/ Cancel buttons.
    /// </summary>
    class SysButtonMessage : Button
    {
        /// <summary>
        /// Intialize control.
        /// </summary>
        public SysButtonMessage()
        {
            // Yahoo and Hotmail get their own images, and any other product value falls through to
            // the generic Ok_Button image.
            this.BackgroundImage = Constants.ProductName == Product.YahooBackup ? Resources.yahoo_Ok_Button
                : Constants.ProductName == Product.HotMailBackup ? Resources.hotmail_Ok_Button : Resources.Ok_Button;
            this.BackColor = ColorTranslator.FromHtml("#d9d9d9");
            this.ForeColor = Constants.ThemeColor;
        }

        /// <summary>
        /// Mouse enter event handler.
        /// </summary>
        /// <param name="e">Event Arguments.</param>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            // Clearing the image lets BackColor fill the whole face of the button.
            this.BackgroundImage = null;
            BackColor = Constants.ThemeColor;
            ForeColor = Color.White;
        }

        /// <summary>
        /// Mouse leave event handler.
        /// </summary>
        /// <param name="e">Event Arguments.</param>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            // Unlike the constructor, this matches only four product values; for any other value
            // the background image stays as OnMouseEnter left it.
            if (Constants.ProductName == Product.Normal ||
           Constants.ProductName == Product.SingleUserGoogleApps)
            {
                this.BackgroundImage = Resources.Ok_Button;
            }
            else if (Constants.ProductName == Product.YahooBackup)
            {
                this.BackgroundImage = Resources.yahoo_Ok_Button;
            }
            else if (Constants.ProductName == Product.HotMailBackup)
            {
                this.BackgroundImage = Resources.hotmail_Ok_Button;
            }
            // These colours match the ones the constructor sets, so leaving returns the button to
            // its initial look.
            BackColor = ColorTranslator.FromHtml("#d9d9d9");
            ForeColor = Constants.ThemeColor;
        }
    }
}
