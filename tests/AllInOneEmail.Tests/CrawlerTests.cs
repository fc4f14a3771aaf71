/*
 * Drives IBExtract against the local search server, a SOCKS server and an unused port, and
 * HttpHelper.TryProxy against that SOCKS server. Search fills the query template for one domain
 * and makes one GetResult call, so each test checks the returned addresses and the URL that was
 * requested.
 */
using CmLib;
using CmLib.Model;
using CmLib.Utils;
using System.Collections.Generic;
using Xunit;

namespace AllInOneEmail.Tests
{
    public class CrawlerTests
    {
        /// <summary>
        /// What FrmMain's Start does in business mode: fill domainName, hand on the proxies, Cancel,
        /// then one GetResult.
        /// </summary>
        static (ResultModel Item, string Url) Search(IBExtract extract, string domain, List<ProxyItem> proxies = null)
        {
            foreach (var item in extract.CrawlList)
            {
                // Null leaves each item's own proxy pool as it is.
                if (proxies != null) item.proxyPool = proxies;
                // Only domainName is filled; any other placeholder stays in the template as
                // written.
                item.loginField = item.loginField.Replace("domainName", domain);
            }
            extract.Cancel();
            return extract.GetResult();
        }

        [Fact]
        public void BusinessRunReturnsOnlyThatDomainsAddressesAndTheNextRunTheNewDomains()
        {
            using (var engine = Server.Search())
            {
                var extract = new IBExtract();
                extract.Init($"http://127.0.0.1:{engine.Port}/");

                var first = Search(extract, "acme-widgets.com");
                Assert.Equal(new[] { "support@acme-widgets.com", "sales@acme-widgets.com", "john.smith@acme-widgets.com", "mary.jones@acme-widgets.com", "press@acme-widgets.com" }, first.Item.EmailAddress);
                // Percent-decoded, the query is the domain with @ in front, in quotes, starting at
                // result 0.
                Assert.Contains("q=%22%40acme-widgets.com%22&start=0", first.Url);

                // The same extract again: the placeholder is back after the first run, so the
                // second search yields only the second domain's addresses.
                var second = Search(extract, "globex.org");
                Assert.Equal(new[] { "partners@globex.org", "hank.scorpio@globex.org", "jobs@globex.org", "anna.berg@globex.org", "j.smith@globex.org", "ir@globex.org" }, second.Item.EmailAddress);
            }
        }

        [Fact]
        public void PersonQueryKeepsFilledNamesAndDropsUnfilledPlaceholders()
        {
            using (var engine = Server.Search())
            {
                var extract = new IBExtract();
                extract.Init($"http://127.0.0.1:{engine.Port}/");
                var item = extract.CrawlList[0];
                item.loginField = item.loginField.Replace("domainName", "globex.org").Replace("firstName", "John").Replace("lastName", "Smith").Replace("[keyword]", "marketing");
                extract.Cancel();

                var (result, url) = extract.GetResult();
                // Names, keyword and quoted domain come in that order, with spaces encoded as %20.
                Assert.Contains("q=John%20Smith%20marketing%20%22%40globex.org%22", url);
                Assert.Equal(new[] { "j.smith@globex.org", "ir@globex.org" }, result.EmailAddress);
                // After GetResult the item holds QueryTemplate again, which is what lets Search
                // fill it anew the next time.
                Assert.Equal(IBExtract.QueryTemplate, extract.CrawlList[0].loginField);
            }
        }

        [Fact]
        public void CallsOfARunWalkTheEnginesThenTheNextPage()
        {
            var extract = new IBExtract();
            // No base address, so the URLs of the public engines are built.
            extract.Init();
            var first = Search(extract, "acme-widgets.com", new List<ProxyItem> { new ProxyItem { Host = "127.0.0.1", Port = Server.FreePort() } });
            // The proxy on an unused port failed and was dropped from the pool.
            Assert.Empty(extract.CrawlList[0].proxyPool);

            // Worked order: the first call goes to one engine at start=0, the second to the other
            // at first=1, and the third back to the first at start=10, its next page.
            var urls = new[] { first.Url, extract.GetResult().Url, extract.GetResult().Url };
            Assert.StartsWith("https://www.google.com/search?", urls[0]);
            Assert.EndsWith("&start=0", urls[0]);
            Assert.StartsWith("https://www.bing.com/search?", urls[1]);
            Assert.EndsWith("&first=1", urls[1]);
            Assert.EndsWith("&start=10", urls[2]);
        }

        [Fact]
        public void RunThroughSocksProxyWithLogin()
        {
            using (var engine = Server.Search())
            using (var socks = Server.Socks())
            {
                var extract = new IBExtract();
                extract.Init($"http://127.0.0.1:{engine.Port}/");
                var proxy = new ProxyItem { Host = "127.0.0.1", Port = socks.Port, User = "tester", Pass = "secret" };

                var result = Search(extract, "initech.net", new List<ProxyItem> { proxy });
                Assert.Equal(new[] { "peter@initech.net", "blog@initech.net", "bill.lumbergh@initech.net" }, result.Item.EmailAddress);
            }
        }

        [Fact]
        public void UnreachableEngineGivesEmptyResultAndLogMessage()
        {
            var extract = new IBExtract();
            // Init points at a port nothing listens on.
            extract.Init($"http://127.0.0.1:{Server.FreePort()}/");
            var messages = new List<string>();
            extract.OnLogHandle += messages.Add;

            var (result, url) = Search(extract, "acme-widgets.com");
            Assert.Empty(result.EmailAddress);
            // A failure is logged as a message that begins with the URL and mentions failed.
            Assert.Contains(messages, m => m.StartsWith(url) && m.Contains("failed"));
        }

        [Fact]
        public void TryProxyReportsLiveProxyAndRefusesWrongPasswordAndClosedPort()
        {
            using (var socks = Server.Socks())
            {
                var outcomes = new List<(bool success, ProxyItem proxy)>();
                var good = new ProxyItem { Host = "127.0.0.1", Port = socks.Port, User = "tester", Pass = "secret" };
                // Wrong and closed start with Status true, so the asserts show that TryProxy sets
                // Status false on failure, not only true on success.
                var wrong = new ProxyItem { Host = "127.0.0.1", Port = socks.Port, User = "tester", Pass = "wrong", Status = true };
                var closed = new ProxyItem { Host = "127.0.0.1", Port = Server.FreePort(), Status = true };

                HttpHelper.TryProxy(good, outcomes.Add, 5);
                HttpHelper.TryProxy(wrong, outcomes.Add, 5);
                HttpHelper.TryProxy(closed, outcomes.Add, 5);

                // The callback fires once per call, in call order, with the outcome and the same
                // proxy object.
                Assert.Equal(new[] { (true, good), (false, wrong), (false, closed) }, outcomes);
                Assert.True(good.Status);
                Assert.False(wrong.Status || closed.Status);
            }
        }
    }
}
