/*
 * Reads the latest and upcoming draw for two racing games from a single POST endpoint; no day
 * history is fetched. GetNextInfo posts the game's JSON body and unwraps a response whose "d"
 * member is itself a JSON string. It reads the next issue from "issue" and the last draw from
 * "data". The next open time is worked out from the last draw time using the per-game suffix,
 * start-time and interval tables.
 */
using System;
using Class_tools;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;

namespace win64.SourceSite.EPS赛车
{
    public class EPS : IGetLottery
    {
        public string Host { get { return _Host; } set { _Host = value; } }
        public string SiteName => "EPS赛马";
        public string Guid => "{6B2108DA-C89A-49C5-A54F-3DA9A08CC835}";
        public List<GameType> SupportGame => new List<GameType>() { GameType.epspk, GameType.epspk300 };
        public List<SiteMode> SupportMode => new List<SiteMode>() { SiteMode.GetNextOpen };
        private string _Host = "www.epsbet.com";
        HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000, ContentType = "application/json; charset=utf-8" };
        /// <summary>
        /// JSON request bodies posted to DrawInfo, picking the game by gameno.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>
        {
            { GameType.epspk,"{\"gameno\":26}"},
            { GameType.epspk300,"{\"gameno\":35}"}
        };
        /// <summary>
        /// Issue-number suffix checked against the next issue; a match means the next draw is the
        /// first of a new day.
        /// </summary>
        public Dictionary<GameType, string> GameIndexStr = new Dictionary<GameType, string>
        {
            { GameType.epspk,"481"},
            { GameType.epspk300,"193"}
        };
        /// <summary>
        /// Start time of a day's first draw; the leading space lets it be appended straight onto a
        /// yyyy-MM-dd string.
        /// </summary>
        public Dictionary<GameType, string> GameTimeStr = new Dictionary<GameType, string>
        {
            { GameType.epspk," 09:02:00"},
            { GameType.epspk300," 09:05:00"}
        };
        /// <summary>
        /// When the last draw's issueNo ends with this suffix, the gap is taken from the next
        /// issue's last three digits instead of from subtracting the two issue numbers.
        /// </summary>
        public Dictionary<GameType, string> GameEndStr = new Dictionary<GameType, string>
        {
            { GameType.epspk,"570"},
            { GameType.epspk300,"228"}
        };
        /// <summary>
        /// Minutes between consecutive draws for each game.
        /// </summary>
        public Dictionary<GameType, int> GameInterStr = new Dictionary<GameType, int>
        {
            { GameType.epspk,2},
            { GameType.epspk300,5}
        };
        /// <summary>
        /// Returns a History_Day with only its default values, matching SupportMode, which lists
        /// only GetNextOpen.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day historyDay = new History_Day();
            return historyDay;
        }
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo nextInfo = new NextInfo();
            try
            {
                string url = string.Format("http://{0}/api/ws_lottery.asmx/DrawInfo", Host);
                var resultStr = http.SeedPost(url, GameStr[Game]);
                JavaScriptSerializer J = new JavaScriptSerializer();
                var result = J.Deserialize<object>(resultStr);
                var op = (result as dynamic)["d"];
                // "d" holds a JSON string, so it is deserialized a second time to reach issue and
                // data.
                var dic = J.Deserialize<object>(op.ToString()) as Dictionary<string, object>;
                string Index = dic["issue"].ToString();
                dic = dic["data"] as Dictionary<string, object>;
                string rowIndex = dic["issueNo"].ToString();
                // openTime arrives without a year, so the current local year is put in front
                // before parsing.
                string openTime = DateTime.Now.ToString("yyyy") + "-" + dic["openTime"].ToString();
                var nums = Class_tools.Tu_string.ObjectToListInt(dic["openCode"].ToString());
                // 12 hours are added to the parsed time before it is stored as the last open time.
                nextInfo.LastOpen = new HistoryInfo() { GameIndex = rowIndex, GameType = Game, OpenTime = Convert.ToDateTime(openTime).AddHours(12), OpenNums = nums };
                DateTime nextTime = DateTime.Now;
                if (Index.EndsWith(GameIndexStr[Game]))
                {
                    // The next draw is the configured start time on the last draw's calendar date.
                    nextTime = Convert.ToDateTime(nextInfo.LastOpen.OpenTime.ToString("yyyy-MM-dd") + GameTimeStr[Game]);
                }
                else
                {
                    int sep = 0;
                    if (rowIndex.EndsWith(GameEndStr[Game]))
                    {
                        // The next issue's last three digits are used as the number of intervals
                        // to add.
                        sep = Class_tools.Tu_string.TryParseInt(Index.Substring(Index.Length - 3, 3));
                    }
                    else
                    {
                        // Gap in draws between the next and last issue; for epspk, a last issue
                        // ending 104 and a next ending 105 give sep 1, so the next time is 2
                        // minutes after the last draw.
                        sep = (int)(Class_tools.Tu_string.TryParseLong(Index) - Class_tools.Tu_string.TryParseLong(rowIndex));
                    }
                    nextTime = nextInfo.LastOpen.OpenTime.AddMinutes(GameInterStr[Game] * sep);

                }
                nextInfo.Ok = true;
                nextInfo.GameIndex = Index;
                nextInfo .GameType= Game;
                nextInfo.OpenTime = nextTime;
                nextInfo.SourceState = SiteName;
                nextInfo.Msg = "获取成功";
                return nextInfo;
            }
            catch (Exception e)
            {
                // Any parse or network failure returns Ok false with a fixed failure message and
                // no draw data.
                nextInfo.Ok = false;
                nextInfo.Msg = "获取开奖信息失败";
                return nextInfo;
            }
        }
    }
}
