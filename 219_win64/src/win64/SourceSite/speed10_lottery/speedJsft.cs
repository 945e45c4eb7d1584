/*
 * Scrapes a single game, jsft, from HTML result pages using HtmlAgilityPack XPath queries.
 * GetNextInfo reads the latest period, time and numbers from the page in _Host and predicts the
 * next draw 75 seconds later. GetDayHistory derives a second page URL from _Host with a
 * Unix-seconds time parameter, fetches the selected day and, unless that day is today, the
 * following day, and passes each page to GetCurrentHistory to append rows. The XPath class strings
 * must match the site's markup exactly: HtmlAgilityPack's SelectNodes returns null when nothing
 * matches, and the exceptions that follow are caught as Ok = false.
 */
using Class_tools;
using HtmlAgilityPack;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace win64.SourceSite.speed10_lottery
{
    public class speedJsft : LotteryData.IGetLottery
    {
        /// <summary>
        /// A full page URL, not a host name. GetDayHistory builds its history URL by replacing the
        /// -result.php suffix, so a new value must keep that suffix.
        /// </summary>
        private string _Host = "https://speedylottos.com/sbspeedy10-result.php";

        private HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };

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
            get { return "官网"; }
        }

        public string Guid
        {
            get { return "{01095D23-43D6-4B51-937D-EFBC8D28999A}"; }
        }
        public List<GameType> SupportGame
        {
            get { return new List<GameType>() { GameType.jsft }; }
        }

        public List<SiteMode> SupportMode
        {
            get { return new List<SiteMode>() { SiteMode.GetNextOpen, SiteMode.GetHistory}; }
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();

            // The page is fetched before the try block, so the catch below covers only the parsing
            // steps.
            string html = http.SeedGet(_Host);

            try
            {
                // 将源码转换成htmlnode
                HtmlNodeCollection root = LotteryTools.GetNode(html).SelectNodes("//span[@class='txtbold']");

                var root2 = root.First();

                string lt = root2.InnerHtml;
                string lastindex = Tu_string.GetLeft_k(lt, ",").Trim();
                DateTime lasttime = Convert.ToDateTime(Tu_string.GetRight_K(lt, ",", false).Trim());

                List<int> nums = new List<int>();
                // Every resultnum2 div in the page becomes one number, in document order.
                HtmlNodeCollection nodeList = LotteryTools.GetNode(html).SelectNodes("//div[@class='resultnum2']");

                for (int i = 0; i < nodeList.Count; i++)
                {
                    string t = nodeList[i].InnerHtml;
                    nums.Add(Tu_string.TryParseInt(t, false));
                }
                result.LastOpen = new HistoryInfo();
                result.LastOpen.GameIndex = lastindex;
                result.LastOpen.GameType = Game;
                result.LastOpen.OpenTime = lasttime;
                result.LastOpen.OpenNums = nums;
                result.GameIndex = (Tu_string.TryParseLong(lastindex, false) + 1).ToString();
                result.GameType = Game;
                // The next draw is the last draw plus 75 seconds, and the next period is the last
                // plus one.
                result.OpenTime = lasttime.AddSeconds(75);
                result.Ok = true;
                result.Msg = "OK";
                result.SourceState = SiteName;
                // If the predicted time is more than 38 seconds in the past, the page counts as
                // stale. With a last draw at 10:00:00 the next is 10:01:15, so from 10:01:53 on Ok
                // becomes false, while the other fields stay filled.
                if (result.OpenTime.AddSeconds(38) < DateTime.Now)
                {
                    result.Ok = false;
                }
                return result;
            }
            catch
            {
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }

        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            try
            {
                // The time parameter is the end of the selected day, 23:59:59 local, converted to
                // UTC and then to Unix seconds. The conversion subtracts the tick count of
                // 1970-01-01 and divides by 10,000,000 ticks per second.
                string enTimeData = date.ToString("yyyy-MM-dd") + " 23:59:59";
                DateTime dt = Convert.ToDateTime(enTimeData);
                dt = dt.ToUniversalTime();
                long time = Convert.ToInt64((dt.Ticks - 621355968000000000) / 10000000);
                /*判断查询的日期是否为今天  如果是系统时间取消息时除外*/
                if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    // For today, the current moment replaces 23:59:59, so the request never asks
                    // for a time later than now.
                    dt = DateTime.Now;
                    dt = dt.ToUniversalTime();
                    time = Convert.ToInt64((dt.Ticks - 621355968000000000) / 10000000);
                }

                // 获取selected日期的开奖记录.
                string html1 = http.SeedGet(_Host.Replace("-result.php", "-moreresult.php?time=") + time);
                string html2 = "";
                // 顺便把第二天的记录查出来. 如果selected
                // 的日期 ==
                // 今天日期,那么沿用前面已经查询了的今天数据
                // 不用再查
                // selected今天的数据了并过滤下一天凌晨5点30分之前的数据
                if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    // The second request uses the end of the following day, or the current moment
                    // when that following day is today.
                    enTimeData = date.AddDays(1).ToString("yyyy-MM-dd") + " 23:59:59";
                    dt = Convert.ToDateTime(enTimeData);
                    dt = dt.ToUniversalTime();
                    time = Convert.ToInt64((dt.Ticks - 621355968000000000) / 10000000);

                    if (date.AddDays(1).ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                    {
                        dt = DateTime.Now;
                        dt = dt.ToUniversalTime();
                        time = Convert.ToInt64((dt.Ticks - 621355968000000000) / 10000000);
                    }
                    html2 = http.SeedGet(_Host.Replace("-result.php", "-moreresult.php?time=") + time);
                }
                // HistoryList and Ok are set only after both downloads, so if an exception occurs
                // during a download, the returned result has no HistoryList assigned.
                result.HistoryList = new List<LotteryData.Modes.HistoryInfo>();
                result.DayTime = date;
                result.Ok = true;
                result.SourceSite = SiteName;
                // Rows from the selected day's page are appended first and rows from the second
                // page after them, with no time filter.
                GetCurrentHistory(LotteryTools.GetNode(html1), html1, Game, ref result);
                if (Tu_string.NotNullOrWhite(html2))
                {
                    GetCurrentHistory(LotteryTools.GetNode(html2), html2, Game, ref result);
                }
                if (result.HistoryList == null || !(result.HistoryList.Count > 0))
                {
                    result.Ok = false;
                    return result;
                }
            }
            catch (Exception ee)
            {
                result.Ok = false;
                result.Msg = "在序列化彩票138的当天开奖数据时失败！";
                return result;
            }
            return result;
        }

        /// <summary>
        /// Each row div must carry exactly the class string shown, doubled spaces included, because
        /// XPath compares the whole attribute. Within a row, the col-xs-5 div gives the period, the
        /// hidden-xs div the open time, and each resultnum3 div one number.
        /// </summary>
        public void GetCurrentHistory(HtmlNode root, string html, GameType Game, ref History_Day result)
        {
            // The query starts with //, so it searches the whole document whichever node is
            // passed. If no rows match, the result is null and the foreach throws, which
            // GetDayHistory reports as Ok = false.
            HtmlNodeCollection dataCollection = root.SelectNodes("//div[@class='row bordergray2 pb10 pt10']");

            foreach (var node in dataCollection)
            {
                string index = node.SelectNodes("div[@class='col-xs-5  col-md-3 mt5']").First().InnerHtml;

                // Each row carries its own full date and time, so no date needs to be attached
                // here.
                DateTime date = Convert.ToDateTime(node.SelectNodes("div[@class='hidden-xs  col-md-3 mt5 pr0']").First().InnerHtml);
                HtmlNodeCollection opennumcol = node.SelectNodes("div[@class='col-xs-7  col-md-6']/div[@class='resultnum3']");
                List<int> opennums = new List<int>();
                foreach (var opennum in opennumcol)
                {
                    int temp = Tu_string.TryParseInt(opennum.InnerHtml, false);
                    opennums.Add(temp);
                }
                result.HistoryList.Add(new LotteryData.Modes.HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = LotteryTools.FormatGameIndex(Game, index),
                    OpenTime = date,
                    OpenNums = new List<int>(opennums)
                });
            }
        }
    }
}
