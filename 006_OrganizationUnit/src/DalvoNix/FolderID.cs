/*
 * Identifies a folder by a reader ID, a mailbox ID, a folder ID and a numeric folder type, and
 * turns that identity into an underscore-joined string and back. GetUniqueFolderID writes
 * "reader_mailbox_folder_type", and GetFolderObject splits such a four-part string back into a
 * FolderID. GetObjectIdAndTheType takes a five-part item string whose last part is the item ID,
 * picks the item-ID subclass from the folder-type part, and fills in its folder with
 * GetFolderObject. Because '_' is the separator, parsing only succeeds when no part itself
 * contains an underscore.
 */
using System;
namespace TORTEZA.DalvoNix
{
    /**
**************************************************************************
** File: FolderID.cs
** Summary: To hold the FolderID object
**************************************************************************
**/
    [Serializable]
    public class FolderID
    {
        //data members
        public MailboxID m_objMailboxId;
        public string m_strFolderID;
        /// <summary>
        /// Every instance starts as FolderType.DriveType; constructors that take no type, and
        /// GetFolderObject when the parsed number matches none of its cases, leave this default in
        /// place.
        /// </summary>
        public int m_FolderType = (int)FolderType.DriveType;

        /**
        ************************************************************
        * Summary: 
        *      Constructor.
        * Parameter: 
        *             -void
        * Return: 
        *      -void
        ************************************************************
        **/
        public FolderID() { }

        /**
        ************************************************************
        * Summary: overloaded constructor 
        *       
        * Parameters: 
        *		p_objFolderID	-	FolderID object			
        * Return: 
        *		-void
        ************************************************************
        **/
        public FolderID(FolderID p_objFolderID)
        {
            // Builds a new MailboxID from the source's instead of sharing the reference, so the
            // copy's mailbox object is distinct; the source must be non-null, since its field is
            // read here.
            m_objMailboxId = new MailboxID(p_objFolderID.m_objMailboxId);
            m_strFolderID = p_objFolderID.m_strFolderID;
            m_FolderType = p_objFolderID.m_FolderType;
        }

        /**
        ************************************************************
        * Summary: overloaded constructor 
        *       
        * Parameters: 
        *		p_strReaderID	-	Reader Id Name
        *		p_strMailboxID	-	MailBox ID			
        *		p_strFolderID	-	Folder ID
        * Return: 
        *		-void
        ************************************************************
        **/
        public FolderID(string p_strReaderID, string p_strMailboxID, string p_strFolderID)
        {
            // The folder type is not set here, so it keeps the DriveType default from the field
            // initializer.
            m_objMailboxId = new MailboxID(p_strReaderID, p_strMailboxID);
            m_strFolderID = p_strFolderID;
        }

        /**
        ************************************************************
        * Summary: overloaded constructor 
        *       
        * Parameters: 
        *		p_strReaderID	-	Reader Id Name
        *		p_strMailboxID	-	MailBox ID			
        *		p_strFolderID	-	Folder ID
        *		p_strFolderType	-	type of folder
        * Return: 
        *		-void
        ************************************************************
        **/
        public FolderID(string p_strReaderID, string p_strMailboxID, string p_strFolderID, FolderType p_strFolderType)
        {
            m_objMailboxId = new MailboxID(p_strReaderID, p_strMailboxID);
            m_strFolderID = p_strFolderID;
            // The enum is stored as an int because the field is an int; GetUniqueFolderID later
            // writes this number as the last segment of the unique string.
            m_FolderType = (int)p_strFolderType;
        }

        /**
        ************************************************************
        * Summary: To check the current instance of the object is equal
        * to the given instance of the object 
        *       
        * Parameters: 
        *		an object instance
        * Return: 
        *		-bool
        ************************************************************
        **/
        public override bool Equals(object obj)
        {
            // The exact type check means a subclass instance such as a MessageId never equals a
            // FolderID, and the reverse, even when all IDs match.
            if ((obj == null) || obj.GetType() != typeof(FolderID))
            {
                return false;
            }
            else
            {
                FolderID target = (FolderID)obj;
                // The folder type is not compared, so two FolderIDs with the same mailbox and
                // folder ID but different types are equal.
                if (m_objMailboxId.Equals(target.m_objMailboxId) && target.m_strFolderID.Equals(m_strFolderID))
                    return true;
                else
                    return false;
            }
        }

        /**
        ************************************************************
        * Summary: To obtain a Unique Id comprised of the object
        * data members
        * Parameter: 
        *      -void
        * Return: 
        *		-unique id as string
        ************************************************************
        **/
        public string GetUniqueFolderID()
        {
            // The reader ID seeds the builder, then mailbox, folder and type follow with '_'
            // between them; reader "r1", mailbox "mb", folder "f7" and type number n give
            // "r1_mb_f7_n".
            System.Text.StringBuilder strbID = new System.Text.StringBuilder(m_objMailboxId.m_strReaderID);
            strbID.Append("_");
            strbID.Append(m_objMailboxId.m_strMailboxID);
            strbID.Append("_");
            strbID.Append(m_strFolderID);
            strbID.Append("_");
            strbID.Append(m_FolderType.ToString());
            return strbID.ToString();
        }


        /**
        ************************************************************
        * Summary: static method
        * Parameter: string p_str - UniqueID 
        * Return: FolderID object
        ************************************************************
        **/
        public static FolderID GetFolderObject(string p_str)
        {
            // Stays null, and is returned as null, unless the input splits into exactly four
            // parts.
            FolderID objFolder = null;
            string[] arrString = null;
            Char charDelimiter = '_';

            // Null or empty input returns null at once, before any split.
            if (string.IsNullOrEmpty(p_str))
                return null;

            // "r1_mb_f7_n" splits into four parts; if any ID contained '_' the count would differ
            // and null would be returned.
            arrString = p_str.Split(charDelimiter);

            if (arrString.Length == 4)//Need to check in case of outlook first launch
            {
                objFolder = new FolderID(arrString[0], arrString[1], arrString[2]);
                // A non-numeric fourth part makes Convert.ToInt32 throw FormatException, which is
                // not caught in this method and reaches the caller.
                int intFolderType = Convert.ToInt32(arrString[3]);
                // The number is read as an IPMClassType value and stored only when it equals one
                // of the listed cases; any other number leaves m_FolderType at DriveType.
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
        /**
        ************************************************************
        * Summary: Every item should have a Unique id, this function will extract
        * the unique id of the same and return the appropriate object Id.
        * Method also returns the type of item
        * 
        * Parameter: string p_strUniqueID - UniqueID 
        * Return: GenericItemID object
        ************************************************************
        **/
        public static GenericItemID GetObjectIdAndTheType(string p_strUniqueID, out IPMClassType p_oItemType)
        {
            // Returned as null for POST, for unlisted type numbers, for a string without '_' or
            // without exactly five parts, and whenever parsing throws.
            GenericItemID objItem = null;
            Char charDelimiter = '_';
            string strFolderUniqueID = String.Empty;
            string strItemId = null;
            // The out type defaults to NOTE and keeps that value on every path that does not set
            // it, including failures and the POST case.
            p_oItemType = IPMClassType.NOTE;

            try
            {
                // A null input throws NullReferenceException here; the catch below absorbs it and
                // null is returned.
                if (p_strUniqueID.Contains(charDelimiter.ToString()))
                {
                    string[] arrReaderMailboxFolder = p_strUniqueID.Split(charDelimiter);
                    if (arrReaderMailboxFolder.Length == 5)//Mailbox Object
                    {
                        // For "r1_mb_f7_n_i9" this cuts at the last '_' to give the folder string
                        // "r1_mb_f7_n", and the next line takes its last segment "n", the folder
                        // type, so an item's kind is chosen by its folder's type number, not by
                        // the item ID.
                        strFolderUniqueID = p_strUniqueID.Substring(0, p_strUniqueID.LastIndexOf(charDelimiter));
                        strItemId = strFolderUniqueID.Substring(strFolderUniqueID.LastIndexOf(charDelimiter) + 1);

                        // A non-numeric type segment throws FormatException here, which the catch
                        // below turns into a null result.
                        switch (Convert.ToInt32(strItemId))
                        {
                            case (int)IPMClassType.APPOINTMENT:
                                p_oItemType = IPMClassType.APPOINTMENT;
                                AppointmentID objAppt = new AppointmentID();
                                // GetFolderObject re-parses the four-part prefix, so the folder's
                                // type is set again from the same number used in the switch.
                                objAppt.m_objFolderID = GetFolderObject(strFolderUniqueID);
                                objAppt.strCalendarID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                                objItem = objAppt;
                                objAppt = null;
                                break;

                            case (int)IPMClassType.JOURNAL:
                                p_oItemType = IPMClassType.JOURNAL;
                                JournalID objJournal = new JournalID();
                                objJournal.m_objFolderID = GetFolderObject(strFolderUniqueID);
                                objJournal.strJournalID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                                objItem = objJournal;
                                objJournal = null;
                                break;

                            case (int)IPMClassType.MAIL:
                                // A MAIL folder builds a MailID but reports the item type as NOTE.
                                p_oItemType = IPMClassType.NOTE;
                                MailID objMail = new MailID();
                                objMail.m_objFolderID = GetFolderObject(strFolderUniqueID);
                                objMail.m_strMailID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                                objItem = objMail;
                                objMail = null;
                                break;

                            case (int)IPMClassType.NOTE:
                                // A NOTE folder builds a NoteID and reports the item type as
                                // STICKYNOTE.
                                p_oItemType = IPMClassType.STICKYNOTE;
                                NoteID objNote = new NoteID();
                                objNote.m_objFolderID = GetFolderObject(strFolderUniqueID);
                                objNote.strNoteID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                                objItem = objNote;
                                objNote = null;
                                break;

                            case (int)IPMClassType.TASK:
                                p_oItemType = IPMClassType.TASK;
                                TaskID objTask = new TaskID();
                                objTask.m_objFolderID = GetFolderObject(strFolderUniqueID);
                                objTask.strTaskID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                                objItem = objTask;
                                objTask = null;
                                break;

                            case (int)IPMClassType.CONTACT:
                                p_oItemType = IPMClassType.CONTACT;
                                ContactID objContact = new ContactID();
                                objContact.m_objFolderID = GetFolderObject(strFolderUniqueID);
                                objContact.strContactID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                                objItem = objContact;
                                objContact = null;
                                break;

                            case (int)IPMClassType.DISTRIBUTIONLIST:
                                p_oItemType = IPMClassType.DISTRIBUTIONLIST;
                                DistributionListID objDList = new DistributionListID();
                                objDList.m_objFolderID = GetFolderObject(strFolderUniqueID);
                                objDList.strDistributionListID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                                objItem = objDList;
                                objDList = null;
                                break;

                            // POST builds no object, so null is returned and the out type stays
                            // NOTE.
                            case (int)IPMClassType.POST:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is swallowed and objItem is returned as it stands, which is null
                // when the failure came from the delimiter check or from number parsing.
                strItemId = null;
                strFolderUniqueID = null;
            }
            return objItem;
        }
    }
}
