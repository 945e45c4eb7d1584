/*
 * Pulls draw results for four games from a web API that serves one day's sessions per lottery id,
 * and turns each session into a HistoryInfo. GetDayHistory fetches the given date and the next one
 * through GetPostUrl, parses both with GetCurrentHistory, and keeps only draws from 07:04 to 04:04
 * the next morning. GetNextInfo reads the current day's list, takes its first entry as the latest
 * draw and works out the following draw from it. Open times are not read from the response; they
 * come from the session number, a per-game start time and a fixed five-minute step.
 */
using System;
using Class_tools;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;

namespace win64.SourceSite.EOS
{
    public class EOS开奖 : IGetLottery
    {
        public string Host { get => _Host; set => _Host = value; }
        public string SiteName => "EOS开奖";
        public string Guid => "{EDE8079A-BA68-416D-A35A-0D80092FA101}";
        public List<GameType> SupportGame => new List<GameType>() {
            GameType.eospk,
            GameType.eosssc,
            GameType.eosxyft,
            GameType.eosfive
        };
        public List<SiteMode> SupportMode => new List<SiteMode>() {
            SiteMode.GetHistory,
            SiteMode.GetNextOpen
        };
        /// <summary>
        /// Base address put in front of every API path; the Host property reads and writes it.
        /// </summary>
        public string _Host = "https://webapi.qklcp.co";
        HttpHelper http = new HttpHelper() { OutTime = 8000 };
        /// <summary>
        /// Lottery id sent as the lottery_id query value for each game; a game missing here throws
        /// KeyNotFoundException, which the callers catch.
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>
        {
            { GameType.eospk,"2"},
            { GameType.eosssc,"1"},
            { GameType.eosxyft,"4"},
            { GameType.eosfive,"5"}
        };
        /// <summary>
        /// Time of day at which session 1 of each game opens; later sessions follow every five
        /// minutes from it.
        /// </summary>
        public Dictionary<GameType, string> GameTimeStr = new Dictionary<GameType, string>
        {
            { GameType.eospk,"00:01:00"},
            { GameType.eosssc,"00:00:00"},
            { GameType.eosxyft,"00:03:00"},
            { GameType.eosfive,"00:04:00"}
        };

        /// <summary>
        /// Returns the raw response bodies for date and date+1, in that order, so draws that run
        /// past midnight can be covered.
        /// </summary>
        public List<string> GetPostUrl(GameType Game, DateTime date)
        {
            string url = "";
            string url2 = "";
            string p = string.Format(@"{0}/api/get_session_data?lottery_id={1}&date={2}", _Host, GameStr[Game], date.ToString("yyyy-MM-dd"));
            url = http.SeedGet(p);
            p = string.Format(@"{0}/api/get_session_data?lottery_id={1}&date={2}", _Host, GameStr[Game], date.AddDays(1).ToString("yyyy-MM-dd"));
            url2 = http.SeedGet(p);
            return new List<string>() { url, url2 };
        }
        public void GetCurrentHistory(ref History_Day result, string html, GameType Game, DateTime date)
        {
            JavaScriptSerializer J = new JavaScriptSerializer();
            // Expects a root object whose "data" member is an array of sessions; if that member is
            // missing or not an array, array is null and the loop throws.
            object[] array = (J.Deserialize<object>(html) as dynamic)["data"] as object[];
            for (int i = 0; i < array.Length; i++)
            {
                Dictionary<string, object> dic = array[i] as Dictionary<string, object>;
                string rowIndex = dic["session_no"].ToString();
                object[] dres = dic["lottery_numbers"] as object[];
                List<int> nums = new List<int>();
                for (int j = 0; j < dres.Length; j++)
                {
                    // Each lottery_numbers entry is converted to an int, keeping the source order.
                    int l = Class_tools.Tu_string.TryParseInt(dres[j]);
                    nums.Add(l);
                }
                // session_no starts with yyyyMMdd; dashes are inserted and the game's start time
                // is appended, so for eospk this gives that date at 00:01:00.
                DateTime sttime = Convert.ToDateTime((rowIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " " + GameTimeStr[Game]));
                int step = Class_tools.Tu_string.TryParseInt((rowIndex.Substring(8)));
                // The digits after the date are the session number; session 3 of eospk opens at
                // 00:01 + (3-1)*5 minutes = 00:11.
                DateTime optime = sttime.AddMinutes((step - 1) * 5);
                result.HistoryList.Add(new HistoryInfo() { GameType = Game, GameIndex = rowIndex, OpenTime = optime, OpenNums = nums });
            }

        }

        public History_Day GetDayHistory(GameType Game, DateTime date)
        {
            History_Day historyDay = new History_Day();
            historyDay.HistoryList = new List<HistoryInfo>();
            historyDay.DayTime = date;
            historyDay.Ok = true;
            historyDay.SourceSite = SiteName;
            try
            {
                var res = GetPostUrl(Game, date);
                var result = res.First();
                var result2 = res.Last();

                GetCurrentHistory(ref historyDay, result, Game, date);
                // The next day's body is only parsed when it is non-empty, while any failure on
                // the first body ends in the catch with Ok false.
                if (Class_tools.Tu_string.NotNullOrWhite(result2))
                {
                    GetCurrentHistory(ref historyDay, result2, Game, date.AddDays(1));
                }
                DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 07:04");
                DateTime EndTime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 04:04");

                // Both bounds are strict: draws exactly at 07:04 or 04:04 are dropped, as are
                // next-day draws after 04:04.
                historyDay.HistoryList = historyDay.HistoryList.Where(b => b.OpenTime > StartTime && b.OpenTime < EndTime).ToList();

                // An empty list after filtering marks the day as failed even though no exception
                // occurred.
                if (historyDay.HistoryList == null || historyDay.HistoryList.Count <= 0)
                {
                    historyDay.Ok = false;
                    return historyDay;
                }

                return historyDay;
            }
            catch (Exception ex)
            {
                historyDay.Ok = false;
                return historyDay;
            }
        }

        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo nextInfo = new NextInfo();
            try
            {
                string url = string.Format(@"{0}/api/get_session_data?lottery_id={1}&date={2}", _Host, GameStr[Game], DateTime.Now.ToString("yyyy-MM-dd"));
                var resultStr = http.SeedGet(url);
                JavaScriptSerializer J = new JavaScriptSerializer();

                object[] array = (J.Deserialize<object>(resultStr) as dynamic)["data"] as object[];
                // Treats the first element as the most recent draw; an empty data array throws and
                // yields Ok false.
                var dic = array[0] as Dictionary<string, object>;
                string rowIndex = dic["session_no"].ToString();
                object[] dres = dic["lottery_numbers"] as object[];
                List<int> nums = new List<int>();
                for (int j = 0; j < dres.Length; j++)
                {
                    int l = Class_tools.Tu_string.TryParseInt(dres[j]);
                    nums.Add(l);
                }

                DateTime sttime = Convert.ToDateTime((rowIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-") + " " + GameTimeStr[Game]));
                int step = Class_tools.Tu_string.TryParseInt((rowIndex.Substring(8)));
                DateTime optime = sttime.AddMinutes((step - 1) * 5);
                // The next draw is assumed to come one five-minute step after the last one.
                DateTime nexttime = optime.AddMinutes(5);
                // The next issue is the numeric session_no plus one; 288 sessions of 5 minutes
                // fill 24 hours, so after session 288 the number rolls over to the next day's 001.
                string nextGameIndex = (Class_tools.Tu_string.TryParseLong(rowIndex)+1).ToString();
                if (rowIndex.EndsWith("288"))
                {
                    nextGameIndex = sttime.AddDays(1).ToString("yyyyMMdd") + "001";
                }
                nextInfo.LastOpen = new HistoryInfo() { GameIndex = rowIndex, OpenTime = optime, OpenNums = nums,GameType= Game };
                nextInfo.GameType = Game;
                nextInfo.GameIndex =  nextGameIndex;
                nextInfo.OpenTime = nexttime;
                nextInfo.SourceState = SiteName;
                nextInfo.Msg = "获取成功";
                nextInfo.Ok = true;
                return nextInfo;
            }
            catch (Exception e)
            {
                nextInfo.Ok = false;
                return nextInfo;
            }
        }
    }
}
