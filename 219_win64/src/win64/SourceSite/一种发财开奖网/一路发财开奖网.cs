/*
 * Reads lottery draws from a JSON web API and exposes them through IGetLottery for three game
 * types. GetDayHistory builds a history URL for one date, downloads it with the shared HttpHelper
 * and hands the text to GetCurrentHistory, which turns each element of result.data into a
 * HistoryInfo. GetNextInfo reads one "current" response that holds both the latest finished draw
 * and the upcoming one. Both public methods catch every exception and report failure through the
 * returned object instead of throwing.
 */
using Class_tools;
using HtmlAgilityPack;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
namespace win64.SourceSite.一种发财开奖网
{
    public class 一路发财开奖网 : IGetLottery
    {
        
        /// <summary>
        /// The site's address with its scheme (kept in _Host).
        /// </summary>
        public string Host { get => _Host; set => _Host = value; }
        /// <summary>
        /// URLs are formatted as _Host followed directly by "/api/...", so the value must include
        /// the scheme and have no trailing slash.
        /// </summary>
        public string _Host = "http://api.517.168x.com";
        


        /// <summary>
        /// 站点名称
        /// </summary>
        public string SiteName { get { return "一种发财开奖网"; } }

        /// <summary>
        /// 唯一标识符
        /// </summary>
        public string Guid { get { return "{2E4890B5-5EF8-458C-9791-AC071FE15015}"; } }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        public List<GameType> SupportGame { get { return new List<GameType>() { GameType.comxyft, GameType.comxyftm3,GameType.comxysscm3 }; } }

        /// <summary>
        /// 支持的模式
        /// </summary>
        public List<SiteMode> SupportMode { get { return new List<SiteMode>() { SiteMode.GetHistory, SiteMode.GetNextOpen }; } }

        /// <summary>
        /// One HttpHelper instance is shared by GetDayHistory and GetNextInfo, so its timeout
        /// applies to both requests.
        /// </summary>
        private HttpHelper http = new HttpHelper()
        {
            
            OutTime = 8000
        };
        /// <summary>
        /// Maps each game to the value sent as the "code" query parameter. Looking up a game that
        /// has no entry throws KeyNotFoundException, which the callers catch and report as a failed
        /// result.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            {GameType.comxyft,"21203" },
            {GameType.comxyftm3,"21204" },
            {GameType.comxysscm3,"11201" },
            {GameType.jndpk10,"21201" },
             {GameType.jndssc,"11202" }
        };

        
       

        /// <summary>
        /// Expects a JSON object shaped as {"result":{"data":[...]}}, where each element has
        /// preDrawIssue, preDrawTime and preDrawCode. Entries are appended in server order without
        /// filtering or sorting, so result.HistoryList must already be created. A missing key or a
        /// wrong shape throws to the caller.
        /// </summary>
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game, DateTime date)
        {
            var js = new JavaScriptSerializer();
            // Deserializing to dynamic yields a Dictionary for a JSON object; if the top level is
            // not an object, the "as" cast gives null and the indexing below throws.
            var dict = js.Deserialize<dynamic>(html) as Dictionary<string, object>;
            var okresult = dict["result"] as Dictionary<string, object>;
            var flist = okresult["data"] as object[];
          
          
           for (int i=0;i< flist.Length;i++)
            {
               var obj = flist[i] as Dictionary<string, object>;
                var index = obj["preDrawIssue"].ToString();
                var time = Convert.ToDateTime(obj["preDrawTime"].ToString());
                // ObjectToListInt is the Class_tools extension that turns the draw code value into
                // the list of numbers.
                var nums = obj["preDrawCode"].ObjectToListInt();
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = index,
                    OpenTime = time,
                    OpenNums = nums
                });
           }
        }
        /// <summary>
        /// Ok starts true and is cleared when nothing was parsed or any step throws. The date is
        /// sent as yyyy-MM-dd, and the huge row value asks for the whole day in one response.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            var a = new History_Day();
            a.HistoryList = new List<HistoryInfo>();
            a.DayTime = date;
            a.Ok = true;
            a.SourceSite = SiteName;
            try
            {
                string url1 = string.Format("{0}/api/lottery/history?code={1}&date={2}&row=9999999999", _Host, GameStr[Game], date.ToString("yyyy-MM-dd"));
                string html1 = http.SeedGet(url1);              
                GetCurrentHistory(ref a, html1, Game, date);
                if (a.HistoryList == null || a.HistoryList.Count <= 0)
                {
                    a.Ok = false;
                    return a;
                }
                return a;
            }
            catch (Exception)
            {
                // A failure partway through parsing keeps the entries already added, so callers
                // must check Ok rather than the list.
                a.Ok = false;
                return a;
            }
        }
       
        /// <summary>
        /// 返回下一期
        /// </summary>
        /// <returns></returns>
        public NextInfo GetNextInfo(GameType Game)
        {
            // If anything throws, this object is returned as constructed, without Msg or Ok being
            // set here.
            var result = new NextInfo();
            try
            {
                //第一次

                string firsturl = string.Format("{0}/api/lottery/current?code={1}", _Host, GameStr[Game]);
                string firsthtml = http.SeedGet(firsturl);
            
                var js = new JavaScriptSerializer();
                // The same data object carries the previous draw in the pre* fields and the
                // upcoming draw in the draw* fields, so one request fills both LastOpen and the
                // next issue.
                var dict = js.Deserialize<dynamic>(firsthtml) as Dictionary<string, object>;
                var okresult = dict["result"] as Dictionary<string, object>;
                var data = okresult["data"] as Dictionary<string, object>;
                var lastIndex = data["preDrawIssue"].ToString();
                var lasttime = Convert.ToDateTime(data["preDrawTime"].ToString());
                var nums = data["preDrawCode"].ObjectToListInt();
                var nextIndex = data["drawIssue"].ToString();
                var nexttime = Convert.ToDateTime(data["drawTime"].ToString());

                result.LastOpen = new HistoryInfo()
                {
                    GameIndex = lastIndex,
                    OpenTime = lasttime,
                    OpenNums = nums,
                    GameType = Game
                };
                result.GameType = Game;
                result.GameIndex = nextIndex;
                result.OpenTime = nexttime;
                result.SourceState = SiteName;
                result.Msg = "获取成功";
                result.Ok = true;
                return result;
            }
            catch (Exception)
            {
                return result;
            }
        }
    }
}
