namespace AllInOneEmail
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components;
        private Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge1;
        private Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private Krypton.Toolkit.KryptonPanel kryptonPanel4;
        private Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private Krypton.Toolkit.KryptonPanel kryptonPanel5;
        private Krypton.Toolkit.KryptonButton btnStart;
        private Krypton.Toolkit.KryptonManager kryptonManager1;
        private Krypton.Toolkit.KryptonGroupBox kryptonGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private Krypton.Toolkit.KryptonComboBox comEngine;
        private Krypton.Toolkit.KryptonComboBox comLanguage;
        private Krypton.Toolkit.KryptonNumericUpDown nudMaxNum;
        private Krypton.Toolkit.KryptonNumericUpDown nudDelay;
        private Krypton.Toolkit.KryptonPanel kryptonPanel6;
        private Krypton.Toolkit.KryptonPanel kryptonPanel7;
        private Krypton.Toolkit.KryptonButton btnMap;
        private Krypton.Toolkit.KryptonButton btnClear;
        private Krypton.Toolkit.KryptonButton btnExport;
        private Krypton.Toolkit.KryptonLabel labEmail;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Krypton.Toolkit.KryptonLabel labUrl;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Krypton.Toolkit.KryptonPanel kryptonPanel8;
        private Krypton.Toolkit.KryptonDataGridView dgvList;
        private Krypton.Toolkit.KryptonDropButton btnStop;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private Krypton.Toolkit.KryptonNumericUpDown nudThreads;
        private Krypton.Toolkit.KryptonGroupBox kryptonGroupBox4;
        private Krypton.Toolkit.KryptonGroupBox kryptonGroupBox3;
        private Krypton.Toolkit.KryptonTextBox txtKeyword;
        private Krypton.Toolkit.KryptonGroupBox kryptonGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private System.Windows.Forms.RadioButton rbPerson;
        private System.Windows.Forms.RadioButton rbBusiness;
        private Krypton.Toolkit.KryptonTextBox txtEmail;
        private Krypton.Toolkit.KryptonPanel kryptonPanel9;
        private System.Windows.Forms.CheckedListBox cbSocialList;
        private Krypton.Toolkit.KryptonButton btnAdd;
        private Krypton.Toolkit.KryptonPanel kryptonPanel10;
        private Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private System.Windows.Forms.CheckBox cbProxy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private Krypton.Toolkit.KryptonPanel kryptonPanel11;
        private Krypton.Toolkit.KryptonLabel labLog;
        private Krypton.Toolkit.KryptonButton btnProxy;
        private Krypton.Toolkit.KryptonButton btnRemove;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.ContextMenuStrip menuBrowser;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private Krypton.Toolkit.KryptonPanel kryptonPanel12;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip cmsDomain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem tsmLabel1;
        private Krypton.Toolkit.KryptonButton btnAbout;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.kryptonBorderEdge1 = new Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonPanel1 = new Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel2 = new Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel4 = new Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel3 = new Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel5 = new Krypton.Toolkit.KryptonPanel();
            this.btnStart = new Krypton.Toolkit.KryptonButton();
            this.kryptonManager1 = new Krypton.Toolkit.KryptonManager();
            this.kryptonGroupBox1 = new Krypton.Toolkit.KryptonGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.kryptonLabel3 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new Krypton.Toolkit.KryptonLabel();
            this.comEngine = new Krypton.Toolkit.KryptonComboBox();
            this.comLanguage = new Krypton.Toolkit.KryptonComboBox();
            this.nudMaxNum = new Krypton.Toolkit.KryptonNumericUpDown();
            this.nudDelay = new Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonPanel6 = new Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel7 = new Krypton.Toolkit.KryptonPanel();
            this.btnMap = new Krypton.Toolkit.KryptonButton();
            this.btnClear = new Krypton.Toolkit.KryptonButton();
            this.btnExport = new Krypton.Toolkit.KryptonButton();
            this.btnAbout = new Krypton.Toolkit.KryptonButton();
            this.labEmail = new Krypton.Toolkit.KryptonLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labUrl = new Krypton.Toolkit.KryptonLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.kryptonPanel8 = new Krypton.Toolkit.KryptonPanel();
            this.dgvList = new Krypton.Toolkit.KryptonDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnStop = new Krypton.Toolkit.KryptonDropButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.kryptonLabel7 = new Krypton.Toolkit.KryptonLabel();
            this.nudThreads = new Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonGroupBox4 = new Krypton.Toolkit.KryptonGroupBox();
            this.kryptonGroupBox3 = new Krypton.Toolkit.KryptonGroupBox();
            this.txtKeyword = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonGroupBox2 = new Krypton.Toolkit.KryptonGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.kryptonLabel6 = new Krypton.Toolkit.KryptonLabel();
            this.rbPerson = new System.Windows.Forms.RadioButton();
            this.rbBusiness = new System.Windows.Forms.RadioButton();
            this.txtEmail = new Krypton.Toolkit.KryptonTextBox();
            this.kryptonPanel9 = new Krypton.Toolkit.KryptonPanel();
            this.cbSocialList = new System.Windows.Forms.CheckedListBox();
            this.btnAdd = new Krypton.Toolkit.KryptonButton();
            this.kryptonPanel10 = new Krypton.Toolkit.KryptonPanel();
            this.kryptonLabel2 = new Krypton.Toolkit.KryptonLabel();
            this.cbProxy = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.kryptonPanel11 = new Krypton.Toolkit.KryptonPanel();
            this.labLog = new Krypton.Toolkit.KryptonLabel();
            this.btnProxy = new Krypton.Toolkit.KryptonButton();
            this.btnRemove = new Krypton.Toolkit.KryptonButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.menuBrowser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.kryptonPanel12 = new Krypton.Toolkit.KryptonPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmsDomain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLabel1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.BackColor = System.Drawing.Color.FromArgb(57, 142, 211);
            this.kryptonBorderEdge1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge1.Height = 1;
            // 
            // kryptonPanel1: the search settings, four group boxes side by side
            // 
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox1);
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox4);
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox3);
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox2);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel1.Height = 210;
            this.kryptonPanel1.Padding = new System.Windows.Forms.Padding(6);
            // 
            // kryptonGroupBox2: what to search for
            // 
            this.kryptonGroupBox2.Controls.Add(this.tableLayoutPanel3);
            this.kryptonGroupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonGroupBox2.Text = "Search for";
            this.kryptonGroupBox2.Width = 270;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.Controls.Add(this.kryptonPanel9, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.kryptonLabel6, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.kryptonPanel12, 0, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.RowCount = 3;
            this.kryptonPanel9.Controls.Add(this.rbBusiness);
            this.kryptonPanel9.Controls.Add(this.rbPerson);
            this.kryptonPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel9.Height = 30;
            this.rbBusiness.AutoSize = true;
            this.rbBusiness.Checked = true;
            this.rbBusiness.Location = new System.Drawing.Point(3, 5);
            this.rbBusiness.Text = "Business";
            this.rbBusiness.CheckedChanged += new System.EventHandler(this.rbBusiness_CheckedChanged);
            this.rbPerson.AutoSize = true;
            this.rbPerson.Location = new System.Drawing.Point(110, 5);
            this.rbPerson.Text = "Person";
            this.rbPerson.CheckedChanged += new System.EventHandler(this.rbPerson_CheckedChanged);
            this.kryptonLabel6.Text = "Domain, or name@domain";
            this.kryptonPanel12.Controls.Add(this.txtEmail);
            this.kryptonPanel12.Controls.Add(this.pictureBox3);
            this.kryptonPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel12.Height = 30;
            this.txtEmail.Location = new System.Drawing.Point(0, 3);
            this.txtEmail.Width = 220;
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(57, 142, 211);
            this.pictureBox3.Location = new System.Drawing.Point(228, 5);
            this.pictureBox3.Size = new System.Drawing.Size(18, 18);
            // 
            // kryptonGroupBox3: the keyword
            // 
            this.kryptonGroupBox3.Controls.Add(this.txtKeyword);
            this.kryptonGroupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonGroupBox3.Text = "Keyword";
            this.kryptonGroupBox3.Width = 150;
            this.txtKeyword.Location = new System.Drawing.Point(8, 24);
            this.txtKeyword.Width = 130;
            // 
            // kryptonGroupBox4: social media
            // 
            this.kryptonGroupBox4.Controls.Add(this.cbSocialList);
            this.kryptonGroupBox4.Controls.Add(this.kryptonPanel10);
            this.kryptonGroupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonGroupBox4.Text = "Social media";
            this.kryptonGroupBox4.Width = 160;
            this.cbSocialList.CheckOnClick = true;
            this.cbSocialList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel10.Controls.Add(this.btnRemove);
            this.kryptonPanel10.Controls.Add(this.btnAdd);
            this.kryptonPanel10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel10.Height = 30;
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAdd.Text = "Add";
            this.btnAdd.Width = 80;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Width = 80;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // kryptonGroupBox1: engine, language, limits and proxy
            // 
            this.kryptonGroupBox1.Controls.Add(this.tableLayoutPanel2);
            this.kryptonGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonGroupBox1.Text = "Settings";
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comEngine, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.comLanguage, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel4, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.nudMaxNum, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel5, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.nudDelay, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel7, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.nudThreads, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel2, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.kryptonPanel6, 1, 5);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.RowCount = 6;
            this.kryptonLabel1.Text = "Engine";
            this.comEngine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonLabel3.Text = "Language";
            this.comLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonLabel4.Text = "Maximum";
            this.nudMaxNum.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudMaxNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaxNum.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.kryptonLabel5.Text = "Delay (s)";
            this.nudDelay.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.nudDelay.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.kryptonLabel7.Text = "Threads";
            this.nudThreads.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudThreads.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudThreads.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.kryptonLabel2.Text = "Proxy";
            this.kryptonPanel6.Controls.Add(this.btnProxy);
            this.kryptonPanel6.Controls.Add(this.cbProxy);
            this.kryptonPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel6.Height = 30;
            this.cbProxy.AutoSize = true;
            this.cbProxy.Location = new System.Drawing.Point(0, 5);
            this.cbProxy.Text = "Use";
            this.cbProxy.CheckedChanged += new System.EventHandler(this.cbProxy_CheckedChanged);
            this.btnProxy.Location = new System.Drawing.Point(55, 0);
            this.btnProxy.Size = new System.Drawing.Size(80, 26);
            this.btnProxy.Text = "Proxies...";
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // kryptonPanel5: the action bar
            // 
            this.kryptonPanel5.Controls.Add(this.kryptonPanel7);
            this.kryptonPanel5.Controls.Add(this.btnAbout);
            this.kryptonPanel5.Controls.Add(this.btnMap);
            this.kryptonPanel5.Controls.Add(this.btnClear);
            this.kryptonPanel5.Controls.Add(this.btnExport);
            this.kryptonPanel5.Controls.Add(this.btnStop);
            this.kryptonPanel5.Controls.Add(this.btnStart);
            this.kryptonPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel5.Height = 40;
            this.kryptonPanel5.Padding = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.btnStart.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnStart.Text = "Start";
            this.btnStart.Width = 90;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.btnStop.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnStop.Enabled = false;
            this.btnStop.Text = "Stop";
            this.btnStop.Width = 90;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.btnExport.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnExport.Text = "Export";
            this.btnExport.Width = 90;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClear.Text = "Clear";
            this.btnClear.Width = 90;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.btnMap.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMap.Text = "Sites";
            this.btnMap.Width = 90;
            this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
            this.btnAbout.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAbout.Text = "About";
            this.btnAbout.Width = 90;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            this.kryptonPanel7.Controls.Add(this.labEmail);
            this.kryptonPanel7.Controls.Add(this.pictureBox2);
            this.kryptonPanel7.Controls.Add(this.labUrl);
            this.kryptonPanel7.Controls.Add(this.pictureBox1);
            this.kryptonPanel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.kryptonPanel7.Width = 330;
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(57, 142, 211);
            this.pictureBox1.Location = new System.Drawing.Point(0, 10);
            this.pictureBox1.Size = new System.Drawing.Size(12, 12);
            this.labUrl.Location = new System.Drawing.Point(16, 8);
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(57, 142, 211);
            this.pictureBox2.Location = new System.Drawing.Point(150, 10);
            this.pictureBox2.Size = new System.Drawing.Size(12, 12);
            this.labEmail.Location = new System.Drawing.Point(166, 8);
            // 
            // splitContainer1: the results beside the browser pane
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Panel1.Controls.Add(this.kryptonPanel8);
            this.splitContainer1.Panel2.Controls.Add(this.webBrowser1);
            this.splitContainer1.SplitterDistance = 560;
            this.kryptonPanel8.Controls.Add(this.dgvList);
            this.kryptonPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgvList.ContextMenuStrip = this.cmsDomain;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.RowHeadersVisible = false;
            this.Column1.FillWeight = 30F;
            this.Column1.HeaderText = "No.";
            this.Column1.Name = "Column1";
            this.Column2.HeaderText = "Email";
            this.Column2.Name = "Column2";
            this.Column3.FillWeight = 60F;
            this.Column3.HeaderText = "User";
            this.Column3.Name = "Column3";
            this.Column4.FillWeight = 60F;
            this.Column4.HeaderText = "Domain";
            this.Column4.Name = "Column4";
            this.webBrowser1.ContextMenuStrip = this.menuBrowser;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // the menus: cmsDomain on the grid, menuBrowser on the browser pane
            // 
            this.cmsDomain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8});
            this.menuBrowser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.toolStripMenuItem1.Text = "Open";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            this.toolStripMenuItem2.Text = "Look up";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            this.toolStripMenuItem3.Text = "Copy";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            this.toolStripMenuItem4.Text = "Edit";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            this.toolStripMenuItem5.Text = "Delete row";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            this.toolStripMenuItem6.Text = "Select all";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            this.toolStripMenuItem7.Text = "Export to Excel";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            this.toolStripMenuItem8.Text = "Export to text";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            this.tsmLabel1.Text = "Open latest exports";
            // 
            // tableLayoutPanel1: the progress bar and the log line
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.kryptonPanel11, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Height = 30;
            this.tableLayoutPanel1.RowCount = 1;
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel11.Controls.Add(this.labLog);
            this.kryptonPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labLog.Location = new System.Drawing.Point(3, 5);
            // 
            // kryptonPanel2, 3 and 4 frame the window's parts
            // 
            this.kryptonPanel2.Controls.Add(this.splitContainer1);
            this.kryptonPanel2.Controls.Add(this.kryptonPanel5);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel3.Controls.Add(this.kryptonPanel2);
            this.kryptonPanel3.Controls.Add(this.kryptonPanel1);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel4.Controls.Add(this.kryptonPanel3);
            this.kryptonPanel4.Controls.Add(this.tableLayoutPanel1);
            this.kryptonPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // FrmMain
            // 
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.kryptonPanel4);
            this.Controls.Add(this.kryptonBorderEdge1);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AllInOneEmail";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreads)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
