/*
 * Scrapes Speedy 5 results from an HTML results page and maps them into the program's lottery
 * models through the IGetLottery members. GetNextInfo reads the newest draw from the Host page and
 * predicts the next draw's index and time. GetDayHistory requests one or two "moreresult" pages
 * keyed by a Unix-seconds timestamp, and GetCurrentHistory appends every parsed row to the shared
 * History_Day. All requests go through the single HttpHelper instance held by the getter.
 */
namespace LotteryData.SourceSite.speed10_lottery
{
    using Class_tools;
    using HtmlAgilityPack;
    using LotteryData;
    using LotteryData.Enums;
    using LotteryData.Modes;
    using LotteryData.SourceSite;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Speedy5Getter : IGetLottery
    {
        /// <summary>
        /// One client is reused by both GetDayHistory and GetNextInfo, and it follows redirects.
        /// </summary>
        private HttpHelper http = new HttpHelper { Allowautoredirect = true, OutTime = 0x1f40 };

        public string Guid
        {
            get
            {
                return "{6D2D74C6-8C79-4786-8919-75AB4FB25458}";
            }
        }

        /// <summary>
        /// GetDayHistory derives its history URL from this value by replacing "-result.php", so a
        /// Host without that suffix keeps its own path.
        /// </summary>
        public string Host { get; set; } = "https://speedylottos.com/speedy5-result.php";

        public string SiteName
        {
            get
            {
                return "官网";
            }
        }

        public System.Collections.Generic.List<GameType> SupportGame
        {
            get
            {
                return new System.Collections.Generic.List<GameType> { GameType.jscq };
            }
        }

        public System.Collections.Generic.List<SiteMode> SupportMode
        {
            get
            {
                return new System.Collections.Generic.List<SiteMode> { SiteMode.GetNextOpen, SiteMode.GetHistory };
            }
        }

        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            try
            {
                
                string ticks = date.ToString("yyyy-MM-dd") + " 23:59:59";
                // Builds the local 23:59:59 moment of the requested date, converts it to UTC, and
                // turns it into whole seconds since the Unix epoch (ticks minus the epoch's tick
                // count, divided by 10^7).
                long nowticks = Convert.ToInt64((Convert.ToDateTime(ticks).ToUniversalTime().Ticks - 621355968000000000) / 10000000L);
                // For today the end of day lies in the future, so the current moment is used
                // instead.
                if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    nowticks = Convert.ToInt64((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000L);
                }
                string html1 = http.SeedGet(Host.Replace("-result.php", "-moreresult.php?time=") + nowticks);
                string html2 = string.Empty;
                // For a past date the following day's page is also fetched, using the same
                // end-of-day-or-now rule, and its rows are appended too; no row is filtered by
                // date.
                if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    ticks = date.AddDays(1).ToString("yyyy-MM-dd") + " 23:59:59";
                    nowticks = Convert.ToInt64((Convert.ToDateTime(ticks).ToUniversalTime().Ticks - 621355968000000000) / 10000000L);
                    if (date.AddDays(1).ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                    {
                        nowticks = Convert.ToInt64((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000L);
                    }
                    html2 = http.SeedGet(Host.Replace("-result.php", "-moreresult.php?time=") + nowticks);
                }
                result.HistoryList = new List<HistoryInfo>();
                result.DayTime = date;

                result.Ok = true;
                result.SourceSite = SiteName;
                // Rows from both pages go into the same list, so page order determines list order.
                GetCurrentHistory(LotteryTools.GetNode(html1), html1, Game, ref result);
                if (Tu_string.NotNullOrWhite(html2))
                {
                    GetCurrentHistory(LotteryTools.GetNode(html2), html2, Game, ref result);
                }
                // Both pages parsing to zero rows counts as a failure, even though no exception
                // occurred.
                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }
             
            }
            catch (Exception)
            {

                result.Ok = false;
                result.Msg = "在序列化彩票138的当天开奖数据时失败！";
                return result;
            }
            return result;

        }

        /// <summary>
        /// Each result row must hold the issue number, a time parsable by Convert.ToDateTime, and
        /// number cells. If no rows match, SelectNodes returns null and the foreach throws, which
        /// GetDayHistory's catch reports.
        /// </summary>
        public void GetCurrentHistory(HtmlNode root, string html,GameType Game,ref History_Day result)
        {
            var row = root.SelectNodes("//div[@class='row bordergray2 pb10 pt10']");
            foreach (var item in row)
            {
                string no= item.SelectNodes("div[@class='col-xs-5  col-md-3 mt5']").First().InnerHtml;
                var time = Convert.ToDateTime(item.SelectNodes("div[@class='hidden-xs  col-md-3 mt5 pr0']").First().InnerHtml);
                var nums = item.SelectNodes("div[@class='col-xs-7  col-md-6']/div[@class='resultnum3']");
                List<int> numlist = new List<int>();
                foreach (var num in nums)
                {
                    // Each cell's inner HTML is parsed with Tu_string.TryParseInt, so non-numeric
                    // text is not added as a draw number by that method.
                    var d = Tu_string.TryParseInt(num.InnerHtml);
                    numlist.Add(d);
                }
                result.HistoryList.Add(new HistoryInfo
                {
                    GameType = Game,

                    GameIndex = LotteryTools.FormatGameIndex(Game, no),
                    OpenTime = time,
                    OpenNums = new List<int>(numlist)
                });
            }
        }
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();
            string html = http.SeedGet(Host);
            try
            {
                
                // 最新一期的信息  //span[@class='txtbold']
                var nodes= LotteryTools.GetNode(html);

                // The first bold span holds "issue, time" text, which is split at the comma into
                // the issue number and the open time.
                var noNode = nodes.SelectNodes("//span[@class='txtbold']").First();
                string str = noNode.InnerHtml;
             
                string no = Tu_string.GetLeft_k(str, ",").Trim();
                var time= Convert.ToDateTime(Tu_string.GetRight_K(str, ",", false).Trim());

                List<int> numslist = new List<int>();
                // The page is parsed a second time here, and every resultnum2 cell is read in
                // document order as the newest draw's numbers.
                var nosNode = LotteryTools.GetNode(html).SelectNodes("//div[@class='resultnum2']");
            
                for (int i=0;i< nosNode.Count;i++)
                {
                    string s = nosNode[i].InnerHtml;
                    numslist.Add(Tu_string.TryParseInt(s));
                }

                result.LastOpen = new HistoryInfo();
                result.LastOpen.GameIndex = no;
                result.LastOpen.GameType = Game;
                result.LastOpen.OpenTime = time;
                result.LastOpen.OpenNums = numslist;

                // The next issue is the last one plus one, so "12345" gives "12346".
                result.GameIndex = (Tu_string.TryParseLong(no)+1).ToString();
                result.GameType = Game;
                // The next draw is assumed to open 75 seconds after the latest one.
                result.OpenTime = time.AddSeconds(75);
                result.Ok = true;
                result.Msg = "OK";
           
                result.SourceState = SiteName;

                // 读秒结束才认为下期有效 成立
                if (result.OpenTime.AddSeconds(38) < DateTime.Now)
                {
                    result.Ok = false;
                }
                // The Ok value returned is whatever LotteryTools.JSJudge decides for this game and
                // the filled result.
                result.Ok = LotteryTools.JSJudge(Game, result);
                return result;
            }
            catch (Exception)
            {

                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }
    }
}
