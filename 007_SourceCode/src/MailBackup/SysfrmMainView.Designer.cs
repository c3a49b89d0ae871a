namespace MailBackup
{
    partial class SysfrmMainView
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsBtnHome = new System.Windows.Forms.ToolStripButton();
            this.tsBtnBackup = new System.Windows.Forms.ToolStripButton();
            this.tsBtnPreferences = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAboutUs = new System.Windows.Forms.ToolStripButton();
            this.tsBtnHelp = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSupport = new System.Windows.Forms.ToolStripButton();
            this.tsBtnBuy = new System.Windows.Forms.ToolStripButton();
            this.tsBtnActivate = new System.Windows.Forms.ToolStripButton();
            this.tsBtnLogout = new System.Windows.Forms.ToolStripButton();
            this.lblUserName = new System.Windows.Forms.ToolStripLabel();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.BackColor = System.Drawing.Color.White;
            this.tsMain.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnHome, this.tsBtnBackup, this.tsBtnPreferences, this.tsBtnAboutUs, this.tsBtnHelp,
            this.tsBtnSupport, this.tsBtnBuy, this.tsBtnActivate, this.tsBtnLogout, this.lblUserName});
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolbar buttons (captions come from SysFrmMainViewPresenter.ReadResources)
            // 
            this.tsBtnHome.Enabled = false;
            this.tsBtnHome.Name = "tsBtnHome";
            this.tsBtnHome.Click += new System.EventHandler(this.tsBtnBackup_Click);
            this.tsBtnBackup.Enabled = false;
            this.tsBtnBackup.Name = "tsBtnBackup";
            this.tsBtnBackup.Click += new System.EventHandler(this.tsBtnBackup_Click);
            this.tsBtnPreferences.Enabled = false;
            this.tsBtnPreferences.Name = "tsBtnPreferences";
            this.tsBtnPreferences.Click += new System.EventHandler(this.tsBtnPreferences_Click);
            this.tsBtnAboutUs.Name = "tsBtnAboutUs";
            this.tsBtnAboutUs.Click += new System.EventHandler(this.tsBtnAboutUs_Click);
            this.tsBtnHelp.Name = "tsBtnHelp";
            this.tsBtnHelp.Click += new System.EventHandler(this.tsBtnWebsite_Click);
            this.tsBtnSupport.Name = "tsBtnSupport";
            this.tsBtnSupport.Click += new System.EventHandler(this.tsBtnWebsite_Click);
            this.tsBtnBuy.Name = "tsBtnBuy";
            this.tsBtnBuy.Click += new System.EventHandler(this.tsBtnWebsite_Click);
            this.tsBtnActivate.Name = "tsBtnActivate";
            this.tsBtnActivate.Click += new System.EventHandler(this.tsBtnActivate_Click);
            this.tsBtnLogout.Enabled = false;
            this.tsBtnLogout.Name = "tsBtnLogout";
            this.tsBtnLogout.Click += new System.EventHandler(this.tsBtnLogout_Click);
            this.lblUserName.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblUserName.Name = "lblUserName";
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.Color.White;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Name = "pnlBody";
            // 
            // SysfrmMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(909, 560);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.tsMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SysfrmMainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SysfrmMainView_FormClosing);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsBtnHome;
        private System.Windows.Forms.ToolStripButton tsBtnBackup;
        private System.Windows.Forms.ToolStripButton tsBtnPreferences;
        private System.Windows.Forms.ToolStripButton tsBtnAboutUs;
        private System.Windows.Forms.ToolStripButton tsBtnHelp;
        private System.Windows.Forms.ToolStripButton tsBtnSupport;
        private System.Windows.Forms.ToolStripButton tsBtnBuy;
        internal System.Windows.Forms.ToolStripButton tsBtnActivate;
        private System.Windows.Forms.ToolStripButton tsBtnLogout;
        private System.Windows.Forms.ToolStripLabel lblUserName;
        private System.Windows.Forms.Panel pnlBody;
    }
}
