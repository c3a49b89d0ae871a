using System;

namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// Kind of a folder, kept as an int in FolderID.m_FolderType and in the folder unique ID.
    /// The values line up with IPMClassType (FolderID.GetObjectIdAndTheType reads the one as the other);
    /// 2 is the default kind, which FolderID.GetFolderObject leaves as it is.
    /// </summary>
    public enum FolderType
    {
        DriveType = 2,
        Calendar = 3,
        Contact = 4,
        CONTACT = Contact
    }

    /// <summary>
    /// Message class of an item. 1 and 3-9 are also folder kinds (see FolderType).
    /// </summary>
    public enum IPMClassType
    {
        MAIL = 1,
        APPOINTMENT = 3,
        CONTACT = 4,
        TASK = 5,
        JOURNAL = 6,
        NOTE = 7,
        DISTRIBUTIONLIST = 8,
        POST = 9,
        STICKYNOTE = 10,
        ipm_note_smime = 11
    }

    /// <summary>
    /// Base of the item IDs: the folder of the item and the item's own ID.
    /// </summary>
    [Serializable]
    public class GenericItemID
    {
        public FolderID m_objFolderID;
        public string m_strGenericID;
    }

    /// <summary>
    /// ID of a mail within its folder.
    /// </summary>
    [Serializable]
    public class MailID : GenericItemID
    {
        public string m_strMailID;

        public MailID() { }

        public MailID(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strMailID)
        {
            m_objFolderID = new FolderID(p_strReaderID, p_strMailboxID, p_strFolderID);
            m_strMailID = m_strGenericID = p_strMailID;
        }

        /// <summary>
        /// Unique ID of the mail: the folder unique ID and the mail ID.
        /// </summary>
        public string GetUniqueID()
        {
            return m_objFolderID.GetUniqueFolderID() + "_" + m_strMailID;
        }
    }

    [Serializable]
    public class JournalID : GenericItemID
    {
        public string strJournalID;
    }

    [Serializable]
    public class NoteID : GenericItemID
    {
        public string strNoteID;
    }

    [Serializable]
    public class TaskID : GenericItemID
    {
        public string strTaskID;
    }

    [Serializable]
    public class DistributionListID : GenericItemID
    {
        public string strDistributionListID;
    }

    [Serializable]
    public class DocumentID : GenericItemID
    {
    }
}
