/*
 * Exercises the proxy and domain files of FileUtil, the Excel export of ExcelUtil and the FrmProxy
 * window, using test data and local sockets. Each test gets fresh data from the constructor, then
 * drives the code directly or through private handlers reached with Ui.Call and Ui.Field, pumping
 * the message loop with Ui.PumpUntil while background work finishes. Proxy builds entries, and
 * Describe and Rows turn saved lists and grid contents into strings so one assertion checks order
 * and every field.
 */
using AllInOneEmailApp;
using AllInOneEmailApp.Properties;
using AllInOneEmailApp.Utils;
using CmLib.Model;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace AllInOneEmail.Tests
{
    public class AppLibraryTests
    {
        public AppLibraryTests()
        {
            // xUnit creates a new instance for every test, so UseTestData runs before each one.
            Ui.UseTestData();
        }

        static ProxyItem Proxy(string host, int port, string user = "", string pass = "") =>
            new ProxyItem { Host = host, Port = port, User = user, Pass = pass, ProxyType = EnumProxyType.SOCKS5 };

        static string Describe(IEnumerable<ProxyItem> list) => string.Join(";", list.Select(p => $"{p.Host}:{p.Port}:{p.User}:{p.Pass}:{p.ProxyType}"));

        /// <summary>
        /// Joins each row's cells with colons; as the asserts read it, the fifth cell is a status
        /// such as Inactive rather than the saved proxy type.
        /// </summary>
        static List<string> Rows(FrmProxy form) =>
            Ui.Field<DataGridView>(form, "dgvProxy").Rows.Cast<DataGridViewRow>().Select(r => string.Join(":", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();

        [Fact]
        public void FileUtilKeepsProxiesAndDomains()
        {
            FileUtil.SaveProxy(new List<ProxyItem> { Proxy("10.0.0.1", 1080, "u", "p"), Proxy("10.0.0.2", 9050) });
            Assert.Equal("10.0.0.1:1080:u:p:SOCKS5;10.0.0.2:9050:::SOCKS5", Describe(FileUtil.ReadProxy()));

            FileUtil.SaveDomain(new List<string> { "acme-widgets.com", "", "globex.org" });
            Assert.Equal(new[] { "acme-widgets.com", "", "globex.org" }, FileUtil.ReadDomain());
        }

        [Fact]
        public void BadProxyLineGivesEmptyListBugLineAndLoggedMailAttempt()
        {
            // Points mail at an unused port; the test then waits for an SmtpException in today's
            // log as the sign that a mail attempt was made and failed.
            Settings.Default["MailPort"] = Server.FreePort();
            File.WriteAllText(Path.Combine(Ui.DataFolder, "proxy.text"), "10.0.0.1\t1080\nnot a proxy\n");
            // Counting the lines already in bug.txt (0 when it is absent) lets the later assert
            // check for growth, whatever earlier tests wrote.
            int bugLines = File.Exists("bug.txt") ? File.ReadAllLines("bug.txt").Length : 0;
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", $"{DateTime.Now:yyyyMMdd}.log");
            // Split gives one more piece than there are matches: a log holding two SmtpException
            // texts splits into 3, and a missing log counts 0; only the rise from before is used,
            // so the offset cancels.
            Func<int> mailErrors = () => File.Exists(log) ? File.ReadAllText(log).Split(new[] { "SmtpException" }, StringSplitOptions.None).Length : 0;
            int before = mailErrors();

            // One bad line empties the whole result, the valid first line included.
            Assert.Empty(FileUtil.ReadProxy());

            Assert.True(File.ReadAllLines("bug.txt").Length > bugLines);
            // The log entry may land after ReadProxy returns, so the test pumps until the count
            // rises instead of checking once.
            Ui.PumpUntil(() => mailErrors() > before);
        }

        [Fact]
        public void ExcelUtilWritesAWorkbookOfAddresses()
        {
            string path = Path.Combine(Ui.DataFolder, "export.xlsx");
            var list = new[] { "a@acme-widgets.com", "b@acme-widgets.com" }.Select(a => new ResultModel { EmailAddress = new List<string> { a } }).ToList();

            // A file inside a folder that doesn't exist makes both export calls report failure,
            // with a non-empty error in the out parameter.
            Assert.False(ExcelUtil.CreateExcelLargeData(list, Path.Combine(Ui.DataFolder, "missing", "x.xlsx"), out string error));
            Assert.NotEmpty(error);
            Assert.False(ExcelUtil.ExportToExcel(list, Path.Combine(Ui.DataFolder, "missing", "x.xlsx")).Item1);
            Assert.Equal(string.Empty, ExcelUtil.ExportToExcel(list, path).Item2);
            Assert.True(ExcelUtil.CreateExcelLargeData(list, path, out string written));
            Assert.Equal(path, written);

            using (var doc = SpreadsheetDocument.Open(path, false))
            {
                // Values are read straight from CellValue, so the text must sit in each cell, not
                // in a shared string table where CellValue would hold an index; the rows are a
                // header, Email, then one per address in list order.
                var rows = doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>()
                    .Select(r => string.Join(",", r.Elements<Cell>().Select(c => c.CellValue.Text))).ToList();
                Assert.Equal(new[] { "Email", "a@acme-widgets.com", "b@acme-widgets.com" }, rows);
            }
        }

        [Fact]
        public void LoadsSavedProxiesImportsTxtAndCsvWithoutDuplicatesRemovesHostZeroAndSavesTheGrid()
        {
            // Three saved entries, one host and port given twice; the grid shows two rows, the
            // entry with a login first, the duplicate gone and Inactive as the status.
            FileUtil.SaveProxy(new List<ProxyItem> { Proxy("10.0.0.2", 1080), Proxy("10.0.0.1", 1080, "u", "p"), Proxy("10.0.0.2", 1080) });
            string txt = Path.Combine(Ui.DataFolder, "import.txt"), csv = Path.Combine(Ui.DataFolder, "import.csv");
            // Besides two new usable lines, the text file has a header, a blank line, a copy of a
            // saved proxy, the same host-0 line twice and a line with no port.
            File.WriteAllLines(txt, new[] { "host:port", "10.0.0.3:1081:tom:pw", "", "10.0.0.1:1080", "0:1080", "0:1080", "10.0.0.9" });
            File.WriteAllLines(csv, new[] { "Host,Port", "10.0.0.4, 1082" });

            using (var form = new FrmProxy())
            {
                form.Show();
                Assert.Equal(new[] { "10.0.0.1:1080:u:p:Inactive", "10.0.0.2:1080:::Inactive" }, Rows(form));

                Ui.Call(form, "AddListItem", Ui.Call(form, "ImportTxt", txt));
                Ui.Call(form, "AddListItem", Ui.Call(form, "ImportCsv", csv));
                // Worked count: 2 loaded rows, plus the login line, one row for both host-0 lines
                // and the CSV line, give 5; the header, blank, copy and port-less lines add
                // nothing.
                Assert.Equal(5, Rows(form).Count);
                Ui.Call(form, "toolStripMenuItem1_Click", null, EventArgs.Empty);
                Assert.Equal(4, Rows(form).Count);

                Assert.Equal(1, Ui.AnsweringBoxes(() => Ui.Call(form, "btnSave_Click", null, EventArgs.Empty)));
                // The file now holds the four grid rows in grid order with the SOCKS5 type, and
                // the CSV port is read as 1082 despite the space after the comma.
                Assert.Equal("10.0.0.1:1080:u:p:SOCKS5;10.0.0.2:1080:::SOCKS5;10.0.0.3:1081:tom:pw:SOCKS5;10.0.0.4:1082:::SOCKS5", Describe(FileUtil.ReadProxy()));
            }
        }

        [Fact]
        public void StartProbesEachProxyOnceWithinThreadsAndStopEndsTheRunOnASilentProxy()
        {
            // Started but never accepted from, so a connection reaches the backlog and gets no
            // reply; this is the proxy whose probe hangs.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            using (var socks = Server.Socks())
            {
                silent.Start();
                int silentPort = ((IPEndPoint)silent.LocalEndpoint).Port;
                var deadPorts = Enumerable.Range(0, 4).Select(i => Server.FreePort()).ToList();
                // Five entries: four on ports from FreePort, which the asserts expect to end
                // Inactive, then the working SOCKS server with a login.
                FileUtil.SaveProxy(deadPorts.Select(p => Proxy("127.0.0.1", p, "tester", "secret")).Append(Proxy("127.0.0.1", socks.Port, "tester", "secret")).ToList());
                using (var form = new FrmProxy())
                {
                    form.Show();
                    var grid = Ui.Field<DataGridView>(form, "dgvProxy");
                    var start = Ui.Field<Button>(form, "btnStart");
                    Ui.Field<NumericUpDown>(form, "numThread").Value = 1;
                    Ui.Field<NumericUpDown>(form, "numTimeOut").Value = 30;
                    // A run counts as over only when start and kryptonPanel12 are enabled again
                    // and kryptonPanel9 holds no progress bar.
                    Func<bool> runEnded = () => start.Enabled && Ui.Field<Control>(form, "kryptonPanel12").Enabled && !Ui.Field<Control>(form, "kryptonPanel9").Controls.OfType<ProgressBar>().Any();

                    ProgressBar bar = null;
                    Assert.Equal(1, Ui.AnsweringBoxes(() =>
                    {
                        start.PerformClick();
                        bar = Ui.Field<Control>(form, "kryptonPanel9").Controls.OfType<ProgressBar>().Single();
                        Ui.PumpUntil(runEnded);
                    }));
                    // 5 of 5: every proxy advanced the bar once.
                    Assert.Equal((5, 5), (bar.Value, bar.Maximum));

                    // The five loaded rows stay; results arrive as new rows after them, and
                    // comparing sorted ports proves there is one result per proxy.
                    var results = grid.Rows.Cast<DataGridViewRow>().Skip(5).ToList();
                    Assert.Equal(deadPorts.Append(socks.Port).OrderBy(p => p), results.Select(r => (int)r.Cells[1].Value).OrderBy(p => p));
                    var live = results.Single(r => (int)r.Cells[1].Value == socks.Port);
                    var dead = results.Where(r => r != live).ToList();
                    Assert.Equal("Active", live.Cells[4].Value);
                    Assert.All(dead, r => Assert.Equal("Inactive", r.Cells[4].Value));
                    Assert.All(dead, r => Assert.Equal(Color.DarkRed, r.DefaultCellStyle.BackColor));
                    Assert.NotEqual(Color.DarkRed, live.DefaultCellStyle.BackColor);

                    // 10 rows (5 loaded plus 5 results) drop to 6, the same count as the four dead
                    // results going.
                    Ui.Call(form, "btnRemove_Click", null, EventArgs.Empty);
                    Assert.Equal(6, grid.Rows.Count);

                    Ui.Call(form, "tsmClear_Click", null, EventArgs.Empty);
                    Ui.Call(form, "AddListItem", new List<ProxyItem> { Proxy("127.0.0.1", silentPort) });
                    Assert.Equal(0, Ui.AnsweringBoxes(() =>
                    {
                        start.PerformClick();
                        // An empty proxyList means the silent proxy was taken for probing, so Stop
                        // lands while that probe waits.
                        Ui.PumpUntil(() => Ui.Field<List<ProxyItem>>(form, "proxyList").Count == 0);
                        Ui.Field<Button>(form, "btnStop").PerformClick();
                        Ui.PumpUntil(() => runEnded() && grid.Rows.Count == 2, 5);
                        // An extra second of pumping lets late updates from the stopped probe
                        // arrive before the asserts, so a stray row or box would show.
                        var settled = DateTime.Now.AddSeconds(1);
                        Ui.PumpUntil(() => DateTime.Now > settled);
                    }));
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal("Inactive", grid.Rows[1].Cells[4].Value);
                }
            }
            silent.Stop();
        }

        [Fact]
        public void TestInPlaceMarksOnlyTheDeadProxyAndGivesTheControlsBack()
        {
            using (var socks = Server.Socks())
            {
                int deadPort = Server.FreePort();
                FileUtil.SaveProxy(new List<ProxyItem> { Proxy("127.0.0.1", socks.Port, "tester", "secret"), Proxy("127.0.0.1", deadPort) });
                using (var form = new FrmProxy())
                {
                    form.Show();
                    // Rows are captured before the run, so the asserts read the marks made on
                    // these existing rows.
                    var rows = Ui.Field<DataGridView>(form, "dgvProxy").Rows.Cast<DataGridViewRow>().ToList();
                    var start = Ui.Field<Button>(form, "btnStart");

                    Assert.Equal(1, Ui.AnsweringBoxes(() =>
                    {
                        Ui.Call(form, "toolStripMenuItem10_Click", null, EventArgs.Empty);
                        Ui.PumpUntil(() => start.Enabled);
                    }));

                    var live = rows.Single(r => (int)r.Cells[1].Value == socks.Port);
                    var dead = rows.Single(r => (int)r.Cells[1].Value == deadPort);
                    Assert.NotEqual(Color.DarkRed, live.DefaultCellStyle.BackColor);
                    Assert.NotEqual(Color.DarkRed, live.Cells[3].Style.BackColor);
                    // Only the dead row's fourth cell turns DarkRed; neither the live row's style
                    // nor its fourth cell does.
                    Assert.Equal(Color.DarkRed, dead.Cells[3].Style.BackColor);
                    Assert.True(Ui.Field<Control>(form, "kryptonPanel12").Enabled);
                    Assert.False(Ui.Field<Control>(form, "kryptonPanel9").Controls.OfType<ProgressBar>().Any());
                    Assert.True(Ui.Field<Control>(form, "btnRemove").Visible);
                }
            }
        }
    }
}
