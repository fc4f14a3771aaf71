using CmLib.Model;
using CmLib.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;

namespace CmLib
{
    /// <summary>
    /// The crawler FrmMain drives. Init builds one IBCrawlInfo per search engine; the form fills
    /// their loginField templates and proxy pools, then calls Cancel, which takes those filled
    /// entries as the new run and puts the templates back. Each GetResult call of the run fetches
    /// the next result page and returns the addresses at the searched domain.
    /// </summary>
    public class IBExtract
    {
        public const string QueryTemplate = "firstName middleName lastName number [keyword] \"@domainName\"";
        const int PageSize = 10;
        const int TimeoutSeconds = 30;
        static readonly Regex Placeholder = new Regex(@"(?<!\S)(firstName|middleName|lastName|number|\[keyword\])(?!\S)");
        static readonly Regex EmailPattern = new Regex(@"[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}");

        public IBCrawlInfo[] CrawlList = new IBCrawlInfo[0];
        public IBCrawlInfo currentCrawlObj;
        public int RegexKeyCount;
        public int DmCountNum;
        public ConcurrentBag<ExDomain> CBResultDomain;

        /// <summary>
        /// Progress and errors of the run.
        /// </summary>
        public event Action<string> OnLogHandle;

        IBCrawlInfo[] runList = new IBCrawlInfo[0];
        int calls;
        CancellationTokenSource runCts = new CancellationTokenSource();

        /// <summary>
        /// The built-in engines, Google and Bing.
        /// </summary>
        public void Init()
        {
            Build("https://www.google.com", "https://www.bing.com");
        }

        /// <summary>
        /// The one engine at url.
        /// </summary>
        public void Init(string url)
        {
            Build(url);
        }

        void Build(params string[] urls)
        {
            CrawlList = urls.Select(u => new IBCrawlInfo { loginUrl = u.TrimEnd('/') + "/search" }).ToArray();
            Array.ForEach(CrawlList, Reset);
            currentCrawlObj = CrawlList[0];
        }

        static void Reset(IBCrawlInfo item)
        {
            item.loginField = QueryTemplate;
            item.proxyPool = new List<ProxyItem>();
        }

        /// <summary>
        /// Ends the previous run and begins a new one with the entries as the form filled them,
        /// placeholders it left unfilled dropped; the entries go back to their templates.
        /// </summary>
        public void Cancel()
        {
            runCts.Cancel();
            runCts = new CancellationTokenSource();
            runList = CrawlList.Select(item => new IBCrawlInfo
            {
                loginUrl = item.loginUrl,
                loginField = Regex.Replace(Placeholder.Replace(item.loginField, ""), @"\s+", " ").Trim(),
                proxyPool = item.proxyPool,
            }).ToArray();
            Interlocked.Exchange(ref calls, 0);
            Array.ForEach(CrawlList, Reset);
        }

        /// <summary>
        /// The n-th call of a run reads entry n mod CrawlList.Length at result page n div Length.
        /// </summary>
        public (ResultModel Item, string Url) GetResult()
        {
            var run = runList;
            var token = runCts.Token;
            var result = new ResultModel();
            int n = Interlocked.Increment(ref calls) - 1;
            var entry = run[n % run.Length];
            int offset = n / run.Length * PageSize;
            bool bing = new Uri(entry.loginUrl).Host.Contains("bing.");
            string url = $"{entry.loginUrl}?q={Uri.EscapeDataString(entry.loginField)}&{(bing ? "first" : "start")}={(bing ? offset + 1 : offset)}";
            var proxy = entry.proxyPool.Count > 0 ? entry.proxyPool[Interlocked.Increment(ref entry.proxyIndex) % entry.proxyPool.Count] : null;
            try
            {
                string page = WebUtility.HtmlDecode(HttpHelper.Get(url, proxy, TimeoutSeconds, token));
                string domain = Regex.Match(entry.loginField, @"@([^""\s]+)").Groups[1].Value;
                result.EmailAddress = EmailPattern.Matches(page).Cast<Match>().Select(m => m.Value)
                    .Where(a => a.Substring(a.IndexOf('@') + 1).Equals(domain, StringComparison.OrdinalIgnoreCase))
                    .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                OnLogHandle?.Invoke($"{url}: {result.EmailAddress.Count} email addresses");
            }
            catch (Exception ex)
            {
                OnLogHandle?.Invoke($"{url} failed: {(token.IsCancellationRequested ? "cancelled" : ex.GetBaseException().Message)}");
            }
            return (result, url);
        }

        /// <summary>
        /// One search engine: its search address, the query and the proxies to go through.
        /// </summary>
        public class IBCrawlInfo
        {
            public string loginUrl;
            public string loginField;
            public List<ProxyItem> proxyPool;
            public string EngineMode = "HTTP_API";
            internal int proxyIndex = -1;
        }
    }

    public class ExDomain
    {
    }
}
