using AllInOneEmailApp;
using AllInOneEmailApp.Properties;
using AllInOneEmailApp.Utils;
using CmLib.Model;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AllInOneEmail.Tests
{
    public class AppLibraryTests
    {
        public AppLibraryTests()
        {
            Ui.UseTestData();
        }

        static ProxyItem Proxy(string host, int port, string user = "", string pass = "") =>
            new ProxyItem { Host = host, Port = port, User = user, Pass = pass, ProxyType = EnumProxyType.SOCKS5 };

        static string Describe(IEnumerable<ProxyItem> list) => string.Join(";", list.Select(p => $"{p.Host}:{p.Port}:{p.User}:{p.Pass}:{p.ProxyType}"));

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
            Settings.Default["MailPort"] = Server.FreePort();
            File.WriteAllText(Path.Combine(Ui.DataFolder, "proxy.text"), "10.0.0.1\t1080\nnot a proxy\n");
            int bugLines = File.Exists("bug.txt") ? File.ReadAllLines("bug.txt").Length : 0;
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", $"{DateTime.Now:yyyyMMdd}.log");
            Func<int> mailErrors = () => File.Exists(log) ? File.ReadAllText(log).Split(new[] { "SmtpException" }, StringSplitOptions.None).Length : 0;
            int before = mailErrors();

            Assert.Empty(FileUtil.ReadProxy());

            Assert.True(File.ReadAllLines("bug.txt").Length > bugLines);
            Ui.PumpUntil(() => mailErrors() > before);
        }

        [Fact]
        public void ExcelUtilWritesAWorkbookOfAddresses()
        {
            string path = Path.Combine(Ui.DataFolder, "export.xlsx");
            var list = new[] { "a@acme-widgets.com", "b@acme-widgets.com" }.Select(a => new ResultModel { EmailAddress = new List<string> { a } }).ToList();

            Assert.False(ExcelUtil.CreateExcelLargeData(list, Path.Combine(Ui.DataFolder, "missing", "x.xlsx"), out string error));
            Assert.NotEmpty(error);
            Assert.Equal(string.Empty, ExcelUtil.ExportToExcel(list, path).Item2);
            Assert.True(ExcelUtil.CreateExcelLargeData(list, path, out string written));
            Assert.Equal(path, written);

            using (var doc = SpreadsheetDocument.Open(path, false))
            {
                var rows = doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>()
                    .Select(r => string.Join(",", r.Elements<Cell>().Select(c => c.CellValue.Text))).ToList();
                Assert.Equal(new[] { "Email", "a@acme-widgets.com", "b@acme-widgets.com" }, rows);
            }
        }

        [Fact]
        public void LoadsSavedProxiesImportsTxtAndCsvWithoutDuplicatesAndSavesTheGrid()
        {
            FileUtil.SaveProxy(new List<ProxyItem> { Proxy("10.0.0.2", 1080), Proxy("10.0.0.1", 1080, "u", "p") });
            string txt = Path.Combine(Ui.DataFolder, "import.txt"), csv = Path.Combine(Ui.DataFolder, "import.csv");
            File.WriteAllLines(txt, new[] { "10.0.0.3:1081:tom:pw", "", "10.0.0.1:1080" });
            File.WriteAllLines(csv, new[] { "10.0.0.4, 1082" });

            using (var form = new FrmProxy())
            {
                form.Show();
                Assert.Equal(new[] { "10.0.0.1:1080:u:p:Inactive", "10.0.0.2:1080:::Inactive" }, Rows(form));

                Ui.Call(form, "AddListItem", Ui.Call(form, "ImportTxt", txt));
                Ui.Call(form, "AddListItem", Ui.Call(form, "ImportCsv", csv));
                Assert.Equal(4, Rows(form).Count);

                Assert.Equal(1, Ui.AnsweringBoxes(() => Ui.Call(form, "btnSave_Click", null, EventArgs.Empty)));
                Assert.Equal("10.0.0.1:1080:u:p:SOCKS5;10.0.0.2:1080:::SOCKS5;10.0.0.3:1081:tom:pw:SOCKS5;10.0.0.4:1082:::SOCKS5", Describe(FileUtil.ReadProxy()));
            }
        }

        [Fact]
        public void StartMarksLiveProxyActiveAndDeadOneDarkRedWhichRemoveDrops()
        {
            using (var socks = Server.Socks())
            {
                FileUtil.SaveProxy(new List<ProxyItem> { Proxy("127.0.0.1", socks.Port, "tester", "secret"), Proxy("127.0.0.1", Server.FreePort(), "tester", "secret") });
                using (var form = new FrmProxy())
                {
                    form.Show();
                    var grid = Ui.Field<DataGridView>(form, "dgvProxy");
                    var start = Ui.Field<Button>(form, "btnStart");

                    Ui.AnsweringBoxes(() =>
                    {
                        start.PerformClick();
                        Ui.PumpUntil(() => start.Enabled);
                    });

                    var results = grid.Rows.Cast<DataGridViewRow>().Skip(2).ToList();
                    Assert.Equal(2, results.Count);
                    var live = results.Single(r => (int)r.Cells[1].Value == socks.Port);
                    var dead = results.Single(r => r != live);
                    Assert.Equal("Active", live.Cells[4].Value);
                    Assert.Equal("Inactive", dead.Cells[4].Value);
                    Assert.Equal(Color.DarkRed, dead.DefaultCellStyle.BackColor);
                    Assert.NotEqual(Color.DarkRed, live.DefaultCellStyle.BackColor);

                    Ui.Call(form, "btnRemove_Click", null, EventArgs.Empty);
                    Assert.DoesNotContain(dead, grid.Rows.Cast<DataGridViewRow>());
                    Assert.Equal(3, grid.Rows.Count);
                }
            }
        }
    }
}
