/*
 * Keeps process-wide license state in static fields: the activation details decoded from the token
 * or read back from the encrypted file, the status text, the activation window, and the event
 * flags. Activate reads and writes these fields directly, so their values carry over between its
 * instances and methods.
 */
using LicenseModule.View;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace LicenseModule.Classes
{
    /// <summary>
    /// Class to holds all the values of License Module
    /// </summary>
    public static class Common
    {
        internal static string RequestURL = "https://licensing.example";
        internal static string ProductName = "";
        internal static string ProductVersion = "";
        internal static string BuyLink = "";
        /// <summary>
        /// An empty value makes ActivateUser reload the details from the encrypted file.
        /// </summary>
        internal static string ActivationCode = "";
        internal static string UpgradeLink = "https://secure.2checkout.com/order/checkout.php?PRODS=20002729&QTY=1&OPTIONS20002729=cat:user;lt:quota;gt:sun;q=";
        internal static string OrderNumber =  "";
        internal static string Status =  "";
        internal static long certserialnumber = 0;
        internal static long OrderId = 0;
        internal static string ProductId = "";
        internal static string ProductExeName = "";
        internal static string IsNewActivate = "null";
        /// <summary>
        /// Activate writes to this window's labels, so it must be assigned before ValidateUser or
        /// CheckActivationKey runs.
        /// </summary>
        internal static ActivationWindow m_ObjActivationWindow = null;
        internal static string Token = null;
        internal static long OrderDetailId = 0;
        /// <summary>
        /// Set by the Continue button handler and reset by CheckQouta before its dialog opens.
        /// </summary>
        internal static bool IsContinue = false;
        /// <summary>
        /// Once true, further Activate instances skip event subscription.
        /// </summary>
        internal static bool Isregister = false;
        internal static System.Drawing.Color ThemeColor;
    }

}
