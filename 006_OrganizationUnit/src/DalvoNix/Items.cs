using System;
using System.Collections.Generic;

namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// Base of the message items (mail, contact, appointment, document) handed from the reader to the writers.
    /// </summary>
    [Serializable]
    public class GenericMessageItem
    {
        public IPMClassType m_objIPMClassType;
        public string Subject;
        public bool UnRead;
        public List<Attachment> Attachments = new List<Attachment>();
    }

    /// <summary>
    /// A mail downloaded into an EML file.
    /// </summary>
    [Serializable]
    public class Mail : GenericMessageItem
    {
        public MailID m_objMailID;
        //path of the downloaded EML file
        public string m_strEMLFilePath;
        //path of the mail's folder in the mailbox
        public string m_strFolderPath;
    }

    /// <summary>
    /// A contact saved as a vCard file.
    /// </summary>
    [Serializable]
    public class ContactItem : GenericMessageItem
    {
        public string VCardPath;
    }

    /// <summary>
    /// An attachment of a message item.
    /// </summary>
    [Serializable]
    public class Attachment
    {
        public string FileName;
        public string DisplayName;
        public string Extension;
        public byte[] AsArray;
        public bool IsEmbeded;
        public bool IsOLEObject;
        public object EmbeddedMessage;
        public int Position;
    }
}
