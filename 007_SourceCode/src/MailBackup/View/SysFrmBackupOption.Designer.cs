using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MailBackup.SysControls;

namespace MailBackup.View
{
    partial class SysFrmBackupOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabMain = new TabControl();
            this.tabOptions = new TabPage();
            this.tabFilter = new TabPage();
            this.lblSelectCategory = new LabelX();
            this.chkMails = new CheckBoxX();
            this.chkCalendars = new CheckBoxX();
            this.chkContacts = new CheckBoxX();
            this.chkDocument = new CheckBoxX();
            this.lblNoteSelectCategory = new LabelX();
            this.lblSelectFormat = new LabelX();
            this.rbEML = new RadioButton();
            this.rbMSG = new RadioButton();
            this.rbPST = new RadioButton();
            this.rbMBOX = new RadioButton();
            this.rbPST2 = new RadioButton();
            this.lblSelectDestination = new LabelX();
            this.txtDestination = new TextBoxX();
            this.btnBrowse = new SysButton();
            this.chkDeleteAfterDownload = new CheckBoxX();
            this.chkApplyFilter = new CheckBoxX();
            this.lblSelectFolders = new LabelX();
            this.tvFolders = new TreeView();
            this.lblDateFilters = new LabelX();
            this.chkTimeInterval = new CheckBoxX();
            this.lblFrom = new LabelX();
            this.dtpFrom = new DateTimePicker();
            this.lblTo = new LabelX();
            this.dtpTo = new DateTimePicker();
            this.btnStart = new SysButton();
            this.tabMain.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.tabFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabOptions);
            this.tabMain.Controls.Add(this.tabFilter);
            this.tabMain.SetBounds(20, 10, 870, 450);
            this.tabOptions.BackColor = Color.White;
            this.tabFilter.BackColor = Color.White;
            // 
            // tabOptions: categories
            // 
            this.lblSelectCategory.SetBounds(15, 15, 600, 26);
            this.chkMails.Checked = true;
            this.chkMails.SetBounds(15, 45, 150, 26);
            this.chkCalendars.SetBounds(175, 45, 150, 26);
            this.chkContacts.SetBounds(335, 45, 150, 26);
            this.chkDocument.SetBounds(495, 45, 150, 26);
            this.lblNoteSelectCategory.Font = new Font("Segoe UI", 8.25F);
            this.lblNoteSelectCategory.SetBounds(15, 75, 830, 36);
            this.lblNoteSelectCategory.WordWrap = true;
            // 
            // tabOptions: format (the radio buttons in ExportType order)
            // 
            this.lblSelectFormat.SetBounds(15, 120, 600, 26);
            this.rbEML.Checked = true;
            this.rbEML.SetBounds(15, 150, 110, 26);
            this.rbMSG.SetBounds(135, 150, 110, 26);
            this.rbPST.SetBounds(255, 150, 110, 26);
            this.rbMBOX.SetBounds(375, 150, 110, 26);
            this.rbPST2.SetBounds(495, 150, 340, 26);
            // 
            // tabOptions: destination and delete after download
            // 
            this.lblSelectDestination.SetBounds(15, 195, 600, 26);
            this.txtDestination.SetBounds(15, 225, 600, 26);
            this.btnBrowse.FlatStyle = FlatStyle.Flat;
            this.btnBrowse.SetBounds(625, 221, 120, 32);
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.chkDeleteAfterDownload.SetBounds(15, 275, 600, 26);
            this.tabOptions.Controls.AddRange(new Control[] { lblSelectCategory, chkMails, chkCalendars, chkContacts, chkDocument, lblNoteSelectCategory,
                lblSelectFormat, rbEML, rbMSG, rbPST, rbMBOX, rbPST2, lblSelectDestination, txtDestination, btnBrowse, chkDeleteAfterDownload });
            // 
            // tabFilter: folders and date range
            // 
            this.chkApplyFilter.SetBounds(15, 10, 600, 26);
            this.chkApplyFilter.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            this.lblSelectFolders.SetBounds(15, 45, 380, 26);
            this.tvFolders.CheckBoxes = true;
            this.tvFolders.SetBounds(15, 75, 380, 330);
            this.tvFolders.AfterCheck += new TreeViewEventHandler(this.tvFolders_AfterCheck);
            this.lblDateFilters.SetBounds(420, 45, 420, 26);
            this.chkTimeInterval.SetBounds(420, 80, 420, 26);
            this.chkTimeInterval.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            this.lblFrom.SetBounds(420, 120, 60, 26);
            this.dtpFrom.SetBounds(480, 120, 150, 26);
            this.lblTo.SetBounds(420, 160, 60, 26);
            this.dtpTo.SetBounds(480, 160, 150, 26);
            this.tabFilter.Controls.AddRange(new Control[] { chkApplyFilter, lblSelectFolders, tvFolders, lblDateFilters, chkTimeInterval, lblFrom, dtpFrom, lblTo, dtpTo });
            // 
            // btnStart
            // 
            this.btnStart.FlatStyle = FlatStyle.Flat;
            this.btnStart.SetBounds(770, 470, 110, 32);
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // SysFrmBackupOption
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.btnStart);
            this.Font = new Font("Segoe UI", 9.75F);
            this.ForeColor = Color.FromArgb(92, 92, 92);
            this.Name = "SysFrmBackupOption";
            this.Size = new Size(909, 535);
            this.tabMain.ResumeLayout(false);
            this.tabOptions.ResumeLayout(false);
            this.tabFilter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TabControl tabMain;
        private TabPage tabOptions;
        private TabPage tabFilter;
        private LabelX lblSelectCategory;
        private CheckBoxX chkMails;
        private CheckBoxX chkCalendars;
        private CheckBoxX chkContacts;
        private CheckBoxX chkDocument;
        private LabelX lblNoteSelectCategory;
        private LabelX lblSelectFormat;
        private RadioButton rbEML;
        private RadioButton rbMSG;
        private RadioButton rbPST;
        private RadioButton rbMBOX;
        private RadioButton rbPST2;
        private LabelX lblSelectDestination;
        private TextBoxX txtDestination;
        private SysButton btnBrowse;
        private CheckBoxX chkDeleteAfterDownload;
        private CheckBoxX chkApplyFilter;
        private LabelX lblSelectFolders;
        private TreeView tvFolders;
        private LabelX lblDateFilters;
        private CheckBoxX chkTimeInterval;
        private LabelX lblFrom;
        private DateTimePicker dtpFrom;
        private LabelX lblTo;
        private DateTimePicker dtpTo;
        private SysButton btnStart;
    }
}
