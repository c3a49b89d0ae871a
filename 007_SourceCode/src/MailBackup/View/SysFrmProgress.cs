using System;
using System.Windows.Forms;
using MailBackup.Common;

namespace MailBackup.View
{
    /// <summary>
    /// Progress cell of a history row: the percentage reached and, for an unfinished backup, a Resume button.
    /// </summary>
    public partial class SysFrmProgress : UserControl
    {
        #region Delegates and Events
        public delegate void BtnResumeClick(int p_RowIndex);
        public event BtnResumeClick OnResumeClick;
        #endregion

        #region Private Member Variables
        private const string CLASS_NAME = "SysFrmProgress";
        private int m_RowIndex = 0;
        #endregion

        #region Constructor
        /// <summary>
        /// Initialize control with the percentage of the backup and its row in the history table.
        /// </summary>
        /// <param name="p_Percentage">Percentage reached.</param>
        /// <param name="p_RowIndex">Row of the history table.</param>
        public SysFrmProgress(int p_Percentage, int p_RowIndex)
        {
            InitializeComponent();
            m_RowIndex = p_RowIndex;
            pbPercentage.Value = Math.Min(p_Percentage, 100);
            lblPercentage.Text = p_Percentage + " %";
            btnResume.Visible = p_Percentage < 100;
        }
        #endregion

        #region Event Handlers
        private void btnResume_Click(object sender, EventArgs e)
        {
            try
            {
                btnResume.Enabled = false;
                if (OnResumeClick != null)
                    OnResumeClick(m_RowIndex);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "btnResume_Click", ex);
            }
        }
        #endregion
    }
}
