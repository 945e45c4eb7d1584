/*
 * Reads draw results for six games from one JSON history endpoint, which takes a game number and a
 * date. GameStr turns each supported game into that number, and the shared httpClient and
 * siSerializer fetch and parse every reply. GetDayHistory joins two calendar days of results into
 * one trading day, running from 07:00 to 06:00 the next morning. GetNextInfo reads the newest draw
 * for today and predicts the next issue number and its time from a fixed interval for each game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryData.Enums;
using LotteryData.Modes;
using LotteryData;
using Class_tools;

namespace win64.SourceSite.云彩票
{
    /// <summary>
    /// Each property getter builds a new list, so callers can change what they get back without
    /// touching later results.
    /// </summary>
    public class 云彩票 : IGetLottery
    {
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName
        {
            get
            {
                return "云彩票";
            }
        }

        public string Guid
        {
            get
            {
                return "{F11E4E2C-2030-4A11-B3E4-61278477C523}";
            }
        }

        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.tycaozxy10, GameType.tycaozxy5, GameType.tycjssc, GameType.tycjscq, GameType.tycxyft, GameType.tycjsft };
            }
        }

        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>() { SiteMode.GetHistory, SiteMode.GetNextOpen };
            }
        }
        /// <summary>
        /// The Host property reads and writes this field, so setting either one changes the base of
        /// every request URL.
        /// </summary>
        public string _Host = "https://yun.citi668.com";
        /// <summary>
        /// Gives the gameno query value for each game. A game that is missing here throws
        /// KeyNotFoundException inside the try blocks, and those callers then return a failed
        /// result.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>{
            {GameType.tycaozxy10,"40"},
            {GameType.tycaozxy5,"38"},
            {GameType.tycjssc,"22"},
            {GameType.tycjscq,"23"},
            {GameType.tycxyft,"21"},
            {GameType.tycjsft,"28"}
     
        };

        /// <summary>
        /// Sets an 18000 timeout on the shared client. Every request from this class uses it.
        /// </summary>
        public HttpHelper httpClient = new HttpHelper() { OutTime = 18000 };

        public System.Web.Script.Serialization.JavaScriptSerializer siSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

        /// <summary>
        /// Adds to result.HistoryList in the order of the reply's "result" array and never clears
        /// it, so calling it twice stacks both replies. The date argument is not read.
        /// </summary>
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game, DateTime date)
        {
            var myresult = siSerializer.Deserialize<object>(html) as Dictionary<string, object>;
            var arry = myresult["result"] as object[];
            for (int i = 0; i < arry.Length; i++)
            {
                var item = arry[i] as Dictionary<string, object>;
                string gameindex = item["preDrawIssue"].ToString();
                DateTime t = Convert.ToDateTime(item["preDrawTime"].ToString());
                // The raw preDrawCode value goes to ObjectToListInt as it is, with no check on how
                // many numbers it holds.
                List<int> opennums = Tu_string.ObjectToListInt(item["preDrawCode"]);
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = gameindex,
                    OpenTime = t,
                    OpenNums = opennums
                });
            }
        }

        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;

            // Skips the fetch and returns an empty list with Ok still true in two cases: the date
            // is today and it is before 06:00, or the date is a later calendar day than now.
            if ((date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) && DateTime.Now.Hour < 6) || (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) && date > DateTime.Now))
            {
            }
            else
            {
                try
                {
                    string url = string.Format("{0}/apidata/history.ashx?gameno={1}&type=3&valstring={2}", _Host, GameStr[Game], date.ToString("yyyy-MM-dd"));
                    string html = httpClient.SeedGet(url);
                    GetCurrentHistory(ref result, html, Game, date);
                    if (result.HistoryList == null || result.HistoryList.Count <= 0)
                    {
                        result.Ok = false;
                        return result;
                    }
                    // Fetches the next calendar day as well, because the window filtered below
                    // reaches 06:00 of that day. The second call appends to the results already
                    // held.
                    url = string.Format("{0}/apidata/history.ashx?gameno={1}&type=3&valstring={2}", _Host, GameStr[Game], date.AddDays(1).ToString("yyyy-MM-dd"));
                    html = httpClient.SeedGet(url);
                    GetCurrentHistory(ref result, html, Game, date.AddDays(1));
                    if (result.HistoryList == null || result.HistoryList.Count <= 0)
                    {
                        result.Ok = false;
                        return result;
                    }
                    // Keeps draws from 07:00 on the asked date through 06:00 the next day, both
                    // ends included. With DateTime.Parse the times come from formatted strings, so
                    // they fall on whole hours of local time.
                    DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 07:00:00");
                    DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 06:00:00");
                    result.HistoryList = result.HistoryList.Where(b =>
                    {
                        return b.OpenTime >= StartTime && b.OpenTime <= EndTime;
                    }).ToList<HistoryInfo>();
                }
                catch (Exception)
                {
                    result.Ok = false;
                    return result;
                }
            }

            return result;
        }
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo nextInfo = new NextInfo();
            try
            {
                string url = string.Format("{0}/apidata/history.ashx?gameno={1}&type=3&valstring={2}", _Host, GameStr[Game], DateTime.Now.ToString("yyyy-MM-dd"));
                string html = httpClient.SeedGet(url);
                var result = siSerializer.Deserialize<object>(html) as Dictionary<string, object>;
                var arry = result["result"] as object[];
                // Takes the last element of today's array as the latest draw. An empty array makes
                // the index negative, which throws and lands in the catch.
                var item = arry[arry.Length - 1] as Dictionary<string, object>;
                string gameIndex = item["preDrawIssue"].ToString();
                DateTime t = Convert.ToDateTime(item["preDrawTime"].ToString());
                List<int> opennums = Tu_string.ObjectToListInt(item["preDrawCode"]);
                string openIndex = "";
                DateTime next = DateTime.Now;
                // For the two five-minute games the next issue is the last one plus one, due five
                // minutes after the last draw.
                if (Game == GameType.tycaozxy10 || Game == GameType.tycaozxy5)
                {
                    openIndex = (Tu_string.TryParseLong(gameIndex, false) + 1).ToString();
                    next = t.AddMinutes(5);
                }
                // These three games run every 75 seconds. For example, a last draw at 10:00:00
                // gives a next time of 10:01:15.
                if (Game == GameType.tycjssc || Game == GameType.tycjscq || Game == GameType.tycjsft)
                {
                    openIndex = (Tu_string.TryParseLong(gameIndex, false) + 1).ToString();
                    next = t.AddSeconds(75);
                }
                if (Game == GameType.tycxyft)
                {
                    // An issue ending in "180" is treated as the last of the day. The next issue
                    // is today's date as yyyyMMdd followed by "001", due at 13:09 today.
                    if (gameIndex.EndsWith("180"))
                    {
                        openIndex = DateTime.Now.ToString("yyyyMMdd") + "001";
                        next = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 13:09:00");
                    }
                    else
                    {
                        openIndex = (Tu_string.TryParseLong(gameIndex, false) + 1).ToString();
                        next = t.AddMinutes(5);
                    }
                }
                nextInfo.LastOpen = new HistoryInfo()
                {
                    GameIndex = gameIndex,
                    OpenTime = t,
                    OpenNums = new List<int>(opennums),
                    GameType = Game
                };
                nextInfo.GameType = Game;
                nextInfo.GameIndex = openIndex;
                nextInfo.OpenTime = next;
                nextInfo.SourceState = SiteName;
                nextInfo.Msg = "获取成功";
                nextInfo.Ok = true;
                return nextInfo;
            }
            catch (Exception)
            {
                return nextInfo;
            }
        }

    }
}
