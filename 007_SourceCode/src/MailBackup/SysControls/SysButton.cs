using System;
using System.Windows.Forms;
using System.Drawing;
using MailBackup.Common;

namespace MailBackup.SysControls
{
    /// <summary>
    /// Button that shows the theme colour with white text while hovered.
    /// </summary>
    class SysButton : Button
    {
        #region Constructor
        /// <summary>
        /// initailize class undependency variables
        /// </summary>
        public SysButton()
        {
            this.ForeColor = ColorTranslator.FromHtml("#5c5c5c");
            this.BackgroundImage = Constants.BtnBgImage;
        }
        #endregion

        #region Mouse Enter
        /// <summary>
        /// Mouse enter event handler.
        /// </summary>
        /// <param name="e">Event Arguments.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // The image must be cleared first, or it would cover the theme BackColor set below.
            this.BackgroundImage = null;
            BackColor = Constants.ThemeColor;
            ForeColor = Color.White;
        }
        #endregion

        #region Mouse Leave
        /// <summary>
        /// Mouse leave event handler.
        /// </summary>
        /// <param name="e">Event Arguments.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Restores the resting look; this grey must match the ForeColor set in the
            // constructor.
            this.BackgroundImage = Constants.BtnBgImage;
            BackColor = ColorTranslator.FromHtml("#ffffff");
            ForeColor = ColorTranslator.FromHtml("#5c5c5c");
        }
        #endregion
    }
}
