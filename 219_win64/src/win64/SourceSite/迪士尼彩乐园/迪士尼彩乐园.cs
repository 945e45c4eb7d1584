/*
 * Fetches lottery draw results from a JSON web API for four game types and turns them into daily
 * history and next-draw records. GetDayHistory asks GetPostUrl for the history lists of the
 * requested date and the following day, each fetched through GetHtml. GetCurrentHistory parses
 * both into one shared History_Day. The result keeps only draws inside the game's scope window for
 * that date, then GetDistinct drops repeated issue numbers. GetNextInfo reads a single-draw
 * endpoint for the last opened draw and the upcoming issue, and both public methods report failure
 * through the Ok flag instead of throwing.
 */
using Class_tools;
using HtmlAgilityPack;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;

namespace win64.SourceSite.迪士尼彩乐园
{
    /// <summary>
    /// Paths are looked up by GameType, so a game with no entry in a dictionary raises
    /// KeyNotFoundException, which the catch blocks in GetDayHistory and GetNextInfo turn into a
    /// failed result.
    /// </summary>
    public class 迪士尼彩乐园 : IGetLottery
    {
        public string Host { get => _Host; set => _Host = value; }

        public string SiteName =>"迪士尼彩乐园";
        public string Guid => "{15242944-3059-46A4-A677-E7537A85655F}";
        public string _Host = "api.api68.com";
        public HttpHelper http = new HttpHelper { OutTime = 8000};

        public List<GameType> SupportGame => new List<GameType>() { GameType.aozxy10, GameType.aozxy5, GameType.jssc,GameType.jscq };

        public List<SiteMode> SupportMode => new List<SiteMode>() { SiteMode.GetHistory, SiteMode.GetNextOpen};

        /// <summary>
        /// Endpoints that return one draw object with both the last opened draw and the next
        /// scheduled one; the issue parameter is sent empty.
        /// </summary>
        public Dictionary<GameType, string> GameNextStr = new Dictionary<GameType, string>
        {
            { GameType.aozxy10,$"pks/getLotteryPksInfo.do?issue=&lotCode=10012" },
            { GameType.aozxy5,$"CQShiCai/getBaseCQShiCai.do?issue=&lotCode=10010"},
            { GameType.jssc,$"/pks/getLotteryPksInfo.do?issue=&lotCode=10037"},
            { GameType.jscq,$"/CQShiCai/getBaseCQShiCai.do?issue=&lotCode=10036" }
        };

        /// <summary>
        /// The {0} placeholder is filled with the day formatted as yyyy-MM-dd.
        /// </summary>
        public Dictionary<GameType, string> GameHistoryStr = new Dictionary<GameType, string>
        {
            { GameType.aozxy10,"pks/getPksHistoryList.do?date={0}&lotCode=10012" },
            { GameType.aozxy5,"CQShiCai/getBaseCQShiCaiList.do?date={0}&lotCode=10010" },
            { GameType.jssc,"/pks/getPksHistoryList.do?date={0}&lotCode=10037" },
            { GameType.jscq,"/CQShiCai/getBaseCQShiCaiList.do?date={0}&lotCode=10036" }
        };

        /// <summary>
        /// Sends a GET request with 8-second timeouts, an AJAX-style header and the request URL as
        /// its own referer, and returns the response body as text.
        /// </summary>
        public string GetHtml(string url)
        {
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "GET",
                Timeout = 8000,
                ReadWriteTimeout = 8000
            };
            item.Header.Add("X-Requested-With", "XMLHttpRequest");
            item.Header.Add("Accept-Encoding", "gzip, deflate");
            item.Referer = url;
            LotteryTools.SetCertificatePolicy();
            string htmlString = http.SeedHttpItem(item).Html;
            return htmlString;
        }


        /// <summary>
        /// For a day D it returns two bodies, the first listing D and the second listing D plus one
        /// day, so GetDayHistory can merge both before filtering by the game's scope window.
        /// </summary>
        public List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string html1 = "";
            string html2 = "";
            string gameUrl = string.Format(GameHistoryStr[Game], date.ToString("yyyy-MM-dd"));
            string newGameUrl = $"https://{_Host}/{gameUrl}";
            html1 = GetHtml(newGameUrl);
            gameUrl = string.Format(GameHistoryStr[Game], date.AddDays(1).ToString("yyyy-MM-dd"));
            newGameUrl = $"https://{_Host}/{gameUrl}";
            html2 = GetHtml(newGameUrl);
            return new List<string>() { html1, html2 };
        }

        /// <summary>
        /// Expects the shape result.data as an array of objects with preDrawIssue, preDrawTime and
        /// preDrawCode, and appends one HistoryInfo per element to result.HistoryList. A missing
        /// key or wrong type throws, and GetDayHistory's catch handles it.
        /// </summary>
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game, DateTime date)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            Dictionary<string, object> dic = js.Deserialize<object>(html) as Dictionary<string, object>;
            var dic1 = dic["result"] as Dictionary<string, object>;
            object[] array = dic1["data"] as object[];
            for (int i = 0; i < array.Length; i++)
            {
                Dictionary<string, object> ItemDic = array[i] as Dictionary<string, object>;
                string GameIndex = ItemDic["preDrawIssue"].ToString();
                DateTime OpenTime = Convert.ToDateTime(ItemDic["preDrawTime"].ToString());
                var OpenNums = ItemDic["preDrawCode"].ObjectToListInt();
                var Item = new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = GameIndex,
                    OpenTime = OpenTime,
                    OpenNums = OpenNums
                };
                result.HistoryList.Add(Item);
            }
        }

        /// <summary>
        /// Runs in quadratic time and keeps the last occurrence of each GameIndex while preserving
        /// order; for issues A, B, A the first A has a later twin and is skipped, giving B, A.
        /// </summary>
        public List<HistoryInfo> GetDistinct(List<HistoryInfo> history)
        {
            List<HistoryInfo> result = new List<HistoryInfo>();
            for (int i = 0; i < history.Count; i++)
            {
                string Index = history[i].GameIndex;
                bool flag = false;
                for (int j = i + 1; j < history.Count; j++)
                {
                    string Index2 = history[j].GameIndex;
                    if (Index == Index2)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag == false)
                {
                    result.Add(history[i]);
                }
            }
            return result;
        }

        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            // Ok starts true and is cleared only when filtering leaves nothing or any step throws.
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            try
            {
                List<string> list = GetPostUrl(Game, date);
                string html1 = list.First();
                string html2 = list.Last();
                GetCurrentHistory(ref result, html1, Game, date);
                // The next-day body is parsed only when it is not blank, so an empty second
                // response still leaves the first day's draws usable.
                if (html2.NotNullOrWhite())
                {
                    GetCurrentHistory(ref result, html2, Game, date.AddDays(1));
                }
                var scope = Game.GetGameScopeTime(date);
                // Both comparisons are strict, so a draw timed exactly at the window's start or
                // end is dropped.
                result.HistoryList = result.HistoryList.Where(a => a.OpenTime > scope.StartTime && a.OpenTime < scope.EndTime).ToList();
                if (result.HistoryList == null || result.HistoryList.Count <= 0)
                {
                    result.Ok = false;
                    return result;
                }
                result.HistoryList = GetDistinct(result.HistoryList);//这里应该是去重复数据，否则会有重复的数据判断丢失
                return result;
            }
            catch (Exception ex)
            {
                result.Ok = false;
                return result;
            }
        }

        /// <summary>
        /// Unlike the history endpoint, result.data here is a single object: the preDraw fields
        /// describe the draw just opened and drawIssue and drawTime the next one.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();
            try
            {
                string gameUrl = string.Format("https://{0}/{1}", _Host, GameNextStr[Game]);
                string html = GetHtml(gameUrl);
                JavaScriptSerializer js = new JavaScriptSerializer();
                Dictionary<string, object> dic = js.Deserialize<object>(html) as Dictionary<string, object>;
                var dic1 = dic["result"] as Dictionary<string, object>;
                var dic2 = dic1["data"] as Dictionary<string, object>;
                string LastIndex = dic2["preDrawIssue"].ToString();
                DateTime GameTime = Convert.ToDateTime(dic2["preDrawTime"].ToString());
                List<int> OpenNums = dic2["preDrawCode"].ObjectToListInt();
                string GameIndex = dic2["drawIssue"].ToString();
                DateTime OpenTime = Convert.ToDateTime(dic2["drawTime"].ToString());
                result.LastOpen = new HistoryInfo()
                {
                    GameIndex = LastIndex,
                    OpenTime = GameTime,
                    OpenNums = OpenNums,
                    GameType = Game
                };
                result.GameType = Game;
                result.GameIndex = GameIndex;
                result.OpenTime = OpenTime;
                result.SourceState = SiteName;
                result.Msg = "获取成功";
                // The provisional true is replaced by the game's own JSJudge check of the
                // assembled result.
                result.Ok = true;
                result.Ok = Game.JSJudge(result);
                return result;
            }
            catch (Exception ex)
            {
                // Returns the object as filled so far, without the success message or source set.
                return result;
            }
        }
    }
}
