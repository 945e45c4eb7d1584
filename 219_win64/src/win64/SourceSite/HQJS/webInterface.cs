/*
 * Reports the latest and next draw for the games in GameStr from one JSON file that holds every
 * game under its service code. GetNextInfo fetches that file through GetHtml, selects the game's
 * entry and maps its fields into a NextInfo. GetDayHistory sends no request, and SupportMode lists
 * only GetNextOpen.
 */
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using Class_tools;
using LotteryData;
using System.Web;
using System.Web.Script.Serialization;
using HtmlAgilityPack;
using System.Threading;
using LotteryData.Enums;

namespace win64.SourceSite.HQJS
{
    public class webInterface : IGetLottery
    {
        /// <summary>
        /// Base address prefixed to each request path; GetNextInfo reads the backing field
        /// directly.
        /// </summary>
        public string Host { get => _Host; set => _Host = value; }
        private string _Host = "https://api.draw-results.example";

        public string SiteName
        {
            get
            {
                return "英国Web接口";
            }
        }
        public string Guid
        {
            get
            {
                return "{B088CD97-1CD0-4290-AE97-18DF33194718}";
            }
        }
        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType> {
                        GameType.hqjssc,
                        GameType.hqjscq,
                        GameType.hqklc,
                        GameType.hqft,
                        GameType.hqjsscsd,
                        GameType.hqjscqsd,
                        GameType.hqklcsd
                    };
            }
        }
        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>
                {
                    SiteMode.GetNextOpen
                };
            }
        }

        /// <summary>
        /// Service code per game, used as the key into the combined file; a game missing here
        /// throws inside GetNextInfo's try and yields Ok = false.
        /// </summary>
        Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>
        {
            {GameType.hqjssc, "ygsc"},
            {GameType.hqjscq, "ygssc"},
            {GameType.hqft, "ygft"},
            {GameType.hqklc, "ygklc"},
            {GameType.hqjsscsd, "jssc"},
            {GameType.hqjscqsd, "jsssc"},
            {GameType.hqklcsd, "jsklsf"}
        };

        public HttpHelper http = new HttpHelper { OutTime = 8000 };

        /// <summary>
        /// Sends no request; the returned object carries only what History_Day's own initialisation
        /// sets, so callers get no draws from this source.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day result = new History_Day();

            return result;
        }



        /// <summary>
        /// Sends a GET with a JSON Accept header and an XMLHttpRequest marker, after applying
        /// SetCertificatePolicy, and returns the response text from the shared HttpHelper.
        /// </summary>
        public string GetHtml(string url)
        {
            HttpItem item = new HttpItem();
            item.URL = url;
            item.Method = "GET";
            item.Accept = "application/json, text/plain, */*";
            item.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.25 Safari/537.36 Core/1.70.3722.400 QQBrowser/10.5.3751.400";
            item.Header.Add("accept-language", "zh-CN,zh;q=0.9");
            item.Header.Add("x-requested-with", "XMLHttpRequest");
            item.Timeout = 12000;
            item.ReadWriteTimeout = 12000;
            LotteryTools.SetCertificatePolicy();
            HttpResult result = http.SeedHttpItem(item);
            return result.Html;
        }


        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo sinfo = new NextInfo();
            try
            {
                // Every game lives in one file, so each call downloads it whole and then selects
                // AllObj[code]; a missing key throws, and a non-object value leaves jsonObj null
                // so the next read throws, both landing in the catch.
                string url = String.Format("{0}/kaijiang/base_info.json", this._Host);
                string html = GetHtml(url);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string, object> AllObj = serializer.Deserialize<object>(html) as Dictionary<string, object>;
                Dictionary<string, object> jsonObj = AllObj[GameStr[Game]] as Dictionary<string, object>;
                // issue, draw_time and draw_code fill LastOpen; next_issue and next_draw_time
                // become the reported next draw. Convert.ToDateTime parses with the current
                // culture.
                string issue = jsonObj["issue"].ToString();
                string next_issue = jsonObj["next_issue"].ToString();
                string draw_time = jsonObj["draw_time"].ToString();
                DateTime Dt = Convert.ToDateTime(draw_time);


                string next_draw_time = jsonObj["next_draw_time"].ToString();
                DateTime NextDt = Convert.ToDateTime(next_draw_time);

                List<int> nums = Tu_string.ObjectToListInt(jsonObj["draw_code"]);
                sinfo.LastOpen = new HistoryInfo
                {
                    GameType = Game,
                    GameIndex = issue,
                    OpenTime = Dt,
                    OpenNums = nums
                };
                sinfo.Ok = true;
                sinfo.GameIndex = next_issue;
                sinfo.GameType = Game;
                sinfo.OpenTime = NextDt;
                sinfo.SourceState = SiteName;
                sinfo.Msg = "获取成功";
                // The result is marked failed when LotteryTools.GetTrue rejects the issue, even
                // though every field was read.
                if (!LotteryTools.GetTrue(Game,issue))
                    sinfo.Ok = false;
                return sinfo;
            }
            catch (Exception ex)
            {
                sinfo.Ok = false;
                sinfo.Msg = "获取开奖信息失败";
                return sinfo;
            }


        }
    }
}
