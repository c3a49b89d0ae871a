/*
 * Copies one source appointment into a new appointment item that it creates inside a Redemption
 * folder, then saves that item. The method first copies the plain properties one by one, then
 * writes each attachment to a temporary file or hands it to an embedded-item mapper. Next it
 * applies recurrence, either as raw named-property values or through the item's recurrence pattern
 * object, and saves through a retry loop that keeps trying while DiskFullContinue stays true after
 * a disk-full error. It reads m_objLogFile, m_strTempFolderPath and DiskFullContinue from the rest
 * of the partial class, and it releases every COM wrapper it touched in finally blocks, including
 * the caller's folder.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.CompilerServices;
using Redemption;
using System.Windows.Forms;
using TORTEZA.DalvoNix;

namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        #region Other Private Methods


        /// <summary>
        /// Builds and saves one appointment in p_RdoFolder from p_AppointmentItem. Returns false
        /// when an exception reaches the outer catch or when a save fails with an error other than
        /// disk-full. Otherwise it returns true, which it starts as. Errors inside the property
        /// block, per attachment and in some recurrence steps are only logged and do not change the
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool setProperties(TORTEZA.DalvoNix.AppointmentItem p_AppointmentItem, Redemption.RDOFolder p_RdoFolder)
        {
            // Passed as the method tag in every log call below, so log lines from this method can
            // be grouped together.
            string str_methodName = "setProperties";
            // All COM references start as null so that the finally block can test each one and
            // release only those that were actually obtained before a failure.
            RDOAppointmentItem rdoAppointmentItem = null;
            RDORecurrencePattern rdoRecurrencePattern = null;
            // Aliases the caller's folder. Because finally releases this alias, the caller's
            // folder wrapper has its reference count dropped by this call as well.
            RDOFolder rdoFolderTmp = null;
            TORTEZA.DalvoNix.AppointmentItem appointmentItem=null;
            TORTEZA.DalvoNix.Recurrence recurrencePattern=null;
            // Starts as true. It is set to false only by the outer catch or by a failed save, so
            // paths that log and continue still report success.
            bool status = true;
            try
            {
                rdoFolderTmp = p_RdoFolder;
                appointmentItem = p_AppointmentItem;
                // Creates the new item directly in the target folder. If the add or the cast
                // fails, control jumps to the outer catch, status becomes false and nothing else
                // runs.
                rdoAppointmentItem = (RDOAppointmentItem)rdoFolderTmp.Items.Add(rdoItemType.olAppointmentItem);
                // The first property that throws skips all copies after it in this block.
                // Attachments, recurrence and the save still go ahead, so an item can be saved
                // with only some properties filled in.
                try
                {
                    // The message class is forced to the appointment class before any other
                    // property, whatever class the source carried.
                    rdoAppointmentItem.MessageClass = "IPM.Appointment";
                    rdoAppointmentItem.AlternateRecipientAllowed = appointmentItem.AlternateRecipientAllowed;
                    rdoAppointmentItem.AutoForwarded = appointmentItem.AutoForwarded;
                    rdoAppointmentItem.BCC = appointmentItem.BCC;
                    rdoAppointmentItem.BillingInformation = appointmentItem.BillingInformation;
                    // Body is copied only when the source has one, so a null source body leaves
                    // the new item's default body in place instead of assigning null.
                    if (appointmentItem.Body != null)
                        rdoAppointmentItem.Body = appointmentItem.Body;
                    rdoAppointmentItem.BodyFormat = appointmentItem.BodyFormat;
                    // The enum cast passes the numeric value through unchanged, so the source
                    // numbering for busy status must match rdoBusyStatus value for value. The same
                    // holds for the meeting status and meeting type casts below.
                    rdoAppointmentItem.BusyStatus = (rdoBusyStatus)appointmentItem.BusyStatus;

                    // Categories sit in their own try, so a rejected category value is logged and
                    // the rest of the property copy carries on, unlike a failure elsewhere in this
                    // block.
                    try
                    {
                        rdoAppointmentItem.Categories = appointmentItem.Categories;
                    }
                    catch (Exception exc)
                    {
                        m_objLogFile.LogError("RedemptionWriter", str_methodName, "error in setting categories", exc);
                    }
                    

                    rdoAppointmentItem.CC = appointmentItem.CC;
                    rdoAppointmentItem.Companies = appointmentItem.Companies;
                    rdoAppointmentItem.ConferenceServerAllowExternal = appointmentItem.ConferenceServerAllowExternal;
                    rdoAppointmentItem.ConferenceServerPassword = appointmentItem.ConferenceServerPassword;

                    rdoAppointmentItem.ConversationTopic = appointmentItem.ConversationTopic;

                    // DateTime.MinValue and DateTime.MaxValue act as "not set" markers in the
                    // source. A date equal to either is skipped and the item keeps its default.
                    // Every date copy below follows the same rule.
                    if (DateTime.MaxValue != appointmentItem.DeferredDeliveryTime && DateTime.MinValue != appointmentItem.DeferredDeliveryTime)
                        rdoAppointmentItem.DeferredDeliveryTime = appointmentItem.DeferredDeliveryTime;
                    rdoAppointmentItem.DeleteAfterSubmit = appointmentItem.DeleteAfterSubmit;
                    rdoAppointmentItem.DownloadPictures = appointmentItem.DownloadPictures;
                    // The end values in the end time zone and in UTC are written separately. Each
                    // is guarded on its own, so one can be copied while the other is skipped.
                    if (DateTime.MinValue != appointmentItem.EndInEndTimeZone && DateTime.MaxValue != appointmentItem.EndInEndTimeZone)
                        rdoAppointmentItem.EndInEndTimeZone = appointmentItem.EndInEndTimeZone;
                    if (DateTime.MinValue != appointmentItem.EndUTC && DateTime.MaxValue != appointmentItem.EndUTC)
                        rdoAppointmentItem.EndUTC = appointmentItem.EndUTC;
                    if (DateTime.MinValue != appointmentItem.FlagDueBy && DateTime.MaxValue != appointmentItem.FlagDueBy)
                        rdoAppointmentItem.FlagDueBy = appointmentItem.FlagDueBy;
                    rdoAppointmentItem.FlagIcon = appointmentItem.FlagIcon;
                    rdoAppointmentItem.FlagRequest = appointmentItem.FlagRequest;
                    rdoAppointmentItem.FlagStatus = appointmentItem.FlagStatus;
                    rdoAppointmentItem.GlobalAppointmentID = appointmentItem.GlobalAppointmentID;
                    rdoAppointmentItem.HidePaperClip = appointmentItem.HidePaperClip;
                    // The HTML body is also copied only when non-null. It follows the plain body,
                    // so when both exist the library receives the plain body first and the HTML
                    // body second.
                    if (appointmentItem.HTMLBody != null)
                        rdoAppointmentItem.HTMLBody = appointmentItem.HTMLBody;
                    // Importance is copied only when it is 0, 1 or 2. A source value of -1 or 3 is
                    // skipped and the item keeps its default importance.
                    if ((appointmentItem.Importance >= 0) && (appointmentItem.Importance <= 2))
                        rdoAppointmentItem.Importance = appointmentItem.Importance;
                    rdoAppointmentItem.InternetCodepage = appointmentItem.InternetCodepage;
                    rdoAppointmentItem.IsOnlineMeeting = appointmentItem.IsOnlineMeeting;
                    rdoAppointmentItem.Location = appointmentItem.Location;
                    // Another direct numeric enum cast, so the source meeting status values must
                    // line up with rdoMeetingStatus.
                    rdoAppointmentItem.MeetingStatus = (rdoMeetingStatus)appointmentItem.MeetingStatus;
                    rdoAppointmentItem.MeetingWorkspaceURL = appointmentItem.MeetingWorkspaceURL;
                    rdoAppointmentItem.Mileage = appointmentItem.Mileage;
                    rdoAppointmentItem.NetMeetingAutoStart = appointmentItem.NetMeetingAutoStart;
                    rdoAppointmentItem.NetMeetingDocPathName = appointmentItem.NetMeetingDocPathName;
                    rdoAppointmentItem.NetMeetingOrganizerAlias = appointmentItem.NetMeetingOrganizerAlias;
                    rdoAppointmentItem.NetMeetingServer = appointmentItem.NetMeetingServer;
                    rdoAppointmentItem.NetMeetingType = (rdoNetMeetingType)appointmentItem.NetMeetingType;
                    rdoAppointmentItem.NetShowURL = appointmentItem.NetShowURL;
                    rdoAppointmentItem.NoAging = appointmentItem.NoAging;
                    rdoAppointmentItem.OptionalAttendees = appointmentItem.OptionalAttendees;
                    rdoAppointmentItem.OriginatorDeliveryReportRequested = appointmentItem.OriginatorDeliveryReportRequested;
                    rdoAppointmentItem.ReadReceiptRequested = appointmentItem.ReadReceiptRequested;
                    // The received-by and received-on-behalf-of entry IDs and names are copied as
                    // given, with no null check, unlike the body fields.
                    rdoAppointmentItem.ReceivedByEntryID = appointmentItem.ReceivedByEntryID;
                    rdoAppointmentItem.ReceivedByName = appointmentItem.ReceivedByName;
                    rdoAppointmentItem.ReceivedOnBehalfOfEntryID = appointmentItem.ReceivedOnBehalfOfEntryID;
                    rdoAppointmentItem.ReceivedOnBehalfOfName = appointmentItem.ReceivedOnBehalfOfName;
                    if (DateTime.MinValue != appointmentItem.ReceivedTime && DateTime.MaxValue != appointmentItem.ReceivedTime)
                        rdoAppointmentItem.ReceivedTime = appointmentItem.ReceivedTime;
                    rdoAppointmentItem.RecipientReassignmentProhibited = appointmentItem.RecipientReassignmentProhibited;
                    // Reminder fields are copied only when the source reminder is on. When it is
                    // off, none of them are written, including ReminderSet itself, so the item
                    // keeps its own default for all of them.
                    if (appointmentItem.ReminderSet)
                    {
                        rdoAppointmentItem.ReminderMinutesBeforeStart = appointmentItem.ReminderMinutesBeforeStart;
                        rdoAppointmentItem.ReminderOverrideDefault = appointmentItem.ReminderOverrideDefault;
                        rdoAppointmentItem.ReminderPlaySound = appointmentItem.ReminderPlaySound;
                        rdoAppointmentItem.ReminderSet = appointmentItem.ReminderSet;
                        rdoAppointmentItem.ReminderSoundFile = appointmentItem.ReminderSoundFile;
                        // The reminder time is guarded by the same sentinel check, so a reminder
                        // can be switched on while its time is left at the item's default.
                        if (DateTime.MinValue != appointmentItem.ReminderTime && DateTime.MaxValue != appointmentItem.ReminderTime)
                            rdoAppointmentItem.ReminderTime = appointmentItem.ReminderTime;
                    }
                    if (DateTime.MinValue != appointmentItem.ReplyTime && DateTime.MaxValue != appointmentItem.ReplyTime)
                        rdoAppointmentItem.ReplyTime = appointmentItem.ReplyTime;
                    rdoAppointmentItem.RequiredAttendees = appointmentItem.RequiredAttendees;
                    rdoAppointmentItem.Resources = appointmentItem.Resources;
                    rdoAppointmentItem.ResponseRequested = appointmentItem.ResponseRequested;
                    // The RTF body is set last of the three body forms and, like the others, only
                    // when non-null.
                    if (appointmentItem.RTFBody != null)
                        rdoAppointmentItem.RTFBody = appointmentItem.RTFBody;
                    rdoAppointmentItem.SendAsICal = appointmentItem.SendAsICal;
                    rdoAppointmentItem.SenderEmailAddress = appointmentItem.SenderEmailAddress;
                    rdoAppointmentItem.SenderEmailType = appointmentItem.SenderEmailType;
                    rdoAppointmentItem.SenderEntryID = appointmentItem.SenderEntryID;
                    rdoAppointmentItem.SenderName = appointmentItem.SenderName;
                    rdoAppointmentItem.Sensitivity = appointmentItem.Sensitivity;
                    // The sent time is skipped when it holds a sentinel value. Sender and
                    // sent-on-behalf fields around it are copied unconditionally.
                    if (DateTime.MinValue != appointmentItem.SentOn && DateTime.MaxValue != appointmentItem.SentOn)
                        rdoAppointmentItem.SentOn = appointmentItem.SentOn;
                    rdoAppointmentItem.SentOnBehalfOfEmailAddress = appointmentItem.SentOnBehalfOfEmailAddress;
                    rdoAppointmentItem.SentOnBehalfOfEmailType = appointmentItem.SentOnBehalfOfEmailType;
                    rdoAppointmentItem.SentOnBehalfOfEntryID = appointmentItem.SentOnBehalfOfEntryID;
                    rdoAppointmentItem.SentOnBehalfOfName = appointmentItem.SentOnBehalfOfName;
                    // The start values in the start time zone and in UTC are guarded separately,
                    // just like their end counterparts above.
                    if (DateTime.MinValue != appointmentItem.StartInStartTimeZone && DateTime.MaxValue != appointmentItem.StartInStartTimeZone)
                        rdoAppointmentItem.StartInStartTimeZone = appointmentItem.StartInStartTimeZone;
                    if (DateTime.MinValue != appointmentItem.StartUTC && DateTime.MaxValue != appointmentItem.StartUTC)
                        rdoAppointmentItem.StartUTC = appointmentItem.StartUTC;
                    // Start and End are written after the time-zone and UTC values and before
                    // AllDayEvent, so those are the last start and end values this block gives the
                    // item.
                    if (DateTime.MinValue != appointmentItem.Start && DateTime.MaxValue != appointmentItem.Start)
                        rdoAppointmentItem.Start = appointmentItem.Start;
                    if (DateTime.MinValue != appointmentItem.End && DateTime.MaxValue != appointmentItem.End)
                        rdoAppointmentItem.End = appointmentItem.End;
                    rdoAppointmentItem.Duration = rdoAppointmentItem.Duration;
                    // The all-day flag is applied after Start and End have been set.
                    rdoAppointmentItem.AllDayEvent = appointmentItem.AllDayEvent;

                    rdoAppointmentItem.Subject = appointmentItem.Subject;
                    rdoAppointmentItem.To = appointmentItem.To;
                    rdoAppointmentItem.UnRead = appointmentItem.UnRead;
                    rdoAppointmentItem.VotingOptions = appointmentItem.VotingOptions;
                    rdoAppointmentItem.VotingResponse = appointmentItem.VotingResponse;
                }
                catch(Exception e)
                {
                    // The exception is concatenated into the message text rather than passed as an
                    // argument, so only its string form reaches the log.
                    m_objLogFile.LogError("RedemptionWriter", str_methodName, " Exception : in Propert assigning" + e);
                }

                //Attachments
                if (appointmentItem.Attachments != null && appointmentItem.Attachments.Count > 0)
                {
                    // Declared outside the loop, so after the loop this holds whatever attachment
                    // the last successful iteration produced, and only that one is released below.
                    RDOAttachment rdoAttachment = null;
                    RDOAttachments rdoAttachments = null;

                    // The loop index doubles as the position argument for by-value attachments
                    // further down.
                    for (int i = 0; i < appointmentItem.Attachments.Count; i++)
                    {
                        // Each attachment has its own try, so one bad attachment is logged and the
                        // loop moves on to the next.
                        try
                        {
                            TORTEZA.DalvoNix.Attachment objAttach;

                            objAttach = appointmentItem.Attachments[i];

                            // Null entries in the list are skipped silently.
                            if (null != objAttach)
                            {
                                //If attachments are real filestreams
                               if (false == objAttach.IsEmbeded || true == objAttach.IsOLEObject)
                                {
                                    // The temporary path starts as the shared temp folder. The
                                    // separator and the file name are appended below.
                                    string strNewFile = m_strTempFolderPath;
                                    // Removes NUL, carriage return and line feed characters from
                                    // the source attachment's own FileName. This changes the
                                    // source object, and the cleaned name is later passed as the
                                    // attachment's display name.
                                    if(null!= objAttach.FileName)
                                    {
                                        objAttach.FileName = objAttach.FileName.Replace("\0", "");
                                        objAttach.FileName = objAttach.FileName.Replace("\r", "");
                                        objAttach.FileName = objAttach.FileName.Replace("\n", "");
                                        
                                    }

                                    // Picks the first usable name. For example, a null FileName
                                    // and a DisplayName of "report.pdf" gives "report.pdf". With
                                    // both empty and an Extension of ".txt" it gives
                                    // "Sys_Recovered.txt", and with nothing at all it gives
                                    // "Sys_Recovered".
                                    string strFileName = string.Empty;
                                    if (false == string.IsNullOrEmpty(objAttach.FileName))
                                        strFileName = objAttach.FileName;
                                    else if (false == string.IsNullOrEmpty(objAttach.DisplayName))
                                        strFileName = objAttach.DisplayName;
                                    else if (false == string.IsNullOrEmpty(objAttach.Extension))
                                        strFileName = "Sys_Recovered" + objAttach.Extension;
                                    else
                                        strFileName = "Sys_Recovered";

                                    
                                    // The chosen name is passed through removeInvalidChar before
                                    // it is used as a file name on disk.
                                    strFileName = removeInvalidChar(strFileName);

                                    // In every branch the path becomes the temp folder plus a
                                    // directory separator plus the chosen name. For example, a
                                    // temp folder of "C:\Temp" and the name "a.doc" gives
                                    // "C:\Temp\a.doc".
                                    if (false == string.IsNullOrEmpty(objAttach.FileName)) strNewFile += Path.DirectorySeparatorChar + strFileName;
                                    else if (false == string.IsNullOrEmpty(objAttach.DisplayName)) strNewFile += Path.DirectorySeparatorChar + strFileName;
                                    else strNewFile += Path.DirectorySeparatorChar + strFileName;
                                    
                                // File.WriteAllBytes overwrites any existing file at that path.
                                // Two attachments with the same name therefore reuse one temp path
                                // in turn, which works because each file is deleted once it has
                                // been attached.
                                File.WriteAllBytes(strNewFile, objAttach.AsArray);

                                // The attachments collection is fetched again on every iteration,
                                // and the finally block below releases it each time.
                                rdoAttachments = rdoAppointmentItem.Attachments;
                                
                                // By-value attachments use the loop index as their position and
                                // the cleaned FileName, which may be null, as their display name.
                                if (false == objAttach.IsOLEObject)
                                {
                                        rdoAttachment = rdoAttachments.Add(strNewFile, (int)rdoAttachmentType.olByValue, i, objAttach.FileName);
                                }
                                else if (true == objAttach.IsOLEObject)
                                {
                                        // OLE attachments take their position from the source
                                        // attachment instead of from the loop index.
                                        rdoAttachment = rdoAttachments.Add(strNewFile, (int)rdoAttachmentType.olOLE, objAttach.Position, objAttach.FileName);
                                }
                              // The attachment is saved before the temp file is removed. If Save
                              // throws, the delete is skipped and the exception is logged by the
                              // per-attachment catch.
                              rdoAttachment.Save();
                              if (File.Exists(strNewFile))
                                  File.Delete(strNewFile);
                                }
                                else if (true == objAttach.IsEmbeded)
                                {
                                        // Boxed into an object local because the mapper takes the
                                        // parent item as a ref object parameter.
                                        object rdoItem = rdoAppointmentItem;
                                        // The mapper receives the fixed type name string, the
                                        // parent item and rdoAttachment by reference, so any
                                        // attachment it leaves in rdoAttachment is the one
                                        // released after the loop if this is the last iteration.
                                        MapToRDOEmbeddedAttachmentObject("torteza.dalvonix.appointmentitem", ref rdoItem, ref rdoAttachment, objAttach);
                                        rdoItem = null;
                             }
                                    
                            }
                            // Drops the loop's reference to the source attachment before the next
                            // iteration.
                            objAttach = null;
                        }
                        catch (Exception exec)
                        {
                            // Attachment failures are logged with the exception and do not change
                            // status.
                            m_objLogFile.LogError("RedemptionWriter", str_methodName, "While adding attachment :: ", exec);
                        }
                        finally
                        {
                            // Runs whether the attachment succeeded or failed, so the collection
                            // wrapper fetched in this iteration is always released before the next
                            // fetch.
                            if (null != rdoAttachments)
                            {
                                Marshal.ReleaseComObject(rdoAttachments);
                                rdoAttachments = null;
                            }
                        }
                    }
                    
                    // Releases the attachment wrapper held after the final iteration.
                    if (null != rdoAttachment)
                    {
                        
                        Marshal.ReleaseComObject(rdoAttachment);
                        rdoAttachment = null;
                    }
                }

                // Recurrence is applied in one of three ways. A raw recurrence state string is
                // written as named properties when present; otherwise a structured recurrence
                // object is mapped onto the item's pattern; otherwise the item is saved without
                // recurrence.
                if (appointmentItem.IsRecurring)
                {
                    // The state check decides which recurrence path is used. A non-null but empty
                    // state still enters this branch.
                    if (null != appointmentItem && null != appointmentItem.RecurrenceState)
                    {
                        try
                        {
                            // The recurrence type is written only when it is greater than zero.
                            // Zero or negative values are left out, but the state below may still
                            // be written.
                            if (appointmentItem.RecurrenceType > 0)
                            {
                                // Writes values straight to MAPI named properties addressed by
                                // string name, bypassing the pattern object. The boolean property
                                // set true here is set again in the next try, so it is set when
                                // either value is written.
                                rdoAppointmentItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82310003", appointmentItem.RecurrenceType);
                                rdoAppointmentItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/8223000B", true);
                            }
                        }
                        catch (Exception exec)
                        {
                            // An informational line and an error entry are both written, so this
                            // failure shows up twice in the log.
                            m_objLogFile.LogInformation("Error in setting recurrence type");
                            m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                        }
                        // Kept in a separate try so that a failure writing the type does not
                        // prevent the state from being written.
                        try
                        {
                            // An empty state is skipped here even though it passed the earlier
                            // null check, so in that case only the type and the save happen.
                            if (false == string.IsNullOrEmpty(appointmentItem.RecurrenceState))
                            {
                                rdoAppointmentItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82160102"
                            , appointmentItem.RecurrenceState);
                                rdoAppointmentItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/8223000B", true);
                            }
                        }
                        catch (Exception exec)
                        {
                            m_objLogFile.LogInformation("Error in setting recurrence state");
                            m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                        }

                        // Unlike the two writes above, this one is not inside its own try. If it
                        // throws, control goes to the outer catch, status becomes false and the
                        // save below is skipped.
                        if (false == string.IsNullOrEmpty(appointmentItem.RecurrenceString))
                            rdoAppointmentItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/8232001F", appointmentItem.RecurrenceString);
                        // Save loop: on success, status is true and the loop ends. On a disk-full
                        // error the drive-full event is raised, status is set false and the loop
                        // tries again for as long as DiskFullContinue stays true. Any other error
                        // is logged and ends the loop with status false. If DiskFullContinue is
                        // already false, no save is attempted.
                        while (DiskFullContinue)
                        {
                            try
                            {
                                rdoAppointmentItem.Save();
                                status = true;
                                break;
                            }
                            catch (Exception exec)
                            {
                                // Disk-full is recognised only by the error code text appearing in
                                // the exception message. Any other wording is handled as an
                                // ordinary failure.
                                if (exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                {
                                    RaiseOnExportDriveFull();
                                }
                                else
                                {
                                    // Non-disk-full errors are logged and end the loop at once,
                                    // with no retry.
                                    m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                                    status = false;
                                    break;
                                }
                                // Reached only after a disk-full error, so status stays false
                                // unless a later retry succeeds.
                                status = false;
                            }
                        }
                    }
                    else if (null != appointmentItem.RecurrenceObject)
                    {
                        // The pattern object comes from the item and is edited in place. It is
                        // released after the switch below.
                        rdoRecurrencePattern = rdoAppointmentItem.GetRecurrencePattern();
                        // Short alias for the source recurrence, used for the detailed field reads
                        // in every case.
                        recurrencePattern = appointmentItem.RecurrenceObject;

                        // Each recognised pattern type sets up the pattern and then saves. Pattern
                        // types that match no case fall to default, which does nothing here.
                        switch (appointmentItem.RecurrenceObject.RecurrencePattern)
                        {
                            case RecType.ExDaily:
                                // Any exception while setting up the daily pattern is caught and
                                // ignored. The save loop after it still runs, so the item is saved
                                // with whatever part of the pattern was set.
                                try
                                {
                                    if (null != appointmentItem.RecurrenceObject.DailyRecurrence)
                                    {
                                        // The daily type is set first so that the interval, count
                                        // and dates below apply to a daily pattern.
                                        rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursDaily;
                                        if (recurrencePattern.DailyRecurrence.Interval > 0)
                                            rdoRecurrencePattern.Interval = recurrencePattern.DailyRecurrence.Interval;
                                        // The occurrence count is copied only when it lies between
                                        // 1 and 999. Zero, negatives and values of 1000 or more
                                        // leave the pattern's own count unchanged.
                                        if (0 < recurrencePattern.DailyRecurrence.Occurrence && 1000 > recurrencePattern.DailyRecurrence.Occurrence)
                                            rdoRecurrencePattern.Occurrences = recurrencePattern.DailyRecurrence.Occurrence;
                                        // The pattern start is copied only when it is not a
                                        // sentinel, and the end-date handling below compares
                                        // against this same source start.
                                        if (DateTime.MinValue != recurrencePattern.RecurrenceStartDate && DateTime.MaxValue != recurrencePattern.RecurrenceStartDate)
                                            rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;
                                        // End rules are checked in order, and only the first one
                                        // that is true applies: an end date, then no end date,
                                        // then end after a count. When none is true, the end kind
                                        // is left as the pattern has it.
                                        if (recurrencePattern.DailyRecurrence.EndBy)
                                        {
                                            if (DateTime.MinValue != recurrencePattern.RecurrenceEndDate && DateTime.MaxValue != recurrencePattern.RecurrenceEndDate)
                                            {
                                                if (DateTime.MinValue != recurrencePattern.RecurrenceEndDate && DateTime.MaxValue != recurrencePattern.RecurrenceEndDate)
                                                {
                                                    // When the end date equals the start date exactly,
                                                    // one millisecond is added, so the end handed to the
                                                    // pattern is always later than the start. A
                                                    // different end date is passed unchanged.
                                                    if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
                                                        rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
                                                    else
                                                        rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
                                                }
                                            }
                                        }
                                        else if (recurrencePattern.DailyRecurrence.NoEndDate)
                                            rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.olPatternEndNoEndDate;
                                        else if (recurrencePattern.DailyRecurrence.EndAfter)
                                            rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.olPatternEndAfter;
                                        // The every-weekday option ORs together the Monday to
                                        // Friday flags and replaces any mask already set. It is
                                        // applied after the end rules.
                                        if (recurrencePattern.DailyRecurrence.EveryWeekDay)
                                        {
                                            rdoRecurrencePattern.DayOfWeekMask = (int)rdoDayOfWeek.olMonday | (int)rdoDayOfWeek.olTuesday | (int)rdoDayOfWeek.olWednesday | (int)rdoDayOfWeek.olThursday | (int)rdoDayOfWeek.olFriday;
                                        }
                                    }
                                }
                                catch (Exception exec)
                                {

                                }
                                // Same save loop as described above, run after the daily setup
                                // whether or not the setup threw.
                                while (DiskFullContinue)
                                {
                                    try
                                    {
                                        rdoAppointmentItem.Save();
                                        status = true;
                                        break;
                                    }
                                    catch (Exception exec)
                                    {
                                        if (exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                        {
                                            RaiseOnExportDriveFull();
                                        }
                                        else
                                        {
                                            m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                                            status = false;
                                            break;
                                        }
                                        status = false;
                                    }
                                }
                                break;
                            // The weekly case has no try of its own. An exception while setting up
                            // the pattern reaches the outer catch, status becomes false and the
                            // save is skipped.
                            case RecType.ExWeekly:
                                if (null != appointmentItem.RecurrenceObject.WeeklyRecurrence)
                                {
                                    // The steps match the daily case for type, interval, count,
                                    // start and end.
                                    rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursWeekly;
                                    if (recurrencePattern.WeeklyRecurrence.Interval > 0)
                                        rdoRecurrencePattern.Interval = recurrencePattern.WeeklyRecurrence.Interval;
                                    if (0 < recurrencePattern.WeeklyRecurrence.Occurrence && 1000 > recurrencePattern.WeeklyRecurrence.Occurrence)
                                        rdoRecurrencePattern.Occurrences = recurrencePattern.WeeklyRecurrence.Occurrence;
                                    if (DateTime.MinValue != recurrencePattern.RecurrenceStartDate && DateTime.MaxValue != recurrencePattern.RecurrenceStartDate)
                                        rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;
                                    if (recurrencePattern.WeeklyRecurrence.EndBy)
                                    {
                                        if (DateTime.MinValue != recurrencePattern.RecurrenceEndDate && DateTime.MaxValue != recurrencePattern.RecurrenceEndDate)
                                        {
                                            if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
                                                rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
                                            else
                                                rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
                                        }
                                    }
                                    else if (recurrencePattern.WeeklyRecurrence.NoEndDate)
                                        rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.olPatternEndNoEndDate;
                                    else if (recurrencePattern.WeeklyRecurrence.EndAfter)
                                        rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.olPatternEndAfter;

                                    // A numeric mask from 1 to 127 is used as the day mask
                                    // directly. Zero, negatives and anything from 128 upward fall
                                    // back to the text list of days.
                                    if (recurrencePattern.WeeklyRecurrence.WeekDaysInNumber > 0 && recurrencePattern.WeeklyRecurrence.WeekDaysInNumber < 128)
                                        rdoRecurrencePattern.DayOfWeekMask = recurrencePattern.WeeklyRecurrence.WeekDaysInNumber;
                                    else
                                    {
                                        if (false == string.IsNullOrEmpty(recurrencePattern.WeeklyRecurrence.WeekDays))
                                        {
                                            // The text list is split on semicolons, with "0"
                                            // meaning Sunday and "1" to "6" meaning Monday to
                                            // Saturday. For example, "1;3;5" turns on the Monday,
                                            // Wednesday and Friday flags. Tokens such as "7", " 1"
                                            // or "" match no case and are ignored.
                                            string[] strTempweekday = recurrencePattern.WeeklyRecurrence.WeekDays.Split(';');

                                            foreach (string s in strTempweekday)
                                            {

                                                switch (s)
                                                {
                                                    case "1":
                                                        // Each token ORs its flag onto the mask the pattern
                                                        // already holds. Here the mask is not cleared first,
                                                        // unlike in the monthly relative case.
                                                        rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olMonday;

                                                        break;
                                                    case "2":
                                                        rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olTuesday;
                                                        break;
                                                    case "3":
                                                        rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olWednesday;
                                                        break;
                                                    case "4":
                                                        rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olThursday;
                                                        break;
                                                    case "5":
                                                        rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olFriday;
                                                        break;
                                                    case "6":
                                                        rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olSaturday;
                                                        break;

                                                    case "0":
                                                        rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olSunday;

                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Save loop for the weekly case. It follows the weekly setup block
                                // rather than sitting inside it.
                                while (DiskFullContinue)
                                {
                                    try
                                    {
                                        rdoAppointmentItem.Save();
                                        status = true;
                                        break;
                                    }
                                    catch (Exception exec)
                                    {
                                        if (exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                        {
                                            RaiseOnExportDriveFull();
                                        }
                                        else
                                        {
                                            m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                                            status = false;
                                            break;
                                        }
                                        status = false;
                                    }
                                }
                                break;
                            // Monthly recurrence splits on its subtype. Absolute means a fixed day
                            // of the month, and every other subtype is handled as an nth-weekday
                            // pattern.
                            case RecType.ExMonthly:
                                if (null != appointmentItem.RecurrenceObject.MonthlyRecurrence)
                                {
                                    if (recurrencePattern.MonthlyRecurrence.RecSubType == RecSubType.Absolute)
                                    {
                                        // Fixed-day monthly pattern, using the monthly recurrence
                                        // type.
                                        rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursMonthly;
                                        if (false == string.IsNullOrEmpty(recurrencePattern.MonthlyRecurrence.DayOfMonth))
                                        {
                                            // Day numbers are read from a semicolon list with
                                            // Convert.ToInt32, and each value is assigned to
                                            // DayOfMonth in turn. A non-numeric or empty token,
                                            // such as the trailing "" in "15;", throws a
                                            // FormatException that reaches the outer catch, so
                                            // status becomes false and no save happens.
                                            string[] strtempmonthdays = recurrencePattern.MonthlyRecurrence.DayOfMonth.Split(';');
                                            foreach (string strMonthdays in strtempmonthdays)
                                            {
                                                rdoRecurrencePattern.DayOfMonth = Convert.ToInt32(strMonthdays);
                                            }
                                        }

                                        // The interval is copied here with no positive check,
                                        // unlike every other case, so zero or a negative value is
                                        // passed straight to the pattern.
                                        rdoRecurrencePattern.Interval = recurrencePattern.MonthlyRecurrence.Interval;
                                        if (0 < recurrencePattern.MonthlyRecurrence.Occurrence && 1000 > recurrencePattern.MonthlyRecurrence.Occurrence)
                                            rdoRecurrencePattern.Occurrences = recurrencePattern.MonthlyRecurrence.Occurrence;
                                        if (DateTime.MinValue != recurrencePattern.RecurrenceStartDate && DateTime.MaxValue != recurrencePattern.RecurrenceStartDate)
                                            rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;
                                        // The end rule differs from the other cases. When
                                        // NoEndDate is false, the end date is used if it is not a
                                        // sentinel, with the same one-millisecond bump when it
                                        // equals the start. When NoEndDate is true, the pattern's
                                        // NoEndDate is set; EndBy and EndAfter are not checked.
                                        if (false == recurrencePattern.MonthlyRecurrence.NoEndDate)
                                        {
                                            if (DateTime.MinValue != recurrencePattern.RecurrenceEndDate && DateTime.MaxValue != recurrencePattern.RecurrenceEndDate)
                                            {
                                                if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
                                                    rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
                                                else
                                                    rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
                                            }
                                        }
                                        else
                                        {
                                            rdoRecurrencePattern.NoEndDate = true;
                                        }
                                        // This save loop sits inside the absolute branch; the
                                        // relative branch has its own save.
                                        while (DiskFullContinue)
                                        {
                                            try
                                            {
                                                rdoAppointmentItem.Save();
                                                status = true;
                                                break;
                                            }
                                            catch (Exception exec)
                                            {
                                                if (exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                                {
                                                    RaiseOnExportDriveFull();
                                                }
                                                else
                                                {
                                                    m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                                                    status = false;
                                                    break;
                                                }
                                                status = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The relative monthly setup and its save share one try.
                                        // An exception is logged as a relative-pattern error, and
                                        // no save is attempted after it.
                                        try
                                        {
                                            // Nth-weekday monthly pattern, for example the second
                                            // Tuesday of each month.
                                            rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursMonthNth;
                                            if (recurrencePattern.MonthlyRecurrence.Interval > 0)
                                                rdoRecurrencePattern.Interval = recurrencePattern.MonthlyRecurrence.Interval;
                                            if (0 < recurrencePattern.MonthlyRecurrence.Occurrence && 1000 > recurrencePattern.MonthlyRecurrence.Occurrence)
                                                rdoRecurrencePattern.Occurrences = recurrencePattern.MonthlyRecurrence.Occurrence;
                                            if (DateTime.MinValue != recurrencePattern.RecurrenceStartDate && DateTime.MaxValue != recurrencePattern.RecurrenceStartDate)
                                                rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;
                                            if (recurrencePattern.MonthlyRecurrence.EndBy)
                                            {
                                                if (DateTime.MinValue != recurrencePattern.RecurrenceEndDate && DateTime.MaxValue != recurrencePattern.RecurrenceEndDate)
                                                {
                                                    if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
                                                        rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
                                                    else
                                                        rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
                                                }
                                            }
                                            else if (recurrencePattern.MonthlyRecurrence.NoEndDate)
                                                rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.olPatternEndNoEndDate;
                                            else if (recurrencePattern.MonthlyRecurrence.EndAfter)
                                                rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.olPatternEndAfter;

                                            // The same numeric-mask rule as the weekly case: 1 to
                                            // 127 is used directly, and anything else falls back
                                            // to the text list.
                                            if (recurrencePattern.MonthlyRecurrence.WeekDaysInNumber > 0 && recurrencePattern.MonthlyRecurrence.WeekDaysInNumber < 128)
                                                rdoRecurrencePattern.DayOfWeekMask = recurrencePattern.MonthlyRecurrence.WeekDaysInNumber;
                                            else
                                            {
                                                if (false == string.IsNullOrEmpty(recurrencePattern.MonthlyRecurrence.Week_Day))
                                                {
                                                    string[] arrNewWeekDays = recurrencePattern.MonthlyRecurrence.Week_Day.Split(';');
                                                    // The mask is cleared before the weekday tokens are
                                                    // ORed in, so only the days in this list end up set.
                                                    rdoRecurrencePattern.DayOfWeekMask = 0;
                                                    foreach (string s in arrNewWeekDays)
                                                    {

                                                        switch (s)
                                                        {
                                                            case "1":
                                                                rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olMonday;

                                                                break;
                                                            case "2":
                                                                rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olTuesday;
                                                                break;
                                                            case "3":
                                                                rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olWednesday;
                                                                break;
                                                            case "4":
                                                                rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olThursday;
                                                                break;
                                                            case "5":
                                                                rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olFriday;
                                                                break;
                                                            case "6":
                                                                rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olSaturday;
                                                                break;

                                                            case "0":
                                                                rdoRecurrencePattern.DayOfWeekMask |= (int)rdoDayOfWeek.olSunday;

                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                            // The week number is copied to Instance only for 1 to
                                            // 5. Any other value leaves the pattern's instance
                                            // unchanged.
                                            if (recurrencePattern.MonthlyRecurrence.Week > 0 && recurrencePattern.MonthlyRecurrence.Week < 6)
                                                rdoRecurrencePattern.Instance = recurrencePattern.MonthlyRecurrence.Week;
                                            // Same save loop as above, run inside the
                                            // relative-branch try.
                                            while (DiskFullContinue)
                                            {
                                                try
                                                {
                                                    rdoAppointmentItem.Save();
                                                    status = true;
                                                    break;
                                                }
                                                catch (Exception exec)
                                                {
                                                    if (exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                                    {
                                                        RaiseOnExportDriveFull();
                                                    }
                                                    else
                                                    {
                                                        m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                                                        status = false;
                                                        break;
                                                    }
                                                    status = false;
                                                }
                                            }
                                        }
                                        catch (Exception exec)
                                        {
                                            m_objLogFile.LogError("RedemptionWriter", str_methodName, " Exception(relative) :" + exec);
                                        }
                                    }
                                }
                                break;
                            // Yearly recurrence shares the interval, count, start and end handling
                            // with the other cases, then splits into a fixed month or an
                            // nth-weekday form.
                            case RecType.ExYearly:
                                if (null != appointmentItem.RecurrenceObject.YearlyRecurrence)
                                {
                                    rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursYearly;
                                    if (recurrencePattern.YearlyRecurrence.Interval > 0)
                                        rdoRecurrencePattern.Interval = recurrencePattern.YearlyRecurrence.Interval;
                                    // The yearly occurrence range is narrower than the others:
                                    // only 1 to 127 is copied, so a count of 128 is skipped.
                                    if (0 < recurrencePattern.YearlyRecurrence.Occurrence && 128 > recurrencePattern.YearlyRecurrence.Occurrence)
                                        rdoRecurrencePattern.Occurrences = recurrencePattern.YearlyRecurrence.Occurrence;
                                    if (DateTime.MinValue != recurrencePattern.RecurrenceStartDate && DateTime.MaxValue != recurrencePattern.RecurrenceStartDate)
                                        rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;
                                    if (recurrencePattern.YearlyRecurrence.EndBy)
                                    {
                                        if (DateTime.MinValue != recurrencePattern.RecurrenceEndDate && DateTime.MaxValue != recurrencePattern.RecurrenceEndDate)
                                        {
                                            if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
                                                rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
                                            else
                                                rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
                                        }
                                    }
                                    else if (recurrencePattern.YearlyRecurrence.NoEndDate)
                                        rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.olPatternEndNoEndDate;
                                    else if (recurrencePattern.YearlyRecurrence.EndAfter)
                                        rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.olPatternEndAfter;
                                    // The absolute subtype sets the recurrence type again and
                                    // copies the month. The relative branch switches the type to
                                    // the yearly-nth form instead.
                                    if (recurrencePattern.YearlyRecurrence.RecSubType == RecSubType.Absolute)
                                    {
                                        rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursYearly;
                                        // Casts the source month value to MonthofYear and then
                                        // converts it to an int, so the numeric value is passed
                                        // through as the month.
                                        rdoRecurrencePattern.MonthOfYear = Convert.ToInt32((MonthofYear)recurrencePattern.YearlyRecurrence.MonthOfYearEnum);
                                    }
                                    else
                                    {
                                        // The week instance defaults to 1. An unrecognised week
                                        // value is therefore treated as the first week, and Last
                                        // maps to 5.
                                        int iWeek = 1;
                                        rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursYearNth;

                                        switch ((Weeks)recurrencePattern.YearlyRecurrence.WeekEnum)
                                        {
                                            case Weeks.First:
                                                iWeek = 1;
                                                break;
                                            case Weeks.Second:
                                                iWeek = 2;
                                                break;
                                            case Weeks.Third:
                                                iWeek = 3;
                                                break;
                                            case Weeks.Fourth:
                                                iWeek = 4;
                                                break;
                                            case Weeks.Last:
                                                iWeek = 5;
                                                break;
                                            default:
                                                break;
                                        }

                                        rdoRecurrencePattern.Instance = iWeek;

                                        // Maps the weekday value to one day-mask constant. Single
                                        // days, weekday, weekend day and every day are covered; a
                                        // value that matches no case leaves the mask as it was.
                                        switch ((WeekDays)recurrencePattern.YearlyRecurrence.WeekDaysEnum)
                                        {
                                            case WeekDays.Monday:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olMonday);
                                                break;
                                            case WeekDays.Tuesday:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olTuesday);
                                                break;
                                            case WeekDays.Wednesday:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olWednesday);
                                                break;
                                            case WeekDays.Thursday:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olThursday);
                                                break;
                                            case WeekDays.Friday:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olFriday);
                                                break;
                                            case WeekDays.Saturday:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olSaturday);
                                                break;
                                            case WeekDays.Sunday:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olSunday);
                                                break;
                                            case WeekDays.WeekDay:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olWeekDay);
                                                break;
                                            case WeekDays.WeekEndDay:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olWeekendDay);
                                                break;
                                            case WeekDays.Every:
                                                rdoRecurrencePattern.DayOfWeekMask = Convert.ToInt32(DayOfWeekMask.olEveryday);
                                                break;
                                        }
                                    }

                                    // Save loop for the yearly case. It runs only when a yearly
                                    // recurrence object was present.
                                    while (DiskFullContinue)
                                    {
                                        try
                                        {
                                            rdoAppointmentItem.Save();
                                            status = true;
                                            break;
                                        }
                                        catch (Exception exec)
                                        {
                                            if (exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                            {
                                                RaiseOnExportDriveFull();
                                            }
                                            else
                                            {
                                                m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                                                status = false;
                                                break;
                                            }
                                            status = false;
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // The pattern wrapper is released once, after whichever case ran.
                        if (null != rdoRecurrencePattern)
                        {
                            Marshal.ReleaseComObject(rdoRecurrencePattern);
                            rdoRecurrencePattern = null;
                        }
                    }
                    else
                    {
                        // The item is flagged as recurring but has neither a state string nor a
                        // recurrence object, so it is saved with no recurrence applied.
                        while (DiskFullContinue)
                        {
                            try
                            {
                                rdoAppointmentItem.Save();
                                status = true;
                                break;
                            }
                            catch (Exception exec)
                            {
                                if (exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                {
                                    RaiseOnExportDriveFull();
                                }
                                else
                                {
                                    m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                                    status = false;
                                    break;
                                }
                                status = false;
                            }
                        }
                    }
                }
                else
                {
                    // Non-recurring items go straight to the save loop once the properties and
                    // attachments are done.
                    while (DiskFullContinue)
                    {
                        try
                        {
                            rdoAppointmentItem.Save();
                            status = true;
                            break;
                        }
                        catch (Exception exec)
                        {
                            if (exec.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                            {
                                RaiseOnExportDriveFull();
                            }
                            else
                            {
                                m_objLogFile.LogError("RedemptionWriter", str_methodName, exec);
                                status = false;
                                break;
                            }
                            status = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception not caught further in ends here, and the method returns false.
                status = false;
                m_objLogFile.LogError("RedemptionWriter", str_methodName, " Exception :" + err);
                
                
            }
            finally
            {
                // The item wrapper is released whether or not the save succeeded. Its entries stay
                // in the folder only if a save went through.
                if (null != rdoAppointmentItem)
                {
                    Marshal.ReleaseComObject(rdoAppointmentItem);
                    rdoAppointmentItem = null;
                }
                // Releases the caller's folder through the alias. With ReleaseComObject, a wrapper
                // whose count reaches zero becomes unusable, so callers reusing p_RdoFolder depend
                // on holding their own reference.
                if (null != rdoFolderTmp)
                {
                    Marshal.ReleaseComObject(rdoFolderTmp);
                    rdoFolderTmp = null;
                }
            }

            // True only when no outer exception occurred and no save ended with a non-disk-full
            // error.
            return status;
        }




        #endregion

    }
}
