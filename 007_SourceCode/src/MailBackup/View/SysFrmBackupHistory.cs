/*
 * Shows a backup history table for the current product, one row per History entry from a shared
 * ViewDTO. The Load handler applies theme colours, asks the presenter to set up texts, and then
 * either adds the first history row or shows a SysNoHistory placeholder. Each click on the "past
 * info" label adds one more row through AddRowToGridView until every entry is shown or five data
 * rows exist. Each row's progress control raises a resume event carrying its table row number. The
 * handler reads that row's date-time cell and passes it to the presenter to find the saved backup
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MailBackup.Presenter;
using MailBackup.Common;

namespace MailBackup.View
{
    public class SysFrmBackupHistory : UserControl
    {
        /// <summary>
        /// Class name passed to the exception logger so logged errors show where they came from.
        /// </summary>
        private const string CLASS_NAME = "SysFrmBackupHistory";
        SysFrmBackupHistoryPresenter m_SysFrmBackupHistoryPresenter = null;
        /// <summary>
        /// Holds the history list that every row reads from by index; set only by the
        /// three-argument constructor.
        /// </summary>
        ViewDTO m_ViewDTO = null;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.PanelEx pnlMainBackupHistory;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ExplorerBar explorerBar1;
        private System.Windows.Forms.TableLayoutPanel tlpMainBkpHistory;
        private System.Windows.Forms.Panel pnlHistoryBody;
        private System.Windows.Forms.TableLayoutPanel tableHistory;
        private DevComponents.DotNetBar.LabelX lblPastInfo;
        private DevComponents.DotNetBar.LabelX lblDateTime;
        private DevComponents.DotNetBar.LabelX lblDestination;
        private DevComponents.DotNetBar.LabelX lblStatus;
        private DevComponents.DotNetBar.LabelX lblCount;
        internal DevComponents.DotNetBar.LabelX lblRecentHistory;

        internal string Lbl_HeaderText
        {
            // Indents the header text with leading spaces so it sits inside the strip background
            // image.
            set { lblRecentHistory.Text = "     " + value; }
        }

        internal string DestinationPath
        {
            set { lblDestination.Text = value; }
        }

        internal string StatusHeaderText
        {
            set { lblStatus.Text = value; }
        }

        internal string DateTimeHeaderText
        {
            set { lblDateTime.Text = value; }
        }

        internal string CountHeaderText
        {
            set { lblCount.Text = value; }
        }

        internal string LblViewPastInfo
        {
            set { lblPastInfo.Text = value; }
        }

        public SysFrmBackupHistory()
        {
            InitializeComponent();
            // m_ViewDTO stays null here, and the Load handler reads m_ViewDTO.m_HistoryDto.
            m_SysFrmBackupHistoryPresenter = new SysFrmBackupHistoryPresenter(null, null, null, this);
        }

        internal SysFrmBackupHistory(Navigator p_Navigator, ViewDTO p_ViewDTO, Manager p_Manager)
        {
            InitializeComponent();
            m_ViewDTO = p_ViewDTO;
            m_SysFrmBackupHistoryPresenter = new SysFrmBackupHistoryPresenter(p_Navigator, p_Manager, m_ViewDTO, this);
        }

        private void SysFrmBackupHistory_Load(object sender, EventArgs e)
        {
            List<History> lsthistory = m_ViewDTO.m_HistoryDto;
            this.lblRecentHistory.BackgroundImage = Common.Constants.StripImage;
            this.lblPastInfo.ForeColor = Common.Constants.ThemeColor;
            this.lblRecentHistory.ForeColor = Common.Constants.ThemeColor;
            this.lblStatus.ForeColor = Common.Constants.ThemeColor;
            this.lblDestination.ForeColor = Common.Constants.ThemeColor;
            this.lblDateTime.ForeColor = Common.Constants.ThemeColor;
            this.lblCount.ForeColor = Common.Constants.ThemeColor;
            // Runs after the colours are set and before any rows are built, so header texts are in
            // place first.
            m_SysFrmBackupHistoryPresenter.InitializeResource();
            if (m_ViewDTO.m_HistoryDto != null && m_ViewDTO.m_HistoryDto.Count > 0)
            {
                lblPastInfo.Visible = true;
                tableHistory.Visible = true;
                // Resets the table to about its header height; each AddRowToGridView call then
                // adds 76 pixels per data row.
                tableHistory.Height = 44;
                AddRowToGridView();
                // The header takes one row style, so RowStyles.Count - 1 is the number of data
                // rows shown; with one history entry this is 1 == 2 - 1, and the link is hidden.
                if (m_ViewDTO.m_HistoryDto.Count == tableHistory.RowStyles.Count - 1)
                {
                    lblPastInfo.Visible = false;
                }
            }
            else
            {
                SysNoHistory objNoHistory = new SysNoHistory();
                objNoHistory.Width = this.Width;
                objNoHistory.lblNoHistory.Text = Common.Common.NO_HISTORY_AVAILABLE;
                if (Common.Constants.ProductName == Common.Product.HotMailBackup)
                {
                    objNoHistory.ImgHistory.BackgroundImage = Properties.Resources.No_HistoryHotMail;
                }
                else if (Common.Constants.ProductName == Common.Product.YahooBackup)
                {
                    objNoHistory.ImgHistory.BackgroundImage = Properties.Resources.No_HistoryYahoo;
                }
                pnlHistoryBody.Visible = true;
                pnlHistoryBody.Controls.Add(objNoHistory);
            }
        }

        /// <summary>
        /// Event to view past backup history
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblPastInfo_Click(object sender, EventArgs e)
        {
            try
            {
                AddRowToGridView();
                // Stops at five data rows: header plus five rows gives 6 > 5. It also stops early
                // once every history entry is shown, e.g. three entries after two clicks gives 3
                // == 4 - 1.
                if (tableHistory.RowStyles.Count > 5 || m_ViewDTO.m_HistoryDto.Count == tableHistory.RowStyles.Count - 1)
                {
                    lblPastInfo.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "lblPastInfo_Click", ex);
            }
        }

        /// <summary>
        /// Method to add new row to grid view
        /// </summary>
        private void AddRowToGridView()
        {
            try
            {
                // The next history index equals the number of data rows already shown, because row
                // style 0 is the header. On the third call RowStyles.Count is 3, so history[2]
                // goes into table row 3.
                int inRowIndex = tableHistory.RowStyles.Count - 1;
                // Starts at 1 so the header row keeps its height. Existing data rows drop to 74
                // while the new row gets 76.
                for (int inIndex = 1; inIndex < tableHistory.RowStyles.Count; inIndex++)
                {
                    tableHistory.RowStyles[inIndex].Height = 74;
                }
                tableHistory.Height += 76;
                // Moves the "past info" link down by the same 76 pixels the table grew, keeping it
                // just below the last row.
                lblPastInfo.SetBounds(lblPastInfo.Location.X, lblPastInfo.Location.Y + 76, lblPastInfo.Width, lblPastInfo.Height);
                tableHistory.RowStyles.Add(new RowStyle(SizeType.Absolute, 76));
                Label lblBkpLoc = new Label();
                lblBkpLoc.Margin = new Padding(0);
                lblBkpLoc.Dock = DockStyle.Fill;
                lblBkpLoc.TextAlign = ContentAlignment.MiddleCenter;
                lblBkpLoc.Text = m_ViewDTO.m_HistoryDto[inRowIndex].DestinationPath;
                Label lblBkpDateTime = new Label();
                lblBkpDateTime.Margin = new Padding(0);
                lblBkpDateTime.Dock = DockStyle.Fill;
                lblBkpDateTime.TextAlign = ContentAlignment.MiddleCenter;
                // This text is parsed back into a DateTime by the resume handler, so changing the
                // format affects that lookup.
                lblBkpDateTime.Text = m_ViewDTO.m_HistoryDto[inRowIndex].DateTime.ToString("dd MMMM, yyyy HH:mm:ss.FFF");
                Panel pnlPocess = new Panel();
                pnlPocess.Margin = new Padding(0);
                pnlPocess.Dock = DockStyle.Fill;
                // The second argument is the table row this entry lands in, which comes back as
                // p_RowIndex in the resume handler.
                SysFrmProgress objFrmProgress = new SysFrmProgress(m_ViewDTO.m_HistoryDto[inRowIndex].Percentage, (inRowIndex + 1));
                objFrmProgress.OnResumeClick += new SysFrmProgress.BtnResumeClick(f_ObjFrmProgress_OnResumeClick);
                objFrmProgress.Dock = DockStyle.Fill;
                pnlPocess.Controls.Add(objFrmProgress);
                Panel pnlCounts = new Panel();
                pnlCounts.Margin = new Padding(0);
                pnlCounts.Dock = DockStyle.Fill;
                // Products not named in either branch get an empty counts cell.
                if (Common.Constants.ProductName.Equals(Common.Product.MailBackupX) || Common.Constants.ProductName == Common.Product.SingleUserGoogleApps)
                {
                    SysFrmCount objFrmCount = new SysFrmCount(m_ViewDTO.m_HistoryDto[inRowIndex].EmailCount,
                        m_ViewDTO.m_HistoryDto[inRowIndex].CalendarCount, m_ViewDTO.m_HistoryDto[inRowIndex].ContactCount, m_ViewDTO.m_HistoryDto[inRowIndex].DocumentCount);
                    objFrmCount.Dock = DockStyle.Fill;
                    pnlCounts.Controls.Add(objFrmCount);
                }
                else if ((Common.Constants.ProductName == Common.Product.YahooBackup) || Common.Constants.ProductName == Common.Product.HotMailBackup)
                {

                    // These products only report an email count, so the other three counts are
                    // passed as zero.
                    SysFrmCount objFrmCount = new SysFrmCount(m_ViewDTO.m_HistoryDto[inRowIndex].EmailCount, 0, 0, 0);
                    objFrmCount.Dock = DockStyle.Fill;
                    pnlCounts.Controls.Add(objFrmCount);
                }
                // Row inRowIndex + 1 is used because row 0 holds the column headers.
                tableHistory.Controls.Add(lblBkpLoc, 0, inRowIndex + 1);
                tableHistory.Controls.Add(lblBkpDateTime, 1, inRowIndex + 1);
                tableHistory.Controls.Add(pnlPocess, 2, inRowIndex + 1);
                tableHistory.Controls.Add(pnlCounts, 3, inRowIndex + 1);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "AddRowToGridView", ex);
            }
        }

        private void f_ObjFrmProgress_OnResumeClick(int p_RowIndex)
        {
            String bkpDateTime = String.Empty;
            try
            {
                Constants.IsPause = false;
                Constants.IsLogOut = false;
                // Column 1 is the date-time label placed by AddRowToGridView at this row number.
                Control ctrlSelected = tableHistory.GetControlFromPosition(1, p_RowIndex);
                // Set before the Label check, so it remains true whether or not a date-time cell
                // is found.
                Constants.IsExporting = true;
                if (ctrlSelected is Label)
                {
                    // Re-formats the displayed date into a second-precision string for the
                    // presenter. Fractional seconds shown in the cell are dropped.
                    bkpDateTime = Convert.ToDateTime(ctrlSelected.Text).ToString("yyyy-MM-dd HH:mm:ss");
                    m_SysFrmBackupHistoryPresenter.GetSerializePath(bkpDateTime);
                }
            }
            catch (Exception ex1)
            {
                MessageConst.m_ExceptionLogger.LogError(CLASS_NAME, "f_ObjFrmProgress_OnResumeClick", ex1);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tableHistory starts hidden with one 46-pixel header row that
        /// AddRowToGridView treats as row 0. lblPastInfo also starts hidden. pnlHistoryBody scrolls
        /// as the table grows. The Load handler is wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.pnlMainBackupHistory = new DevComponents.DotNetBar.PanelEx();
            this.tlpMainBkpHistory = new System.Windows.Forms.TableLayoutPanel();
            this.lblRecentHistory = new DevComponents.DotNetBar.LabelX();
            this.pnlHistoryBody = new System.Windows.Forms.Panel();
            this.lblPastInfo = new DevComponents.DotNetBar.LabelX();
            this.tableHistory = new System.Windows.Forms.TableLayoutPanel();
            this.lblCount = new DevComponents.DotNetBar.LabelX();
            this.lblDateTime = new DevComponents.DotNetBar.LabelX();
            this.lblDestination = new DevComponents.DotNetBar.LabelX();
            this.lblStatus = new DevComponents.DotNetBar.LabelX();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
            this.pnlMainBackupHistory.SuspendLayout();
            this.tlpMainBkpHistory.SuspendLayout();
            this.pnlHistoryBody.SuspendLayout();
            this.tableHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "labelItem1";
            // 
            // pnlMainBackupHistory
            // 
            this.pnlMainBackupHistory.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMainBackupHistory.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMainBackupHistory.Controls.Add(this.tlpMainBkpHistory);
            this.pnlMainBackupHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainBackupHistory.Location = new System.Drawing.Point(0, 0);
            this.pnlMainBackupHistory.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMainBackupHistory.Name = "pnlMainBackupHistory";
            this.pnlMainBackupHistory.Size = new System.Drawing.Size(790, 564);
            this.pnlMainBackupHistory.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMainBackupHistory.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMainBackupHistory.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMainBackupHistory.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMainBackupHistory.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMainBackupHistory.Style.GradientAngle = 90;
            this.pnlMainBackupHistory.TabIndex = 0;
            this.pnlMainBackupHistory.Text = "panelEx1";
            // 
            // tlpMainBkpHistory
            // 
            this.tlpMainBkpHistory.BackColor = System.Drawing.Color.White;
            this.tlpMainBkpHistory.ColumnCount = 1;
            this.tlpMainBkpHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMainBkpHistory.Controls.Add(this.lblRecentHistory, 0, 0);
            this.tlpMainBkpHistory.Controls.Add(this.pnlHistoryBody, 0, 1);
            this.tlpMainBkpHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMainBkpHistory.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpMainBkpHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.tlpMainBkpHistory.Location = new System.Drawing.Point(0, 0);
            this.tlpMainBkpHistory.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMainBkpHistory.Name = "tlpMainBkpHistory";
            this.tlpMainBkpHistory.RowCount = 2;
            this.tlpMainBkpHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.673759F));
            this.tlpMainBkpHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 94.32624F));
            this.tlpMainBkpHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMainBkpHistory.Size = new System.Drawing.Size(790, 564);
            this.tlpMainBkpHistory.TabIndex = 0;
            // 
            // lblRecentHistory
            // 
            this.lblRecentHistory.BackColor = System.Drawing.Color.White;
            this.lblRecentHistory.BackgroundImage = global::MailBackup.Properties.Resources.Strip_3;
            this.lblRecentHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblRecentHistory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRecentHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRecentHistory.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecentHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.lblRecentHistory.Location = new System.Drawing.Point(0, 0);
            this.lblRecentHistory.Margin = new System.Windows.Forms.Padding(0);
            this.lblRecentHistory.Name = "lblRecentHistory";
            this.lblRecentHistory.Size = new System.Drawing.Size(790, 32);
            this.lblRecentHistory.TabIndex = 0;
            this.lblRecentHistory.Text = "    Recent History";
            // 
            // pnlHistoryBody
            // 
            this.pnlHistoryBody.AutoScroll = true;
            this.pnlHistoryBody.AutoScrollMargin = new System.Drawing.Size(0, 5);
            this.pnlHistoryBody.Controls.Add(this.lblPastInfo);
            this.pnlHistoryBody.Controls.Add(this.tableHistory);
            this.pnlHistoryBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHistoryBody.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlHistoryBody.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.pnlHistoryBody.Location = new System.Drawing.Point(0, 42);
            this.pnlHistoryBody.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlHistoryBody.Name = "pnlHistoryBody";
            this.pnlHistoryBody.Size = new System.Drawing.Size(790, 522);
            this.pnlHistoryBody.TabIndex = 1;
            // 
            // lblPastInfo
            // 
            this.lblPastInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPastInfo.AutoSize = true;
            this.lblPastInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPastInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.lblPastInfo.Location = new System.Drawing.Point(691, 55);
            this.lblPastInfo.Name = "lblPastInfo";
            this.lblPastInfo.Size = new System.Drawing.Size(96, 22);
            this.lblPastInfo.TabIndex = 0;
            this.lblPastInfo.Text = "View Past Info";
            this.lblPastInfo.Visible = false;
            this.lblPastInfo.Click += new System.EventHandler(this.lblPastInfo_Click);
            // 
            // tableHistory
            // 
            this.tableHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableHistory.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableHistory.ColumnCount = 4;
            this.tableHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableHistory.Controls.Add(this.lblCount, 3, 0);
            this.tableHistory.Controls.Add(this.lblDateTime, 1, 0);
            this.tableHistory.Controls.Add(this.lblDestination, 0, 0);
            this.tableHistory.Controls.Add(this.lblStatus, 2, 0);
            this.tableHistory.Location = new System.Drawing.Point(0, 0);
            this.tableHistory.Margin = new System.Windows.Forms.Padding(0);
            this.tableHistory.Name = "tableHistory";
            this.tableHistory.RowCount = 1;
            this.tableHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableHistory.Size = new System.Drawing.Size(790, 40);
            this.tableHistory.TabIndex = 1;
            this.tableHistory.Visible = false;
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.lblCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.lblCount.Location = new System.Drawing.Point(474, 1);
            this.lblCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(315, 46);
            this.lblCount.TabIndex = 7;
            this.lblCount.Text = "Counts";
            this.lblCount.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblDateTime
            // 
            this.lblDateTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.lblDateTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDateTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.lblDateTime.ImageTextSpacing = 0;
            this.lblDateTime.Location = new System.Drawing.Point(198, 1);
            this.lblDateTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(117, 46);
            this.lblDateTime.TabIndex = 1;
            this.lblDateTime.Text = "DateTime";
            this.lblDateTime.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblDestination
            // 
            this.lblDestination.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.lblDestination.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDestination.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.lblDestination.Location = new System.Drawing.Point(1, 1);
            this.lblDestination.Margin = new System.Windows.Forms.Padding(0);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(196, 46);
            this.lblDestination.TabIndex = 2;
            this.lblDestination.Text = "Destination";
            this.lblDestination.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.lblStatus.Location = new System.Drawing.Point(316, 1);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(157, 46);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1});
            this.bar1.Location = new System.Drawing.Point(13, 12);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(774, 19);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // explorerBar1
            // 
            this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
            this.explorerBar1.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground2;
            this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
            this.explorerBar1.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.explorerBar1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.explorerBar1.GroupImages = null;
            this.explorerBar1.Images = null;
            this.explorerBar1.Location = new System.Drawing.Point(125, 205);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.Size = new System.Drawing.Size(75, 23);
            this.explorerBar1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.SystemColors;
            this.explorerBar1.TabIndex = 1;
            this.explorerBar1.Text = "explorerBar1";
            // 
            // SysFrmBackupHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMainBackupHistory);
            this.Name = "SysFrmBackupHistory";
            this.Size = new System.Drawing.Size(790, 564);
            this.Load += new System.EventHandler(this.SysFrmBackupHistory_Load);
            this.pnlMainBackupHistory.ResumeLayout(false);
            this.tlpMainBkpHistory.ResumeLayout(false);
            this.pnlHistoryBody.ResumeLayout(false);
            this.pnlHistoryBody.PerformLayout();
            this.tableHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
