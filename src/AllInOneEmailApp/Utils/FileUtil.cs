/*
 * Stores the app's proxy and domain lists as plain text files in a data folder under the user's
 * roaming application data, and exports lists to .txt or .csv through save dialogs. Each load and
 * save first creates the folder and an empty file when they are missing, so a first run reads an
 * empty list instead of failing. Errors are not thrown: time, message and stack trace are appended
 * to bug.txt in the working directory, and readers return an empty list.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AllInOneEmailApp;
using AllInOneEmailApp.Utils;
using CmLib.Model;
using System.Reflection;
using System.Collections.Generic;

namespace AllInOneEmailApp.Utils
{
    internal class FileUtil
    {
        /// <summary>
        /// Shared by every method here and resolved once per process from the current user's
        /// roaming profile.
        /// </summary>
        internal static string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "email_marketing_pro", "data");
        static string proxyName = "proxy.text";
        static string domainName = "domain.text";

        /// <summary>
        /// The path under the program's folder; backslashes are taken as folder separators.
        /// </summary>
        public static string CombineBaseDir(string relative)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// 删除授权信息
        /// </summary>
        public static void Delete()
        {
            // A missing cdk.text is not an error; any other failure is only logged to bug.txt.
            try
            {
                string path = Path.Combine(folderPath, "cdk.text");
                if (File.Exists(path)) File.Delete(path);
            }
            catch (Exception ex)
            {
                File.AppendAllLines("bug.txt", [DateTime.Now.ToString(), ex.Message, ex.StackTrace, string.Empty]);
            }
        }

        #region proxy.text

        /// <summary>
        /// 保存代理ip到文件
        /// </summary>
        /// <param name="list"></param>
        public static void SaveProxy(List<ProxyItem> list)
        {
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                string path = Path.Combine(folderPath, proxyName);
                if (!File.Exists(path)) File.Create(path).Close();
                File.WriteAllLines(path, list.Select(a => $"{a.Host}\t{a.Port}\t{a.User}\t{a.Pass}"));
            }
            catch (Exception ex)
            {
                File.AppendAllLines("bug.txt", [DateTime.Now.ToString(), ex.Message, ex.StackTrace, string.Empty]);
            }
        }

        /// <summary>
        /// 读取保存的里的代理
        /// </summary>
        public static List<ProxyItem> ReadProxy()
        {
            // Parses each line back into a SOCKS5 ProxyItem, with empty strings for a missing user
            // or pass.
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                string path = Path.Combine(folderPath, proxyName);
                if (!File.Exists(path)) File.Create(path).Close();
                // A line without a tab or with a non-numeric port throws inside ToList, so one bad
                // line loses the whole list: the catch logs it, sends an error mail through
                // ApplictionHelper and returns an empty list.
                return File.ReadAllLines(path).Select(a => new ProxyItem
                {
                    Host = a.Split('\t')[0],
                    Port = Convert.ToInt32(a.Split('\t')[1]),
                    User = a.Split('\t').Length > 2 ? a.Split('\t')[2] : "",
                    Pass = a.Split('\t').Length > 3 ? a.Split('\t')[3] : "",
                    ProxyType = EnumProxyType.SOCKS5
                }).ToList();
            }
            catch (Exception ex)
            {
                File.AppendAllLines("bug.txt", [DateTime.Now.ToString(), ex.Message, ex.StackTrace, string.Empty]);
                //代理出错
                ApplictionHelper.SendErrorMailAsync(null, AsyncUtil.HttpErrorSubject, ex, "proxy err");
                return [];
            }
        }
        #endregion

        #region excel\csv

        /// <summary>
        /// 导出txt文件
        /// </summary>
        public static void ExportFile(List<string> list, string fileName = null)
        {
            // Writes one string per line as UTF-8; cancelling the dialog writes nothing.
            var dialog = new SaveFileDialog()
            {
                FileName = fileName,
                Filter = "文本文件|*.txt",
            };
            //保存文件
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllLines(dialog.FileName, list, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Columns come from the first item's runtime type, or from T for an empty list, which
        /// gives the header alone. A value holding a comma, quote or line break is quoted, its
        /// quotes doubled.
        /// </summary>
        private static void ExportToCsv<T>(string path, List<T> list)
        {
            List<string> resultList = new List<string>();
            T item0 = list.FirstOrDefault();
            List<PropertyInfo> pList = (item0?.GetType() ?? typeof(T)).GetProperties().ToList();
            //添加标题
            var title = pList.Select(p => p.Name).Aggregate((c, n) => c + "," + n);
            resultList.Add(title);
            //数据
            list.ForEach(item =>
            {
                var content = pList.Select(p => p.GetValue(item) == null ? string.Empty : p.GetValue(item).ToString())
                    .Select(v => v.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\"").Aggregate((c, n) => c + "," + n);
                resultList.Add(content);
            });
            File.WriteAllLines(path, resultList, Encoding.UTF8);
        }

        /// <summary>
        /// 导出csv文件
        /// </summary>
        public static Tuple<bool, string> ExportToCsv<T>(List<T> list, string fileName)
        {
            // As in ExcelUtil.ExportToExcel, Item1 is false when an exception is caught and
            // Item2 carries the message; a cancelled dialog returns (true, empty).
            try
            {
                var dialog = new SaveFileDialog()
                {
                    FileName = fileName,
                    Filter = "CSV File|*.csv",
                };
                //保存文件
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ExportToCsv(dialog.FileName, list);
                }
                return Tuple.Create(true, string.Empty);
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
        #endregion

        #region domain.text

        /// <summary>
        /// 保存域名到文件
        /// </summary>
        /// <param name="list"></param>
        public static void SaveDomain(List<string> list)
        {
            // Writes one domain per line exactly as given, the form ReadDomain reads back.
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                string path = Path.Combine(folderPath, domainName);
                if (!File.Exists(path)) File.Create(path).Close();
                File.WriteAllLines(path, list);
            }
            catch (Exception ex)
            {
                File.AppendAllLines("bug.txt", [DateTime.Now.ToString(), ex.Message, ex.StackTrace, string.Empty]);
            }
        }

        /// <summary>
        /// 读取保存的域名
        /// </summary>
        public static List<string> ReadDomain()
        {
            // Lines are returned as they are, blank lines included; any failure is logged and the
            // fallback return below yields an empty list.
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                string path = Path.Combine(folderPath, domainName);
                if (!File.Exists(path)) File.Create(path).Close();
                return File.ReadAllLines(path).ToList();
            }
            catch (Exception ex)
            {
                File.AppendAllLines("bug.txt", [DateTime.Now.ToString(), ex.Message, ex.StackTrace, string.Empty]);
            }
            return new List<string>();
        }
        #endregion
    }

}
