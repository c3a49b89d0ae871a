// Stand-in for Chilkat.Imap (Chilkat, not served): only the members the login check uses
// (SysFrmLoginInfoPresenter.AutheticateSigleUserForBackUp), handed on to MailKit's ImapClient.
// Like Chilkat by default, it does not insist on a trusted server certificate.
using System;
using MailKit.Net.Imap;
using MailKit.Security;

namespace Chilkat
{
    public class Imap
    {
        private readonly ImapClient m_client = new ImapClient();

        /// <summary>Like Chilkat's object, closes its connection when it is collected.</summary>
        ~Imap()
        {
            m_client.Dispose();
        }

        /// <summary>Connect with implicit TLS (IMAPS).</summary>
        public bool Ssl { get; set; }

        public int Port { get; set; }

        /// <summary>Fetch without setting \Seen; this stand-in fetches nothing.</summary>
        public bool PeekMode { get; set; }

        /// <summary>Text of the last failure reported by the server or the connection.</summary>
        public string LastResponse { get; private set; } = string.Empty;

        /// <summary>No session log is kept.</summary>
        public void ClearSessionLog()
        {
        }

        /// <summary>This stand-in knows no unlock code and unlocks nothing.</summary>
        public bool UnlockComponent(string p_strCode)
        {
            return false;
        }

        public bool Connect(string p_strHost)
        {
            try
            {
                m_client.ServerCertificateValidationCallback = (sender, cert, chain, errors) => true;
                // With Ssl off this stub uses STARTTLS whenever the server offers it; Chilkat does
                // so only when its StartTls property is set.
                m_client.Connect(p_strHost, Port, Ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable);
                return true;
            }
            catch (Exception ex)
            {
                LastResponse = ex.Message;
                return false;
            }
        }

        public bool Disconnect()
        {
            try
            {
                m_client.Disconnect(true);
                return true;
            }
            catch (Exception ex)
            {
                LastResponse = ex.Message;
                return false;
            }
        }

        public bool Login(string p_strUser, string p_strPassword)
        {
            try
            {
                m_client.Authenticate(p_strUser, p_strPassword);
                return true;
            }
            catch (Exception ex)
            {
                LastResponse = ex.Message;
                return false;
            }
        }
    }
}
