using System;
using System.Text;
using LicenseModule.Classes;
using LicenseModule.View;
using MailBackup.Common;
using Xunit;

namespace MailBackup.Tests
{
    /// <summary>
    /// Activation: the licence server refuses, so the dialog takes its refusal path and the program stays in demo mode.
    /// </summary>
    public class ActivationTests
    {
        private static string Base64Url(string p_Json)
        {
            // This is the form a JWT segment takes: no '=' padding, with '-' and '_' in place of
            // '+' and '/'.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(p_Json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        [Fact]
        public void ActivationCodesAreRefused()
        {
            // The window has to exist before CheckActivationKey runs, because the refusal is
            // checked through its labels.
            using (ActivationWindow l_ObjWindow = new ActivationWindow())
            {
                Activate l_ObjActivate = new Activate();
                Assert.False(l_ObjActivate.CheckActivationKey("not-an-activation-code"));
                Assert.Equal("Invalid Activation Code", l_ObjWindow.Validatelabel.Text);
                Assert.Equal("Not Activated", l_ObjWindow.lblactivationstatus.Text);

                // A well-formed code reaches the licence server's client, which refuses it.
                string l_strCode = Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url("{\"orderNumber\":\"1\",\"orderId\":\"2\",\"certserialnumber\":\"3\",\"orderDetailsId\":\"4\",\"productId\":\"5\"}") + ".";
                // An unsigned token, with alg none and an empty third segment, is still refused.
                Assert.False(l_ObjActivate.CheckActivationKey(l_strCode));
            }
            Assert.True(Constants.IsDemoVersion);
        }
    }
}
