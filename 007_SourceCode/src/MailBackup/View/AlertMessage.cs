/*
 * Builds and drives a modal alert dialog with an icon, a message and up to four answer buttons.
 * The constructor creates the controls and then swaps the button captions for localized strings.
 * The caller then passes an AlertParams to SetFeilds, which fills in the message, the title, which
 * buttons show and where, and the icon. The product value in Constants picks the button and icon
 * images. Each button's click sets DialogResult, which closes a form shown with ShowDialog and
 * hands the choice back to the caller.
 */
namespace MailBackup.View
{
    using DevComponents.DotNetBar.Metro;
    using MailBackup.Common;
    using static MailBackup.Common.Messages;
    using MailBackup.Properties;
    using MailBackup.SysControls;
    using SYSLocalLibrary;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class AlertMessage : MetroForm
    {
        private SysButtonMessage btnCancel;
        private SysButtonMessage btnNo;
        private SysButtonMessage btnOk;
        private SysButtonMessage btnYes;
        private const string CLASS_NAME = "AlertMessage";
        /// <summary>
        /// Stays null here; Dispose checks it before use, so only the base form's disposal runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblMessageText;
        private PictureBox pbImages;
        private Panel pnlImage;
        private Panel pnlMessageText;
        private Panel pnlOKCancel;
        private TableLayoutPanel tableMain;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlertMessage()
        {
            this.components = null;
            // InitializeComponent must run first, because ReadResources writes to buttons it
            // creates; in the reverse order the first assignment would throw, the catch would log
            // it, and all four captions would keep their designer text.
            this.InitializeComponent();
            this.ReadResources();
        }

      
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadResources()
        {
            // Captions are assigned one by one, so a failed lookup stops the rest. For example, if
            // the No lookup throws, Cancel is already localized while No, OK and Yes keep "No",
            // "OK" and "Yes".
            try
            {
                ClassResourceManager resourceManager = Common.GetResourceManager();
                this.btnCancel.Text = resourceManager.GetString("MESSAGE_BTN_CANCEL", AppSettings.AppLanguage);
                this.btnNo.Text = resourceManager.GetString("MESSAGE_BTN_NO", AppSettings.AppLanguage);
                this.btnOk.Text = resourceManager.GetString("MESSAGE_BTN_OK", AppSettings.AppLanguage);
                this.btnYes.Text = resourceManager.GetString("MESSAGE_BTN_YES", AppSettings.AppLanguage);
            }
            catch (Exception exception)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError("AlertMessage", "ReadResources", exception);
            }
        }

     
        /// <summary>
        /// Call this after construction and before showing the form. A null argument throws at the
        /// first line, the catch logs it, and the label keeps its designer text "label1".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetFeilds(AlertParams p_objAlertParams)
        {
            try
            {
                this.lblMessageText.Text = p_objAlertParams.Message;
                // The title is company and product joined by one space, so two empty values give a
                // title of a single space.
                this.Text = p_objAlertParams.CompanyName + " " + p_objAlertParams.ProductName;
                // A Choice other than these three changes nothing here, so all four buttons keep
                // their designer positions and stay visible.
                switch (p_objAlertParams.ChoiceButton)
                {
                    case Choice.OK:
                        // This centers the single 100-pixel button: half the outer form width
                        // minus half the button width. For a width of 700, x = 350 - 50 = 300; a
                        // width of 701 gives the same result through integer division.
                        int width = base.Size.Width;
                        width = (width / 2) - 50;
                        this.btnOk.Location = new Point(width, 9);
                        this.btnOk.Visible = true;
                        this.btnYes.Visible = false;
                        this.btnNo.Visible = false;
                        this.btnCancel.Visible = false;
                        // Only Product.YahooBackup and Product.HotMailBackup swap the image; any
                        // other product keeps the Ok_Button image set in InitializeComponent.
                        if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.YahooBackup)
                        {
                            this.btnOk.BackgroundImage = MailBackup.Properties.Resources.yahoo_Ok_Button;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.HotMailBackup)
                        {
                            this.btnOk.BackgroundImage = MailBackup.Properties.Resources.hotmail_Ok_Button;
                        }
                        break;

                    case Choice.YESNO:
                        // Yes sits at x 185 and No at x 295, so with 100-pixel buttons there is a
                        // 10-pixel gap between them.
                        this.btnYes.Location = new Point(0xb9, 9);
                        this.btnNo.Location = new Point(0x127, 9);
                        this.btnOk.Visible = false;
                        this.btnYes.Visible = true;
                        this.btnNo.Visible = true;
                        if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.YahooBackup)
                        {
                            this.btnYes.BackgroundImage = MailBackup.Properties.Resources.yahoo_Ok_Button;
                            this.btnNo.BackgroundImage = MailBackup.Properties.Resources.yahoo_Ok_Button;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.HotMailBackup)
                        {
                            this.btnYes.BackgroundImage = MailBackup.Properties.Resources.hotmail_Ok_Button;
                            this.btnNo.BackgroundImage = MailBackup.Properties.Resources.hotmail_Ok_Button;
                        }
                        // Hiding Cancel here completes the state of all four buttons for this
                        // choice; its position is left unchanged.
                        this.btnCancel.Visible = false;
                        break;

                    case Choice.OKCANCEL:
                        // OK takes the left slot that Yes uses in the YESNO case, and Cancel takes
                        // the right slot that No uses.
                        this.btnOk.Location = new Point(0xb9, 9);
                        this.btnOk.Visible = true;
                        this.btnCancel.Location = new Point(0x127, 9);
                        this.btnCancel.Visible = true;
                        this.btnYes.Visible = false;
                        this.btnNo.Visible = false;
                        if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.YahooBackup)
                        {
                            this.btnCancel.BackgroundImage = MailBackup.Properties.Resources.yahoo_Ok_Button;
                            this.btnOk.BackgroundImage = MailBackup.Properties.Resources.yahoo_Ok_Button;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.HotMailBackup)
                        {
                            this.btnCancel.BackgroundImage = MailBackup.Properties.Resources.hotmail_Ok_Button;
                            this.btnOk.BackgroundImage = MailBackup.Properties.Resources.hotmail_Ok_Button;
                        }
                        break;
                }
                // Centering keeps the icon at its own size inside the 99-by-134 box instead of
                // tiling it.
                this.pbImages.BackgroundImageLayout = ImageLayout.Center;
                // Each case returns as soon as the image is set. An IconType not listed here, or a
                // product not matched in a branch, leaves the picture box without an image. ERROR
                // uses the same image for every product.
                switch (p_objAlertParams.ObjIconType)
                {
                    case IconType.ERROR:
                        this.pbImages.BackgroundImage = MailBackup.Properties.Resources.Error;
                        return;

                    case IconType.INFORMATION:
                        if ((MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.SingleUserOffice365) || (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.SingleUserGoogleApps))
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.info;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.YahooBackup)
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.yahoo_info;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.HotMailBackup)
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.hotmail_info;
                        }
                        return;

                    case IconType.QUESTION:
                        if ((MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.SingleUserOffice365) || (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.SingleUserGoogleApps))
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.Question;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.YahooBackup)
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.yahoo_help2;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.HotMailBackup)
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.hotmail_help2;
                        }
                        return;

                    case IconType.WARNING:
                        if ((MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.SingleUserOffice365) || (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.SingleUserGoogleApps))
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.alert;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.YahooBackup)
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.yahoo_alert;
                        }
                        else if (MailBackup.Common.Constants.ProductName == MailBackup.Common.Product.HotMailBackup)
                        {
                            this.pbImages.BackgroundImage = MailBackup.Properties.Resources.hotmail_alert;
                        }
                        return;
                }
            }
            catch (Exception exception)
            {
                MailBackup.Common.MessageConst.m_ExceptionLogger.LogError("AlertMessage", "SetFeilds", exception);
            }
        }

      
        /// <summary>
        /// These colors are reapplied on every paint of the message panel, replacing the designer
        /// colors. The button strip gets #d9d9d9, the same grey as the FromArgb(0xd9, 0xd9, 0xd9)
        /// used in InitializeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pnlMessageText_Paint(object sender, PaintEventArgs e)
        {
            this.pnlMessageText.BackColor = Color.White;
            this.pnlImage.BackColor = Color.White;
            this.tableMain.BackColor = Color.White;
            this.pnlOKCancel.BackColor = ColorTranslator.FromHtml("#d9d9d9");
        }

        /// <summary>
        /// Text and button colors switch to Constants.ThemeColor, replacing the designer's
        /// FromArgb(0, 0xa8, 0xec), but only once the label first paints. Button backgrounds are
        /// set again to the same grey as their flat-appearance colors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lblMessageText_Paint(object sender, PaintEventArgs e)
        {
            this.lblMessageText.ForeColor = Constants.ThemeColor;
            btnOk.BackColor = ColorTranslator.FromHtml("#d9d9d9");
            btnYes.BackColor = ColorTranslator.FromHtml("#d9d9d9");
            btnNo.BackColor = ColorTranslator.FromHtml("#d9d9d9");
            btnCancel.BackColor = ColorTranslator.FromHtml("#d9d9d9");
            btnNo.ForeColor = Constants.ThemeColor;
            btnCancel.ForeColor = Constants.ThemeColor;
            btnOk.ForeColor = Constants.ThemeColor;
            btnYes.ForeColor = Constants.ThemeColor;
        }

        /// <summary>
        /// All four handlers follow one pattern: setting DialogResult on a form shown with
        /// ShowDialog closes it, and ShowDialog returns that value to whoever opened the alert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnYes_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Yes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOk_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnNo_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.No;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pnlOKCancel_Paint(object sender, PaintEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base call always
            // runs, so the form's own handles are freed either way.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 2-by-2 table that fills the 698-by-240 client area. Columns split 20/80 and
        /// rows 75/25, which gives roughly 139 and 559 pixels across and 180 and 60 down. The icon
        /// panel sits top-left with a 20/23-pixel margin, the message panel sits top-right, and the
        /// button panel spans both columns in the bottom row. The button positions set here are
        /// only defaults; SetFeilds moves the buttons it shows. The fixed border with no maximize
        /// or minimize keeps this size, and the form opens centered on its parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AlertMessage));
            this.tableMain = new TableLayoutPanel();
            this.pnlMessageText = new Panel();
            this.lblMessageText = new Label();
            this.pnlOKCancel = new Panel();
            this.btnNo = new SysButtonMessage();
            this.btnYes = new SysButtonMessage();
            this.btnOk = new SysButtonMessage();
            this.btnCancel = new SysButtonMessage();
            this.pnlImage = new Panel();
            this.pbImages = new PictureBox();
            this.tableMain.SuspendLayout();
            this.pnlMessageText.SuspendLayout();
            this.pnlOKCancel.SuspendLayout();
            this.pnlImage.SuspendLayout();
            ((ISupportInitialize)this.pbImages).BeginInit();
            base.SuspendLayout();
            this.tableMain.ColumnCount = 2;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80f));
            this.tableMain.Controls.Add(this.pnlMessageText, 1, 0);
            this.tableMain.Controls.Add(this.pnlOKCancel, 0, 1);
            this.tableMain.Controls.Add(this.pnlImage, 0, 0);
            this.tableMain.Dock = DockStyle.Fill;
            this.tableMain.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tableMain.ForeColor = System.Drawing.Color.FromArgb(0, 0xa8, 0xec);
            this.tableMain.Location = new System.Drawing.Point(0, 0);
            this.tableMain.Margin = new Padding(0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 2;
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 75f));
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableMain.Size = new Size(0x2ba, 240);
            this.tableMain.TabIndex = 0;
            this.pnlMessageText.Controls.Add(this.lblMessageText);
            this.pnlMessageText.Dock = DockStyle.Fill;
            this.pnlMessageText.ForeColor = System.Drawing.Color.FromArgb(0, 0xa8, 0xec);
            this.pnlMessageText.Location = new System.Drawing.Point(0x8b, 0);
            this.pnlMessageText.Margin = new Padding(0);
            this.pnlMessageText.Name = "pnlMessageText";
            this.pnlMessageText.Size = new Size(0x22f, 180);
            this.pnlMessageText.TabIndex = 2;
            this.pnlMessageText.Paint += new PaintEventHandler(this.pnlMessageText_Paint);
            this.lblMessageText.AutoEllipsis = true;
            this.lblMessageText.FlatStyle = FlatStyle.Flat;
            this.lblMessageText.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblMessageText.ForeColor = System.Drawing.Color.FromArgb(0, 0xa8, 0xec);
            this.lblMessageText.Location = new System.Drawing.Point(2, 0x2d);
            this.lblMessageText.Margin = new Padding(0);
            this.lblMessageText.Name = "lblMessageText";
            this.lblMessageText.Size = new Size(0x1c9, 0x30);
            this.lblMessageText.TabIndex = 0;
            this.lblMessageText.Text = "label1";
            this.lblMessageText.Paint += new PaintEventHandler(this.lblMessageText_Paint);
            this.pnlOKCancel.BackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.tableMain.SetColumnSpan(this.pnlOKCancel, 2);
            this.pnlOKCancel.Controls.Add(this.btnNo);
            this.pnlOKCancel.Controls.Add(this.btnYes);
            this.pnlOKCancel.Controls.Add(this.btnOk);
            this.pnlOKCancel.Controls.Add(this.btnCancel);
            this.pnlOKCancel.Dock = DockStyle.Fill;
            this.pnlOKCancel.ForeColor = System.Drawing.Color.FromArgb(0, 0xa8, 0xec);
            this.pnlOKCancel.Location = new System.Drawing.Point(0, 180);
            this.pnlOKCancel.Margin = new Padding(0);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.Size = new Size(0x2ba, 60);
            this.pnlOKCancel.TabIndex = 0;
            this.pnlOKCancel.Paint += new PaintEventHandler(this.pnlOKCancel_Paint);
            this.btnNo.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            this.btnNo.BackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnNo.BackgroundImage = MailBackup.Properties.Resources.Ok_Button;
            this.btnNo.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnNo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnNo.FlatAppearance.BorderSize = 0;
            this.btnNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnNo.FlatStyle = FlatStyle.Flat;
            this.btnNo.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnNo.ForeColor = System.Drawing.Color.FromArgb(0, 0xa8, 0xec);
            this.btnNo.Location = new System.Drawing.Point(0x245, 8);
            this.btnNo.Margin = new Padding(0);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(100, 0x2b);
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            this.btnYes.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            this.btnYes.BackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnYes.BackgroundImage = MailBackup.Properties.Resources.Ok_Button;
            this.btnYes.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnYes.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnYes.FlatAppearance.BorderSize = 0;
            this.btnYes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnYes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnYes.FlatStyle = FlatStyle.Flat;
            this.btnYes.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnYes.ForeColor = System.Drawing.Color.FromArgb(0, 0xa8, 0xec);
            this.btnYes.Location = new System.Drawing.Point(0xea, 9);
            this.btnYes.Margin = new Padding(0);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(100, 0x2b);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = false;
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            this.btnOk.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnOk.BackgroundImage = MailBackup.Properties.Resources.Ok_Button;
            this.btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(0, 0xa8, 0xec);
            this.btnOk.Location = new System.Drawing.Point(0x161, 8);
            this.btnOk.Margin = new Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(100, 0x2b);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
          
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnCancel.BackgroundImage = MailBackup.Properties.Resources.Ok_Button;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0xd9, 0xd9, 0xd9);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(0, 0xa8, 0xec);
            this.btnCancel.Location = new System.Drawing.Point(464, 8);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 0x2b);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.pnlImage.Controls.Add(this.pbImages);
            this.pnlImage.Dock = DockStyle.Fill;
            this.pnlImage.ForeColor = System.Drawing.Color.White;
            this.pnlImage.Location = new System.Drawing.Point(20, 0x17);
            this.pnlImage.Margin = new Padding(20, 0x17, 20, 0x17);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new Size(0x63, 0x86);
            this.pnlImage.TabIndex = 1;
            this.pbImages.BackgroundImageLayout = ImageLayout.Center;
            this.pbImages.Dock = DockStyle.Fill;
            this.pbImages.InitialImage = null;
            this.pbImages.Location = new System.Drawing.Point(0, 0);
            this.pbImages.Margin = new Padding(0);
            this.pbImages.Name = "pbImages";
            this.pbImages.Size = new Size(0x63, 0x86);
            this.pbImages.TabIndex = 0;
            this.pbImages.TabStop = false;
            base.AutoScaleDimensions = new SizeF(8f, 20f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BottomLeftCornerSize = 0;
            base.BottomRightCornerSize = 0;
            this.ClientSize = new Size(0x2ba, 240);
            base.Controls.Add(this.tableMain);
            base.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ForeColor = System.Drawing.Color.FromArgb(0x5c, 0x5c, 0x5c);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AlertMessage";
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MessagePopUp";
            this.tableMain.ResumeLayout(false);
            this.pnlMessageText.ResumeLayout(false);
            this.pnlOKCancel.ResumeLayout(false);
            this.pnlImage.ResumeLayout(false);
            ((ISupportInitialize)this.pbImages).EndInit();
            base.ResumeLayout(false);
        }
    }
}
