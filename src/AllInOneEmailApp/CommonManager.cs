using AllInOneEmailApp.Utils;
using CmLib.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace AllInOneEmailApp
{
    /// <summary>
    /// State shared by the main window: saved settings, the person searched for, the proxies.
    /// </summary>
    public static class CommonManager
    {
        public static class SaveSettingHelper
        {
            static string SettingPath => Path.Combine(FileUtil.folderPath, "setting.json");

            /// <summary>
            /// setting.json in the data folder, or the defaults when there is none.
            /// </summary>
            public static LocalConfig localConfig = File.Exists(SettingPath) ? JsonConvert.DeserializeObject<LocalConfig>(File.ReadAllText(SettingPath)) : new LocalConfig();

            public static FakerModel FakerModel = new FakerModel();

            /// <summary>
            /// The proxies saved in the proxy window, read at each call.
            /// </summary>
            public static List<ProxyItem> ProxyList => FileUtil.ReadProxy();

            public static string CachePath => Path.Combine(FileUtil.folderPath, "cache");

            public static void UpdateFile()
            {
                Directory.CreateDirectory(FileUtil.folderPath);
                File.WriteAllText(SettingPath, JsonConvert.SerializeObject(localConfig, Formatting.Indented));
            }

            public class LocalConfig
            {
                public Focus Focus { get; set; } = new Focus();
                public Faker Faker { get; set; } = new Faker();
            }

            /// <summary>
            /// How the crawler runs: its mode, the engine chosen and the address of a custom one.
            /// </summary>
            public class Focus
            {
                public string _testEngineMode { get; set; }
                public int _SearchEngineIndex { get; set; }
                public string _selectCrawlUrl { get; set; }
            }

            public class Faker
            {
                public int _SelectLanguageIndex { get; set; }
                public string FakerLan { get; set; } = "en";
            }
        }

        public static class FmCommon
        {
            public static string passWord = "";
        }
    }
}
