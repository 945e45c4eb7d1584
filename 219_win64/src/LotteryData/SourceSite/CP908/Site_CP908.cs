/*
 * Pulls lottery draw data as JSON over HTTPS from one host. GetNextInfo reads a game's
 * current-issue file and returns the upcoming issue plus the last draw. GetDayHistory asks
 * GetPostUrl for one or two day-list bodies and feeds each to GetCurrentHistory, which appends
 * parsed draws to a shared History_Day. Both paths turn a GameType into a URL segment through
 * GameStr. Each request first registers the Utils certificate callback and sets
 * ServicePointManager.SecurityProtocol, a process-wide setting, to TLS 1.2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using LotteryData.Enums;
using LotteryData.Modes;
using Class_tools;
using LotteryData.SourceSite.CaiShiJie;
using LotteryData.SourceSite.CP908;


namespace LotteryData.SourceSite.CP908
{
    /// <summary>
    /// 从 盛世直播网 www.cp908.cc获取数据
    /// </summary>
    public class Site_CP908 : IGetLottery
    {
        /// <summary>
        /// Host name inserted into every request URL, so setting Host moves both the current-issue
        /// requests and the day-list requests.
        /// </summary>
        private string _Host = "www.cp908.cc";
        /// <summary>
        /// Client used only by GetNextInfo; the day-list requests use the separate Http_CP_Day
        /// instance.
        /// </summary>
        private HttpHelper Http_CP_Next = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };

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


        /// <summary>
        /// Written into NextInfo.SourceState and History_Day.SourceSite, so results carry the name
        /// of the site that produced them.
        /// </summary>
        public string SiteName
        {
            get { return "盛世直播网"; }
        }

        public string Guid
        {
            get { return "{C5BA5559-FB45-46B5-AF1E-2CA2214014FE}"; }
        }

        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.ncClass,
                    GameType.sscClass,
                    GameType.klcClass,
                    GameType.xyft168,
                    GameType.gdfive,
                    GameType.xjssc,
                    GameType.tjssc,
                    GameType.jsk3,
                    GameType.gxk3 };
            }
        }

        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>() { SiteMode.GetNextOpen };
            }
        }

        /// <summary>
        /// Maps each game to the path segment used in both URL formats; for example, sscClass gives
        /// data/Current/cqssc/CurIssue.json. Lookups use the indexer, so an unmapped game throws
        /// KeyNotFoundException, which the callers' try blocks turn into Ok false.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        { { GameType.pk10Class,  "bjpk10" },
            { GameType.sscClass, "cqssc" },
            { GameType.klcClass, "gdkl10" },
            { GameType.xyft168,  "xyft" },
            { GameType.gdfive,  "gd11x5" },
            { GameType.xjssc,   "xjssc" },
            { GameType.tjssc,   "tjssc" },
            { GameType.jsk3,    "jsk3" },
            { GameType.gxk3, "gxk3"},
            { GameType.ncClass, "cqxync"}
        };

        /// <summary>
        /// Treats the string as a millisecond timestamp: appending "0000" multiplies it by 10,000
        /// and so gives 100-nanosecond ticks. For example, "1500" becomes 15,000,000 ticks, which
        /// is 1.5 seconds after the epoch. A non-numeric string makes long.Parse throw.
        /// </summary>
        public DateTime GetCurrentTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

        /// <summary>
        /// Rebuilds an issue as its first 8 characters followed by the rest padded to at least
        /// three digits; for example, "123456787" becomes "12345678007". pk10Class issues are
        /// returned unchanged. An index still shorter than 8 characters makes Substring throw.
        /// </summary>
        public string GetGameIndex(GameType Game, string index)
        {
            if (Game == GameType.pk10Class)
                return index;
            else
            {
                // For an 8-character gdfive index, "20" is put in front before splitting, so
                // "12345678" becomes "2012345678", which splits into "20123456" and "078".
                if (Game == GameType.gdfive && index.Length == 8)
                    index = "20" + index;

                string IndexDate = index.Substring(0, 8);
                string IndexBack = index.Substring(8);
                return IndexDate + IndexBack.PadLeft(3, '0');
            }
        }

        /// <summary>
        /// Fetches the game's CurIssue.json and fills a NextInfo for the upcoming issue, with
        /// LastOpen holding the previous draw. Any exception is swallowed and reported as Ok false
        /// with a failure message. The causes include the network, a missing key, a short openNum
        /// array and parsing. If the failure comes before the object is built, the returned
        /// NextInfo is the empty default.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo Newinfo = new NextInfo();
            Utils.SetCertificatePolicy();
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                string url = string.Format("https://{0}/data/Current/{1}/CurIssue.json",
                    this._Host, this.GameStr[Game]);
                string cp = Http_CP_Next.SeedGet(url);
                JavaScriptSerializer js = new JavaScriptSerializer();
                // A body that is not a JSON object leaves result null. Each key is read by the
                // indexer, so a missing key also ends in the catch.
                Dictionary<string, object> result = js.Deserialize<object>(cp) as System.Collections.Generic.Dictionary<string, object>;
                // Issue numbers here go through LotteryTools.FormatGameIndex, not this class's
                // GetGameIndex.
                string LastIndex = LotteryTools.FormatGameIndex(Game, result["preIssue"].ToString());
                DateTime LastTime = GetCurrentTime(result["currentOpenDateTime"].ToString());
                DateTime LocalTime = GetCurrentTime(result["openDateTime"].ToString());
                string GameIndex = LotteryTools.FormatGameIndex(Game, result["issue"].ToString());

                //格式化开奖数字
                object[] NumsOriginal = (object[])result["openNum"];
                List<string> OpenCode = new List<string>();
                // The number of leading values kept depends on which LotteryTools.ExceptGame test
                // matches: pk10Class keeps 10, sscClass, gdfive and xjssc keep 5, klcClass keeps
                // 8, and jsk3 keeps 3. If no test matches, OpenCode stays empty and LastOpen gets
                // no numbers. An array shorter than the count throws.
                if (LotteryTools.ExceptGame(Game, GameType.pk10Class))
                {
                    OpenCode = new List<string>() { NumsOriginal[0].ToString(), NumsOriginal[1].ToString(), NumsOriginal[2].ToString(),NumsOriginal[3].ToString(),
                        NumsOriginal[4].ToString(),NumsOriginal[5].ToString(),NumsOriginal[6].ToString(),NumsOriginal[7].ToString(),
                        NumsOriginal[8].ToString(),NumsOriginal[9].ToString()};
                }
                else if (LotteryTools.ExceptGame(Game, GameType.sscClass) || Game == GameType.gdfive || Game == GameType.xjssc)
                {
                    OpenCode = new List<string>() { NumsOriginal[0].ToString(),NumsOriginal[1].ToString(),NumsOriginal[2].ToString(),
                        NumsOriginal[3].ToString(),NumsOriginal[4].ToString()};
                }
                else if (LotteryTools.ExceptGame(Game, GameType.klcClass))
                {
                    OpenCode = new List<string>() { NumsOriginal[0].ToString(),NumsOriginal[1].ToString(),NumsOriginal[2].ToString(),
                        NumsOriginal[3].ToString(),NumsOriginal[4].ToString(),NumsOriginal[5].ToString(),NumsOriginal[6].ToString(),
                        NumsOriginal[7].ToString()};
                }
                else if (LotteryTools.ExceptGame(Game, GameType.jsk3))
                {
                    OpenCode = new List<string>() { NumsOriginal[0].ToString(),NumsOriginal[1].ToString(),NumsOriginal[2].ToString()};
                }
                List<int> openInt = new List<int>();
                OpenCode.ForEach(a => openInt.Add(Tu_string.TryParseInt(a, false)));

                // Ok = true is provisional; the LotteryTools.JSJudge verdict on the filled object,
                // LastOpen included, replaces it below.
                Newinfo = new NextInfo()
                {
                    GameIndex = GameIndex,
                    GameType = Game,
                    OpenTime = LocalTime,
                    Ok = true,
                    Msg = "OK",
                    SourceState = this.SiteName,
                };
                Newinfo.LastOpen = new HistoryInfo()
                {
                    GameIndex = LastIndex,
                    GameType = Game,
                    OpenTime = LastTime,
                    OpenNums = openInt
                };
                Newinfo.Ok = LotteryTools.JSJudge(Game, Newinfo);
            }
            catch
            {
                Newinfo.Ok = false;
                Newinfo.Msg = "获取开奖信息失败";
            }
            return Newinfo;
        }

        private HttpHelper Http_CP_Day = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };

        /// <summary>
        /// Returns exactly two bodies: the list for date, and either the list for the next day or
        /// an empty string. sscClass fetches the next day whenever date is not today. xyft168 and
        /// xjssc fetch it when date is neither today nor yesterday, or when date is yesterday and
        /// the clock is past 13:11 (xyft168) or 10:20 (xjssc). Other games never fetch it.
        /// </summary>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string GetDayFirst = string.Empty, GetDaySecond = string.Empty;
            Utils.SetCertificatePolicy();
            //获取第一天的开奖信息
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            string UrlDayFirst = string.Format("https://{0}/data/{1}/lotteryList/{2}.json",
            this._Host, GameStr[Game], date.ToString("yyyy-MM-dd"));
            GetDayFirst = Http_CP_Day.SeedGet(UrlDayFirst);
            //获取当天余下的开奖信息
            string UrlDaySecond = string.Format("https://{0}/data/{1}/lotteryList/{2}.json", _Host, GameStr[Game], date.AddDays(1).ToString("yyyy-MM-dd"));
            // Dates are compared as yyyy-MM-dd strings against DateTime.Now, so the outcome
            // depends on the local clock at call time.
            if (Game == GameType.sscClass && date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) == false)
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                GetDaySecond = Http_CP_Day.SeedGet(UrlDaySecond);
            }
            // Because && binds tighter than ||, this reads as (not today and not yesterday) or
            // (yesterday and now after 13:11 today).
            if (Game == GameType.xyft168 && (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) == false &&
                date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) == false || date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) &&
                DateTime.Now > Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 13:11:00")))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                GetDaySecond = Http_CP_Day.SeedGet(UrlDaySecond);
            }
            if (Game == GameType.xjssc && (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) == false &&
                date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) == false || date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) &&
                DateTime.Now > Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 10:20:00")))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                GetDaySecond = Http_CP_Day.SeedGet(UrlDaySecond);
            }
            return new List<string>() { GetDayFirst, GetDaySecond };
        }

        /// <summary>
        /// Starts with Ok true and an empty list. Ok turns false when the xyft168 check by
        /// LotteryTools.GetLastFailNot fails, when no draws remain, or when anything throws; in the
        /// last case Msg is also set.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = this.SiteName;
            try
            {
                //List中第一个RESPONSE为第一天的开奖数据，第二个为当天余下的开奖数据
                List<string> GetDayWebResponse = GetPostUrl(Game, date);
                string WebFirst = GetDayWebResponse.First();
                // First is the requested day's body and Last is the following day's body, or an
                // empty string.
                string WebSecond = GetDayWebResponse.Last();
                GetCurrentHistory(ref result, WebFirst, Game);
                if (Tu_string.NotNullOrWhite(WebSecond))
                {
                    GetCurrentHistory(ref result, WebSecond, Game);
                    if (Game == GameType.xjssc ||
                        Game == GameType.sscClass ||
                        Game == GameType.xyft168)
                    {
                        // Keeps only draws strictly after 06:03 on date and strictly before 05:00
                        // the next day. For example, a 05:30 draw on date is dropped and a 01:00
                        // draw the next day is kept. This runs only when a second body was merged.
                        DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:03");
                        DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:00");
                        result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                    }
                }
                if (Game == GameType.xyft168 && LotteryTools.GetLastFailNot(Game, date, result.HistoryList) == false)
                {
                    result.Ok = false;
                    return result;
                }
                // Zero draws counts as failure.
                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }
            }
            catch (Exception)
            {
                result.Ok = false;
                result.Msg = "在序列化盛世开奖网的当天开奖数据时失败！";
                return result;
            }
            return result;
        }

        /// <summary>
        /// Parses one day-list body as a JSON array of draw objects and appends one HistoryInfo per
        /// element, in array order. Counts are 10 numbers for pk10Class and xyft168; 5 for gdfive,
        /// xjssc, sscClass and tjssc; 8 for klcClass and ncClass; and 3 for jsk3 and gxk3. Any
        /// other game gets an empty list. A body that is not an array leaves cp null and throws,
        /// which GetDayHistory catches.
        /// </summary>
        private void GetCurrentHistory(ref History_Day result, string html, GameType Game)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            object[] cp = js.Deserialize<object>(html) as object[];
            for (int i = 0; i < cp.Length; i++)
            {
                Dictionary<string, object> cps = cp[i] as Dictionary<string, object>;
                object[] NumsOriginal = cps["openNum"] as object[];
                List<int> openInt = new List<int>();
                if (Game == GameType.pk10Class || Game == GameType.xyft168)
                {
                    openInt = new List<int>(){Tu_string.TryParseInt(NumsOriginal[0],false),
                    Tu_string.TryParseInt(NumsOriginal[1],false),
                    Tu_string.TryParseInt(NumsOriginal[2],false),
                    Tu_string.TryParseInt(NumsOriginal[3],false),
                    Tu_string.TryParseInt(NumsOriginal[4],false),
                     Tu_string.TryParseInt(NumsOriginal[5],false),
                      Tu_string.TryParseInt(NumsOriginal[6],false),
                       Tu_string.TryParseInt(NumsOriginal[7],false),
                       Tu_string.TryParseInt(NumsOriginal[8],false),
                       Tu_string.TryParseInt(NumsOriginal[9],false)};
                }
                else if (Game == GameType.gdfive || Game == GameType.xjssc || Game == GameType.sscClass || Game == GameType.tjssc)
                {
                    openInt = new List<int>(){Tu_string.TryParseInt(NumsOriginal[0],false),
                    Tu_string.TryParseInt(NumsOriginal[1],false),
                    Tu_string.TryParseInt(NumsOriginal[2],false),
                    Tu_string.TryParseInt(NumsOriginal[3],false),
                    Tu_string.TryParseInt(NumsOriginal[4],false)};
                }
                else if (Game == GameType.klcClass || Game == GameType.ncClass)
                {
                    openInt = new List<int>(){Tu_string.TryParseInt(NumsOriginal[0],false),
                    Tu_string.TryParseInt(NumsOriginal[1],false),
                    Tu_string.TryParseInt(NumsOriginal[2],false),
                    Tu_string.TryParseInt(NumsOriginal[3],false),
                    Tu_string.TryParseInt(NumsOriginal[4],false),
                    Tu_string.TryParseInt(NumsOriginal[5],false),
                    Tu_string.TryParseInt(NumsOriginal[6],false),
                    Tu_string.TryParseInt(NumsOriginal[7],false)};
                }
                else if (Game == GameType.jsk3 || Game == GameType.gxk3)
                {
                    openInt = new List<int>(){Tu_string.TryParseInt(NumsOriginal[0],false),
                        Tu_string.TryParseInt(NumsOriginal[1],false),
                        Tu_string.TryParseInt(NumsOriginal[2],false)};
                }
                // openDateTime is read with DateTime.Parse, unlike the timestamp conversion used
                // for the current-issue file. OpenNums gets its own copy of openInt.
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = this.GetGameIndex(Game, cps["issue"].ToString()),
                    OpenTime = DateTime.Parse(cps["openDateTime"].ToString()),
                    OpenNums = new List<int>(openInt)
                });
            }

        }


    }
}
