/*
 * Reads draw history and the latest draw for a game from a JSON API by POSTing form data built
 * from the urlGame and postGame tables, then maps each record into HistoryInfo. GetDayHistory asks
 * GetPostUrl for the requested day and, except for xyft168, the following day, then
 * GetCurrentHistory appends every record of each JSON reply to one History_Day. GetNextInfo
 * requests the newest record and derives the next index and time from it. Unix timestamps from the
 * API are turned into local DateTime values by GetTime, and failures are caught and reported
 * through Ok = false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using HtmlAgilityPack;
using Class_tools;
using System.Web.Script.Serialization;

namespace win64.SourceSite.澳洲幸运官网
{
    public class Cp52Site : IGetLottery
    {
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName
        {
            get
            {
                return "双彩网";
            }
        }

        public string Guid
        {
            get
            {
                return "{5188D561-42AF-4283-BCFD-AC4EC258CD98}";
            }
        }

        /// <summary>
        /// Only ncClass is advertised here, although urlGame and postGame also hold entries for
        /// xyft168, aozxy10, aozxy5 and sgft.
        /// </summary>
        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType>()
                {
                    GameType.ncClass
                
                };
            }
        }

        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>() {
                    SiteMode.GetHistory,
                    SiteMode.GetNextOpen
                };
            }
        }

        /// <summary>
        /// POSTs the given form string to the URL through the shared http helper and returns only
        /// the response body.
        /// </summary>
        public string GetHtml(string url,string post)
        {
            HttpItem item = new HttpItem();
            item.URL = url;
            item.Method = "POST";
            item.Postdata = post;
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.25 Safari/537.36 Core/1.70.3722.400 QQBrowser/10.5.3751.400";
            LotteryTools.SetCertificatePolicy();
            HttpResult result = http.SeedHttpItem(item);
            return result.Html;
        }

        public string _Host = "https://www.52cp.cn";

        /// <summary>
        /// API path per game, appended to _Host; several games share the same history endpoint and
        /// are told apart by the lottery value in postGame.
        /// </summary>
        public Dictionary<GameType, string> urlGame = new Dictionary<GameType, string>()
        {
            {GameType.xyft168,"pk10/api/history" },
            {GameType.aozxy10,"pk10/api/history" },
            {GameType.aozxy5,"henei5/api_tool/history2" },
            {GameType.sgft,"pk10/api/history" },
             {GameType.ncClass,"cqklsf/api/history" }
        };
        /// <summary>
        /// Form bodies that end in "date=", so appending a yyyy-MM-dd string selects the day;
        /// period is left empty here and filled in by GetNextInfo.
        /// </summary>
        public Dictionary<GameType, string> postGame = new Dictionary<GameType, string>()
        {
            {GameType.xyft168,"lottery=xyft168&type=1&period=&filter=0&tail=&date=" },
            {GameType.aozxy10,"lottery=azxy10&type=1&period=&filter=0&tail=&date=" },
            {GameType.aozxy5,"lottery=azxy5&type=1&period=&date=" },
            {GameType.sgft,"lottery=sgft&type=1&period=&filter=0&tail=&date=" },
            {GameType.ncClass,"lottery=cqklsf&type=1&period=&filter=0&tail=&date=" }
        };

        public HttpHelper http = new HttpHelper() { OutTime = 8000 };

        /// <summary>
        /// Converts a Unix timestamp in seconds, passed as a string, to local time.
        /// </summary>
        public DateTime GetTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

            // Appending seven zeros multiplies the seconds by 10^7, the number of ticks in a
            // second: "1600000000" becomes 16000000000000000 ticks. A non-numeric string throws
            // FormatException.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);

        }

        /// <summary>
        /// Returns two JSON strings, one for the requested date and one for the day after; for
        /// xyft168 the second is left empty and only one request is sent.
        /// </summary>
        public List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string html1 = "";
            string html2 = "";

            string url = $"{this._Host}/{urlGame[Game]}";

            string post = postGame[Game] + date.ToString("yyyy-MM-dd");

            html1 = GetHtml(url, post);

            if (Game!=GameType.xyft168)
            {
                post = postGame[Game] + (date.AddDays(1)).ToString("yyyy-MM-dd");
                html2 = GetHtml(url, post);
            }
            
            return new List<string>() { html1, html2 };
        }
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game,DateTime date)
        {
            JavaScriptSerializer json = new JavaScriptSerializer();
           // Expects a top-level object whose "result" array holds one dictionary per draw; a
           // different shape leaves obj or arrResult null and the next access throws.
           var obj = json.Deserialize<object>(html) as Dictionary<string, object>;
            var arrResult = obj["result"] as object[];

            // Positions to read for this game; for positions 1, 2 and 3 the keys num1, num2 and
            // num3 are read in that order.
            var list = LotteryTools.GetGameScopeLoation(Game);
            for (int i = 0; i < arrResult.Length; i++)
            {
                var dic = arrResult[i] as Dictionary<string, object>;

                List<int> nums = new List<int>();

                for (int j = 0; j < list.Count; j++)
                {
                    int num = Tu_string.TryParseInt(dic["num" + list[j].ToString()], false);
                    nums.Add(num);
                }
                // "expect" holds the draw index and "opentime" the Unix time in seconds that
                // GetTime converts.
                string gameIndex = dic["expect"].ToString();
                string time = dic["opentime"].ToString();
                DateTime openTime = GetTime(time);

                    result.HistoryList.Add(new HistoryInfo()
                    {
                        GameType = Game,
                        GameIndex = gameIndex,
                        OpenTime = openTime,
                        OpenNums = nums,

                    });
                

            }
        }
        /// <summary>
        /// Unlike the HTML source there is no time-window filter or sorting: every record returned
        /// for the requested day and the next is kept, in reply order.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;

            try
            {

                
                List<string> SourceHtml = GetPostUrl(Game, date);

                string CHtml = SourceHtml.First();
                string PostHtml = SourceHtml.Last();
                // Both replies append to the same result; the second is parsed only when its
                // string passes NotNullOrWhite, which is how the empty second reply for xyft168 is
                // skipped.
                GetCurrentHistory(ref result, CHtml, Game, date);
                if (Tu_string.NotNullOrWhite(PostHtml))
                {
                    GetCurrentHistory(ref result, PostHtml, Game, date.AddDays(1));
                }



                // No records at all, for example an empty result array, counts as a failure.
                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }

                return result;
            }
            catch (Exception)
            {
                // Malformed JSON, a missing key or a failed request all end here with Ok = false.
                result.Ok = false;
                return result;
            }
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo next = new NextInfo();

            try
            {
                string url = $"{this._Host}/{urlGame[Game]}";

                // Fills the empty period parameter with 1; the newest draw is then read from the
                // first element of the result array.
                string post = postGame[Game].Replace("period=","period=1");

                string html = GetHtml(url, post);


                JavaScriptSerializer json = new JavaScriptSerializer();
                var obj = json.Deserialize<object>(html) as Dictionary<string, object>;
                var arrResult = obj["result"] as object[];
                var dic1 = arrResult[0] as Dictionary<string, object>;

                var list = LotteryTools.GetGameScopeLoation(Game);
                List<int> nums = new List<int>();

                for (int j = 0; j < list.Count; j++)
                {
                    int num = Tu_string.TryParseInt(dic1["num" + list[j].ToString()], false);
                    nums.Add(num);
                }
                string gameIndex = dic1["expect"].ToString();
                string time = dic1["opentime"].ToString();
                DateTime LastOpen = GetTime(time);
                // The next draw is taken as 5 minutes after the last one, with an index one
                // higher: index 100 is followed by 101.
                DateTime openTime = LastOpen.AddMinutes(5);
                string nextGameIndex = (Tu_string.TryParseLong(gameIndex, false) + 1).ToString();
                // For xyft168, an index ending in "180" rolls over to today's date followed by
                // "001", due at 13:09:00 today, instead of last index + 1.
                if(Game == GameType.xyft168 && gameIndex.EndsWith("180"))
                {
                    nextGameIndex = DateTime.Now.ToString("yyyyMMdd") + "001";
                    openTime = Convert.ToDateTime( DateTime.Now.ToString("yyyy-MM-dd") + " 13:09:00");
                }

                next.LastOpen = new HistoryInfo()
                {
                    GameIndex = gameIndex,
                    OpenTime = LastOpen,
                    OpenNums=nums,
                    GameType=Game
                    

                };
                next.GameType = Game;
                next.GameIndex = nextGameIndex;
                next.OpenTime = openTime;

                next.SourceState = SiteName;
                next.Msg = "获取成功";
                next.Ok = true;
                return next;
            }

            catch (Exception)
            {

                // On failure the NextInfo is returned as constructed, with Ok and Msg left unset
                // by this method.
                return next;
            }

        }


    }
}
