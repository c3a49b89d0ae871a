/*
 * A white user control showing a centered image above the message No History Available, both
 * anchored on all sides so they stretch with the control.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MailBackup.Runtime;
namespace MailBackup.View
{
	public class SysNoHistory : UserControl
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		public SysNoHistory()
		{
			RuntimeInit.Initialize();
			this.components = null;
			this.InitializeComponent();
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never creates components, so it stays null here and the check
			// avoids calling Dispose on null.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.lblNoHistory = new LabelX();
			this.ImgHistory = new PictureBox();
			((System.ComponentModel.ISupportInitialize)this.ImgHistory).BeginInit();
			base.SuspendLayout();
			this.lblNoHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lblNoHistory.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblNoHistory.Font = new Font("Segoe UI Semibold", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblNoHistory.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblNoHistory.Location = new Point(254, 81);
			this.lblNoHistory.Name = "lblNoHistory";
			this.lblNoHistory.Size = new Size(333, 44);
			this.lblNoHistory.TabIndex = 1;
			this.lblNoHistory.Text = "No History Available";
			this.lblNoHistory.TextAlignment = StringAlignment.Center;
			this.ImgHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ImgHistory.BackgroundImage = Properties.Resources.No_History;
			this.ImgHistory.BackgroundImageLayout = ImageLayout.Center;
			this.ImgHistory.Location = new Point(254, 3);
			this.ImgHistory.Name = "ImgHistory";
			this.ImgHistory.Size = new Size(333, 72);
			this.ImgHistory.TabIndex = 0;
			this.ImgHistory.TabStop = false;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(this.lblNoHistory);
			this.Controls.Add(this.ImgHistory);
			this.ForeColor = Color.FromArgb(92, 92, 92);
			this.Name = "SysNoHistory";
			this.Size = new Size(801, 128);
			((System.ComponentModel.ISupportInitialize)this.ImgHistory).EndInit();
			base.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components = null;
		internal PictureBox ImgHistory;
		internal LabelX lblNoHistory;
	}
}
