/*
 * Preferences screen for the internal bandwidth and the time slots, each with its own throttle
 * value. The constructor creates the presenter with this view; Load applies the theme, shows the
 * stored bandwidth from the ViewDTO and has the presenter set the captions. Add hands the picked
 * times and throttle value to the presenter; this click handler adds no row itself, and rows
 * appear only through AddTimeSlot. Delete removes the same index from the presenter and then from
 * the grid. OK saves the bandwidth into the ViewDTO and returns to the backup options screen, and
 * both numbers are read through ShownValue.
 */
using System;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Presenter;

namespace MailBackup.View
{
    /// <summary>
    /// Preferences screen: internal bandwidth and the time slots with their throttle value.
    /// </summary>
    public partial class SysFrmThrottlingOption : UserControl
    {
        #region Private Member Variables
        private const string CLASS_NAME = "SysFrmThrottlingOption";
        /// <summary>
        /// The navigator and manager are kept only so that OK can navigate back.
        /// </summary>
        private Navigator m_ObjNavigator = null;
        private Manager m_ObjManager = null;
        private ViewDTO m_ObjViewDTO = null;
        private SysFrmThrottleOptionPresenter m_ObjThrottlePresenter = null;
        #endregion

        #region Properties
        /// <summary>
        /// The two section headers get five leading spaces in front of the given text; the other
        /// captions are set unchanged.
        /// </summary>
        internal string LblInternalBWHeaderText { set { lblInternalBWHeader.Text = "     " + value; } }
        internal string LblInternalBandwidthText { set { lblInternalBandwidth.Text = value; } }
        internal string LblTimeSlotSettingText { set { lblTimeSlotSetting.Text = "     " + value; } }
        internal string LblFromText { set { lblFrom.Text = value; } }
        internal string LblToText { set { lblTo.Text = value; } }
        internal string LblThrottlingValText { set { lblThrottlingVal.Text = value; } }
        internal string BtnAddText { set { btnAdd.Text = value; } }
        internal string BtnDeleteText { set { btnDelete.Text = value; } }
        internal string BtnOkText { set { btnOk.Text = value; } }
        internal string LblUnitText { set { lblUnit.Text = value; } }
        /// <summary>
        /// Columns 0 to 2 exist only because InitializeComponent sets three columns, which the
        /// constructor runs first.
        /// </summary>
        internal string DgvFromHeaderText { set { dgvSummary.Columns[0].HeaderText = value; } }
        internal string DgvToHeaderText { set { dgvSummary.Columns[1].HeaderText = value; } }
        internal string DgvBandwidthHeaderText { set { dgvSummary.Columns[2].HeaderText = value; } }
        #endregion

        #region Constructor
        internal SysFrmThrottlingOption(Navigator p_ObjNavigator, ViewDTO p_ObjViewDTO, Manager p_ObjManager)
        {
            InitializeComponent();
            m_ObjNavigator = p_ObjNavigator;
            m_ObjManager = p_ObjManager;
            m_ObjViewDTO = p_ObjViewDTO;
            m_ObjThrottlePresenter = new SysFrmThrottleOptionPresenter(p_ObjNavigator, p_ObjManager, this, p_ObjViewDTO);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Shows a time slot the presenter has accepted.
        /// </summary>
        internal void AddTimeSlot(string p_strFromTime, string p_strToTime, string p_strThrottleVal)
        {
            // Column order is from time, to time and throttle value, matching header setters 0, 1
            // and 2.
            dgvSummary.Rows.Add(p_strFromTime, p_strToTime, p_strThrottleVal);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The number the box shows: Mono leaves a single edit after the value was last set out of Value.
        /// </summary>
        private static decimal ShownValue(NumericUpDown p_nud)
        {
            decimal l_decValue;
            // If the text parses, it is clamped to Minimum..Maximum and written back to Value, so
            // Value matches what is shown; for example, "1500000" gives 1000000 and "-5" gives 0
            // with the default minimum. If the text does not parse, the current Value is returned
            // unchanged.
            if (decimal.TryParse(p_nud.Text, out l_decValue))
                p_nud.Value = Math.Min(Math.Max(l_decValue, p_nud.Minimum), p_nud.Maximum);
            return p_nud.Value;
        }
        #endregion

        #region Event Handlers
        private void SysFrmThrottlingOption_Load(object sender, EventArgs e)
        {
            try
            {
                lblInternalBWHeader.BackgroundImage = lblTimeSlotSetting.BackgroundImage = Constants.StripImage;
                lblInternalBWHeader.ForeColor = lblTimeSlotSetting.ForeColor = Constants.ThemeColor;
                // Setting Value throws if the stored bandwidth is outside 0..1000000; the catch
                // logs it, and InitializeResource is then skipped.
                nudInternalBW.Value = m_ObjViewDTO.m_ObjSysFrmThrottlingDTO.m_decInternalBW;
                m_ObjThrottlePresenter.InitializeResource();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "SysFrmThrottlingOption_Load", ex);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The full DateTime values go to the presenter, even though the pickers show only the
            // time.
            m_ObjThrottlePresenter.AddTimeSlot(dtpFrom.Value, dtpTo.Value, ShownValue(nudThrottleVal));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSummary.SelectedRows.Count > 0)
                {
                    // MultiSelect is off, so at most one row is selected.
                    int l_Index = dgvSummary.SelectedRows[0].Index;
                    // The grid row index is used as the presenter's index, so the two lists must
                    // stay in the same order; the presenter's entry is removed before the grid
                    // row.
                    m_ObjThrottlePresenter.DeleteTimeSlotFromTable(l_Index);
                    dgvSummary.Rows.RemoveAt(l_Index);
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "btnDelete_Click", ex);
            }
        }

        /// <summary>
        /// Keeps the internal bandwidth and goes back to the backup screen.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The clamped bandwidth is saved in the DTO, and Load shows it again the next time
            // this screen opens.
            m_ObjViewDTO.m_ObjSysFrmThrottlingDTO.m_decInternalBW = ShownValue(nudInternalBW);
            m_ObjNavigator.NavigateToView(ViewNames.SysFrmBackupOption, m_ObjManager);
        }
        #endregion
    }
}
