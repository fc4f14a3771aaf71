/*
 * Opens FrmMain against the local search server and drives it through its controls and private
 * handlers. The static Engine starts that server and writes setting.json once per process, before
 * any window reads it. Run touches Engine, clears the saved faker names, shows a window set to one
 * thread and hands it to the test. Start clicks btnStart and pumps until the button is enabled
 * again, and GridAddresses and Results read back the grid and the result list so runs can be
 * compared.
 */
using AllInOneEmailApp;
using AllInOneEmailApp.Utils;
using CmLib.Model;
using Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static AllInOneEmailApp.CommonManager;

namespace AllInOneEmail.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// The crawler is built once per process, so one stand-in serves every window here; the
        /// settings point the crawler at it before the first window reads them.
        /// </summary>
        static readonly Server Engine = StartEngine();

        static Server StartEngine()
        {
            var engine = Server.Search();
            // The server lives as long as the static field, so it is disposed at process exit
            // rather than after each test.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => engine.Dispose();
            string example = File.ReadAllText(Path.Combine(Server.Root, "stubs", "search-engine", "setting.json"));
            // Every 8765 in the example settings becomes the server's port before the copy is
            // written to the test data folder.
            File.WriteAllText(Path.Combine(Ui.DataFolder, "setting.json"), example.Replace("8765", engine.Port.ToString()));
            return engine;
        }

        /// <summary>
        /// Starts the stand-in and the test data first, then runs the test on a new window.
        /// </summary>
        static void Run(Action<FrmMain> test)
        {
            // Reading Engine forces the static initializer to run, so the settings file exists
            // before FrmMain is built.
            Assert.NotNull(Engine);
            // Clears names that a person-mode test leaves behind in the shared faker model.
            SaveSettingHelper.FakerModel.FirstName = SaveSettingHelper.FakerModel.LastName = "";
            using (var form = new FrmMain())
            {
                form.Show();
                Ui.Field<NumericUpDown>(form, "nudThreads").Value = 1;
                test(form);
            }
        }

        static void Start(FrmMain form)
        {
            var start = Ui.Field<Button>(form, "btnStart");
            start.PerformClick();
            Ui.PumpUntil(() => start.Enabled);
        }

        static List<string> GridAddresses(FrmMain form) =>
            Ui.Field<DataGridView>(form, "dgvList").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToList();

        /// <summary>
        /// Single expects exactly one address per result and throws otherwise.
        /// </summary>
        static List<string> Results(FrmMain form) =>
            Ui.Field<List<ResultModel>>(form, "_rList").Select(r => r.EmailAddress.Single()).ToList();

        [Fact]
        public void BusinessStartsListTheDomainsAddressesAgainAfterStop()
        {
            Run(form =>
            {
                var email = Ui.Field<TextBox>(form, "txtEmail");
                email.Text = "acme-widgets.com";
                Start(form);
                var acme = new[] { "support@acme-widgets.com", "sales@acme-widgets.com", "john.smith@acme-widgets.com", "mary.jones@acme-widgets.com", "press@acme-widgets.com" };
                Assert.Equal(acme, GridAddresses(form));
                Assert.Equal(acme, Results(form));
                // The third column holds the part of the address before @.
                Assert.Equal("support", Ui.Field<DataGridView>(form, "dgvList").Rows[0].Cells[2].Value);

                Ui.Call(form, "btnStop_Click", null, EventArgs.Empty);
                email.Text = "globex.org";
                Start(form);
                var globex = new[] { "partners@globex.org", "hank.scorpio@globex.org", "jobs@globex.org", "anna.berg@globex.org", "j.smith@globex.org", "ir@globex.org" };
                Assert.Equal(globex, GridAddresses(form));
                // The second run replaces the list rather than appending to the first domain's
                // addresses.
                Assert.Equal(globex, Results(form));

                // Stop during the pause after the first task, so its second page is never read
                // and no empty page is reported, then Start another domain at once: the stopped
                // run's addresses stay out of the new run's list.
                Ui.Field<NumericUpDown>(form, "nudThreads").Value = 2;
                email.Text = "acme-widgets.com";
                Assert.Equal(0, Ui.AnsweringBoxes(() =>
                {
                    Ui.Field<Button>(form, "btnStart").PerformClick();
                    Ui.Field<Button>(form, "btnStop").PerformClick();
                    Ui.Field<NumericUpDown>(form, "nudThreads").Value = 1;
                    email.Text = "globex.org";
                    Ui.Field<Button>(form, "btnStart").PerformClick();
                    // Waits for the last address of the second domain before the list is compared
                    // with that domain's addresses alone.
                    Ui.PumpUntil(() => Results(form).Contains("ir@globex.org"));
                }));
                Assert.Equal(globex, Results(form));
            });
        }

        [Fact]
        public void SavedEngineIndexPastTheModesListStillBuildsTheCrawler()
        {
            // Extract is a private static field, so one crawler is shared by every FrmMain in the
            // process.
            var extract = typeof(FrmMain).GetField("Extract", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The old crawler and Focus are kept and put back in finally, since later tests share
            // both.
            var saved = (extract.GetValue(null), SaveSettingHelper.localConfig.Focus);
            SaveSettingHelper.localConfig.Focus = new SaveSettingHelper.Focus { _testEngineMode = "HTTP_API", _SearchEngineIndex = 3 };
            // Clearing the field makes the next FrmMain build a crawler from the saved Focus.
            extract.SetValue(null, null);
            try
            {
                // The saved index 3 is not kept: the engine combo ends at 1, with no box shown.
                Assert.Equal(0, Ui.AnsweringBoxes(() => Run(form => Assert.Equal(1, Ui.Field<ComboBox>(form, "comEngine").SelectedIndex))));
                Assert.NotNull(extract.GetValue(null));
            }
            finally
            {
                extract.SetValue(null, saved.Item1);
                SaveSettingHelper.localConfig.Focus = saved.Focus;
            }
        }

        [Fact]
        public void PersonModeFindsThePersonAndBusinessRebuildsTheAddress()
        {
            Run(form =>
            {
                var email = Ui.Field<TextBox>(form, "txtEmail");
                email.Text = "john.smith@acme-widgets.com";
                Ui.Field<RadioButton>(form, "rbPerson").Checked = true;
                // Switching to person mode leaves only the domain in the box.
                Assert.Equal("acme-widgets.com", email.Text);
                // The first part of the address is stored as LastName and the second as FirstName.
                Assert.Equal(("smith", "john"), (SaveSettingHelper.FakerModel.FirstName, SaveSettingHelper.FakerModel.LastName));

                Ui.Field<TextBox>(form, "txtKeyword").Text = "sales";
                Start(form);
                Assert.Contains("john.smith@acme-widgets.com", Results(form));
                Assert.DoesNotContain(GridAddresses(form), a => !a.EndsWith("@acme-widgets.com"));

                Ui.Field<RadioButton>(form, "rbBusiness").Checked = true;
                // Back in business mode, the address is rebuilt with two dots between the name
                // parts.
                Assert.Equal("john..smith@acme-widgets.com", email.Text);
            });
        }

        [Fact]
        public void ProxyButtonOpensTheWorkingProxyWindowInsideItsHost()
        {
            Run(form =>
            {
                FileUtil.SaveProxy(new List<ProxyItem> { new ProxyItem { Host = "10.0.0.9", Port = 1080, User = "", Pass = "" } });
                FrmProxy hosted = null;
                bool usable = false;
                // btnProxy_Click does not return while the modal host is open, so a WinForms
                // timer, whose Tick runs on the UI thread inside the modal loop, checks the host
                // and closes it.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var host = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<FrmProxy>().Any());
                        if (host == null || !host.Visible) return;
                        hosted = host.Controls.OfType<FrmProxy>().Single();
                        // The hosted proxy window must be visible and enabled inside a modal host.
                        usable = hosted.Visible && hosted.Enabled && host.Modal;
                        host.Close();
                    };
                    timer.Start();
                    Ui.Call(form, "btnProxy_Click", null, EventArgs.Empty);
                }
                Assert.True(usable);
                // The hosted window loaded the proxy saved just before the click.
                Assert.Equal("10.0.0.9", Ui.Field<DataGridView>(hosted, "dgvProxy").Rows[0].Cells[0].Value);
            });
        }

        [Fact]
        public void OpenAndSitesHandTheAddressAndTheSitesFileToXdgOpen()
        {
            string bin = Path.Combine(Ui.DataFolder, "bin"), opened = Path.Combine(Ui.DataFolder, "opened.txt"), path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(bin);
            // A shell script named xdg-open appends its first argument to opened.txt; placed first
            // on PATH, it is found before any other xdg-open.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), $"#!/bin/sh\necho \"$1\" >> '{opened}'\n");
            // The script runs only once it is marked executable; waiting keeps the test from
            // racing chmod.
            Process.Start("chmod", $"+x \"{Path.Combine(bin, "xdg-open")}\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            try
            {
                Run(form =>
                {
                    foreach (var address in new[] { "press@acme-widgets.com", "sales@acme-widgets.com" })
                    {
                        var item = new ResultModel { CounterEmailAddress = new List<string> { address } };
                        Ui.Field<List<ResultModel>>(form, "_rList").Add(item);
                        Ui.Call(form, "AddEmailRow", item);
                    }
                    var grid = Ui.Field<DataGridView>(form, "dgvList");
                    grid.Rows[0].Cells[1].Selected = true;
                    // By the expected lines, the address opened afterwards is the second one
                    // added, not the one selected here.
                    Ui.Call(form, "toolStripMenuItem5_Click", null, EventArgs.Empty);
                    grid.Rows[0].Cells[1].Selected = true;

                    Ui.Call(form, "toolStripMenuItem1_Click", null, EventArgs.Empty);
                    Ui.Call(form, "btnMap_Click", null, EventArgs.Empty);

                    // Both lines may arrive after the handlers return, so the test pumps until
                    // there are two and compares them in any order.
                    Ui.PumpUntil(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2);
                    // The sites path is whatever CombineBaseDir returns for the backslash path.
                    var expected = new[] { "mailto:sales@acme-widgets.com", FileUtil.CombineBaseDir("Document\\URL.txt") };
                    Assert.Equal(expected.OrderBy(a => a), File.ReadAllLines(opened).OrderBy(a => a));
                });
            }
            finally
            {
                // PATH is restored even when an assert fails, so the script does not outlive this
                // test.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void EmptyBoxOrMalformedDomainStopsStartBeforeAnySearch()
        {
            Run(form =>
            {
                var earlier = new ResultModel { EmailAddress = new List<string> { "old@acme-widgets.com" } };
                // A row added before either click shows whether a refused Start touches the grid.
                Ui.Call(form, "AddEmailRow", earlier);
                var start = Ui.Field<Button>(form, "btnStart");

                // With the box empty, Start answers with one box and searches nothing.
                Assert.Equal(1, Ui.AnsweringBoxes(start.PerformClick));

                Ui.Field<TextBox>(form, "txtEmail").Text = "john.smith@acme";
                Ui.Field<RadioButton>(form, "rbPerson").Checked = true;
                Ui.Field<TextBox>(form, "txtKeyword").Text = "sales";
                // A domain without a dot is refused the same way in person mode.
                Assert.Equal(1, Ui.AnsweringBoxes(start.PerformClick));

                // The earlier row is still the only one: no search ran and the grid was not
                // cleared.
                Assert.Equal(new[] { "old@acme-widgets.com" }, GridAddresses(form));
            });
        }
    }
}
