namespace MailBackup.View
{
    partial class SysFrmLoginInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysFrmLoginInfo));
            this.pnlBody = new System.Windows.Forms.Panel();
            this.tlpbody = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLoginInfo = new System.Windows.Forms.Panel();
            this.tlpLoginInfo = new System.Windows.Forms.TableLayoutPanel();
            this.pnlUserNamelbl = new System.Windows.Forms.Panel();
            this.lblUserName = new DevComponents.DotNetBar.LabelX();
            this.pnlUserNametxt = new System.Windows.Forms.Panel();
            this.lblDomainName = new System.Windows.Forms.Label();
            this.txtUserName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.pnlPasswordlbl = new System.Windows.Forms.Panel();
            this.lblPassword = new DevComponents.DotNetBar.LabelX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnkLbl_auth = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_Apps = new System.Windows.Forms.LinkLabel();
            this.labelX_PT = new DevComponents.DotNetBar.LabelX();
            this.labelX_Ger = new DevComponents.DotNetBar.LabelX();
            this.labelX_Spanish = new DevComponents.DotNetBar.LabelX();
            this.labelX_Fr = new DevComponents.DotNetBar.LabelX();
            this.labelX_Jp = new DevComponents.DotNetBar.LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.pnlPasswordtxt = new System.Windows.Forms.Panel();
            this.lblInvalidCredentials = new System.Windows.Forms.Label();
            this.txtPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.pnlRememberCred = new System.Windows.Forms.Panel();
            this.ckbRememberCred = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlLoginbtn = new System.Windows.Forms.Panel();
            this.pcBoxLoginProgress = new System.Windows.Forms.PictureBox();
            this.lblSingleUser = new System.Windows.Forms.LinkLabel();
            this.btnLogin = new System.Windows.Forms.Button();
            this.pnlLoginHeader = new System.Windows.Forms.Panel();
            this.lblLoginHeader = new DevComponents.DotNetBar.LabelX();
            this.picbGoogleImage = new System.Windows.Forms.PictureBox();
            this.pnlSelectLang = new System.Windows.Forms.Panel();
            this.comboBoxSelectLang = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItemEnUs = new DevComponents.Editors.ComboItem();
            this.comboItemFr = new DevComponents.Editors.ComboItem();
            this.comboItemGr = new DevComponents.Editors.ComboItem();
            this.comboItemJp = new DevComponents.Editors.ComboItem();
            this.comboItemPt = new DevComponents.Editors.ComboItem();
            this.comboItemSp = new DevComponents.Editors.ComboItem();
            this.lblSelectLanguage = new DevComponents.DotNetBar.LabelX();
            this.labelX_EN = new DevComponents.DotNetBar.LabelX();
            this.pnlBody.SuspendLayout();
            this.tlpbody.SuspendLayout();
            this.pnlLoginInfo.SuspendLayout();
            this.tlpLoginInfo.SuspendLayout();
            this.pnlUserNamelbl.SuspendLayout();
            this.pnlUserNametxt.SuspendLayout();
            this.pnlPasswordlbl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlPasswordtxt.SuspendLayout();
            this.pnlRememberCred.SuspendLayout();
            this.pnlLoginbtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBoxLoginProgress)).BeginInit();
            this.pnlLoginHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbGoogleImage)).BeginInit();
            this.pnlSelectLang.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.pnlBody.Controls.Add(this.tlpbody);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(909, 499);
            this.pnlBody.TabIndex = 3;
            // 
            // tlpbody
            // 
            this.tlpbody.ColumnCount = 2;
            this.tlpbody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42F));
            this.tlpbody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58F));
            this.tlpbody.Controls.Add(this.pnlLoginInfo, 1, 1);
            this.tlpbody.Controls.Add(this.picbGoogleImage, 0, 1);
            this.tlpbody.Controls.Add(this.pnlSelectLang, 1, 0);
            this.tlpbody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpbody.Location = new System.Drawing.Point(0, 0);
            this.tlpbody.Margin = new System.Windows.Forms.Padding(0);
            this.tlpbody.Name = "tlpbody";
            this.tlpbody.RowCount = 2;
            this.tlpbody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpbody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tlpbody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpbody.Size = new System.Drawing.Size(909, 499);
            this.tlpbody.TabIndex = 0;
            // 
            // pnlLoginInfo
            // 
            this.pnlLoginInfo.Controls.Add(this.tlpLoginInfo);
            this.pnlLoginInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoginInfo.Location = new System.Drawing.Point(381, 49);
            this.pnlLoginInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLoginInfo.Name = "pnlLoginInfo";
            this.pnlLoginInfo.Size = new System.Drawing.Size(528, 450);
            this.pnlLoginInfo.TabIndex = 1;
            // 
            // tlpLoginInfo
            // 
            this.tlpLoginInfo.ColumnCount = 2;
            this.tlpLoginInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpLoginInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpLoginInfo.Controls.Add(this.pnlUserNamelbl, 0, 1);
            this.tlpLoginInfo.Controls.Add(this.pnlUserNametxt, 1, 1);
            this.tlpLoginInfo.Controls.Add(this.pnlPasswordlbl, 0, 2);
            this.tlpLoginInfo.Controls.Add(this.panel1, 0, 5);
            this.tlpLoginInfo.Controls.Add(this.pnlPasswordtxt, 1, 2);
            this.tlpLoginInfo.Controls.Add(this.pnlRememberCred, 1, 3);
            this.tlpLoginInfo.Controls.Add(this.pnlLoginbtn, 1, 4);
            this.tlpLoginInfo.Controls.Add(this.pnlLoginHeader, 0, 0);
            this.tlpLoginInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLoginInfo.Location = new System.Drawing.Point(0, 0);
            this.tlpLoginInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLoginInfo.Name = "tlpLoginInfo";
            this.tlpLoginInfo.RowCount = 6;
            this.tlpLoginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.48119F));
            this.tlpLoginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.92065F));
            this.tlpLoginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.95569F));
            this.tlpLoginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.650286F));
            this.tlpLoginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.99106F));
            this.tlpLoginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.00111F));
            this.tlpLoginInfo.Size = new System.Drawing.Size(528, 450);
            this.tlpLoginInfo.TabIndex = 7;
            // 
            // pnlUserNamelbl
            // 
            this.pnlUserNamelbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlUserNamelbl.Controls.Add(this.lblUserName);
            this.pnlUserNamelbl.Location = new System.Drawing.Point(0, 105);
            this.pnlUserNamelbl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUserNamelbl.Name = "pnlUserNamelbl";
            this.pnlUserNamelbl.Size = new System.Drawing.Size(158, 58);
            this.pnlUserNamelbl.TabIndex = 1;
            // 
            // lblUserName
            // 
            this.lblUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUserName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblUserName.Location = new System.Drawing.Point(0, 0);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(158, 58);
            this.lblUserName.TabIndex = 3;
            this.lblUserName.Text = "Username";
            // 
            // pnlUserNametxt
            // 
            this.pnlUserNametxt.Controls.Add(this.lblDomainName);
            this.pnlUserNametxt.Controls.Add(this.txtUserName);
            this.pnlUserNametxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUserNametxt.Location = new System.Drawing.Point(158, 105);
            this.pnlUserNametxt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUserNametxt.Name = "pnlUserNametxt";
            this.pnlUserNametxt.Size = new System.Drawing.Size(370, 58);
            this.pnlUserNametxt.TabIndex = 2;
            // 
            // lblDomainName
            // 
            this.lblDomainName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDomainName.AutoSize = true;
            this.lblDomainName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDomainName.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblDomainName.Location = new System.Drawing.Point(278, 22);
            this.lblDomainName.Name = "lblDomainName";
            this.lblDomainName.Size = new System.Drawing.Size(85, 17);
            this.lblDomainName.TabIndex = 2;
            this.lblDomainName.Text = "@gmail.com";
            this.lblDomainName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDomainName.Visible = false;
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtUserName.BackColor = System.Drawing.Color.White;
            this.txtUserName.Border.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtUserName.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtUserName.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtUserName.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtUserName.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtUserName.Border.Class = "TextBoxBorder";
            this.txtUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.txtUserName.Border.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.DisabledBackColor = System.Drawing.Color.White;
            this.txtUserName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.ForeColor = System.Drawing.Color.Black;
            this.txtUserName.Location = new System.Drawing.Point(6, 11);
            this.txtUserName.Margin = new System.Windows.Forms.Padding(0);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(269, 37);
            this.txtUserName.TabIndex = 2;
            // 
            // pnlPasswordlbl
            // 
            this.pnlPasswordlbl.Controls.Add(this.lblPassword);
            this.pnlPasswordlbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPasswordlbl.Location = new System.Drawing.Point(0, 163);
            this.pnlPasswordlbl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPasswordlbl.Name = "pnlPasswordlbl";
            this.pnlPasswordlbl.Size = new System.Drawing.Size(158, 67);
            this.pnlPasswordlbl.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblPassword.Location = new System.Drawing.Point(0, 0);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(158, 67);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            // 
            // panel1
            // 
            this.tlpLoginInfo.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.lnkLbl_Apps);
            this.panel1.Controls.Add(this.lnkLbl_auth);
            this.panel1.Controls.Add(this.labelX_PT);
            this.panel1.Controls.Add(this.labelX_Ger);
            this.panel1.Controls.Add(this.labelX_Spanish);
            this.panel1.Controls.Add(this.labelX_Fr);
            this.panel1.Controls.Add(this.labelX_EN);
            this.panel1.Controls.Add(this.labelX_Jp);
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Location = new System.Drawing.Point(3, 352);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(522, 95);
            this.panel1.TabIndex = 15;
            // 
            // lnkLbl_auth
            // 
            this.lnkLbl_auth.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkLbl_auth.Location = new System.Drawing.Point(270, 26);
            this.lnkLbl_auth.Margin = new System.Windows.Forms.Padding(0);
            this.lnkLbl_auth.Name = "lnkLbl_auth";
            this.lnkLbl_auth.Size = new System.Drawing.Size(147, 14);
            this.lnkLbl_auth.TabIndex = 6;
            this.lnkLbl_auth.TabStop = true;
            this.lnkLbl_auth.Text = "Click here";
            this.lnkLbl_auth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkLbl_auth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_auth_LinkClicked);
            // 
            // lnkLbl_Apps
            // 
            this.lnkLbl_Apps.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkLbl_Apps.Location = new System.Drawing.Point(251, 82);
            this.lnkLbl_Apps.Name = "lnkLbl_Apps";
            this.lnkLbl_Apps.Size = new System.Drawing.Size(179, 13);
            this.lnkLbl_Apps.TabIndex = 7;
            this.lnkLbl_Apps.TabStop = true;
            this.lnkLbl_Apps.Text = "Click here";
            this.lnkLbl_Apps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkLbl_Apps.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_Apps_LinkClicked);
            // 
            // labelX_PT
            // 
            this.labelX_PT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_PT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX_PT.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX_PT.Location = new System.Drawing.Point(0, 0);
            this.labelX_PT.Name = "labelX_PT";
            this.labelX_PT.Size = new System.Drawing.Size(522, 95);
            this.labelX_PT.TabIndex = 23;
            this.labelX_PT.Text = resources.GetString("labelX_PT.Text");
            this.labelX_PT.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX_PT.Visible = false;
            // 
            // labelX_Ger
            // 
            this.labelX_Ger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Ger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX_Ger.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX_Ger.Location = new System.Drawing.Point(0, 0);
            this.labelX_Ger.Name = "labelX_Ger";
            this.labelX_Ger.Size = new System.Drawing.Size(522, 95);
            this.labelX_Ger.TabIndex = 22;
            this.labelX_Ger.Text = resources.GetString("labelX_Ger.Text");
            this.labelX_Ger.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX_Ger.Visible = false;
            // 
            // labelX_Spanish
            // 
            this.labelX_Spanish.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Spanish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX_Spanish.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX_Spanish.Location = new System.Drawing.Point(0, 0);
            this.labelX_Spanish.Name = "labelX_Spanish";
            this.labelX_Spanish.Size = new System.Drawing.Size(522, 95);
            this.labelX_Spanish.TabIndex = 21;
            this.labelX_Spanish.Text = resources.GetString("labelX_Spanish.Text");
            this.labelX_Spanish.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX_Spanish.Visible = false;
            // 
            // labelX_Fr
            // 
            this.labelX_Fr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Fr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX_Fr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX_Fr.Location = new System.Drawing.Point(0, 0);
            this.labelX_Fr.Name = "labelX_Fr";
            this.labelX_Fr.Size = new System.Drawing.Size(522, 95);
            this.labelX_Fr.TabIndex = 20;
            this.labelX_Fr.Text = resources.GetString("labelX_Fr.Text");
            this.labelX_Fr.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX_Fr.Visible = false;
            // 
            // labelX_Jp
            // 
            this.labelX_Jp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Jp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX_Jp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX_Jp.Location = new System.Drawing.Point(0, 0);
            this.labelX_Jp.Name = "labelX_Jp";
            this.labelX_Jp.Size = new System.Drawing.Size(522, 95);
            this.labelX_Jp.TabIndex = 19;
            this.labelX_Jp.Text = "注：トラブルあなたのYahooのアカウントへの接続を持っている場合は、確認してくださいあなた<br><br>\r\n\r\n「二段階認証'<b>をオフにしてください</b>のとのアクセスをオンにする<b>'安全性の低いアプリ'</b></br></br>。";
            this.labelX_Jp.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX_Jp.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(-3, 101);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(371, 24);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "https://security.google.com/settings/security";
            this.linkLabel1.Visible = false;
            // 
            // pnlPasswordtxt
            // 
            this.pnlPasswordtxt.Controls.Add(this.lblInvalidCredentials);
            this.pnlPasswordtxt.Controls.Add(this.txtPassword);
            this.pnlPasswordtxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPasswordtxt.Location = new System.Drawing.Point(158, 163);
            this.pnlPasswordtxt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPasswordtxt.Name = "pnlPasswordtxt";
            this.pnlPasswordtxt.Size = new System.Drawing.Size(370, 67);
            this.pnlPasswordtxt.TabIndex = 4;
            // 
            // lblInvalidCredentials
            // 
            this.lblInvalidCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInvalidCredentials.AutoSize = true;
            this.lblInvalidCredentials.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInvalidCredentials.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidCredentials.Location = new System.Drawing.Point(16, 52);
            this.lblInvalidCredentials.Name = "lblInvalidCredentials";
            this.lblInvalidCredentials.Size = new System.Drawing.Size(223, 13);
            this.lblInvalidCredentials.TabIndex = 3;
            this.lblInvalidCredentials.Text = "* Please enter valid email id and password";
            this.lblInvalidCredentials.Visible = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.Border.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtPassword.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtPassword.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtPassword.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtPassword.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtPassword.Border.Class = "TextBoxBorder";
            this.txtPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.txtPassword.Border.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.ForeColor = System.Drawing.Color.Black;
            this.txtPassword.Location = new System.Drawing.Point(6, 6);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(0);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(269, 37);
            this.txtPassword.TabIndex = 3;
            // 
            // pnlRememberCred
            // 
            this.pnlRememberCred.Controls.Add(this.ckbRememberCred);
            this.pnlRememberCred.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRememberCred.Location = new System.Drawing.Point(158, 230);
            this.pnlRememberCred.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRememberCred.Name = "pnlRememberCred";
            this.pnlRememberCred.Size = new System.Drawing.Size(370, 25);
            this.pnlRememberCred.TabIndex = 5;
            // 
            // ckbRememberCred
            // 
            this.ckbRememberCred.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbRememberCred.CheckBoxImageChecked = global::MailBackup.Properties.Resources.checkbox_active_02;
            this.ckbRememberCred.CheckBoxImageUnChecked = global::MailBackup.Properties.Resources.unactive_021;
            this.ckbRememberCred.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbRememberCred.Location = new System.Drawing.Point(52, 0);
            this.ckbRememberCred.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ckbRememberCred.Name = "ckbRememberCred";
            this.ckbRememberCred.Size = new System.Drawing.Size(178, 20);
            this.ckbRememberCred.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbRememberCred.TabIndex = 4;
            this.ckbRememberCred.Text = "Remember Credentials";
            this.ckbRememberCred.TextColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ckbRememberCred.Paint += new System.Windows.Forms.PaintEventHandler(this.ckbRememberCred_Paint);
            // 
            // pnlLoginbtn
            // 
            this.pnlLoginbtn.Controls.Add(this.pcBoxLoginProgress);
            this.pnlLoginbtn.Controls.Add(this.lblSingleUser);
            this.pnlLoginbtn.Controls.Add(this.btnLogin);
            this.pnlLoginbtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoginbtn.Location = new System.Drawing.Point(158, 255);
            this.pnlLoginbtn.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLoginbtn.Name = "pnlLoginbtn";
            this.pnlLoginbtn.Size = new System.Drawing.Size(370, 94);
            this.pnlLoginbtn.TabIndex = 6;
            // 
            // pcBoxLoginProgress
            // 
            this.pcBoxLoginProgress.BackColor = System.Drawing.Color.Transparent;
            this.pcBoxLoginProgress.Image = global::MailBackup.Properties.Resources.ajax_loader__1_;
            this.pcBoxLoginProgress.Location = new System.Drawing.Point(206, 27);
            this.pcBoxLoginProgress.Name = "pcBoxLoginProgress";
            this.pcBoxLoginProgress.Size = new System.Drawing.Size(32, 32);
            this.pcBoxLoginProgress.TabIndex = 10;
            this.pcBoxLoginProgress.TabStop = false;
            this.pcBoxLoginProgress.Visible = false;
            // 
            // lblSingleUser
            // 
            this.lblSingleUser.AutoEllipsis = true;
            this.lblSingleUser.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSingleUser.Location = new System.Drawing.Point(3, 96);
            this.lblSingleUser.Name = "lblSingleUser";
            this.lblSingleUser.Size = new System.Drawing.Size(364, 41);
            this.lblSingleUser.TabIndex = 9;
            this.lblSingleUser.TabStop = true;
            this.lblSingleUser.Text = "To backup your Google Apps business account user PrinoVex Google Apps Backup";
            this.lblSingleUser.Visible = false;
            this.lblSingleUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSingleUser_LinkClicked);
            // 
            // btnLogin
            // 
            this.btnLogin.BackgroundImage = global::MailBackup.Properties.Resources.Button_1;
            this.btnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLogin.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.btnLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(6, 19);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(0);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(269, 54);
            this.btnLogin.TabIndex = 5;
            this.btnLogin.Text = "Login";
            this.btnLogin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // pnlLoginHeader
            // 
            this.tlpLoginInfo.SetColumnSpan(this.pnlLoginHeader, 2);
            this.pnlLoginHeader.Controls.Add(this.lblLoginHeader);
            this.pnlLoginHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoginHeader.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlLoginHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlLoginHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLoginHeader.Name = "pnlLoginHeader";
            this.pnlLoginHeader.Size = new System.Drawing.Size(528, 105);
            this.pnlLoginHeader.TabIndex = 0;
            // 
            // lblLoginHeader
            // 
            this.lblLoginHeader.AntiAlias = false;
            this.lblLoginHeader.AutoSize = true;
            this.lblLoginHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoginHeader.Font = new System.Drawing.Font("Segoe UI Semibold", 16F, System.Drawing.FontStyle.Bold);
            this.lblLoginHeader.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblLoginHeader.ImageTextSpacing = 0;
            this.lblLoginHeader.Location = new System.Drawing.Point(0, 79);
            this.lblLoginHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblLoginHeader.Name = "lblLoginHeader";
            this.lblLoginHeader.Size = new System.Drawing.Size(230, 33);
            this.lblLoginHeader.TabIndex = 0;
            this.lblLoginHeader.Text = "Login to Gmail Backup";
            this.lblLoginHeader.WordWrap = true;
            // 
            // picbGoogleImage
            // 
            this.picbGoogleImage.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.picbGoogleImage.BackgroundImage = global::MailBackup.Properties.Resources.Login_Icons1;
            this.picbGoogleImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picbGoogleImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picbGoogleImage.Location = new System.Drawing.Point(0, 49);
            this.picbGoogleImage.Margin = new System.Windows.Forms.Padding(0);
            this.picbGoogleImage.Name = "picbGoogleImage";
            this.picbGoogleImage.Size = new System.Drawing.Size(381, 450);
            this.picbGoogleImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picbGoogleImage.TabIndex = 0;
            this.picbGoogleImage.TabStop = false;
            // 
            // pnlSelectLang
            // 
            this.pnlSelectLang.Controls.Add(this.comboBoxSelectLang);
            this.pnlSelectLang.Controls.Add(this.lblSelectLanguage);
            this.pnlSelectLang.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSelectLang.Location = new System.Drawing.Point(381, 0);
            this.pnlSelectLang.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSelectLang.Name = "pnlSelectLang";
            this.pnlSelectLang.Size = new System.Drawing.Size(470, 39);
            this.pnlSelectLang.TabIndex = 2;
            this.pnlSelectLang.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSelectLang_Paint);
            // 
            // comboBoxSelectLang
            // 
            this.comboBoxSelectLang.DisplayMember = "Text";
            this.comboBoxSelectLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSelectLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectLang.ForeColor = System.Drawing.Color.Black;
            this.comboBoxSelectLang.FormattingEnabled = true;
            this.comboBoxSelectLang.ItemHeight = 21;
            this.comboBoxSelectLang.Items.AddRange(new object[] {
            this.comboItemEnUs,
            this.comboItemFr,
            this.comboItemGr,
            this.comboItemJp,
            this.comboItemPt,
            this.comboItemSp});
            this.comboBoxSelectLang.Location = new System.Drawing.Point(276, 7);
            this.comboBoxSelectLang.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxSelectLang.Name = "comboBoxSelectLang";
            this.comboBoxSelectLang.Size = new System.Drawing.Size(121, 27);
            this.comboBoxSelectLang.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxSelectLang.TabIndex = 1;
            this.comboBoxSelectLang.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectLang_SelectedIndexChanged);
            this.comboBoxSelectLang.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSelectLang_KeyPress);
            this.comboBoxSelectLang.Validated += new System.EventHandler(this.comboBoxSelectLang_Validated);
            // 
            // comboItemEnUs
            // 
            this.comboItemEnUs.Text = "English";
            // 
            // comboItemFr
            // 
            this.comboItemFr.Text = "français";
            // 
            // comboItemGr
            // 
            this.comboItemGr.Text = "Deutsch";
            // 
            // comboItemJp
            // 
            this.comboItemJp.Text = "日本の";
            // 
            // comboItemPt
            // 
            this.comboItemPt.Text = "português";
            // 
            // comboItemSp
            // 
            this.comboItemSp.Text = "español";
            // 
            // lblSelectLanguage
            // 
            this.lblSelectLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectLanguage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSelectLanguage.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblSelectLanguage.Location = new System.Drawing.Point(3, 10);
            this.lblSelectLanguage.Name = "lblSelectLanguage";
            this.lblSelectLanguage.Size = new System.Drawing.Size(258, 17);
            this.lblSelectLanguage.TabIndex = 0;
            this.lblSelectLanguage.Text = "Select Language";
            this.lblSelectLanguage.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX_EN
            // 
            this.labelX_EN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_EN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX_EN.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX_EN.Location = new System.Drawing.Point(0, 0);
            this.labelX_EN.Name = "labelX_EN";
            this.labelX_EN.Size = new System.Drawing.Size(522, 95);
            this.labelX_EN.TabIndex = 14;
            this.labelX_EN.Text = "Note: In case you are having trouble connecting to your Yahoo account, make sure you<br><br>\r\n\r\nTurn off <b>'Two Step Authentication' </b>and turn on access for <b>'Less Secure Apps'</b></br></br>.";
            this.labelX_EN.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // SysFrmLoginInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SysFrmLoginInfo";
            this.Size = new System.Drawing.Size(909, 499);
            this.Load += new System.EventHandler(this.SysFrmLoginInfo_Load);
            this.pnlBody.ResumeLayout(false);
            this.tlpbody.ResumeLayout(false);
            this.pnlLoginInfo.ResumeLayout(false);
            this.tlpLoginInfo.ResumeLayout(false);
            this.pnlUserNamelbl.ResumeLayout(false);
            this.pnlUserNametxt.ResumeLayout(false);
            this.pnlUserNametxt.PerformLayout();
            this.pnlPasswordlbl.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlPasswordtxt.ResumeLayout(false);
            this.pnlPasswordtxt.PerformLayout();
            this.pnlRememberCred.ResumeLayout(false);
            this.pnlLoginbtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBoxLoginProgress)).EndInit();
            this.pnlLoginHeader.ResumeLayout(false);
            this.pnlLoginHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbGoogleImage)).EndInit();
            this.pnlSelectLang.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.TableLayoutPanel tlpbody;
        private System.Windows.Forms.Panel pnlLoginInfo;
        private System.Windows.Forms.TableLayoutPanel tlpLoginInfo;
        private System.Windows.Forms.Panel pnlUserNamelbl;
        private DevComponents.DotNetBar.LabelX lblUserName;
        private System.Windows.Forms.Panel pnlUserNametxt;
        private DevComponents.DotNetBar.Controls.TextBoxX txtUserName;
        private System.Windows.Forms.Panel pnlPasswordlbl;
        private DevComponents.DotNetBar.LabelX lblPassword;
        private System.Windows.Forms.Panel pnlPasswordtxt;
        private DevComponents.DotNetBar.Controls.TextBoxX txtPassword;
        private System.Windows.Forms.Panel pnlRememberCred;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbRememberCred;
        private System.Windows.Forms.Panel pnlLoginbtn;
        private System.Windows.Forms.Panel pnlLoginHeader;
        private DevComponents.DotNetBar.LabelX lblLoginHeader;
        private System.Windows.Forms.PictureBox picbGoogleImage;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Panel pnlSelectLang;
        private DevComponents.DotNetBar.LabelX lblSelectLanguage;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxSelectLang;
        private DevComponents.Editors.ComboItem comboItemEnUs;
        private DevComponents.Editors.ComboItem comboItemFr;
        private DevComponents.Editors.ComboItem comboItemGr;
        private DevComponents.Editors.ComboItem comboItemJp;
        private DevComponents.Editors.ComboItem comboItemPt;
        private DevComponents.Editors.ComboItem comboItemSp;
        private System.Windows.Forms.Label lblDomainName;
        private System.Windows.Forms.LinkLabel lblSingleUser;
        public System.Windows.Forms.Label lblInvalidCredentials;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        internal DevComponents.DotNetBar.LabelX labelX_PT;
        internal DevComponents.DotNetBar.LabelX labelX_Ger;
        internal DevComponents.DotNetBar.LabelX labelX_Spanish;
        internal DevComponents.DotNetBar.LabelX labelX_Fr;
        internal DevComponents.DotNetBar.LabelX labelX_Jp;
        internal System.Windows.Forms.LinkLabel lnkLbl_Apps;
        internal System.Windows.Forms.LinkLabel lnkLbl_auth;
        internal System.Windows.Forms.PictureBox pcBoxLoginProgress;
        internal DevComponents.DotNetBar.LabelX labelX_EN;
    }
}
