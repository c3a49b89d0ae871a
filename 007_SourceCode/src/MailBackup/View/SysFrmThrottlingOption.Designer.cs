using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MailBackup.SysControls;

namespace MailBackup.View
{
    partial class SysFrmThrottlingOption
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
            this.lblInternalBWHeader = new LabelX();
            this.lblInternalBandwidth = new LabelX();
            this.nudInternalBW = new NumericUpDown();
            this.lblTimeSlotSetting = new LabelX();
            this.lblFrom = new LabelX();
            this.dtpFrom = new DateTimePicker();
            this.lblTo = new LabelX();
            this.dtpTo = new DateTimePicker();
            this.lblThrottlingVal = new LabelX();
            this.nudThrottleVal = new NumericUpDown();
            this.lblUnit = new LabelX();
            this.btnAdd = new SysButton();
            this.dgvSummary = new DataGridView();
            this.btnDelete = new SysButton();
            this.btnOk = new SysButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudInternalBW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThrottleVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // section headers
            // 
            this.lblInternalBWHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.lblInternalBWHeader.Font = new Font("Segoe UI", 12.75F);
            this.lblInternalBWHeader.SetBounds(0, 0, 909, 32);
            this.lblTimeSlotSetting.BackgroundImageLayout = ImageLayout.Stretch;
            this.lblTimeSlotSetting.Font = new Font("Segoe UI", 12.75F);
            this.lblTimeSlotSetting.SetBounds(0, 100, 909, 32);
            // 
            // internal bandwidth
            // 
            this.lblInternalBandwidth.SetBounds(20, 50, 220, 26);
            this.nudInternalBW.Maximum = new decimal(1000000);
            this.nudInternalBW.SetBounds(250, 50, 100, 26);
            this.lblUnit.SetBounds(360, 50, 100, 26);
            // 
            // time slot input
            // 
            this.lblFrom.SetBounds(20, 150, 60, 26);
            this.dtpFrom.CustomFormat = "HH:mm:ss";
            this.dtpFrom.Format = DateTimePickerFormat.Custom;
            this.dtpFrom.ShowUpDown = true;
            this.dtpFrom.SetBounds(80, 150, 110, 26);
            this.lblTo.SetBounds(210, 150, 50, 26);
            this.dtpTo.CustomFormat = "HH:mm:ss";
            this.dtpTo.Format = DateTimePickerFormat.Custom;
            this.dtpTo.ShowUpDown = true;
            this.dtpTo.SetBounds(260, 150, 110, 26);
            this.lblThrottlingVal.SetBounds(390, 150, 150, 26);
            this.nudThrottleVal.Maximum = new decimal(1000000);
            this.nudThrottleVal.SetBounds(545, 150, 80, 26);
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.SetBounds(770, 146, 110, 32);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgvSummary
            // 
            this.dgvSummary.AllowUserToAddRows = false;
            this.dgvSummary.AllowUserToDeleteRows = false;
            this.dgvSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSummary.BackgroundColor = Color.White;
            this.dgvSummary.ColumnCount = 3;
            this.dgvSummary.MultiSelect = false;
            this.dgvSummary.ReadOnly = true;
            this.dgvSummary.RowHeadersVisible = false;
            this.dgvSummary.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSummary.SetBounds(20, 195, 860, 260);
            // 
            // btnDelete, btnOk
            // 
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.SetBounds(20, 470, 110, 32);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.SetBounds(770, 470, 110, 32);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // SysFrmThrottlingOption
            // 
            this.BackColor = Color.White;
            this.Controls.AddRange(new Control[] { lblInternalBWHeader, lblInternalBandwidth, nudInternalBW, lblTimeSlotSetting,
                lblFrom, dtpFrom, lblTo, dtpTo, lblThrottlingVal, nudThrottleVal, lblUnit, btnAdd, dgvSummary, btnDelete, btnOk });
            this.Font = new Font("Segoe UI", 9.75F);
            this.ForeColor = Color.FromArgb(92, 92, 92);
            this.Name = "SysFrmThrottlingOption";
            this.Size = new Size(909, 535);
            this.Load += new System.EventHandler(this.SysFrmThrottlingOption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudInternalBW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThrottleVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummary)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private LabelX lblInternalBWHeader;
        private LabelX lblInternalBandwidth;
        private NumericUpDown nudInternalBW;
        private LabelX lblTimeSlotSetting;
        private LabelX lblFrom;
        private DateTimePicker dtpFrom;
        private LabelX lblTo;
        private DateTimePicker dtpTo;
        private LabelX lblThrottlingVal;
        private NumericUpDown nudThrottleVal;
        private LabelX lblUnit;
        private SysButton btnAdd;
        internal DataGridView dgvSummary;
        private SysButton btnDelete;
        private SysButton btnOk;
    }
}
