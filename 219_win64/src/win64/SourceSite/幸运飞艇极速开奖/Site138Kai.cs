/*
 * Fetches draw results for a game from a remote lottery API using form-encoded POST requests, and
 * turns the JSON replies into the shared history and next-draw models. GetHtml builds and sends
 * every request. GetDayHistory posts a game id and a date, then passes each reply to
 * GetCurrentHistory, which appends its records to the day object passed by ref. GetNextInfo asks
 * for the latest issue and reports the next issue number and its estimated draw time. GameStr
 * turns game types into the site's ids, so a game missing from it throws inside the callers' try
 * blocks and ends in a failed or empty result.
 */
using Class_tools;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace win64.SourceSite.幸运飞艇极速开奖
{
    public class Site138Kai : LotteryData.IGetLottery
    {
        /// <summary>
        /// Host and _Host share one value, so setting Host changes the base of every URL built
        /// later.
        /// </summary>
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName { get { return "138开"; } }
        public string Guid { get { return "{B6BD12B4-C4B5-42E4-94F0-B8E967EF4663}"; } }
        public List<LotteryData.Enums.GameType> SupportGame
        {
            get
            {
                return new List<LotteryData.Enums.GameType> {
               LotteryData.Enums.GameType.ncClass
            };
            }
        }
        public List<LotteryData.Enums.SiteMode> SupportMode
        {
            get
            {
                return new List<LotteryData.Enums.SiteMode> {
                 LotteryData.Enums.SiteMode.GetNextOpen,
                LotteryData.Enums.SiteMode.GetHistory,
            };
            }
        }
        /// <summary>
        /// This is the base address that the API paths in GetDayHistory and GetNextInfo are
        /// appended to; it can be replaced directly or through Host.
        /// </summary>
        public string _Host = "http://cp.fastylotto.com:8080";
        /// <summary>
        /// One HttpHelper is shared by every request from this instance; GetHtml also sets a 12000
        /// ms Timeout and ReadWriteTimeout on each item it sends.
        /// </summary>
        public HttpHelper Requester = new HttpHelper { OutTime = 8000 };
        /// <summary>
        /// Sends a form-encoded POST with a browser-like UserAgent and a zh-CN accept-language
        /// header, then returns the body text unchanged; the status is not checked here, so any
        /// body that comes back goes to the JSON parsing in the callers.
        /// </summary>
        public string GetHtml(string url,string post)
        {
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "POST",
                Postdata = post,
                ContentType = "application/x-www-form-urlencoded",
                Accept = "application/json, text/javascript, */*",
                UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.25 Safari/537.36 Core/1.70.3722.400 QQBrowser/10.5.3751.400",
                Header =
                {
                    {"accept-language","zh-CN,zh;q=0.9" }
                },
                Timeout = 12000,
                ReadWriteTimeout = 12000
            };

            // The policy is set on every call rather than once, so it is in force whichever public
            // method sends first.
            LotteryData.LotteryTools.SetCertificatePolicy();
            HttpResult result = Requester.SeedHttpItem(item);
            string html = result.Html;
            return html;
        }
        /// <summary>
        /// Maps each game type to the id this site expects in the gameId and idArr form fields; a
        /// game not listed throws KeyNotFoundException inside the callers' try blocks.
        /// </summary>
        public Dictionary<LotteryData.Enums.GameType, string> GameStr = new Dictionary<LotteryData.Enums.GameType, string>
        {
            {LotteryData.Enums.GameType.aozxy5,"60" },
            {LotteryData.Enums.GameType.xyft168,"16" },
            {LotteryData.Enums.GameType.jssc,"51" },
            {LotteryData.Enums.GameType.jsft,"63" },
            {LotteryData.Enums.GameType.jscq,"52" },
            {LotteryData.Enums.GameType.aozxy10,"59" },
            {LotteryData.Enums.GameType.ncClass,"15" }
        };
        /// <summary>
        /// Expects a JSON object whose content member is an array of records with issue, openTime
        /// and result fields, and appends one HistoryInfo per record to result.HistoryList, so two
        /// calls add up both days. The date argument is not read. A missing key or an unparsable
        /// openTime throws to the caller.
        /// </summary>
        public void GetCurrentHistory(string html, ref LotteryData.Modes.History_Day result, LotteryData.Enums.GameType Game, DateTime date)
        {
            JavaScriptSerializer jss = new JavaScriptSerializer();
            var dic = jss.Deserialize<dynamic>(html) as Dictionary<string, object>;
            object[] data = dic["content"] as object[];
            for (int i = 0; i < data.Length; i++)
            {
                var record = data[i] as Dictionary<string, object>;
                string GameIndex = record["issue"].ToString();
                string OpenTimeStr = record["openTime"].ToString();
                DateTime OpenTime = Convert.ToDateTime(OpenTimeStr);
                List<int> OpenNums = record["result"].ObjectToListInt();
                result.HistoryList.Add(new LotteryData.Modes.HistoryInfo
                {
                    GameType = Game,
                    GameIndex = GameIndex,
                    OpenTime = OpenTime,
                    OpenNums = new List<int>(OpenNums)
                });
            }
        }
        /// <summary>
        /// Ok starts true and only an exception sets it false, so a well-formed reply with no
        /// records still counts as success.
        /// </summary>
        public LotteryData.Modes.History_Day GetDayHistory(LotteryData.Enums.GameType Game, DateTime date)
        {
            LotteryData.Modes.History_Day result = new LotteryData.Modes.History_Day();
            result.HistoryList = new List<LotteryData.Modes.HistoryInfo>();
            // DayTime keeps the requested date even after the second request adds records from the
            // following day.
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;

            try
            {
                string url = $"{_Host}/FastyLottery/Lottery/openHistory";
                string post = $"gameId={GameStr[Game]}&date={date.ToString("yyyy-MM-dd")}";
                string html = GetHtml(url, post);

                GetCurrentHistory(html, ref result, Game, date);

                // Every game except xyft168 also fetches the next day: for a date D the two posts
                // carry D and D+1 in yyyy-MM-dd form. The second day's records are appended after
                // the first and are not re-sorted.
                if (Game != LotteryData.Enums.GameType.xyft168)
                {
                    post = $"gameId={GameStr[Game]}&date={date.AddDays(1).ToString("yyyy-MM-dd")}";
                    string html1 = GetHtml(url, post);
                    GetCurrentHistory(html1, ref result, Game, date.AddDays(1));
                }
                return result;
            }
            catch (Exception)
            {
                // Records added before the failure stay in HistoryList while Ok is false.
                result.Ok = false;
                return result;
            }
        }

        public LotteryData.Modes.NextInfo GetNextInfo(LotteryData.Enums.GameType Game)
        {
            // This empty NextInfo is what comes back when the issue is blank or anything throws
            // before the full object is built.
            LotteryData.Modes.NextInfo result = new LotteryData.Modes.NextInfo{ };

            try
            {
                string url = $"{_Host}/FastyLottery/Lottery/findLastIssue";
                string post = $"idArr={GameStr[Game]}";
                string html = GetHtml(url, post);
                JavaScriptSerializer jss = new JavaScriptSerializer();
                var dic = jss.Deserialize<dynamic>(html) as Dictionary<string, object>;
                // Only the first record of content is read, which matches the single id posted in
                // idArr.
                var data = dic["content"] as object[];
                var record = data[0] as Dictionary<string, object>;
                string openGameIndex = record["lastIssue"].ToString();
                DateTime openTime = Convert.ToDateTime(record["lastOpenTime"].ToString());
                List<int> openNums = record["lastResult"].ObjectToListInt();
                // Here openTime is a count of seconds until the next draw, not a timestamp; it is
                // added to the local clock, so 90 gives a time 90 seconds from now.
                int second = record["openTime"].TryParseInt();
                DateTime timeNext = DateTime.Now.AddSeconds(second);
                string issue = record["issue"].ToString();
                // A blank issue means no upcoming draw is known, so the empty default is returned.
                if (string.IsNullOrWhiteSpace(issue))
                {
                    return result;
                }
                result = new LotteryData.Modes.NextInfo
                {
                    LastOpen = new LotteryData.Modes.HistoryInfo
                    {
                        GameIndex = openGameIndex,
                        OpenTime = openTime,
                        OpenNums = openNums,
                        GameType = Game
                    },
                    GameIndex = issue,
                    OpenTime = timeNext,
                    GameType = Game,
                    SourceState = SiteName
                };
                // Ok is set only for ncClass and only when the next issue directly follows the
                // last one; for any other game Ok keeps its default even though every field is
                // filled.
                if (Game == LotteryData.Enums.GameType.ncClass)
                {
                    //早上5.59最后一期，第二天早上6点第一期 开奖为5分钟一次
                    if ((openGameIndex.EndsWith("059") && issue.EndsWith("001")) || (issue.TryParseLong() - openGameIndex.TryParseLong() == 1))
                    {
                        result.Ok = true;
                    }
                }
                return result;
            }
            catch (Exception)
            {
                // An exception after the object is built returns it as is; before that point the
                // empty default is returned.
                return result;
            }
        }
    }
}
