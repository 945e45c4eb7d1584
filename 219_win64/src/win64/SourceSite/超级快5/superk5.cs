/*
 * Fetches draw results for one game from a web site by POSTing JSON to its page methods, whose
 * replies wrap an escaped HTML fragment in a "d" field. GetDayHistory asks GetPostUrl for one or
 * two date queries and feeds each reply to GetCurrentHistory, which appends the parsed draws to a
 * shared History_Day. It may then add one more draw fetched by round number, before filtering the
 * list to a daily time window and sorting it. GetNextInfo parses the newest draw from a single
 * page and derives the next round index and open time from it.
 */
using Class_tools;
using HtmlAgilityPack;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace win64.SourceSite.超级快5
{
    public class superk5 : IGetLottery
    {
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName => "超级快5";
        public string Guid => "{4A661867-1A83-43EB-B16E-B1DB5D1475F9}";

        private string _Host = "www.super-pick5.com";
        /// <summary>
        /// One HttpHelper is shared by every request in this class; the request bodies are JSON,
        /// which matches the content type set here, and each call waits up to the 8000 timeout.
        /// </summary>
        private HttpHelper http = new HttpHelper { Allowautoredirect = true, OutTime = 8000, ContentType = "application/json; charset=utf-8" };

        /// <summary>
        /// A new list is built on each read, so callers cannot change what later reads return.
        /// </summary>
        public List<GameType> SupportGame => new List<GameType>() { GameType.superk5 };

        public List<SiteMode> SupportMode => new List<SiteMode>() { SiteMode.GetNextOpen, SiteMode.GetHistory };

        /// <summary>
        /// Appends every draw block found in one reply to result.HistoryList and never clears it,
        /// so calling it twice merges two replies into one list.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            // JavaScriptSerializer turns a JSON object into a dictionary, so d["d"] reads the
            // reply's "d" property, which holds the escaped HTML.
            dynamic d = js.Deserialize<object>(html);
            string html1 = ((object)d["d"]).ToString();
            string html2 = Regex.Unescape(html1).Trim();
            var node = LotteryTools.GetNode(html2);
            // Each child div of the currentNumbers div is one draw; if nothing matches,
            // HtmlAgilityPack returns null and the loop throws, which the caller's catch turns
            // into a failed result.
            var nodeCollection1 = node.SelectNodes("div[@class='currentNumbers']/div");
            for (int i = 0; i < nodeCollection1.Count; i++)
            {
                string GameIndex = nodeCollection1[i].SelectNodes("h2")[0].InnerHtml.GetRight_K("DRAW:").Trim();
                // The second p element of a draw block holds its date and time text.
                string Time = nodeCollection1[i].SelectNodes("p")[1].InnerHtml.Trim();
                List<int> OpenNums = new List<int>();
                var nodeCollection2 = nodeCollection1[i].SelectNodes("div[@class='gamePageBalls']/p/span");
                for (int j = 0; j < nodeCollection2.Count; j++)
                {
                    // Each span's title attribute gives one drawn number, so OpenNums keeps the
                    // page's ball order.
                    OpenNums.Add(nodeCollection2[j].Attributes["title"].Value.TryParseInt());
                }
                HistoryInfo info = new HistoryInfo
                {
                    GameType = Game,
                    GameIndex = GameIndex,
                    OpenTime = Convert.ToDateTime(Time).AddHours(12),
                    OpenNums = new List<int>(OpenNums),
                };
                result.HistoryList.Add(info);
            }
        }

        /// <summary>
        /// Returns two replies: the first for the day before date and the second for date itself,
        /// or an empty string when the second query is skipped.
        /// </summary>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string html1 = "";
            string html2 = "";
            string gameUrl = string.Format("http://{0}/winning_numbers.aspx/Chawinning", _Host);
            // The previous day is queried over its full 00:00–23:59 range, so that after the
            // 12-hour shift its later draws can fall inside the window that GetDayHistory keeps.
            string postStr = string.Format("{{gno:27,type:\"date\",singleDate:\"{0}\",fromDate:\"00:00\",toDate:\"23:59\",roundno:\"\"}}", date.AddDays(-1).ToString("yyyy-MM-dd"));
            html1 = http.SeedPost(gameUrl, postStr);
            // When date is today and the local clock is before 12:02, only the previous day is
            // queried and html2 stays empty, which GetDayHistory checks before parsing it.
            if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) &&
            DateTime.Now < Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 12:02:00"))
            {
                return new List<string>() { html1, html2 };
            }
            postStr = string.Format("{{gno:27,type:\"date\",singleDate:\"{0}\",fromDate:\"00:00\",toDate:\"23:59\",roundno:\"\"}}", date.ToString("yyyy-MM-dd"));
            html2 = http.SeedPost(gameUrl, postStr);
            return new List<string>() { html1, html2 };
        }

        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            // Both network calls run before the try block, so a failure inside GetPostUrl is not
            // caught here.
            List<string> list = GetPostUrl(Game, date);
            string html1 = list.First();
            string html2 = list.Last();
            try
            {
                GetCurrentHistory(html1, ref result, Game);
                if (html2.NotNullOrWhite())
                {
                    GetCurrentHistory(html2, ref result, Game);
                }
                // This check uses 12:00, while GetPostUrl uses 12:02; between those two times the
                // extra round below is fetched even though html2 is empty.
                if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) &&
                DateTime.Now < Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 12:00:00"))
                {
                    //续返回数据
                }
                else
                {
                    //添加昨日 570 期数据

                    string gameUrl1 = string.Format("http://{0}/winning_numbers.aspx/Chawinning", _Host);
                    // The round number is the previous day's yyyyMMdd followed by 570, requested
                    // with the draw query type rather than the date type.
                    string postStr1 = string.Format("{{gno:27,type:\"draw\",singleDate:\"\",fromDate:\"\",toDate:\"\",roundno:\"{0}\"}}", date.AddDays(-1).ToString("yyyyMMdd") + "570");
                    string html3 = http.SeedPost(gameUrl1, postStr1);
                    JavaScriptSerializer j2 = new JavaScriptSerializer();
                    dynamic d1 = j2.Deserialize<object>(html3);
                    string msg = d1["d"].ToString();
                    string html4 = Regex.Unescape(msg).Trim();
                    var node1 = LotteryTools.GetNode(html4);
                    var nodeCollection1 = node1.SelectNodes("div[@class='currentNumbers']/div");
                    // Only the first draw block of this reply is used.
                    string GameIndex1 = nodeCollection1[0].SelectNodes("h2")[0].InnerHtml.GetRight_K("DRAW:").Trim();
                    string Time1 = nodeCollection1[0].SelectNodes("p")[1].InnerHtml.Trim();
                    List<int> OpenNums1 = new List<int>();
                    var nodeCollection2 = nodeCollection1[0].SelectNodes("div[@class='gamePageBalls']/p/span");
                    for (int j = 0; j < nodeCollection2.Count; j++)
                    {
                        OpenNums1.Add(nodeCollection2[j].Attributes["title"].Value.TryParseInt());
                    }
                    HistoryInfo info = new HistoryInfo
                    {
                        GameType = Game,
                        GameIndex = GameIndex1,
                        OpenTime = Convert.ToDateTime(Time1).AddHours(12),
                        OpenNums = new List<int>(OpenNums1),
                    };
                    result.HistoryList.Add(info);
                }
                DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 09:00");
                DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 04:02");
                // Keeps draws strictly after 09:00 on date and strictly before 04:02 on the next
                // day, so a draw at 04:01 is kept and one at 04:02 is dropped; the results are not
                // de-duplicated.
                result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                result.HistoryList = result.HistoryList.OrderBy(a => a.OpenTime).ToList();
                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing node or a bad time string, marks the day as
                // failed, and any draws already appended stay in the list.
                result.Ok = false;
                return result;
            }
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();
            try
            {
                string gameUrl = string.Format("http://{0}/winning_numbers.aspx/Chawinning_One", Host);
                // Requests page 1 of the latest results; the first draw block on that page is
                // taken as the most recent draw.
                string html = http.SeedPost(gameUrl, "{gno:27,curpage:1}");
                JavaScriptSerializer js = new JavaScriptSerializer();
                dynamic d = js.Deserialize<object>(html);
                string html1 = d["d"].ToString();
                string html2 = Regex.Unescape(html1).Trim();
                var node = LotteryTools.GetNode(html2); 
                var nodeCollection1 = node.SelectNodes("div[@class='currentNumbers']/div");
                string GameIndex = nodeCollection1[0].SelectNodes("h2")[0].InnerHtml.GetRight_K("DRAW:").Trim();
                string Time = nodeCollection1[0].SelectNodes("p")[1].InnerHtml.Trim();
                List<int> OpenNums = new List<int>();
                var nodeCollection2 = nodeCollection1[0].SelectNodes("div[@class='gamePageBalls']/p/span");
                for(int j =0;j < nodeCollection2.Count; j++)
                {
                    OpenNums.Add(nodeCollection2[j].Attributes["title"].Value.TryParseInt());
                }
                result.LastOpen = new HistoryInfo()
                {
                    GameIndex = GameIndex,
                    GameType = Game,
                    OpenTime = Convert.ToDateTime(Time).AddHours(12),
                    OpenNums = OpenNums,
                };
                string NextIndex = "";
                // A round ending in 570 rolls over to 001, prefixed with today's local date and
                // not the last draw's date; any other index is parsed as a number and incremented,
                // so an index ending in 123 becomes one ending in 124.
                if (GameIndex.EndsWith("570"))
                {
                    NextIndex = DateTime.Now.ToString("yyyyMMdd") + "001";
                }
                else
                {
                    NextIndex = (GameIndex.TryParseLong()+ 1).ToString();
                }
                DateTime NextTime = DateTime.Now;
                // The round ending in 481 opens at 09:01:50 on the date of the last draw's shifted
                // time; every other round is expected two minutes after the last draw.
                if (NextIndex.EndsWith("481"))
                {
                    NextTime = Convert.ToDateTime(result.LastOpen.OpenTime.ToString("yyyy-MM-dd")+" 09:01:50");
                }
                else
                {
                    NextTime = result.LastOpen.OpenTime.AddMinutes(2);
                }
                result.Ok = true;
                result.GameIndex = NextIndex;
                result.GameType = Game;
                result.OpenTime = NextTime;
                result.SourceState = SiteName;
                result.Msg = "获取成功";
                return result;
            }
            catch (Exception ex)
            {
                // Any parse or network failure leaves LastOpen and the next-round fields unset and
                // reports the failure only through Ok and Msg.
                result.Msg = "获取开奖信息失败";
                result.Ok = false;
                return result;
            }
        }
    }
}
