/*
 * Scrapes draw results for several lottery games from one web host: the full history of a given
 * day, plus the latest and next draw. GetDayHistory asks GetPostUrl for the HTML of the requested
 * day and, for some games, of the following day. GetCurrentHistory then parses each page's table
 * rows through the per-game XPath tables, and GetNumber, GetHistoryIndex and GetHistoryTime turn
 * the cells into numbers, a period string and an open time. GetNextInfo instead reads a JSON
 * endpoint and normalises its periods through GetGameIndex. Every request goes through
 * GetResultHtml, which follows redirects by hand against the host held in Host.
 */
namespace LotteryData.SourceSite
{
    using Class_tools;
    using HtmlAgilityPack;
    using LotteryData;
    using LotteryData.Enums;
    using LotteryData.Modes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Script.Serialization;

    public class Site_Caishijie : IGetLottery
    {
        /// <summary>
        /// Maps each game to the path appended to Host for its history page; the formatted date is
        /// concatenated right after the trailing "date=". Looking up a game that is not listed
        /// throws KeyNotFoundException, and the callers' catch blocks turn that into a failed
        /// result.
        /// </summary>
        public Dictionary<GameType, string> GameHistoryStr = new Dictionary<GameType, string> { { 
        GameType.pk10Class, "/pk10/kaijiang?date="
         }, { 
        GameType.sscClass, "/shishicai/kaijiang?date="
         }, { 
        GameType.klcClass, "/gdkl10/kaijiang?date="
         }, { 
        GameType.ncClass, "/xync/kaijiang?date="
         }, { 
        GameType.xyft, "/xyft/kaijiang?date="
         }, { 
        GameType.gdfive, "/gd11x5/kaijiang?date="
         }, { 
        GameType.xjssc, "/xjssc/kaijiang?date="
         }, { 
        GameType.tjssc, "/tjssc/kaijiang?date="
         }, { 
        GameType.jsk3, "/jsk3/kaijiang?date="
         }, { 
        GameType.gxk3, "/gxk3/kaijiang?date="
         } };
        /// <summary>
        /// XPath selecting the draw rows of each game's history page, evaluated from the document
        /// root. Matched rows that do not hold draw cells are dropped by the per-row catch in
        /// GetCurrentHistory.
        /// </summary>
        public Dictionary<GameType, string> GameNodeStr = new Dictionary<GameType, string> { { 
        GameType.pk10Class, "//table[@id='history']/tbody/tr"
         }, { 
        GameType.sscClass, "//table[@id='tbHistory']/tbody/tr"
         }, { 
        GameType.klcClass, "//table[@id='dataContainer']/tbody/tr"
         }, { 
        GameType.ncClass, "//table[@id='dataContainer']/tbody/tr"
         }, { 
        GameType.xyft, "//table[@id='history']/tbody/tr"
         }, { 
        GameType.gdfive, "//table[@id='tbHistory']/tbody/tr"
         }, { 
        GameType.xjssc, "//tr"
         }, { 
        GameType.tjssc, "//tr"
         }, { 
        GameType.jsk3, "//tr"
         }, { 
        GameType.gxk3, "//tr"
         } };
        /// <summary>
        /// Relative XPath for the number spans, evaluated inside the second td of each row;
        /// GetNumber then decides whether a span's value sits in an attribute or in its text.
        /// </summary>
        public Dictionary<GameType, string> NumberNodeStr = new Dictionary<GameType, string> { { 
        GameType.pk10Class, "div[@class='number_pk10']/span"
         }, { 
        GameType.sscClass, "div[@class='number_redAndBlue']/span"
         }, { 
        GameType.klcClass, "div[@class='number_redAndBlue']/span"
         }, { 
        GameType.ncClass, "div[@class='number_xync']/span"
         }, { 
        GameType.xyft, "div[@class='number_pk10']/span"
         }, { 
        GameType.gdfive, "div[@class='number_redAndBlue']/span"
         }, { 
        GameType.xjssc, "div[@class='number_redAndBlue']/span"
         }, { 
        GameType.tjssc, "div[@class='number_redAndBlue']/span"
         }, { 
        GameType.jsk3, "div[@class='number_k3']/span"
         }, { 
        GameType.gxk3, "div[@class='number_k3']/span"
         } };
        private string _Host_Pc = "cp.kk1391.com";

        /// <summary>
        /// Appends one HistoryInfo per parsable row to result.HistoryList, so calling it for two
        /// pages gathers both into the same list. Each row's date comes from its own period and
        /// time cells.
        /// </summary>
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game, DateTime date)
        {
            // If the row XPath matches nothing, SelectNodes returns null and the Count access
            // throws outside the per-row try. The exception then reaches GetDayHistory's catch and
            // the whole day is reported as failed.
            HtmlNodeCollection nodes = this.GetNode(html).SelectNodes(this.GameNodeStr[Game]);
            for (int i = 0; i < nodes.Count; i++)
            {
                // A row missing the expected td or i elements, such as a header row, throws inside
                // this try and is skipped without stopping the remaining rows.
                try
                {
                    HtmlNodeCollection numberNodes = nodes[i].SelectNodes("td")[1].SelectNodes(this.NumberNodeStr[Game]);
                    List<int> item = new List<int>();
                    for (int j = 0; j < numberNodes.Count; j++)
                    {
                        int number = this.GetNumber(Game, numberNodes[j]);
                        item.Add(number);
                    }
                    // The first td holds the period in the gray666 italic and the draw time in the
                    // gray999 italic. The period is normalised first because GetHistoryTime reads
                    // the date and sequence number from that normalised form.
                    string historyIndex = this.GetHistoryIndex(Game, nodes[i].SelectNodes("td")[0].SelectNodes("i[@class='font_gray666']")[0].InnerHtml.Trim());
                    DateTime historyTime = this.GetHistoryTime(Game, historyIndex, nodes[i].SelectNodes("td")[0].SelectNodes("i[@class='font_gray999']")[0].InnerHtml.Trim());
                    result.HistoryList.Add(new HistoryInfo { GameType = Game, GameIndex = historyIndex, OpenTime = historyTime, OpenNums = item });
                }
                catch (Exception)
                {
                }
            }
        }

        public HtmlNode GetNode(string html)
        {
            HtmlDocument document = new HtmlDocument();
            document.LoadHtml(html);
            HtmlNode documentNode = document.DocumentNode;
            return documentNode;
        }

        /// <summary>
        /// pk10, xyft, jsk3 and gxk3 carry the drawn number in the data-number attribute, and
        /// ncClass encodes it in the class attribute, passed to GetRight_K with the marker "num".
        /// Every other game shows it as the span's text. A span lacking the needed attribute fails,
        /// and its row is dropped by the catch in GetCurrentHistory.
        /// </summary>
        public int GetNumber(GameType Game, HtmlNode node)
        {
            if (((Game == GameType.pk10Class) || (Game == GameType.xyft)) || ((Game == GameType.jsk3) || (Game == GameType.gxk3)))
            {
                return Tu_string.TryParseInt(node.Attributes["data-number"].Value, false);
            }
            if (Game == GameType.ncClass)
            {
                return Tu_string.TryParseInt(Tu_string.GetRight_K(node.Attributes["class"].Value, "num", false), false);
            }
            return Tu_string.TryParseInt(node.InnerHtml, false);
        }

        /// <summary>
        /// Always fetches the page for date. The page for date + 1 is fetched for sscClass and
        /// ncClass only when date is not today, and for xyft and xjssc by the rules below. The
        /// returned list always has two entries; the second is an empty string when no second fetch
        /// was made, which GetDayHistory detects with NotNullOrWhite.
        /// </summary>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string resultHtml = "";
            string nextHtml = "";
            string url = string.Format("https://{0}{1}{2}", this.Host, this.GameHistoryStr[Game], Tu_string.SmallTime(date));
            resultHtml = this.GetResultHtml(url);
            url = string.Format("https://{0}{1}{2}", this.Host, this.GameHistoryStr[Game], Tu_string.SmallTime(date.AddDays(1.0)));
            if ((Game == GameType.sscClass) || (Game == GameType.ncClass))
            {
                if (!date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    nextHtml = this.GetResultHtml(url);
                }
            }
            // For xyft there is no next-day fetch when date is today. When date is yesterday, the
            // fetch happens only once the clock has passed 13:11 today, and for any older date it
            // always happens. xjssc below follows the same pattern with a 10:20 cut-off.
            if (Game == GameType.xyft)
            {
                if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) || date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd")))
                {
                    if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd")) && (DateTime.Now > Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 13:11:00")))
                    {
                        nextHtml = this.GetResultHtml(url);
                    }
                }
                else
                {
                    nextHtml = this.GetResultHtml(url);
                }
            }
            if (Game == GameType.xjssc)
            {
                if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")) || date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd")))
                {
                    if (date.ToString("yyyy-MM-dd").Equals(DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd")) && (DateTime.Now > Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 10:20:00")))
                    {
                        nextHtml = this.GetResultHtml(url);
                    }
                }
                else
                {
                    nextHtml = this.GetResultHtml(url);
                }
            }
            return new List<string> { resultHtml, nextHtml };
        }

        /// <summary>
        /// Ok starts true and is cleared when any step throws or when nothing survives parsing and
        /// filtering, so callers should check Ok rather than the list alone.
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
                List<string> list = this.GetPostUrl(Game, date);
                string current = list.First();
                string next = list.Last();
                this.GetCurrentHistory(ref result, current, Game, date);
                if (next.NotNullOrWhite())
                {
                    // The second page is parsed into the same list, so the list can hold rows from
                    // both days until the filter below trims it. Other games keep every row from
                    // both pages.
                    this.GetCurrentHistory(ref result, next, Game, date.AddDays(1.0));
                }
                // For ncClass, sscClass and xyft, only draws strictly between 06:03 on date and
                // 05:00 the next morning are kept. For day D, a 23:50 draw on D and a 02:00 draw
                // on D+1 both stay, while one at 05:30 on D+1 and one at exactly 06:03 on D are
                // dropped.
                if (((Game == GameType.ncClass) || (Game == GameType.sscClass)) || (Game == GameType.xyft))
                {
                    DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:03");
                    DateTime EndTime = DateTime.Parse(date.AddDays(1.0).ToString("yyyy-MM-dd") + " 05:00");
                    result.HistoryList = (from a in result.HistoryList
                                          where (a.OpenTime > StartTime) && (a.OpenTime < EndTime)
                                          select a).ToList();
                }
                if ((result.HistoryList == null) || !(result.HistoryList.Count > 0))
                {
                    result.Ok = false;
                    return result;
                }
            }
            catch (Exception)
            {
                result.Ok = false;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Builds the full period used by GetNextInfo: the award date as yyyyMMdd followed by the
        /// period zero-padded to three digits. pk10 is the exception, and its period is returned
        /// unchanged.
        /// </summary>
        public string GetGameIndex(GameType Game, DateTime time, string GameIndex)
        {
            if (Game == GameType.pk10Class)
            {
                return GameIndex;
            }
            string gameIndex = time.ToString("yyyyMMdd") + GameIndex.PadLeft(3, '0');
            // 0x83 is 131 and 0x29 is 41. An xyft period above 131 or an xjssc period above 41 is
            // dated one day before the award time, so xyft period "140" awarded just after
            // midnight gets the previous day's date plus "140".
            if (((Game == GameType.xyft) && (Tu_string.TryParseInt(GameIndex, false) > 0x83)) || ((Game == GameType.xjssc) && (Tu_string.TryParseInt(GameIndex, false) > 0x29)))
            {
                gameIndex = time.AddDays(-1.0).ToString("yyyyMMdd") + GameIndex.PadLeft(3, '0');
            }
            bool dailyGame = (Game == GameType.klcClass) || (Game == GameType.gdfive) || (Game == GameType.jsk3) || (Game == GameType.gxk3);
            // 0x17 is 23. For klcClass, gdfive, jsk3 and gxk3, a period 1 seen at or after 23:00
            // local time is dated tomorrow, and that date comes from DateTime.Now, not from the
            // time argument.
            if (dailyGame && (DateTime.Now.Hour >= 0x17) && (Tu_string.TryParseInt(GameIndex, false) == 1))
            {
                gameIndex = DateTime.Now.AddDays(1.0).ToString("yyyyMMdd") + GameIndex.PadLeft(3, '0');
            }
            return gameIndex;
        }

        /// <summary>
        /// Turns a table period such as "YYYYMMDD-5" into "YYYYMMDD005" by removing dashes and
        /// padding everything after the first eight characters to three digits; for pk10 only the
        /// dashes are removed. Input shorter than eight characters throws, which drops the row.
        /// </summary>
        public string GetHistoryIndex(GameType Game, string index)
        {
            index = index.Replace("-", "").Trim();
            if (Game == GameType.pk10Class)
            {
                return index;
            }
            string datePart = index.Substring(0, 8);
            string numberPart = index.Substring(8);
            return (datePart + numberPart.PadLeft(3, '0'));
        }

        /// <summary>
        /// Rebuilds the draw date from the first eight characters of the normalised period, where
        /// inserting dashes at positions 4 and 7 gives yyyy-MM-dd, and joins it with the row's time
        /// text. xyft periods above 131 and xjssc periods above 41 move to the next day, matching
        /// GetGameIndex: xyft period 135 at 00:04 under day D gives D+1 00:04.
        /// </summary>
        public DateTime GetHistoryTime(GameType Game, string index, string time)
        {
            string day = index.Substring(0, 8).Insert(4, "-").Insert(7, "-");
            int num = Tu_string.TryParseInt(index.Substring(8), false);
            string nextDay = Convert.ToDateTime(day + " 00:00:00").AddDays(1.0).ToString("yyyy-MM-dd");
            if ((Game == GameType.xyft) && (num > 0x83))
            {
                return Convert.ToDateTime(nextDay + " " + time);
            }
            if ((Game == GameType.xjssc) && (num > 0x29))
            {
                return Convert.ToDateTime(nextDay + " " + time);
            }
            string sameDay = Convert.ToDateTime(day + " 00:00:00").ToString("yyyy-MM-dd");
            return Convert.ToDateTime(sameDay + " " + time);
        }

        public string GetResultHtml(string url)
        {
            // Redirects are followed by hand: Allowautoredirect is off, and each Location value
            // replaces url for the next pass. At most eight requests are made, and if every one of
            // them redirects the method returns an empty string.
            for (int i = 0; i < 8; i++)
            {
                LotteryTools.SetCertificatePolicy();
                // Both timeouts, 0x1f40, equal 8000.
                HttpItem item = new HttpItem
                {
                    URL = url,
                    Allowautoredirect = false,
                    Method = "GET",
                    Timeout = 0x1f40,
                    ReadWriteTimeout = 0x1f40,
                };
                HttpResult result = this.Http_Pc.SeedHttpItem(item);
                if (result.Location.NotNullOrWhite())
                {
                    url = result.Location;
                }
                else
                {
                    return result.Html;
                }
            }
            return "";
        }

        public string SiteName
        {
            get
            {
                return "彩世界";
            }
        }

        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType> { GameType.pk10Class, GameType.klcClass, GameType.sscClass, GameType.xyft, GameType.gdfive, GameType.xjssc, GameType.tjssc, GameType.jsk3, GameType.gxk3 };
            }
        }

        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode> { SiteMode.GetNextOpen, SiteMode.GetHistory };
            }
        }

        /// <summary>
        /// Path segment used by GetNextInfo to build the getawarddata JSON URL, keyed by the same
        /// games as the history tables.
        /// </summary>
        public Dictionary<GameType, string> nextGameStr = new Dictionary<GameType, string> { { 
        GameType.pk10Class, "pk10"
         }, { 
        GameType.sscClass, "shishicai"
         }, { 
        GameType.klcClass, "gdkl10"
         }, { 
        GameType.ncClass, "xync"
         }, { 
        GameType.xyft, "xyft"
         }, { 
        GameType.gdfive, "gd11x5"
         }, { 
        GameType.xjssc, "xjssc"
         }, { 
        GameType.tjssc, "tjssc"
         }, { 
        GameType.jsk3, "jsk3"
         }, { 
        GameType.gxk3, "gxk3"
         } };
        public string Guid
        {
            get
            {
                return "{A15EE6B2-AE49-4274-931D-F8E30B13ABC3}";
            }
        }
        public string Host
        {
            get
            {
                return this._Host_Pc;
            }
            set
            {
                this._Host_Pc = value;
            }
        }
        private HttpHelper Http_CP_Day = new HttpHelper { Allowautoredirect = true, OutTime = 0x1f40 };
        /// <summary>
        /// Client for every request made by GetResultHtml; the timeouts there are also set on each
        /// HttpItem.
        /// </summary>
        private HttpHelper Http_Pc = new HttpHelper { OutTime = 0x1f40 };

        /// <summary>
        /// Reads a JSON object whose "current" and "next" entries each hold awardTime and period,
        /// with "current" also holding result. The current entry becomes LastOpen, and the next
        /// entry fills the upcoming period and time. A missing key, a failed conversion or a
        /// non-JSON response throws and yields Ok = false with the failure message.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo info = new NextInfo();
            try
            {
                string result = string.Format("https://{0}/{1}/getawarddata", this.Host, this.nextGameStr[Game]);
                string resultHtml = this.GetResultHtml(result);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // JavaScriptSerializer turns JSON objects into Dictionary<string, object>, which
                // the "as" casts below rely on. An entry that is not an object gives null, and the
                // following indexer then throws into the catch.
                dynamic json = serializer.Deserialize<object>(resultHtml);
                Dictionary<string, object> current = json["current"] as Dictionary<string, object>;
                DateTime awardTime = Convert.ToDateTime(current["awardTime"].ToString());
                string gameIndex = this.GetGameIndex(Game, awardTime, current["period"].ToString());
                List<int> item = Tu_string.ObjectToListInt(current["result"]);
                Dictionary<string, object> next = json["next"] as Dictionary<string, object>;
                DateTime nextTime = Convert.ToDateTime(next["awardTime"].ToString());
                string nextIndex = this.GetGameIndex(Game, nextTime, next["period"].ToString());
                info.LastOpen = new HistoryInfo();
                info.LastOpen.GameIndex = gameIndex;
                info.LastOpen.GameType = Game;
                info.LastOpen.OpenTime = awardTime;
                info.LastOpen.OpenNums = item;
                info.GameIndex = nextIndex;
                info.GameType = Game;
                info.OpenTime = nextTime;
                info.SourceState = this.SiteName;
                info.Msg = "获取成功";
                info.Ok = true;
                return info;
            }
            catch (Exception)
            {
                info.Ok = false;
                info.Msg = "获取开奖时间失败";
                return info;
            }
        }
    }
}
