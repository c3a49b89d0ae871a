/*
 * Shows a fixed-size dialog with a message label and two flat buttons tinted with
 * Common.ThemeColor. Continue raises the static EContinueBtnClick event and then closes the
 * dialog, while Cancel only closes it; because the event is static, every subscribed handler runs
 * whichever Message instance was clicked.
 */
using LicenseModule.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LicenseModule.View
{
    /// <summary>
    /// Message box of the license module: a message with a Continue button (button1) and a close button (button2).
    /// </summary>
    public class Message : Form
    {
        public delegate void ContinueBtnClick();

        /// <summary>
        /// Static, so a handler stays attached across all dialogs until it is removed.
        /// </summary>
        public static event Message.ContinueBtnClick EContinueBtnClick;

        private IContainer components;

        public Message()
        {
            this.components = null;
            InitializeComponent();
            button1.BackColor = Common.ThemeColor;
            button2.BackColor = Common.ThemeColor;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Handlers run before Close, so a throwing handler leaves the dialog open and its
                // exception is rethrown wrapped with the class and method names.
                EContinueBtnClick?.Invoke();
                Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Class :-" + "Message" + " , Method :-" + "button1_Click", ex);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();

            this.lblMessage.Font = new Font("Segoe UI", 10F);
            this.lblMessage.Location = new Point(12, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(336, 50);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;

            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Segoe UI", 10F);
            this.button1.Location = new Point(64, 78);
            this.button1.Name = "button1";
            this.button1.Size = new Size(110, 34);
            this.button1.TabIndex = 1;
            this.button1.Text = "Continue";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);

            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Font = new Font("Segoe UI", 10F);
            this.button2.Location = new Point(186, 78);
            this.button2.Name = "button2";
            this.button2.Size = new Size(110, 34);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(360, 126);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Message";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "License Activation";
            this.ResumeLayout(false);
        }

        public Label lblMessage;
        public Button button1;
        public Button button2;
    }
}
