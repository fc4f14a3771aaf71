using AllInOneEmailApp.Utils;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AllInOneEmail.Tests
{
    /// <summary>
    /// Drives windows from a test: pumps their messages, answers message boxes, reaches private
    /// handlers, and points FileUtil's data folder at a folder of the test run.
    /// </summary>
    static class Ui
    {
        public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "allinoneemail-tests-" + Guid.NewGuid().ToString("N"));

        static Ui()
        {
            Directory.CreateDirectory(DataFolder);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(DataFolder, true);
            FileUtil.folderPath = DataFolder;
        }

        /// <summary>
        /// Runs the static constructor, so FileUtil reads and writes the test folder.
        /// </summary>
        public static void UseTestData() { }

        /// <summary>
        /// Pumps messages until the condition holds; fails after the timeout.
        /// </summary>
        public static void PumpUntil(Func<bool> done, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs the action, answering every message box it opens; returns how many were answered.
        /// </summary>
        public static int AnsweringBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            int answered = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        box.DialogResult = answer;
                        answered++;
                    }
                };
                timer.Start();
                action();
            }
            return answered;
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
