using System;

namespace TORTEZA.DalvoNix
{
    /**
    ***************************************************************************
    ** File: AppointmentID.cs
    ** Summary: To hold the AppointmentID object
    ***************************************************************************
    **/
    [Serializable]
    public class AppointmentID : GenericItemID
    {
        //data members
        public string strCalendarID;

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
        public AppointmentID()
        {
        }

        /**
        ************************************************************
        * Summary: overloaded constructor 
        *       
        * Parameters: 
        *		p_objAppointmentID	-	AppointmentID object
        * Return: 
        *		-void
        ************************************************************
        **/
        //over loaded constructor
        public AppointmentID(AppointmentID p_objAppointmentID)
        {
            // Copy constructor. The folder is copied into a new FolderID, so the two IDs don't
            // share one. Its type is then forced to Calendar, whatever type the source held.
            m_objFolderID = new FolderID(p_objAppointmentID.m_objFolderID);
            m_objFolderID.m_FolderType = (int)FolderType.Calendar;
            // m_strGenericID always mirrors strCalendarID, so code working through GenericItemID
            // sees the same value.
            strCalendarID = m_strGenericID = p_objAppointmentID.strCalendarID;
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
        *		p_strCalendarID	-	Appoointment ID
        * Return: 
        *		-void
        ************************************************************
        **/
        public AppointmentID(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strCalendarID)
        {
            m_objFolderID = new FolderID(p_strReaderID, p_strMailboxID, p_strFolderID);
            m_objFolderID.m_FolderType = (int)FolderType.Calendar;
            strCalendarID = m_strGenericID = p_strCalendarID;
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
            // Gives five parts joined by '_': reader, mailbox, folder, folder type number,
            // calendar ID. GetAppointmentIDObject depends on exactly this shape, so no part may
            // contain '_'.
            return m_objFolderID.GetUniqueFolderID() + "_" + strCalendarID;
        }

        /**
        ************************************************************
        * Method:public static AppointmentID GetAppointmentIDObject(string p_strUniqueID)
        * Summary: To obtain Appointment Id object from the generated Unique id string
        * Parameter: 
        *      - string
        * Return: 
        *		-AppointmentID object
        ************************************************************
        **/
        public static AppointmentID GetAppointmentIDObject(string p_strUniqueID)
        {
            // Returns null when the string has no '_' or doesn't split into exactly five parts. A
            // null string throws, and so does a non-numeric type part when the folder is parsed.
            AppointmentID objCalendar = null;

            Char charDelimiter = '_';
            string strFolderUniqueID = string.Empty;

            if (p_strUniqueID.Contains(charDelimiter.ToString()))
            {
                string[] arrReaderMailboxFolder = p_strUniqueID.Split(charDelimiter);
                // A '_' inside any part changes the count, and the result is null rather than a
                // wrong split.
                if (arrReaderMailboxFolder.Length == 5)//Mailbox Object
                {
                    objCalendar = new AppointmentID();
                    // The folder ID is everything before the last '_', e.g. "2_5_9_t_X" gives
                    // "2_5_9_t". That is the four-part form that GetFolderObject accepts.
                    strFolderUniqueID = p_strUniqueID.Substring(0, p_strUniqueID.LastIndexOf(charDelimiter));
                    objCalendar.m_objFolderID = FolderID.GetFolderObject(strFolderUniqueID);
                    objCalendar.m_strGenericID = objCalendar.strCalendarID = arrReaderMailboxFolder[arrReaderMailboxFolder.Length - 1];
                }
            }
            return objCalendar;
        }

        //To check the current instance of the object is equal
        //to the given instance of the object 
        public override bool Equals(object obj)
        {
            // The types must match exactly, so a subclass instance never compares equal. The
            // folder comparison ignores the folder type.
            if ((obj == null) || obj.GetType() != typeof(AppointmentID))
                return false;
            else
            {
                AppointmentID target = (AppointmentID)obj;
                if (m_objFolderID.Equals(target.m_objFolderID) && target.strCalendarID.Equals(strCalendarID))
                    return true;
                else
                    return false;
            }
        }
    }
}
