/*
 * A borderless WinForms dialog where the user pastes an activation code and, once activated,
 * enters a quota to upgrade. The constructor runs Activate.ReadJsonFile and then shows
 * Common.Status. It picks a theme colour from the "Product" app setting and enables the upgrade
 * controls only for the "Activated" status. The form stores itself in the shared static
 * Common.m_ObjActivationWindow. The Activate button does no activation itself: it raises the
 * static EActivateBtnClick event with the raw code text, and subscribers handle it. Upgrade opens
 * a URL built from Common.UpgradeLink, the quota and Common.OrderDetailId, then closes.
 */
using LicenseModule.Classes;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LicenseModule.View
{
    public class ActivationWindow : Form
    {
        public delegate void ActivateBtnClick(string ActivationCode);

        /// <summary>
        /// Static, so subscribers are not tied to one window instance and stay attached across
        /// windows until they unsubscribe.
        /// </summary>
        public static event ActivationWindow.ActivateBtnClick EActivateBtnClick;

        private IContainer components;

        public ActivationWindow()
        {
            this.components = null;
            InitializeComponent();
            // Other code, and btnbuy_Click below, reach this form's public labels through this
            // shared reference, so it must be set before the form is used.
            Common.m_ObjActivationWindow = this;
            Activate activate = new Activate();
            activate.ReadJsonFile();
            lblactivationstatus.Text = Common.Status;
            ReadConfig();
            // Matching is a case-insensitive substring test and the first branch that matches
            // wins, e.g. "Yahoo Backup" gives #8f2ab4. If no branch matches, Common.ThemeColor
            // keeps whatever value it already held.
            string prodname = GetSettingValue("Product");

            if (prodname.ToLower().Contains("gmail"))
            {
                Common.ThemeColor = ColorTranslator.FromHtml("#00a8ec");
            }
            else if (prodname.ToLower().Contains("google"))
            {
                Common.ThemeColor = ColorTranslator.FromHtml("#00a8ec");
            }
            else if (prodname.ToLower().Contains("yahoo"))
            {
                Common.ThemeColor = ColorTranslator.FromHtml("#8f2ab4");
            }
            else if (prodname.ToLower().Contains("hot"))
            {
                Common.ThemeColor = ColorTranslator.FromHtml("#f67f21");
            }
            else if (prodname.ToLower().Contains("aol"))
            {
                Common.ThemeColor = ColorTranslator.FromHtml("#00a8ec");
            }
            else if (prodname.ToLower().Contains("zoho"))
            {
                Common.ThemeColor = ColorTranslator.FromHtml("#00a8ec");
            }
            else if (prodname.ToLower().Contains("workmail"))
            {
                Common.ThemeColor = ColorTranslator.FromHtml("#00a8ec");
            }

            // Applied after the colour choice, overriding the DarkOrange set in
            // InitializeComponent.
            ChangeThemeColor();

            // Exact, case-sensitive comparison: any other status text disables both the Upgrade
            // button and the quota box.
            if (Common.Status == "Activated")
            {
                btnUpgrade.Enabled = true;
                groupBox2.Enabled = true;
            }
            else
            {
                btnUpgrade.Enabled = false;
                groupBox2.Enabled = false;
            }
            ActiveControl = ActivationcoderichTextBox;

        }

        public void ChangeThemeColor()
        {

            btnUpgrade.BackColor = Common.ThemeColor;
            btnactivate.BackColor = Common.ThemeColor;
            btndemo.BackColor = Common.ThemeColor;
            tableLayoutPanel2.BackColor = Common.ThemeColor;
            panel1.BackColor = Common.ThemeColor;
        }

        private void btnbuy_Click(object sender, EventArgs e)
        {
            try
            {
                int newq;
                // Pasted text bypasses the KeyPress filter, so TryParse is the real check. For
                // "250" the URL is UpgradeLink + "250&REF=" + OrderDetailId.
                if (txtQuota.Text != null && txtQuota.Text != "" && Int32.TryParse(txtQuota.Text, out newq))
                {
                    Process.Start(Common.UpgradeLink + newq.ToString() + "&REF=" + Common.OrderDetailId);
                    // The form closes only after Process.Start returns without throwing.
                    Close();
                }
                else
                {
                    Common.m_ObjActivationWindow.Validatelabel.Text = "Please enter Valid Quota";
                    Common.m_ObjActivationWindow.Validatelabel.ForeColor = Color.Red;
                }

            }
            catch (Exception ex)
            {
                // Wraps the failure with class and method names and keeps the original as the
                // inner exception.
                throw new Exception("Class :-" + "ActivationWindow" + " , Method :-" + "btnbuy_Click",ex);
            }
        }

        /// <summary>
        /// Reads a key from the executable's own config file. It returns null when appSettings is
        /// empty or when any step throws, including a missing key whose lookup yields null.
        /// </summary>
        public static string GetSettingValue(string keyName)
        {
            string Value = null;
            try
            {
               
                Configuration appConfig = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConfigurationSection appSettingsSection = appConfig.GetSection("appSettings");
                KeyValueConfigurationCollection appSettings = appConfig.AppSettings.Settings;
                if (appSettings.Count != 0)
                {
                    // UnprotectSection changes only the in-memory Configuration object; nothing is
                    // saved back to disk here.
                    if (appSettingsSection.SectionInformation.IsProtected)
                        appSettingsSection.SectionInformation.UnprotectSection();
                    Value = appSettings[keyName].Value;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
            }
            return Value;
        }

        private void btnactivate_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscribers the null-conditional call does nothing, so clicking Activate
                // has no visible effect.
                EActivateBtnClick?.Invoke(ActivationcoderichTextBox.Text);
            }
            catch (Exception ex)
            {
                throw new Exception("Class :-" + "ActivationWindow" + " , Method :-" + "btnactivate_Click", ex);
            }
        }

        private void btndemo_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Unlike GetSettingValue, this gets its configuration from Helper.CreateConfiObject. A
        /// missing "Product Name" or "Product Version" key surfaces as the wrapped exception below.
        /// </summary>
        public static void ReadConfig()
        {
            try
            {
                Configuration objConfiguration = Helper.CreateConfiObject();

                Common.ProductName = objConfiguration.AppSettings.Settings["Product Name"].Value;
                Common.ProductVersion = objConfiguration.AppSettings.Settings["Product Version"].Value;

            }
            catch (Exception ex)
            {
                throw new Exception("Class :-" + "ActivationWindow" + " , Method :-" + "ReadConfig",ex);
            }

        }

        private void ActivationcoderichTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clipboard failures in these three handlers are swallowed, so a failed action leaves the
        /// text box unchanged.
        /// </summary>
        private void CutAction(Object sender, EventArgs e)
        {
            try
            {
                ActivationcoderichTextBox.Cut();
            }
            catch (Exception)
            {
            }
        }

        private void CopyAction(Object sender, EventArgs e)
        {
            try
            {

                // With nothing selected, SelectedText is empty and Clipboard.SetText throws; the
                // catch turns that into a no-op.
                Clipboard.SetText(ActivationcoderichTextBox.SelectedText);
            }
            catch (Exception)
            {
            }
        }

        private void PasteAction(Object sender, EventArgs e)
        {
            try
            {
                if (Clipboard.ContainsText())
                {
                    //replaces the selection, if any, at the caret
                    ActivationcoderichTextBox.SelectedText = Clipboard.GetText(TextDataFormat.Text).ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A new menu is built on every right mouse-up and replaces the previous one. The
        /// Ctrl+X/C/V text is only a label and binds no shortcut.
        /// </summary>
        private void ActivationcoderichTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    ContextMenu menuOptions = new ContextMenu();

                    MenuItem tsmiCut = new MenuItem("Cut          Ctrl+X");
                    tsmiCut.Click += new EventHandler(CutAction);
                    menuOptions.MenuItems.Add(tsmiCut);

                    tsmiCut = new MenuItem("Copy       Ctrl+C");
                    tsmiCut.Click += new EventHandler(CopyAction);
                    menuOptions.MenuItems.Add(tsmiCut);

                    tsmiCut = new MenuItem("Paste       Ctrl+V");
                    tsmiCut.Click += new EventHandler(PasteAction);
                    menuOptions.MenuItems.Add(tsmiCut);
                    ActivationcoderichTextBox.ContextMenu = menuOptions;
                }
            }
            catch (Exception)
            {
            }
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Control keys such as Backspace pass through. '7' is accepted, while 'a' and '.' are
        /// rejected, the dot by the second check.
        /// </summary>
        private void txtQuota_KeyPress(object sender, KeyPressEventArgs e)
        {
            // only allow digit and no dot
            if ((!char.IsControl(e.KeyChar)) && (!char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            if ((e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Despite the names, the main table puts Buttonpanel (title strip) in row 0, Headerpanel
        /// (code and quota) in row 1 and Bodypanel (buttons) in row 2, at 10/78/12 percent of the
        /// height. UseVisualStyleBackColor is false on each button so the BackColor set by
        /// ChangeThemeColor is drawn.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationWindow));
            this.MaintableLayoutPanel = new TableLayoutPanel();
            this.Headerpanel = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox2 = new GroupBox();
            this.txtQuota = new TextBox();
            this.panel5 = new Panel();
            this.Validatelabel = new Label();
            this.panel6 = new Panel();
            this.groupBox1 = new GroupBox();
            this.ActivationcoderichTextBox = new RichTextBox();
            this.panel7 = new Panel();
            this.lblactivationstatus = new Label();
            this.label2 = new Label();
            this.Bodypanel = new Panel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.panel2 = new Panel();
            this.btnUpgrade = new Button();
            this.panel3 = new Panel();
            this.btnactivate = new Button();
            this.panel4 = new Panel();
            this.btndemo = new Button();
            this.Buttonpanel = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.backgroundWorker1 = new BackgroundWorker();
            this.MaintableLayoutPanel.SuspendLayout();
            this.Headerpanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.Bodypanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.Buttonpanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.MaintableLayoutPanel.BackColor = Color.Black;
            this.MaintableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;
            this.MaintableLayoutPanel.ColumnCount = 1;
            this.MaintableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.MaintableLayoutPanel.Controls.Add(this.Headerpanel, 0, 1);
            this.MaintableLayoutPanel.Controls.Add(this.Bodypanel, 0, 2);
            this.MaintableLayoutPanel.Controls.Add(this.Buttonpanel, 0, 0);
            this.MaintableLayoutPanel.Dock = DockStyle.Fill;
            this.MaintableLayoutPanel.Location = new Point(0, 0);
            this.MaintableLayoutPanel.Name = "MaintableLayoutPanel";
            this.MaintableLayoutPanel.RowCount = 3;
            this.MaintableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.MaintableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 78F));
            this.MaintableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 12F));
            this.MaintableLayoutPanel.Size = new Size(494, 414);
            this.MaintableLayoutPanel.TabIndex = 0;

            this.Headerpanel.BackColor = Color.White;
            this.Headerpanel.Controls.Add(this.tableLayoutPanel1);
            this.Headerpanel.Dock = DockStyle.Fill;
            this.Headerpanel.Location = new Point(2, 44);
            this.Headerpanel.Margin = new Padding(0);
            this.Headerpanel.Name = "Headerpanel";
            this.Headerpanel.Size = new Size(490, 316);
            this.Headerpanel.TabIndex = 0;

            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel7, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 82.2695F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 7.801418F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            this.tableLayoutPanel1.Size = new Size(490, 316);
            this.tableLayoutPanel1.TabIndex = 1;

            this.groupBox2.Controls.Add(this.txtQuota);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox2.Location = new Point(27, 269);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(435, 44);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Please Enter Quota to Upgrade";

            this.txtQuota.Dock = DockStyle.Fill;
            this.txtQuota.Location = new Point(3, 18);
            this.txtQuota.Name = "txtQuota";
            this.txtQuota.Size = new Size(429, 22);
            this.txtQuota.TabIndex = 0;
            this.txtQuota.KeyPress += new KeyPressEventHandler(this.txtQuota_KeyPress);

            this.panel5.Controls.Add(this.Validatelabel);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new Point(24, 246);
            this.panel5.Margin = new Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(441, 20);
            this.panel5.TabIndex = 1;

            this.Validatelabel.AutoSize = true;
            this.Validatelabel.Font = new Font("Segoe UI", 9F);
            this.Validatelabel.Location = new Point(145, 2);
            this.Validatelabel.Name = "Validatelabel";
            this.Validatelabel.Size = new Size(0, 15);
            this.Validatelabel.TabIndex = 0;
            this.Validatelabel.TextAlign = ContentAlignment.MiddleCenter;

            this.panel6.Controls.Add(this.groupBox1);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(24, 26);
            this.panel6.Margin = new Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(441, 220);
            this.panel6.TabIndex = 2;

            this.groupBox1.Controls.Add(this.ActivationcoderichTextBox);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Font = new Font("Segoe UI Black", 10F);
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Margin = new Padding(10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(10);
            this.groupBox1.Size = new Size(441, 220);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Please Enter Activation Code";

            this.ActivationcoderichTextBox.BackColor = Color.White;
            this.ActivationcoderichTextBox.Dock = DockStyle.Fill;
            this.ActivationcoderichTextBox.Font = new Font("Segoe UI", 10F);
            this.ActivationcoderichTextBox.Location = new Point(10, 29);
            this.ActivationcoderichTextBox.Name = "ActivationcoderichTextBox";
            this.ActivationcoderichTextBox.Size = new Size(421, 181);
            this.ActivationcoderichTextBox.TabIndex = 0;
            this.ActivationcoderichTextBox.Text = "";
            this.ActivationcoderichTextBox.TextChanged += new EventHandler(this.ActivationcoderichTextBox_TextChanged);
            this.ActivationcoderichTextBox.MouseUp += new MouseEventHandler(this.ActivationcoderichTextBox_MouseUp);

            this.panel7.Controls.Add(this.lblactivationstatus);
            this.panel7.Controls.Add(this.label2);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(24, 0);
            this.panel7.Margin = new Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(441, 26);
            this.panel7.TabIndex = 3;

            this.lblactivationstatus.AutoSize = true;
            this.lblactivationstatus.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.lblactivationstatus.Location = new Point(235, 3);
            this.lblactivationstatus.Name = "lblactivationstatus";
            this.lblactivationstatus.Size = new Size(0, 19);
            this.lblactivationstatus.TabIndex = 1;
            this.lblactivationstatus.TextAlign = ContentAlignment.MiddleCenter;

            this.label2.AutoSize = true;
            this.label2.Font = new Font("Segoe UI", 10F);
            this.label2.Location = new Point(96, 2);
            this.label2.Name = "label2";
            this.label2.Size = new Size(125, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "Activation Status :-";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;

            this.Bodypanel.BackColor = Color.White;
            this.Bodypanel.Controls.Add(this.tableLayoutPanel3);
            this.Bodypanel.Dock = DockStyle.Fill;
            this.Bodypanel.Location = new Point(2, 362);
            this.Bodypanel.Margin = new Padding(0);
            this.Bodypanel.Name = "Bodypanel";
            this.Bodypanel.Size = new Size(490, 50);
            this.Bodypanel.TabIndex = 1;

            this.tableLayoutPanel3.BackColor = Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel3.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel4, 4, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel3.Size = new Size(490, 50);
            this.tableLayoutPanel3.TabIndex = 0;

            this.panel2.Controls.Add(this.btnUpgrade);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(141, 44);
            this.panel2.TabIndex = 0;

            this.btnUpgrade.BackColor = Color.DarkOrange;
            this.btnUpgrade.Dock = DockStyle.Fill;
            this.btnUpgrade.FlatStyle = FlatStyle.Flat;
            this.btnUpgrade.Font = new Font("Segoe UI", 12F);
            this.btnUpgrade.Location = new Point(0, 0);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new Size(141, 44);
            this.btnUpgrade.TabIndex = 0;
            this.btnUpgrade.Text = "Upgrade";
            this.btnUpgrade.UseVisualStyleBackColor = false;
            this.btnUpgrade.Click += new EventHandler(this.btnbuy_Click);

            this.panel3.Controls.Add(this.btnactivate);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(174, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(141, 44);
            this.panel3.TabIndex = 1;

            this.btnactivate.BackColor = Color.DarkOrange;
            this.btnactivate.Dock = DockStyle.Fill;
            this.btnactivate.FlatStyle = FlatStyle.Flat;
            this.btnactivate.Font = new Font("Segoe UI", 12F);
            this.btnactivate.Location = new Point(0, 0);
            this.btnactivate.Name = "btnactivate";
            this.btnactivate.Size = new Size(141, 44);
            this.btnactivate.TabIndex = 0;
            this.btnactivate.Text = "Activate";
            this.btnactivate.UseVisualStyleBackColor = false;
            this.btnactivate.Click += new EventHandler(this.btnactivate_Click);

            this.panel4.Controls.Add(this.btndemo);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(345, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(142, 44);
            this.panel4.TabIndex = 2;

            this.btndemo.BackColor = Color.DarkOrange;
            this.btndemo.Dock = DockStyle.Fill;
            this.btndemo.FlatStyle = FlatStyle.Flat;
            this.btndemo.Font = new Font("Segoe UI", 12F);
            this.btndemo.Location = new Point(0, 0);
            this.btndemo.Name = "btndemo";
            this.btndemo.Size = new Size(142, 44);
            this.btndemo.TabIndex = 0;
            this.btndemo.Text = "Cancel";
            this.btndemo.UseVisualStyleBackColor = false;
            this.btndemo.Click += new EventHandler(this.btndemo_Click);

            this.Buttonpanel.BackColor = Color.FromArgb(61, 150, 242);
            this.Buttonpanel.Controls.Add(this.tableLayoutPanel2);
            this.Buttonpanel.Dock = DockStyle.Fill;
            this.Buttonpanel.Location = new Point(2, 2);
            this.Buttonpanel.Margin = new Padding(0);
            this.Buttonpanel.Name = "Buttonpanel";
            this.Buttonpanel.Size = new Size(490, 40);
            this.Buttonpanel.TabIndex = 2;

            this.tableLayoutPanel2.BackColor = Color.DarkOrange;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 90F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(490, 40);
            this.tableLayoutPanel2.TabIndex = 0;
            this.tableLayoutPanel2.Paint += new PaintEventHandler(this.tableLayoutPanel2_Paint);

            this.panel1.BackColor = Color.DarkOrange;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(441, 40);
            this.panel1.TabIndex = 0;

            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 14F);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(1, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(168, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "License Activation ";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(494, 414);
            this.Controls.Add(this.MaintableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "ActivationWindow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ActivationWindow";
            this.MaintableLayoutPanel.ResumeLayout(false);
            this.Headerpanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.Bodypanel.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.Buttonpanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private TableLayoutPanel MaintableLayoutPanel;
        private Panel Headerpanel;
        private Panel Bodypanel;
        private Panel Buttonpanel;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel2;
        private Button btnUpgrade;
        private Panel panel3;
        private Button btnactivate;
        private Panel panel4;
        private Button btndemo;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel1;
        private Label label1;
        private Panel panel5;
        /// <summary>
        /// Public so code holding Common.m_ObjActivationWindow can write validation messages.
        /// </summary>
        public Label Validatelabel;
        private Panel panel6;
        private GroupBox groupBox1;
        private RichTextBox ActivationcoderichTextBox;
        private Panel panel7;
        /// <summary>
        /// Public so the status text can be updated from outside after activation.
        /// </summary>
        public Label lblactivationstatus;
        private Label label2;
        private GroupBox groupBox2;
        private TextBox txtQuota;
        private BackgroundWorker backgroundWorker1;
    }
}
