/*
 * Writes each message as one line (local timestamp, level, text) to a file named for the current
 * day in a Log folder under the application base directory; CheckUtils.Check runs a delegate and
 * sends any exception it throws to that same log.
 */
using System;
using System.IO;

namespace CmLib.Utils
{
    /// <summary>
    /// Appends time-stamped lines to Log\yyyyMMdd.log beside the program.
    /// </summary>
    public static class LogUtil
    {
        static readonly object locker = new object();

        public static void Info(string message) => Write("INFO", message);

        public static void Error(Exception ex) => Write("ERROR", ex.ToString());

        static void Write(string level, string message)
        {
            // One lock around the folder creation and the append keeps lines from concurrent
            // callers whole and stops two threads writing the file at once.
            lock (locker)
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, $"{DateTime.Now:yyyyMMdd}.log"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {message}{Environment.NewLine}");
            }
        }
    }

    public static class CheckUtils
    {
        /// <summary>
        /// Runs the action; an exception is logged, not raised.
        /// </summary>
        public static void Check(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // Only the log records the failure; the caller gets no sign that the action threw.
                LogUtil.Error(ex);
            }
        }
    }
}
