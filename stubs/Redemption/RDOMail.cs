// Stand-in for Outlook Redemption (Interop.Redemption: RDOMail, RDOAppointmentItem, RDORecurrencePattern, RDOAttachments,
// RDOAttachment). Saving an item writes it into its folder's directory of the store (see RDOSession.cs): an imported
// message as the file it came from (<n>.eml), any other item as a "Name: value" list of what was set on it (<n>.txt),
// with its attachments beside it (<n>.txt.<position>.<name>).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Redemption
{
    /// <summary>An item of a folder.</summary>
    public class RDOMail
    {
        private readonly RDOFolder m_objFolder;
        private byte[] m_abContent;
        private string m_strPath;

        internal RDOMail(RDOFolder p_objFolder)
        {
            m_objFolder = p_objFolder;
            Attachments = new RDOAttachments();
        }

        /// <summary>The attachments of the item.</summary>
        public RDOAttachments Attachments { get; private set; }

        /// <summary>Fills the item from a file of the given format (olRFC822: a MIME message).</summary>
        public void Import(string Path, rdoSaveAsType Type)
        {
            // The format is ignored and the bytes are saved unchanged. Redemption instead parses
            // the file into the item's properties.
            m_abContent = File.ReadAllBytes(Path);
        }

        /// <summary>Writes the item into its folder; the first save also lists it in the store's index.</summary>
        public void Save()
        {
            bool bIsNew = m_strPath == null;
            if (bIsNew)
                m_strPath = m_objFolder.m_objStore.NewItemPath(m_objFolder, m_abContent != null ? ".eml" : ".txt");
            if (m_abContent != null)
                File.WriteAllBytes(m_strPath, m_abContent);
            else
            {
                StringBuilder sbItem = new StringBuilder();
                Describe(sbItem);
                File.WriteAllText(m_strPath, sbItem.ToString());
                foreach (RDOAttachment objAttachment in Attachments.m_lstAttachments)
                    File.WriteAllBytes(m_strPath + "." + objAttachment.m_objPosition + "." + System.IO.Path.GetFileName(Convert.ToString(objAttachment.m_objDisplayName)), objAttachment.m_abContent);
            }
            if (bIsNew)
                m_objFolder.m_objStore.AddToIndex(m_strPath);
        }

        /// <summary>Writes what was set on the item, one "Name: value" line each.</summary>
        protected virtual void Describe(StringBuilder p_sbItem)
        {
            AppendProperties(p_sbItem, this);
        }

        /// <summary>Appends the object's plain (text, number, date, flag) properties.</summary>
        protected static void AppendProperties(StringBuilder p_sbItem, object p_objSource)
        {
            foreach (PropertyInfo objProperty in p_objSource.GetType().GetProperties())
            {
                object objValue = objProperty.GetValue(p_objSource, null);
                if (objValue is string || objValue is ValueType)
                    p_sbItem.AppendLine(objProperty.Name + ": " + objValue);
            }
        }
    }

    /// <summary>A calendar item.</summary>
    public class RDOAppointmentItem : RDOMail
    {
        private readonly Dictionary<string, object> m_dicFields = new Dictionary<string, object>();
        private RDORecurrencePattern m_objRecurrencePattern;

        internal RDOAppointmentItem(RDOFolder p_objFolder) : base(p_objFolder)
        {
        }

        public string MessageClass { get; set; }
        public bool AlternateRecipientAllowed { get; set; }
        public bool AutoForwarded { get; set; }
        public string BCC { get; set; }
        public string BillingInformation { get; set; }
        public string Body { get; set; }
        public int BodyFormat { get; set; }
        public rdoBusyStatus BusyStatus { get; set; }
        public string Categories { get; set; }
        public string CC { get; set; }
        public string Companies { get; set; }
        public bool ConferenceServerAllowExternal { get; set; }
        public string ConferenceServerPassword { get; set; }
        public string ConversationTopic { get; set; }
        public DateTime DeferredDeliveryTime { get; set; }
        public bool DeleteAfterSubmit { get; set; }
        public bool DownloadPictures { get; set; }
        public DateTime EndInEndTimeZone { get; set; }
        public DateTime EndUTC { get; set; }
        public DateTime FlagDueBy { get; set; }
        public int FlagIcon { get; set; }
        public string FlagRequest { get; set; }
        public int FlagStatus { get; set; }
        public string GlobalAppointmentID { get; set; }
        public bool HidePaperClip { get; set; }
        public string HTMLBody { get; set; }
        public int Importance { get; set; }
        public int InternetCodepage { get; set; }
        public bool IsOnlineMeeting { get; set; }
        public string Location { get; set; }
        public rdoMeetingStatus MeetingStatus { get; set; }
        public string MeetingWorkspaceURL { get; set; }
        public string Mileage { get; set; }
        public bool NetMeetingAutoStart { get; set; }
        public string NetMeetingDocPathName { get; set; }
        public string NetMeetingOrganizerAlias { get; set; }
        public string NetMeetingServer { get; set; }
        public rdoNetMeetingType NetMeetingType { get; set; }
        public string NetShowURL { get; set; }
        public bool NoAging { get; set; }
        public string OptionalAttendees { get; set; }
        public bool OriginatorDeliveryReportRequested { get; set; }
        public bool ReadReceiptRequested { get; set; }
        public string ReceivedByEntryID { get; set; }
        public string ReceivedByName { get; set; }
        public string ReceivedOnBehalfOfEntryID { get; set; }
        public string ReceivedOnBehalfOfName { get; set; }
        public DateTime ReceivedTime { get; set; }
        public bool RecipientReassignmentProhibited { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
        public bool ReminderOverrideDefault { get; set; }
        public bool ReminderPlaySound { get; set; }
        public bool ReminderSet { get; set; }
        public string ReminderSoundFile { get; set; }
        public DateTime ReminderTime { get; set; }
        public DateTime ReplyTime { get; set; }
        public string RequiredAttendees { get; set; }
        public string Resources { get; set; }
        public bool ResponseRequested { get; set; }
        public string RTFBody { get; set; }
        public bool SendAsICal { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderEmailType { get; set; }
        public string SenderEntryID { get; set; }
        public string SenderName { get; set; }
        public int Sensitivity { get; set; }
        public DateTime SentOn { get; set; }
        public string SentOnBehalfOfEmailAddress { get; set; }
        public string SentOnBehalfOfEmailType { get; set; }
        public string SentOnBehalfOfEntryID { get; set; }
        public string SentOnBehalfOfName { get; set; }
        public DateTime StartInStartTimeZone { get; set; }
        public DateTime StartUTC { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public int Duration { get; set; }
        public bool AllDayEvent { get; set; }
        public string Subject { get; set; }
        public string To { get; set; }
        public bool UnRead { get; set; }
        public string VotingOptions { get; set; }
        public string VotingResponse { get; set; }

        /// <summary>Sets a MAPI property by its name (schema URL with property tag).</summary>
        public void set_Fields(string Name, object Value)
        {
            m_dicFields[Name] = Value;
        }

        /// <summary>The item's recurrence pattern, made on first use.</summary>
        public RDORecurrencePattern GetRecurrencePattern()
        {
            if (m_objRecurrencePattern == null)
                m_objRecurrencePattern = new RDORecurrencePattern();
            return m_objRecurrencePattern;
        }

        /// <summary>Writes the properties, then the recurrence pattern and the MAPI properties set.</summary>
        protected override void Describe(StringBuilder p_sbItem)
        {
            base.Describe(p_sbItem);
            if (m_objRecurrencePattern != null)
            {
                p_sbItem.AppendLine("[RecurrencePattern]");
                AppendProperties(p_sbItem, m_objRecurrencePattern);
            }
            p_sbItem.AppendLine("[Fields]");
            foreach (KeyValuePair<string, object> objField in m_dicFields)
                p_sbItem.AppendLine(objField.Key + ": " + objField.Value);
        }
    }

    /// <summary>How a calendar item recurs.</summary>
    public class RDORecurrencePattern
    {
        public rdoRecurrenceType RecurrenceType { get; set; }
        public int Interval { get; set; }
        public int Occurrences { get; set; }
        public DateTime PatternStartDate { get; set; }
        public DateTime PatternEndDate { get; set; }
        public rdoRecurrenceEndKind PatternEndKind { get; set; }
        public bool NoEndDate { get; set; }
        public int DayOfWeekMask { get; set; }
        public int DayOfMonth { get; set; }
        public int MonthOfYear { get; set; }
        public int Instance { get; set; }
    }

    /// <summary>The attachments of an item.</summary>
    public class RDOAttachments
    {
        internal readonly List<RDOAttachment> m_lstAttachments = new List<RDOAttachment>();

        /// <summary>Attaches the file at Source (read now: the caller may delete it after saving the attachment).</summary>
        public RDOAttachment Add(object Source, object Type, object Position, object DisplayName)
        {
            // The Type argument is ignored and Source must be a file path. Redemption also accepts
            // an item object as the source, for an embedded attachment.
            RDOAttachment objAttachment = new RDOAttachment(File.ReadAllBytes((string)Source), Position, DisplayName);
            m_lstAttachments.Add(objAttachment);
            return objAttachment;
        }
    }

    /// <summary>One attachment; written with its item.</summary>
    public class RDOAttachment
    {
        internal readonly byte[] m_abContent;
        internal readonly object m_objPosition;
        internal readonly object m_objDisplayName;

        internal RDOAttachment(byte[] p_abContent, object p_objPosition, object p_objDisplayName)
        {
            m_abContent = p_abContent;
            m_objPosition = p_objPosition;
            m_objDisplayName = p_objDisplayName;
        }

        /// <summary>Commits the attachment; it is kept with its item until the item is saved.</summary>
        public void Save()
        {
        }
    }
}
