/*
 * Reads one five-minute game's results from a site that returns JSON with its data under
 * result.data. GetHtml sends every request with browser-style headers. Both GetDayHistory and
 * GetNextInfo fetch one day's reply through it, and they run each set of numbers through
 * LotteryTools.taiwanLottery. A reply that does not give five numbers for taiwanbg is marked not
 * Ok, but its data is still returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryData.Modes;
using LotteryData.Enums;
using Class_tools;
using LotteryData;
namespace win64.SourceSite.台湾五分彩官网
{
    public class TaiwanFiveMinuteSite : IGetLottery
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
                return "台湾五分彩官网";
            }
        }

        public string Guid
        {
            get
            {
                return "{834105CB-B8B3-45BC-BBD0-AE9B5E50F4FB}";
            }
        }

        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.taiwanbg };
            }
        }

        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>() { SiteMode.GetNextOpen, SiteMode.GetHistory };
            }
        }

        private string _Host = "www.emaie.net";

        /// <summary>
        /// Follows redirects, with an 8000 timeout shared by every request from this class.
        /// </summary>
        private HttpHelper http = new HttpHelper()
        {
            Allowautoredirect = true,
            OutTime = 8000
        };
        /// <summary>
        /// Sends a GET with a Referer at the host root, an Accept for JSON and an X-Requested-With
        /// header, then returns only the response body.
        /// </summary>
        public string GetHtml(string url)
        {
            var httpitem = new Class_tools.HttpItem();
            httpitem.URL = url;
            httpitem.Method = "GET";
            httpitem.Referer = string.Format("http://{0}/", _Host);
            httpitem.Accept = "application/json, text/javascript, */*; q=0.01";
            httpitem.Header.Add("X-Requested-With", "XMLHttpRequest");
            httpitem.Header.Add("Accept-Language", "zh-CN,zh;q=0.9");
            httpitem.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.400";
            return http.SeedHttpItem(httpitem).Html;
        }
        /// <summary>
        /// Walks result.data and adds one entry for each element in reply order. The serializer is
        /// created on each call and not shared.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result, LotteryData.Enums.GameType Game)
        {
            var siSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            var arry = siSerializer.Deserialize<dynamic>(html)["result"]["data"] as object[];
            for (int i = 0; i < arry.Length; i++)
            {
                var item = arry[i] as Dictionary<string, object>;
                var nums = item["preDrawCode"].ToString();
                var gameindex = item["preDrawIssue"].ToString();
                var time = item["preDrawTime"].ToString();
                DateTime t = Convert.ToDateTime(time);
                List<int> opennums = LotteryData.LotteryTools.taiwanLottery(Game, Tu_string.ObjectToListInt(nums));
                // A taiwanbg draw that does not map to exactly five numbers sets Ok to false for
                // the whole day, but the entry is still added.
                if (Game == GameType.taiwanbg && opennums.Count != 5)
                {
                    result.Ok = false;
                }
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = gameindex,
                    OpenTime = t,
                    OpenNums = new List<int>(opennums)

                });
            }
        }
        public History_Day GetDayHistory(LotteryData.Enums.GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            try
            {
                // The date is passed as the type query value in yyyy-M-d form, so month and day
                // have no leading zeros.
                string url = string.Format("http://{0}/js/5fc_data.php?type={1}", _Host, date.ToString("yyyy-M-d"));
                string html = GetHtml(url);
                GetCurrentHistory(html, ref result, Game);
                // An empty data array still counts as a failure even when the JSON parsed.
                if (result.HistoryList == null || result.HistoryList.Count <= 0)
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
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo nextInfo = new NextInfo();
            try
            {
                string url = "http://{0}/js/5fc_data.php?type={1}";
                url = string.Format(url, _Host, DateTime.Now.ToString("yyyy-M-d"));
                string html = GetHtml(url);
                var siSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                var arry = (siSerializer.Deserialize<dynamic>(html)["result"]["data"]) as object[];
                // Takes the first element as the latest draw, so this reply is expected newest
                // first. The other site's code reads the last element instead.
                var item = arry[0] as Dictionary<string, object>;
                var nums = item["preDrawCode"].ToString();
                var gameindex = item["preDrawIssue"].ToString();
                var time = item["preDrawTime"].ToString();
                DateTime t = Convert.ToDateTime(time);
                // By default the next draw is five minutes after the last one. For example, a last
                // draw at 14:05:00 gives 14:10:00.
                DateTime next = t.AddMinutes(5);
                DateTime min = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:55:00");
                DateTime max = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
                DateTime beginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
                DateTime endTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 07:05:00");
                // From 23:55 to 23:59:59 the next draw is moved to 07:05:53 tomorrow, and from
                // midnight to 07:05 it is moved to 07:05:53 today. Both windows use the local
                // clock.
                if (DateTime.Now >= min && DateTime.Now <= max)
                {
                    next = Convert.ToDateTime(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + " 07:05:53");
                }
                else if (DateTime.Now >= beginTime && DateTime.Now <= endTime)
                {
                    next = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 07:05:53");
                }
                // Adds one to the last issue number, then lets FormatGameIndex shape it for the
                // game. A value that does not parse goes through TryParseLong with false as its
                // second argument.
                string myindex = (Tu_string.TryParseLong(gameindex, false) + 1).ToString();
                nextInfo = new NextInfo()
                {
                    Ok = true,
                    GameIndex = LotteryTools.FormatGameIndex(Game, myindex),
                    GameType = Game,
                    OpenTime = next,
                    SourceState = SiteName,
                    Msg = "获取成功"
                };
                nextInfo.LastOpen = new HistoryInfo()
                {
                    GameIndex = gameindex,
                    GameType = Game,
                    OpenTime = t,
                    OpenNums = LotteryData.LotteryTools.taiwanLottery(Game, Tu_string.ObjectToListInt(nums))
                };
                // Checks the same five-number rule as the history path, so a malformed last draw
                // makes the whole result not Ok.
                if (Game == GameType.taiwanbg && nextInfo.LastOpen.OpenNums.Count != 5)
                {
                    nextInfo.Ok = false;
                }
                return nextInfo;
            }
            catch (Exception)
            {
                nextInfo.Ok = false;
                nextInfo.Msg = "获取开奖信息失败";
                return nextInfo;
            }
        }

    }
}
