/*
 * Backup options screen that turns the state of its controls into a backup request. The
 * constructor builds the presenter with this view, has it load the caption text, then syncs which
 * controls are enabled. LoadFolderList builds the folder tree and also keeps every node in a flat
 * list, which btnStart_Click walks to collect the selected folders. btnStart_Click writes all
 * choices into the shared ViewDTO and asks the presenter to validate them. On success it fills the
 * current history record, raises OnUpdatePerc with the presenter's increment, then calls the
 * presenter to show the progress view and store the folder IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using MailBackup.Common;
using MailBackup.Presenter;
using TORTEZA.DalvoNix;

namespace MailBackup.View
{
    /// <summary>
    /// Backup options screen: categories, format, destination, delete after download, folder and date filters, Start.
    /// </summary>
    public partial class SysFrmBackupOption : UserControl
    {
        #region Delegates and Events
        /// <summary>
        /// Raised at most once per successful Start click, with the value from CalculatePercentage,
        /// and only when something has subscribed.
        /// </summary>
        internal delegate void UpdatePerc(float p_PercVal);
        internal event UpdatePerc OnUpdatePerc;
        #endregion

        #region Private Member Variables
        private const string CLASS_NAME = "SysFrmBackupOption";
        private ViewDTO m_ObjViewDTO = null;
        private SysFrmBackupOptionPresenter m_ObjBackupOptionPresenter = null;
        /// <summary>
        /// Holds every folder node at any depth, in name order, so btnStart_Click can visit all
        /// folders without walking the tree; each LoadFolderList call rebuilds it.
        /// </summary>
        private List<TreeNode> m_LstFolderNodes = new List<TreeNode>();
        #endregion

        #region Properties
        /// <summary>
        /// These properties can only be written and only set control captions; nothing in this
        /// class reads them back.
        /// </summary>
        internal string BtnApplyFilterText { set { chkApplyFilter.Text = value; } }
        internal string BtnBrowseText { set { btnBrowse.Text = value; } }
        internal string BtnMailsText { set { chkMails.Text = value; } }
        internal string BtnCalendarsText { set { chkCalendars.Text = value; } }
        internal string BtnContactsText { set { chkContacts.Text = value; } }
        internal string BtnDocumentText { set { chkDocument.Text = value; } }
        internal string BtnDeleteAfterDownloadText { set { chkDeleteAfterDownload.Text = value; } }
        internal string BtnEMLText { set { rbEML.Text = value; } }
        internal string BtnMSGText { set { rbMSG.Text = value; } }
        internal string BtnPstText { set { rbPST.Text = value; } }
        internal string BtnMboxText { set { rbMBOX.Text = value; } }
        internal string BtnPSTText2 { set { rbPST2.Text = value; } }
        internal string BtnStartText { set { btnStart.Text = value; } }
        internal string BtnTimeIntervalText { set { chkTimeInterval.Text = value; } }
        internal string BtnDateFiltersText { set { lblDateFilters.Text = value; } }
        internal string LblFromText { set { lblFrom.Text = value; } }
        internal string LblToText { set { lblTo.Text = value; } }
        internal string LblSelectDestinationText { set { lblSelectDestination.Text = value; } }
        internal string LblSlectCategoryText { set { lblSelectCategory.Text = value; } }
        internal string LblNoteSelectCategoryText { set { lblNoteSelectCategory.Text = value; } }
        internal string LblSelectFormatText { set { lblSelectFormat.Text = value; } }
        internal string LblSelectFoldersText { set { lblSelectFolders.Text = value; } }
        internal string TabItemOptionsText { set { tabOptions.Text = value; } }
        internal string TabItemFilterText { set { tabFilter.Text = value; } }
        #endregion

        #region Constructor
        internal SysFrmBackupOption(Navigator p_ObjNavigator, ViewDTO p_ObjViewDTO, Manager p_ObjManager)
        {
            InitializeComponent();
            m_ObjViewDTO = p_ObjViewDTO;
            m_ObjBackupOptionPresenter = new SysFrmBackupOptionPresenter(this, p_ObjNavigator, p_ObjViewDTO, p_ObjManager);
            m_ObjBackupOptionPresenter.InitilizeStringResources();
            // CheckedChanged fires only when a box changes, so the handler is called once here to
            // make the enabled states match the starting check states.
            chkFilter_CheckedChanged(this, EventArgs.Empty);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Shows the mailbox folders (FolderID -> Folder) as a tree, all ticked.
        /// </summary>
        internal void LoadFolderList(Hashtable p_HTFolderList)
        {
            try
            {
                // Redraw stays suspended during the bulk insert; the finally block resumes it even
                // if building fails.
                tvFolders.BeginUpdate();
                tvFolders.Nodes.Clear();
                // Cleared so that a repeat load does not leave old nodes that Start would still
                // collect.
                m_LstFolderNodes.Clear();
                List<Folder> l_LstFolders = new List<Folder>();
                foreach (Folder l_ObjFolder in p_HTFolderList.Values)
                    l_LstFolders.Add(l_ObjFolder);
                // Nodes are added in list order, so this sort orders siblings by name, ignoring
                // case; for example "inbox", "Archive" and "drafts" show as Archive, drafts,
                // inbox.
                l_LstFolders.Sort((a, b) => string.Compare(a.m_strFolderName, b.m_strFolderName, StringComparison.OrdinalIgnoreCase));
                Dictionary<string, TreeNode> l_DicNodes = new Dictionary<string, TreeNode>();
                foreach (Folder l_ObjFolder in l_LstFolders)
                {
                    TreeNode l_Node = new TreeNode(l_ObjFolder.m_strFolderName);
                    l_Node.Tag = l_ObjFolder;
                    l_Node.Checked = true;
                    // Keyed by folder ID so that parents can be found in the second pass; if an ID
                    // repeats, the later folder replaces the earlier one as the parent that
                    // children attach to.
                    l_DicNodes[l_ObjFolder.m_objFolderID.m_strFolderID] = l_Node;
                    m_LstFolderNodes.Add(l_Node);
                }
                // A second pass is needed because a child can sort before its parent (child
                // "Alpha", parent "Zeta"), so every node must exist before any node is linked.
                foreach (TreeNode l_Node in m_LstFolderNodes)
                {
                    TreeNode l_ParentNode;
                    string l_strParentID = ((Folder)l_Node.Tag).m_parentFolderID;
                    // A folder with no parent ID, or whose parent is not in the table, becomes a
                    // root node.
                    if (l_strParentID != null && l_DicNodes.TryGetValue(l_strParentID, out l_ParentNode))
                        l_ParentNode.Nodes.Add(l_Node);
                    else
                        tvFolders.Nodes.Add(l_Node);
                }
                tvFolders.ExpandAll();
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller gets no signal and the tree
                // may be partly filled.
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "LoadFolderList", ex);
            }
            finally
            {
                tvFolders.EndUpdate();
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The folder tree and the dates apply only with the filter on.
        /// </summary>
        private void chkFilter_CheckedChanged(object sender, EventArgs e)
        {
            // The folder tree and the time-interval box follow the filter box; the date pickers
            // also need the time box, so with the filter on and the time box off the tree is
            // enabled but the dates are not.
            tvFolders.Enabled = chkTimeInterval.Enabled = chkApplyFilter.Checked;
            dtpFrom.Enabled = dtpTo.Enabled = chkApplyFilter.Checked && chkTimeInterval.Checked;
        }

        /// <summary>
        /// Ticks or clears the sub folders with their parent.
        /// </summary>
        private void tvFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked on each child raises AfterCheck for that child as well, so the
            // change reaches every level below the node clicked.
            foreach (TreeNode l_Node in e.Node.Nodes)
                l_Node.Checked = e.Node.Checked;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog l_ObjDialog = new FolderBrowserDialog())
                {
                    l_ObjDialog.SelectedPath = txtDestination.Text;
                    // Only OK replaces the path; Cancel leaves the existing text.
                    if (l_ObjDialog.ShowDialog(this) == DialogResult.OK)
                        txtDestination.Text = l_ObjDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "btnBrowse_Click", ex);
            }
        }

        /// <summary>
        /// Fills the DTO from the screen, validates it and starts the backup.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            string l_strMessage;
            bool l_bIsOptionError = false;
            try
            {
                // The values are written into the shared DTO object before validation, so they
                // stay there even when validation fails.
                ViewDTO.SysFrmBackupOptionDTO l_ObjOption = m_ObjViewDTO.m_ObjSysFrmBackupOptionDTO;
                l_ObjOption.m_bisEmailSelect = chkMails.Checked;
                l_ObjOption.m_bisCalendarSelect = chkCalendars.Checked;
                l_ObjOption.m_bisContactSelect = chkContacts.Checked;
                l_ObjOption.m_bisDocSelect = chkDocument.Checked;
                l_ObjOption.m_bisRBEML = rbEML.Checked;
                l_ObjOption.m_bisRBMSG = rbMSG.Checked;
                l_ObjOption.m_bisRBPST = rbPST.Checked;
                l_ObjOption.m_bisRBMBOX = rbMBOX.Checked;
                l_ObjOption.m_bisRBASPOSE = rbPST2.Checked;
                l_ObjOption.m_bIsDeleteAfterDownload = chkDeleteAfterDownload.Checked;
                l_ObjOption.m_bIsApplyFilter = chkApplyFilter.Checked;
                l_ObjOption.m_bIsTimeIntervals = chkTimeInterval.Checked;
                // .Date drops the time of day, so both bounds are whole days.
                l_ObjOption.m_DtFromDate = dtpFrom.Value.Date;
                l_ObjOption.m_DtToDate = dtpTo.Value.Date;
                l_ObjOption.m_strDestPath = txtDestination.Text.Trim();
                // A new list on each click, so folders from an earlier click are not carried over.
                l_ObjOption.m_LstSelectedFolders = new List<Folder>();
                foreach (TreeNode l_Node in m_LstFolderNodes)
                {
                    // With the filter off, every folder is taken whatever its tick; with it on,
                    // only ticked ones are. Either way the order is name order from
                    // m_LstFolderNodes.
                    if (l_Node.Checked || !chkApplyFilter.Checked)
                        l_ObjOption.m_LstSelectedFolders.Add((Folder)l_Node.Tag);
                }

                if (!m_ObjBackupOptionPresenter.ValidateAllFields(out l_strMessage, ref l_bIsOptionError))
                {
                    // The flag chosen by validation picks the tab holding the bad input: true
                    // shows the options tab, otherwise the filter tab.
                    tabMain.SelectedTab = l_bIsOptionError ? tabOptions : tabFilter;
                    Messages.ShowAlert(AppSettings.ProductTitle, l_strMessage, Messages.Choice.OK, Messages.IconType.WARNING);
                    return;
                }

                History l_ObjRecord = m_ObjViewDTO.m_ObjCurrentRecord;
                l_ObjRecord.UserName = m_ObjViewDTO.m_ObjSysFrmLoginInfoDTO.m_strUserName;
                l_ObjRecord.DestinationPath = l_ObjOption.m_strDestPath;
                // Stores the position of the checked button in this array: EML 0, MSG 1, PST 2,
                // MBOX 3, rbPST2 4, or -1 if none is checked. Reordering the array changes the
                // stored values.
                l_ObjRecord.ExportType = Array.FindIndex(new RadioButton[] { rbEML, rbMSG, rbPST, rbMBOX, rbPST2 }, l_Rb => l_Rb.Checked);
                l_ObjRecord.IsEmailSelect = l_ObjOption.m_bisEmailSelect;
                l_ObjRecord.IsCalendarSelect = l_ObjOption.m_bisCalendarSelect;
                l_ObjRecord.IsContactSelect = l_ObjOption.m_bisContactSelect;
                l_ObjRecord.IsDocumentSelect = l_ObjOption.m_bisDocSelect;
                l_ObjRecord.IsDeleteAfterDownload = l_ObjOption.m_bIsDeleteAfterDownload;
                // The chained assignment resets all four counters and the percentage to zero for
                // the new run.
                l_ObjRecord.EmailCount = l_ObjRecord.CalendarCount = l_ObjRecord.ContactCount = l_ObjRecord.DocumentCount = l_ObjRecord.Percentage = 0;
                Constants.IsLogOut = false;

                // The increment is computed and raised before the progress view loads, and the
                // folder IDs are inserted only after that.
                float l_fIncrementVal = m_ObjBackupOptionPresenter.CalculatePercentage();
                if (OnUpdatePerc != null)
                    OnUpdatePerc(l_fIncrementVal);
                m_ObjBackupOptionPresenter.LoadBackupProgressView();
                m_ObjBackupOptionPresenter.InsertFolderIdInDataBase();
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "btnStart_Click", ex);
                // Besides logging the error, the user sees its message as an error alert.
                Messages.ShowAlert(AppSettings.ProductTitle, ex.Message, Messages.Choice.OK, Messages.IconType.ERROR);
            }
        }
        #endregion
    }
}
