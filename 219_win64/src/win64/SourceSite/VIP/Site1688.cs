/*
 * Reads draw results for five games from a single GET endpoint that returns a JSON array of
 * records with kjhm numbers, a qihao period and a kjsj time of day. GetDayHistory requests one
 * date and hands the body to GetCurrentHistory, which gives each time-of-day a calendar date.
 * GetNextInfo requests today's list, takes its first record as the latest draw, and computes the
 * next period and time from a fixed interval per game. Both methods go through GetHtml and the
 * shared http instance, and both look the game up in a name table, so an unsupported game fails
 * inside their try blocks.
 */
using System;
using System.Collections.Generic;
using LotteryData.Enums;
using LotteryData.Modes;
using Class_tools;
using LotteryData;

namespace win64.SourceSite.VIP
{
    public class Site1688 : LotteryData.IGetLottery
    {
        /// <summary>
        /// Includes the scheme, because URLs are built as {_Host}/getHistory.ashx with nothing
        /// added in front.
        /// </summary>
        public string _Host = "http://sz168.vip";

        public string Host { get => _Host; set => _Host = value; }

        public string SiteName
        {
            get { return "1688资讯网"; }
        }
        public string Guid
        {
            get { return "{AABCBF87-8C46-4B5E-B965-DCEA272509C1}"; }
        }
        public List<GameType> SupportGame
        {
            get { return new List<GameType>() { GameType.viphappypk, GameType.viphappyssc, GameType.viphappyjssc, GameType.viphappyjscq, GameType.vipxyftII }; }
        }
        public List<SiteMode> SupportMode
        {
            get { return new List<SiteMode>() { SiteMode.GetHistory, SiteMode.GetNextOpen}; }
        }

        public HttpHelper http = new HttpHelper() { OutTime = 8000 };


        /// <summary>
        /// GetNextInfo reads its names from this table and GetDayHistory reads from historyGameStr.
        /// The two tables hold the same entries, so a game added to one must also be added to the
        /// other for both modes to work.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            { GameType.viphappypk,"JSSC3"},
            { GameType.viphappyssc,"JSSSC3"},
            { GameType.viphappyjssc,"JSSC75"},
            { GameType.viphappyjscq,"JSSSC75"},
            { GameType.vipxyftII,"XYFT5"},
        };

        public Dictionary<GameType, string> historyGameStr = new Dictionary<GameType, string>()
        {
            { GameType.viphappypk,"JSSC3"},
            { GameType.viphappyssc,"JSSSC3"},
            { GameType.viphappyjssc,"JSSC75"},
            { GameType.viphappyjscq,"JSSSC75"},
            { GameType.vipxyftII,"XYFT5"},
        };

        public string GetHtml(string url)
        {
            Class_tools.HttpItem item = new Class_tools.HttpItem();
            item.URL = url;
            item.Method = "GET";
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.25 Safari/537.36 Core/1.70.3775.400 QQBrowser/10.6.4208.400";
            item.Header.Add("X-Requested-With", "XMLHttpRequest");
            item.Accept = "*/*";
            Class_tools.HttpResult hr = http.SeedHttpItem(item);
            var html = hr.Html;
            return html;
        }

        /// <summary>
        /// 添加当日的数据
        /// </summary>
        /// <param name="result"></param>
        /// <param name="html"></param>
        /// <param name="Game"></param>
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game, DateTime date)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The body must be a top-level JSON array. Otherwise "as object[]" yields null, the
            // loop throws, and GetDayHistory catches it.
            object[] list = jss.Deserialize<object>(html) as object[];
            for (int i = 0; i < list.Length; i++)
            {
                Dictionary<string, object> model = list[i] as Dictionary<string, object>;
                var opennums = Class_tools.Tu_string.ObjectToListInt(model["kjhm"]);
                var index = model["qihao"].ToString();
                var time = model["kjsj"].ToString();
                string nowDate = date.ToString("yyyy-MM-dd");

                // kjsj holds only a time of day, so the date must be supplied here: hours 0
                // through 4 count as after midnight and get the next day. With date D, "02:15:00"
                // becomes D+1 02:15:00, while "23:58:00" stays on D.
                if (Tu_string.TryParseInt(Tu_string.GetLeft_k(time, ":"), false) >= 0 && Tu_string.TryParseInt(Tu_string.GetLeft_k(time, ":"), false) <= 4)
                {
                    nowDate = date.AddDays(1).ToString("yyyy-MM-dd");
                }
                // GameIndex is stored exactly as returned, without FormatGameIndex, and records
                // are appended in array order.
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = index,
                    OpenTime = Convert.ToDateTime(nowDate + " " + time),
                    OpenNums = opennums
                });
            }
        }

        public LotteryData.Modes.History_Day GetDayHistory(LotteryData.Enums.GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<LotteryData.Modes.HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            try
            {
                // A single request covers the day. No second request is made and no time-window
                // filter is applied, so every returned record is kept.
                var url = string.Format("{0}/getHistory.ashx?name={1}&date={2}", _Host, historyGameStr[Game], date.ToString("yyyy-MM-dd"));
                var html = GetHtml(url);
                GetCurrentHistory(ref result, html, Game, date);

                if (result.HistoryList == null || !(result.HistoryList.Count > 0))
                {
                    result.Ok = false;
                    return result;
                }
                return result;
            }
            catch (Exception ee)
            {
                result.Ok = false;
                return result;
            }
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();

            try
            {
                // date=today asks for the current list. list[0] is taken as the latest draw, so
                // this depends on the array being ordered newest first.
                var url = string.Format("{0}/getHistory.ashx?name={1}&date=today", _Host, GameStr[Game]);
                var html = GetHtml(url);
                System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                object[] list = jss.Deserialize<object>(html) as object[];
                Dictionary<string, object> model = list[0] as Dictionary<string, object>;
                var opennums = Class_tools.Tu_string.ObjectToListInt(model["kjhm"]);
                var index = model["qihao"].ToString();
                var time = model["kjsj"].ToString();
                // The open time is first pinned to today's date; a result more than half a day
                // ahead is a last draw from before midnight, so it is moved back to yesterday.
                DateTime opentime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " " + time);
                // For example, at 00:10 a draw listed at 23:59 is first placed at today 23:59.
                // That is more than 12 hours ahead of now, so it moves back to yesterday 23:59.
                if (opentime > DateTime.Now.AddHours(12))
                {
                    opentime = opentime.AddDays(-1);
                }
                // The next period is the current one plus one, parsed as a long; for example,
                // qihao 1234 gives 1235.
                var nextIndex = (Class_tools.Tu_string.TryParseLong(index, false) + 1).ToString();
                // The draw interval is in seconds: 300 by default, which here covers vipxyftII; 75
                // for viphappyjssc and viphappyjscq; and 180 for viphappypk and viphappyssc. For
                // example, a viphappyjssc draw at 10:00:00 gives a next time of 10:01:15.
                int second = 300;

                if (Game == GameType.viphappyjssc || Game == GameType.viphappyjscq)
                {
                    second = 75;
                }
                if (Game == GameType.viphappypk || Game == GameType.viphappyssc)
                {
                    second = 180;
                }
                var nextTime = opentime.AddSeconds(second);
                result.LastOpen = new HistoryInfo() { GameType = Game, GameIndex = index, OpenTime = opentime, OpenNums = opennums };
                result.GameIndex = nextIndex;
                result.OpenTime = nextTime;
                result.GameType = Game;
                result.SourceState = SiteName;
                result.Ok = true;
                result.Msg = "获取成功";
                return result;
            }
            catch (Exception)
            {
                return result;
            }          
        }
    }
}
