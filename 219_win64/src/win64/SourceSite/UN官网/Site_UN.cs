/*
 * Fetches draw results from a lottery web site through JSON POST requests and turns them into
 * HistoryInfo records. GetNextInfo posts a game id to the last-period endpoint and reads the
 * latest and the next period from one reply. GetDayHistory calls GetPostUrl, which posts one or
 * two day ranges through GetNext, then hands each reply to GetCurrentHistory and filters the
 * merged list by time. Every request builds its URL from _Host and its game id from GameStr, so a
 * game must be in GameStr before any call. Open times arrive as millisecond stamps and pass
 * through GetTime; for jssc and jscq they also pass through GetSeconds, which reads the timeList
 * table.
 */
using Class_tools;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;

namespace win64.SourceSite.UN官网
{
    public class Site_UN : IGetLottery
    {
        private string _Host = "www.858kai.com";

        /// <summary>包装类</summary>
        private HttpHelper Http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };

        /// <summary>
        /// Maps each supported game to the id the site expects in the gameId body field and in the
        /// lotType referer query. It holds the same ten games as SupportGame. A game that is absent
        /// here makes GameStr[Game] throw KeyNotFoundException, which both public methods catch and
        /// report as Ok = false.
        /// </summary>
        private Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            { GameType.hlpk,"46"},
            { GameType.hlssc,"48"},
            { GameType.hljssc,"37"},
            { GameType.hljscq,"36"},
            { GameType.gdfive,"15"},
            { GameType.klcClass,"27"},
            { GameType.ncClass,"28"},
            { GameType.xyft,"38"},
            { GameType.jssc,"68"},
            { GameType.jscq,"69"},
        }
    ;

        public string Host
        {
            get
            {
                return _Host;
            }
            set
            {
                _Host = value;
            }
        }

        public string SiteName
        {
            get { return "UN官网"; }
        }

        public string Guid
        {
            get { return "{A2C6FC97-672B-435A-917F-883988324F5A}"; }
        }

        public List<LotteryData.Enums.GameType> SupportGame
        {
            get { return new List<GameType>() { GameType.xyft, GameType.jssc, GameType.jscq, GameType.hlpk, GameType.hlssc, GameType.hljssc, GameType.hljscq, GameType.gdfive, GameType.ncClass, GameType.klcClass }; }
        }

        public List<SiteMode> SupportMode
        {
            get { return new List<SiteMode>() { SiteMode.GetNextOpen, SiteMode.GetHistory}; }
        }

        ///W获取北京时间
        public DateTime GetTime(string timeStamp)
        {
            // The epoch start is passed through the machine's current time zone, so the returned
            // value is a local time rather than UTC.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending four zeros multiplies the stamp by 10000, which turns milliseconds into
            // TimeSpan ticks; for example "1500" becomes 15000000 ticks, or 1.5 seconds after the
            // epoch start. The stamp must be a plain integer string, or long.Parse throws.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow); ;
        }

        /// <summary>
        /// 获取URL中的源码
        /// </summary>
        /// <param name="url"></param>
        /// <param name="post"></param>
        /// <returns></returns>
        public string GetNext(string url, string refer, string post)
        {
            // Sends a POST with a JSON body and XMLHttpRequest-style headers and returns the
            // response body as text. Callers parse that text as JSON and catch any exception the
            // parser raises.
            HttpItem item = new HttpItem();
            item.URL = url;
            item.Method = "POST";
            item.Postdata = post;
            item.Referer = refer;
            item.Accept = "application/json, text/javascript, */*; q=0.01";
            item.Header.Add("accept-encoding", "gzip, deflate, br");
            item.Header.Add("accept-language", "zh-CN,zh;q=0.9");
            item.ContentType = "application/json";
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.400";
            item.Header.Add("x-requested-with", "XMLHttpRequest");
            LotteryData.LotteryTools.SetCertificatePolicy();
            HttpResult hr = Http.SeedHttpItem(item);
            var html = hr.Html;
            return html;
        }

        /// <summary>
        /// 获取跳转链接
        /// </summary>
        /// <param name="Game"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {
            // Despite the name, this returns response bodies rather than URLs. Element 0 holds the
            // selected day's JSON; element 1 holds the next day's JSON, or an empty string when
            // that request is skipped.
            var nowUrl = "";
            var tomorrowUrl = "";
            var url = string.Format("https://{0}/gamePeriod/gamePeriodHistory.asp", _Host);
            var refer = string.Format("https://{0}/threeLevelPage/historyAward.html?lotType={1}", _Host, GameStr[Game]);
            // The body asks for opened periods (open 1) from the start of the selected day through
            // 23:59:59. The doubled braces escape literal braces in string.Format.
            string nowpost = string.Format("{{\"gameId\":\"{0}\",\"open\":1,\"dOpenTimeFrom\":\"{1}\",\"dOpenTimeTo\":\"{2}\"}}", GameStr[Game], date.ToString("yyyy-MM-dd"), date.ToString("yyyy-MM-dd") + " 23:59:59");
            nowUrl = GetNext(url, refer, nowpost);

            //分分时不需要获取明天的数据
            if (Game == GameType.gdfive)
            {
                return new List<string>() { nowUrl, tomorrowUrl };
            }

            //只有当选中时间不是今天时才查询明天的数据
            if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
            {
                //获取明天的数据
                string tomorrowPost = string.Format("{{\"gameId\":\"{0}\",\"open\":1,\"dOpenTimeFrom\":\"{1}\",\"dOpenTimeTo\":\"{2}\"}}", GameStr[Game], date.AddDays(1).ToString("yyyy-MM-dd"), date.AddDays(1).ToString("yyyy-MM-dd") + " 23:59:59");
                // The next day is fetched because GetDayHistory keeps draws up to 05:05 of the
                // following morning for most games, and those draws are only in the next day's
                // reply.
                tomorrowUrl = GetNext(url, refer, tomorrowPost);
            }
            
            return new List<string>() { nowUrl, tomorrowUrl };
        }

        /// <summary>
        /// Replaces the seconds of a time with a value chosen by the second digit of the two-digit
        /// minute, looked up in timeList. A digit missing from the table gives 00. For example,
        /// 12:31:07 takes digit 1 and becomes 12:31:45, while 12:32:07 takes digit 2, which is
        /// absent, and becomes 12:32:00.
        /// </summary>
        public DateTime GetSeconds(DateTime time)
        {
            var year = time.ToString("yyyy-MM-dd");
            var hour = time.ToString("HH");
            var minute = time.ToString("mm");
            var tSecond = "00";
            var nSecond = minute[1].ToString();
            if (timeList.ContainsKey(nSecond))
            {
                tSecond = timeList[nSecond];
            }
            // Rebuilding the time from formatted text drops the original seconds and any fraction
            // of a second.
            return Convert.ToDateTime(year + " " + hour + ":" + minute + ":" + tSecond);
        }

        /// <summary>
        /// 获取当前源码的今日开奖记录
        /// </summary>
        /// <param name="html"></param>
        /// <param name="result"></param>
        /// <param name="Game"></param>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The reply must be a JSON object with a results array. JavaScriptSerializer turns the
            // object into a dictionary and the array into object[]; a missing key or a null array
            // throws, and GetDayHistory catches that.
            object[] results = ((dynamic)jss.Deserialize<object>(html))["results"] as object[];
            for (int i = 0; i < results.Length; i++)
            {
                Dictionary<string, object> model = results[i] as Dictionary<string, object>;
                var index = model["gamePeriod"].ToString();
                var time = model["openTime"].ToString();

                DateTime date = GetTime(time);

                // Only jssc and jscq have their seconds replaced by GetSeconds; every other game
                // keeps the time exactly as the stamp gives it.
                if (Game == GameType.jssc || Game == GameType.jscq)
                {
                    date = GetSeconds(date);
                }
                // openNum is split on | into integers, and the list is copied into the new record.
                var opennums = Class_tools.Tu_string.ObjectToListInt(model["openNum"], new string[] { "|" });
                // Records are appended, so the second call for the next day adds its entries to
                // the same HistoryList after the first day's.
                result.HistoryList.Add(new LotteryData.Modes.HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = LotteryTools.FormatGameIndex(Game, index),
                    OpenTime = date,
                    OpenNums = new List<int>(opennums)
                });
            }
        }
        /// <summary>
        /// Starts with Ok = true and clears it when a request or parse throws or when nothing
        /// survives the filter, so callers read Ok rather than catching exceptions.
        /// </summary>
        public LotteryData.Modes.History_Day GetDayHistory(LotteryData.Enums.GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<LotteryData.Modes.HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            try
            {            
                List<string> urlHtml = GetPostUrl(Game, date);
                string html = urlHtml.First();
                // Last() picks the next-day body, which is an empty string when GetPostUrl skipped
                // that request; the NotNullOrWhite check then skips parsing it.
                string tomorrowHtml = urlHtml.Last();


                GetCurrentHistory(html, ref result, Game);
                if (Tu_string.NotNullOrWhite(tomorrowHtml))
                {
                    GetCurrentHistory(tomorrowHtml, ref result, Game);
                }

                if (Game != GameType.gdfive && Game != GameType.jssc && Game != GameType.jscq)
                {
                    // For games other than gdfive, jssc and jscq, only draws strictly after 05:55
                    // of the selected day and strictly before 05:05 of the next day are kept. A
                    // draw at 02:00 the next morning stays; one at 06:00 the next morning is
                    // dropped.
                    DateTime StartTime = System.DateTime.Parse(date.ToString("yyyy-MM-dd") + " 05:55");
                    DateTime EndTime = System.DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:05");
                    result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                }
                

                if (result.HistoryList == null || !(result.HistoryList.Count > 0))
                {
                    result.Ok = false;
                    return result;
                }
                return result;
            }
            catch (Exception ee)
            {
                result.Ok = false;
                return result;
            }
        }

        /// <summary>
        /// Posts only the game id to the last-period endpoint. The reply is a single JSON object
        /// that holds both the latest opened period and the next one, so no second request is
        /// needed.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();
            try
            {
                var url = string.Format("https://{0}/gamePeriod/gamePeriodLastQuery.asp", _Host);
                var refer = string.Format("https://{0}/twoLevelPage/lotteryHall.html?lotType={1}", _Host, GameStr[Game]);
                string post = string.Format("{{\"gameId\":\"{0}\"}}", GameStr[Game]);
                var html = GetNext(url, refer, post);
                System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                Dictionary<string, object> model = jss.Deserialize<object>(html) as Dictionary<string, object>;

                var opentime = model["openTime"].ToString();
                DateTime ot = GetTime(opentime);
                var nextopentime = model["nextOpenTime"].ToString();
                // The next open time is read from the site's nextOpenTime field rather than
                // computed from an interval.
                DateTime not = GetTime(nextopentime);
                var nextIndex = model["nextPeriod"].ToString();
                var currIndex = model["gamePeriod"].ToString();
                var opennums = Class_tools.Tu_string.ObjectToListInt(model["openNum"], new string[] { "|" });
                result.LastOpen = new HistoryInfo() { GameIndex = LotteryTools.FormatGameIndex(Game, currIndex), GameType = Game, OpenTime = ot, OpenNums = opennums };
                // Both the last and the next period go through FormatGameIndex in the same way as
                // history records.
                result.GameIndex = LotteryTools.FormatGameIndex(Game, nextIndex);
                result.GameType = Game;
                result.OpenTime = not;
                result.SourceState = SiteName;
                result.Msg = "获取成功";
                result.Ok = true;
               
                return result;
            }
            catch (Exception)
            {
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }

        /// <summary>
        /// Keyed by the last digit of the minute as a one-character string, this holds the
        /// two-digit seconds text that GetSeconds uses. Digits 2 and 7 have no entry, so GetSeconds
        /// falls back to 00 for them.
        /// </summary>
        public Dictionary<string, string> timeList = new Dictionary<string, string>()
        {
            { "0","30"},
            { "1","45"},
            { "3","00"},
            { "4","15"},
            { "5","30"},
            { "6","45"},
            { "8","00"},
            { "9","15"},
        }; 
    }
}
