/*
 * Scrapes the latest Chongqing draw from an HTML table on the configured host and predicts the
 * following issue. GetNextInfo fetches the page with GetHtml and reads issue, open time and
 * numbers from the table's first body row. It then calls GetNextResult to turn that issue and time
 * into the next issue and expected time. GetDayHistory makes no request, consistent with
 * SupportMode listing only GetNextOpen.
 */
using HtmlAgilityPack;
using LotteryData;
using LotteryData.Enums;
using static LotteryData.LotteryTools;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;

namespace win64.SourceSite.重庆时时彩开奖
{
    public class ThreeDHomeSite : IGetLottery
    {
        private string _Host = "www.ssqzj.com";
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName { get => "3D之家"; }
        public string Guid { get => "{6C0F4634-2EE2-4F96-BA86-DD06C33429B4}"; }

        public List<GameType> SupportGame { get => new List<GameType>() { GameType.sscClass }; }

        public List<SiteMode> SupportMode { get => new List<SiteMode>() { SiteMode.GetNextOpen }; }

        /// <summary>
        /// One HttpHelper is reused for every request made by this instance.
        /// </summary>
        private HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000};

        /// <summary>
        /// Sends a GET with browser-like headers plus Upgrade-Insecure-Requests, applies
        /// LotteryTools.SetCertificatePolicy before sending, and returns the body text.
        /// </summary>
        public string GetHtml(string url)
        {
            HttpItem item = new HttpItem();
            item.URL = url;
            item.Method = "GET";
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.40";
            item.Header.Add("Accept-Language", "zh-CN,zh;q=0.9");
            item.Header.Add("Upgrade-Insecure-Requests", "1");
            item.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,image/webp,image/apng,*/*;q=0.8";
            LotteryTools.SetCertificatePolicy();

            string html = http.SeedHttpItem(item).Html;
            return html;
        }

        /// <summary>
        /// Returns a new, unfilled History_Day without any request.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            return result;
        }
        /// <summary>
        /// Moves from the last issue (yyyyMMdd plus three digits) to the next one and its time,
        /// returning them through the ref parameters.
        /// </summary>
        public void GetNextResult(string index, DateTime time, ref string nextIndex, ref DateTime nextTime)
        {
            // After 059 the sequence restarts at 001 on the open time's next calendar day, 40
            // minutes later. For example, 20190101059 at 23:50 gives 20190102001 at 00:30.
            if (index.EndsWith("059"))
            {
                nextIndex = time.AddDays(1).ToString("yyyyMMdd") + "001";
                nextTime = time.AddMinutes(40);
                return;
            }

            // Any other issue keeps its date and adds one, padded to three digits, so 20190101009
            // becomes 20190101010. The index needs at least 11 characters.
            string date = index.Substring(0, 8);
            string issue = index.Substring(8, 3);
            nextIndex = date + (Tu_string.TryParseInt(issue) + 1).ToString().PadLeft(3, '0');
            // Following issue 009 the next time is 07:30 on the open time's date. Otherwise it is
            // 20 minutes after the last open.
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
                string url = string.Format("https://{0}/ssc/cqssc/", _Host);
                string html = GetHtml(url);
                HtmlNodeCollection nodes = LotteryTools.GetNode(html).SelectNodes("//div[@class='ssc_tab1']/table/tbody/tr");
                // Row 0 of the ssc_tab1 table body is the newest draw, with cells for issue, open
                // time and numbers.
                HtmlNodeCollection nodes2 = nodes[0].SelectNodes("td");
                var siteTime = nodes2[1].InnerHtml.Trim();
                DateTime last = Convert.ToDateTime(siteTime);
                var issue = nodes2[0].InnerHtml.Trim();
                // Unlike an issue cell without 期 that is used as it stands, a cell containing it
                // is cut to the text before it. Either way the result must be a
                // yyyyMMdd-plus-three-digit issue for GetNextResult.
                if (issue.Contains("期"))
                {
                    issue = Tu_string.GetLeft_k(issue, "期").Trim();
                }

                // Each span inside the third cell's div is one drawn number, in page order.
                HtmlNodeCollection nodeCodes = nodes2[2].SelectNodes("div/span");
                List<int> codes = new List<int>();
                for (int i = 0; i < nodeCodes.Count; i++)
                {
                    int _iNum = Tu_string.TryParseInt(nodeCodes[i].InnerHtml.Trim());
                    codes.Add(_iNum);
                }

                string nextIndex = "";
                DateTime nextTime = DateTime.Now;
                GetNextResult(issue, last, ref nextIndex, ref nextTime);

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
                // Parsing or request failures of any kind are reported as Ok false with the
                // failure message.
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }

    }
}
