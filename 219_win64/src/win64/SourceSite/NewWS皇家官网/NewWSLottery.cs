/*
 * Collects draw results for four games from one site, where each game has its own POST endpoint
 * and referring page. GetHtml sends a date, or the text null for the current day, and both
 * GetDayHistory and GetNextInfo parse the dataObject.results array it returns. GetDayHistory turns
 * the whole array into a History_Day through GetCurrentHistory. GetNextInfo takes only the first
 * entry as the latest draw and derives the next issue and its time from GameInt and GameTimeList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Class_tools;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;

namespace win64.SourceSite.NewWS皇家官网
{
    public class NewWSLottery : IGetLottery
    {
        /// <summary>
        /// Bare domain; GetHtml adds the https scheme and the path.
        /// </summary>
        public string Host { get; set; } = "www.vegstop1.com";
        public string _Host = "";
        public HttpHelper http = new HttpHelper()
        {
            OutTime = 8000
        };
        /// <summary>
        /// Endpoint name per game, appended to the vs path; GameReferStr gives the matching page
        /// sent as Referer.
        /// </summary>
        public Dictionary<GameType, string> GameTypeStr = new Dictionary<GameType, string>()
        {
            {GameType.newwsklpk,"getResult1.do" },
            {GameType.newwsklssc,"getResult2.do" },
            {GameType.newwshjpk,"getResult4.do" },
            {GameType.newwshjssc,"getResult5.do" }
        };
        public Dictionary<GameType, string> GameReferStr = new Dictionary<GameType, string>()
        {
            {GameType.newwsklpk,"royalHallTen-result.jsp" },
            {GameType.newwsklssc,"royalHallFive-result.jsp" },
            {GameType.newwshjpk,"royalHall3Min10-result.jsp" },
            {GameType.newwshjssc,"royalHall3Min5-result.jsp" }
        };

        public string SiteName => "NewWS皇家官网";

        public string Guid => "{F9F9F8BB-5267-4B9F-A7E8-EFCBE7CBA970}";

        public List<GameType> SupportGame => new List<GameType>() { GameType.newwsklpk, GameType.newwsklssc, GameType.newwshjpk, GameType.newwshjssc };

        public List<SiteMode> SupportMode => new List<SiteMode>() { SiteMode.GetHistory, SiteMode.GetNextOpen }; 

        /// <summary>
        /// date is placed unencoded into the form body and issueNo is always the literal text null;
        /// callers pass either yyyy-MM-dd or null.
        /// </summary>
        public string GetHtml(GameType Game,string date)
        {
            HttpItem httpItem = new HttpItem();
            httpItem.URL = $"https://{Host}/vs/{GameTypeStr[Game]}";
            httpItem.Method = "POST";
            httpItem.Postdata = $"date={date}&issueNo=null";
            httpItem.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            httpItem.Referer = $"https://{Host}/{GameReferStr[Game]}";

            httpItem.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.25 Safari/537.36 Core/1.70.3766.400 QQBrowser/10.6.4163.400";

            httpItem.Accept = "application/json, text/javascript, */*; q=0.01";
            httpItem.Header.Add("x-requested-with", "XMLHttpRequest");
            httpItem.Timeout = 8000;
            httpItem.ReadWriteTimeout = 8000;
            LotteryTools.SetCertificatePolicy();
            HttpResult code = http.SeedHttpItem(httpItem);
            return code.Html;
        }

        /// <summary>
        /// Adds one HistoryInfo per element of dataObject.results, in the order received, with no
        /// sorting or filtering; a missing key or an unparsable date throws to the caller's catch.
        /// </summary>
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game)
        {
            var scriptSerializer = new JavaScriptSerializer();
            Dictionary<string, object> dicFriends = scriptSerializer.Deserialize<object>(html) as Dictionary<string, object>;
            Dictionary<string, object> datainfo = dicFriends["dataObject"] as Dictionary<string, object>;
            object[] listTrain = datainfo["results"] as object[];
            for (int i = 0; i < listTrain.Length; i++)
            {
                Dictionary<string, object> Train = listTrain[i] as Dictionary<string, object>;
                DateTime OpenTime = Convert.ToDateTime(Train["date"].ToString());
                List<int> SplitNumString_Fast = Tu_string.ObjectToListInt(Train["numbers"]);
                string IssueIndex = Train["issueNo"].ToString();

                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = IssueIndex,
                    OpenTime = OpenTime,
                    OpenNums = SplitNumString_Fast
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
                string html = "";
                string Time =date.ToString("yyyy-MM-dd");
                // When the requested date is today's local date, the text null is sent instead of
                // the date.
                var cuttretday = date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) ? true : false;
                if (cuttretday)
                {
                    Time = "null";
                }
                html = GetHtml(Game,Time);
                GetCurrentHistory(ref MyResult, html, Game);
                // An empty results array leaves the list empty and marks the day as failed.
                if (MyResult.HistoryList == null || MyResult.HistoryList.Count <= 0)
                {
                    MyResult.Ok = false;
                }
                return MyResult;
            }
            catch (Exception)
            {
                MyResult.Ok = false;
                return MyResult;
            }
        }

        /// <summary>
        /// Minutes added to the last open time to get the next one: 2 for the first two games, 3
        /// for the other two.
        /// </summary>
        public Dictionary<GameType, int> GameInt = new Dictionary<GameType, int>()
        {
            {GameType.newwsklpk,2 },
            {GameType.newwsklssc,2},
            {GameType.newwshjpk,3 },
            {GameType.newwshjssc,3 }
        };

        /// <summary>
        /// Per game, index 0 is the time of day given to the next draw after the daily break, and
        /// index 1 is the time of the last draw before it.
        /// </summary>
        public Dictionary<GameType,List<string>> GameTimeList = new Dictionary<GameType, List<string>>()
        {
            {GameType.newwsklpk,new List<string>(){ "09:04:30" ,"04:00:30" } },
            {GameType.newwsklssc,new List<string>(){ "09:02:00" ,"04:00:00" } },
            {GameType.newwshjpk,new List<string>(){ "07:13:00" ,"03:01:00" } },
            {GameType.newwshjssc,new List<string>(){ "07:18:00" ,"03:00:00" }}
        };
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo nextInfo = new NextInfo();
            try
            {
                //计算下一期时间
                string html = GetHtml(Game,"null");
                var scriptSerializer = new JavaScriptSerializer();
                Dictionary<string, object> dicFriends = scriptSerializer.Deserialize<object>(html) as Dictionary<string, object>;
                Dictionary<string, object> data = dicFriends["dataObject"] as Dictionary<string, object>;
                object[] listTrain = data["results"] as object[];
                // Only the first element of results is used, as the last draw.
                Dictionary<string, object> Train = listTrain[0] as Dictionary<string, object>;
                DateTime OpenTime = Convert.ToDateTime(Train["date"].ToString());
                List<int> SplitNumString_Fast = Tu_string.ObjectToListInt(Train["numbers"]);
                string IssueIndex = Train["issueNo"].ToString();

                DateTime NextOpen = OpenTime.AddMinutes(GameInt[Game]);

                // When the last draw's time of day equals the break time, the next draw is set to
                // today's date at the restart time; for newwsklpk a last draw at 04:00:30 gives
                // today 09:04:30 instead of 04:02:30.
                var nextday = OpenTime.ToString("HH:mm:ss").Equals(GameTimeList[Game][1]) == true ? true : false;
                if (nextday)
                {
                    NextOpen = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " " + GameTimeList[Game][0]);
                }

                // The next issue is the last issue parsed as a long plus one, so an issue ending
                // 569 gives one ending 570.
                string NextIssue = (Tu_string.TryParseLong(IssueIndex, false) + 1).ToString();
                // For newwsklssc an issue ending 570 rolls over to today's date as yyyyMMdd
                // followed by 001.
                if (Game == GameType.newwsklssc&&IssueIndex.EndsWith("570"))
                {
                    NextIssue = DateTime.Now.ToString("yyyyMMdd") + "001";
                }

                nextInfo.LastOpen = new HistoryInfo()
                {
                    GameIndex = IssueIndex,
                    OpenTime = OpenTime,
                    OpenNums = SplitNumString_Fast,
                    GameType = Game
                };
                nextInfo.GameType = Game;
                nextInfo.GameIndex = NextIssue;
                nextInfo.OpenTime = NextOpen;
                nextInfo.SourceState = SiteName;
                nextInfo.Msg = "获取成功";
                nextInfo.Ok = true;
                return nextInfo;
            }
            catch (Exception)
            {
                // Failures return the NextInfo as constructed, without setting Ok or Msg here.
                return nextInfo;
            }
        }
    }
}
