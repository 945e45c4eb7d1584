/*
 * Reads Chongqing draw results from the kjh.55128.cn HTML pages, both for the latest draw and for
 * a whole draw day. GetDayHistory calls GetPostUrl to fetch the page for the requested date and,
 * for past dates, the following date as well. It then runs GetCurrentHistory on each page, which
 * appends rows to the shared History_Day. Finally it keeps only draws inside the day's window.
 * GetNextInfo parses the newest row and derives the following issue with GetNextResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Class_tools;
using LotteryData;
using LotteryData.Modes;
using LotteryData.Enums;
using static LotteryData.LotteryTools;
using HtmlAgilityPack;

namespace win64.SourceSite.重庆时时彩开奖
{
    public class KaiJiangHelperSite : IGetLottery
    {
        private string _Host = "kjh.55128.cn";
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName { get => "开奖助手"; }
        public string Guid { get => "{D6FEAED1-C09F-4A5D-AFD5-0D3055F9BE46}"; }
        public List<GameType> SupportGame { get => new List<GameType>() { GameType.sscClass }; }
        public List<SiteMode> SupportMode { get => new List<SiteMode>() { SiteMode.GetNextOpen, SiteMode.GetHistory }; }

        /// <summary>
        /// One HttpHelper instance is shared by every GetHtml call on this object.
        /// </summary>
        private HttpHelper http = new HttpHelper() { Allowautoredirect = true,OutTime=8000};

        /// <summary>
        /// Sends a GET with browser-like headers, applies LotteryTools.SetCertificatePolicy first,
        /// and returns the response body text.
        /// </summary>
        public string GetHtml(string url)
        {
            HttpItem item = new HttpItem();
            item.URL = url;
            item.Method = "GET";
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.400";
            item.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,image/webp,image/apng,*/*;q=0.8";
            item.Header.Add("Accept-Language", "zh-CN,zh;q=0.9");
            LotteryTools.SetCertificatePolicy();

            string html = http.SeedHttpItem(item).Html;
            return html;
        }

        /// <summary>
        /// Always returns two strings: the page for the given date, then the page for the day
        /// after. The second is an empty string when the date is today, so the caller can tell
        /// whether it was fetched. The next day is needed because a draw day's window runs past
        /// midnight.
        /// </summary>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string html0 = "";
            string html1 = "";
            string url = string.Format("https://{0}/chongqingssc-history-{1}.htm", _Host, date.ToString("yyyy-MM-dd"));
            html0 = GetHtml(url);
            if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
            {
                url = string.Format("https://{0}/chongqingssc-history-{1}.htm", _Host, date.AddDays(1).ToString("yyyy-MM-dd"));
                html1 = GetHtml(url);
            }

            return new List<string>() { html0, html1 };
        }

        /// <summary>
        /// Appends one HistoryInfo per table body row to result.HistoryList, so the list must
        /// already be created. A page with no matching rows makes SelectNodes return nothing, and
        /// the Count access then throws.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game)
        {
            HtmlNodeCollection nodes = LotteryTools.GetNode(html).SelectNodes("//table/tbody/tr");
            for (int i = 0; i < nodes.Count; i++)
            {
                HtmlNodeCollection nodeInfo = nodes[i].SelectNodes("td");
                DateTime last = Convert.ToDateTime(nodeInfo[0].InnerHtml.Trim());
                var issue = nodeInfo[1].InnerHtml.Trim();
                // Rebuilds the issue as the open time's yyyyMMdd plus the last three characters of
                // the issue cell. For example, a row opened 2019-01-01 10:50 with cell text ending
                // in 024 gives 20190101024. A draw opened after midnight is therefore dated with
                // the new calendar day.
                issue = last.ToString("yyyyMMdd") + issue.Substring(issue.Length - 3, 3);
                List<int> codes = new List<int>();

                // Each span in the third cell holds one drawn number, kept in page order.
                HtmlNodeCollection nodeCodes = nodeInfo[2].SelectNodes("span");
                for (int j = 0; j < nodeCodes.Count; j++)
                {
                    int _iNum = Tu_string.TryParseInt(nodeCodes[j].InnerHtml.Trim());
                    codes.Add(_iNum);
                }

                result.HistoryList.Add(new HistoryInfo { GameType = Game, GameIndex = issue, OpenTime = last, OpenNums = codes });
            }
        }

        /// <summary>
        /// Builds one draw day's history by merging the date's page with the next day's page, then
        /// filtering by time.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            // Only today, yesterday and the day before are served. Any other date returns a
            // History_Day with nothing set here, not even HistoryList.
            List<string> noGetResult = new List<string> { DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd") };
            if (!noGetResult.Contains(date.ToString("yyyy-MM-dd")))
            {
                return result;
            }
            // HistoryList is created before parsing because GetCurrentHistory only appends to it.
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = this.SiteName;
            try
            {
                List<string> htmlList = GetPostUrl(Game, date);
                string html = htmlList.First();
                string html1 = htmlList.Last();
                GetCurrentHistory(html, ref result, Game);
                // The second page is parsed only when it was fetched, that is, when the date is
                // not today.
                if (Tu_string.NotNullOrWhite(html1))
                {
                    GetCurrentHistory(html1, ref result, Game);
                }

                // The window runs strictly between 06:03 on the date and 05:00 the next day. For
                // example, a draw at 2019-01-02 00:30 counts toward 2019-01-01, while one at
                // exactly 06:03 is dropped.
                DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:03");
                DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:00");
                result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();

                // An empty list after filtering is reported as Ok false. Ok was set to true
                // earlier so that the success path needs no further change.
                if (result.HistoryList == null || !(result.HistoryList.Count > 0))
                {
                    result.Ok = false;
                    return result;
                }

            }
            catch (Exception)
            {
                // Any fetch or parse failure on either page discards the whole day as Ok false.
                // Rows already added stay in HistoryList.
                result.Ok = false;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Same rules as the other Chongqing sources. After 059 comes the next day's 001, 40
        /// minutes later. After 009 the next time is 07:30 on the same date. Otherwise the sequence
        /// increments, 20 minutes after the last open.
        /// </summary>
        public void GetNextResult(string index, DateTime time, ref string nextIndex, ref DateTime nextTime)
        {
            if (index.EndsWith("059"))
            {
                nextIndex = time.AddDays(1).ToString("yyyyMMdd") + "001";
                nextTime = time.AddMinutes(40);
                return;
            }

            string date = index.Substring(0, 8);
            string issue = index.Substring(8, 3);
            nextIndex = date + (Tu_string.TryParseInt(issue)+1).ToString().PadLeft(3, '0');
            if (index.EndsWith("009"))
            {
                nextTime = Convert.ToDateTime(time.ToString("yyyy-MM-dd") + " 07:30:00");
            }
            else
                nextTime = time.AddMinutes(20);
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();
            try
            {
                string url = string.Format("https://{0}/history_chongqingssc.aspx", _Host);
                string html = GetHtml(url);
                HtmlNodeCollection nodes = LotteryTools.GetNode(html).SelectNodes("//table/tbody/tr");
                // Row 0 of the table body is taken as the newest draw. The cells are open time,
                // issue and numbers, the reverse of the history table's first two fields.
                HtmlNodeCollection nodes2 = nodes[0].SelectNodes("td");
                DateTime last = Convert.ToDateTime(nodes2[0].InnerHtml.Trim());
                var issue = nodes2[1].InnerHtml.Trim();
                // Dates the issue by the open time, as in GetCurrentHistory, so GetNextResult
                // receives an 11-character index.
                issue = last.ToString("yyyyMMdd") + issue.Substring(issue.Length - 3, 3);
                List<int> codes = new List<int>();

                HtmlNodeCollection nodeCodes = nodes2[2].SelectNodes("span");
                for (int i = 0; i < nodeCodes.Count; i++)
                {
                    int _iNum = Tu_string.TryParseInt(nodeCodes[i].InnerHtml.Trim());
                    codes.Add(_iNum);
                }

                string nextIndex = "";
                DateTime nextTime = DateTime.Now;
                GetNextResult(issue,last,ref nextIndex,ref nextTime);

                result.LastOpen = new HistoryInfo { GameIndex = issue, GameType = Game, OpenTime = last, OpenNums = codes };
                result.Ok = true;
                result.GameIndex = nextIndex;
                result.GameType = Game;
                result.OpenTime = nextTime;
                result.SourceState = this.SiteName;
                result.Msg = "获取成功";

                return result;
            }
            catch (Exception ex)
            {
                // Covers missing nodes and bad dates alike, reporting Ok false with a failure
                // message.
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }
    }
}
