using System;
using MailBackup.View;

namespace MailBackup.Common
{
    /// <summary>
    /// This is Mailbackup common to support customised messages and mixing with view.
    /// </summary>
    internal class Messages
    {
        /// <summary>
        /// Written as the class name of the errors logged here.
        /// </summary>
        private const string CLASS_NAME = "MessagesSettings";

        /// <summary>
        /// Alert
        /// </summary>
        /// <param name="p_strCaption">string</param>
        /// <param name="p_strMessage">string</param>
        /// <param name="p_EType">Messages.Choice</param>
        /// <param name="p_EIconType">Messages.IconType</param>
        /// <returns>DialogResult</returns>
        public static System.Windows.Forms.DialogResult ShowAlert(string p_strCaption, string p_strMessage, Messages.Choice p_EType, Messages.IconType p_EIconType)
        {
            AlertMessage objAlert = null;
            AlertParams objAlertParms = null;
            try
            {
                objAlert = new AlertMessage();
                objAlertParms = new AlertParams();
                objAlertParms.ProductName = p_strCaption;
                objAlertParms.Message = p_strMessage;
                objAlertParms.ChoiceButton = p_EType;
                objAlertParms.ObjIconType = p_EIconType;
                // Parameters go to the form before ShowDialog, which blocks until the alert
                // closes.
                objAlert.SetFeilds(objAlertParms);
                objAlert.Text = p_strCaption;
                objAlert.ShowDialog();
            }
            catch (Exception exObj)
            {
                // Errors are logged, not thrown; the caller gets the result below instead.
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "ShowAlert", exObj);
            }
            finally
            {
                // Disposed in every case. DialogResult is still read below, and a disposed form
                // keeps that value.
                if (objAlert != null)
                    objAlert.Dispose();
            }
            // None when the form could not be created. Otherwise it is the button the user chose,
            // or the form's initial result when showing failed.
            return objAlert != null ? objAlert.DialogResult : System.Windows.Forms.DialogResult.None;
        }

        #region Enum     
        /// <summary>
        /// This message type
        /// </summary>
        public enum Choice
        {
            /// <summary>
            /// Yes No button
            /// </summary>
            YESNO,
            /// <summary>
            /// OK button
            /// </summary>
            OK,
            /// <summary>
            /// OK cuncel button
            /// </summary>
            OKCANCEL
        }

        /// <summary>
        /// This message IconType
        /// </summary>
        public enum IconType
        {
            /// <summary>
            /// Error
            /// </summary>
            ERROR,
            /// <summary>
            /// Warning
            /// </summary>
            WARNING,
            /// <summary>
            /// Information
            /// </summary>
            INFORMATION,
            /// <summary>
            /// Question
            /// </summary>
            QUESTION
        }

        /// <summary>
        /// Alert Params
        /// </summary>
        public class AlertParams
        {
            /// <summary>
            /// Company Name
            /// </summary>
            public string CompanyName = string.Empty;
            /// <summary>
            /// The Product Name
            /// </summary>
            public string ProductName = string.Empty;
            /// <summary>
            /// The Message
            /// </summary>
            public string Message = string.Empty;
            /// <summary>
            /// ChoiceButton
            /// </summary>
            public Messages.Choice ChoiceButton = Messages.Choice.OK;
            /// <summary>
            /// ObjIconType
            /// </summary>
            public Messages.IconType ObjIconType = Messages.IconType.INFORMATION;
        }
        #endregion
    }
}
