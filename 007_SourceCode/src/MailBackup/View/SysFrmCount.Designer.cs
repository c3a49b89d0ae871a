using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing.Drawing2D;
using MailBackup.SysControls;
using MailBackup.View.SysControls;
using MailBackup.View;
using MailBackup.Common;

namespace MailBackup.View
{
    public partial class SysFrmCount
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
            this.tblmain = new System.Windows.Forms.TableLayoutPanel();
            this.lblDocumentCount = new DevComponents.DotNetBar.LabelX();
            this.blConatctCount = new DevComponents.DotNetBar.LabelX();
            this.lblCalendarCount = new DevComponents.DotNetBar.LabelX();
            this.lblMailCount = new DevComponents.DotNetBar.LabelX();
            this.lblContact = new DevComponents.DotNetBar.LabelX();
            this.lblCalendar = new DevComponents.DotNetBar.LabelX();
            this.lblMail = new DevComponents.DotNetBar.LabelX();
            this.lblDocument = new DevComponents.DotNetBar.LabelX();
            this.tblmain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblmain
            // 
            this.tblmain.ColumnCount = 4;
            this.tblmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblmain.Controls.Add(this.lblDocumentCount, 3, 1);
            this.tblmain.Controls.Add(this.blConatctCount, 2, 1);
            this.tblmain.Controls.Add(this.lblCalendarCount, 1, 1);
            this.tblmain.Controls.Add(this.lblMailCount, 0, 1);
            this.tblmain.Controls.Add(this.lblContact, 2, 0);
            this.tblmain.Controls.Add(this.lblCalendar, 1, 0);
            this.tblmain.Controls.Add(this.lblMail, 0, 0);
            this.tblmain.Controls.Add(this.lblDocument, 3, 0);
            this.tblmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblmain.Location = new System.Drawing.Point(0, 0);
            this.tblmain.Margin = new System.Windows.Forms.Padding(0);
            this.tblmain.Name = "tblmain";
            this.tblmain.RowCount = 2;
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblmain.Size = new System.Drawing.Size(306, 92);
            this.tblmain.TabIndex = 5;
            // 
            // lblDocumentCount
            // 
            this.lblDocumentCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDocumentCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocumentCount.Location = new System.Drawing.Point(231, 49);
            this.lblDocumentCount.Name = "lblDocumentCount";
            this.lblDocumentCount.Size = new System.Drawing.Size(72, 40);
            this.lblDocumentCount.TabIndex = 7;
            this.lblDocumentCount.Text = "0";
            this.lblDocumentCount.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // blConatctCount
            // 
            this.blConatctCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.blConatctCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blConatctCount.Location = new System.Drawing.Point(155, 49);
            this.blConatctCount.Name = "blConatctCount";
            this.blConatctCount.Size = new System.Drawing.Size(70, 40);
            this.blConatctCount.TabIndex = 6;
            this.blConatctCount.Text = "0";
            this.blConatctCount.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblCalendarCount
            // 
            this.lblCalendarCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCalendarCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalendarCount.Location = new System.Drawing.Point(79, 49);
            this.lblCalendarCount.Name = "lblCalendarCount";
            this.lblCalendarCount.Size = new System.Drawing.Size(70, 40);
            this.lblCalendarCount.TabIndex = 5;
            this.lblCalendarCount.Text = "0";
            this.lblCalendarCount.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblMailCount
            // 
            this.lblMailCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMailCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMailCount.Location = new System.Drawing.Point(3, 49);
            this.lblMailCount.Name = "lblMailCount";
            this.lblMailCount.Size = new System.Drawing.Size(70, 40);
            this.lblMailCount.TabIndex = 4;
            this.lblMailCount.Text = "0";
            this.lblMailCount.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblContact
            // 
            this.lblContact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContact.Location = new System.Drawing.Point(155, 3);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(70, 40);
            this.lblContact.TabIndex = 3;
            this.lblContact.Text = "Contact";
            this.lblContact.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblCalendar
            // 
            this.lblCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalendar.Location = new System.Drawing.Point(79, 3);
            this.lblCalendar.Name = "lblCalendar";
            this.lblCalendar.Size = new System.Drawing.Size(70, 40);
            this.lblCalendar.TabIndex = 2;
            this.lblCalendar.Text = "Calendar";
            this.lblCalendar.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblMail
            // 
            this.lblMail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMail.Location = new System.Drawing.Point(3, 3);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(70, 40);
            this.lblMail.TabIndex = 1;
            this.lblMail.Text = "Mail";
            this.lblMail.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblDocument
            // 
            this.lblDocument.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocument.Location = new System.Drawing.Point(231, 3);
            this.lblDocument.Name = "lblDocument";
            this.lblDocument.Size = new System.Drawing.Size(72, 40);
            this.lblDocument.TabIndex = 0;
            this.lblDocument.Text = "Documnet";
            this.lblDocument.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // SysFrmCount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblmain);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SysFrmCount";
            this.Size = new System.Drawing.Size(306, 92);
            this.tblmain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblmain;
        private LabelX lblDocumentCount;
        private LabelX blConatctCount;
        private LabelX lblCalendarCount;
        private LabelX lblMailCount;
        private LabelX lblContact;
        private LabelX lblCalendar;
        private LabelX lblMail;
        private LabelX lblDocument;
    }
}
