using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace MailBackup.View
{
    partial class AboutUs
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
            this.tlpAboutUs = new TableLayoutPanel();
            this.lblAboutUs = new LabelX();
            this.lblAppName = new LabelX();
            this.lnkLblAppName = new LinkLabel();
            this.lblBlog = new LabelX();
            this.lnkLblBlog = new LinkLabel();
            this.lblFaqs = new LabelX();
            this.lnkLblFaqs = new LinkLabel();
            this.lblSupport = new LabelX();
            this.lnkLblSupport = new LinkLabel();
            this.lblTicket = new LabelX();
            this.lblWarningContent = new LabelX();
            this.lblCopyRights = new LabelX();
            this.lnkLblCoreData = new LinkLabel();
            this.lnkLblPrinovex = new LinkLabel();
            this.tlpAboutUs.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpAboutUs: one row per line, label in column 0 and link in column 1
            // 
            this.tlpAboutUs.ColumnCount = 2;
            this.tlpAboutUs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.tlpAboutUs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.tlpAboutUs.Controls.Add(this.lblAppName, 0, 0);
            this.tlpAboutUs.Controls.Add(this.lnkLblAppName, 0, 1);
            this.tlpAboutUs.Controls.Add(this.lblBlog, 0, 2);
            this.tlpAboutUs.Controls.Add(this.lnkLblBlog, 1, 2);
            this.tlpAboutUs.Controls.Add(this.lblFaqs, 0, 3);
            this.tlpAboutUs.Controls.Add(this.lnkLblFaqs, 1, 3);
            this.tlpAboutUs.Controls.Add(this.lblSupport, 0, 4);
            this.tlpAboutUs.Controls.Add(this.lnkLblSupport, 1, 4);
            this.tlpAboutUs.Controls.Add(this.lblTicket, 0, 5);
            this.tlpAboutUs.Controls.Add(this.lblWarningContent, 0, 6);
            this.tlpAboutUs.Controls.Add(this.lblCopyRights, 0, 7);
            this.tlpAboutUs.Controls.Add(this.lnkLblCoreData, 0, 8);
            this.tlpAboutUs.Controls.Add(this.lnkLblPrinovex, 1, 8);
            foreach (Control l_Ctrl in new Control[] { lblAppName, lnkLblAppName, lblTicket, lblWarningContent, lblCopyRights })
                this.tlpAboutUs.SetColumnSpan(l_Ctrl, 2);
            foreach (Control l_Ctrl in this.tlpAboutUs.Controls)
                l_Ctrl.Dock = DockStyle.Fill;
            foreach (LinkLabel l_Link in new LinkLabel[] { lnkLblAppName, lnkLblBlog, lnkLblFaqs, lnkLblSupport, lnkLblCoreData, lnkLblPrinovex })
                l_Link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLbl_LinkClicked);
            this.tlpAboutUs.Dock = DockStyle.Fill;
            this.tlpAboutUs.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.tlpAboutUs.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.tlpAboutUs.Name = "tlpAboutUs";
            this.tlpAboutUs.Padding = new Padding(20, 10, 20, 10);
            this.tlpAboutUs.RowCount = 9;
            this.tlpAboutUs.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            for (int l_Row = 1; l_Row < 6; l_Row++)
                this.tlpAboutUs.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tlpAboutUs.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpAboutUs.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tlpAboutUs.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            // 
            // lblAboutUs
            // 
            this.lblAboutUs.BackgroundImageLayout = ImageLayout.Stretch;
            this.lblAboutUs.Dock = DockStyle.Top;
            this.lblAboutUs.Height = 32;
            this.lblAboutUs.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.lblAboutUs.Name = "lblAboutUs";
            // 
            // lblAppName
            // 
            this.lblAppName.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
            this.lblAppName.Name = "lblAppName";
            // 
            // lblWarningContent
            // 
            this.lblWarningContent.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblWarningContent.Name = "lblWarningContent";
            this.lblWarningContent.WordWrap = true;
            // 
            // remaining labels and links
            // 
            this.lnkLblAppName.Name = "lnkLblAppName";
            this.lblBlog.Name = "lblBlog";
            this.lnkLblBlog.Name = "lnkLblBlog";
            this.lblFaqs.Name = "lblFaqs";
            this.lnkLblFaqs.Name = "lnkLblFaqs";
            this.lblSupport.Name = "lblSupport";
            this.lnkLblSupport.Name = "lnkLblSupport";
            this.lblTicket.Name = "lblTicket";
            this.lblCopyRights.Name = "lblCopyRights";
            this.lnkLblCoreData.Name = "lnkLblCoreData";
            this.lnkLblPrinovex.Name = "lnkLblPrinovex";
            // 
            // AboutUs
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpAboutUs);
            this.Controls.Add(this.lblAboutUs);
            this.Name = "AboutUs";
            this.Size = new System.Drawing.Size(909, 535);
            this.Load += new System.EventHandler(this.AboutUs_Load);
            this.tlpAboutUs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tlpAboutUs;
        private LabelX lblAboutUs;
        private LabelX lblAppName;
        private LinkLabel lnkLblAppName;
        private LabelX lblBlog;
        private LinkLabel lnkLblBlog;
        private LabelX lblFaqs;
        private LinkLabel lnkLblFaqs;
        private LabelX lblSupport;
        private LinkLabel lnkLblSupport;
        private LabelX lblTicket;
        private LabelX lblWarningContent;
        private LabelX lblCopyRights;
        private LinkLabel lnkLblCoreData;
        private LinkLabel lnkLblPrinovex;
    }
}
