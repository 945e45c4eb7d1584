/*
 * Collects draw results for seven game types from one JSON web service, both as a full day's
 * history and as the latest draw plus the next one. GetDayHistory asks GetPostUrl for up to three
 * pages of results for the requested date and for the following date. Each page is fetched through
 * GetHtml and dropped when DeSerilize finds it empty, and GetCurrentHistory then parses every kept
 * page into the shared History_Day. The merged list is cut to one trading day that runs into the
 * early hours of the next date, then sorted by open time. GetNextInfo reads a single summary
 * document keyed by the same game codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Class_tools;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;

namespace win64.SourceSite.HQJS
{
    public class APPInterface : IGetLottery
    {
        public string Host { get => _Host; set => _Host = value; }
        private string _Host = "https://app01.cc138008.com";
        /// <summary>
        /// Shared by every GetHtml call, which also sets per-request Timeout and ReadWriteTimeout
        /// of 12000 ms.
        /// </summary>
        public HttpHelper http = new HttpHelper()
        {
            OutTime = 8000
        };
        /// <summary>
        /// Maps each supported game to the code the service expects, used both as the gt query
        /// value and as the key into the summary JSON; a game missing here throws
        /// KeyNotFoundException, which the callers' catch blocks turn into Ok = false.
        /// </summary>
        private Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            {GameType.hqjssc,"ygsc"},
            {GameType.hqjscq,"ygssc" },
            {GameType.hqft,"ygft" },
            {GameType.hqklc,"ygklc" },
            {GameType.hqjsscsd,"jssc" },
            {GameType.hqjscqsd,"jsssc" },
            {GameType.hqklcsd,"jsklsf"}
        };

        public string SiteName => "英国APP采集";

        public string Guid => "{993A15C0-7F61-4A5B-9513-C1FFD7B8BCFD}";

        public List<GameType> SupportGame => new List<GameType>() { GameType.hqjssc, GameType.hqjscq, GameType.hqklc, GameType.hqft, GameType.hqjsscsd, GameType.hqjscqsd, GameType.hqklcsd };

        public List<SiteMode> SupportMode => new List<SiteMode>() {  SiteMode.GetNextOpen }; 

        /// <summary>
        /// Expects a body shaped as data.list, each entry holding pc_issue (issue label and time of
        /// day), open_date and draw_code; a missing key or a non-object body throws and is left to
        /// GetDayHistory's catch.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game, DateTime date)
        {
            var scriptSerializer = new JavaScriptSerializer();
            Dictionary<string, object> dicFriends = scriptSerializer.Deserialize<object>(html) as Dictionary<string, object>;
            Dictionary<string, object> data = dicFriends["data"] as Dictionary<string, object>;
            object[] listTrain = data["list"] as object[];
            for (int i = 0; i < listTrain.Length; i++)
            {
                Dictionary<string, object> Train = listTrain[i] as Dictionary<string, object>;
                object[] pc_issue = Train["pc_issue"] as object[];

                // The issue label carries the 期 suffix, which is stripped so GameIndex holds just
                // the number.
                string IssueIndex = pc_issue[0].ToString().Replace("期", "");
                string timestr = Train["open_date"].ToString() + " " + pc_issue[1];
                DateTime OpenTime = Convert.ToDateTime(timestr);
                List<int> SplitNumString_Fast = Tu_string.ObjectToListInt(Train["draw_code"]);
                bool nextday = false;
                // For these three games issue 480 is treated as falling after midnight, so its
                // open time moves one day later; an entry with open_date D and time 00:00 becomes
                // D+1 00:00, which keeps it inside the window GetDayHistory filters on. hqft does
                // the same below for issue 288.
                switch (Game)
                {
                    case GameType.hqjssc:
                    case GameType.hqjscq:
                    case GameType.hqklc:
                        nextday = IssueIndex.EndsWith("480");
                        break;
                }
                if (nextday)
                {
                    OpenTime = OpenTime.AddDays(1);
                }
                if (Game == GameType.hqft&& IssueIndex.EndsWith("288"))
                {
                    OpenTime = OpenTime.AddDays(1);
                }
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = IssueIndex,
                    OpenTime = OpenTime,
                    OpenNums = new List<int>(SplitNumString_Fast)
                });
            }
        }

        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day MyResult = new History_Day();
            MyResult.HistoryList = new List<HistoryInfo>();
            MyResult.DayTime = date;
            MyResult.Ok = true;
            MyResult.SourceSite = SiteName;
            try
            {
                //获取请求url
                List<List<string>> PostUrlList = GetPostUrl(Game, date);

                // First() is the requested date's pages and Last() the next date's; GetPostUrl
                // always returns exactly these two lists, though either may be empty.
                var CurrentDayData = PostUrlList.First();
                var NextDayData = PostUrlList.Last();
                // Pages are parsed in pairs by index, so next-date pages are only read up to the
                // number of requested-date pages; with no requested-date pages nothing is parsed
                // and Ok ends false.
                for (int i = 0; i < CurrentDayData.Count; i++)
                {
                    GetCurrentHistory(CurrentDayData[i], ref MyResult, Game,date);
                    if (i < NextDayData.Count)
                    {
                        GetCurrentHistory(NextDayData[i], ref MyResult, Game, date.AddDays(1));
                    }
                }

                // Start of the day window: 09:02 for the three games below, 09:00 for the rest.
                string StartTime = " 09:00";
                switch (Game)
                {
                    case GameType.hqjssc:
                    case GameType.hqjscq:
                    case GameType.hqklc:
                        StartTime = " 09:02";
                        break;
                }
                #region 去除当前天
                if (Game != GameType.xyft)
                {
                    // Both bounds are exclusive, so for date D and hqjssc only draws after D 09:02
                    // and before D+1 04:02 survive; entries from the next date's pages fill in the
                    // hours after midnight.
                    DateTime StartTimeString = DateTime.Parse(date.ToString("yyyy-MM-dd") + StartTime);
                    DateTime EndTimeString = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 04:02");
                    MyResult.HistoryList = MyResult.HistoryList.Where(a => a.OpenTime > StartTimeString && a.OpenTime < EndTimeString).ToList();
                    // Sorting restores time order after the two dates' pages were interleaved.
                    MyResult.HistoryList = MyResult.HistoryList.OrderBy(a => a.OpenTime).ToList();
                }
                #endregion
                if (MyResult.HistoryList == null || MyResult.HistoryList.Count <= 0)
                {
                    MyResult.Ok = false;
                }
                return MyResult;
            }
            catch (Exception)
            {
                // Any request or parse failure lands here; entries already added stay in
                // HistoryList but Ok is false.
                MyResult.Ok = false;
                return MyResult;
            }
        }
        /// <summary>
        /// Returns true when the page holds no draws, meaning an empty data object or an empty
        /// list. A data object with other keys but no list returns false, so such a page is kept.
        /// </summary>
        public bool DeSerilize(string html)
        {
            var scriptSerializer = new JavaScriptSerializer();
            Dictionary<string, object> dicFriends = scriptSerializer.Deserialize<object>(html) as Dictionary<string, object>;
            Dictionary<string, object> data = dicFriends["data"] as Dictionary<string, object>;

            if (data.Count == 0)
            {
                return true;
            }
            if (data.ContainsKey("list"))
            {
                object[] listTrain = data["list"] as object[];
                return listTrain.Length == 0;
            }
            return false;
        }

        private List<List<string>> GetPostUrl(GameType Game, DateTime date)
        {
            List<string> Current = new List<string>();
            List<string> Next = new List<string>();
            // Requests pages 1 to 3 of 400 entries for each of the two dates, six sequential
            // requests in all, so each date yields at most 1200 draws.
            for (int i = 0; i < 3; i++)
            {
                var url = $"{_Host}/server/history/award?page={i+1}&page_size=400&gt={GameStr[Game]}&open_time={date.ToString("yyyy-MM-dd")}";
                var html1 = GetHtml(url);
                // Empty pages are discarded, so each list holds only pages with draws, in page
                // order.
                if (!DeSerilize(html1))
                {
                    Current.Add(html1);
                }
                url = $"{_Host}/server/history/award?page={i + 1}&page_size=400&gt={GameStr[Game]}&open_time={date.AddDays(1).ToString("yyyy-MM-dd")}";
                html1 = GetHtml(url);
                if (!DeSerilize(html1))
                {
                    Next.Add(html1);
                }
            }
            return new List<List<string>> { Current, Next };
        }

        /// <summary>
        /// Sends a GET that asks for JSON and returns the response body as text.
        /// </summary>
        public string GetHtml(string url)
        {
            HttpItem httpItem = new HttpItem();
            httpItem.URL = url;
            httpItem.Method = "GET";
            httpItem.Accept = "application/json, text/plain, */*";
            httpItem.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.25 Safari/537.36 Core/1.70.3722.400 QQBrowser/10.5.3751.400";

            httpItem.Header.Add("accept-language", "zh-CN,zh;q=0.9");
            httpItem.Header.Add("x-requested-with", "XMLHttpRequest");
            httpItem.Timeout = 12000;
            httpItem.ReadWriteTimeout = 12000;
            LotteryTools.SetCertificatePolicy();
            HttpResult code = http.SeedHttpItem(httpItem);
            return code.Html;
        }
      

        private DateTime GetTime(string timeStamp)
        {
            DateTime dts = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dts.Add(toNow);
        }
        /// <summary>
        /// Reads one summary document holding an entry per game code, each with the last issue, its
        /// draw time and numbers, plus the next issue and its draw time.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo nextInfo = new NextInfo();
            try
            {
                string url = $"{_Host}/kaijiang/base_info.json";
                string html = GetHtml(url);
                var scriptSerializer = new JavaScriptSerializer();
                Dictionary<string, object> dicFriends = scriptSerializer.Deserialize<object>(html) as Dictionary<string, object>;
                Dictionary<string, object> Mutual = dicFriends[GameStr[Game]] as Dictionary<string, object>;
                string LastIssue = Mutual["issue"].ToString();
                string NextIssue = Mutual["next_issue"].ToString();
                string LastOpenTimme = Mutual["draw_time"].ToString();
                DateTime Lday = Convert.ToDateTime(LastOpenTimme);
                string NextOpenTimme = Mutual["next_draw_time"].ToString();
                DateTime Nday = Convert.ToDateTime(NextOpenTimme);

                // draw_code is turned into the list of drawn numbers by Tu_string.ObjectToListInt.
                List<int> SplitNumString_Fast = Tu_string.ObjectToListInt(Mutual["draw_code"]);

                nextInfo.LastOpen = new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = LastIssue,
                    OpenTime = Lday,
                    OpenNums = SplitNumString_Fast
                };
                nextInfo.Ok = true;
                nextInfo.GameIndex = NextIssue;
                nextInfo.GameType = Game;
                nextInfo.OpenTime = Nday;
                nextInfo.SourceState = SiteName;
                nextInfo.Msg = "获取成功";
                // The result is marked failed when LotteryTools.GetTrue rejects the last issue for
                // this game, but the filled fields are still returned.
                if (!LotteryTools.GetTrue(Game, LastIssue))
                {
                    nextInfo.Ok = false;
                }
                return nextInfo;
            }
            catch (Exception)
            {
                // A failed request, a missing game key or an unparsable time all end here with Ok
                // false and a failure message.
                nextInfo.Ok = false;
                nextInfo.Msg = "获取开奖信息失败";
                return nextInfo;
            }
        }
    }
}
