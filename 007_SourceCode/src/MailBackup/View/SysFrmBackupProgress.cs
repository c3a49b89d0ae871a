/*
 * Shows the progress of one backup run in a user control that the presenter drives through events.
 * The constructor builds the presenter and subscribes to its folder, item, folder-done,
 * completion, status and destination-path events. Each handler updates the shared History record
 * in m_ObjViewDTO on the calling thread, then passes the control changes through RunOnUIThread.
 * When the control is attached to a parent for a run with a new start time, ResetProgress rebuilds
 * the display from that record. The Pause button toggles the presenter between paused and running,
 * and completion disables it and may show the grid of renamed files.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Presenter;

namespace MailBackup.View
{
    /// <summary>
    /// Progress screen of a running backup: current folder, counts, rate, status, destination, Pause/Resume and the end state.
    /// </summary>
    public partial class SysFrmBackupProgress : UserControl
    {
        #region Private Member Variables
        private const string CLASS_NAME = "SysFrmBackupProgress";
        /// <summary>
        /// Resource keys of the item grid rows, in the order ResetProgress adds them. OnItemFound
        /// finds a row as (int)DOWNLOAD_TYPE - 1, so for titles and counts to match, EMAIL must
        /// equal 1, CALENDER 2, CONTACT 3 and DOCUMENT 4.
        /// </summary>
        private static readonly string[] COUNT_TITLES = { "COUNT_TITLE_MAIL", "COUNT_TITLE_CALENDAR", "COUNT_TITLE_CONTACT", "COUNT_TITLE_DOCUMENT" };
        private ViewDTO m_ObjViewDTO = null;
        private SysFrmBackupProgressPresenter m_ObjProgressPresenter = null;
        /// <summary>
        /// Start time of the run now on display. It stays MinValue until the first reset, so the
        /// first ParentChanged with a real start time rebuilds the display.
        /// </summary>
        private DateTime m_DtStartTime = DateTime.MinValue;
        /// <summary>
        /// Running percentage kept apart from the progress bar, which takes whole numbers only; it
        /// is capped at 100.
        /// </summary>
        private float m_fPercentage = 0;
        private bool m_bIsPaused = false;
        /// <summary>
        /// The pause caption last given through BtnPauseText, kept so that resuming and resetting
        /// can restore it after the button showed "Resume".
        /// </summary>
        private string m_strPauseText = string.Empty;
        #endregion

        #region Properties
        internal string LblProgressText { set { lblProgress.Text = "     " + value; } }
        internal string LblStatusText { set { lblStatus.Text = value; } }
        internal string DestinationPathHeader { set { lblDestinationPath.Text = value; } }
        internal string LblCurrentFolderNameText { set { lblCurrentFolderName.Text = value; } }
        internal string LblCountsText { set { lblCounts.Text = value; } }
        internal string LblRateText { set { lblRate.Text = value; } }
        internal string LblUnitText { set { lblUnit.Text = value; } }
        internal string DgvColItemName { set { dgvItems.Columns[0].HeaderText = value; } }
        internal string DgvColItemCount { set { dgvItems.Columns[1].HeaderText = value; } }
        internal string BtnPauseText { set { btnPause.Text = m_strPauseText = value; } }
        #endregion

        #region Constructor
        internal SysFrmBackupProgress(Navigator p_ObjNavigator, ViewDTO p_ObjViewDTO, Manager p_ObjManager)
        {
            // The property setters write straight into controls, so InitializeComponent must run
            // before anything sets them.
            InitializeComponent();
            m_ObjViewDTO = p_ObjViewDTO;
            m_ObjProgressPresenter = new SysFrmBackupProgressPresenter(p_ObjNavigator, p_ObjManager, this, p_ObjViewDTO.m_ObjCurrentRecord.EmailCount);
            m_ObjProgressPresenter.OnFolderObjectFound += m_ObjProgressPresenter_OnFolderObjectFound;
            m_ObjProgressPresenter.OnItemFound += m_ObjProgressPresenter_OnItemFound;
            m_ObjProgressPresenter.OnDownloadedFolder += m_ObjProgressPresenter_OnDownloadedFolder;
            m_ObjProgressPresenter.OnDownloadComplete += m_ObjProgressPresenter_OnDownloadComplete;
            m_ObjProgressPresenter.OnDownloadingStatus += m_ObjProgressPresenter_OnDownloadingStatus;
            m_ObjProgressPresenter.OnChangedDestPath += m_ObjProgressPresenter_OnChangedDestPath;
            lblProgress.BackgroundImage = Constants.StripImage;
            lblProgress.ForeColor = Constants.ThemeColor;
            m_ObjProgressPresenter.ReadResources();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs an update of the controls on the UI thread (the presenter's events come from worker threads).
        /// </summary>
        private void RunOnUIThread(MethodInvoker p_Action)
        {
            // Wraps the action so that an exception thrown while it runs on the UI thread is
            // logged there, not left to escape into the message loop.
            MethodInvoker l_Action = delegate
            {
                try
                {
                    p_Action();
                }
                catch (Exception ex)
                {
                    MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RunOnUIThread", ex);
                }
            };
            try
            {
                // From a worker thread the update is queued with BeginInvoke and the worker does
                // not wait for it; on the UI thread it runs at once.
                if (InvokeRequired)
                    BeginInvoke(l_Action);
                else
                    l_Action();
            }
            catch (Exception ex)
            {
                // Catches failures of the dispatch itself, such as BeginInvoke on a control whose
                // window handle does not exist.
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "RunOnUIThread", ex);
            }
        }

        /// <summary>
        /// Starts the display afresh for a backup started at another time (new backup or resumed history row).
        /// </summary>
        private void ResetProgress()
        {
            History l_ObjRecord = m_ObjViewDTO.m_ObjCurrentRecord;
            m_DtStartTime = m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime;
            // A stored percentage above 100 is capped, so a record holding 104 shows as 100 %.
            m_fPercentage = Math.Min(l_ObjRecord.Percentage, 100);
            m_bIsPaused = false;
            pbProgress.Value = (int)m_fPercentage;
            lblPercentage.Text = pbProgress.Value + " %";
            lblCountValue.Text = l_ObjRecord.EmailCount.ToString();
            lblRateValue.Text = "0";
            lblCurrentFolderValue.Text = string.Empty;
            lblDestinationPathValue.Text = l_ObjRecord.DestinationPath;
            dgvItems.Rows.Clear();
            // Counts in the same order as COUNT_TITLES, so each row pairs a title with the stored
            // total of its kind.
            int[] l_Counts = { l_ObjRecord.EmailCount, l_ObjRecord.CalendarCount, l_ObjRecord.ContactCount, l_ObjRecord.DocumentCount };
            for (int l_Index = 0; l_Index < COUNT_TITLES.Length; l_Index++)
                dgvItems.Rows.Add(Common.Common.GetResourceManager().GetString(COUNT_TITLES[l_Index], AppSettings.AppLanguage), l_Counts[l_Index]);
            // Stretches the item grid over the space of the hidden renamed-files grid, undoing the
            // narrowing done on completion.
            dgvItems.Width = dgvChangedFiles.Right - dgvItems.Left;
            dgvChangedFiles.Visible = false;
            // Restores the caption in case the last run ended paused; with m_bIsPaused cleared
            // above, the next click pauses.
            btnPause.Text = m_strPauseText;
            btnPause.Enabled = true;
        }
        #endregion

        #region Event Handlers
        private void SysFrmBackupProgress_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                // Resets only when the control is attached to a parent and the option DTO's start
                // time differs from the one shown. Re-attaching during the same run keeps the
                // current counts and percentage.
                if (Parent != null && m_DtStartTime != m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO.m_DtStartDownloadTime)
                    ResetProgress();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "SysFrmBackupProgress_ParentChanged", ex);
            }
        }

        /// <summary>
        /// Pauses or resumes the backup.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            // Toggled before the call so the presenter gets the new state: the first click passes
            // true to pause, the second passes false to resume.
            m_bIsPaused = !m_bIsPaused;
            m_ObjProgressPresenter.PauseDownloading(m_bIsPaused);
            // "Resume" is a fixed English text, while the pause caption comes from BtnPauseText.
            btnPause.Text = m_bIsPaused ? "Resume" : m_strPauseText;
        }

        private void m_ObjProgressPresenter_OnFolderObjectFound(object p_FolderObj)
        {
            RunOnUIThread(delegate
            {
                lblCurrentFolderValue.Text = (string)p_FolderObj;
                lblDestinationPathValue.Text = m_ObjViewDTO.m_ObjCurrentRecord.DestinationPath;
            });
        }

        /// <summary>
        /// Counts an exported item (the entry carries the running total of its kind, including a resumed backup's earlier items).
        /// </summary>
        private void m_ObjProgressPresenter_OnItemFound(object p_ItemObj)
        {
            EntryFound l_ObjEntry = (EntryFound)p_ItemObj;
            History l_ObjRecord = m_ObjViewDTO.m_ObjCurrentRecord;
            // The record's counts change on the calling thread, before the UI update is queued, so
            // the record holds the totals even while the display lags. A type outside the four
            // cases changes no count.
            switch (l_ObjEntry.m_enmDownloadType)
            {
                case DOWNLOAD_TYPE.EMAIL: l_ObjRecord.EmailCount = l_ObjEntry.m_iEntryCnt; break;
                case DOWNLOAD_TYPE.CALENDER: l_ObjRecord.CalendarCount = l_ObjEntry.m_iEntryCnt; break;
                case DOWNLOAD_TYPE.CONTACT: l_ObjRecord.ContactCount = l_ObjEntry.m_iEntryCnt; break;
                case DOWNLOAD_TYPE.DOCUMENT: l_ObjRecord.DocumentCount = l_ObjEntry.m_iEntryCnt; break;
            }
            RunOnUIThread(delegate
            {
                dgvItems.Rows[(int)l_ObjEntry.m_enmDownloadType - 1].Cells[1].Value = l_ObjEntry.m_iEntryCnt;
                // Only the email total drives the headline count and the rate, which the presenter
                // works out from m_DtStartTime and that total.
                if (l_ObjEntry.m_enmDownloadType == DOWNLOAD_TYPE.EMAIL)
                {
                    lblCountValue.Text = l_ObjEntry.m_iEntryCnt.ToString();
                    lblRateValue.Text = m_ObjProgressPresenter.CalculateRate(m_DtStartTime, l_ObjEntry.m_iEntryCnt);
                }
            });
        }

        /// <summary>
        /// A folder is done: adds its share to the percentage.
        /// </summary>
        private void m_ObjProgressPresenter_OnDownloadedFolder()
        {
            // Each finished folder adds the record's IncrementVal, capped at 100: at 98 with an
            // increment of 5 the result is 100, not 103. The record stores this value cut to a
            // whole number.
            m_fPercentage = Math.Min(m_fPercentage + m_ObjViewDTO.m_ObjCurrentRecord.IncrementVal, 100);
            m_ObjViewDTO.m_ObjCurrentRecord.Percentage = (int)m_fPercentage;
            RunOnUIThread(delegate
            {
                // The delegate reads m_fPercentage when it runs, so a queued update shows the
                // latest value.
                pbProgress.Value = (int)m_fPercentage;
                lblPercentage.Text = pbProgress.Value + " %";
            });
        }

        /// <summary>
        /// The backup is complete: shows 100 % and the files that had to be renamed.
        /// </summary>
        private void m_ObjProgressPresenter_OnDownloadComplete(DataTable p_objDataTable)
        {
            // Set on the calling thread so the record reads 100 even before the display catches
            // up.
            m_ObjViewDTO.m_ObjCurrentRecord.Percentage = 100;
            RunOnUIThread(delegate
            {
                pbProgress.Value = 100;
                lblPercentage.Text = "100 %";
                lblStatus.Text = "Completed";
                btnPause.Enabled = false;
                // The renamed-files grid appears only when the table has rows. The item grid then
                // narrows to end 10 pixels left of it.
                if (p_objDataTable.Rows.Count > 0)
                {
                    dgvChangedFiles.DataSource = p_objDataTable;
                    dgvItems.Width = dgvChangedFiles.Left - dgvItems.Left - 10;
                    dgvChangedFiles.Visible = true;
                }
            });
        }

        private void m_ObjProgressPresenter_OnDownloadingStatus(string p_status)
        {
            RunOnUIThread(delegate { lblStatus.Text = p_status; });
        }

        private void m_ObjProgressPresenter_OnChangedDestPath(string p_strChangedDestPath)
        {
            RunOnUIThread(delegate { lblDestinationPathValue.Text = p_strChangedDestPath; });
        }
        #endregion
    }
}
