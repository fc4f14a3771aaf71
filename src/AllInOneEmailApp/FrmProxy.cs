/*
 * Keeps a grid of SOCKS5 proxies in step with a saved file and a working list, and checks the
 * proxies on background threads. Loading and importing both go through AddListItem, which skips
 * host:port pairs already in the grid. The context-menu test probes each row in place. Start
 * instead copies the grid into proxyList and lets timer1 launch probes up to the thread limit, and
 * AddProxyRow appends each result as a new row. Failed proxies are painted dark red, the mark
 * btnRemove looks for. Worker callbacks reach the grid through Invoke, and nothing reaches the
 * file until Save or Clear.
 */
using CmLib.Model;
using Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AllInOneEmailApp.Utils;
using CmLib.Utils;

namespace AllInOneEmailApp
{
    public partial class FrmProxy : KryptonForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        private Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge1;
        private Krypton.Toolkit.KryptonPanel kryptonPanel8;
        private Krypton.Toolkit.KryptonGroupBox kryptonGroupBox2;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private Krypton.Toolkit.KryptonPanel kryptonPanel9;
        private Krypton.Toolkit.KryptonButton btnStart;
        private Krypton.Toolkit.KryptonPanel kryptonPanel11;
        private Krypton.Toolkit.KryptonButton btnStop;
        private Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private Krypton.Toolkit.KryptonPanel kryptonPanel12;
        private Krypton.Toolkit.KryptonButton btnClear;
        private Krypton.Toolkit.KryptonButton btnSave;
        private Krypton.Toolkit.KryptonButton btnRemove;
        private Krypton.Toolkit.KryptonDataGridView dgvProxy;
        private System.Windows.Forms.ContextMenuStrip menuProxy;
        private System.Windows.Forms.ToolStripMenuItem tsmImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem tsmClear;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatus;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;

        /// <summary>
        /// Working list: after a load or import it holds the items added to the grid, and during a
        /// Start run it holds the proxies whose probe has not yet started; timer1 ends the run
        /// once it is empty and no probe thread is alive.
        /// </summary>
        List<ProxyItem> proxyList = new List<ProxyItem>();
        /// <summary>
        /// Every probe thread started since the last Start; timer1 compares the number still alive
        /// with numThread, and Stop interrupts them.
        /// </summary>
        Queue<Thread> testThread = new Queue<Thread>();
        /// <summary>
        /// The window that hosts this one when the main window opens it.
        /// </summary>
        public KryptonForm form;
        public FrmProxy()
        {
            InitializeComponent();
        }

        private void FrmProxy_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            ApplictionHelper.proxy_form_open = false;
        }

        private void FrmProxy_Load(object sender, EventArgs e)
        {
            dgvProxy.AutoGenerateColumns = false;
            //代理列表
            List<ProxyItem> list = FileUtil.ReadProxy();
            // Saved proxies pass through the same duplicate filter as an imported file.
            AddListItem(list);
        }

        private void tsmImport_Click(object sender, EventArgs e)
        {
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "*.txt|*.txt|*.csv|*.csv";
            openFileDialog.Title = ApplictionHelper.LanguageKeys.Import;
            openFileDialog.RestoreDirectory = false;
            if (openFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
            string filePath = openFileDialog.FileName;
            // Any extension other than .txt, including .csv, is read as comma-separated.
            string fileExt = Path.GetExtension(filePath).ToLower();
            List<ProxyItem> list;
            if (fileExt == ".txt")
            {
                list = ImportTxt(filePath);
            }
            else
            {
                list = ImportCsv(filePath);
            }
            AddListItem(list);
        }

        List<ProxyItem> ImportTxt(string path)
        {
            List<string> fileList = File.ReadAllLines(path).ToList();
            // Lines without a numeric port, such as a header, are skipped.
            return fileList.Where(s => !string.IsNullOrWhiteSpace(s) && s.Split(':').Length > 1 && int.TryParse(s.Split(':')[1].Trim(), out _)).Select(a => new ProxyItem
            {
                Host = a.Split(':')[0].Trim(),
                Port = Convert.ToInt32(a.Split(':')[1].Trim()),
                User = a.Split(':').Length > 2 ? a.Split(':')[2].Trim() : "",
                Pass = a.Split(':').Length > 3 ? a.Split(':')[3].Trim() : "",
                ProxyType = EnumProxyType.SOCKS5
            }).ToList();
        }

        /// <summary>
        /// Same rules as ImportTxt with a comma as separator; quoted fields are not unquoted, so
        /// quote characters stay in the values.
        /// </summary>
        List<ProxyItem> ImportCsv(string path)
        {
            List<string> fileList = File.ReadAllLines(path).ToList();
            return fileList.Where(s => !string.IsNullOrWhiteSpace(s) && s.Split(',').Length > 1 && int.TryParse(s.Split(',')[1].Trim(), out _)).Select(a => new ProxyItem
            {
                Host = a.Split(',')[0].Trim(),
                Port = Convert.ToInt32(a.Split(',')[1].Trim()),
                User = a.Split(',').Length > 2 ? a.Split(',')[2].Trim() : "",
                Pass = a.Split(',').Length > 3 ? a.Split(',')[3].Trim() : "",
                ProxyType = EnumProxyType.SOCKS5
            }).ToList();
        }

        /// <summary>
        /// Appends only items whose host:port text is not already in the grid, once each even when
        /// list repeats it, adds them to proxyList and re-sorts by the host column. New rows
        /// show Active or Inactive from the item's Status.
        /// </summary>
        void AddListItem(List<ProxyItem> list)
        {
            //去重
            var address = dgvProxy.Rows.Cast<DataGridViewRow>().Select(a => $"{a.Cells[0].Value}:{a.Cells[1].Value}").ToList();
            var importList = list.Select(a => $"{a.Host}:{a.Port}").Where(s => !address.Contains(s)).Distinct().ToList();
            List<ProxyItem> addList = importList.Select(s => list.FirstOrDefault(a => $"{a.Host}:{a.Port}" == s)).ToList();
            proxyList.AddRange(addList);

            //设置列表
            foreach (ProxyItem proxy in addList)
            {
                dgvProxy.Rows.Add(
                    proxy.Host,
                    proxy.Port,
                    proxy.User,
                    proxy.Pass,
                    proxy.Status ? "Active" : "Inactive"
                    );
            }
            dgvProxy.Sort(Column1, System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Context-menu test that probes the existing grid rows in place. Each row is turned back
        /// into host:port:user:pass text and parsed; rows that do not parse are hidden and grayed,
        /// every other row gets a thread running HttpHelper.TryProxy with the numTimeOut value, and
        /// the callback paints failures dark red. A progress bar is laid over btnStart's panel and
        /// removed once every probe has reported.
        /// </summary>
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            if (dgvProxy.Rows.Count == 0)
            {
                KryptonMessageBox.Show(string.Format(ApplictionHelper.LanguageKeys.LblProxyTest, 0));
                return;
            }

            ProxyItem? ParseProxy(string text)
            {
                if (string.IsNullOrWhiteSpace(text)) return null;

                var trimmed = text.Trim();

                var plainMatch = Regex.Match(trimmed, @"^(?<ip>(?:\d{1,3}\.){3}\d{1,3})\s*(?::|\s+)\s*(?<port>\d{1,5})(?:\s*(?::|\s+)\s*(?<name>[^:]*?)(?:\s*:\s*(?<pass>[\s\S]*?))?)?$");

                if (plainMatch.Success)
                {
                    return new ProxyItem
                    {
                        Host = plainMatch.Groups["ip"].Value,
                        Port = int.Parse(plainMatch.Groups["port"].Value),
                        User = plainMatch.Groups["name"].Success ? plainMatch.Groups["name"].Value.Trim() : string.Empty,
                        Pass = plainMatch.Groups["pass"].Value.Trim(),
                    };
                }

                return null;
            }

            // Rows hidden by an earlier run are shown again before this run decides which to hide.
            foreach (DataGridViewRow r in this.dgvProxy.Rows)
            {
                r.Visible = true;
            }

            // Keeps btnStart and the controls in kryptonPanel12 from being used while probes run;
            // Done turns them back on once the last probe has reported.
            kryptonPanel12.Enabled = false;
            btnStart.Enabled = false;

            // 创建进度条，显示在btnStart所在的Panel中
            Krypton.Toolkit.KryptonProgressBar progressBar = new Krypton.Toolkit.KryptonProgressBar();
            progressBar.Location = new System.Drawing.Point(2, 2);
            progressBar.Dock = DockStyle.Fill;
            progressBar.Maximum = 100;
            progressBar.DrawMode = Krypton.Toolkit.PaletteDrawBorders.None;
            progressBar.ProgressText = string.Empty;
            progressBar.Text = $"0/{proxyList.Count}";

            // 将进度条添加到btnStart所在的Panel中
            this.kryptonPanel9.Controls.Add(progressBar);
            progressBar.BringToFront();

            // Probes started and not yet reported; counted on the UI thread only.
            int running = 0;
            void Done()
            {
                kryptonPanel12.Enabled = true;
                btnStart.Enabled = true;
                // 移除进度条
                progressBar.Parent?.Controls.Remove(progressBar);
                progressBar.Dispose();
                KryptonMessageBox.Show(string.Format(ApplictionHelper.LanguageKeys.LblProxyTest, proxyList.Count));
            }

            for (int i = 0; i < dgvProxy.Rows.Count; i++)
            {
                // Each callback keeps its own row, which the sort below may move.
                DataGridViewRow row = dgvProxy.Rows[i];
                Action<(bool success, ProxyItem proxy)> actionTest = s =>
                {
                    // 使用 Invoke 确保在UI线程上更新
                    this.Invoke(new Action(() =>
                    {
                        // A failed proxy with an empty Pass marks only the Pass cell; otherwise
                        // the whole row turns dark red. btnRemove treats either mark as a failure.
                        if (!s.success)
                        {
                            //小红色
                            if (s.proxy.Pass == "") row.Cells[3].Style.BackColor = Color.DarkRed;
                            else row.DefaultCellStyle.BackColor = Color.DarkRed;
                        }

                        // Any dark-red row, from this run or an earlier one, brings btnRemove back.
                        if (dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.DefaultCellStyle.BackColor == Color.DarkRed || a.Cells[3].Style.BackColor == Color.DarkRed).Count() > 0)
                        {
                            btnRemove.Visible = true;
                        }
                    }));

                    //进度
                    this.Invoke(new Action(() =>
                    {
                        // Position is the number of probes that have reported, of those started.
                        progressBar.Increment(1);
                        progressBar.Text = $"{progressBar.Value}/{progressBar.Maximum}";
                        // The run is finished when every probe has reported.
                        if (--running == 0) Done();
                    }));
                };

                // Cells 0 to 3 are host, port, user and pass, the order AddListItem passes to
                // Rows.Add.
                string text = $"{dgvProxy.Rows[i].Cells[0].Value}:{dgvProxy.Rows[i].Cells[1].Value}:{dgvProxy.Rows[i].Cells[2].Value}:{dgvProxy.Rows[i].Cells[3].Value}";
                var proxy = ParseProxy(text);
                // Unparseable rows get no thread; AddProxyRow later deletes rows hidden this way.
                if (proxy == null)
                {
                    //灰色
                    dgvProxy.Rows[i].Visible = false;
                    this.dgvProxy.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    this.dgvProxy.Rows[i].DefaultCellStyle.ForeColor = Color.DarkGray;
                    continue;
                }

                Thread thread = new Thread(() => HttpHelper.TryProxy(proxy, actionTest, Convert.ToInt32(numTimeOut.Value)));
                thread.Start();
                testThread.Enqueue(thread);
                running++;
            }

            // When every row was hidden no thread started, so no callback will finish the run
            // and it is finished here.
            progressBar.Maximum = running;
            if (running == 0) Done();

            dgvProxy.Sort(Column1, System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Empties the grid and proxyList but leaves the saved file untouched, unlike btnClear.
        /// </summary>
        private void tsmClear_Click(object sender, EventArgs e)
        {
            dgvProxy.Rows.Clear();
            proxyList.Clear();
            dgvProxy.Sort(Column1, System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Starts the throttled run: the grid rows are copied into a fresh proxyList, the thread
        /// queue is reset and timer1 does the launching. The input rows stay in the grid and
        /// AddProxyRow appends each result as a further row, so every proxy ends up with an input
        /// row and a result row. An empty grid only shows the zero-count message.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (dgvProxy.Rows.Count == 0)
            {
                KryptonMessageBox.Show(string.Format(ApplictionHelper.LanguageKeys.LblProxyTest, 0));
                return;
            }
            kryptonPanel12.Enabled = false;
            btnStart.Enabled = false;
            btnClear.Visible = false;
            btnSave.Visible = false;
            btnStop.Visible = true;
            btnRemove.Visible = false;
            testThread = new Queue<Thread>();

            // 创建并配置进度条
            var progressBar = new Krypton.Toolkit.KryptonProgressBar
            {
                Location = new Point(2, 2),
                Dock = DockStyle.Fill,
                Maximum = dgvProxy.Rows.Count,
                DrawMode = Krypton.Toolkit.PaletteDrawBorders.None,
                ProgressText = string.Empty,
            };

            // 将进度条添加到按钮所在的Panel
            kryptonPanel9.Controls.Add(progressBar);
            progressBar.BringToFront();

            proxyList.Clear();
            dgvProxy.Rows.Cast<DataGridViewRow>().ToList().ForEach(r =>
            {
                proxyList.Add(new ProxyItem
                {
                    Host = r.Cells[0].Value.ToString(),
                    Port = Convert.ToInt32(r.Cells[1].Value),
                    User = r.Cells[2].Value.ToString(),
                    Pass = r.Cells[3].Value.ToString(),
                    ProxyType = EnumProxyType.SOCKS5
                });
            });

            timer1.Enabled = true;
        }

        /// <summary>
        /// Ends the run: no further launches, every probe thread still alive is interrupted (each
        /// reports a failure), the run's progress bar goes and the buttons come back.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            //停止
            timer1.Enabled = false;
            kryptonPanel9.Controls.OfType<KryptonProgressBar>().ToList().ForEach(p => p.Dispose());
            foreach (Thread thread in testThread)
            {
                if (thread.IsAlive)
                    thread.Interrupt();
            }
            kryptonPanel12.Enabled = true;
            btnStart.Enabled = true;
            btnClear.Visible = true;
            btnSave.Visible = true;
            btnStop.Visible = false;
        }

        /// <summary>
        /// Launches probes until numThread probe threads are alive; each proxy leaves proxyList as
        /// its probe starts, so it is probed once. Each callback appends the result row and
        /// advances the run's progress bar on the UI thread.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Walking a copy lets this loop remove the proxies it launches from proxyList.
            List<ProxyItem> list = new List<ProxyItem>(proxyList);
            foreach (var proxy in list)
            {
                if (testThread.Count(t => t.IsAlive) < Convert.ToInt32(numThread.Value))
                {
                    proxyList.Remove(proxy);
                    Action<(bool success, ProxyItem proxy)> actionTest = s =>
                    {
                        this.Invoke(new Action(() =>
                        {
                            AddProxyRow(s);
                            kryptonPanel9.Controls.OfType<KryptonProgressBar>().ToList().ForEach(p => p.Increment(1));
                            // Lowering the value below its minimum would throw.
                            if (numThread.Value > numThread.Minimum)
                            {
                                numThread.Value--;
                                numThread.Value++;
                            }
                        }));
                    };

                    Thread thread = new Thread(() => HttpHelper.TryProxy(proxy, actionTest, Convert.ToInt32(numTimeOut.Value)));
                    thread.Start();
                    testThread.Enqueue(thread);
                }
                else
                {
                    break;
                }
            }

            // btnStop_Click is called with null sender and args; it reads neither.
            if (proxyList.Count == 0 && !testThread.Any(t => t.IsAlive))
            {
                timer1.Enabled = false;
                btnStop_Click(null, null);
                kryptonPanel12.Enabled = true;
                btnStart.Enabled = true;
                KryptonMessageBox.Show(string.Format(ApplictionHelper.LanguageKeys.LblProxyTest, dgvProxy.Rows.Count));
            }
        }

        /// <summary>
        /// Appends one result row and paints a failure the same way as the in-place test: only the
        /// Pass cell when Pass is empty, otherwise the whole row. It then deletes every row hidden
        /// by the context-menu test. btnRemove is shown only when this call deleted at least one
        /// hidden row and some row is dark red.
        /// </summary>
        void AddProxyRow((bool success, ProxyItem proxy) result)
        {
            dgvProxy.Rows.Add(
                    result.proxy.Host,
                    result.proxy.Port,
                    result.proxy.User,
                    result.proxy.Pass,
                    result.success ? "Active" : "Inactive"
                    );
            DataGridViewRow dataGridViewRow = dgvProxy.Rows[dgvProxy.Rows.Count - 1];
            if (!result.success)
            {
                if (result.proxy.Pass == "") dataGridViewRow.Cells[3].Style.BackColor = Color.DarkRed;
                else dataGridViewRow.DefaultCellStyle.BackColor = Color.DarkRed;
            }

            int originalCount = dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.Visible == false).Count();
            List<DataGridViewRow> unvisibleRows = dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.Visible == false).ToList();
            unvisibleRows.ForEach(s => dgvProxy.Rows.Remove(s));
            int newCount = dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.Visible == false).Count();

            //移除
            if (originalCount != newCount && dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.DefaultCellStyle.BackColor == Color.DarkRed || a.Cells[3].Style.BackColor == Color.DarkRed).Count() > 0)
            {
                btnRemove.Visible = true;
            }
        }

        /// <summary>
        /// After a Yes, empties the grid, proxyList and the saved file together.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (KryptonMessageBox.Show(ApplictionHelper.LanguageKeys.MsgRemoveProxy, ApplictionHelper.LanguageKeys.LblTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                dgvProxy.Rows.Clear();
                proxyList.Clear();
                FileUtil.SaveProxy([]);
            }
        }

        /// <summary>
        /// Deletes every row with either dark-red mark; proxyList and the saved file keep those
        /// proxies until Save is pressed.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.DefaultCellStyle.BackColor == Color.DarkRed || a.Cells[3].Style.BackColor == Color.DarkRed).ToList();
            rows.ForEach(s => dgvProxy.Rows.Remove(s));
            btnRemove.Visible = false;
        }

        /// <summary>
        /// Saves the grid rather than proxyList, so the file gets the rows as they stand on screen,
        /// removals and sort order included; every entry is stored as SOCKS5.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //保存数据
            List<ProxyItem> list = new List<ProxyItem>();
            foreach (DataGridViewRow row in dgvProxy.Rows)
            {
                list.Add(new ProxyItem
                {
                    Host = row.Cells[0].Value.ToString(),
                    Port = Convert.ToInt32(row.Cells[1].Value.ToString()),
                    User = row.Cells[2].Value.ToString(),
                    Pass = row.Cells[3].Value.ToString(),
                    ProxyType = EnumProxyType.SOCKS5
                });
            }
            FileUtil.SaveProxy(list);
            MessageBox.Show(ApplictionHelper.LanguageKeys.MsgSave);
        }

        /// <summary>
        /// Removes rows whose host cell is the string "0", as hosts are stored.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.Cells[0].Value.Equals("0")).ToList();
            rows.ForEach(s => dgvProxy.Rows.Remove(s));
        }

        /// <summary>
        /// Removes rows whose host cell is exactly the string "f", with case and whitespace
        /// counted.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.Cells[0].Value.Equals("f")).ToList();
            rows.ForEach(s => dgvProxy.Rows.Remove(s));
        }

        /// <summary>
        /// Removes rows whose port cell equals the integer 0; Rows.Add stores ports as int, so a
        /// port of 0 matches.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = dgvProxy.Rows.Cast<DataGridViewRow>().Where(a => a.Cells[1].Value.Equals(0)).ToList();
            rows.ForEach(s => dgvProxy.Rows.Remove(s));
        }
    }
}
