/*
 * Collects draw results for its one supported game by scraping a per-day HTML page from Host and
 * reading the newest draw from a JSON endpoint. GetDayHistory asks GetListHtml for up to two
 * pages, the requested day and the following day. It passes each non-empty page to resolvelottery
 * with the date its rows belong to, so every row gets a full timestamp on the right calendar day.
 * GetNextInfo derives the next issue and draw time from the newest draw. Failures in either path
 * are caught and reported through an object with Ok unset.
 */
using Class_tools;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace win64.SourceSite.幸运飞艇极速开奖
{
    public class 开奖网 : LotteryData.IGetLottery
    {
        public string Host { get; set; } = "www.fsinja.com";
        public string SiteName { get { return "开奖网"; } }
        public string Guid { get { return "{6C8D2925-69C4-4A33-A8B2-F4C6EFBACDDC}"; } }
        public List<LotteryData.Enums.GameType> SupportGame
        {
            get
            {
                return new List<LotteryData.Enums.GameType> {
                   LotteryData.Enums.GameType.jssc,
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
        /// The mapped code is used in the page and API URLs and also in the id of the results table
        /// that resolvelottery looks for.
        /// </summary>
        private Dictionary<LotteryData.Enums.GameType, string> GameStr = new Dictionary<LotteryData.Enums.GameType, string>
        {
            { LotteryData.Enums.GameType.jssc, "speed10" }
        };
        public void resolvelottery(LotteryData.Enums.GameType Game, string html, DateTime date, ref LotteryData.Modes.History_Day result)
        {
            HtmlAgilityPack.HtmlNode doc = LotteryData.LotteryTools.GetNode(html);
            // Only rows with class tr inside the table whose id is table- followed by the game
            // code are read. If the page has no such rows, nothing is added.
            HtmlAgilityPack.HtmlNodeCollection nodes = doc.SelectNodes($"//table[@id='table-{GameStr[Game]}']/tr[@class='tr']");
            if (nodes == null)
            {
                return;
            }

            for (int i = 0; i < nodes.Count; i++)
            {
                HtmlAgilityPack.HtmlNodeCollection tdnodes = nodes[i].SelectNodes("td");
                string GameIndex = tdnodes[0].SelectNodes("span")[0].InnerHtml;
                // A row carries only a time of day, so the date argument supplies the calendar
                // day, which is why the next day's page is parsed with the date plus one. The time
                // is the first cell's text as split by GetRight_K at the &nbsp; marker, then
                // trimmed.
                DateTime OpenTime = Convert.ToDateTime(date.ToString("yyyy-MM-dd") + " " + tdnodes[0].InnerText.GetRight_K("&nbsp;", true).Trim());
                // The numbers are the spans of the first div in the second cell. A non-numeric
                // span makes Convert.ToInt32 throw, which ends the whole parse in GetDayHistory's
                // catch.
                HtmlAgilityPack.HtmlNodeCollection numsnodes = tdnodes[1].SelectNodes("div")[0].SelectNodes("span");
                var openNums = new List<int>();
                for (int j = 0; j < numsnodes.Count; j++)
                {
                    int num = Convert.ToInt32(numsnodes[j].InnerHtml);
                    openNums.Add(num);
                }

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
            // In most cases the following day's page is downloaded as well. For example, a request
            // for yesterday made at 03:00 fetches yesterday's and today's pages. A request for
            // today fetches only today's page from 07:00 on, and nothing before that.
            string html = "";
            string nextHtml = "";
            //当前正确时间的情况
            if (date.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd") && DateTime.Now.Hour >= 7)
            {
                string url0 = $"http://{Host}/draw-{GameStr[Game]}-{date.ToString("yyyyMMdd")}.html";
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
                string url1 = $"http://{Host}/draw-{GameStr[Game]}-{date.ToString("yyyyMMdd")}.html";
                html = http.SeedGet(url1);
                string url2 = $"http://{Host}/draw-{GameStr[Game]}-{date.AddDays(1).ToString("yyyyMMdd")}.html";
                nextHtml = http.SeedGet(url2);
                return new List<string> { html, nextHtml };
            }

            //其它正常情况
            string url = $"http://{Host}/draw-{GameStr[Game]}-{date.ToString("yyyyMMdd")}.html";
            html = http.SeedGet(url);
            // For any other past or future day, the next day's page is fetched too. If it comes
            // back blank, GetDayHistory skips it.
            string url3 = $"http://{Host}/draw-{GameStr[Game]}-{date.AddDays(1).ToString("yyyyMMdd")}.html";
            nextHtml = http.SeedGet(url3);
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
                    resolvelottery(Game, html[1], date.AddDays(1), ref result);
                }
                // Ok requires at least one parsed record, so an empty page or one without the
                // table counts as a failure.
                result.Ok = result.HistoryList.Count > 0;
                return result;
            }
            catch (Exception)
            {
                // The day is returned with any records appended before the exception and with Ok
                // unset.
                return result;
            }
        }
        public LotteryData.Modes.NextInfo GetNextInfo(LotteryData.Enums.GameType Game)
        {
            try
            {
                string url = $"http://{Host}/api/newest?code={GameStr[Game]}";
                string html = http.SeedGet(url);
                JavaScriptSerializer jss = new JavaScriptSerializer();
                var dic = jss.Deserialize<dynamic>(html) as Dictionary<string, object>;
                // The response must hold data.newest with issue, time and a comma-separated code
                // string. A missing key throws, and the catch returns an empty NextInfo.
                var Data = dic["data"] as Dictionary<string, object>;
                var recordNow = Data["newest"] as Dictionary<string, object>;
                string issue = recordNow["issue"].ToString();
                DateTime time = Convert.ToDateTime(recordNow["time"]);
                string[] openNumArr = recordNow["code"].ToString().Split(',');
                var openNums = new List<int>();
                for (int j = 0; j < openNumArr.Length; j++)
                {
                    int num = Convert.ToInt32(openNumArr[j]);
                    openNums.Add(num);
                }

                //不采集晚上凌晨5.55到6点的接口
                if (time > Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 05:55:00") && time < Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 06:00:00"))
                {
                    // A latest draw timed strictly between 05:55:00 and 06:00:00 of the current
                    // date yields an empty result instead of a prediction.
                    return new LotteryData.Modes.NextInfo { };
                }
                // The next issue is the current one parsed as a number plus one, and it opens 75
                // seconds after the latest draw. For example, a draw at 12:00:00 gives 12:01:15.
                var result = new LotteryData.Modes.NextInfo
                {
                    Ok = true,
                    GameIndex = (issue.TryParseLong() + 1).ToString(),
                    GameType = Game,
                    OpenTime = time.AddSeconds(75),
                    SourceState = SiteName,
                    Msg = "获取成功",
                };
                result.LastOpen = new LotteryData.Modes.HistoryInfo
                {
                    GameIndex = issue,
                    GameType = Game,
                    OpenTime = time,
                    OpenNums = openNums
                };
                return result;
            }
            catch (Exception)
            {
                return new LotteryData.Modes.NextInfo { };
            }
        }
        /// <summary>
        /// One HttpHelper serves every request this instance makes.
        /// </summary>
        HttpHelper http = new HttpHelper();
    }
}
