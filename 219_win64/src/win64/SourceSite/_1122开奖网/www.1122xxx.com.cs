/*
 * Fetches draw history and next-draw information for seven game types from a JSON HTTP API,
 * translating each GameType to the site's code through GameCode. GetDayHistory gets response
 * bodies from GetPostUrl, and GetCurrentHistory appends every entry of each body into the same
 * History_Day. GetNextInfo reads a single status response that holds both the last draw and the
 * next one. Both public fetchers catch every exception and report failure through their result
 * instead of throwing.
 */
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
namespace win64.SourceSite._1122开奖网
{
    /// <summary>
    /// 母体接口，用于操作下载调用数据
    /// </summary>
    public partial class _1122开奖网 : IGetLottery
    {
        #region 定义内部接口所需部分

        public String _Host = "https://aappii.1122xxx.com";
        /// <summary>
        /// A GameType missing from this map makes GameCode[Game] throw KeyNotFoundException, which
        /// the callers' catch blocks turn into a failed result. SupportGame lists the same seven
        /// keys.
        /// </summary>
        public Dictionary<GameType, string> GameCode = new Dictionary<GameType, string>
        {
            {GameType.aozxy10,"10005" },
            {GameType.aozxy5,"10105" },
            {GameType.jsft,"10004" },
            {GameType.sgft,"10007" },
            {GameType.jssc,"10002" },
            {GameType.jscq,"10102" },
            {GameType.xyft168,"10003" }
        };
        public Class_tools.HttpHelper http = new Class_tools.HttpHelper { OutTime = 8000 };
        #endregion
        #region 基础接口：标志符、基础函数、可用游戏

        /// <summary>
        /// Every URL built below starts with _Host, so changing it redirects all requests.
        /// </summary>
        public String Host { get => _Host; set => _Host = value; }

        public String SiteName { get { return "1122开奖网"; } }

        public String Guid { get { return "{05EB38BA-59E8-42A7-8AAF-86042997B667}"; } }

        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType> { GameType.xyft168, GameType.aozxy10, GameType.aozxy5,
                    GameType.jsft,GameType.sgft,GameType.jssc,GameType.jscq
                };
            }
        }
        public List<SiteMode> SupportMode { get { return new List<SiteMode> { SiteMode.GetNextOpen }; } }
        #endregion
        #region Get方式基础数据功能

        /// <summary>
        /// 获取要下载的数据
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public String GetHtml(String url)
        {
            // Runs the shared certificate setup before each request; callers parse the returned
            // text as JSON.
            LotteryData.LotteryTools.SetCertificatePolicy();
            return http.SeedGet(url);
        }

        /// <summary>
        /// 拼装  日期型获取某一天0点点后数据，记录型获取文档的url
        /// </summary>
        /// <param name="Game"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<String> GetPostUrl(GameType Game, DateTime date)
        {
            // Returns response bodies, not URLs. The list always has two items, and for xyft168
            // the second stays an empty string.
            var url = "";var url2 = "";
            String url1 = String.Format("{0}/lottery-client-api/races/min/{1}/history?date={2}", _Host, GameCode[Game], date.ToString("yyyy-MM-dd"));
            url=GetHtml(url1);
            if (Game == GameType.xyft168){}else{
            // Other games also fetch the next date's history, which GetDayHistory adds to the same
            // result.
            url1 = String.Format("{0}/lottery-client-api/races/min/{1}/history?date={2}", _Host, GameCode[Game], date.AddDays(1).ToString("yyyy-MM-dd"));
            url2=GetHtml(url1);
            }
            return new List<String> { url,url2};
        }

        /// <summary>
        /// 获取单日数据
        /// </summary>
        /// <param name="Game"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();
            result.HistoryList = new List<HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;
            try
            {
                List<string> postUrl = GetPostUrl(Game, date);
                string html = postUrl.First();
                string nextHtml = postUrl.Last();

                GetCurrentHistory(ref result, html, Game, date);
                // The second body is parsed only when Tu_string.NotNullOrWhite accepts it.
                if (Class_tools.Tu_string.NotNullOrWhite(nextHtml))
                {
                    GetCurrentHistory(ref result, nextHtml, Game, date.AddDays(1));
                }

                // An empty list after both pages counts as failure even if no exception occurred.
                if (result.HistoryList != null && result.HistoryList.Count > 0)
                {
                    return result;
                }
                else
                {
                    result.Ok = false;
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Entries appended before the exception stay in HistoryList, so a failed result
                // may still hold a partial day.
                result.Ok = false;
                return result;
            }
        }

        public void GetCurrentHistory(ref History_Day result, String html, GameType Game, DateTime date)
        {
            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
            // Deserializing to object yields Dictionary<string, object> for JSON objects and
            // object[] for arrays. If content is not an array, the cast gives null and the Length
            // access throws, which GetDayHistory catches.
            var tryResult = js.Deserialize<object>(html) as Dictionary<String, object>;
            var content = tryResult["content"] as object[];

            for (int i = 0; i < content.Length; i++)
            {
                var s = content[i] as Dictionary<String, object>;
                // Each element of pdc becomes one number. pdi is kept as the issue string, and pdt
                // is parsed by Convert.ToDateTime, which throws on text it cannot read.
                var nums = s["pdc"] as object[];                
                var ns = new List<Int32>();
                for (int j = 0; j < nums.Length; j++)
                {
                    var num = Class_tools.Tu_string.TryParseInt(nums[j], false);
                    ns.Add(num);
                }
                var index = s["pdi"].ToString();
                var time = s["pdt"].ToString();              
                var time1 =Convert.ToDateTime(time);
                // Entries are appended in response order, with no check for issues already added
                // from the other page.
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = index,
                    OpenTime = time1,
                    OpenNums = ns
                });
            }
        }

        /// <summary>
        /// 获取下一期的开奖时间与期号
        /// </summary>
        /// <param name="Game"></param>
        /// <returns></returns>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo result = new NextInfo();
            try
            {
                String url = String.Format("{0}/lottery-client-api/races/min/{1}?issue=0", _Host, GameCode[Game]);
                String html = GetHtml(url);

                //示例数据:{"msg":"SUCCESS","code":"0","content":{"won":true,"lj":false,"pdc":[4,4,5,9,4,1,2,3,4,8],"pdi":"20180322006","pdt":"2018-03-22 11:55:00","sd":2}}

                System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                var tryResult = js.Deserialize<object>(html) as Dictionary<String, object>;

                //上一期结果
                var content = tryResult["content"] as Dictionary<String, object>;//上一期采集数据
                // Parsed the same way as in GetCurrentHistory, except that content here is a
                // single object rather than an array.
                var nums = content["pdc"] as object[];
                var opennums = new List<Int32>();
                for (int i = 0; i < nums.Length; i++)
                {
                    var num = Class_tools.Tu_string.TryParseInt(nums[i], false);
                    opennums.Add(num);
                }

                var lastindex = content["pdi"].ToString();
                var lasttime = content["pdt"].ToString();
                var lasttime1 = Convert.ToDateTime(lasttime);//取出上一期时间并格式化
                
                // di and dt describe the upcoming draw, while pdi, pdt and pdc describe the one
                // just opened.
                var index = content["di"].ToString();
                var time = content["dt"].ToString();
                var time1 = Convert.ToDateTime(time);//给出下一期采集时间的期号和时间

                // Every value is read before anything is assigned to result. A missing key (the
                // sample above has no di or dt) or an unreadable date therefore returns the
                // NextInfo as freshly constructed, with Ok never set to true.
                result.LastOpen = new HistoryInfo() { GameIndex = lastindex, OpenTime = lasttime1, OpenNums = opennums, GameType=Game };

                result.GameType = Game;
                result.GameIndex = index;
                result.OpenTime = time1;
                result.SourceState = SiteName;
                result.Msg = "获取成功";
                result.Ok = true;

                return result;
            }
            catch (Exception ex)
            {
                return result;
            }
        }

        #endregion
    }
}
