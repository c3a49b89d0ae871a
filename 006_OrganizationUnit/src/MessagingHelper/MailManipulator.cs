using System;
using System.IO;
using System.Linq;
using MimeKit;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;

namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Raised for each attachment found in a mail.
    /// </summary>
    public delegate void AttachmentFound(TORTEZA.DalvoNix.Attachment p_objAttachment);

    /// <summary>
    /// Fills a Mail object from a downloaded EML file.
    /// </summary>
    public class MailManipulator
    {
        public event AttachmentFound eGetAttachment;

        //the mail being filled; set by the caller
        public Mail m_objMail;

        /// <summary>
        /// Reads the EML file as a MIME message and maps its subject and attachments to m_objMail.
        /// </summary>
        /// <param name="p_strEMLPath">downloaded EML file</param>
        /// <param name="p_strFolderName">folder of the mail</param>
        /// <param name="p_strDestinationPath">download folder</param>
        /// <param name="p_objFilterOptions">attachment filter (none when null)</param>
        public void MailHeaderPropertiesMapping(string p_strEMLPath, string p_strFolderName, string p_strDestinationPath, AttachFilterOptions p_objFilterOptions)
        {
            // Load throws if the file is missing or unreadable. m_objMail and its Attachments list
            // must be set before this call.
            MimeMessage objMessage = MimeMessage.Load(p_strEMLPath);
            m_objMail.Subject = objMessage.Subject;
            // OfType<MimePart> skips attached messages, which are MessagePart, so they produce no
            // Attachment.
            foreach (MimePart objPart in objMessage.Attachments.OfType<MimePart>())
            {
                TORTEZA.DalvoNix.Attachment objAttach = new TORTEZA.DalvoNix.Attachment();
                objAttach.FileName = objAttach.DisplayName = objPart.FileName;
                objAttach.Extension = Path.GetExtension(objPart.FileName);
                using (MemoryStream objStream = new MemoryStream())
                {
                    // DecodeTo strips the transfer encoding, so AsArray holds the decoded file
                    // bytes.
                    objPart.Content.DecodeTo(objStream);
                    objAttach.AsArray = objStream.ToArray();
                }
                // The count is taken before Add, which gives a zero-based position: the first
                // attachment gets 0, the second 1.
                objAttach.Position = m_objMail.Attachments.Count;
                m_objMail.Attachments.Add(objAttach);
                // The event is raised after Add, so handlers already find the attachment in
                // m_objMail.Attachments.
                if (eGetAttachment != null)
                    eGetAttachment(objAttach);
            }
        }
    }
}
