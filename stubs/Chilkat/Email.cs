// Stand-in for Chilkat.Email (Chilkat, not served): only the members the reader's date filter uses
// (CloudMailReader.ApplyDateFilterBeforeDownloading), handed on to MimeKit.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace Chilkat
{
    public class Email : IDisposable
    {
        private MimeMessage m_message;

        /// <summary>Parses the MIME text (headers, and the body if present); lines before the first header field are ignored.</summary>
        public bool SetFromMimeText(string p_strMimeText)
        {
            try
            {
                Match l_objFirstHeader = Regex.Match(p_strMimeText, @"^[\x21-\x39\x3B-\x7E]+:", RegexOptions.Multiline);
                m_message = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(p_strMimeText.Substring(l_objFirstHeader.Index))));
                return true;
            }
            catch (Exception)
            {
                m_message = null;
                return false;
            }
        }

        /// <summary>The Date header in local time.</summary>
        public DateTime LocalDate
        {
            get { return m_message == null ? DateTime.MinValue : m_message.Date.LocalDateTime; }
        }

        public void Dispose()
        {
            if (m_message != null)
                m_message.Dispose();
            m_message = null;
        }
    }
}
