/*
 * Scrapes draw results for two games from the results page of a web site and maps them into
 * HistoryInfo, History_Day and NextInfo objects. GetDayHistory and GetNextInfo are the entry
 * points; both build the page URL from _Host and the game's GameStr path, download it through
 * GetHtml, and pick values out with HtmlAgilityPack XPath queries. Every draw time read from the
 * page is shifted back 91 minutes before being stored. Any exception during fetching or parsing is
 * caught by the entry point and reported through Ok = false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using HtmlAgilityPack;
using Class_tools;

namespace win64.SourceSite.澳洲幸运官网
{
    public class AuLuckySite:IGetLottery
    {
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
            get
            {
                return "澳洲幸运官网";
            }
        }

        public string Guid
        {
            get
            {
                return "{D6C534E3-6705-4FB0-B530-797B1F599D9B}";
            }
        }

        /// <summary>
        /// Builds a new list on each call, holding exactly the two games that have a path in
        /// GameStr.
        /// </summary>
        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType>()
                {
                    GameType.aozxy10,
                    GameType.aozxy5
                };
            }
        }

        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>()
                {
                    SiteMode.GetNextOpen,
                    SiteMode.GetHistory
                };
            }
        }
        
        /// <summary>
        /// Base address that every results URL is built from; the Host property reads and writes
        /// this same field.
        /// </summary>
        private string _Host = "https://auluckylottery.com";
        /// <summary>
        /// Maps each supported game to its path segment under /results/. A game without an entry
        /// throws KeyNotFoundException, which the catch blocks in GetDayHistory and GetNextInfo
        /// turn into Ok = false.
        /// </summary>
        private Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            {GameType.aozxy5,"lucky-ball-5"},
            {GameType.aozxy10,"lucky-ball-10"}
        };

        HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 8000 };

        /// <summary>
        ///根据当前游戏类型和时间生成所需要的网址
        /// </summary>
        private List<string> GetPostUrl(GameType Game,DateTime date)
        {
            string CHtml ="";
            string PostHtml="";

            // For aozxy5 this becomes _Host + "/results/lucky-ball-5/", the page that lists the
            // latest results.
            string url = $"{this._Host}/results/{GameStr[Game]}/";

            CHtml = GetHtml(url);

            if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
            {
                url = $"{this._Host}/results/{GameStr[Game]}/";
                PostHtml = GetHtml(url);

            }

            // The list always has two entries, which GetDayHistory reads with First and Last: the
            // current page, then the second fetch or an empty string.
            return new List<string>()
            {
                 CHtml,PostHtml
            };

        }

        /// <summary>
        /// 获取单页的历史数据
        /// </summary>
        public void GetCurrentHistory(string html,ref History_Day result,GameType Game)
        {
            // A page showing this message has no result rows, so nothing is added and result is
            // left as it was.
            if (html.Contains("There's no past result for this date. Please select another date"))
                return;
            // HtmlAgilityPack's SelectNodes returns null when nothing matches, so a page without
            // past_numbers divs throws on nodes.Count and the caller's catch reports the day as
            // failed.
            HtmlNodeCollection nodes = LotteryTools.GetNode(html).SelectNodes("//div[contains(@class,'past_numbers')]");

            for (int i = 0; i < nodes.Count; i++)
            {
                HtmlNodeCollection nodes1 = nodes[i].SelectNodes("div");

                // The first child div carries the draw time as text ending in "(ACST)"; only the
                // part before that marker is parsed.
                string time = Tu_string.GetLeft_k(nodes1[0].InnerHtml, "(ACST)").Trim();
                // Subtracts 61 + 30 = 91 minutes from the parsed time, so a row showing 10:00 is
                // stored as 08:29; GetNextInfo applies the same shift.
                DateTime openTime = Convert.ToDateTime(time).AddMinutes(-61 - 30);

                string gameIndex =Tu_string.GetBetween_K(nodes1[0].InnerHtml, "<strong>", "</strong>").Trim();


                // Each child div of the second block holds one drawn number, kept in page order.
                HtmlNodeCollection nodes2 = nodes1[1].SelectNodes("div");
                List<int> nums = new List<int>();
                for (int j = 0; j < nodes2.Count; j++)
                {
                    int num = Tu_string.TryParseInt(nodes2[j].InnerHtml,false);
                    nums.Add(num);
                }
                // Rows are appended in page order; GetDayHistory filters and sorts them
                // afterwards.
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = gameIndex,
                    OpenTime = openTime,
                    OpenNums = new List<int>(nums)
                });
            }
        }

        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;


            // Only today's date is served; any other date returns at once with Ok = false and an
            // empty list.
            if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
            {
                result.Ok = false;
                return result;
            }

            try
            {

                List<string> SourceHtml = GetPostUrl(Game, date);

                string CHtml = SourceHtml.First();
                string PostHtml = SourceHtml.Last();
                // Both pages append to the same result object; the second is parsed only when its
                // HTML passes NotNullOrWhite.
                GetCurrentHistory(CHtml, ref result,Game);
                if (Tu_string.NotNullOrWhite(PostHtml))
                {
                    GetCurrentHistory(PostHtml, ref result,Game);
                }

                // Keeps draws strictly after 07:02 on the requested date and strictly before 06:01
                // the next day, compared against the already shifted OpenTime; a draw stored at
                // exactly 07:02 is dropped.
                DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 07:02");
                DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 06:01");
                result.HistoryList = result.HistoryList.Where(a => a.OpenTime > StartTime && a.OpenTime < EndTime).ToList();
                // Sorts ascending by open time, so the earliest draw of the window comes first.
                result.HistoryList = result.HistoryList.OrderBy(a => a.OpenTime).ToList();

                // An empty window, such as a fetch made before any draw after 07:02, is reported
                // as a failure.
                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }

                return result;
            }
            catch (Exception)
            {
                // Any parse or network exception, including a failed GameStr lookup, yields Ok =
                // false with whatever rows were added before the error.
                result.Ok = false;
                return result;
            }

        }
        public string GetHtml(string url)
        {

            // Sends a plain GET whose Referer is the URL itself, with 28-second read and connect
            // timeouts and gzip/deflate accepted; only the response body is returned.
            HttpItemDIFF item = new HttpItemDIFF();
            item.URL = url;
            item.Method = "GET";
            item.Referer = url;
            item.ReadWriteTimeout = 28000;
            item.Timeout = 28000;
            item.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,image/webp,image/apng,*/*;q=0.8";
            item.Header.Add("Accept-Encoding", "gzip, deflate");
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.400";

            // Applies the shared certificate policy before the request so that HTTPS connections
            // are set up under it.
            LotteryTools.SetCertificatePolicy();
            HttpResultDIFF result = new PerfectHttp().GetHtml(item, false);
            return result.Html;
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo next = new NextInfo();

            try
            {
                string url = $"{this._Host}/results/{GameStr[Game]}/";

                string html = GetHtml(url);

                // Everything GetNextInfo reads comes from the first results_ball_number block,
                // taken here to be the latest draw.
                HtmlNodeCollection node = LotteryTools.GetNode(html).SelectNodes("//div[@class='results_ball']/div[@class='results_ball_number']");


                HtmlNodeCollection node1 = node[0].SelectNodes("div[@class='brt2']/div[@class='brt2_font']/div");
                // The first brt2_font div is the draw time with its "(ACST)" marker removed; the
                // second holds the draw index inside a span.
                string time = node1[0].InnerHtml.Replace("(ACST)", "").Trim();

                string playcode = Tu_string.GetBetween_K(node1[1].InnerHtml, "<span>", "</span>").Trim();


                // node1 is reused here for the ball divs, one number per div.
                node1 = node[0].SelectNodes("div[@class='brt2']/div[@class='brt2_ball']/div");

                List<int> nums = new List<int>();

                for (int i = 0; i < node1.Count; i++)
                {
                    int num = Tu_string.TryParseInt(node1[i].InnerHtml,false);
                    nums.Add(num);
                }

                next.LastOpen = new HistoryInfo()
                {
                    GameIndex = playcode,
                    GameType = Game,
                    OpenTime = Convert.ToDateTime(time).AddMinutes(-61-30),
                    OpenNums=new List<int>(nums)
                };

                // The brt3_times block carries the index of the coming draw inside its first span.
                HtmlNodeCollection node2 = node[0].SelectNodes("div[@class='brt3']/div[@class='brt3_times']/div");
                string nextPlayCode = Tu_string.GetBetween_K(node2[0].InnerHtml, "<span>", "</span>").Trim();
               
                // Number of draws between the last and the coming index, computed from both
                // indices read as longs.
                long stepCode = Tu_string.TryParseLong(nextPlayCode, false) - Tu_string.TryParseLong(playcode, false);

                next.Ok = true;
                next.GameIndex = nextPlayCode;
                next.GameType = Game;
                // Assumes one draw every 5 minutes: with last index 100 at 08:29 and coming index
                // 101, the next open time is 08:34.
                next.OpenTime = next.LastOpen.OpenTime.AddMinutes((int)stepCode * 5);

                next.SourceState = SiteName;
                next.Msg = "获取成功";

                return next;
            }

            catch (Exception)
            {
                // On any failure only Ok and Msg are set; LastOpen and the other fields keep
                // whatever values they had when the error was thrown.
                next.Ok = false;
                next.Msg = "获取开奖信息失败";
                return next;
            }

        }

    }
}
