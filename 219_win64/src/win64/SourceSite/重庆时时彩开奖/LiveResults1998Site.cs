/*
 * Reads draw results for the ncClass game from JSON endpoints on the configured host over plain
 * http. GetNextInfo loads the current-issue object, which carries both the last drawn issue and
 * the upcoming one. It converts that object's millisecond timestamps with GetTime. GetDayHistory
 * fetches one or two daily JSON lists through GetPostUrl and appends their entries via
 * GetCurrentHistory. It then filters them to a 06:03–05:00 window. Unlike the HTML sources, issue
 * numbers and the next open time come straight from the site, not from computation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using LotteryData;
using LotteryData.Enums;
using static LotteryData.LotteryTools;
using LotteryData.Modes;
using Class_tools;

namespace win64.SourceSite.重庆时时彩开奖
{
    public class LiveResults1998Site : IGetLottery
    {
        private string _Host = "www.68499.com";

        public string Host { get => _Host; set => _Host = value; }

        public string SiteName { get => "1998开奖直播网"; }

        public string Guid { get => "{20CA58F2-E220-463F-92FB-1C8DC02D7AEE}"; }

        public List<GameType> SupportGame { get => new List<GameType>() { GameType.ncClass }; }

        public List<SiteMode> SupportMode { get => new List<SiteMode>() { SiteMode.GetNextOpen }; }

        /// <summary>
        /// Shared by GetHtml and by the SeedGet calls in GetPostUrl.
        /// </summary>
        private HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };

        /// <summary>
        /// Sends a GET that asks for JSON and carries an X-Requested-With header. No certificate
        /// policy is applied, since the URLs here are http.
        /// </summary>
        public string GetHtml(string url)
        {
            HttpItem item = new HttpItem();
            item.URL = url;
            item.Method = "GET";
            item.Accept = "application/json, text/javascript, */*; q=0.01";
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.400";
            item.Header.Add("X-Requested-With", "XMLHttpRequest");
            item.Header.Add("Accept-Language", "zh-CN,zh;q=0.9");
            string html = http.SeedHttpItem(item).Html;
            return html;
        }

        /// <summary>
        /// Treats the string as milliseconds since 1970-01-01. Appending four zeros multiplies it
        /// by 10,000, turning it into 100-nanosecond ticks. For example, 1000 becomes 10000000
        /// ticks, one second. The epoch is first converted to local time. A string that is not all
        /// digits makes long.Parse throw.
        /// </summary>
        public DateTime GetTime(string timeStamp)
        {
            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dt.Add(toNow);
        }

        /// <summary>
        /// Returns the requested date's list, then the next day's list, or an empty string for the
        /// next day when the date is today. Both use SeedGet, not GetHtml, so they are sent without
        /// GetHtml's headers.
        /// </summary>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string html0 = "";
            string html1 = "";
            string url = string.Format("http://{0}/data/cqxync/lotteryList/{1}.json", _Host, date.ToString("yyyy-MM-dd"));
            html0 = http.SeedGet(url);
            if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
            {
                url = string.Format("http://{0}/data/cqxync/lotteryList/{1}.json", _Host, date.AddDays(1).ToString("yyyy-MM-dd"));
                html1 = http.SeedGet(url);
            }
            return new List<string>() { html0, html1 };
        }

        /// <summary>
        /// Expects a top-level JSON array of objects with openDateTime, issue and openNum fields,
        /// and appends one HistoryInfo per object to the existing HistoryList. If the payload is
        /// not an array, dic is null and the loop throws.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game)
        {
            JavaScriptSerializer jss = new JavaScriptSerializer();
            var dic = jss.Deserialize<Object>(html) as object[];
            for (var i = 0; i < dic.Length; i++)
            {
                Dictionary<String, Object> dict = dic[i] as Dictionary<String, Object>;
                //"openDateTime"：时间
                string openDateTime = dict["openDateTime"].ToString();
                // Here openDateTime is a date string parsed directly. In the current-issue JSON
                // the same key is a millisecond timestamp handled by GetTime.
                DateTime openedTime = Convert.ToDateTime(openDateTime);
                //期号
                string issue = dict["issue"].ToString();
                //开奖号码
                var openNum = dict["openNum"] as object[];
                List<int> openedCode = new List<int>();
                for (var j = 0; j < openNum.Length; j++)
                {
                    // Each element of openNum becomes one number, kept in the JSON's order.
                    int _iNum = Tu_string.TryParseInt(openNum[j]);
                    openedCode.Add(_iNum);
                }
                // The issue is stored exactly as the site sends it, without being rebuilt from the
                // date.
                result.HistoryList.Add(new HistoryInfo { GameType = Game, GameIndex = issue, OpenTime = openedTime, OpenNums = openedCode });

            }
        }

        /// <summary>
        /// No date restriction here: any date is requested. The result is filtered to the window
        /// from 06:03 on the date to 05:00 the next day, both bounds exclusive.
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
                List<string> htmlList = GetPostUrl(Game, date);
                string html = htmlList.First();
                string html1 = htmlList.Last();
                GetCurrentHistory(html, ref result, Game);
                // The next day's list is parsed only when it was fetched, that is, for dates other
                // than today.
                if (Tu_string.NotNullOrWhite(html1))
                {
                    GetCurrentHistory(html1, ref result, Game);
                }

                DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:03");
                DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:00");
                result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();

                // Ok is turned false when no entry falls inside the window.
                if (result.HistoryList == null || !(result.HistoryList.Count > 0))
                {
                    result.Ok = false;
                    return result;
                }

            }
            catch (Exception)
            {
                // A failed download or malformed JSON on either list marks the whole day Ok false.
                result.Ok = false;
                return result;
            }
            return result;
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();
            try
            {
                string url = string.Format("http://{0}/data/Current/cqxync/CurIssue.json", _Host);
                string html = GetHtml(url);

                JavaScriptSerializer jss = new JavaScriptSerializer();
                // A JSON value that is not an object leaves dict null, and the first lookup throws
                // into the catch below.
                Dictionary<String, Object> dict = jss.Deserialize<Object>(html) as Dictionary<String, Object>;
                //期号
                var preIssue = dict["preIssue"].ToString();
                var issue = dict["issue"].ToString();

                //"currentOpenDateTime"：时间
                string openDateTime = dict["currentOpenDateTime"].ToString();
                // currentOpenDateTime is the last draw's open time, and openDateTime is the next
                // draw's expected time, both converted from milliseconds.
                DateTime dtS = GetTime(openDateTime);
                openDateTime = dict["openDateTime"].ToString();
                DateTime dtN = GetTime(openDateTime);
                //开奖号码
                var openNum = dict["openNum"] as object[];
                List<int> openedCode = new List<int>();
                for (var i = 0; i < openNum.Length; i++)
                {
                    int _iNum = Tu_string.TryParseInt(openNum[i]);
                    openedCode.Add(_iNum);
                }

                result.LastOpen = new HistoryInfo { GameIndex = preIssue, GameType = Game, OpenTime = dtS, OpenNums = openedCode };
                result.Ok = true;
                result.GameIndex = issue;
                result.GameType = Game;
                result.OpenTime = dtN;
                result.SourceState = this.SiteName;
                result.Msg = "获取成功";

                return result;
            }
            catch (Exception ex)
            {
                // Any missing key, non-numeric timestamp or request failure ends as Ok false with
                // the failure message.
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }

    }
}
