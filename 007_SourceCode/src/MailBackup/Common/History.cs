using System;

namespace MailBackup.Common
{
    /// <summary>
    /// Plain data holder for one history entry. Every property just stores and returns its backing
    /// field, with no range or null checks.
    /// </summary>
    class History
    {
        /// <summary>
        /// variable for storing increment value
        /// </summary>
        private float m_IncrementVal;

        /// <summary>
        /// Held as a float, unlike the int Percentage. Casting it to int truncates: 99.9f becomes
        /// 99 unless rounded first.
        /// </summary>
        internal float IncrementVal
        {
            get
            {
                return m_IncrementVal;
            }
            set
            {
                m_IncrementVal = value;
            }
        }

        /// <summary>
        /// variable to store export type
        /// </summary>
        private int m_ExportType;

        /// <summary>
        /// Stored as a plain int. No set of allowed values is enforced here.
        /// </summary>
        internal int ExportType
        {
            get
            {
                return m_ExportType;
            }

            set
            {
                m_ExportType = value;
            }
        }

        /// <summary>
        /// variable to store last calendar id
        /// </summary>
        private string m_LastCalenderID = string.Empty;

        /// <summary>
        /// The four Last...ID fields start as string.Empty, not null, so a record never given an ID
        /// still returns an empty string.
        /// </summary>
        internal string LastCalendarID
        {
            get
            {
                return m_LastCalenderID;
            }

            set
            {
                m_LastCalenderID = value;
            }
        }

        /// <summary>
        /// variable to store last contact id
        /// </summary>
        private string m_LastContactID = string.Empty;

        internal string LastContactID
        {
            get
            {
                return m_LastContactID;
            }

            set
            {
                m_LastContactID = value;
            }
        }

        /// <summary>
        /// variable to store last document id
        /// </summary>
        private string m_LastDocumentID = string.Empty;

        internal string LastDocumentID
        {
            get
            {
                return m_LastDocumentID;
            }

            set
            {
                m_LastDocumentID = value;
            }
        }

        /// <summary>
        /// variable to store last E-Mail id
        /// </summary>
        private string m_LastEMailID = string.Empty;

        internal string LastEmailID
        {
            get
            {
                return m_LastEMailID;
            }

            set
            {
                m_LastEMailID = value;
            }
        }
        /// <summary>
        /// variable to store is email select or not
        /// </summary>
        private bool m_IsEmailSelect;

        /// <summary>
        /// Selection flags default to false. Each is independent, so any combination, including
        /// none, can be stored.
        /// </summary>
        internal bool IsEmailSelect
        {
            get
            {
                return m_IsEmailSelect;
            }

            set
            {
                m_IsEmailSelect = value;
            }
        }

        /// <summary>
        /// variable to store is calendar select or not
        /// </summary>
        private bool m_IsCalenderSelect;

        internal bool IsCalendarSelect
        {
            get
            {
                return m_IsCalenderSelect;
            }

            set
            {
                m_IsCalenderSelect = value;
            }
        }
        /// <summary>
        /// variable to store is contact select or not
        /// </summary>
        private bool m_IsContactSelect;

        internal bool IsContactSelect
        {
            get
            {
                return m_IsContactSelect;
            }

            set
            {
                m_IsContactSelect = value;
            }
        }
        /// <summary>
        /// variable to store is document select or not
        /// </summary>
        private bool m_IsDocumentSelect;

        internal bool IsDocumentSelect
        {
            get { return m_IsDocumentSelect; }
            set { m_IsDocumentSelect = value; }
        }
        /// <summary>
        /// variable to store user name
        /// </summary>
        private string m_UserName;

        /// <summary>
        /// Unlike the ID fields, UserName and DestinationPath start as null until set.
        /// </summary>
        internal string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// variable to store destination path
        /// </summary>
        private string m_DestinationPath;

        internal string DestinationPath
        {
            get { return m_DestinationPath; }
            set { m_DestinationPath = value; }
        }

        /// <summary>
        /// variable to store Date time
        /// </summary>
        private DateTime m_DateTime;

        /// <summary>
        /// Unset, this holds default(DateTime), which equals DateTime.MinValue.
        /// </summary>
        internal DateTime DateTime
        {
            get { return m_DateTime; }
            set { m_DateTime = value; }
        }

        /// <summary>
        /// variable to store percentage
        /// </summary>
        private int m_Percentage;

        /// <summary>
        /// No range check. Nothing here keeps the value within 0 to 100.
        /// </summary>
        internal int Percentage
        {
            get { return m_Percentage; }
            set { m_Percentage = value; }
        }

        /// <summary>
        /// variable to store email count
        /// </summary>
        private int m_EmailCount;

        /// <summary>
        /// Counts start at 0 and accept any int, including negatives.
        /// </summary>
        internal int EmailCount
        {
            get { return m_EmailCount; }
            set { m_EmailCount = value; }
        }

        /// <summary>
        /// variable to store contact count
        /// </summary>
        private int m_ContactCount;

        internal int ContactCount
        {
            get { return m_ContactCount; }
            set { m_ContactCount = value; }
        }

        /// <summary>
        /// variable to store calendar count
        /// </summary>
        private int m_CalendarCount;

        internal int CalendarCount
        {
            get { return m_CalendarCount; }
            set { m_CalendarCount = value; }
        }

        /// <summary>
        /// variable to store document count
        /// </summary>
        private int m_DocumentCount;

        internal int DocumentCount
        {
            get { return m_DocumentCount; }
            set { m_DocumentCount = value; }
        }

        /// <summary>
        /// variable to store IsDeleteAfterDownload or not
        /// </summary>
        private bool m_IsDeleteAfterDownload;

        internal bool IsDeleteAfterDownload
        {
            get { return m_IsDeleteAfterDownload; }
            set { m_IsDeleteAfterDownload = value; }
        }
    }
}
