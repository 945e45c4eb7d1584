/*
 * Fetches the current draw information for two games from one site with a single JSON POST and
 * turns it into a NextInfo; GetDayHistory returns an empty History_Day, so no history is
 * collected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Script.Serialization;
using Class_tools;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;

namespace win64.SourceSite.LV官网
{
    public class LV : IGetLottery
    {
        public string Host { get => _Host; set => _Host = value; }
        public string _Host = "http://www.lottolv.com";
        /// <summary>
        /// Game numbers sent as gameno in the request body; a game not listed throws
        /// KeyNotFoundException inside GetNextInfo's try.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            {GameType.lvdc5,"44" },
            {GameType.lvpk10,"45"}
        };

        public string SiteName => "LV官网";

        public string Guid => "{0923E198-E37C-4DCF-A059-1DCC13F94D13}";

        public List<GameType> SupportGame => new List<GameType>() { GameType.lvpk10, GameType.lvdc5 };

        public List<SiteMode> SupportMode => new List<SiteMode>() { SiteMode.GetNextOpen };//不支持查询

        /// <summary>
        /// Returns a History_Day with nothing set, matching SupportMode, which lists only
        /// GetNextOpen.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            return new History_Day() { };
        }

        public string GetHtml(GameType Game)
        {
            HttpItem httpItem = new HttpItem();
            httpItem.URL = $"{_Host}/api/getdata/CurDrawInfo";
            httpItem.Method = "POST";
            // The doubled braces are escapes, so the body is a JSON object with gameno as an
            // unquoted number taken from GameStr.
            httpItem.Postdata = $"{{\"gameno\":{GameStr[Game]}}}";
            httpItem.ContentType = "application/json; charset=UTF-8";
            httpItem.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.25 Safari/537.36 Core/1.70.3861.400 QQBrowser/10.7.4313.400";
            httpItem.Referer = "http://www.lottolv.com/";
            httpItem.Accept = "application/json, text/javascript, */*; q=0.01";
            httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            httpItem.Header.Add("Accept-Language", "zh-CN,zh;q=0.9");
            httpItem.Header.Add("X-Requested-With", "XMLHttpRequest");

            // A new HttpHelper is created for each call rather than a shared one.
            HttpHelper http1 = new HttpHelper();

            HttpResult code = http1.SeedHttpItem(httpItem);
            return code.Html;
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo nextInfo = new NextInfo();
            try
            {
                //计算下一期时间
                string html = GetHtml(Game);
                var scriptSerializer = new JavaScriptSerializer();
                Dictionary<string, object> dicFriends = scriptSerializer.Deserialize<object>(html) as Dictionary<string, object>;
                Dictionary<string, object> data = dicFriends["data"] as Dictionary<string, object>;
                // The outer data.issueNo is taken as the next issue, while the first element of
                // the inner data array is the latest finished draw.
                string NextIssue = data["issueNo"].ToString();
                object[] listTrain = data["data"] as object[];
                Dictionary<string, object> Train = listTrain[0] as Dictionary<string, object>;
                string LastIssue = Train["issueNo"].ToString();
                List<int> SplitNumString_Fast = Tu_string.ObjectToListInt(Train["openCode"]);
                DateTime OpenTime = Convert.ToDateTime(Train["openTime"].ToString());

                nextInfo.LastOpen = new HistoryInfo()
                {
                    GameIndex = LastIssue,
                    OpenTime = OpenTime,
                    OpenNums = SplitNumString_Fast,
                    GameType = Game
                };
                nextInfo.GameType = Game;
                nextInfo.GameIndex = NextIssue;
                // The next draw time is estimated as the last open time plus three minutes, so a
                // draw at 10:00:00 gives 10:03:00.
                nextInfo.OpenTime = OpenTime.AddMinutes(3);
                nextInfo.SourceState = SiteName;
                nextInfo.Msg = "获取成功";
                nextInfo.Ok = true;
                return nextInfo;
            }
            catch (Exception)
            {
                // On any failure the NextInfo is returned as constructed; Ok and Msg are not set
                // here.
                return nextInfo;
            }
        }
    }
}
