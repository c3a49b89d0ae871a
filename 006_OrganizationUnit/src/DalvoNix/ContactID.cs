using System;

namespace TORTEZA.DalvoNix
{
    /**
    ***************************************************************************
    ** File: ContactID.cs
    ** Summary: To hold the ContactID object
    ***************************************************************************
    **/
    [Serializable]
    public class ContactID : GenericItemID
    {
        //data members
        public string strContactID;

        /**
        ************************************************************
        * Summary: 
        *      Constructor.
        * Parameter: 
        *      -void
        * Return: 
        *      -void
        ************************************************************
        **/
        //default constructor
        public ContactID()
        {
        }

        /**
        ************************************************************
        * Summary: overloaded constructor 
        *       
        * Parameters: 
        *		p_objContactID	-	ContactID object
        * Return: 
        *		-void
        ************************************************************
        **/
        //over loaded constructor
        public ContactID(ContactID p_objContactID)
        {
            // Copy constructor. The folder is copied into a new FolderID, and its type is forced
            // to Contact whatever the source held.
            m_objFolderID = new FolderID(p_objContactID.m_objFolderID);
            m_objFolderID.m_FolderType = (int)FolderType.Contact;
            // m_strGenericID always mirrors strContactID.
            strContactID = m_strGenericID = p_objContactID.strContactID;
        }

        /**
        ************************************************************
        * Summary: overloaded constructor 
        *       
        * Parameters: 
        *		
        *		p_strReaderID	-	Reader Id Name
        *		p_strMailboxID	-	MailBox ID			
        *		p_strFolderID	-	Folder ID
        *		p_strContactID	-	Contact ID
        * Return: 
        *		-void
        ************************************************************
        **/
        public ContactID(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strContactID)
        {
            m_objFolderID = new FolderID(p_strReaderID, p_strMailboxID, p_strFolderID);
            m_objFolderID.m_FolderType = (int)FolderType.Contact;
            strContactID = m_strGenericID = p_strContactID;
        }

        /**
        ************************************************************
        * Method:public string GetUniqueID()
        * Summary: To obtain a Unique Id comprised of the object
        * data members
        * Parameter: 
        *      -void
        * Return: 
        *		-unique id as string
        ************************************************************
        **/
        public string GetUniqueID()
        {
            // Gives five '_'-joined parts: reader, mailbox, folder, folder type number, contact
            // ID. No part may contain '_', or GetContactIDObject can't split it back.
            return m_objFolderID.GetUniqueFolderID() + "_" + strContactID;
        }

        /**
        ************************************************************
        * Method:public static ContactID GetContactIDObject(string p_strUniqueID)
        * Summary: To obtain Contact Id object from the generated Unique id string
        * Parameter: 
        *      - string
        * Return: 
        *		-ContactID object
        ************************************************************
        **/
        public static ContactID GetContactIDObject(string p_strUniqueID)
        {
            // Returns null unless the string splits into exactly five parts. A null string throws,
            // and so does a non-numeric type part.
            ContactID objContact = null;

            Char charDelimiter = '_';
            string strFolderUniqueID = string.Empty;

            if (p_strUniqueID.Contains(charDelimiter.ToString()))
            {
                string[] arrReaderMailboxFolder = p_strUniqueID.Split(charDelimiter);
                if (arrReaderMailboxFolder.Length == 5)//Mailbox Object
                {
                    objContact = new ContactID();
                    // Everything before the last '_' is the four-part folder ID. The last part
                    // becomes the contact ID.
                    strFolderUniqueID = p_strUniqueID.Substring(0, p_strUniqueID.LastIndexOf(charDelimiter));
                    objContact.m_objFolderID = FolderID.GetFolderObject(strFolderUniqueID);
                    objContact.m_strGenericID = objContact.strContactID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                }
            }
            return objContact;
        }
    }
}
