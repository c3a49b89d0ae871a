using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MailBackup.SysControls;

namespace MailBackup.View
{
    partial class SysFrmBackupProgress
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
            this.lblProgress = new LabelX();
            this.lblStatus = new LabelX();
            this.lblDestinationPath = new LabelX();
            this.lblDestinationPathValue = new LabelX();
            this.lblCurrentFolderName = new LabelX();
            this.lblCurrentFolderValue = new LabelX();
            this.lblCounts = new LabelX();
            this.lblCountValue = new LabelX();
            this.lblRate = new LabelX();
            this.lblRateValue = new LabelX();
            this.lblUnit = new LabelX();
            this.pbProgress = new ProgressBar();
            this.lblPercentage = new LabelX();
            this.dgvItems = new DataGridView();
            this.dgvChangedFiles = new DataGridView();
            this.btnPause = new SysButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChangedFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // header and status
            // 
            this.lblProgress.BackgroundImageLayout = ImageLayout.Stretch;
            this.lblProgress.Font = new Font("Segoe UI", 12.75F);
            this.lblProgress.SetBounds(0, 0, 909, 32);
            this.lblStatus.SetBounds(20, 40, 860, 26);
            // 
            // captions (column 0) and values (column 1)
            // 
            this.lblDestinationPath.SetBounds(20, 72, 190, 26);
            this.lblDestinationPathValue.SetBounds(210, 72, 670, 26);
            this.lblCurrentFolderName.SetBounds(20, 102, 190, 26);
            this.lblCurrentFolderValue.SetBounds(210, 102, 670, 26);
            this.lblCounts.SetBounds(20, 132, 190, 26);
            this.lblCountValue.SetBounds(210, 132, 100, 26);
            this.lblRate.SetBounds(20, 162, 190, 26);
            this.lblRateValue.SetBounds(210, 162, 70, 26);
            this.lblUnit.SetBounds(280, 162, 200, 26);
            // 
            // progress bar
            // 
            this.pbProgress.SetBounds(20, 200, 790, 22);
            this.lblPercentage.SetBounds(820, 198, 60, 26);
            // 
            // dgvItems: items per folder
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = Color.White;
            this.dgvItems.ColumnCount = 2;
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.SetBounds(20, 235, 860, 220);
            // 
            // dgvChangedFiles: files renamed on export, shown when the backup is complete
            // 
            this.dgvChangedFiles.AllowUserToAddRows = false;
            this.dgvChangedFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvChangedFiles.BackgroundColor = Color.White;
            this.dgvChangedFiles.ReadOnly = true;
            this.dgvChangedFiles.RowHeadersVisible = false;
            this.dgvChangedFiles.SetBounds(455, 235, 425, 220);
            this.dgvChangedFiles.Visible = false;
            // 
            // btnPause
            // 
            this.btnPause.FlatStyle = FlatStyle.Flat;
            this.btnPause.SetBounds(770, 470, 110, 32);
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // SysFrmBackupProgress
            // 
            this.BackColor = Color.White;
            this.Controls.AddRange(new Control[] { lblProgress, lblStatus, lblDestinationPath, lblDestinationPathValue, lblCurrentFolderName,
                lblCurrentFolderValue, lblCounts, lblCountValue, lblRate, lblRateValue, lblUnit, pbProgress, lblPercentage, dgvItems, dgvChangedFiles, btnPause });
            this.Font = new Font("Segoe UI", 9.75F);
            this.ForeColor = Color.FromArgb(92, 92, 92);
            this.Name = "SysFrmBackupProgress";
            this.Size = new Size(909, 535);
            this.ParentChanged += new System.EventHandler(this.SysFrmBackupProgress_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChangedFiles)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private LabelX lblProgress;
        private LabelX lblStatus;
        private LabelX lblDestinationPath;
        private LabelX lblDestinationPathValue;
        private LabelX lblCurrentFolderName;
        private LabelX lblCurrentFolderValue;
        private LabelX lblCounts;
        private LabelX lblCountValue;
        private LabelX lblRate;
        private LabelX lblRateValue;
        private LabelX lblUnit;
        private ProgressBar pbProgress;
        private LabelX lblPercentage;
        private DataGridView dgvItems;
        private DataGridView dgvChangedFiles;
        private SysButton btnPause;
    }
}
