/*
 * Reads draw results for three games from a site that answers form POSTs with JSON. Every request
 * goes through GetHtml, which sends a browser-like AJAX POST to a host stored without a scheme.
 * GetDayHistory gets one or two day lists from GetPostUrl, parses each with GetCurrentHistory and
 * trims the merged draws to a time window. GetNextInfo reads the latest-info reply and derives the
 * next issue and time from it. FormatGameIndex normalizes issue numbers to eight leading
 * characters plus a three-digit draw number, and any exception becomes a result with Ok false.
 */
using LotteryData;
using LotteryData.Modes;

using System;
using System.Collections.Generic;

using System.Linq;
using System.Web.Script.Serialization;
using HtmlAgilityPack;
using LotteryData.Enums;
using Class_tools;
namespace win64.SourceSite.欢乐官网
{
    public class happyLottery: IGetLottery
    {
        string _Host = "www.williamlottery.com";

        HttpHelper Http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };

        /// <summary>
        /// Values sent as the gameType form field of the day-list request.
        /// </summary>
        Dictionary<GameType, string> GameCode = new Dictionary<GameType, string>()
        {
            {GameType.happypk,"1001" },
            {GameType.happyssc,"1002" },
            {GameType.happync,"1003" },
        };

        /// <summary>
        /// Key under the latest-info reply's Data object that holds each game's record.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            {GameType.happypk,"Data1" },
            {GameType.happyssc,"Data2" },
            {GameType.happync,"Data3" },
            
        };

        /// <summary>
        /// Clock time of each game's first draw of a day, used as the next draw time after an issue
        /// ending in 380.
        /// </summary>
        public Dictionary<GameType, string> GameFirstStr = new Dictionary<GameType, string>()
        {
            {GameType.happypk,"09:03" },
            {GameType.happyssc,"09:05" },
            {GameType.happync,"09:03" },
        };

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

        public string SiteName => "欢乐官网";

        public string Guid => "{3EC08760-3182-4E96-9DCA-ED6AC7153E60}";

        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType>()
                {
                    GameType.happypk,
                    GameType.happyssc,
                    GameType.happync
                };
            }
        }

        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>()
                {
                    SiteMode.GetNextOpen,
                    SiteMode.GetHistory
                };
            }
        }


        /// <summary>
        /// Posts the form body to url with the given referer and returns the response body text;
        /// the headers mark the request as an XMLHttpRequest that accepts JSON.
        /// </summary>
        public string GetHtml(string url,string refer,string post)
        {
            HttpItem httpItem = new HttpItem();
            httpItem.URL = url;
            httpItem.Method = "POST";
            httpItem.Postdata = post;
            httpItem.Referer =refer;
            httpItem.Accept = "application/json, text/javascript, */*; q=0.01";
            httpItem.Header.Add("accept-encoding", "gzip, deflate, br");
            httpItem.Header.Add("accept-language", "zh-CN,zh;q=0.9");
            httpItem.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            httpItem.UserAgent= "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.400";
            httpItem.Header.Add("x-requested-with", "XMLHttpRequest");
            var result = Http.SeedHttpItem(httpItem);

            return result.Html;
        }
        /// <summary>
        /// Keeps the first eight characters and left-pads the rest with zeros to three digits, so
        /// "yyyyMMdd5" becomes "yyyyMMdd005" and an index that is already padded stays unchanged.
        /// An index shorter than eight characters makes Substring throw.
        /// </summary>
        public string FormatGameIndex(string GameIndex)
        {
            return GameIndex.Substring(0, 8) + GameIndex.Substring(8).PadLeft(3, '0');
        }
        /// <summary>
        /// Returns two bodies: the first is for date and the second for the next day. The second is
        /// left as an empty string when its request is skipped.
        /// </summary>
        List<string> GetPostUrl(GameType Game,DateTime date)
        {
            var gameType = GameCode[Game];
            string OneStrResult = "";
            string twoStrResult = "";

            string url = string.Format("http://{0}/API/GetResultInfo", _Host);
            string refer = string.Format("http://{0}/Lottery/Result", _Host);
            string postData = string.Format("dt={0}&gameType={1}", date.ToString("yyyy-MM-dd"),gameType);
            OneStrResult = GetHtml(url, refer, postData);
            // The next day is fetched when date is neither today nor yesterday, or when it is
            // yesterday and the local clock has passed 09:03 today. For today, or for yesterday
            // before 09:03, only one request is made.
            if(date.ToString("yyyy-MM-dd")!=DateTime.Now.ToString("yyyy-MM-dd") 
                && date.ToString("yyyy-MM-dd")!= DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")
                ||
                date.ToString("yyyy-MM-dd") == DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") && DateTime.Now >= Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")+ " 09:03:00")
                
                )
            {
                postData = string.Format("dt={0}&gameType={1}", date.AddDays(1).ToString("yyyy-MM-dd"), GameCode[Game]);
                twoStrResult = GetHtml(url, refer, postData);
            }
            return new List<string>() { OneStrResult,twoStrResult};
            
        }
        /// <summary>
        /// Appends one HistoryInfo per element of the reply's Data array to result.HistoryList,
        /// which must already exist. Dt gives the open time, Qs the issue after FormatGameIndex,
        /// and Num the numbers.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game)
        {
            var jsserializer = new JavaScriptSerializer();
            dynamic obj = jsserializer.Deserialize<Object>(html);
            var HistoryList = obj["Data"] as object[];
            for (int i=0;i< HistoryList.Length;i++)
            {
                var onObj = HistoryList[i] as Dictionary<string, object>;
                var time = Convert.ToDateTime(onObj["Dt"].ToString());
                var Index = onObj["Qs"].ToString();
                var OpenNumsObj = onObj["Num"];

                var openNums = Tu_string.ObjectToListInt(OpenNumsObj);
                var historyInfo = new HistoryInfo()
                {
                    GameType= Game,
                    GameIndex = FormatGameIndex(Index),
                    OpenTime = time,
                    OpenNums = new List<int>(openNums)
                };

                result.HistoryList.Add(historyInfo);
            }
        }

        /// <summary>
        /// Both day lists are parsed into the same result before the time window below trims it; an
        /// empty outcome or any exception gives Ok false.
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
                var PostDatas= GetPostUrl(Game, date);
                string Onehtml = PostDatas.First();
                string Twohtml = PostDatas.Last();
               
                GetCurrentHistory(Onehtml, ref result,Game);
                if(Tu_string.NotNullOrWhite( Twohtml))
                {
                    GetCurrentHistory(Twohtml, ref result, Game);
                }
                // Only draws strictly between 06:03 on the date and 05:00 on the next day are kept.
                // Draws at exactly either bound are dropped, and the list is not re-sorted.
                DateTime StartTime =DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:03");
                DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:00") ;
                result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                if (result.HistoryList == null || !(result.HistoryList.Count > 0))
                {
                    result.Ok = false;
                    return result;
                }
                return result;
            }
            catch (Exception e)
            {
                result.Ok = false;
                return result;
            }
        }

        /// <summary>
        /// One request returns the latest record of every game. The entry named by GameStr is
        /// picked, and the next issue and time are derived from it rather than read.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            
            NextInfo result = new NextInfo();
            try
            {
                string url = string.Format("http://{0}/API/GetLastedInfo", _Host);
                string refer = string.Format("http://{0}/Lottery/Index", _Host);
                string postData = "r=0.9403882657700189";

                var html = GetHtml(url, refer, postData);

                var jsserializer = new JavaScriptSerializer();
                dynamic obj = jsserializer.Deserialize<Object>(html);
                var Data = obj["Data"];
                // A game absent from GameStr throws KeyNotFoundException here, and the catch below
                // handles it.
                var strObj = Data[GameStr[Game]] as Dictionary<string, object>;
                var Qs = strObj["Qs"].ToString();
                var timeStand = strObj["Dt"].ToString();
                var time = Convert.ToDateTime(timeStand);
                var OpenNumsObj = strObj["Num"].ToString();
                var openNums =Tu_string.ObjectToListInt( OpenNumsObj);
                // The number after the date is padded to three digits and read from characters 8
                // to 10. With "20190101123", NExtState is 124 and NextIndex is
                // "20190101124".
                var NExtState =Tu_string.TryParseInt (FormatGameIndex(Qs).Substring(8, 3),false) + 1 ;
                var NextIndex = Qs.Substring(0, 8) + NExtState.ToString().PadLeft(3, '0');
                // The next draw is taken to be three minutes after the last one.
                var NextTime = time.AddMinutes(3);

                // An issue ending in 380 rolls over instead: the next issue becomes the following
                // day's 001, timed at that day's first draw from GameFirstStr. For happyssc,
                // yyyyMMdd380 gives the next day's 001 at 09:05.
                if (Qs.EndsWith("380"))
                {
                    // Dashes are inserted at positions 4 and 7 to turn the eight digits into
                    // yyyy-MM-dd for parsing, and then one day is added.
                    DateTime NextDate = Convert.ToDateTime(Qs.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " 00:00:00").AddDays(1);
                   
                    var yearMonthDay = NextDate.ToString("yyyyMMdd");
                    NextIndex = yearMonthDay + "001";

                    NextTime = Convert.ToDateTime( NextDate.ToString("yyyy-MM-dd") + " " + GameFirstStr[Game]);

                }
                
                result.LastOpen = new HistoryInfo()
                {
                    GameIndex = FormatGameIndex(Qs),
                    GameType = Game,
                    OpenTime = time,
                    OpenNums = openNums
                };
                // NextIndex already carries three padded digits, so FormatGameIndex leaves it as
                // it is.
                result.GameIndex =FormatGameIndex( NextIndex);
                result.GameType = Game;
                result.OpenTime = NextTime;
                result.SourceState = (SiteName);
                result.Msg = "获取成功";
                result.Ok = true;
                return result;
            }
            catch (Exception e)
            {
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }
    }

}
