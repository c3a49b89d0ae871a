/*
 * Extends FolderID with a folder path string carried alongside the reader, mailbox and folder IDs.
 * Its constructors either copy another MessageId or build one from strings, with or without a
 * folder type. Its static GetFolderObject hides FolderID's version and parses the same four-part
 * string the same way. The path is not part of the string the inherited GetUniqueFolderID
 * produces, so parsing that string gives back a plain FolderID with no path.
 */
using System;

namespace TORTEZA.DalvoNix
{
    /// ***************************************************************************
    /// <summary>
    /// data structure to hold the MessageID object
    /// </summary>
    /// ***************************************************************************
    [Serializable]
    public class MessageId : FolderID
    {
        //the path of the folder the messages will reside in
        //for eg:: Mailbox/Inbox/folder1/folder2
        public string m_strFolderPath;

        //default constructor
        public MessageId()
        {
        }

        //over loaded constructor
        public MessageId(MessageId p_objFolderID)
        {
            // A null source returns early and leaves an empty instance, with null IDs and path and
            // the inherited DriveType default. FolderID's copy constructor would throw on a null
            // source instead.
            if (p_objFolderID == null)
                return;

            // A new MailboxID is built from the source's, so the copy does not share the mailbox
            // object.
            m_objMailboxId = new MailboxID(p_objFolderID.m_objMailboxId);
            m_strFolderID = p_objFolderID.m_strFolderID;
            m_FolderType = p_objFolderID.m_FolderType;
            m_strFolderPath = p_objFolderID.m_strFolderPath;
        }

        //over loaded constructor
        public MessageId(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strFolderPath)
        {
            m_objMailboxId = new MailboxID(p_strReaderID, p_strMailboxID);
            m_strFolderID = p_strFolderID;
            // No type is given here, so m_FolderType keeps the DriveType default set by the base
            // field initializer.
            m_strFolderPath = p_strFolderPath;
        }

        //over loaded constructor
        public MessageId(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strFolderPath, FolderType p_strFolderType)
        {
            m_objMailboxId = new MailboxID(p_strReaderID, p_strMailboxID);
            m_strFolderID = p_strFolderID;
            m_FolderType = (int)p_strFolderType;
            m_strFolderPath = p_strFolderPath;
        }

        //static method
        //To obtain the FolderID object from the Unique Id string
        public static new FolderID GetFolderObject(string p_str)
        {
            // Because this method is declared new, calls written as MessageId.GetFolderObject bind
            // here at compile time. It returns a plain FolderID, not a MessageId, so no folder
            // path comes back.
            FolderID objFolder = null;
            string[] arrString = null;
            Char charDelimiter = '_';

            if (string.IsNullOrEmpty(p_str))
                return null;

            arrString = p_str.Split(charDelimiter);

            // Only an input of exactly four '_'-separated parts yields an object; any other count
            // returns null, as does null or empty input above.
            if (arrString.Length == 4)//Need to check in case of outlook first launch
            {
                objFolder = new FolderID(arrString[0], arrString[1], arrString[2]);
                // A non-numeric fourth part throws FormatException, which is not caught here.
                int intFolderType = Convert.ToInt32(arrString[3]);
                // As in the base version, a number that matches none of the listed IPMClassType
                // cases leaves the DriveType default in place.
                switch (intFolderType)
                {
                    case (int)IPMClassType.MAIL:
                        objFolder.m_FolderType = (int)IPMClassType.MAIL;
                        break;

                    case (int)IPMClassType.APPOINTMENT:
                        objFolder.m_FolderType = (int)IPMClassType.APPOINTMENT;
                        break;

                    case (int)IPMClassType.CONTACT:
                        objFolder.m_FolderType = (int)IPMClassType.CONTACT;
                        break;

                    case (int)IPMClassType.TASK:
                        objFolder.m_FolderType = (int)IPMClassType.TASK;
                        break;

                    case (int)IPMClassType.JOURNAL:
                        objFolder.m_FolderType = (int)IPMClassType.JOURNAL;
                        break;

                    case (int)IPMClassType.NOTE:
                        objFolder.m_FolderType = (int)IPMClassType.NOTE;
                        break;

                    case (int)IPMClassType.DISTRIBUTIONLIST:
                        objFolder.m_FolderType = (int)IPMClassType.DISTRIBUTIONLIST;
                        break;

                    case (int)IPMClassType.POST:
                        objFolder.m_FolderType = (int)IPMClassType.POST;
                        break;
                }
            }
            return objFolder;
        }
    }
}
