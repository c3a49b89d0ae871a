namespace MailBackup.View
{
    partial class SysFrmProgress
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
            this.lblPercentage = new DevComponents.DotNetBar.LabelX();
            this.pbPercentage = new System.Windows.Forms.ProgressBar();
            this.btnResume = new MailBackup.SysControls.SysButton();
            this.SuspendLayout();
            // 
            // lblPercentage
            // 
            this.lblPercentage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // pbPercentage
            // 
            this.pbPercentage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbPercentage.Name = "pbPercentage";
            this.pbPercentage.Size = new System.Drawing.Size(150, 16);
            // 
            // btnResume
            // 
            this.btnResume.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnResume.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnResume.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new System.Drawing.Size(150, 28);
            this.btnResume.Text = "Resume";
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // SysFrmProgress
            // 
            this.Controls.Add(this.lblPercentage);
            this.Controls.Add(this.pbPercentage);
            this.Controls.Add(this.btnResume);
            this.Name = "SysFrmProgress";
            this.Padding = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.Size = new System.Drawing.Size(166, 74);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblPercentage;
        private System.Windows.Forms.ProgressBar pbPercentage;
        private MailBackup.SysControls.SysButton btnResume;
    }
}
