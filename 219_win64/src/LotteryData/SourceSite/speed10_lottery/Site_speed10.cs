/*
 * Reads a single-game results site for jssc, giving the latest draw with a predicted next one, and
 * the draws of a given day. GetNextInfo parses the main results page. GetDayHistory builds one or
 * two "moreresult" URLs keyed by a Unix timestamp and passes each fetched page to
 * GetCurrentHistory, which appends rows to the shared History_Day. Host holds a full page URL
 * rather than a bare host, because the history URL is derived from it by text replacement.
 */
using Class_tools;
using HtmlAgilityPack;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
namespace LotteryData.SourceSite.speed10_lottery
{

    public class Site_speed10 : IGetLottery
    {
        public string Host
        {
            get { return _Host; }
            set { _Host = value; }
        }
        public string SiteName
        {
            get { return "官网"; }
        }
        public string Guid
        {
            get { return "{0D1E0D5A-33BB-403F-A544-73FDE8E84185}"; }
        }
        public List<GameType> SupportGame
        {
            get { return new List<GameType>() { GameType.jssc }; }
        }
        public List<SiteMode> SupportMode
        {
            get { return new List<SiteMode>(){SiteMode.GetNextOpen,SiteMode.GetHistory};}
        }
        private HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };
        /// <summary>
        /// GetDayHistory swaps the "-result.php" ending of this URL for "-moreresult.php?time=". A
        /// value without that ending is left unchanged, and the time is simply appended to it.
        /// </summary>
        private string _Host = "https://speedylottos.com/speedy10-result.php";

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo item = new NextInfo();
            string input = http.SeedGet(_Host);
            try
            {
                //第一期的期号、时间
                HtmlNode node = LotteryTools.GetNode(input).SelectNodes("//span[@class='txtbold']").First();
                // The span text is expected as "period, date time": the part left of the comma
                // becomes the period, and the part right of it is parsed as the draw time.
                string m = node.InnerHtml;
                string index = Tu_string.GetLeft_k(m, ",").Trim();
                DateTime dt = Convert.ToDateTime(Tu_string.GetRight_K(m, ",", false).Trim());
                List<int> nums = new List<int>();
                HtmlNodeCollection nodes = LotteryTools.GetNode(input).SelectNodes("//div[@class='resultnum2']");
                for (int i = 0; i < nodes.Count; i++)
                {
                    string num = nodes[i].InnerHtml;
                    nums.Add(Tu_string.TryParseInt(num, false));
                }
                item.LastOpen = new HistoryInfo();
                item.LastOpen.GameIndex = index;
                item.LastOpen.GameType = Game;
                item.LastOpen.OpenTime = dt;
                item.LastOpen.OpenNums = nums;

                // The next draw is computed rather than read: period + 1 and the last open time +
                // 75 seconds. Period 1000 opened at 12:00:00 gives period 1001 at 12:01:15.
                item.GameIndex = (Tu_string.TryParseLong(index, false) + 1).ToString();
                item.GameType = Game;
                item.OpenTime = dt.AddSeconds(75);
                item.Ok = true;
                item.Msg = "OK";
                item.SourceState = SiteName;
                if (item.OpenTime.AddSeconds(38) < DateTime.Now)
                {
                    item.Ok = false;
                }
                item.Ok = LotteryTools.JSJudge(Game, item);
                return item;

            }
            catch {

                item.Ok = false;
                item.Msg = "获取开奖信息失败";
                return item;
            }
        }

        /// <summary>
        /// 获取某天对应的所有开奖记录
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day returnData = new History_Day();
            try
            {

                string time_System_1 = date.ToString("yyyy-MM-dd") + " 23:59:59";
                string time_System_2 = date.AddDays(1).ToString("yyyy-MM-dd") + " 23:59:59";

                // Subtracting the Unix-epoch tick count and dividing by 10,000,000 gives Unix
                // seconds for 23:59:59 local time on date. When date is today, the current instant
                // replaces that end-of-day time.
                long t = Convert.ToInt64((Convert.ToDateTime(time_System_1).ToUniversalTime().Ticks - 621355968000000000) / 10000000);
                if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    t = Convert.ToInt64((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000);
                }
                string url = _Host.Replace("-result.php", "-moreresult.php?time=") + t.ToString();
                string html1 = http.SeedGet(url);
                string html2 = "";
                // Past days get a second page, anchored at 23:59:59 of the following day, or at
                // the current time when that day is today. Both pages feed the same list, and no
                // filtering by date follows.
                if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    t = Convert.ToInt64((Convert.ToDateTime(time_System_2).ToUniversalTime().Ticks - 621355968000000000) / 10000000);
                    if (date.AddDays(1).ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                    {
                        t = Convert.ToInt64((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000);
                    }
                    url = _Host.Replace("-result.php", "-moreresult.php?time=") + t.ToString();
                    html2 = http.SeedGet(url);

                }

                returnData.HistoryList = new List<HistoryInfo>();
                returnData.DayTime = date;
                returnData.Ok = true;
                returnData.SourceSite = SiteName;

                GetCurrentHistory(LotteryTools.GetNode(html1), html1, Game, ref returnData);
                if (html2.NotNullOrWhite())
                {
                    GetCurrentHistory(LotteryTools.GetNode(html2), html2, Game, ref returnData);
                }
                // An empty list after parsing marks the day as failed, the same outcome as the
                // catch below.
                if (returnData.HistoryList == null || returnData.HistoryList.Count <= 0)
                {
                    returnData.Ok = false;
                    return returnData;
                }

            }
            catch (Exception)
            {
                returnData.Ok = false;
                returnData.Msg = "在序列化彩票138的当天开奖数据时失败！";
                return returnData;
            }

            return returnData;
        }
        /// <summary>
        /// 根据页面的node节点，获取对应的当天的开奖数据
        /// </summary>
        public void GetCurrentHistory(HtmlNode root, string html, GameType Game, ref History_Day result)
        {
            HtmlNodeCollection item = root.SelectNodes("//div[@class='row bordergray2 pb10 pt10']");
            foreach (HtmlNode node in item)
            {
                string index = node.SelectNodes("div[@class='col-xs-5  col-md-3 mt5']").First().InnerHtml;//期号 
                DateTime dt = Convert.ToDateTime(node.SelectNodes("div[@class='hidden-xs  col-md-3 mt5 pr0']").First().InnerHtml);//时间
                HtmlNodeCollection nums = node.SelectNodes("div[@class='col-xs-7  col-md-6']/div[@class='resultnum3']");//号码
                List<int> num = new List<int>();
                foreach (HtmlNode innode in nums)
                {
                    int a = Tu_string.TryParseInt(innode.InnerHtml, false);
                    num.Add(a);
                }
                // The period goes through LotteryTools.FormatGameIndex, and each row gets its own
                // copy of the number list.
                result.HistoryList.Add
                    (
                        new HistoryInfo()
                        {
                            GameType = Game,
                            GameIndex = LotteryTools.FormatGameIndex(Game, index),
                            OpenTime = dt,
                            OpenNums = new List<int>(num)
                        }
                     );
            }
        }

    }
}
