/*
 * Fetches draw results for two games from one JSON web source: GetDayHistory requests one or two
 * daily lists and GetNextInfo requests a single latest-draw record. Both build the URL from Host,
 * then "/api/", then a path taken from historyGameStr or nextGameStr. Both send it through the
 * shared http helper and read the reply's "result" then "data" member. Any exception, including a
 * game absent from the path tables, is caught and reported as Ok set to false rather than thrown.
 */
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;

using System;
using System.Collections.Generic;

using System.Linq;
using System.Web.Script.Serialization;
using HtmlAgilityPack;
using Class_tools;
namespace win64.SourceSite.欢乐官网
{
    public class WuZhou : IGetLottery
    {
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName => "五洲开奖网";

        public string Guid => "{E6431C68-99F1-4BBF-A278-4DEAECC18598}";

        public List<GameType> SupportGame => new List<GameType>()
        {
            GameType.happypk,
            GameType.happyssc,
        };

        public List<SiteMode> SupportMode => new List<SiteMode>
        {
            SiteMode.GetHistory,
            SiteMode.GetNextOpen,
        };

        /// <summary>
        /// The site's address with its scheme, set through Host.
        /// </summary>
        public string _Host = "http://16806650.com";
        /// <summary>
        /// One helper instance is shared by every request this object makes, with redirects
        /// followed.
        /// </summary>
        public HttpHelper http = new HttpHelper() { Allowautoredirect = true, OutTime = 12000 };


        /// <summary>
        /// Per-game paths for the latest draw; jscq has an entry here although SupportGame does not
        /// list it, so GetNextInfo still answers for it.
        /// </summary>
        public Dictionary<GameType, string> nextGameStr = new Dictionary<GameType, string>()
        {
            {GameType.happypk,"azxy10/getLotteryPksInfo.php?issue=&lotCode=10012" },
            {GameType.happyssc,"azxy5/getBaseCQShiCai.php?issue=&lotCode=10010" },
            {GameType.jscq,"CQShiCai/getBaseCQShiCai.php?issue=&lotCode=10036" }
        };

        /// <summary>
        /// Per-game daily list paths, where {0} takes the date as yyyy-MM-dd; GetDayHistory refuses
        /// jscq before this table is read.
        /// </summary>
        public Dictionary<GameType, string> historyGameStr = new Dictionary<GameType, string>()
        {
            {GameType.happypk,"azxy10/getPksHistoryList.php?date={0}&lotCode=10012" },
            {GameType.happyssc,"azxy5/getBaseCQShiCaiList.php?date={0}&lotCode=10010" },
            {GameType.jscq,"CQShiCai/getBaseCQShiCaiList.php?date={0}&lotCode=10036" }
        };
        /// <summary>
        /// Appends one HistoryInfo per element of result.data to result.HistoryList, which the
        /// caller must already have created, keeping the source's order and its issue numbers as
        /// given. A missing key or a reply of another shape throws, and GetDayHistory catches it.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result,GameType Game,DateTime date)
        {
            var jsserializer = new JavaScriptSerializer();
            // Deserializing to Object yields nested dictionaries and object arrays, so each level
            // is cast before it is indexed.
            var obj = jsserializer.Deserialize<Object>(html) as Dictionary<string, object>;
            var rets = obj["result"] as Dictionary<string,object>;
            var HistoryList = rets["data"] as object[];
            for (int i = 0; i < HistoryList.Length; i++)
            {
                var itemObj = HistoryList[i] as Dictionary<string,object>;
                var index = itemObj["preDrawIssue"].ToString();
                var time = Convert.ToDateTime( itemObj["preDrawTime"].ToString());
                var openNums = Tu_string.ObjectToListInt( itemObj["preDrawCode"]);

                var item = new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = index,
                    OpenTime = time,
                    OpenNums = new List<int>(openNums)
                };
                result.HistoryList.Add(item);
            }
        }

        /// <summary>
        /// The result starts with Ok true, and Ok is cleared on any failure or when the merged list
        /// comes out empty.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;

            try
            {
                // jscq is refused here even though both path tables hold an entry for it.
                if (Game == GameType.jscq)
                {
                    result.Ok = false;
                    return result;
                };
                var gameString = string.Format(historyGameStr[Game],date.ToString("yyyy-MM-dd"));

                var url = string.Format("{0}/api/{1}", _Host, gameString);
                var html =http.SeedGet(url);
                GetCurrentHistory(html,ref result ,Game, date);

                // For any date other than today's local date, the following day's list is also
                // fetched, and its entries are appended to the same result.
                if(date.ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
                {
                    gameString = string.Format(historyGameStr[Game], date.AddDays(1).ToString("yyyy-MM-dd") );

                    url = string.Format("{0}/api/{1}", _Host, gameString);
                    var html2 = http.SeedGet(url);
                    GetCurrentHistory(html2, ref result, Game, date.AddDays(1));
                }
                // Sorting by OpenTime makes the result run from earliest to latest draw across
                // both requests.
                result.HistoryList = result.HistoryList.OrderBy(a => a.OpenTime).ToList();
                if (result.HistoryList == null || !(result.HistoryList.Count > 0))
                {
                    result.Ok = false;
                    return result;
                }
            }
            catch (Exception e)
            {
                result.Ok = false;
                return result;
            }
            return result;
        }

        /// <summary>
        /// The reply's data is a single object: the preDraw fields describe the last finished draw,
        /// while drawIssue and drawTime give the upcoming one.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();
            try
            {

                var gameString = nextGameStr[Game];
                
                var url = string.Format("{0}/api/{1}", _Host, gameString);
                var html = http.SeedGet(url);
                var jsserializer = new JavaScriptSerializer();
                var obj = jsserializer.Deserialize<Object>(html) as Dictionary<string, object>;
                var rets = obj["result"] as Dictionary<string, object>;
                var HistoryObj = rets["data"] as Dictionary<string, object>;
                var index = HistoryObj["preDrawIssue"].ToString();
                var time = Convert.ToDateTime(HistoryObj["preDrawTime"].ToString());
                var openNums = Tu_string.ObjectToListInt(HistoryObj["preDrawCode"]);
                var NextTime = Convert.ToDateTime(HistoryObj["drawTime"].ToString());
                var NextIndex = HistoryObj["drawIssue"].ToString();

                result.LastOpen = new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = index,
                    OpenTime = time,
                    OpenNums = openNums
                };
                result.Ok = true;
                result.GameIndex = NextIndex;
                result.GameType = Game;
                result.OpenTime = NextTime;
                result.SourceState = SiteName;
                result.Msg = "获取成功";
                
                return result;
            }
            catch (Exception e)
            {
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }
    }
}
