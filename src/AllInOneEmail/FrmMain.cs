/*
 * Drives the main window of an email finder. The constructor fills the language, engine and
 * social-media lists from JSON files and saved settings, and creates the static IBExtract crawler
 * once. The two radio buttons move a person's name between SaveSettingHelper.FakerModel and
 * txtEmail, so the box holds either a bare domain or a name@domain address. btnStart_Click checks
 * the input and writes the domain, names, number and keyword into each crawl entry's loginField
 * template. It then runs Extract.GetResult on several tasks, removes duplicates, caps the count
 * and fills _rList and the grid in the same order. The context menu looks items up by row index
 * and export writes the whole list.
 */
using AllInOneEmailApp.Utils;
using CmLib;
using CmLib.Model;
using Krypton.Toolkit;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Regex = System.Text.RegularExpressions.Regex;
using static AllInOneEmailApp.CommonManager;
using static CmLib.IBExtract;
using CmLib.Model.EngineModel;
using CmLib.Utils;
using AllInOneEmailApp.Model;

namespace AllInOneEmail
{
    public partial class FrmMain : KryptonForm
    {
        /// <summary>
        /// Results shown in dgvList, one entry per grid row in the same order.
        /// toolStripMenuItem1_Click and toolStripMenuItem2_Click read it by the selected cell's row
        /// index, and btnExport_Click writes all of it to a workbook, so every add or clear here is
        /// paired with the same change to the grid.
        /// </summary>
        List<ResultModel> _rList = new List<ResultModel>();
        /// <summary>
        /// Static, so one crawler instance serves every FrmMain in the process. BindEngine creates
        /// and initializes it only while it is null, and btnStart_Click reuses it and rewrites its
        /// CrawlList entries on every run.
        /// </summary>
        static IBExtract Extract = null;
        /// <summary>
        /// Replaced at each start by an instance seeded from a fresh Guid hash, so two runs started
        /// in the same clock tick still get different seeds.
        /// </summary>
        Random random = new Random();
        /// <summary>
        /// Shown by FrmMain_Load in labUrl and labEmail as the crawl and address totals.
        /// </summary>
        int urlCount;
        int emailCount;
        /// <summary>
        /// Stops btnStart_Click from starting more tasks; renewed at each start.
        /// </summary>
        CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// How many exports this window made, shown in tsmLabel1.
        /// </summary>
        int exportCount;

        public FrmMain()
        {
            InitializeComponent();

            //初始化语言
            BindLanguage();

            //初始绑定引擎
            BindEngine();

            //绑定社交工具
            BindSocialList();

            //提示
            string desc = $"{@"Fill out all the content you know to get more accurate email addresses."}{Environment.NewLine}{@"Enter a URL or company name to create the most accurate email addresses"}";
            toolTip1.SetToolTip(pictureBox3, desc);
            Height = FormUtil.GetAutoHeight(1318, 1108);
            Width = FormUtil.GetAutoWidth(1318);

            //检测文件
            CheckUtils.Check(() => { SaveSettingHelper.UpdateFile(); });
        }

        /// <summary>
        /// 绑定引擎
        /// </summary>
        void BindEngine()
        {
            // Any exception here, including one thrown while the crawler is created, ends in a log
            // entry and a message box, so the constructor still finishes and the form opens.
            try
            {
                // The saved config may lack the Focus section or its mode; both are filled in here
                // so the switch and the index reads below never meet null.
                if (SaveSettingHelper.localConfig.Focus == null)
                {
                    SaveSettingHelper.localConfig.Focus = new SaveSettingHelper.Focus();
                }
                if (SaveSettingHelper.localConfig.Focus._testEngineMode == null)
                {
                    // A missing mode falls back to HTTP_API, which offers only the first two
                    // engines.
                    SaveSettingHelper.localConfig.Focus._testEngineMode = "HTTP_API";
                }

                #region 绑定选项
                List<SearchEngine> engineList = new List<SearchEngine>();
                // The crawl mode decides which engines the combo box lists: five for
                // CHROME_DRIVER, two for HTTP_API, and none for any other mode string.
                switch (SaveSettingHelper.localConfig.Focus._testEngineMode)
                {
                    case "CHROME_DRIVER":
                        {
                            engineList = new List<SearchEngine>() {
                                new SearchEngine(){Url=@"https://www.google.com",Name=@"Google"},
                                new SearchEngine(){Url=@"https://www.bing.com",Name=@"Bing"},
                                new SearchEngine(){Url=@"https://duckduckgo.com/",Name=@"duckduckgo"},
                                new SearchEngine(){Url=@"https://yandex.com/",Name=@"Yandex"},
                                new SearchEngine(){Url=@"https://www.baidu.com/",Name=@"百度"},
                            };
                        }
                        break;
                    case "HTTP_API":
                        {
                            engineList = new List<SearchEngine>() {
                                new SearchEngine(){Url=@"https://www.google.com",Name=@"Google"},
                                new SearchEngine(){Url=@"https://www.bing.com",Name=@"Bing"},
                            };
                        }
                        break;

                    default:
                        {
                            engineList = new List<SearchEngine>() {
                                
                            };
                        }
                        break;
                }

                // Existing bindings are removed before DataSource is set, so the list is bound
                // once with Name shown and Url as the value.
                comEngine.DataBindings.Clear();
                comEngine.DataSource = engineList;
                comEngine.DisplayMember = "Name";
                comEngine.ValueMember = "Url";
                // The saved index sets both the selection and the start URL. An index from 0 to 2
                // selects that entry and drops the saved URL, so Init runs without one. An index
                // from 3 to 8 selects that entry and keeps the saved URL; if none is stored, the
                // Google URL is saved and used. Any other index selects entry 0. An index past the
                // mode's list selects its last entry. For example, a saved index of 1 selects Bing
                // and calls Init().
                int si = SaveSettingHelper.localConfig.Focus._SearchEngineIndex;
                string enUrl = SaveSettingHelper.localConfig.Focus._selectCrawlUrl;
                if (si >= 0 && si <= 2)
                {
                    comEngine.SelectedIndex = Math.Min(si, comEngine.Items.Count - 1);
                    enUrl = null;
                }
                else if (si >= 3 && si <= 8 && enUrl != null)
                {
                    comEngine.SelectedIndex = Math.Min(si, comEngine.Items.Count - 1);
                }
                else if (si >= 3 && si <= 8 && enUrl == null)
                {
                    comEngine.SelectedIndex = Math.Min(si, comEngine.Items.Count - 1);
                    enUrl = SaveSettingHelper.localConfig.Focus._selectCrawlUrl = "https://www.google.com";
                }
                else
                {
                    comEngine.SelectedIndex = 0;
                }
                // The crawler is built only once per process; if BindEngine runs again it only
                // rebinds the combo box and leaves Extract as it is.
                if (Extract == null)
                {
                    //创建引擎
                    LogUtil.Info($"start init {enUrl}");
                    Extract = new IBExtract();
                    // Init() without a URL is used when no URL is known or the selection is one of
                    // the first three entries. Init(enUrl) runs only when the selection ends above
                    // 2 and a URL is set.
                    if (string.IsNullOrEmpty(enUrl) || comEngine.SelectedIndex <= 2)
                    {
                        Extract.Init();
                    }
                    else
                    {
                        Extract.Init(enUrl);
                    }


                    // Selections 0 and 1 get a red notice in labLog. It names the crawler's
                    // current EngineMode and points to the CHROME_DRIVER choice under Mode
                    // Management in the admin menu.
                    if (comEngine.SelectedIndex < 2)
                    {
                        labLog.Text = $"您正在使用{Extract.currentCrawlObj.EngineMode}爬虫模式，建议改为“CHROME_DRIVER”模式，请在操作界面点击右上角的管理菜单在下拉表里选“Mode Management”选择“CHROME_DRIVER”";
                        labLog.StateCommon.ShortText.Color1 = Color.Red;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                //爬虫创建失败
                LogUtil.Error(ex);
                MessageBox.Show($"{@"Crawler creation failed, please try again later"}：{ex.Message}");
            }
        }

        /// <summary>
        /// 绑定语言
        /// </summary>
        void BindLanguage()
        {
            // Reads Json\languages.json from the base directory into LanguageModel items. The
            // combo box shows each item's name and uses its code as the value.
            try
            {
                //获取语言列表
                var jsonPath = FileUtil.CombineBaseDir($"Json\\languages.json");
                if (File.Exists(jsonPath))
                {
                    string strJson = File.ReadAllText(jsonPath);
                    var res = JsonConvert.DeserializeObject<List<LanguageModel>>(strJson);
                    if (res != null && res.Count > 0)
                    {
                        comLanguage.DataSource = res;
                        comLanguage.DisplayMember = "name";
                        comLanguage.ValueMember = "code";

                        //保存默认语言名称
                        int sl = SaveSettingHelper.localConfig.Faker._SelectLanguageIndex;

                        // A saved index outside 0 to Count - 1 falls back to the first language.
                        // With three languages, a saved index of 2 is kept and a saved 5 becomes
                        // 0.
                        if (sl >= 0 && sl <= res.Count - 1)
                        {
                            comLanguage.SelectedIndex = sl;
                        }
                        else
                        {
                            comLanguage.SelectedIndex = 0;
                        }

                        //日志
                        LogUtil.Info($"init faker language：{@"success"}");
                    }
                    else
                    {
                        // An empty list, a null result or a missing file leaves the combo box
                        // unbound, and only "default" is logged.
                        LogUtil.Info($"init faker language：{@"default"}");
                    }
                }
                else
                {
                    LogUtil.Info($"init faker language：{@"default"}");
                }
            }
            catch (Exception ex)
            {
                //初始化fake语言失败
                LogUtil.Error(ex);
            }
        }

        /// <summary>
        /// 绑定社交工具
        /// </summary>
        void BindSocialList()
        {
            // Every SocialName from Json\socialmedia.json is appended to cbSocialList and ticked.
            // An empty or missing file only logs "defualt", and exceptions are logged without a
            // message box.
            try
            {
                var jsonPath = FileUtil.CombineBaseDir($"Json\\socialmedia.json");
                if (File.Exists(jsonPath))
                {
                    string strJson = File.ReadAllText(jsonPath);
                    var res = JsonConvert.DeserializeObject<List<SocialItem>>(strJson);
                    if (res != null && res.Count > 0)
                    {
                        cbSocialList.Items.AddRange(res.Select(a => a.SocialName).ToArray());
                        for (int i = 0; i < cbSocialList.Items.Count; i++)
                        {
                            cbSocialList.SetItemChecked(i, true);
                        }

                        LogUtil.Info($"init CbSocial：{@"success"}");
                    }
                    else
                    {
                        LogUtil.Info($"init CbSocial：{@"defualt"}");
                    }
                }
                else
                {
                    LogUtil.Info($"init CbSocial：{@"defualt"}");
                }
            }
            catch (Exception ex)
            {
                //初始化社交工具配置失败
                LogUtil.Error(ex);
            }
        }

        

        private void rbPerson_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPerson.Checked)
            {
                if (!string.IsNullOrWhiteSpace(txtEmail.Text))
                {
                    var tempEmail = txtEmail.Text.Trim();
                    var tempName = "";
                    var tempUrl = "";

                    // Text that has a dot but no @ counts as a domain only. tempName stays empty,
                    // so neither the model nor the box changes.
                    if (tempEmail.Contains("@"))
                    {
                        var arrEmail = tempEmail.Split('@');
                        tempName = arrEmail[0];
                        tempUrl = arrEmail[1];
                    }
                    else if (tempEmail.Contains("."))
                    {
                        tempUrl = tempEmail;
                    }

                    if (!string.IsNullOrWhiteSpace(tempName))
                    {
                        // '..' is tested before '.' because any name containing '..' also contains
                        // '.'. A name with none of the three separators becomes FirstName alone,
                        // and LastName keeps its old value.
                        if (tempName.Contains(".."))
                        {
                            var nameArr = tempName.Split(new[] { ".." }, StringSplitOptions.RemoveEmptyEntries);
                            SaveSettingHelper.FakerModel.LastName = nameArr[0];
                            SaveSettingHelper.FakerModel.FirstName = nameArr[1];
                        }
                        else if (tempName.Contains("."))
                        {
                            var nameArr = tempName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                            SaveSettingHelper.FakerModel.LastName = nameArr[0];
                            SaveSettingHelper.FakerModel.FirstName = nameArr[1];
                        }
                        else if (tempName.Contains("_"))
                        {
                            var nameArr = tempName.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                            SaveSettingHelper.FakerModel.LastName = nameArr[0];
                            SaveSettingHelper.FakerModel.FirstName = nameArr[1];
                        }
                        else
                        {
                            SaveSettingHelper.FakerModel.FirstName = tempName;
                        }

                        // ClearUndo drops the undo history, so Undo in the box cannot bring back
                        // the full address after the name has been moved into the model.
                        txtEmail.ClearUndo();
                        txtEmail.Text = tempUrl;
                    }

                }
            }
        }

        private void rbBusiness_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBusiness.Checked)
            {
                if (!string.IsNullOrWhiteSpace(SaveSettingHelper.FakerModel.FirstName))
                {
                    var tempName = SaveSettingHelper.FakerModel.FirstName.Trim();
                    if (!string.IsNullOrWhiteSpace(SaveSettingHelper.FakerModel.LastName))
                    {
                        tempName = $"{SaveSettingHelper.FakerModel.LastName}..{tempName}";
                        SaveSettingHelper.FakerModel.LastName = "";
                    }
                    SaveSettingHelper.FakerModel.FirstName = "";
                    SaveSettingHelper.FakerModel.MiddleName = "";

                    var tempUrl = txtEmail.Text.Trim();
                    // If the box already holds an address, only the text after the first @ is kept
                    // as the domain, so the old name part is replaced rather than doubled.
                    if (tempUrl.Contains("@"))
                    {
                        tempUrl = tempUrl.Split('@')[1];
                    }

                    var tempEmail = $"{tempName}@{tempUrl}";
                    txtEmail.ClearUndo();
                    txtEmail.Text = tempEmail;
                }
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        async void btnStart_Click(object sender, EventArgs e)
        {
            //重置进度条
            progressBar1.Value = 0;

            // One of the two modes must be chosen. Business mode takes its target from txtEmail
            // alone, while person mode also needs a stored name and a keyword.
            if (rbBusiness.Checked == false && rbPerson.Checked == false)
            {
                MessageBox.Show($"{@"Please select the individual / business mailbox query method"}");
                return;
            }
            //新的随机源
            random = new Random(Guid.NewGuid().GetHashCode());

            #region 配置参数保存
            // Business mode writes the names parsed from the address into this model. localFlag
            // takes the saved faker language before any parsing.
            FakerModel fm = SaveSettingHelper.FakerModel;
            fm.localFlag = SaveSettingHelper.localConfig.Faker.FakerLan;

            //是否启用自动查询
            bool serchBool = false;

            // In business mode these stay empty, and only the domainName placeholder is filled in
            // the templates below.
            string firstName = "", middleName = "", lastName = "", email = "", number = "";
            var validateMsg = "";

            if (rbBusiness.Checked)
            {
                email = txtEmail.Text.Trim();

                if (string.IsNullOrWhiteSpace(email))
                {
                    validateMsg = @"Baseline email address can not be empty";
                }
                else if ((email.Contains("@") || email.Contains("_") || email.Contains(".") || email.Contains("..")) == false)
                {
                    validateMsg = @"Baseline email address should contain @ or _ or . or ..";
                }

                if (!string.IsNullOrWhiteSpace(validateMsg))
                {
                    MessageBox.Show(validateMsg);
                    return;
                }
                if (email.Contains("@"))
                {
                    var arrEmail = email.Split('@');
                    if (arrEmail.Count() > 1)
                    {
                        var tempName = arrEmail[0];
                        if (tempName.Contains("_"))
                        {
                            var nameArr = tempName.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                            fm.LastName = nameArr[0];
                            fm.FirstName = nameArr[1];
                        }
                        else if (tempName.Contains(".."))
                        {
                            var nameArr = tempName.Split(new[] { ".." }, StringSplitOptions.RemoveEmptyEntries);
                            fm.LastName = nameArr[0];
                            fm.FirstName = nameArr[1];
                        }
                        else if (tempName.Contains("."))
                        {
                            var nameArr = tempName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                            fm.LastName = nameArr[0];
                            fm.FirstName = nameArr[1];
                        }
                        else
                        {
                            fm.LastName = tempName;
                        }
                    }
                    else
                    {
                        fm.LastName = arrEmail[0];
                    }
                }
                else if (email.Contains("."))
                {
                    // A dotted value with no @, such as example.com, is stored whole as LastName.
                    fm.LastName = email;
                }
            }
            else
            {
                //检测姓名是否合法
                if ((string.IsNullOrWhiteSpace(SaveSettingHelper.FakerModel.FirstName) && string.IsNullOrWhiteSpace(SaveSettingHelper.FakerModel.LastName)) || string.IsNullOrWhiteSpace(txtKeyword.Text))
                {
                    MessageBox.Show($"{@"Please 4 section person name、keyword"}");
                    return;
                }
                // Double and single quotes are stripped from each stored name before it goes into
                // a search template, so O'Brien becomes OBrien.
                FakerModel faker = new FakerModel();
                faker.FirstName = SaveSettingHelper.FakerModel.FirstName.Replace(@"""", "").Replace(@"'", "");
                faker.MiddleName = SaveSettingHelper.FakerModel.MiddleName.Replace(@"""", "").Replace(@"'", "");
                faker.LastName = SaveSettingHelper.FakerModel.LastName.Replace(@"""", "").Replace(@"'", "");

                // Blank names become empty strings, so their placeholders are removed from the
                // template rather than filled with spaces.
                firstName = string.IsNullOrWhiteSpace(faker.FirstName) ? "" : faker.FirstName;
                middleName = string.IsNullOrWhiteSpace(faker.MiddleName) ? "" : faker.MiddleName;
                lastName = string.IsNullOrWhiteSpace(faker.LastName) ? "" : faker.LastName;
                // The phone number is passed on as stored, without quote stripping.
                number = SaveSettingHelper.FakerModel.PhoneNumber;

                email = txtEmail.Text.Trim();

                //按个人查询时必须填域名
                if (string.IsNullOrWhiteSpace(email))
                {
                    MessageBox.Show("Domain url can not be empty");
                    return;
                }
                // The domain must be non-space text, then a dot, then letters or digits to the
                // end. example.com and mail.example.co.uk pass, while example, example.c_m and any
                // URL ending in a slash fail.
                if (!System.Text.RegularExpressions.Regex.IsMatch(email, @"^\S+\.[^\W_]{1,}$"))
                {
                    MessageBox.Show("the Domain must be Correct contains");
                    return;
                }
            }
            #endregion

            //按钮状态
            btnStart.Enabled = false;
            btnStop.Enabled = true;

            #region 组织数据
            //清除识别模式
            foreach (IBCrawlInfo item in Extract.CrawlList)
            {
                // Everything from " _testCrawlMode:" onward is cut from each crawl URL before a
                // run, so only the part before the marker is requested.
                if (item.loginUrl.Contains(" _testCrawlMode:"))
                {
                    item.loginUrl = item.loginUrl.Split(new[] { " _testCrawlMode:" }, StringSplitOptions.RemoveEmptyEntries)[0];
                }
            }

            string domainEmail;
            if (email.Contains("@"))
            {
                var arrEmail = email.Split('@');
                if(arrEmail.Count() > 1)
                {
                    domainEmail = arrEmail[1];
                }
                else
                {
                    domainEmail = arrEmail[0];
                }
            }
            else if (email.Contains("."))
            {
                domainEmail = email;
            }
            else
            {
                domainEmail = "";
            }


            // In business mode only the domainName placeholder is filled. When the proxy box is
            // ticked, every crawl entry is given SaveSettingHelper.ProxyList.
            if (rbBusiness.Checked)
            {
                serchBool = true;

                for (int i = 0; i < Extract.CrawlList.Length; i++)
                {
                    if (cbProxy.Checked)
                    {
                        Extract.CrawlList[i].proxyPool = SaveSettingHelper.ProxyList;
                    }

                    var item = Extract.CrawlList[i];

                    // loginField is rewritten in place by plain, case-sensitive substring
                    // replacement. If it contains domainName, that text becomes the domain, for
                    // example example.com.
                    if (item.loginField.Contains("domainName"))
                    {
                        item.loginField = item.loginField.Replace("domainName", domainEmail);
                    }

                }
                labLog.Text = $"email search mode：{@"Business mailbox individual domain only"},{@"Search results will exclude other domains"}";
            }
            else
            {
                // Person mode runs only when a domain was given; the checks above already stop an
                // empty one.
                if (!string.IsNullOrWhiteSpace(email))
                {
                    serchBool = true;

                    for (int i = 0; i < Extract.CrawlList.Length; i++)
                    {
                        if (cbProxy.Checked)
                        {
                            Extract.CrawlList[i].proxyPool = SaveSettingHelper.ProxyList;
                        }

                        var item = Extract.CrawlList[i];

                        if (item.loginField.Contains("domainName"))
                        {
                            item.loginField = item.loginField.Replace("domainName", domainEmail);
                        }

                        // Each name placeholder is replaced by case-sensitive substring match. An
                        // empty name removes the placeholder, so a template with firstName and
                        // lastName around a space leaves a single space when both names are blank.
                        if (item.loginField.Contains("firstName"))
                        {
                            item.loginField = item.loginField.Replace("firstName", firstName);
                        }
                        if (item.loginField.Contains("middleName"))
                        {
                            item.loginField = item.loginField.Replace("middleName", middleName);
                        }
                        if (item.loginField.Contains("lastName"))
                        {
                            item.loginField = item.loginField.Replace("lastName", lastName);
                        }
                        if (item.loginField.Contains("number"))
                        {
                            item.loginField = item.loginField.Replace("number", number);
                        }
                        // [keyword] takes the trimmed txtKeyword text; the person-mode check above
                        // has already made sure it is not blank.
                        if (item.loginField.Contains("[keyword]"))
                        {
                            item.loginField = item.loginField.Replace("[keyword]", txtKeyword.Text.Trim());
                        }


                        // The test-mode marker is cut from loginUrl again here, after the
                        // placeholders are filled.
                        if (item.loginUrl.Contains(" _testCrawlMode:"))
                        {
                            item.loginUrl = item.loginUrl.Split(new[] { " _testCrawlMode:" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        }
                    }
                    labLog.Text = $"email search mode：{@"Individual domain name and keyword combination search"}";
                }
            }
            #endregion

            // _rList and the grid rows are cleared together, so the index match between them holds
            // for the new run.
            _rList.Clear();

            dgvList.Rows.Clear();

            #region 爬虫线程取消
            // The thread count is the number of GetResult tasks the run starts.
            var useThreadSize = (int)(nudThreads.Value);//使用同时线程

            Extract.Cancel();
            _cts = new CancellationTokenSource();
            #endregion

            // maxNum caps how many distinct addresses are kept across all tasks in resultList.
            var maxNum = (int)(nudMaxNum.Value);//最大采集数

            Extract.RegexKeyCount = (int)(nudMaxNum.Value);

            var delayNum = (int)(nudDelay.Value);//延迟
            // Delays under 3 seconds are raised to 3. The delay is the pause after starting each
            // task, so 5 tasks at 3 seconds spend 15 seconds pausing before the await.
            if (delayNum < 3)
            {
                delayNum = 3;
            }

            #region 初始化

            //获取保存文件
            var cachePath = SaveSettingHelper.CachePath;
            // The cache folder is created if it is missing; Directory.CreateDirectory also creates
            // any missing parent folders.
            if (!Directory.Exists(cachePath))
            {
                Directory.CreateDirectory(cachePath);
            }

            #endregion

            #region 采集方法

            // Collects this run's deduplicated results before they are copied into _rList and
            // shown.
            var resultList = new List<ResultModel>();

            #region 爬虫配置

            if (Extract == null)
            {
                Extract = new IBExtract();
            }
            Extract.RegexKeyCount = useThreadSize;
            // Each handler is removed before it is added, so repeated starts on the shared static
            // crawler subscribe only once. Without this, each message would be logged again on
            // every run.
            Extract.OnLogHandle -= Ib_OnLogHandle;
            Extract.OnLogHandle += Ib_OnLogHandle;
            Extract.OnLogHandle -= OnLogHandle;
            Extract.OnLogHandle += OnLogHandle;

            Extract.DmCountNum = 1;
            Extract.CBResultDomain = null;
            #endregion

            if (serchBool == true)
            {
                #region 开启线程
                // Each task returns the ResultModel it collected together with the URL it worked
                // on, which is logged when a page yields few or no addresses.
                var threadTasks = new List<Task<(ResultModel Item, string Url)>>();
                //开启指定线程数搜索结果页面数据，统计有效邮箱数据
                var token = _cts.Token;
                for (int i = 0; !token.IsCancellationRequested && i < useThreadSize; i++)
                {
                    // The loop stops starting tasks once this run's _cts is cancelled; the window
                    // stays responsive during the delay, so Stop can be clicked. A task once
                    // started runs to its end, so the await below never meets a cancelled task;
                    // GetResult itself receives no token.
                    threadTasks.Add(Task.Run(() => Extract.GetResult()));
                    await Task.Delay(delayNum * 1000);
                }

                // The await resumes on the UI thread because the handler was started by a WinForms
                // event, so the grid and labels below are updated directly.
                var results = await Task.WhenAll(threadTasks);
                // A Start clicked since this run began owns the grid and the buttons now.
                if (token != _cts.Token) return;
                #endregion

                bool isFull = false;
                foreach (var resultTuple in results)
                {
                    var resultItem = resultTuple.Item;

                    // Each address is added to CounterEmailAddress with a running number prefix,
                    // so a@x and b@x become 1_a@x and 2_b@x.
                    var counterClear = 0;
                    foreach (var item in resultItem.EmailAddress)
                    {
                        if (!resultItem.CounterEmailAddress.Contains(item))
                        {
                            resultItem.CounterEmailAddress.Add($"{++counterClear}_{item}");
                        }
                    }

                    var regexDataEmail = resultItem.EmailAddress;
                    // The social results attached to each row are always an empty list here.
                    var regexDataSocial = new List<KeyValuePair<string, string>>();

                    //获取原因
                    if (regexDataEmail == null || regexDataEmail.Count < 1)
                    {
                        // An empty task result shows the reason and stops reading the remaining
                        // task results; addresses already collected are still shown.
                        var tipStr = $"{@"No email detected within"} {(int)nudMaxNum.Value} {@"individual details on this page / No site or current mode exists"}";
                        LogUtil.Info(tipStr);
                        LogUtil.Info(resultTuple.Url);
                        MessageBox.Show(tipStr);
                        break;
                    }
                    else if (regexDataEmail.Count < maxNum)
                    {
                        // Fewer addresses than maxNum are logged with the source URL but are still
                        // kept.
                        var tipStr = $"{regexDataEmail.Count} {@"AD site results detected within this page"}";
                        LogUtil.Info(tipStr);
                        LogUtil.Info(resultTuple.Url);
                    }

                    LogUtil.Info($@"{@"Clean for valid mailboxes within this page"} {regexDataEmail.Count}");

                    foreach (var emailAc in regexDataEmail)
                    {
                        // Each address gets its own ResultModel. Index is the position of the
                        // first equal entry in the task's list, so repeated addresses share one
                        // index.
                        var tempResult = new ResultModel();

                        tempResult.EmailAddress = new List<string> { emailAc };
                        tempResult.RegexDataEmail = new List<ResultModel.RegexItem>() { new ResultModel.RegexItem() { Content = emailAc, Index = regexDataEmail.FindIndex(a => a == emailAc) } };
                        tempResult.RegexDataSocial = regexDataSocial;

                        // An address already in resultList from any task is skipped, so repeats
                        // across tasks count once. When the list is full, the next new address
                        // sets isFull and ends both loops. With maxNum 10 and four tasks of 5 new
                        // addresses each, tasks 1 and 2 fill the list, and the first address of
                        // task 3 stops the run.
                        if (resultList.FirstOrDefault(m => m.EmailAddress.FirstOrDefault() == emailAc) == null)
                        {
                            if (resultList.Count < maxNum)
                            {
                                resultList.Add(tempResult);
                                // Progress is logged at the 1st, 11th, 21st address and so on,
                                // because count % 10 is 1 at those points.
                                if (resultList.Count % 10 == 1)
                                {
                                    LogUtil.Info($@"{@"Obtain"} {resultList.Count} {@"Valid mailbox data"}");
                                }
                            }
                            else
                            {
                                isFull = true;
                                break;
                            }
                        }
                    }

                    if (isFull)
                    {
                        break;
                    }
                }
            }
            #endregion

            //显示结果
            foreach (var item in resultList)
            {
                // Rows are added in resultList order, so each grid row index matches its position
                // in _rList.
                if (item != null)
                {
                    _rList.Add(item);
                    AddEmailRow(item);
                }
            }
            LogUtil.Info($@"{@"End of search"} {resultList.Count} {@"Valid mailbox data"}");

            //按钮状态
            btnStart.Enabled = true;
            btnStop.Enabled = false;

            // Both branches show almost the same text. Red means fewer than maxNum addresses were
            // found, and lime means the cap was reached.
            if (resultList.Count < maxNum)
            {
                var tipStr = resultList.Count > 0 ? @"Good luck this time, she gave you " : @"What's going on, she didn't give you any stuff";
                labLog.Text = $@"{tipStr} {resultList.Count} {@"pcs qualified quality data"}";
                labLog.StateCommon.ShortText.Color1 = Color.Red;
            }
            else
            {
                var tipStr = resultList.Count > 0 ? @"Good luck this time, she gave you" : @"What's going on, she didn't give you any stuff";
                labLog.Text = $@"{tipStr} {resultList.Count} {@"pcs qualified quality data"}";
                labLog.StateCommon.ShortText.Color1 = Color.Lime;
            }

            labEmail.Text = @"Total data";
        }

        /// <summary>
        /// Cancelling _cts only stops btnStart_Click from starting more tasks; tasks already
        /// running are not given the token. The buttons are reset at once, even while the start
        /// handler is still awaiting its tasks.
        /// </summary>
        void btnStop_Click(object sender, EventArgs e)
        {
            if (_cts != null)
            {
                _cts.Cancel();
            }
            LogUtil.Info($@"Mailbox search interrupt-{@"Click Stop"}，{DateTime.Now:yyyy/MM/dd HH:mm:ss}");
            //按钮状态
            btnStart.Enabled = true;
            btnStop.Enabled = false;
        }

        /// <summary>
        /// Uses the selected cell's row index directly as the _rList index. It opens the first
        /// counted address, or the first regex match when none was counted.
        /// </summary>
        void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dgvList.SelectedCells.Count == 0)
            {
                return;
            }
            var index = dgvList.SelectedCells[0].RowIndex;
            var item = _rList[index];
            if (item == null)
            {
                return;
            }
            OpenUrl(item.CounterEmailAddress.Count <= 0 ? item.RegexDataEmail[0].Content : item.CounterEmailAddress[0]);
        }

        /// <summary>
        /// The item is added to _rList on the calling thread. The grid row is added on the UI
        /// thread, posted with BeginInvoke when the caller is on another thread, so the row may
        /// appear slightly after the list entry.
        /// </summary>
        void AddResult(ResultModel item, int maxSize = 2000, CancellationToken token = default)
        {
            _rList.Add(item);
            if (dgvList.InvokeRequired)
            {
                dgvList.BeginInvoke(new Action(() =>
                {

                    AddEmailRow(item);
                })); return;
            }
            AddEmailRow(item);
        }

        void AddExtractUrl(string url, CancellationToken token = default)
        {

        }

        /// <summary>
        /// 返回受支持搜索引擎的URL，其它站点返回空
        /// </summary>
        /// <param name="urlStr"></param>
        /// <returns></returns>
        string ExtractUrl(string urlStr)
        {
            var result = "";
            try
            {
                var uri = new Uri(urlStr);
                if (uri.Host == "www.bing.com")
                {
                    result = uri.Scheme + "://" + uri.Host + uri.PathAndQuery;
                }
                else if (uri.Host == "www.google.com")
                {
                    result = uri.Scheme + "://" + uri.Host + uri.PathAndQuery;
                }
                else if (uri.Host == "duckduckgo.com")
                {
                    result = uri.Scheme + "://" + uri.Host + uri.PathAndQuery;
                }
                else if (uri.Host == "yandex.com")
                {
                    result = uri.Scheme + "://" + uri.Host + uri.PathAndQuery;
                }
                else if (uri.Host == "search.yahoo.com")
                {
                    result = uri.Scheme + "://" + uri.Host + uri.PathAndQuery;
                }
                else if (uri.Host == "search.yahoo.co.jp")
                {
                    result = uri.Scheme + "://" + uri.Host + uri.PathAndQuery;
                }
                else if (uri.Host == "www.baidu.com")
                {
                    result = uri.Scheme + "://" + uri.Host + uri.PathAndQuery;
                }
            }
            catch
            {
                result = "";
            }

            return result;
        }

        #region 导出按钮和清除
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnExport_Click(object sender, EventArgs e)
        {
            // Nothing is exported while _rList is empty; the user is told to extract again.
            if (_rList.Count > 0)
            {
                //初始化
                var cachePath = SaveSettingHelper.CachePath;
                if (!Directory.Exists(cachePath))
                {
                    Directory.CreateDirectory(cachePath);
                }
                // The default file name ends with a yyyyMMddHHmmss timestamp, so exports made in
                // different seconds get different names.
                string fileFullName = $"{@"Gk_Email_Queried_Data_for" + DateTime.Now.ToString("yyyyMMddHHmmss")}.xlsx";

                //新增导出判断
                SaveFileDialog saveDlg = new SaveFileDialog();
                // FilterIndex counts from 1, so 1 selects the .xlsx entry of the filter list.
                saveDlg.FilterIndex = 1; //默认保存文件类型
                saveDlg.Filter = ".xlsx|*.xlsx|.xls|*.xls|All files(*.*)|*.*";
                saveDlg.DefaultExt = ".xlsx";
                saveDlg.RestoreDirectory = true;
                saveDlg.FileName = fileFullName;
                saveDlg.CheckFileExists = false;
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    fileFullName = saveDlg.FileName;
                    // ExcelUtil writes the whole _rList to the chosen path and reports the final
                    // location in filePath for both the success and failure messages.
                    if (ExcelUtil.CreateExcelLargeData<ResultModel>(_rList, fileFullName, out string filePath))
                    {
                        MessageBox.Show(@"Export success" + $"{@", the file is stored in"}{filePath}！");

                        //菜单记录
                        exportCount++;
                        // exportCount counts exports for the menu label and starts again at 0 when
                        // it leaves the 0 to 9999 range.
                        if (exportCount < 0 || exportCount > 9999)
                        {
                            exportCount = 0;
                        }
                        tsmLabel1.Text = "[" + exportCount.ToString() + @"]" + @"Open latest exports" + DateTime.Now.ToString(@"MM/dd HH:mm:ss") + @"Export file directory：";
                        // Removing and re-adding moves tsmLabel1 to the end of cmsDomain without a
                        // duplicate. All items are then reset to white, and only the newest export
                        // entry is highlighted in yellow.
                        cmsDomain.Items.Remove(tsmLabel1);
                        cmsDomain.Items.Add(tsmLabel1);
                        foreach (ToolStripItem vi in cmsDomain.Items)
                        {
                            vi.BackColor = Color.White;
                            vi.ForeColor = Color.Black;
                        }
                        tsmLabel1.BackColor = Color.Yellow;
                        tsmLabel1.ForeColor = Color.Black;

                        //日志
                        LogUtil.Info(@"Export success" + $"{@", the file is stored in"}{fileFullName}！");
                    }
                    else
                    {
                        MessageBox.Show(@"Export failed and the file is not stored！" + filePath);
                    }
                }
            }
            else
            {
                MessageBox.Show($"{@"The export is empty! Please re-extract and export the correct data"}！");
            }
        }

        /// <summary>
        /// 清除列表数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnClear_Click(object sender, EventArgs e)
        {
            // Clears both so grid rows and _rList entries stay matched by index.
            _rList.Clear();
            dgvList.Rows.Clear();
        }
        #endregion

        /// <summary>
        /// 导航
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnMap_Click(object sender, EventArgs e)
        {
            // OpenUrl opens URL.txt with the program the system associates with text files.
            if (File.Exists(FileUtil.CombineBaseDir($"Document\\URL.txt")))
            {
                OpenUrl(FileUtil.CombineBaseDir($"Document\\URL.txt"));
            }
            else
            {
                MessageBox.Show($"{@"Website specification file does not exist, please contact the developer"}");
            }
        }

        void btnAbout_Click(object sender, EventArgs e)
        {
            var frmAbout = new FrmAbout();
            frmAbout.ShowDialog();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            labUrl.Text = $"{@"All crawls："}{urlCount}";
            labEmail.Text = $"{@"All email addresses："}{emailCount}";

            // FmCommon.passWord is appended to the window title in parentheses.
            this.Text += "（" + FmCommon.passWord + "）";
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this window ends the whole application, including any other open forms.
            Application.Exit();
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 提示是否退出
            if (MessageBox.Show(@"confirm closure？", @"prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                // Answering No keeps the form open; No is the default button, so pressing Enter
                // does not close the window.
                e.Cancel = true;
            }
            else
            {
                try
                {
                    this.Text += "（" + FmCommon.passWord + "）";
                }
                catch { }
            }
        }

        // 添加
        void btnAdd_Click(object sender, EventArgs e)
        {
            // Stores the raw txtEmail text, untrimmed, as FirstName in the shared model.
            SaveSettingHelper.FakerModel.FirstName = txtEmail.Text;
        }

        void btnProxy_Click(object sender, EventArgs e)
        {
            // The settings form is shown without a border inside a new modal KryptonForm, and the
            // host is passed to it through its form field.
            var frmProxySetting = new AllInOneEmailApp.FrmProxy();

            var form = new KryptonForm();
            form.Owner = this;
            form.AlwaysActive = false;
            form.WindowState = FormWindowState.Normal;
            form.StateCommon.Border.Color1 = Color.FromArgb(57, 142, 211);
            form.StateCommon.Border.Color2 = Color.FromArgb(57, 142, 211);
            form.StateCommon.Border.Draw = InheritBool.True;
            form.StateCommon.Border.Rounding = 4;
            form.StateCommon.Border.Width = 3;
            form.StateCommon.HeaderForm.TextAlignH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // The host's client area is set to the settings form's size, and docking makes the
            // settings form fill it.
            form.ClientSize = frmProxySetting.ClientSize;
            frmProxySetting.Dock = DockStyle.Fill;

            form.ClientSize = frmProxySetting.ClientSize;
            frmProxySetting.FormBorderStyle = FormBorderStyle.None;
            frmProxySetting.Dock = DockStyle.Fill;

            frmProxySetting.TopLevel = false;
            form.Controls.Add(frmProxySetting);
            frmProxySetting.Show();
            form.Text = "Proxy Setting";
            frmProxySetting.form = form;
            form.ShowDialog();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {

        }

        private void cbProxy_CheckedChanged(object sender, EventArgs e)
        {
            // The proxy box cannot stay ticked while no proxies are saved. Unticking it raises
            // this event again, but the box is then already clear, so it does not loop.
            if (SaveSettingHelper.ProxyList.Count < 1)
            {
                cbProxy.Checked = false;
            }
        }

        #region Grid操作
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            String strURL = webBrowser1.Url.ToString();
            // Blank pages and data: URLs are not logged; every other page the browser finishes
            // loading is logged with its URL.
            if (strURL.StartsWith("data:text/html;") || strURL == "about:blank")
            {
                return;
            }
            LogUtil.Info(@"Access page：" + strURL);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (dgvList.SelectedCells.Count == 0)
            {
                return;
            }
            var index = dgvList.SelectedCells[0].RowIndex;
            var item = _rList[index];
            if (item == null)
            {
                return;
            }
        }

        #endregion

        #region 右键菜单-编辑操作 宽度大小需要一致
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // BeginEdit(false) starts editing the current cell without selecting its text.
            dgvList.BeginEdit(false);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (dgvList.SelectedCells.Count > 0)
            {
                // Copies the value of the first selected cell to the clipboard.
                Clipboard.SetDataObject(dgvList.SelectedCells[0].Value);
            }
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            // Select all is skipped when the grid has no rows.
            if (dgvList.Rows.Count < 1)
            {
                return;
            }
            dgvList.SelectAll();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            if (dgvList.SelectedCells.Count > 0)
            {
                // Removes the grid row that holds the first selected cell, and its _rList entry.
                _rList.RemoveAt(dgvList.SelectedCells[0].RowIndex);
                dgvList.Rows.RemoveAt(dgvList.SelectedCells[0].RowIndex);
            }
        }
        #endregion

        #region 结果和日志
        /// <summary>
        /// One grid row: running number, address, its user part and its domain.
        /// </summary>
        void AddEmailRow(ResultModel item)
        {
            var address = item.EmailAddress.FirstOrDefault() ?? "";
            var at = address.IndexOf('@');
            dgvList.Rows.Add(dgvList.Rows.Count + 1, address, at < 0 ? address : address.Substring(0, at), at < 0 ? "" : address.Substring(at + 1));
        }

        /// <summary>
        /// Opens the address with the system's handler; a bare email address as a mailto: link.
        /// On Unix that is xdg-open, as Mono hands no document or URL to the desktop.
        /// </summary>
        void OpenUrl(string address)
        {
            string target = Regex.IsMatch(address, @"^[^@\s:/]+@[^@\s/]+$") ? "mailto:" + address : address;
            if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start(new ProcessStartInfo("xdg-open", $"\"{target}\"") { UseShellExecute = false });
            else Process.Start(target);
        }

        void Ib_OnLogHandle(string message)
        {
            LogUtil.Info(message);
        }

        /// <summary>
        /// Shows a crawler message in labLog; posted to the UI thread, never waiting on it.
        /// </summary>
        void OnLogHandle(string message)
        {
            if (labLog.IsHandleCreated)
            {
                labLog.BeginInvoke(new Action(() => labLog.Text = message));
            }
        }

        void ExportExcel()
        {
            var result = ExcelUtil.ExportToExcel(_rList);
            if (!string.IsNullOrEmpty(result.Item2))
            {
                MessageBox.Show(result.Item2);
            }
        }

        void ExportTxt()
        {
            FileUtil.ExportFile(_rList.Select(a => a.EmailAddress.FirstOrDefault()).ToList());
        }
        #endregion

        #region 菜单导出
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            ExportExcel();
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            ExportTxt();
        }
        #endregion
    }
}
