/*
 * Fetches draw results for seven game types from one JSON web source, serving both the day-history
 * query and the next-draw query of IGetLottery. Every request goes through GetHtml, which stores
 * any cookie the server sets by script on the shared http helper and retries, so later requests
 * send it. GetDayHistory fetches the requested date and the day after, merges both parses from
 * GetCurrentHistory, keeps draws between 09:00 and 04:02 next morning and sorts them by time.
 * GetNextInfo reads the previous and next period and back-dates the previous draw using the
 * per-game seconds in GameInt, while GameStr supplies each game's lotteryCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryData.Enums;
using LotteryData.Modes;
using LotteryData;
using Class_tools;
using HtmlAgilityPack;
namespace win64.SourceSite.必赢资讯
{
    public class BiYingNewsSite : IGetLottery
    {
        public string Host
        {
            get => _Host;
            set => _Host = value;
        }

        /// <summary>
        /// Base URL that paths are appended to, so it must include the scheme and have no trailing
        /// slash.
        /// </summary>
        private string _Host = "https://w2.by123123a.com";

        /// <summary>
        /// Shared by every request of this instance; GetHtml writes Cookies on it, so a cookie
        /// obtained in one call is sent by all later calls too.
        /// </summary>
        public HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };
        /// <summary>
        /// 网站名称
        /// </summary>
        public string SiteName
        {
            get { return "必赢资讯"; }
        }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string Guid
        {
            get
            {
                return "{4FCAF900-ACC8-4D23-8E41-6F1BFB175473}";
            }
        }
        /// <summary>
        /// 支持的游戏类型
        /// </summary>
        public List<GameType> SupportGame
        {
            get
            {
                // A new list is built on each read, so callers may change it freely; every game
                // listed here must also be a key of GameStr and GameInt.
                return new List<GameType>() {
            GameType.hqjssc,
            GameType.hqjscq,
            GameType.hqklc,
            GameType.hqft,
            GameType.hqjsscsd,
            GameType.hqjscqsd,
            GameType.hqklcsd,
                };
            }
        }

        /// <summary>
        /// 获取模式
        /// </summary>
        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>() { SiteMode.GetHistory, SiteMode.GetNextOpen };
            }
        }

        /// <summary>
        /// Makes up to six attempts. When the body contains a document.cookie assignment, that
        /// cookie is stored and the request is repeated; any other body is returned at once. If all
        /// six attempts get the cookie script, the empty string is returned, and the callers' JSON
        /// parsing then throws and ends in Ok=false.
        /// </summary>
        public string GetHtml(string url)
        {
            int i = 0;

            while (i < 6)
            {
                LotteryData.LotteryTools.SetCertificatePolicy();
                string html = http.SeedGet(url);
                if (html.Contains("document.cookie='"))
                {
                    // Takes the text between the opening quote and the next single quote; for a
                    // body containing document.cookie='k=v; path=/' the stored value is k=v;
                    // path=/.
                    http.Cookies = Tu_string.GetBetween_K(html, "document.cookie='", "'").Trim();
                }
                else
                {
                    return html;
                }
                i++;
            }
            return "";
        }
        /// <summary>
        /// 解析html
        /// </summary>
        /// <param name="html"></param>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game, DateTime date)
        {
            // Expects a JSON object whose Data member is an array of objects with PeriodNo,
            // PerDrawTime and DrawNo. Each item is appended to result.HistoryList, so calls on
            // several responses accumulate in one list. A missing member or an unparseable time
            // throws, and items before the failing one stay in the list.
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            Dictionary<string, object> jsonObj = serializer.Deserialize<object>(html) as Dictionary<string, object>;
            object[] Data = jsonObj["Data"] as object[];
            for (int i = 0; i < Data.Length; i++)
            {
                Dictionary<string, object> info = Data[i] as Dictionary<string, object>;

                string gameNum = info["PeriodNo"].ToString();

                DateTime kjtime = Convert.ToDateTime(info["PerDrawTime"].ToString());

                List<int> gameNums = Tu_string.ObjectToListInt(info["DrawNo"]);

                // The numbers are copied so each HistoryInfo owns its own list.
                result.HistoryList.Add(new LotteryData.Modes.HistoryInfo { GameType = Game, GameIndex = gameNum, OpenTime = kjtime, OpenNums = new List<int>(gameNums) });

            }
        }

        /// <summary>
        /// lotteryCode query value for each supported game; a game not listed here makes
        /// GameStr[Game] throw, which both query methods catch as a failure.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            {GameType.hqjssc,"610" },
            {GameType.hqjscq,"608" },
            {GameType.hqklc,"609" },
            {GameType.hqft,"613" },
            {GameType.hqjsscsd,"604" },
            {GameType.hqjscqsd,"602" },
            {GameType.hqklcsd,"603" },
        };

        /// <summary>
        /// Seconds subtracted from the next draw time in GetNextInfo to give the time of the
        /// previous draw; hqft with a next draw at 12:05:00 gives 12:00:00.
        /// </summary>
        public Dictionary<GameType, int> GameInt = new Dictionary<GameType, int>()
        {
            {GameType.hqjssc,180 },
            {GameType.hqjscq,180 },
            {GameType.hqklc,180 },
            {GameType.hqft,300 },
            {GameType.hqjsscsd,75 },
            {GameType.hqjscqsd,75 },
            {GameType.hqklcsd,75 },
        };


        /// <summary>
        /// 获取历史
        /// </summary>
        /// <param name="Game">游戏</param>
        /// <param name="date">历史日期</param>
        /// <returns></returns>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            // Ok starts true and is cleared only when fetching or parsing fails or no draw
            // survives the time filter.
            var result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            try
            {
                // A day's draws run past midnight, so two calendar dates are requested: the given
                // date and the one after, both as yyyy-MM-dd.
                string url = string.Format("{0}/History/Query?lotteryCode={1}&history=1&date={2}", _Host, GameStr[Game], date.ToString("yyyy-MM-dd"));
                string html = GetHtml(url);

                url = string.Format("{0}/History/Query?lotteryCode={1}&history=1&date={2}", _Host, GameStr[Game], date.AddDays(1).ToString("yyyy-MM-dd"));
                string html2 = GetHtml(url);


                // Not guarded, so a bad response for the requested date reaches the outer catch
                // and fails the whole result.
                GetCurrentHistory(html, ref result, Game, date);
                try
                {
                    // Errors here are swallowed, so a missing or unparseable next-day response
                    // still leaves the requested day's draws.
                    GetCurrentHistory(html2, ref result, Game, date.AddDays(1));
                }
                catch (Exception)
                {

                }

                // Keeps draws strictly after 09:00 on the date and strictly before 04:02 next day:
                // 03:59 next day is kept, 09:00 exactly is dropped, and next-day draws from 09:00
                // on fall outside.
                DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 09:00");
                DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 04:02");
                result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                // Sorting puts the draws merged from two responses in time order.
                result.HistoryList = result.HistoryList.OrderBy(a => a.OpenTime).ToList();
                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }
            }
            catch (Exception ee)
            {
                // Reached on any exception, such as an unknown game or non-JSON body; the list
                // then holds whatever was parsed before the failure, unfiltered.
                result.Ok = false;
                return result;
            }
            return result;
        }
        /// <summary>
        /// 获取最新一期的数据
        /// </summary>
        /// <param name="Game"></param>

        /// <returns></returns>
        public NextInfo GetNextInfo(GameType Game)
        {
            // Reads one JSON object whose Data holds the previous period's number and DrawCode
            // plus the next period's number and NextDrawTime. LastOpen describes the previous
            // draw, and GameIndex and OpenTime describe the next one. On any exception only Ok and
            // Msg are set.
            var result = new NextInfo();
            try
            {
                string url = string.Format("{0}/History/QueryInfo?lotteryCode={1}", _Host, GameStr[Game]);
                string html = GetHtml(url);
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                Dictionary<string, object> jsonObj = serializer.Deserialize<object>(html) as Dictionary<string, object>;
                Dictionary<string, object> Data = jsonObj["Data"] as Dictionary<string, object>;

                List<int> DrawCode = Tu_string.ObjectToListInt(Data["DrawCode"]);
                DateTime NextDrawTime = Convert.ToDateTime(Data["NextDrawTime"].ToString());
                string NowIssue = Data["PrePeriodNo"].ToString();
                string ftIssue = Data["NextPeriodNo"].ToString();

                // No time for the previous draw is read, so it is NextDrawTime minus GameInt
                // seconds: hqjssc with a next draw at 10:03:00 gives 10:00:00.
                int minues = GameInt[Game];
                DateTime NowTime = NextDrawTime.AddSeconds(-1 * minues);

                result.LastOpen = new LotteryData.Modes.HistoryInfo { GameType = Game, GameIndex = NowIssue, OpenTime = NowTime, OpenNums = DrawCode };
                result.Ok = true;
                result.GameIndex = ftIssue;
                result.GameType = Game;
                result.OpenTime = NextDrawTime;
                result.SourceState = SiteName;
                result.Msg = "获取成功";
                return result;
            }
            catch (Exception EX) { result.Ok = false; result.Msg = "获取开奖信息失败"; return result; }

        }
    }
}
