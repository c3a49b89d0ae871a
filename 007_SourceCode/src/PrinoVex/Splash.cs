/*
 * A borderless start-up form that picks its background image from the "Product" setting and then
 * fades itself in and out on a WinForms timer before closing. Two flags hold the fade phase:
 * fadeIn while opacity rises, fadeOut while it falls, and both false means finished. Each tick
 * every 60 ms moves opacity by 0.02, so rising from 0.5 to 1 takes about 25 ticks (about 1.5 s)
 * and falling to 0 about 50 ticks (about 3 s). Exceptions are logged through a static logger and
 * not rethrown.
 */
using System;
using System.Windows.Forms;
using Logger;
using MailBackup.Common;

namespace PrinoVex
{
    /// <summary>
    /// Start-up screen that fades in and out.
    /// </summary>
    public partial class Splash : Form
    {
        /// <summary>
        /// Used as the form's Name and Text in the designer and as the class tag in log entries.
        /// </summary>
        private const string CLASS_NAME = "Splash";
        private static ExceptionLogger m_objLogFile = new ExceptionLogger("");
        private System.Windows.Forms.Timer m_objTimer = new System.Windows.Forms.Timer();
        private bool fadeIn = true;
        private bool fadeOut = false;

        #region Constructor
        public Splash()
        {
            try
            {
                FormBorderStyle = FormBorderStyle.None;
                // Starting at half opacity means the fade-in covers only the range 0.5 to 1.
                Opacity = 0.5;
                InitializeComponent();
                // "Gmail" is tested before "Google", so a value containing both gets the Gmail
                // image. If nothing matches, the image set by InitializeComponent stays.
                if (Settings.GetSettingValue("Product").Contains("Gmail"))
                {
                    this.BackgroundImage = MailBackup.Properties.Resources.splash_gmail_backup;
                }
                else if (Settings.GetSettingValue("Product").Contains("Google"))
                {
                    this.BackgroundImage = MailBackup.Properties.Resources._1;
                }
                else if (Settings.GetSettingValue("Product").Contains("Yahoo"))
                {
                    this.BackgroundImage = MailBackup.Properties.Resources._1;
                }
                else if (Settings.GetSettingValue("Product").Contains("Hotmail"))
                {
                    this.BackgroundImage = MailBackup.Properties.Resources.Hotmail_Splash;
                }
                // If anything above throws, this is skipped, so the form neither fades nor closes
                // on its own.
                SetAndStartTimer();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "Splash", ex);
            }
        }
        #endregion

        #region Timer
        /// <summary>
        /// Sets the fade timer and starts it.
        /// </summary>
        private void SetAndStartTimer()
        {
            try
            {
                m_objTimer.Interval = 60;
                // t_Tick runs on the UI thread, so it can change Opacity and call Close directly.
                m_objTimer.Tick += new EventHandler(t_Tick);
                m_objTimer.Start();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "SetAndStartTimer", ex);
            }
        }

        /// <summary>
        /// Fades the form in, then out, and closes it.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            string methodName = "t_Tick";
            try
            {
                if (fadeIn)
                {
                    if (Opacity < 1d)
                    {
                        Opacity += 0.02;
                    }
                    else
                    {
                        // The tick that finds opacity at 1 only switches phase and leaves opacity
                        // unchanged.
                        fadeIn = false;
                        fadeOut = true;
                    }
                }
                else if (fadeOut)
                {
                    if (Opacity > 0d)
                    {
                        Opacity -= 0.02;
                    }
                    else
                    {
                        fadeOut = false;
                    }
                }
                // This is true on the same tick on which the fade-out branch clears fadeOut.
                if (!fadeIn && !fadeOut)
                {
                    // Stopping the timer before Close keeps further ticks from running against a
                    // closed form.
                    m_objTimer.Stop();
                    Close();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, methodName, ex);
            }
        }
        #endregion
    }
}
