using System.Collections.Generic;
using System.Linq;

namespace CmLib.Model
{
    /// <summary>
    /// Addresses found on one page. The lists are fields, so ExcelUtil, which writes the public
    /// properties, exports the one property Email: a column of addresses.
    /// </summary>
    public class ResultModel
    {
        public List<string> EmailAddress = new List<string>();
        public List<string> CounterEmailAddress = new List<string>();
        public List<RegexItem> RegexDataEmail = new List<RegexItem>();
        public List<KeyValuePair<string, string>> RegexDataSocial = new List<KeyValuePair<string, string>>();

        public string Email => EmailAddress.FirstOrDefault();

        public class RegexItem
        {
            public string Content { get; set; }
            public int Index { get; set; }
        }
    }
}
