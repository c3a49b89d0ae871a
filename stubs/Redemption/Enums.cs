// Stand-in for Outlook Redemption (Interop.Redemption): the enumerations the PST writer uses. Only the members it names;
// numbers given only where the writer combines them (rdoDayOfWeek is a bit mask: Monday to Friday make 0x3E).
namespace Redemption
{
    public enum rdoItemType { olMailItem, olAppointmentItem }

    public enum rdoSaveAsType { olRFC822 }

    public enum rdoAttachmentType { olByValue, olEmbeddeditem, olOLE }

    /// <summary>Cast from the source item's number.</summary>
    public enum rdoBusyStatus { }

    /// <summary>Cast from the source item's number.</summary>
    public enum rdoMeetingStatus { }

    /// <summary>Cast from the source item's number.</summary>
    public enum rdoNetMeetingType { }

    public enum rdoRecurrenceType { olRecursDaily, olRecursWeekly, olRecursMonthly, olRecursMonthNth, olRecursYearly, olRecursYearNth }

    public enum rdoRecurrenceEndKind { olPatternEndNoEndDate, olPatternEndAfter }

    public enum rdoDayOfWeek { olSunday = 1, olMonday = 2, olTuesday = 4, olWednesday = 8, olThursday = 16, olFriday = 32, olSaturday = 64 }
}
