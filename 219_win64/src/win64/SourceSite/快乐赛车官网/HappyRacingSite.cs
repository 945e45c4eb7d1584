/*
 * Reads draw results for the single game klpk from a site whose endpoints answer browser-style
 * form POSTs with JSON. GetDayHistory uses GetPostUrl to fetch the requested date and, depending
 * on the clock, the following date, parses each with GetCurrentHistory and trims the merged list
 * to the day's window when both were fetched. GetNextInfo posts to a latest-result endpoint,
 * requires a countdown of 0 to 120 seconds and consecutive period numbers, back-dates the last
 * draw from that countdown and asks GetNextTime for the next draw time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryData.Enums;
using LotteryData.Modes;
using LotteryData;
using Class_tools;
using HtmlAgilityPack;
namespace win64.SourceSite.快乐赛车官网
{
    public   class HappyRacingSite : IGetLottery
    {
        public string Host
        {
            get { return _Host; }
            set
            {
                _Host = value;
            }
        }

        private string _Host = "www.vegstop1.com";

        /// <summary>
        /// Used only by GetHistory; the next-draw request goes through a separate PerfectHttp
        /// instead.
        /// </summary>
        HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };
        /// <summary>
        /// 网站名称
        /// </summary>
        public string SiteName
        {
            get { return "快乐赛车官网"; }
        }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string Guid
        {
            get
            {
                return "{D756933B-5762-4974-9D43-057702AA6C85}";
            }
        }
        /// <summary>
        /// 支持的游戏类型
        /// </summary>
        public List<GameType> SupportGame
        {
            get
            {
                // Only klpk is listed, but the query methods do not check Game and fetch the same
                // data for any value.
                return new List<GameType>() { GameType.klpk };
            }
        }

        /// <summary>
        /// 获取模式
        /// </summary>
        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>() { SiteMode.GetNextOpen, SiteMode.GetHistory };
            }
        }


        #region GetHistory 
        /// <summary>
        /// Sends a form-encoded POST with browser-like headers, the X-Requested-With header that
        /// marks an AJAX call, and the given referer and body, returning the response text.
        /// </summary>
        public string GetHistory(string url, string refer, string post)
        {
            HttpItem item = new HttpItem();

            item.URL = url;//URL     必需项    
            item.Method = "POST";//URL     可选项 默认为Get   
            item.Referer = refer;
            item.Timeout = 8000;//连接超时时间   可选项默认为100000 
            item.Postdata = post;
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:68.0) Gecko/20100101 Firefox/68.0";

            item.Accept = "application/json, text/javascript, */*; q=0.01";
            item.Header.Add("Accept-Language", "zh-CN,zh;q=0.8,zh-TW;q=0.7,zh-HK;q=0.5,en-US;q=0.3,en;q=0.2");
            item.Header.Add("X-Requested-With", "XMLHttpRequest");
            item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            LotteryData.LotteryTools.SetCertificatePolicy();
            return http.SeedHttpItem(item).Html;
        }

        /// <summary>
        /// Returns exactly two strings, the requested date's response first and the next date's
        /// second; the second stays empty when not fetched.
        /// </summary>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string fd = "";
            string fy = "";
            string url;
            string referer;
            string post;
            url = string.Format("https://{0}/vs/getResult1.do", _Host);
            referer = string.Format("https://{0}/royalHallTen-result.jsp?date={1}", _Host, date.ToString("yyyy-MM-dd"));
            // The referer page and the date field name the same day, and issueNo is sent as the
            // literal text null.
            post = string.Format("date={0}&issueNo=null", date.ToString("yyyy-MM-dd"));
            fd = GetHistory(url, referer, post);
            // The next day is fetched when the date is neither today nor yesterday, or is
            // yesterday and the local time is 09:03 or later. So at 08:00 a request for yesterday
            // makes one call, at 10:00 it makes two, and a request for today always makes one.
            if ((!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) && !date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"))) || (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) && DateTime.Now >= Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 09:03:00")))
            {
                referer = string.Format("https://{0}/royalHallTen-result.jsp?date={1}", _Host, date.AddDays(1).ToString("yyyy-MM-dd"));
                post = string.Format("date={0}&issueNo=null", date.AddDays(1).ToString("yyyy-MM-dd"));
                fy = GetHistory(url, referer, post);
            }
            return new List<string> { fd, fy };
        }
        #endregion
        #region 解析多种时时彩
        /// <summary>
        /// 解析html
        /// </summary>
        /// <param name="html"></param>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game)
        {
            // Expects dataObject.results as an array of objects carrying issueNo, numbers and
            // date, appending one HistoryInfo per item so two calls fill one list. A missing
            // member or bad time throws and leaves earlier items in place.
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            Dictionary<string, object> jsonObj = serializer.Deserialize<object>(html) as Dictionary<string, object>;
            Dictionary<string, object> dataObject = jsonObj["dataObject"] as Dictionary<string, object>;
            object[] con = dataObject["results"] as object[];
            for (int i = 0; i < con.Length; i++)
            {
                Dictionary<string, object> info = con[i] as Dictionary<string, object>;
                string gameNum = info["issueNo"].ToString();
                List<int> gameNums = Tu_string.ObjectToListInt(info["numbers"]);
                DateTime kjtime = Convert.ToDateTime(info["date"].ToString());
                result.HistoryList.Add(new LotteryData.Modes.HistoryInfo { GameType = Game, GameIndex = gameNum, OpenTime = kjtime, OpenNums = new List<int>(gameNums) });
            }
        }

        /// <summary>
        /// 获取历史
        /// </summary>
        /// <param name="Game">游戏</param>
        /// <param name="date">历史日期</param>
        /// <returns></returns>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            var result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            try
            {
                // First is the requested date; Last is the next date or the empty string.
                List<string> fds = GetPostUrl(Game, date);

                string fd = fds.First();
                string fy = fds.Last();
                GetCurrentHistory(fd, ref result, Game);

                // The second response is parsed and the window applied only when it was fetched;
                // otherwise the first day's list is kept as returned. No sorting is done, so order
                // follows the responses.
                if (Tu_string.NotNullOrWhite(fy))
                {
                    GetCurrentHistory(fy, ref result, Game);
                    // Window is strictly after 06:03 on the date and strictly before 05:00 next
                    // day: 04:58 next day is kept, 06:03 exactly is dropped.
                    DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:03");
                    DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:00");
                    result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                }

                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }
            }

            catch (Exception ee)
            {
                // Any failure gives Ok=false with whatever was parsed before it.
                result.Ok = false;
                return result;
            }
            return result;
        }


        #endregion



        /// <summary>
        /// POST with no body or content type, sent through a new PerfectHttp each call rather than
        /// the shared http field.
        /// </summary>
        public string GetNext(string url, string refer)
        {
            HttpItemDIFF item = new HttpItemDIFF();
            item.URL = url;//URL     必需项    
            item.Method = "POST";//URL     可选项 默认为Get   
            item.Referer = refer;
            item.Timeout = 8000;//连接超时时间   可选项默认为100000   
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:68.0) Gecko/20100101 Firefox/68.0";
            item.Accept = "application/json, text/javascript, */*; q=0.01";
            item.Header.Add("Accept-Language", "zh-CN,zh;q=0.8,zh-TW;q=0.7,zh-HK;q=0.5,en-US;q=0.3,en;q=0.2");
            item.Header.Add("X-Requested-With", "XMLHttpRequest");
            LotteryData.LotteryTools.SetCertificatePolicy();
            return new PerfectHttp().GetHtml(item, true).Html;
        }


        /// <summary>
        /// Adds two minutes to the last draw time, except strictly between 03:59:45 and 04:01:45 on
        /// today's date, which gives 09:04:30 today. A 12:00:10 draw gives 12:02:10; a 04:00:00
        /// draw gives 09:04:30. The window uses today's date from the clock, not the date of time.
        /// </summary>
        public DateTime GetNextTime(DateTime time)
        {
            var day = DateTime.Now.ToString("yyyy-MM-dd");
            DateTime t1 = Convert.ToDateTime(day + " 03:59:45");
            DateTime t2 = Convert.ToDateTime(day + " 04:01:45");
            if (time > t1 && time < t2)
            {
                return Convert.ToDateTime(day + " 09:04:30");
            }
            return time.AddMinutes(2);
        }
        /// <summary>
        /// 获取最新一期的数据
        /// </summary>
        /// <param name="Game"></param>

        /// <returns></returns>
        public NextInfo GetNextInfo(GameType Game)
        {
            // On any exception only Ok and Msg are set; the checks below return Ok=false without a
            // message.
            var result = new NextInfo();
            try
            {

                var url = string.Format("https://{0}/vs/getTop11.do", _Host);
                var refer = string.Format("https://{0}/index.jsp", _Host);
                var html = GetNext(url, refer);
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                Dictionary<string, object> jsonObj = serializer.Deserialize<object>(html) as Dictionary<string, object>;
                Dictionary<string, object> dataObject = jsonObj["dataObject"] as Dictionary<string, object>;
                var LastOpenIndex = dataObject["issueNo"].ToString();
                List<int> openNums = Tu_string.ObjectToListInt(dataObject["numbers"]);
                // Seconds until the current draw; a value outside 0 to 120 is rejected.
                var RemainSeconds = Tu_string.TryParseInt(dataObject["currentDrawRemainSeconds"], false);
                if (RemainSeconds < 0 || RemainSeconds > 120)
                {
                    result.Ok = false;
                    return result;
                }
                // Assumes the last draw happened 120 seconds before the current one: with 30
                // seconds remaining, it is placed 90 seconds ago.
                DateTime lastTime = DateTime.Now.AddSeconds(RemainSeconds - 120);
                var NowOpenIndex = dataObject["currentDraw"].ToString();
                // The current period must be exactly one more than the last opened one, e.g. 150
                // then 151; any other difference returns Ok=false.
                int indexInc = (int)(Tu_string.TryParseLong(NowOpenIndex, false) - Tu_string.TryParseLong(LastOpenIndex, false));
                if (indexInc != 1)
                {
                    result.Ok = false;
                    return result;
                }
                // Normally two minutes after lastTime, so with 30 seconds remaining the next draw
                // is 30 seconds from now.
                DateTime Nowtime = GetNextTime(lastTime);
                result = new NextInfo() { GameIndex = NowOpenIndex, GameType = Game, OpenTime = Nowtime, SourceState = SiteName, Msg = "获取成功" };
                result.LastOpen = new LotteryData.Modes.HistoryInfo { GameType = Game, GameIndex = LastOpenIndex, OpenTime = lastTime, OpenNums = new List<int>(openNums) };
                result.Ok = true;
                return result;
            }
            catch (Exception EX) { result.Ok = false; result.Msg = "获取开奖信息失败"; return result; }
        }






    }
}
