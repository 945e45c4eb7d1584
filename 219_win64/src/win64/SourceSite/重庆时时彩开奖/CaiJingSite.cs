/*
 * Scrapes the latest Chongqing draw from an HTML results table on the configured host and works
 * out the issue after it. GetNextInfo fetches the page through GetHtml and reads the issue, open
 * time and numbers from one table row. It then passes that issue and time to GetNextResult to get
 * the next issue and its expected time. GetDayHistory makes no request, which matches SupportMode
 * listing only GetNextOpen.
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
    public class CaiJingSite : IGetLottery
    {
        private string _Host = "shishicai.cjcp.com.cn";
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName { get => "彩经网"; }
        public string Guid { get => "{DA293F6A-4257-4701-8322-CBEA7931BB1B}"; }

        public List<GameType> SupportGame { get => new List<GameType>() { GameType.sscClass }; }
        public List<SiteMode> SupportMode { get => new List<SiteMode>() { SiteMode.GetNextOpen }; }

        private HttpHelper http = new HttpHelper() { Allowautoredirect = true,OutTime=8000};

        /// <summary>
        /// Sends a GET with browser-like User-Agent, Accept and Accept-Language headers. It applies
        /// LotteryTools.SetCertificatePolicy before each request and returns only the response body
        /// text.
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
        /// Makes no request and returns a freshly constructed History_Day, so callers get only that
        /// type's defaults.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            
            return result;
        }

        /// <summary>
        /// Takes the last issue (an eight-digit date plus a three-digit sequence) and its open
        /// time, and returns the next issue and expected time through the ref parameters.
        /// </summary>
        public void GetNextResult(string index, DateTime time, ref string nextIndex, ref DateTime nextTime)
        {
            // Issue 059 closes the day, so the next issue is 001, dated from the open time plus
            // one day and due 40 minutes later. For example, 20190101059 at 23:50 gives
            // 20190102001 at 00:30.
            if (index.EndsWith("059"))
            {
                nextIndex = time.AddDays(1).ToString("yyyyMMdd") + "001";
                nextTime = time.AddMinutes(40);
                return;
            }

            // Keeps the date part and increments the sequence, padding it back to three digits, so
            // 20190101023 becomes 20190101024. An index shorter than 11 characters makes Substring
            // throw.
            string date = index.Substring(0, 8);
            string issue = index.Substring(8, 3);
            nextIndex = date + (Tu_string.TryParseInt(issue) + 1).ToString().PadLeft(3, '0');
            // After issue 009 the next time is fixed at 07:30 on the open time's date. Every other
            // issue gets the open time plus 20 minutes.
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
                string url = string.Format("https://{0}/chongqing/kaijiang/", _Host);
                string html = GetHtml(url);
                // Reads row index 1, skipping the table's first tr. The cells are issue, open time
                // and numbers, in that order.
                HtmlNodeCollection nodes = LotteryTools.GetNode(html).SelectNodes("//table[@class='kjjg_table']/tr");
                HtmlNodeCollection nodes2 = nodes[1].SelectNodes("td");
                var siteTime = nodes2[1].InnerHtml.Trim();
                DateTime last = Convert.ToDateTime(siteTime);
                var issue = nodes2[0].InnerHtml.Trim();
                // If the cell lacks 期, the result is returned as constructed, without Ok or Msg
                // being set here.
                if (!issue.Contains("期"))
                {
                    return result;
                }
                issue = Tu_string.GetLeft_k(issue, "期").Trim();

                HtmlNodeCollection nodeCodes = nodes2[2].SelectNodes("div/div");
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
                // Any missing node, out-of-range index or date parse failure above lands here, so
                // callers get Ok false instead of an exception.
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }

    }
}
