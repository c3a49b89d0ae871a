using System;

namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// A folder of a mailbox as listed by the reader.
    /// </summary>
    [Serializable]
    public class Folder
    {
        public FolderID m_objFolderID;
        public string m_strFolderName;
        //path of the folder in the mailbox
        public string m_folderPath;
        public string m_strMailboxName;
        public string m_parentFolderID;
        public FolderType m_FolderType;
    }

    /// <summary>
    /// A downloaded mail as recorded in its folder entry.
    /// </summary>
    [Serializable]
    public class MailEntry
    {
        public string Mail_Uid;
    }
}
