/*
 * Fetches draws for four games from a site that answers form POSTs to /vs/getResult1.do with JSON
 * under "dataObject". For history, GetDayHistory accepts only today, yesterday or the day before.
 * GetPostUrl turns that date into a day code through GetInterval and posts it, GetCurrentHistory
 * parses the reply, and the result is cut to a 06:00-to-05:00 window and sorted. GetNextInfo posts
 * day code 1, takes the first entry as the latest draw, and predicts the next issue number and
 * time with GetNextInfor's per-game schedule rules. FormatGameIndex keeps dmssc issue numbers in
 * one padded form throughout.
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
namespace win64.SourceSite.丹麦官网
{
    public class danmai : IGetLottery
    {
        private string _Host = "www.csj13666.com";
        public string Host
        {
            set { _Host = value; }
            get { return _Host; }
        }
        /// <summary>
        /// Value sent as "vcode" in the POST body. Any game missing here throws
        /// KeyNotFoundException inside the callers' try blocks.
        /// </summary>
        private Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            {GameType.dmpk,"9" },
            {GameType.dmssc,"10" },
            {GameType.dmjssc,"12" },
            {GameType.dmjscq,"13" }
            
        };


        /// <summary>
        /// 站点名称
        /// </summary>
        public string SiteName { get { return "丹麦官网"; } }

        /// <summary>
        /// 唯一标识符
        /// </summary>
        public string Guid { get { return "{4A964DDA-2E7C-4FC8-9EBA-1BB4424544E3}"; } }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        public List<GameType> SupportGame { get { return new List<GameType>() { GameType.dmpk, GameType.dmssc ,GameType.dmjssc,GameType.dmjscq}; } }

        /// <summary>
        /// 支持的模式
        /// </summary>
        public List<SiteMode> SupportMode { get { return new List<SiteMode>() { SiteMode.GetNextOpen, SiteMode.GetHistory }; } }
        private HttpHelper http = new HttpHelper()
        {
            Allowautoredirect = true,
            OutTime = 8000
        };
        /// <summary>
        /// Sends a form-encoded POST with XMLHttpRequest-style headers through the shared
        /// HttpHelper and returns only the response body.
        /// </summary>
        public string GetHistory(string url, string refer, string post)
        {
            var item = new HttpItem
            {
                URL = url,
                Method = "POST",
                Postdata = post,
                ContentType = "application/x-www-form-urlencoded; charset=UTF-8",
                Referer = refer,
                Accept = "application/json, text/javascript, */*; q=0.01",  
                Header = { { "Accept-Encoding", "gzip, deflate" } ,{"X-Requested-With","XMLHttpRequest"} },
                UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.400"
            };
            return http.SeedHttpItem(item).Html;
        }
        /// <summary>
        /// Sends a bodiless POST with the same headers, but through a new PerfectHttp per call and
        /// a 6000 timeout, not the shared helper.
        /// </summary>
        public string GetNext(string url, string refer)
        {
            var item = new HttpItemDIFF()
            {
                URL = url,
                Method = "POST",
                Referer = refer,
                Timeout = 6000,
                Accept = "application/json, text/javascript, */*; q=0.01",
                Header = { { "Accept-Encoding", "gzip, deflate" }, { "X-Requested-With", "XMLHttpRequest" } },
                UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.6788.400 QQBrowser/10.3.2727.400"
            };
            return new PerfectHttp().GetHtml(item, true).Html;
        }
        /// <summary>
        /// 格式化游戏id
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string FormatGameIndex(GameType Game, string index)
        {
            if (Game==GameType.dmssc)
            {
                return index.Substring(0, 8) + index.Substring(8).PadLeft(3, '0');
            }
            else return index;
        }

        /// <summary>
        /// Maps a calendar date to the site's day code by comparing yyyy-MM-dd strings with the
        /// local clock: today is 1, yesterday is 2, two days ago is 3, and anything else is -1. The
        /// time of day in date is ignored.
        /// </summary>
        public int GetInterval(DateTime date)
        {
            string wantdate = date.ToString("yyyy-MM-dd");
            string now = DateTime.Now.ToString("yyyy-MM-dd");
            if (wantdate.Equals(now))
            {
                return 1;
            }
            else
            {
               string  firstday= DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
                if (wantdate.Equals(firstday))
                {
                    return 2;
                }
                else
                {
                   string seconday = DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd");
                    if (wantdate.Equals(seconday))
                    {
                        return 3;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
        }
        /// <summary>
        /// Returns response bodies, not URLs, as a two-element list. The second element is always
        /// empty here, and both are empty when the date falls outside the three-day range.
        /// </summary>
        private List<string> GetPostUrl(GameType Game, DateTime date)
        {

            string firstlot = "";
            string secondlot = "";
            var intr = GetInterval(date);
            if (intr==-1)
            {
                return new List<string>() { firstlot, secondlot };
            }
            else
            {
                //针对时时彩设定
                string now = date.ToString("yyyy-MM-dd");
                if (now.Equals(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"))&&DateTime.Now.Hour>=0&&DateTime.Now.Hour<=4)
                {
                    intr = 2;
                }
               string  firsturl = string.Format("http://{0}/vs/getResult1.do", _Host);
               string  firstrefer = string.Format("http://{0}/", _Host);
               // For example, dmssc for yesterday posts "vcode=10&code=2".
               string firstpost = string.Format("vcode={0}&code={1}", GameStr[Game], intr);
                firstlot = GetHistory(firsturl, firstrefer, firstpost);
                                
                return new List<string>() { firstlot, secondlot };
            }        
        }


        /// <summary>
        /// Expects a top-level object whose "dataObject" array holds items with issueNo, issueTime
        /// and numbers. Each item is appended to result.HistoryList, which must already exist, with
        /// its issue number normalized by FormatGameIndex.
        /// </summary>
        public void GetCurrentHistory(string html, ref History_Day result, GameType Game)
        {
          var js=  new JavaScriptSerializer() ;
            var dict = js.Deserialize<dynamic>(html)["dataObject"] as object[];
            for (int i = 0; i < dict.Length; i++)
            {
                 var obj= dict[i] as Dictionary<string, object>;
                 var  index = FormatGameIndex(Game,obj["issueNo"].ToString());
                var time= obj["issueTime"].ToString();
                var nums = obj["numbers"].ToString();
                result.HistoryList.Add(new HistoryInfo()
                {
                    GameType = Game,
                    GameIndex = index,
                    OpenTime = Convert.ToDateTime(time),
                    OpenNums = nums.ObjectToListInt()
                });
            }
        }
        /// <summary>
        /// Dates outside today, yesterday and the day before return a History_Day with no
        /// HistoryList, no SourceSite and Ok not set here, so callers must not assume the list
        /// exists.
        /// </summary>
        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            var daytime = new List<string>() { DateTime.Now.ToString("yyyy-MM-dd"),
                DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"),
                DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd")};
            var a = new History_Day();
            if (!daytime.Contains(date.ToString("yyyy-MM-dd")))
            {
                return a;
            }
            a.HistoryList = new List<HistoryInfo>();
            a.DayTime = date;
            a.Ok = true;
            a.SourceSite = SiteName;

          

            try
            { 
                var urls = GetPostUrl(Game,date);
                string first = urls.First();
                string second = urls.Last();
                GetCurrentHistory(first, ref a,Game);
                // Only non-blank bodies are parsed; with the current GetPostUrl the second body is
                // empty, so this branch is skipped.
                if (second.NotNullOrWhite())
                {
                    GetCurrentHistory(second, ref a, Game);
                }
                // The window is open at both ends: for day D, a draw at exactly D 06:00:00 is
                // dropped, one at D 06:03 is kept, one at D+1 04:58 is kept, and anything from D+1
                // 05:00 to 06:00 is dropped.
                DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:00");
                DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:00");
                a.HistoryList = a.HistoryList.Where(x => x.OpenTime > StartTime && x.OpenTime < EndTime).ToList();               
                // Sorting makes the list ascending by open time whatever order the server used.
                a.HistoryList = a.HistoryList.OrderBy(x => x.OpenTime).ToList();             
                if (a.HistoryList == null || a.HistoryList.Count <= 0)
                {
                    a.Ok = false;
                    return a;
                }
                return a;
            }
            catch (Exception)
            {
                // Entries parsed before the failure stay in the list, possibly unfiltered, so only
                // Ok tells whether the data is usable.
                a.Ok = false;
                return a;
            }
        }
        /// <summary>
        /// Predicts the issue after the given one from the game, the last issue number and its open
        /// time. The branches are tested in order and the first match wins, so the special cases
        /// must stay above the general dmpk/dmssc and fallback rules. Except for the end-of-day
        /// case, the next number is the last one parsed as a long plus 1.
        /// </summary>
        public void GetNextInfor(GameType Game, string index, DateTime time, ref string nextIndex, ref DateTime nextTime)
        {
            // A dmssc issue ending in "380" counts as the day's last draw. The next number is the
            // following calendar day, taken from the first eight characters, plus "001", due three
            // minutes later. Any issue whose last three characters are 380 takes this branch.
            if (Game==GameType.dmssc&&index.EndsWith("380"))
            {
                nextIndex = Convert.ToDateTime(index.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " " + "00" + ":" + "00" + ":" + "00").AddDays(1).ToString("yyyyMMdd")+"001";
                nextTime = time.AddMinutes(3);
            }
            else if (Game == GameType.dmssc && index.EndsWith("080"))
            {
                nextIndex = (index.TryParseLong(false) + 1).ToString();
                nextTime =Convert.ToDateTime( index.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " " + "09" + ":" + "03" + ":" + "00");
            }
            else if (Game == GameType.dmpk&&time>=Convert.ToDateTime(time.ToString("yyyy-MM-dd")+" 04:01:00")&& time <= Convert.ToDateTime(time.ToString("yyyy-MM-dd") + " 04:02:00"))
            {
                nextIndex = (index.TryParseLong(false) + 1).ToString();
                nextTime = Convert.ToDateTime(index.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " " + "07" + ":" + "04" + ":" + "30");
            }
            else if (Game == GameType.dmpk||Game==GameType.dmssc)
            {
                nextIndex = (index.TryParseLong(false) + 1).ToString();
                nextTime =time.AddMinutes(3);
            }
            else if (Game == GameType.dmjssc && time >= Convert.ToDateTime(time.ToString("yyyy-MM-dd") + " 02:59:00") && time <= Convert.ToDateTime(time.ToString("yyyy-MM-dd") + " 03:01:00"))
            {
                nextIndex = (index.TryParseLong(false) + 1).ToString();
                nextTime = Convert.ToDateTime(index.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " " + "07" + ":" + "31" + ":" + "15");
            }
            else if (Game == GameType.dmjscq && time >= Convert.ToDateTime(time.ToString("yyyy-MM-dd") + " 02:59:00") && time <= Convert.ToDateTime(time.ToString("yyyy-MM-dd") + " 03:01:00"))
            {
                nextIndex = (index.TryParseLong(false) + 1).ToString();
                nextTime = Convert.ToDateTime(index.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " " + "09" + ":" + "31" + ":" + "15");
            }
            else
            {
                nextIndex = (index.TryParseLong(false) + 1).ToString();
                nextTime = time.AddSeconds(75);
            }
        }
        /// <summary>
        /// 返回下一期
        /// </summary>
        /// <returns></returns>
        public NextInfo GetNextInfo(GameType Game)
        {
            var result = new NextInfo();
            try
            {
                //第一次
                
                string firsturl = string.Format("http://{0}/vs/getResult1.do", _Host);
                string firstrefer = string.Format("http://{0}/", _Host);
                string firstpost = string.Format("vcode={0}&code={1}", GameStr[Game],1);
                string firstlot = GetHistory(firsturl, firstrefer, firstpost);

                            
                
                var js = new JavaScriptSerializer();
                var dict = js.Deserialize<dynamic>(firstlot)["dataObject"]  as object[];
                var obj = dict[0] as Dictionary<string, object>;
                var  lastIndex = FormatGameIndex(Game,obj["issueNo"].ToString());
                var lastime = obj["issueTime"].ToString();
                var lasttime= Convert.ToDateTime(lastime);
                var nums= obj["numbers"].ToString();
                var @int = nums.ObjectToListInt();
                // These defaults are always overwritten, because every branch of GetNextInfor
                // assigns both values.
                DateTime nextime = DateTime.Now;
                string nextIndex = "";
                GetNextInfor(Game, lastIndex, lasttime, ref nextIndex, ref nextime);
                
                
                // This replaces the earlier NextInfo, so Ok must be set again after LastOpen is
                // filled.
                result = new NextInfo()
                {
                    GameIndex = FormatGameIndex(Game, nextIndex),
                    GameType = Game,
                    OpenTime = nextime,
                    SourceState = SiteName,
                    Msg = "获取成功"
                };
                result.LastOpen = new HistoryInfo()
                {
                    GameIndex = FormatGameIndex(Game, lastIndex),
                    GameType = Game,
                    OpenTime = lasttime,
                    OpenNums = new List<int>(@int)

                };
                result.Ok = true;
                return result;
            }
            catch (Exception)
            {
                result.Ok = false;

                result.Msg = "获取开奖信息失败";
                return result;
            }
        }
    }
}
