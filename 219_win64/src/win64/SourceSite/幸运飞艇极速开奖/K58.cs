/*
 * Collects draw results for the one game this source supports by downloading JSON from Host.
 * GetDayHistory asks GetListHtml for the raw text of a day's list and hands each non-empty slot to
 * resolvelottery, which appends one HistoryInfo per record to the shared History_Day. GetNextInfo
 * reads the current-issue JSON, converts its timestamp through GetTime, and passes the latest
 * issue to GetNextIndex to predict the next issue and its draw time. Both entry points catch every
 * exception and return an object with Ok left unset instead of throwing.
 */
using Class_tools;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace win64.SourceSite.幸运飞艇极速开奖
{
    public class K58 : LotteryData.IGetLottery
    {
        public string Host { get; set; } = "www.k580.com";
        public string SiteName { get { return "K58"; } }
        public string Guid { get { return "{E9E3B624-875A-493A-BDD2-91F868E337E4}"; } }
        public List<LotteryData.Enums.GameType> SupportGame
        {
            get
            {
                return new List<LotteryData.Enums.GameType> {
                    LotteryData.Enums.GameType.xyft,
            };
            }
        }
        public List<LotteryData.Enums.SiteMode> SupportMode
        {
            get
            {
                return new List<LotteryData.Enums.SiteMode> { LotteryData.Enums.SiteMode.GetHistory, LotteryData.Enums.SiteMode.GetNextOpen };
            }
        }
        /// <summary>
        /// Maps each supported game to the path segment used in the URLs. Only xyft is present, so
        /// any other game makes the indexer throw KeyNotFoundException, and the callers' catch
        /// blocks turn that into an empty result.
        /// </summary>
        private Dictionary<LotteryData.Enums.GameType, string> GameStr = new Dictionary<LotteryData.Enums.GameType, string>
        {
            { LotteryData.Enums.GameType.xyft, "xyft" }
        };
        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public DateTime GetTime(string timeStamp)
        {
            // The timestamp is read as milliseconds. Appending four zeros multiplies it by 10,000
            // to give 100-nanosecond ticks, so "1500" becomes 15,000,000 ticks, which adds 1.5
            // seconds to the Unix epoch shifted into the local time zone. Non-numeric input makes
            // long.Parse throw.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
        public void resolvelottery(LotteryData.Enums.GameType Game, string html, DateTime date, ref LotteryData.Modes.History_Day result)
        {
            JavaScriptSerializer jss = new JavaScriptSerializer();
            // The body must be a JSON array of objects that hold issue, openDateTime and an
            // openNum array. Anything else leaves data null or a key missing, and the resulting
            // exception is caught in GetDayHistory.
            var data = jss.Deserialize<dynamic>(html) as object[];

            for (int i = 0; i < data.Length; i++)
            {
                var record = data[i] as Dictionary<string, object>;
                string GameIndex = record["issue"].ToString();
                DateTime OpenTime = Convert.ToDateTime(record["openDateTime"]);
                var openNumArr = record["openNum"] as object[];
                var openNums = new List<int>();
                for (int j = 0; j < openNumArr.Length; j++)
                {
                    int num = Convert.ToInt32(openNumArr[j]);
                    openNums.Add(num);
                }

                // Records are appended in array order, and each gets its own copy of the number
                // list.
                result.HistoryList.Add(new LotteryData.Modes.HistoryInfo
                {
                    GameType = Game,
                    GameIndex = GameIndex,
                    OpenTime = OpenTime,
                    OpenNums = new List<int>(openNums)
                });
            }
        }
        public List<string> GetListHtml(LotteryData.Enums.GameType Game, DateTime date)
        {
            // Every branch that downloads builds the same per-day JSON URL and leaves the second
            // slot empty. The only case that behaves differently is a request for the current date
            // before 07:00, which returns two empty strings and so produces an empty day.
            string html = "";
            string nextHtml = "";
            //当前正确时间的情况
            if (date.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd") && DateTime.Now.Hour >= 7)
            {
                string url0 = $"https://{Host}/data/{GameStr[Game]}/lotteryList/{date.ToString("yyyy-MM-dd")}.json";
                html = http.SeedGet(url0);
                return new List<string> { html, nextHtml };
            }
            //当前凌晨01:00-6:00时采集的情况
            //采集不了
            if (date.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd") && DateTime.Now.Hour < 7)
            {
                return new List<string> { html, nextHtml };
            }

            //当前凌晨01:00-6:00时采集的情况
            //正确
            if (date.ToString("yyyy-MM-dd") == DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") && DateTime.Now.Hour < 6)
            {
                // A request for yesterday before 06:00 fetches yesterday's file. At 06:00 or later
                // the general case below fetches the same URL.
                string url1 = $"https://{Host}/data/{GameStr[Game]}/lotteryList/{date.ToString("yyyy-MM-dd")}.json";
                html = http.SeedGet(url1);
                return new List<string> { html, nextHtml };
            }

            //其它正常情况
            string url = $"https://{Host}/data/{GameStr[Game]}/lotteryList/{date.ToString("yyyy-MM-dd")}.json";
            html = http.SeedGet(url);
            return new List<string> { html, nextHtml };
        }
        public LotteryData.Modes.History_Day GetDayHistory(LotteryData.Enums.GameType Game, DateTime date)
        {
            LotteryData.Modes.History_Day result = new LotteryData.Modes.History_Day();
            result.HistoryList = new List<LotteryData.Modes.HistoryInfo>();
            result.DayTime = date;
            result.SourceSite = SiteName;
            try
            {
                List<string> html = GetListHtml(Game, date);
                if (!string.IsNullOrWhiteSpace(html[0]))
                {
                    resolvelottery(Game, html[0], date, ref result);
                }
                if (!string.IsNullOrWhiteSpace(html[1]))
                {
                    resolvelottery(Game, html[1], date, ref result);
                }
                // Ok becomes true whenever no exception occurred, even if the list held no
                // records.
                result.Ok = true;
                return result;
            }
            catch (Exception)
            {
                // On failure the day is returned with whatever records were appended before the
                // exception and with Ok unset.
                return result;
            }
        }
        /// <summary>
        /// 根据游戏类型获到现在点位的游戏下一期，和对应开奖时间
        /// </summary>
        /// <param name="Game">游戏类型</param>
        /// <param name="GameIndex">当期期号</param>
        /// <param name="time">当期开奖时间</param>
        /// <param name="nextGameIndex">引用：返回下一期的期号</param>
        /// <param name="nextTime">引用：返回下一期开奖时间</param>
        public void GetNextIndex(LotteryData.Enums.GameType Game, string GameIndex, DateTime time, ref string nextGameIndex, ref DateTime nextTime)
        {
            // An issue ending in 180 is treated as the last of a day. The next one is numbered
            // with today's date followed by 001 and scheduled for 13:09:00 today.
            if (GameIndex.EndsWith("180"))
            {
                nextGameIndex = DateTime.Now.ToString("yyyyMMdd") + "001";
                nextTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 13:09:00");
            }
            else
            {
                // Otherwise the first eight characters are kept and the rest is incremented and
                // zero-padded to three digits. A suffix of 057 becomes 058, and the draw time
                // moves five minutes later, for example from 14:20 to 14:25.
                nextGameIndex = GameIndex.Substring(0, 8) + (GameIndex.Substring(8).TryParseInt() + 1).ToString().PadLeft(3, '0');
                nextTime = time.AddMinutes(5);

            }
        }
        public LotteryData.Modes.NextInfo GetNextInfo(LotteryData.Enums.GameType Game)
        {
            try
            {
                // The current-issue JSON supplies the last drawn issue, its open time as a
                // millisecond timestamp, and its numbers. The next issue is derived locally
                // through GetNextIndex.
                string url = $"https://{Host}/data/Current/{GameStr[Game]}/CurIssue.json";
                string html = http.SeedGet(url);
                JavaScriptSerializer jss = new JavaScriptSerializer();
                var dic = jss.Deserialize<dynamic>(html) as Dictionary<string, object>;
                string preIssue = dic["preIssue"].ToString();
                DateTime openTime = GetTime(dic["currentOpenDateTime"].ToString());
                var openNumArr = dic["openNum"] as object[];
                var openNums = new List<int>();
                for (int j = 0; j < openNumArr.Length; j++)
                {
                    int num = Convert.ToInt32(openNumArr[j]);
                    openNums.Add(num);
                }
                string nextGameIndex = "";
                DateTime nextTime = DateTime.Now;
                GetNextIndex(Game, preIssue, openTime, ref nextGameIndex, ref nextTime);
                var result = new LotteryData.Modes.NextInfo
                {
                    Ok = true,
                    GameIndex = nextGameIndex,
                    GameType = Game,
                    OpenTime = nextTime,
                    SourceState = SiteName,
                    Msg = "获取成功",
                };
                result.LastOpen = new LotteryData.Modes.HistoryInfo
                {
                    GameIndex = preIssue,
                    GameType = Game,
                    OpenTime = openTime,
                    OpenNums = openNums
                };
                return result;
            }
            catch (Exception)
            {
                // Any failure, including a missing key or an unsupported game, yields an empty
                // NextInfo with Ok unset.
                return new LotteryData.Modes.NextInfo { };
            }
        }
        /// <summary>
        /// This field is shared by every request of the instance. As a field initializer it is
        /// created before any method runs, whatever its position in the class.
        /// </summary>
        HttpHelper http = new HttpHelper();
    }
}
