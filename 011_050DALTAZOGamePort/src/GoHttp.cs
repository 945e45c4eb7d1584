/*
 * Runs one game-site session's HTTP traffic. It collects a navigation URL and code, through a
 * dialog when needed, and sends every GET and POST through one lock. On the way it swaps in the
 * current ticket and api_url host, spaces out repeated calls to the same endpoint, and stores each
 * exchange in sqlite for general members. It raises OnNeedLogin when a response shows the session
 * has ended, and retries transport failures. GetOdds builds on the same path, so ticket and
 * api_url must be set first, and OnNeedLogin must be assigned before any request can reach the
 * re-login branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Interface;
using OpenForYouyi.StructY;
using static OpenForYouyi.YouYi_Delegate;
using StructY = OpenForYouyi.StructY;

namespace _050_DALTAZO_GamePort
{
    public class GoHttp
    {
        /// <summary>
        /// 需要登陆
        /// </summary>
        public DelegateNeedLogin OnNeedLogin { get; set; }

        /// <summary>
        /// 线路列表
        /// </summary>
        public List<string> NavUrls { get; set; }

        /// <summary>
        /// 会员登陆导航
        /// </summary>
        public Struct_NavUrlAndCode Nav { get; set; }

        /// <summary>
        /// 会员接口
        /// </summary>
        public Interface_GameUserPort UserPort { get; set; }

        /// <summary>
        /// 代理接口
        /// </summary>
        public Interface_GameAgencyPort AgencyPort { get; set; }

        /// <summary>
        /// Defaults leave every field non-null. Because UserType starts as 一般会员, each request is
        /// written to the bet log until the type is changed.
        /// </summary>
        public GoHttp()
        {
            MyHttp = new Tu_MyHttp();
            UserType = GameUserType.一般会员;
            ticket = "";
            api_url = "";
            dn = new sqlite();
            // Serves only as the monitor for the lock in SeedHttpItem, so requests from one
            // instance go out one at a time.
            Game = new object();
            // Maps an endpoint key to the time of its last request; it is read and written only
            // inside the lock.
            list = new Dictionary<string, DateTime>();
        }

        public Tu_MyHttp MyHttp;
        public GameUserType UserType;
        /// <summary>
        /// Current session ticket, written into POST bodies in place of the CookieGUID a caller
        /// passes.
        /// </summary>
        public string ticket;
        /// <summary>
        /// Base address that replaces CookieString in request URLs; GetOdds also builds its URL
        /// from it.
        /// </summary>
        public string api_url;
        private sqlite dn;
        private object Game;
        public Dictionary<string, DateTime> list;

        /// <summary>
        /// 获取登陆线路
        /// </summary>
        /// <param name="filter">是否进行各种过滤</param>
        /// <returns></returns>
        public List<string> GetNavUrls(bool filter = false)
        {
            string descript = "获取会员线路";
            // Reset first so that cancelling the dialog leaves NavUrls empty rather than holding
            // an old line.
            NavUrls = new List<string>();    //先赋值空
            string Nav_NavUrl = "";
            string Nav_NavCode = "";
            Tu_System.log(LogRank.INFO_显示, descript);
            // With the default filter=false the dialog is always shown; only filter=true with both
            // Nav values present skips it.
            if (Nav == null || Tu_string.IsNullOrWhiteSpace(Nav.NavUrl, Nav.NavCode) || !filter)       //当获取不出来、无字符或不过滤时,弹出导航窗口
            {
                //导航
                if (Nav == null)
                {
                    Nav = new Struct_NavUrlAndCode();
                }
                Nav_NavUrl = Nav.NavUrl;
                Nav_NavCode = Nav.NavCode;
                //
                Form_NavAndCode winNav = new Form_NavAndCode();
                winNav.NavUrl = Nav_NavUrl;
                winNav.NavCode = Nav_NavCode;
                // Blocks until the dialog closes; it opens prefilled with the current values, and
                // the edited values are read back afterwards.
                winNav.ShowDialog();
                //
                Nav_NavUrl = winNav.NavUrl;
                Nav_NavCode = winNav.NavCode;
                // A blank result returns early without writing back to Nav, so the previous Nav
                // values are kept.
                if (Tu_string.IsNullOrWhiteSpace(Nav_NavUrl, Nav_NavCode))
                {
                    return new List<string>();
                }
            }
            else
            {
                string navUrl = Nav.NavUrl;                                //第一个是导航地址,随便用
                Nav_NavUrl = navUrl;
                Nav_NavCode = Nav.NavCode;
            }
            // Writing back lets a later call with filter=true skip the dialog.
            Nav.NavUrl = Nav_NavUrl;
            Nav.NavCode = Nav_NavCode;
            // The list holds at most one entry, the navigation URL itself.
            if (!String.IsNullOrWhiteSpace(Nav_NavUrl))
                NavUrls.Add(Nav_NavUrl);
            return NavUrls;
        }

        /// <summary>
        /// 提交与响应
        /// <param name="Url">地址</param>
        /// <param name="HttpType">提交类型</param>
        /// <param name="CookieGUID">门户登录的GUID,需要在CookieString中删除CookieGUID</param>
        /// <param name="CookieString">定制CookieString过滤(门户登陆的在这里做修改)</param>
        /// </summary>
        public string SeedGet(string Url, HttpType HttpType = HttpType.HttpGetDefault, string CookieGUID = "", string CookieString = "")
        {
            // Only the URL is set, so every other setting comes from SeedHttpItem's defaults; a
            // null result becomes "".
            HttpItem httpItem = new HttpItem();
            httpItem.URL = Url;
            HttpResult httpResult = SeedHttpItem(httpItem, HttpType, CookieGUID, CookieString);
            return httpResult == null ? "" : httpResult.Html;
        }

        /// <summary>
        /// 投注站的特殊请求
        /// </summary>
        public string SeedPost(string Postdata, string Url, HttpType HttpType = HttpType.HttpGetDefault, string CookieGUID = "", string CookieString = "", bool IsManagerPost = false)
        {
            // The HttpType default is HttpGetDefault even here, so posts are handled like ordinary
            // requests unless a type is passed.
            HttpItem httpItem = new HttpItem
            {
                Method = "POST",
                Postdata = Postdata
            };
            httpItem.URL = Url;
            HttpResult httpResult = SeedHttpItem(httpItem, HttpType, CookieGUID, CookieString, IsManagerPost);
            return httpResult == null ? "" : httpResult.Html;
        }

        /// <summary>
        /// Each row holds a millisecond timestamp, the URL, an empty column, the post data and the
        /// response body, in that order.
        /// </summary>
        public void WriteBetLog(string bet_data, string url, string html)
        {
            sqlite db = this.dn;
            db.CreateNewDatabase();
            List<string> values = new List<string>();
            values.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"));
            values.Add(url);
            values.Add("");
            values.Add(bet_data);
            values.Add(html);
            db.InsertData(values);
        }

        /// <summary>
        /// 加锁提交
        /// </summary>
        public HttpResult SeedHttpItem(HttpItem httpItem, HttpType HttpType = HttpType.HttpGetDefault, string CookieGUID = "", string CookieString = "", bool IsManagerPost = false)
        {
            // Counts attempts including the first, so it is 1 on the first pass.
            int over_count = 0;    //用于过期重试
            while (true)
            {
                over_count++;
                //设置提交时的缺省值
                int Over_Seconds = 18;
                if (httpItem.URL.EndsWith("get_bet_url.ashx"))
                {
                    Over_Seconds = 60;
                }
                httpItem.ReadWriteTimeout = Over_Seconds * 1000;
                httpItem.Timeout = Over_Seconds * 1000;
                httpItem.Expect100Continue = false;
                httpItem.Connectionlimit = 100000;
                // Sets the process-wide limit, so it affects every HttpWebRequest in the
                // application, not just this item.
                ServicePointManager.DefaultConnectionLimit = 20000;
                httpItem.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.5702.400 QQBrowser/10.2.1893.400";
                // The lock is held through the throttling sleeps, the send and the 3-second retry
                // wait, so other threads queue behind all of them.
                lock (Game)
                {
                    HttpResult httpResult;
                    //如果是特殊的Post提交,进行变通的处理
                    if (httpItem.Method.ToUpper().Equals("POST") && httpItem.Postdata.Contains("ticket=" + CookieGUID))
                    {
                        httpItem.Postdata = httpItem.Postdata.Replace("ticket=" + CookieGUID, "ticket=" + ticket);
                    }
                    if (Tu_string.NotNullOrWhite(api_url) && Tu_string.NotNullOrWhite(CookieString) && httpItem.URL.Contains(CookieString) && !api_url.Equals(CookieString))
                    {
                        httpItem.URL = httpItem.URL.Replace(CookieString, api_url);
                        if (api_url.StartsWith("https://") && httpItem.URL.StartsWith("http://"))
                        {
                            httpItem.URL = httpItem.URL.Replace("http://", "https://");
                        }
                        if (api_url.StartsWith("http://") && httpItem.URL.StartsWith("https://"))
                        {
                            httpItem.URL = httpItem.URL.Replace("https://", "http://");
                        }
                    }
                    //增加同一域名下地址访问的流控+++++++++++++
                    if (HttpType != HttpType.会员提交投注)
                    {
                        // The key is what GetRight_K returns for the URL split on "/"; the check
                        // below compares it against GetlotteryNo.ashx.
                        string lastDomain = Tu_string.GetRight_K(httpItem.URL, "/", true).Trim();
                        try
                        {
                            if (list.ContainsKey(lastDomain))
                            {
                                // Whole seconds, truncated. For example, 0.7s since the last call
                                // gives second 0 and a 2000 ms sleep, and 1.5s gives second 1 and
                                // a 1000 ms sleep.
                                int second = (int)DateTime.Now.Subtract(list[lastDomain]).TotalSeconds;
                                int ms = (2 - second) * 1000;
                                //根据投注类型分流
                                if (lastDomain.EndsWith("GetlotteryNo.ashx") && httpItem.Method.ToUpper().Equals("POST") && httpItem.Postdata.Contains("transdate="))
                                {
                                    //限制走势
                                    if (second < 32)
                                    {
                                        Thread.Sleep((32 - second) * 1000);
                                    }
                                }
                                else if (second < 2)
                                {
                                    Thread.Sleep(ms);
                                }
                            }
                        }
                        finally
                        {
                            // Stamped after any sleep and even if the checks throw, so the time
                            // recorded is roughly the send time.
                            list[lastDomain] = DateTime.Now;
                        }
                    }
                    // A null result is replaced with an empty one so the code below can read Html
                    // and StatusCode.
                    httpResult = MyHttp.SeedHttpItem(httpItem);    //开始提交
                    if (httpResult == null)
                    {
                        //重大BUG
                        httpResult = new HttpResult();
                    }
                    if (string.IsNullOrWhiteSpace(httpResult.Html))
                    {
                        httpResult.Html = "";
                    }
                    // The logged URL and post data are the rewritten ones.
                    if (UserType == GameUserType.一般会员)
                    {
                        WriteBetLog(httpItem.Postdata, httpItem.URL, httpResult.Html);
                    }
                    // Manager posts return right after logging, with no login detection and no
                    // retries.
                    if (IsManagerPost)
                    {
                        return httpResult;
                    }
                    // UserPort is read only for general members and AgencyPort only for agents, so
                    // the other port may be null; for any other UserType NotLogin is false.
                    bool NotLogin = (UserType == GameUserType.一般会员 && !UserPort.PortAtt.IsLogin) || (UserType == GameUserType.代理商 && !AgencyPort.PortAtt.IsLogin);
                    // Bets never trigger re-login here, even when the response shows the session
                    // has ended, nor do the login requests themselves.
                    if (HttpType != HttpType.会员提交投注 && HttpType != HttpType.ForLogin && HttpType != HttpType.HttpS_HttpResponse_Json && (NotLogin || (HttpType == HttpType.会员提交账变查询 && httpResult.Html.Contains("没有该盘别操作权限")) || Tu_string.Contains_K(httpResult.Html, "无法初值化票证", "帐号已登出", "重新登入", "您已被系統登出", "@您已被系統登出", "<script>window.top.location=\"/\"</script>", "<script>top.location.href='/'</script>", "重新登录")))
                    {
                        // The response is returned without a retry after re-login;
                        // HttpS_HttpResponse_Json requests are also kept out of this branch.
                        CheckNeedLogin("重新登陆");
                        if (HttpType == HttpType.会员提交账变查询)
                        {
                            return httpResult;
                        }
                        return httpResult;
                    }
                    // A code of 0 counts as a failure, like any status above 399.
                    int code = (int)httpResult.StatusCode;
                    // True when the body contains any of these texts.
                    bool HaveErr = new List<string>
                    {
                        "未知异常",
                        "SQL Server 建立连接",
                        "Access Denied",
                        "操作超时",
                        "The operation has timed out",
                        "远程服务器返回错误",
                        "The remote server returned an error",
                        "无法连接到远程服务器",
                        "Unable to connect to the remote server",
                        "错误的网关",
                        "Bad Gateway",
                        "The request was aborted",
                        "The underlying connection was closed"
                    }.Exists((string item) => httpResult.Html.Contains(item));
                    if (HaveErr || code > 399 || code == 0)
                    {
                        // Account-change queries return on the first failure. Bets return once
                        // over_count exceeds 6, so they get seven attempts.
                        if (HttpType == HttpType.会员提交账变查询 || (HttpType == HttpType.会员提交投注 && over_count > 6))
                        {
                            return httpResult;
                        }
                        // Other types fail on the sixth attempt, where they request a re-login and
                        // return the last response.
                        if (HttpType != HttpType.会员提交投注 && over_count >= 6)
                        {
                            CheckNeedLogin("重新登陆");
                            return httpResult;
                        }
                        // Each retry resets the timeouts and headers and reapplies the ticket and
                        // URL rewrites before sending again.
                        Thread.Sleep(3000);
                        continue;
                    }
                    return httpResult;
                }
            }
        }

        /// <summary>
        /// 彩种的玩法与赔率,每项为 [类别号, 玩法号, 位置, 玩法, 赔率];取不到时为空
        /// </summary>
        public List<object[]> GetOdds(string gameNo)
        {
            List<object[]> odds = new List<object[]>();
            try
            {
                // Passing ticket as CookieGUID and api_url as CookieString makes both rewrites in
                // SeedHttpItem no-ops for this request.
                string json = SeedPost(string.Format("ticket={0}&gameno={1}", ticket, gameNo), string.Format("{0}/GetOdds.ashx", api_url), HttpType.API, ticket, api_url);
                // Invalid JSON, a missing key or a wrong shape throws and is caught below, leaving
                // the list empty.
                Dictionary<string, object> dic = new JavaScriptSerializer().Deserialize<object>(json) as Dictionary<string, object>;
                if (dic["code"].ToString().Equals("0"))
                {
                    // Only code "0" fills the list, and each element of data is cast to object[].
                    odds.AddRange(((object[])dic["data"]).Cast<object[]>());
                }
            }
            catch (Exception ex)
            {
                Tu_System.ErrDispose(ex, "获取赔率失败");
            }
            return odds;
        }

        /// <summary>
        /// 需要登陆
        /// </summary>
        public bool CheckNeedLogin(string why)
        {
            // Only the text "重新登陆" triggers the handler. The handler runs synchronously, and its
            // out result is discarded, so true is returned however the login ends.
            if (why.Equals("重新登陆"))   //当其他地方需要重新登陆时,启动客户端登陆
            {
                StructY.Enum_LoginResult loginResult = StructY.Enum_LoginResult.未登陆;
                OnNeedLogin.Invoke("重新登陆", out loginResult);
                return true;
            }
            return false;
        }
    }
}
