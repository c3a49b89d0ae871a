/*
 * Data classes that carry a calendar item and its recurrence from the reader to the writers. All
 * of them are [Serializable] with public auto-properties and no logic, so nothing keeps related
 * values in step. AppointmentItem adds the appointment fields to the base message item. Its
 * recurrence can come as a raw state string, a text description, or a Recurrence object. In a
 * Recurrence, RecurrencePattern names the kind and four detail properties hold the settings of
 * each kind. Each detail class inherits interval, count and end flags from RecurrenceRange, and
 * the enums give the day, week and month numbering those int fields use.
 */
using System;

namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// A calendar item as the PST writer copies it into a PST folder (RedemptionWriter.setProperties).
    /// Subject, UnRead and Attachments come from GenericMessageItem.
    /// </summary>
    [Serializable]
    public class AppointmentItem : GenericMessageItem
    {
        public bool AlternateRecipientAllowed { get; set; }
        public bool AutoForwarded { get; set; }
        public string BCC { get; set; }
        public string BillingInformation { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Kept as a plain int, not an enum, so any value passes through unchecked.
        /// </summary>
        public int BodyFormat { get; set; }
        public int BusyStatus { get; set; }
        public string Categories { get; set; }
        public string CC { get; set; }
        public string Companies { get; set; }
        public bool ConferenceServerAllowExternal { get; set; }
        public string ConferenceServerPassword { get; set; }
        public string ConversationTopic { get; set; }
        /// <summary>
        /// Unset DateTime properties here hold DateTime.MinValue, so a consumer cannot tell "not
        /// set" apart from that date.
        /// </summary>
        public DateTime DeferredDeliveryTime { get; set; }
        public bool DeleteAfterSubmit { get; set; }
        public bool DownloadPictures { get; set; }
        /// <summary>
        /// The zone-local and UTC end times are separate values; setting one does not change the
        /// other.
        /// </summary>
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
        public int MeetingStatus { get; set; }
        public string MeetingWorkspaceURL { get; set; }
        public string Mileage { get; set; }
        public bool NetMeetingAutoStart { get; set; }
        public string NetMeetingDocPathName { get; set; }
        public string NetMeetingOrganizerAlias { get; set; }
        public string NetMeetingServer { get; set; }
        public int NetMeetingType { get; set; }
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
        /// <summary>
        /// Start, StartUTC and StartInStartTimeZone are three independent values that the source
        /// must fill consistently.
        /// </summary>
        public DateTime StartInStartTimeZone { get; set; }
        public DateTime StartUTC { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        /// <summary>
        /// No code here adjusts Start or End for an all-day event; the flag is carried as given.
        /// </summary>
        public bool AllDayEvent { get; set; }
        public string To { get; set; }
        public string VotingOptions { get; set; }
        public string VotingResponse { get; set; }

        /// <summary>
        /// IsRecurring is not derived from RecurrenceState or RecurrenceObject; all three are set
        /// separately.
        /// </summary>
        public bool IsRecurring { get; set; }
        //MAPI recurrence blob (PidLidAppointmentRecur) when the source had one
        public string RecurrenceState { get; set; }
        /// <summary>
        /// An int separate from Recurrence.RecurrencePattern, which uses the RecType enum.
        /// </summary>
        public int RecurrenceType { get; set; }
        //recurrence described in words (PidLidRecurrencePattern)
        public string RecurrenceString { get; set; }
        //recurrence by its parts, when there is no RecurrenceState
        public Recurrence RecurrenceObject { get; set; }
    }

    /// <summary>
    /// How a calendar item recurs: the kind, the range and the details of that kind.
    /// </summary>
    [Serializable]
    public class Recurrence
    {
        /// <summary>
        /// Defaults to ExDaily, the enum's zero value, when never assigned.
        /// </summary>
        public RecType RecurrencePattern { get; set; }
        public DateTime RecurrenceStartDate { get; set; }
        public DateTime RecurrenceEndDate { get; set; }
        /// <summary>
        /// The detail objects stay null until assigned.
        /// </summary>
        public DailyRecurrence DailyRecurrence { get; set; }
        public WeeklyRecurrence WeeklyRecurrence { get; set; }
        public MonthlyRecurrence MonthlyRecurrence { get; set; }
        public YearlyRecurrence YearlyRecurrence { get; set; }
    }

    /// <summary>
    /// What every kind of recurrence has: the interval, the number of occurrences and how it ends.
    /// </summary>
    [Serializable]
    public class RecurrenceRange
    {
        /// <summary>
        /// Interval and Occurrence default to 0 when unset.
        /// </summary>
        public int Interval { get; set; }
        public int Occurrence { get; set; }
        /// <summary>
        /// EndBy, NoEndDate and EndAfter are independent flags; nothing here ensures that exactly
        /// one is true.
        /// </summary>
        public bool EndBy { get; set; }
        public bool NoEndDate { get; set; }
        public bool EndAfter { get; set; }
    }

    /// <summary>
    /// Adds only the every-weekday choice to the shared range fields.
    /// </summary>
    [Serializable]
    public class DailyRecurrence : RecurrenceRange
    {
        public bool EveryWeekDay { get; set; }
    }

    /// <summary>
    /// The same days are carried twice. For example, Monday and Wednesday give the mask 2 | 8 = 10
    /// and the string "1;3".
    /// </summary>
    [Serializable]
    public class WeeklyRecurrence : RecurrenceRange
    {
        //DayOfWeekMask bits (1..127)
        public int WeekDaysInNumber { get; set; }
        //day numbers 0 (Sunday) to 6, separated by ';'
        public string WeekDays { get; set; }
    }

    /// <summary>
    /// Which fields apply depends on RecSubType: DayOfMonth for Absolute; Week and the weekday
    /// fields for Relative.
    /// </summary>
    [Serializable]
    public class MonthlyRecurrence : RecurrenceRange
    {
        /// <summary>
        /// Defaults to Absolute, the zero value, when unset.
        /// </summary>
        public RecSubType RecSubType { get; set; }
        //days of the month separated by ';' (Absolute)
        public string DayOfMonth { get; set; }
        //DayOfWeekMask bits (Relative)
        public int WeekDaysInNumber { get; set; }
        //day numbers 0 (Sunday) to 6, separated by ';' (Relative)
        public string Week_Day { get; set; }
        //week of the month, 1 to 5 (Relative)
        public int Week { get; set; }
    }

    /// <summary>
    /// The three ints hold enum values as numbers. For example, MonthOfYearEnum 3 is
    /// MonthofYear.March, and WeekEnum 4 is Weeks.Last.
    /// </summary>
    [Serializable]
    public class YearlyRecurrence : RecurrenceRange
    {
        public RecSubType RecSubType { get; set; }
        //a MonthofYear (Absolute)
        public int MonthOfYearEnum { get; set; }
        //a Weeks (Relative)
        public int WeekEnum { get; set; }
        //a WeekDays (Relative)
        public int WeekDaysEnum { get; set; }
    }

    /// <summary>
    /// Zero-based: ExDaily is 0 and ExYearly is 3.
    /// </summary>
    public enum RecType { ExDaily, ExWeekly, ExMonthly, ExYearly }

    //Absolute: on fixed days; Relative: on the nth weekday
    public enum RecSubType { Absolute, Relative }

    /// <summary>
    /// Starts at 1, so a month number maps straight to its member, and 0 matches no name.
    /// </summary>
    public enum MonthofYear { January = 1, February, March, April, May, June, July, August, September, October, November, December }

    /// <summary>
    /// Zero-based with five members, so Last is 4 rather than a fifth week.
    /// </summary>
    public enum Weeks { First, Second, Third, Fourth, Last }

    /// <summary>
    /// Monday is 0 here, whereas the ';'-separated day strings in the recurrence classes count
    /// Sunday as 0. The group values WeekDay, WeekEndDay and Every are 7, 8 and 9.
    /// </summary>
    public enum WeekDays { Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, WeekDay, WeekEndDay, Every }

    /// <summary>
    /// One bit per day, so days combine with '|'. The group values work out to olWeekDay 62,
    /// olWeekendDay 65 and olEveryday 127.
    /// </summary>
    public enum DayOfWeekMask
    {
        olSunday = 1, olMonday = 2, olTuesday = 4, olWednesday = 8, olThursday = 16, olFriday = 32, olSaturday = 64,
        olWeekDay = olMonday | olTuesday | olWednesday | olThursday | olFriday,
        olWeekendDay = olSaturday | olSunday,
        olEveryday = olWeekDay | olWeekendDay
    }
}
