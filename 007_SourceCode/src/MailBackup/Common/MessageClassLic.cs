/*
 * Fixed text and mail settings for the request that asks for a full-version license. It holds
 * sender and recipient addresses, SMTP login details, the subject and body, and the success and
 * failure messages shown to the user. All members are public static strings, so any caller can
 * read or overwrite them.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;
using System.IO;

namespace MailBackup.Common
{
    public class MessageClassLic
    {
        public static string m_strErrorMessgae = "Please enter all information.";

        /// <summary>
        /// Recipients come in pairs, one for testing and one for release. The caller picks which
        /// pair to use, and nothing in this class decides.
        /// </summary>
        public static string FromAddress = "license@vendor.example";
        public static string ToAddress_Testing = "tester@vendor.example";
        public static string CCAddress_Testing = "tester@vendor.example";

        public static string ToAddress_Release = "support@vendor.example";
        public static string CCAddress_Release = "license.desk@vendor.example";

        public static string Password = "<SMTP_PASSWORD>";
        
        public static string SmtpHostName = "mail.vendor.example";


        /// <summary>
        /// The body ends with a newline so the purchase order and email details that get appended
        /// start on their own line.
        /// </summary>
        public static string BodyMessage = "Please send the full version license file.Following are details of purchase Order ID and Purchase Email ID.\n";
        public static string Subject = "Required License File For Full Version...";
        public static string MailSendSuccessMsg = "Request for full version License has been sent successfully. We will send you the license shortly after verification.";
        /// <summary>
        /// Shown when sending fails. It tells the user to send the demo license file by hand
        /// instead.
        /// </summary>
        public static string FailingMessage = "Unable to send demo license file.Please send the all above details along with demo license file which is present in application startup path extention with .Lic to support@vendor.example";
        public static string ErrorMsg = "Please enter all details!!! ";
        public static string HeaderCaption = "PrinoVex License Generator";
        public static string RegisterSuccessMsg = "License Register Successfully!!! ";
        public static string ErrorForSelectLicenseFile = "Please select the license file first";
        public static string Cancel_Prev = "Are you sure to cancel the current activity and close the application,Click Yes to close else No to continue.";
        public static string CompanyName = "PrinoVex";
    }
}
