/*
 * Fetches lottery draw results from a web source. GetDayHistory downloads one or two day pages
 * through GetPostUrl and GetHtml, parses their draw tables with GetCurrentHistory, then filters,
 * sorts and checks the rows for each game. GetNextInfo reads a JSON endpoint for the newest draw
 * and derives the next draw's time and issue. The Lottery dictionary supplies the per-game code
 * used in every URL and XPath, GameInterval supplies the seconds added to the last draw time, and
 * GameInt bounds the issue suffix that GetResult accepts.
 */
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using HtmlAgilityPack;
using Class_tools;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace win64.SourceSite._98开奖直播
{
    /// <summary>
    /// 开奖信息获取
    /// </summary>
    public class Cp098Provider : IGetLottery
    {
        #region 变量

        /// <summary>
        /// Base address read through Host; every page, referer and API URL below is built from it,
        /// so changing it redirects all requests.
        /// </summary>
        public string _Host = "https://www.cp098.com/";
        /// <summary>
        /// Keyed by the units digit of the minute; GetSeconds uses the matched value as the seconds
        /// of a draw time. Digits 2 and 7 are absent, so those minutes keep 00. Example: 10:43 ends
        /// in 3 and gives 10:43:00; 10:46 ends in 6 and gives 10:46:45.
        /// </summary>
        public Dictionary<string, string> timeList = new Dictionary<string, string>
        {
            { "0", "30"},
            {"1","45" },
            { "3","00"},
            { "4","15"},
            { "5","30"},
            { "6","45"},
            { "8","00"},
            { "9","15"}
        };

        //官方HTML 类型
        Dictionary<GameType, string> Lottery = new Dictionary<GameType, string>()
        {
            {GameType.pk10Class,"pk10" },{GameType.xyft168,"xyft" } ,{ GameType.jssc,"jspk10"} ,{GameType.jscq,"jsssc" }  ,{GameType.xjssc,"xjssc"} ,{ GameType.jsft,"jsft"} ,{GameType.sgft,"sgft" }  ,{GameType.tjssc,"tjssc" }
        };

        /// <summary>
        /// Upper bound for the issue suffix checked in GetResult; only xyft168, xjssc and tjssc
        /// reach that lookup, with limits 180, 48 and 42.
        /// </summary>
        Dictionary<GameType, int> GameInt = new Dictionary<GameType, int>()
        {
            {GameType.pk10Class,0 },{GameType.xyft168,180 } ,{ GameType.jssc,0} ,{GameType.jscq,0 }  ,{GameType.xjssc,48} ,{ GameType.jsft,0} ,{GameType.sgft,0 }  ,{GameType.tjssc,42 }
        };

        /// <summary>
        /// Seconds added to the newest draw time in GetNextInfo to predict the next draw; a jssc
        /// draw at 12:00:00 plus 75 gives 12:01:15.
        /// </summary>
        public Dictionary<GameType, int> GameInterval = new Dictionary<GameType, int>()
        {
            {GameType.xyft168,300 },{ GameType.jssc,75} ,{GameType.jscq,75 }  ,{ GameType.jsft,75} ,{GameType.sgft,300 }  ,{GameType.pk10Class,1200 }
            ,{ GameType.xjssc,1200 }  ,{GameType.tjssc,1200 }
        };

        #endregion

        #region 接口基本实现

        /// <summary>
        /// 获取该开奖信息的域名
        /// </summary>
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName => "98开奖直播";
        public string Guid => "{6C659030-8681-4F56-9E14-2C0A113FB075}";

        /// <summary>
        /// 支持获取的彩种列表
        /// </summary>
        public List<GameType> SupportGame => new List<GameType>
        {GameType.xyft168,GameType.jssc,GameType.jscq,GameType.xjssc,GameType.jsft,GameType.sgft,GameType.tjssc};

        /// <summary>
        /// 支持获取的彩种方式
        /// </summary>
        public List<SiteMode> SupportMode => new List<SiteMode> { SiteMode.GetNextOpen, SiteMode.GetHistory };

        #endregion


        /// <summary>
        /// For xyft168 the date comes from the issue: the first 8 characters are yyyyMMdd and
        /// characters 8 to 10 are the sequence, and sequences above 131 move to the next day.
        /// Example: a sequence of 135 on day D gives D+1, while 010 gives D. The issue needs at
        /// least 11 characters, or Substring throws. Other games return the passed time unchanged.
        /// </summary>
        public static DateTime GetDateStr(GameType Game, string index, DateTime time)
        {
           
            if (Game == GameType.xyft168)
            {
                string s = index.Substring(0, 8);
                // Inserting at 4 and then at 7 turns yyyyMMdd into yyyy-MM-dd, because the first
                // insert shifts later positions by one.
                string m = index.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " 00:00:00";
                string h = index.Substring(8, 3);
                if (Tu_string.TryParseInt(h) > 131)
                {
                    return Convert.ToDateTime(m).AddDays(1);
                }
                else
                {
                    return Convert.ToDateTime(m);
                }
            }
            else
            {
                return time;
            }
        }

        /// <summary>
        /// 获取缺少的秒
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DateTime GetSeconds(DateTime time)
        {
            string ss = time.ToString("yyyy-MM-dd");
            string hh = time.ToString("HH");
            string mm = time.ToString("mm");
            string ssss = "00";
            string n = mm[1].ToString();
            if (timeList.ContainsKey(n))
            {
                ssss = timeList[n];
            }
            // Rebuilds the time from date, hour and minute, so any seconds in the input are
            // replaced by the table value or 00.
            return Convert.ToDateTime(ss + " " + hh + ":" + mm + ":" + ssss);
        }

        /// <summary>
        /// 获取该天的开奖信息
        /// </summary>
        /// <param name="html"></param>
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game, DateTime date)
        {
            // Each draw is a tr with class tr inside the table whose id carries the game code from
            // Lottery.
            string xpath = string.Format("//table[@id='table-{0}']/tr[@class='tr']", Lottery[Game]);

            // HtmlAgilityPack's SelectNodes returns null when nothing matches, so a page without
            // the table throws at node.Count; GetDayHistory's catch turns that into Ok false.
            HtmlNodeCollection node = html.GetNode().SelectNodes(xpath);

            for (int i = 0; i < node.Count; i++)
            {
                // 开奖序号
                HtmlNodeCollection dateNode = node[i].SelectNodes("td");
                // The first span of the first cell holds the issue, which is used both for the
                // date and for the stored GameIndex.
                string startSpan = dateNode[0].SelectNodes("span")[0].InnerHtml.Trim();


                // The text after the &nbsp; marker in the same cell is the time of day; the cell
                // has no date, so the date is joined from GetDateStr.
                string startString = dateNode[0].InnerHtml.GetRight_K("&nbsp;", true).Trim();
                //2017-10-08 23:52:39
                DateTime opentime = Convert.ToDateTime(GetDateStr(Game, startSpan, date).ToString("yyyy-MM-dd") + " " + startString);

                //nums
                HtmlNodeCollection detailNode = dateNode[1].SelectNodes("div")[0].SelectNodes("span");

                // Each span in the second cell's div is one drawn number, kept in page order.
                List<int> values = new List<int>();
                for (int j = 0; j < detailNode.Count; j++)
                {
                    int num = detailNode[j].InnerHtml.TryParseInt();
                    values.Add(num);
                }
                // Only jssc and jscq times are rewritten with seconds from timeList.
                if (Game == GameType.jssc || Game == GameType.jscq)
                {
                    opentime = GetSeconds(opentime);
                }
                // Rows are appended, so a second call for the next day's page adds to the same
                // list.
                result.HistoryList.Add(new HistoryInfo
                {
                    GameType = Game
                    ,
                    GameIndex = LotteryTools.FormatGameIndex(Game, startSpan)
                    ,
                    OpenTime = opentime
                    ,
                    OpenNums = new List<int>(values)
                });

            }
        }

        /// <summary>
        /// 获取当天的在线文件，如果存在昨日数据则也进行访问
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {
            // Always returns two strings: the requested day's page first and the following day's
            // page second, which stays empty unless a game branch below fetches it.
            string currentHtml = "";
            string yesthtml = "";
            string url = string.Format("{0}/draw-{1}-{2}.html", Host, Lottery[Game], date.ToString("yyyyMMdd"));
            string refer = string.Format("{0}{1}", Host, Lottery[Game]);
            //从当前网站获取开奖信息
            currentHtml = GetHtml(url, refer);
            //从下一天的网站获取开奖信息
            url = string.Format("{0}/draw-{1}-{2}.html", Host, Lottery[Game], date.AddDays(1).ToString("yyyyMMdd"));
            #region 适配259开奖的时间
            // For xyft168 the next-day page is always fetched, and it is kept only if its text
            // contains "20".
            if (Game == GameType.xyft168)
            {



                yesthtml = GetHtml(url, refer);

                if (!yesthtml.Contains("20"))
                {
                    yesthtml = "";
                }
            }
            #endregion

            #region 适配新疆彩
            if (Game == GameType.xjssc)
            {


                // The next-day page is fetched for any date other than today and yesterday, or for
                // yesterday once the clock has passed 10:20 today; today's date never fetches it.
                if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) && !date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) || (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) && DateTime.Now >= Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")+" 10:20:00")))
                {
                    yesthtml = GetHtml(url, refer);
                }
            }
            #endregion
            #region 适配极速彩(极速,新疆彩)
            // These fast games fetch the next-day page for every date except today.
            if (Game == GameType.sgft || Game == GameType.jsft || Game == GameType.jssc || Game == GameType.jscq)
            {
                if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    yesthtml = GetHtml(url, refer);
                }
            }
            #endregion



            return new List<string> { currentHtml, yesthtml };


        }

        /// <summary>
        /// 获取指定游戏指定日期的开奖历史
        /// </summary>
        /// <param name="Game">游戏类型</param>
        /// <param name="date">日期</param>
        /// <returns></returns>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            // For xyft168 the new object is returned before HistoryList, DayTime, Ok or SourceSite
            // are set.
            History_Day result = new History_Day();
            //cp098的259数据接口就有问题，所以这里只能送回空数据
            if (Game == GameType.xyft168)
            {
                return result;
            }
            try
            {
                result.HistoryList = new List<HistoryInfo>();
                result.DayTime = date;
                //设置结果获取是否成功
                result.Ok = true;
                //设置当前网站名
                result.SourceSite = SiteName;

                List<string> post = GetPostUrl(Game, date);
                string currentHtml = post.First();
                string currentHtml1 = post.Last();
                // The first page is parsed with date and the second with date+1, so the second
                // page's rows get the following day as their date.
                GetCurrentHistory(ref result, currentHtml, Game, date);
                if (currentHtml1.NotNullOrWhite())
                {
                    GetCurrentHistory(ref result, currentHtml1, Game, date.AddDays(1));
                }

                #region 特殊日期和时间范围的回归(因为当天新闻时间大于最近的老时间，导致矛盾)
                // Keeps rows strictly between 06:03 on date and 05:00 the next day; for day D, a
                // row at 04:59 on D+1 stays, while one at 05:30 on D+1 or at 06:03 on D is
                // dropped.
                if (Game == GameType.ncClass || Game == GameType.xyft168 || Game == GameType.xjssc)
                {
                    DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:03");
                    DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:00");
                    result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                }
                #endregion
                #region 特殊日期和时间范围的回归
                // Window is 07:00 on date to 06:00 the next day, both exclusive; the rows are then
                // sorted ascending because two pages were merged.
                if (Game == GameType.jssc || Game == GameType.jscq)
                {
                    DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 07:00");
                    DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 06:00");
                    result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                    result.HistoryList = result.HistoryList.OrderBy(a => a.OpenTime).ToList();
                }
                #endregion
                #region 重赛数据的检查
                if (Game == GameType.xyft168 && !LotteryTools.GetLastFailNot(Game, date, result.HistoryList))
                {
                    result.Ok = false;
                    return result;
                }
                #endregion
                #region 重赛数据的检查
                // When the LotteryTools check fails, the day is marked not Ok but the gathered
                // rows are still returned.
                if ((Game == GameType.jssc || Game == GameType.jscq) && !LotteryTools.GetJSFailNot(result.HistoryList))
                {
                    result.Ok = false;
                    return result;
                }
                #endregion
            }
            catch (Exception)
            {
                // Any exception during fetch or parse leaves Ok false with a message; rows already
                // added stay in HistoryList.
                result.Ok = false;
                result.Msg = "在序列化彩票cp098的当天开奖数据时失败！";
            }
            return result;
        }

        /// <summary>
        /// 补足98的开奖期号为系统期号
        /// </summary>
        /// <param name="time"></param>
        /// <param name="Game"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetGameIndex(DateTime time, GameType Game, string index)
        {
            // These games use the source issue as the system issue unchanged.
            if (Game == GameType.pk10Class || Game == GameType.jssc || Game == GameType.jscq || Game == GameType.jsft || Game == GameType.sgft || Game == GameType.tjssc)
            {
                return index;
            }
            // Parses the last three characters; an index shorter than three characters throws
            // here.
            int i = Tu_string.TryParseInt(index.Substring(index.Length - 3));
            // xyft168 suffixes 132 to 180 and xjssc suffixes of 42 or more get the previous day's
            // date prefix. Example: an xjssc issue 045 read on day D becomes D-1 as yyyyMMdd
            // followed by 045.
            if ((Game == GameType.xyft168 && i >= 132 && i <= 180) || (Game == GameType.xjssc && i >= 42))
            {
                return time.AddDays(-1).ToString("yyyyMMdd") + index.PadLeft(3, '0');
            }
            if ((Game == GameType.xyft168 && i < 132 && i >= 1) || (Game == GameType.xjssc && i < 42))
            {
                return time.ToString("yyyyMMdd") + index.PadLeft(3, '0');
            }
            else
            {
                // Any other game or out-of-range suffix, such as xyft168 000 or 181, yields an
                // empty string.
                return "";
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reports no SSL policy errors.
        /// </summary>
        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Sends a GET with an XMLHttpRequest header and the given referer, follows redirects with
        /// an 8000 timeout and returns the response body text.
        /// </summary>
        private string GetHtml(string url, string refer)
        {

            HttpItem obj = new HttpItem();
            obj.URL = url;
            obj.Method = "GET";
            obj.ContentType = null;
            obj.ProxyIp = null;
            obj.Header.Add("X-Requested-With", "XMLHttpRequest");
            obj.Referer = refer;
            // ServicePointManager is static, so this protocol setting and the callback below apply
            // to every later request in the process, not just this one.
            ServicePointManager.SecurityProtocol =
         SecurityProtocolType.Tls12;
            HttpHelper m = new HttpHelper
            {
                Allowautoredirect = true,
                OutTime = 8000


            };
            ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
            HttpResult html = m.SeedHttpItem(obj);

            return html.Html;
        }

        /// <summary>
        /// 判断98的该期次是否合格
        /// </summary>
        /// <param name="Game"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool GetResult(GameType Game, string index)
        {
            // These games are accepted without checking the issue.
            if (Game == GameType.pk10Class || Game == GameType.jssc || Game == GameType.jscq || Game == GameType.jsft || Game == GameType.sgft)
            {
                return true;
            }

            // The digits from position 8 on must fall between 1 and the game's GameInt limit; a
            // tjssc index ending 043 gives 43, above 42, so false. Indexes shorter than 8
            // characters throw, which GetNextInfo's catch turns into a failed result.
            int i = Tu_string.TryParseInt(index.Substring(8));
            return i <= GameInt[Game] && i >= 1;
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo n = new NextInfo();

            try
            {
                // The endpoint returns JSON whose data.current is the upcoming issue and whose
                // data.newest holds the last draw's time, issue and number array.
                string url = string.Format("{0}/api/newest?code={1}", Host, Lottery[Game]);
                string refer = string.Format("{0}{1}", Host, Lottery[Game]);
                string s = GetHtml(url, refer);

                JavaScriptSerializer jss = new JavaScriptSerializer();
                Dictionary<string, object> dict = jss.Deserialize<object>(s) as Dictionary<string, object>;
                Dictionary<string, object> details = dict["data"] as Dictionary<string, object>;

                string current = details["current"].ToString();

                Dictionary<string, object> newest = details["newest"] as Dictionary<string, object>;
                DateTime time = Convert.ToDateTime(newest["time"].ToString());
                //上一期开奖

                DateTime nextTime = Convert.ToDateTime(time.AddSeconds(GameInterval[Game]));

                string LastIndex = newest["issue"].ToString();
                object[] arryOpen = newest["array"] as object[];

                List<int> LastNumber = new List<int>();
                for (int i = 0; i < arryOpen.Length; i++)
                {
                    int num = Tu_string.TryParseInt(arryOpen[i]);
                    LastNumber.Add(num);
                }


                n.LastOpen = new HistoryInfo();
                n.LastOpen.OpenTime = time;
                // The last issue is prefixed using the last draw time, and the next issue uses the
                // predicted time, so a draw past midnight can get the new day's prefix.
                n.LastOpen.GameIndex = GetGameIndex(n.LastOpen.OpenTime, Game, LastIndex);
                n.LastOpen.GameType = Game;
                n.LastOpen.OpenNums = LastNumber;
                //下一期开奖
                n.OpenTime = Convert.ToDateTime(nextTime);
                n.GameIndex = GetGameIndex(n.OpenTime, Game, current);
                n.GameType = Game;

                n.Ok = GetResult(Game, n.LastOpen.GameIndex) && GetResult(Game, n.GameIndex);
                n.Msg = "ok";
                n.SourceState = SiteName;
                // JSJudge receives n with Ok already set from the GetResult checks, and its return
                // value replaces Ok.
                n.Ok = LotteryTools.JSJudge(Game, n);
            }
            catch(Exception )
            {
                // Any network, JSON shape or key error lands here and returns an object with Ok
                // false, and any fields set before the failure stay on it.
                n.Ok = false;
                n.Msg = "获取开奖信息失败";
                return n;
            }

            return n;
        }
    }
}
