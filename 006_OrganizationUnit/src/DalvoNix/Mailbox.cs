using System;

namespace TORTEZA.DalvoNix
{
    /**
    ***************************************************************************
    ** File:  Mailbox.cs
    ** Summary: Definition for Mailbox class that holds the Mailbox Name and
    ** the Mailbox Id objects.
    ***************************************************************************
    **/
    [Serializable]
    public class Mailbox
    {
        public string m_strMailboxName;
        public MailboxID m_objMailboxID;
        /// <summary>
        /// Neither constructor sets this field, so it stays false until a caller assigns it.
        /// </summary>
        public bool m_isPublicStore;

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
        public Mailbox()
        {
            // Only the name is set here. The ID stays null and must be assigned before use.
            m_strMailboxName = string.Empty;
        }

        /**
        ************************************************************
        * Summary: overloaded constructor 
        *       
        * Parameters: 
        *		p_objMailboxID	-	MailboxID object
        *		p_strMailboxName	-	name of the Mailbox
        *		
        * Return: 
        *		-void
        ************************************************************
        **/
        public Mailbox(MailboxID p_objMailboxID, string p_strMailboxName)
        {
            // Arguments are stored as given with no null check, so a null name here replaces the
            // empty default.
            m_objMailboxID = p_objMailboxID;
            m_strMailboxName = p_strMailboxName;
        }
    }
}
