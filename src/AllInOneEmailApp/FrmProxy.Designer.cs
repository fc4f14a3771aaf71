namespace AllInOneEmailApp
{
    partial class FrmProxy
    {
        private Krypton.Toolkit.KryptonNumericUpDown numTimeOut;
        private Krypton.Toolkit.KryptonNumericUpDown numThread;
        private Krypton.Toolkit.KryptonLabel lblTimeOut;
        private Krypton.Toolkit.KryptonLabel lblThread;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPass;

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
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.kryptonBorderEdge1 = new Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonPanel8 = new Krypton.Toolkit.KryptonPanel();
            this.kryptonGroupBox2 = new Krypton.Toolkit.KryptonGroupBox();
            this.dgvProxy = new Krypton.Toolkit.KryptonDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuProxy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.kryptonPanel1 = new Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel12 = new Krypton.Toolkit.KryptonPanel();
            this.lblTimeOut = new Krypton.Toolkit.KryptonLabel();
            this.numTimeOut = new Krypton.Toolkit.KryptonNumericUpDown();
            this.lblThread = new Krypton.Toolkit.KryptonLabel();
            this.numThread = new Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonPanel9 = new Krypton.Toolkit.KryptonPanel();
            this.btnStart = new Krypton.Toolkit.KryptonButton();
            this.kryptonPanel11 = new Krypton.Toolkit.KryptonPanel();
            this.btnStop = new Krypton.Toolkit.KryptonButton();
            this.btnSave = new Krypton.Toolkit.KryptonButton();
            this.btnClear = new Krypton.Toolkit.KryptonButton();
            this.btnRemove = new Krypton.Toolkit.KryptonButton();
            this.kryptonPanel8.SuspendLayout();
            this.kryptonGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProxy)).BeginInit();
            this.menuProxy.SuspendLayout();
            this.kryptonPanel1.SuspendLayout();
            this.kryptonPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThread)).BeginInit();
            this.kryptonPanel9.SuspendLayout();
            this.kryptonPanel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.BackColor = System.Drawing.Color.FromArgb(57, 142, 211);
            this.kryptonBorderEdge1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge1.Height = 1;
            // 
            // kryptonPanel8
            // 
            this.kryptonPanel8.Controls.Add(this.kryptonGroupBox2);
            this.kryptonPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel8.Padding = new System.Windows.Forms.Padding(6);
            // 
            // kryptonGroupBox2
            // 
            this.kryptonGroupBox2.Controls.Add(this.dgvProxy);
            this.kryptonGroupBox2.Controls.Add(this.listView2);
            this.kryptonGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonGroupBox2.Text = "SOCKS5 proxies (right-click to import, test or clear)";
            // 
            // dgvProxy
            // 
            this.dgvProxy.AllowUserToAddRows = false;
            this.dgvProxy.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProxy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.ColPass,
            this.ColStatus});
            this.dgvProxy.ContextMenuStrip = this.menuProxy;
            this.dgvProxy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProxy.Name = "dgvProxy";
            this.dgvProxy.RowHeadersVisible = false;
            this.dgvProxy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column1 .. ColStatus
            // 
            this.Column1.HeaderText = "Host";
            this.Column1.Name = "Column1";
            this.Column2.HeaderText = "Port";
            this.Column2.Name = "Column2";
            this.Column3.HeaderText = "User";
            this.Column3.Name = "Column3";
            this.ColPass.HeaderText = "Pass";
            this.ColPass.Name = "ColPass";
            this.ColStatus.HeaderText = "Status";
            this.ColStatus.Name = "ColStatus";
            // 
            // menuProxy
            // 
            this.menuProxy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmImport,
            this.toolStripMenuItem10,
            this.tsmClear,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.menuProxy.Name = "menuProxy";
            this.tsmImport.Text = "Import (.txt / .csv)";
            this.tsmImport.Click += new System.EventHandler(this.tsmImport_Click);
            this.toolStripMenuItem10.Text = "Test in place";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            this.tsmClear.Text = "Clear list";
            this.tsmClear.Click += new System.EventHandler(this.tsmClear_Click);
            this.toolStripMenuItem1.Text = "Remove host 0";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            this.toolStripMenuItem2.Text = "Remove host f";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            this.toolStripMenuItem3.Text = "Remove port 0";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.columnHeader1.Text = "Host";
            this.columnHeader2.Text = "Port";
            this.columnHeader3.Text = "Status";
            this.listView2.Dock = System.Windows.Forms.DockStyle.Right;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.Visible = false;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.btnRemove);
            this.kryptonPanel1.Controls.Add(this.btnClear);
            this.kryptonPanel1.Controls.Add(this.btnSave);
            this.kryptonPanel1.Controls.Add(this.kryptonPanel11);
            this.kryptonPanel1.Controls.Add(this.kryptonPanel9);
            this.kryptonPanel1.Controls.Add(this.kryptonPanel12);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel1.Height = 46;
            this.kryptonPanel1.Padding = new System.Windows.Forms.Padding(6);
            // 
            // kryptonPanel12
            // 
            this.kryptonPanel12.Controls.Add(this.lblTimeOut);
            this.kryptonPanel12.Controls.Add(this.numTimeOut);
            this.kryptonPanel12.Controls.Add(this.lblThread);
            this.kryptonPanel12.Controls.Add(this.numThread);
            this.kryptonPanel12.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonPanel12.Width = 330;
            this.lblTimeOut.Location = new System.Drawing.Point(0, 8);
            this.lblTimeOut.Text = "Timeout (s)";
            this.numTimeOut.Location = new System.Drawing.Point(80, 5);
            this.numTimeOut.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numTimeOut.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTimeOut.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.numTimeOut.Width = 60;
            this.lblThread.Location = new System.Drawing.Point(165, 8);
            this.lblThread.Text = "Threads";
            this.numThread.Location = new System.Drawing.Point(230, 5);
            this.numThread.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numThread.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numThread.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numThread.Width = 60;
            // 
            // kryptonPanel9
            // 
            this.kryptonPanel9.Controls.Add(this.btnStart);
            this.kryptonPanel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonPanel9.Width = 110;
            this.btnStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // kryptonPanel11
            // 
            this.kryptonPanel11.Controls.Add(this.btnStop);
            this.kryptonPanel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonPanel11.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.kryptonPanel11.Width = 116;
            this.btnStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStop.Text = "Stop";
            this.btnStop.Visible = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSave, btnClear, btnRemove
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave.Text = "Save";
            this.btnSave.Width = 90;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClear.Text = "Clear";
            this.btnClear.Width = 90;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRemove.Text = "Remove failed";
            this.btnRemove.Visible = false;
            this.btnRemove.Width = 110;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // FrmProxy
            // 
            this.ClientSize = new System.Drawing.Size(780, 460);
            this.Controls.Add(this.kryptonPanel8);
            this.Controls.Add(this.kryptonPanel1);
            this.Controls.Add(this.kryptonBorderEdge1);
            this.Name = "FrmProxy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proxy Setting";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmProxy_FormClosed);
            this.Load += new System.EventHandler(this.FrmProxy_Load);
            this.kryptonPanel8.ResumeLayout(false);
            this.kryptonGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProxy)).EndInit();
            this.menuProxy.ResumeLayout(false);
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel12.ResumeLayout(false);
            this.kryptonPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThread)).EndInit();
            this.kryptonPanel9.ResumeLayout(false);
            this.kryptonPanel11.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
