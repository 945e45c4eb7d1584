/*
 * Pulls draw results for several games from a JSON HTTP API with GET requests and converts them
 * into the shared history and next-draw models. GetDayHistory builds one URL per date, passes each
 * reply to GetCurrentHistory, which appends records to the day object passed by ref, and then
 * sorts the merged list by open time. GetNextInfo reads one latest-info record that holds both the
 * last drawn issue and the upcoming one. GameStr supplies each game's lotCode, and both public
 * methods catch any exception and report Ok false.
 */
using Class_tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace win64.SourceSite.幸运飞艇极速开奖
{
    public class luckylottoz : LotteryData.IGetLottery
    {
        /// <summary>
        /// Host and _Host share one value; URLs are built from _Host each time a method runs.
        /// </summary>
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName { get { return "luckylottoz"; } }
        public string Guid { get { return "{98727150-A027-4A1D-AD69-395BC0CD4105}"; } }
        public List<LotteryData.Enums.GameType> SupportGame
        {
            get
            {
                return new List<LotteryData.Enums.GameType> {
                 LotteryData.Enums.GameType.pk10Class,
                    LotteryData.Enums.GameType.xyft168,
                    LotteryData.Enums.GameType.jssc,
                    LotteryData.Enums.GameType.jsft,
                    LotteryData.Enums.GameType.sgft,
                    LotteryData.Enums.GameType.aozxy10,
                    LotteryData.Enums.GameType.sgssc
            };
            }
        }
        public List<LotteryData.Enums.SiteMode> SupportMode
        {
            get
            {
                return new List<LotteryData.Enums.SiteMode> {
                LotteryData.Enums.SiteMode.GetHistory,
                LotteryData.Enums.SiteMode.GetNextOpen,
            };
            }
        }
        public string _Host = "https://luckylottoz.com";
        /// <summary>
        /// One HttpHelper is reused for every GET; it follows redirects and sends a fixed browser
        /// UserAgent, with OutTime set to 12000.
        /// </summary>
        public HttpHelper Requester = new HttpHelper { Allowautoredirect = true, OutTime = 12000, UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/68.0.3440.75 Safari/537.36" };
        /// <summary>
        /// These are the lotCode values sent in every URL; the indexer throws for an unlisted game,
        /// and the callers' catch turns that into Ok false.
        /// </summary>
        public Dictionary<LotteryData.Enums.GameType, string> GameStr = new Dictionary<LotteryData.Enums.GameType, string>
        {

            {LotteryData.Enums.GameType.pk10Class,"10001" },
            {LotteryData.Enums.GameType.xyft168,"10057" },
            {LotteryData.Enums.GameType.jssc,"10037" },
            {LotteryData.Enums.GameType.jsft,"10035"},
            {LotteryData.Enums.GameType.sgft,"10058"},
            {LotteryData.Enums.GameType.aozxy10,"10012"},
            {LotteryData.Enums.GameType.sgssc,"10075"},
        };
        /// <summary>
        /// Expects result.data to be an array of records with preDrawIssue, preDrawTime and
        /// preDrawCode, and appends one HistoryInfo per record to result.HistoryList; the date
        /// argument is not read. A wrong shape or a missing key throws to the caller.
        /// </summary>
        public void GetCurrentHistory(string html, ref LotteryData.Modes.History_Day result, LotteryData.Enums.GameType Game, DateTime date)
        {
            JavaScriptSerializer jss = new JavaScriptSerializer();
            var dic = jss.Deserialize<dynamic>(html) as Dictionary<string, object>;
            var data1 = dic["result"] as Dictionary<string, object>;
            object[] data = data1["data"] as object[];
            for (int i = 0; i < data.Length; i++)
            {
                var record = data[i] as Dictionary<string, object>;
                string GameIndex = record["preDrawIssue"].ToString();
                DateTime OpenTime = Convert.ToDateTime(record["preDrawTime"].ToString());
                List<int> OpenNums = record["preDrawCode"].ObjectToListInt();
                result.HistoryList.Add(new LotteryData.Modes.HistoryInfo
                {
                    GameType = Game,
                    GameIndex = GameIndex,
                    OpenTime = OpenTime,
                    OpenNums = new List<int>(OpenNums)
                });
            }
        }
        /// <summary>
        /// Unlike the POST-based source, an empty list after all fetches is reported as a failure.
        /// </summary>
        public LotteryData.Modes.History_Day GetDayHistory(LotteryData.Enums.GameType Game, DateTime date)
        {
            LotteryData.Modes.History_Day result = new LotteryData.Modes.History_Day();
            result.HistoryList = new List<LotteryData.Modes.HistoryInfo>();
            result.DayTime = date;
            result.Ok = true;
            result.SourceSite = SiteName;

            try
            {
                // The certificate policy is set again before each GET, including the second-day
                // request.
                LotteryData.LotteryTools.SetCertificatePolicy();
                string url = $"{_Host}/api/result/getPksHistoryList.do?date={date.ToString("yyyy-MM-dd")}&lotCode={GameStr[Game]}";
                string html = Requester.SeedGet(url);
                GetCurrentHistory(html, ref result, Game, date);

                //由于采集的时候可以发现数字彩是隔天开奖的，所以还需要采集当前时间的第二天数据
                if (Game == LotteryData.Enums.GameType.jssc || Game == LotteryData.Enums.GameType.jsft || Game == LotteryData.Enums.GameType.sgft || Game == LotteryData.Enums.GameType.sgssc || Game == LotteryData.Enums.GameType.aozxy10)
                {
                    LotteryData.LotteryTools.SetCertificatePolicy();
                    // Only these five games get the following date as well, so their list spans
                    // two calendar days while DayTime keeps the requested date; pk10Class and
                    // xyft168 get one day.
                    url = $"{_Host}/api/result/getPksHistoryList.do?date={date.AddDays(1).ToString("yyyy-MM-dd")}&lotCode={GameStr[Game]}";
                    string html1 = Requester.SeedGet(url);
                    GetCurrentHistory(html1, ref result, Game, date.AddDays(1));
                }

                // Both replies are appended one after the other, so sorting merges them into one
                // list ordered by time; OrderBy keeps the original order when two times are equal.
                result.HistoryList = result.HistoryList.OrderBy(a => a.OpenTime).ToList();
                // An empty list, for example when both replies hold no records, marks the day as
                // failed.
                if (result.HistoryList == null || result.HistoryList.Count == 0)
                {
                    result.Ok = false;
                }
                return result;
            }
            catch (Exception)
            {
                // Records appended before the exception stay in HistoryList even though Ok is
                // false.
                result.Ok = false;
                return result;
            }
        }

        /// <summary>
        /// Makes a single GET whose result.data is one object rather than an array; its preDraw
        /// fields describe the issue already drawn, and its draw fields describe the next one.
        /// </summary>
        public LotteryData.Modes.NextInfo GetNextInfo(LotteryData.Enums.GameType Game)
        {
            LotteryData.Modes.NextInfo result = new LotteryData.Modes.NextInfo { };
            try
            {
                LotteryData.LotteryTools.SetCertificatePolicy();
                string url = $"{_Host}/api/latest/getLotteryPksInfo.do?lotCode={GameStr[Game]}";
                string html = Requester.SeedGet(url);
                JavaScriptSerializer jss = new JavaScriptSerializer();
                var dic = jss.Deserialize<dynamic>(html) as Dictionary<string, object>;
                var data1 = dic["result"] as Dictionary<string, object>;
                var recordNow = data1["data"] as Dictionary<string, object>;
                //已经开出来的
                var record = recordNow;
                string openGameIndex = record["preDrawIssue"].ToString();
                DateTime openTime = Convert.ToDateTime(record["preDrawTime"].ToString());
                List<int> openNums = record["preDrawCode"].ObjectToListInt();

                //将会开出来的比赛信息
                DateTime NextopenTime = Convert.ToDateTime(recordNow["drawTime"].ToString());
                string NextissueGameIndex = recordNow["drawIssue"].ToString();
                result.LastOpen = new LotteryData.Modes.HistoryInfo
                {
                    GameType = Game,
                    GameIndex = openGameIndex,
                    OpenTime = openTime,
                    OpenNums = openNums
                };
                // The true set here is overwritten by JSJudge two lines below, so the final Ok
                // depends on JSJudge's verdict for this game and result, while Msg still reads as
                // success.
                result.Ok = true;
                result.GameIndex = NextissueGameIndex;
                result.GameType = Game;
                result.OpenTime = NextopenTime;
                result.SourceState = SiteName;
                result.Msg = "获取成功";
                result.Ok = LotteryData.LotteryTools.JSJudge(Game, result);
                return result;
            }
            catch (Exception)
            {
                // If JSJudge or a parse step throws, any fields already set remain, but Ok becomes
                // false and Msg carries the failure text.
                result.Ok = false;
                result.Msg = "获取开奖信息失败";
                return result;
            }
        }
    }
}
