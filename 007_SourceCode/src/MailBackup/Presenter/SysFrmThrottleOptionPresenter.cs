/*
 * Keeps the bandwidth throttling time slots in a DataTable shared with the view's DTO and mirrors
 * each row in the view's grid. AddTimeSlot validates a new slot, asks CheckSlotRange to compare it
 * with the existing rows, and appends it to both the table and the grid when nothing blocks it. On
 * an overlap the user may drop the older slot, which removes the same index from the table and the
 * grid, so the two must stay row-aligned.
 */
using System;
using System.Text;
using MailBackup.View;
using MailBackup.Common;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using SYSLocalLibrary;

namespace MailBackup.Presenter
{
    internal class SysFrmThrottleOptionPresenter
    {
        #region Private Member Constants
        private const string CLASS_NAME = "SysFrmThrottleOptionPresenter";
        #endregion

        #region Private Member Variables
        private Navigator m_ObjNavigator = null;
        private Manager m_ObjManager = null;
        private ViewDTO m_ObjViewDTO = null;
        private SysFrmThrottlingOption m_ObjThrottleOptionView = null;
        /// <summary>
        /// Points at the DTO's own DataTable instead of holding a copy, so rows added or removed
        /// here are visible to whoever reads that DTO.
        /// </summary>
        private DataTable m_DTSummary = null;
        #endregion

        #region Constructors

        internal SysFrmThrottleOptionPresenter(Navigator p_ObjNavigator, Manager p_ObjManager, SysFrmThrottlingOption p_ObjThrottleOptionView, ViewDTO p_objViewDTO)
        {
            this.m_ObjNavigator = p_ObjNavigator;
            this.m_ObjManager = p_ObjManager;
            this.m_ObjThrottleOptionView = p_ObjThrottleOptionView;  
            this.m_ObjViewDTO = p_objViewDTO;
            this.m_DTSummary = p_objViewDTO.m_ObjSysFrmThrottlingDTO.m_DTObjTimeSlot;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Each label, button and grid header is filled by resource key in the current AppLanguage;
        /// an exception stops the remaining assignments and logs its message and stack trace.
        /// </summary>
        internal void InitializeResource()
        {
            try
            {
                ClassResourceManager p_ResourceManager;
                p_ResourceManager = MailBackup.Common.Common.GetResourceManager();
                this.m_ObjThrottleOptionView.LblInternalBWHeaderText = p_ResourceManager.GetString("THROTTLEOPTION_LBL_INTERNALBW_HEADER", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.LblInternalBandwidthText = p_ResourceManager.GetString("THROTTLEOPTION_LBL_INTERNALBW", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.LblTimeSlotSettingText = p_ResourceManager.GetString("THTOTTLEOPTION_LBL_TIMESLOT_SETTING", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.LblFromText = p_ResourceManager.GetString("THROTTLEOPTION_LBL_FROM", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.LblToText = p_ResourceManager.GetString("THROTTLEOPTION_LBL_TO", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.LblThrottlingValText = p_ResourceManager.GetString("THROTTLEOPTION_LBL_THROTTLE_VALUE", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.BtnAddText = p_ResourceManager.GetString("THROTTLEOPTION_BTN_ADD", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.BtnDeleteText = p_ResourceManager.GetString("THROTTLEOPTION_BTN_DELETE", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.BtnOkText = p_ResourceManager.GetString("THROTTLEOPTION_BTN_OK", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.LblUnitText = p_ResourceManager.GetString("THROTTLEOPTION_LBL_UNIT", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.DgvFromHeaderText = p_ResourceManager.GetString("THROTTLEOPTION_DGV_FROMCOL", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.DgvToHeaderText = p_ResourceManager.GetString("THROTTLEOPTION_DGV_TOCOL", AppSettings.AppLanguage);
                this.m_ObjThrottleOptionView.DgvBandwidthHeaderText = p_ResourceManager.GetString("THROTTLEOPTION_DGV_BANDWIDTHCOL", AppSettings.AppLanguage);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "InitializeResource", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "InitializeResource", ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns true only when an overlapping slot is found and the user chooses not to remove
        /// it; otherwise it ends the loop with false, after removing every overlapping slot the
        /// user agreed to drop. It compares full DateTime values, while AddTimeSlot checks only the
        /// time of day.
        /// </summary>
        private Boolean CheckSlotRange(DateTime p_startDate, DateTime p_EndDate, decimal p_ThrottlePerc)
        {
            Boolean exists = false;
            DateTime slotFromTime;
            DateTime slotToTime;

            try
            {

                for (int i = 0; i < m_DTSummary.Rows.Count; i++)
                {
                    DataRow dr = m_DTSummary.Rows[i];
                    // Columns 0 and 1 hold the slot's From and To times, matching the order
                    // AddTimeSlot uses in Rows.Add.
                    slotFromTime = (DateTime)dr.ItemArray[0];
                    slotToTime = (DateTime)dr.ItemArray[1];

                    // A new slot that starts at or after this slot's end does not overlap, e.g.
                    // existing 10:00-12:00 and new 12:00-13:00.
                    if (p_startDate > slotFromTime && p_startDate >= slotToTime)
                    {

                        exists = false;
                    }
                    else if (p_startDate < slotFromTime && p_EndDate <= slotFromTime)
                    {
                        exists = false;
                    }
                    else
                    {
                        string strMessage = MailBackup.Common.Common.m_ResourcesManager.GetString("THROTTLING_OCCUPIED_TIME_SLOT", AppSettings.AppLanguage);
                        DialogResult result = Messages.ShowAlert(AppSettings.ProductTitle, strMessage, Messages.Choice.YESNO, Messages.IconType.QUESTION);

                        if (DialogResult.Yes.Equals(result))
                        {
                            // Removing from the table and the grid by the same index depends on
                            // both holding their rows in the same order.
                            m_DTSummary.Rows.RemoveAt(i);
                            m_ObjThrottleOptionView.dgvSummary.Rows.RemoveAt(i);
                            //the rows after it are checked too
                            i--;
                        }
                        else
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CheckSlotRange", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "CheckSlotRange", ex.StackTrace);
            }
            return exists;
        }

        /// <summary>
        /// Returns false for unset or zero input, for an invalid interval and after a successful
        /// add; it returns true only when the user keeps an overlapping slot and the new one is not
        /// added.
        /// </summary>
        internal Boolean AddTimeSlot(DateTime p_FromTime, DateTime p_ToTime, decimal p_ThrottleVal)
        {
            Boolean exists = false;
            try
            {
                if (p_FromTime != DateTime.MinValue && p_ToTime != DateTime.MinValue && p_ThrottleVal != 0)
                {                    
                    DateTime fromTime = p_FromTime;
                    DateTime toTime = p_ToTime;

                    // Only the time of day is compared, so the date parts are ignored; e.g. 14:00
                    // to 09:00 gives 1 and equal times give 0, and both are rejected.
                    int response = TimeSpan.Compare(fromTime.TimeOfDay, toTime.TimeOfDay);

                    if (response >= 0)
                    {
                        Messages.ShowAlert(AppSettings.ProductTitle, "Please select valid time interval.From date should be less than To date.", Messages.Choice.OK, Messages.IconType.ERROR);
                        return false;
                    }
                    // With an empty table there is nothing to overlap, so the check is skipped and
                    // exists stays false.
                    if (m_DTSummary.Rows.Count != 0)
                    {
                        exists = CheckSlotRange(p_FromTime, p_ToTime, p_ThrottleVal);
                    }
                   
                    if (!exists)
                    {
                        m_DTSummary.Rows.Add(p_FromTime, p_ToTime, p_ThrottleVal);
                        // The grid shows the times as HH:mm:ss text, while the table keeps the
                        // full DateTime values that CheckSlotRange compares.
                        m_ObjThrottleOptionView.AddTimeSlot(p_FromTime.ToString("HH:mm:ss"), p_ToTime.ToString("HH:mm:ss"), p_ThrottleVal.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AddTimeSlot", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AddTimeSlot", ex.StackTrace);
            }
            return exists;
        }

        /// <summary>
        /// Removes only the DataTable row; the grid row at the same index is not touched here, and
        /// CheckSlotRange's index-based removal relies on the two staying aligned.
        /// </summary>
        internal void DeleteTimeSlotFromTable(int p_Index)
        {
            try
            {
                m_DTSummary.Rows.RemoveAt(p_Index);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DeleteTimeSlotFromTable", ex.Message);
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "DeleteTimeSlotFromTable", ex.StackTrace);
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds a start and end time pair; both begin as DateTime.MinValue, the value AddTimeSlot
    /// treats as unset.
    /// </summary>
    public class ThrottleDates
    {
        public DateTime StartDate;
        public DateTime EndDate;
        public ThrottleDates()
        {
            this.StartDate = DateTime.MinValue;
            this.EndDate = DateTime.MinValue;
        }
    }
}
