/*
 * Fetches draw results for one game from a JSON web service and turns them into HistoryInfo
 * records. GetDayHistory asks GetPostUrl for raw response bodies of 400-row pages for the
 * requested day and the day after. It hands each body to GetCurrentHistory, which appends records
 * to one shared History_Day, then trims the combined list to a time window and sorts it.
 * GetNextInfo reads a per-game summary file for the latest and next draw. Both paths go through
 * GetHtml with one shared HttpHelper and map each GameType to the service's game code through
 * GameStr.
 */
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using LotteryData;
using System.Web;
using System.Web.Script.Serialization;
using HtmlAgilityPack;
using System.Threading;
using LotteryData.Enums;

namespace win64.SourceSite.HQJS
{
    public class speed10 : IGetLottery
    {
        private string _Host = "https://api.draw-results.example";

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
            get
            {
                return "HQ极速开奖网站";
            }
        }
        public string Guid
        {
            get
            {
                return "{CDD0D9C9-FE07-4C12-B0EF-35E745B32542}";
            }
        }
        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType> {
                        GameType.sscClass,
                        GameType.klcClass,
                        GameType.xyft,
                        GameType.hqjssc,
                        GameType.hqjscq,
                        GameType.hqklc,
                        GameType.hqft,
                        GameType.hqjscqsd,
                        GameType.hqjsscsd,
                        GameType.hqklcsd
                    };
            }
        }
        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>
                {
                    SiteMode.GetNextOpen
                };
            }
        }

        /// <summary>
        /// Service code per game, used in every request URL; each game in SupportGame has an entry,
        /// and a game without one throws KeyNotFoundException at lookup.
        /// </summary>
        Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>
        {
            {GameType.sscClass, "cqssc"},
            {GameType.klcClass, "gdklsf"},
            {GameType.ncClass, "cqxync"},
            {GameType.xyft, "xyft"},
            {GameType.hqjssc, "ygsc"},
            {GameType.hqjscq, "ygssc"},
            {GameType.hqft, "ygft"},
            {GameType.hqklc, "ygklc"},
            {GameType.hqjsscsd, "jssc"},
            {GameType.hqjscqsd, "jsssc"},
            {GameType.hqklcsd, "jsklsf"}
        };

        HttpHelper http = new HttpHelper { OutTime = 8000 };

        /// <summary>
        /// Parses one body shaped as data.list[], where each entry holds pc_issue as [issue text,
        /// time of day] and draw_code as the numbers, and appends one HistoryInfo per entry. Only
        /// the clock time comes from the service; the calendar day is the date argument, so callers
        /// pass the day that page was requested for. A missing key or a body of another shape
        /// throws to the caller.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game, DateTime date)
        {

            JavaScriptSerializer serializer = new JavaScriptSerializer();

            Dictionary<string, object> jsonpObj = serializer.Deserialize<object>(html) as Dictionary<string, object>;
            Dictionary<string, object> jsonObj = jsonpObj["data"] as Dictionary<string, object>;
            object[] ListobjArray = jsonObj["list"] as object[];
            for (int i = 0; i < ListobjArray.Length; i++)
            {
                Dictionary<string, object> objlsit = ListobjArray[i] as Dictionary<string, object>;
                object[] issueArray = objlsit["pc_issue"] as object[];
                // Removes the 期 character so GameIndex holds only the issue text.
                string thisIssue = issueArray[0].ToString().Replace("期", "");
                string adt = date.ToString("yyyy-MM-dd") + " " + issueArray[1].ToString();
                DateTime Dt = Convert.ToDateTime(adt);
                List<int> nums = Tu_string.ObjectToListInt(objlsit["draw_code"]);
                // For these three games an issue ending in 480, and for hqft one ending in 288, is
                // dated one day later than the page date; for example, such an entry listing 00:00
                // on a page for day D is stored as D+1 00:00.
                if ((Game == GameType.hqjssc || Game == GameType.hqjscq || Game == GameType.hqklc) && thisIssue.EndsWith("480"))
                {
                    Dt = Dt.AddDays(1);
                }

                if (Game == GameType.hqft && thisIssue.EndsWith("288"))
                {
                    Dt = Dt.AddDays(1);
                }

                result.HistoryList.Add(new HistoryInfo
                {
                    GameType = Game,
                    GameIndex = thisIssue,
                    OpenTime = Dt,
                    OpenNums = new List<int>(nums)
                });

            }
        }
        /// <summary>
        /// Builds one game day's history; Ok starts true and becomes false when parsing throws or
        /// nothing survives the filter. GetPostUrl runs before the try block, so a network or
        /// lookup failure there reaches the caller as an exception rather than as Ok = false.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            // Despite the name these are response bodies: the first list is for date and the
            // second for date+1, three pages each, or one page and an empty second list for xyft.
            List<List<string>> urls = GetPostUrl(Game, date);
            var Cur = urls.First();
            var Next = urls.Last();
            try
            {
                // Page s of the next day is parsed right after page s of the requested day, with
                // date+1 as its calendar day; both lists have equal length whenever the second is
                // non-empty, so Next[s] stays in range.
                for (int s = 0; s < Cur.Count; s++)
                {
                    GetCurrentHistory(Cur[s], ref result, Game, date);
                    if (Next.Count > 0)
                        GetCurrentHistory(Next[s], ref result, Game, date.AddDays(1));
                }

                // Keeps draws strictly after 09:00 on date (09:02 for hqjssc, hqjscq and hqklc)
                // and strictly before 04:02 the next day, then sorts by time; a draw at D 09:00
                // exactly is dropped and one at D+1 04:00 is kept. xyft is neither filtered nor
                // sorted and stays in page order.
                string nextAdd = " 09:00";
                if (Game == GameType.hqjssc || Game == GameType.hqjscq || Game == GameType.hqklc)
                {
                    nextAdd = " 09:02";
                }
                if (Game != GameType.xyft)
                {
                    DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + nextAdd);
                    DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 04:02");
                    result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                    result.HistoryList = result.HistoryList.OrderBy(a => a.OpenTime).ToList();
                }



                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.Ok = false;
                return result;
            }

            return result;
        }

        /// <summary>
        /// For page numbers 1 to 3 it requests 400 rows for date and then for date+1, six requests
        /// in all; xyft stops after the first page of date.
        /// </summary>
        private List<List<string>> GetPostUrl(GameType Game, DateTime date)
        {
            List<string> url1 = new List<string>();
            List<string> url2 = new List<string>();
            int intPageCount = 3;
            for (int i = 0; i < intPageCount; i++)
            {
                string adt = string.Format("{0}/server/history/award?page={1}&page_size=400&gt={2}&open_time={3}",
                    Host, i + 1, GameStr[Game], date.ToString("yyyy-MM-dd"));

                string html = GetHtml(adt);
                url1.Add(html);
                if (Game == GameType.xyft)
                    break;

                adt = string.Format("{0}/server/history/award?page={1}&page_size=400&gt={2}&open_time={3}",
                    Host, i + 1, GameStr[Game], date.AddDays(1).ToString("yyyy-MM-dd"));
                html = GetHtml(adt);
                url2.Add(html);
            }
            return new List<List<string>> { url1, url2 };
        }

        /// <summary>
        /// Sends a GET with a JSON Accept header, a Referer of the host root and an XMLHttpRequest
        /// marker, applying SetCertificatePolicy before each request, and returns the response
        /// text.
        /// </summary>
        public string GetHtml(string url)
        {
            HttpItem item = new HttpItem();
            item.URL = url;
            item.Method = "GET";
            item.Accept = "application/json, text/plain, */*";

            item.Referer = string.Format("{0}/", Host);

            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.25 Safari/537.36 Core/1.70.3722.400 QQBrowser/10.5.3751.400";
            item.Header.Add("accept-language", "zh-CN,zh;q=0.9");
            item.Header.Add("x-requested-with", "XMLHttpRequest");
            item.Timeout = 12000;
            item.ReadWriteTimeout = 12000;
            LotteryTools.SetCertificatePolicy();
            HttpResult result = http.SeedHttpItem(item);
            return result.Html;
        }

        /// <summary>
        /// Converts Unix seconds to local time: appending seven zeros multiplies by 10^7, the ticks
        /// per second, and the ticks are added to the epoch after the machine's time zone
        /// conversion. For example "60" gives 600000000 ticks, one minute past that epoch;
        /// non-numeric text throws FormatException.
        /// </summary>
        private DateTime GetTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
        /// <summary>
        /// issue, draw_time and draw_code describe the last draw and fill LastOpen; next_issue and
        /// next_draw_time become the reported next draw. Any missing key or unparsable value ends
        /// in the catch with Ok = false.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo sinfo = new NextInfo();
            try
            {
                string url = String.Format("{0}/kaijiang/{1}.json", Host, GameStr[Game]);
                string html = GetHtml(url);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string, object> jsonObj = serializer.Deserialize<object>(html) as Dictionary<string, object>;
                string issue = jsonObj["issue"].ToString();
                string next_issue = jsonObj["next_issue"].ToString();
                string draw_time = jsonObj["draw_time"].ToString();
                DateTime Dt = Convert.ToDateTime(draw_time);


                string next_draw_time = jsonObj["next_draw_time"].ToString();
                DateTime NextDt = Convert.ToDateTime(next_draw_time);

                List<int> nums = Tu_string.ObjectToListInt(jsonObj["draw_code"]);
                sinfo.LastOpen = new HistoryInfo
                {
                    GameType = Game,
                    GameIndex = issue,
                    OpenTime = Dt,
                    OpenNums = nums
                };
                sinfo.Ok = true;
                sinfo.GameIndex = next_issue;
                sinfo.GameType = Game;
                sinfo.OpenTime = NextDt;
                sinfo.SourceState = SiteName;
                sinfo.Msg = "获取成功";
                // Even with every field parsed, Ok is cleared when LotteryTools.GetTrue rejects
                // the issue for this game.
                if (!LotteryTools.GetTrue(Game, issue))
                    sinfo.Ok = false;
                return sinfo;
            }
            catch (Exception ex)
            {
                sinfo.Ok = false;
                sinfo.Msg = "获取开奖信息失败";
                return sinfo;
            }


        }
    }
}
