/*
 * Shared static helpers for lottery game types, mostly extension methods on GameType. Games are
 * grouped into families by the static lists at the bottom. ExceptGame reads those lists, and the
 * position and number-range lookups dispatch through it, so a game's list membership decides which
 * family settings it receives. Period indexes are normalized, checked for known day rollovers and
 * gaps, and compared against per-game daily counts, with results that depend on the current clock
 * time. For every game except xgpm a trading day starts in the early morning rather than at
 * midnight, and 21-number taiwanbg draws are reduced to five digits; the class also sets
 * process-wide TLS options and parses HTML into HtmlAgilityPack nodes.
 */
using Class_tools;
using Class_tools.Class;
using Class_tools.Struct;
using HtmlAgilityPack;
using LotteryData.Enums;
using LotteryData.Modes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Web;

namespace LotteryData
{
    /// <summary>
    /// Holds no instance state; the public static lists below are shared by every caller of
    /// ExceptGame and GetLastFailNot.
    /// </summary>
    public static class LotteryTools{
        #region 

        public static void SetCertificatePolicy()
        {
            // Attaches the handler to the process-wide ServicePointManager callback, so it affects
            // every HTTPS request made through that stack; because it uses +=, each call attaches
            // one more copy of the same handler.
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }

        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors error)
        {
            // Accepts the server certificate only when the platform's own chain and name checks
            // raised no SslPolicyErrors flags.
            return error == SslPolicyErrors.None;
        }

        public static void GetSSL()
        {
            try
            {
                // Replaces the process-wide protocol set used by later connections; if the runtime
                // rejects the combination, the empty catch swallows the exception and the previous
                // setting stays in place.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls12;
            }
            catch (Exception)
            {
            }
        }

        #region  
        /// <summary>
        /// Matching is by exact value, not by family through ExceptGame, so a pkList member such as
        /// jssc still gets null; xyft and xyft168 share FtGameIndex, and callers must handle the
        /// null returned for every other game.
        /// </summary>
        public static IGameIndex GetCutGameIndex(this GameType game)
        {
            if (game == GameType.pk10Class)
            {
                return new Pk10GameIndex();
            }
            else if (game == GameType.sscClass)
            {
                return new SscGameIndex();
            }
            else if (game == GameType.klcClass)
            {
                return new SfGameIndex();
            }
            else if (game == GameType.ncClass)
            {
                return new NcGameIndex();
            }
            else if (game == GameType.xyft || game == GameType.xyft168)
            {
                return new FtGameIndex();
            }
            return null;
        }

        #endregion
        #region htmldom
        /// <summary>
        /// Parses the markup with HtmlAgilityPack and returns the document's root node, from which
        /// the whole parsed tree stays reachable through its children and OwnerDocument.
        /// </summary>
        public static HtmlNode GetNode(this string html)
        {
            HtmlDocument document = new HtmlDocument();
            document.LoadHtml(html);
            HtmlNode node = document.DocumentNode;
            return node;
        }
        #endregion

        /// <summary>
        /// Gives the expected number of periods in one full day for the five base games. A result
        /// of 0 means unknown, and GetLastFailNot then skips its count check; GetLastFailNot also
        /// overrides four of these values after a cutoff day.
        /// </summary>
        public static int GetGameIndexCount(GameType game)
        {
            if (game == GameType.pk10Class)
            {
                return 179;
            }
            else if (game == GameType.sscClass)
            {
                return 120;
            }
            else if (game == GameType.klcClass)
            {
                return 84;
            }
            else if (game == GameType.ncClass)
            {
                return 97;
            }
            else if (game == GameType.xyft || game == GameType.xyft168)
            {
                return 180;
            }
            return 0;
        }
        public static bool GetJSFailNot(List<HistoryInfo> HistoryList)
        {
            return true;
        }
        /// <summary>
        /// Returns false when a finished day is short of its expected count, or when a day still in
        /// progress has a gap between consecutive periods. The checks read the wall-clock time, so
        /// the same input can pass at one moment and fail at another.
        /// </summary>
        public static bool GetLastFailNot(GameType Game, DateTime date, List<HistoryInfo> HistoryList)
        {
            // A hard-coded sscClass day is accepted without any check.
            if (Game == GameType.sscClass && date.ToString("yyyy-MM-dd").Equals("2018-01-24"))
            {
                return true;
            }
            // One hard-coded xyft day is accepted only when exactly 168 entries were collected.
            if (Game == GameType.xyft && date.ToString("yyyy-MM-dd").Equals("2019-04-07") && HistoryList!=null && HistoryList.Count==168)
            {
                return true;
            }
            // Further xyft days listed in the static field named list are accepted
            // unconditionally.
            if (Game == GameType.xyft && list.Contains(date.ToString("yyyy-MM-dd")))
            {
                return true;
            }
            // The day's draw window runs from 06:03 on date to 05:00 the next morning;
            // DateTime.Parse reads the composed text with the current culture.
            DateTime starttime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 06:03");
            DateTime endtime = DateTime.Parse(date.AddDays(1).ToString("yyyy-MM-dd") + " 05:00");
            // retime is true while now lies inside that window. Example: for a Monday date, Monday
            // 23:00 gives true and Tuesday 05:30 gives false.
            bool retime = starttime.Subtract(DateTime.Now).TotalSeconds < 0 && DateTime.Now.Subtract(endtime).TotalSeconds < 0;
            // A past day outside its window is treated as finished and must hold a complete count.
            // A future date outside the window skips both branches and returns true.
            if (!retime && date.Subtract(DateTime.Now).TotalSeconds < 0)
            {
                var count = GetGameIndexCount(Game);
                // After the hard-coded cutoff day, the expected counts for pk10Class, sscClass,
                // klcClass and ncClass are replaced by smaller fixed values.
                if (Game == GameType.pk10Class && date > System.Convert.ToDateTime("2019-02-11 00:00"))
                {
                    count = 44;
                }
                if (Game == GameType.sscClass && date > System.Convert.ToDateTime("2019-02-11 00:00"))
                {
                    count = 59;
                }
                if (Game == GameType.klcClass && date > System.Convert.ToDateTime("2019-02-11 00:00"))
                {
                    count = 42;
                }
                if (Game == GameType.ncClass && date > System.Convert.ToDateTime("2019-02-11 00:00"))
                {
                    count = 59;
                }
                // && binds tighter than ||. A null list always fails, while a count of 0 skips the
                // length comparison. Example: sscClass after the cutoff with 58 entries returns
                // false.
                if (HistoryList == null || count > 0 && count != HistoryList.Count)
                {
                    return false;
                }
            }else if(retime && HistoryList != null && HistoryList.Count > 0)
            {
                // During the live window, the collected entries are sorted by numeric index and
                // each neighbouring pair is checked for a gap.
                var jd = HistoryList.OrderBy(a => a.GameIndex.TryParseLong()).ToList();
                for(int i = 1; i < jd.Count; i++)
                {
                    if (Game == GameType.pk10Class)
                    {
                        // For pk10Class the full numeric indexes must differ by exactly 1; for
                        // example, 733001 followed by 733003 fails.
                        if (!(jd[i].GameIndex.TryParseLong() - jd[i-1].GameIndex.TryParseLong()  == 1))
                        {
                            return false;
                        }
                    }
                    // The last three characters are read as the period within the day, so
                    // Substring throws for an index shorter than three characters. The previous
                    // entry is cut at the current entry's length, so both indexes are assumed to
                    // have equal length.
                    int now = jd[i].GameIndex.Substring(jd[i].GameIndex.Length - 3, 3).TryParseInt();
                    int last = jd[i-1].GameIndex.Substring(jd[i].GameIndex.Length - 3, 3).TryParseInt();
                    #region 时时彩和广西快乐彩
                    // A period numbered 1 must follow period 59 (the day rollover); any other
                    // period must be exactly one above the previous one and may not follow 59.
                    // Example: 058→059 and 059→001 pass, while 059→002 and 010→012 fail.
                    if (Game == GameType.sscClass)
                    {
                        if (now == 1)
                        {
                            if (last != 59)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (last == 59)
                            {
                                return false;
                            }
                            else
                            {
                                if (!(now - last == 1))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    #endregion
                    #region 新彩
                    // ncClass uses the same rollover after period 59 as sscClass.
                    if (Game == GameType.ncClass)
                    {
                        if (now == 1)
                        {
                            if (last != 59)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (last == 59)
                            {
                                return false;
                            }
                            else
                            {
                                if (!(now - last == 1))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    #endregion
                    #region K3
                    // These games allow no rollover inside the checked list: each period must be
                    // exactly one above the previous, so 180→001 fails.
                    if (Game == GameType.klcClass || Game == GameType.xyft|| Game == GameType.xyft168)
                    {
                        if (!(now - last == 1))
                        {
                            return false;
                        }
                    }
                    #endregion
                }
            }
            // Reached when no rule rejected the list. Games other than those named above pass the
            // live check without any inspection.
            return true;
        }

        public static bool GetFailNot(GameType game,DateTime date, List<HistoryInfo> HistoryList)
        {
            return true;
        }
        /// <summary>
        /// 获取彩种期号
        /// </summary>
        /// <param name="game"></param>
        /// <param name="gameIndex"></param>
        /// <returns></returns>
        public static string FormatGameIndex(this GameType game, string gameIndex)
        {
            string funcName = "格式化期号";
            // Blank input yields an empty string instead of reaching Trim.
            if (gameIndex.IsNullOrWhiteSpace())
            {
                return "";
            }
            gameIndex = gameIndex.Trim();
            if (game == GameType.sscClass ||
                game == GameType.ncClass ||
                game == GameType.klcClass ||
                game == GameType.xyft||
                game == GameType.xyft168 ||
                game == GameType.gdfive ||
                game == GameType.xjssc ||
                game == GameType.sdfive ||
                game == GameType.jsk3 ||
                game == GameType.gxk3
                )
            {
                // A short bare period such as "7" is zero-padded to "007" and prefixed with the
                // wall-clock date as yyyyMMdd, not the shifted day from GetToDay.
                if (gameIndex.Length < 4)
                {
                    gameIndex = gameIndex.PadLeft(3, '0');
                    gameIndex = DateTime.Now.ToString("yyyyMMdd") + gameIndex;
                }
                // An index that starts with neither this year's nor last year's four digits is
                // taken to carry a two-digit year and gets "20" prepended. Allowing last year
                // keeps indexes from late in the old year valid in early January.
                if (!gameIndex.StartsWith(DateTime.Now.Year.ToString())
                    && !gameIndex.StartsWith((Convert.ToInt32(DateTime.Now.Year) - 1).ToString()))
                {
                    gameIndex = "20" + gameIndex;
                }
                // A 10-character result is a date plus a two-digit period, so a 0 is inserted
                // before the last two digits to widen the period to three. Example: "yyMMdd05"
                // becomes "20yyMMdd05" and then "20yyMMdd005".
                if (gameIndex.Length == 10)
                {
                    gameIndex = gameIndex.Insert(gameIndex.Length - 2, "0");

                }
            }
            // Games outside the list are returned trimmed but otherwise unchanged.
            return gameIndex;
        }

        /// <summary>
        /// 获取彩种对应位置
        /// </summary>
        public static List<int> GetGameScopeLoation(this GameType gameType)
        {
            string funcName = "获取彩种号码范围";
            List<int> list = new List<int>();

            // Branches match by family through ExceptGame, so every member of a family list gets
            // that family's positions, and the first matching branch wins.
            if (gameType.ExceptGame(GameType.pk10Class))
            {//PK10
                list = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            }
            else if (gameType.ExceptGame(GameType.sscClass))
            {//时时彩
                list = new List<int>() { 1, 2, 3, 4, 5 };
            }
            else if (gameType.ExceptGame(GameType.ncClass))
            {//极速赛车
                // This branch covers all of klcList, so klcClass, happync, hqklc and hqklcsd also
                // get eight positions.
                list = new List<int>() { 1, 2, 3, 4, 5,6,7,8 };
            }
            else if (gameType.ExceptGame(GameType.gdfive))
            {//广东快乐十分
                list = new List<int>() { 1, 2, 3, 4, 5 };
            }
            else if (gameType.ExceptGame(GameType.gxklc))
            {//广西快乐彩
                list = new List<int>() { 1, 2, 3, 4, 5 };
            }
            else if (gameType.ExceptGame(GameType.eth3D))
            {//ETH3D
                // Through d3List, this branch also serves eth3L.
                list = new List<int>() { 1, 2, 3 };
            }
            else if (gameType.ExceptGame(GameType.jsk3))
            {//江苏快3
            }
            else
            {
                
            }
            // The k3 family and games in no family get an empty list, so callers iterating over
            // positions do nothing for them.
            return list;

        }
        /// <summary>
                 /// 获取彩种号码范围
                 /// </summary>
        public static List<int> GetGameScopeNum(this GameType gameType)
        {
            string funcName = "获取彩种号码范围";
            List<int> list = new List<int>();
            
            // Uses the same family dispatch as GetGameScopeLoation but returns the possible ball
            // values; the ssc and d3 families share the digits 0–9.
            if (gameType.ExceptGame(GameType.pk10Class))
            {//PK10
                list = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            }
            else if (gameType.ExceptGame(GameType.sscClass)|| gameType.ExceptGame(GameType.eth3D))
            {//时时彩
                list = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            }
            else if (gameType.ExceptGame(GameType.gdfive))
            {//广东快乐十分
                list = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
            }
            else if (gameType.ExceptGame(GameType.ncClass))
            {//极速赛车
                // The whole klc family (klcClass, ncClass, happync, hqklc, hqklcsd) draws from 1
                // to 20.
                list = new List<int>() {1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20 };
            }
            else if (gameType.ExceptGame(GameType.gxklc))
            {//广西快乐彩
                list = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20,21 };
            }
            else if (gameType.ExceptGame(GameType.jsk3))
            {//江苏快3
                list = new List<int>() { 1, 2, 3, 4, 5, 6};
            }
            else
            {
            }
            // Games in no family get an empty range.
            return list;
        }
        /// <summary>
        /// 克隆结构体
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static HistoryInfo Clone(this HistoryInfo info)
        {
            // Makes a deep copy through a JSON round trip, so the copy's OpenNums is a separate
            // list instance; only members the serializer writes survive the copy.
            return ObjectHelper.JsonParse<HistoryInfo>(ObjectHelper.JsonSerialize(info));
        }

        /// <summary>
        /// 是否相通
        /// </summary>
        /// <param name="game"></param>
        /// <param name="byGame"></param>
        /// <returns></returns>
        public static bool ExceptGame(this GameType game,GameType byGame)
        {
            // Two games are related when they are equal, or when the first list that contains game
            // also contains byGame. A game found in no list relates only to itself. Example: xyft
            // and jssc are both in pkList, giving true; xyft and sscClass give false.
            if(game == byGame)
            {
                return true;
            }
            if (pkList.Contains(game))
            {
                return pkList.Contains(byGame);
            }
            if (sscList.Contains(game))
            {
                return sscList.Contains(byGame);
            }
            if (klcList.Contains(game))
            {
                return klcList.Contains(byGame);
            }
            if (fiveList.Contains(game))
            {
                return fiveList.Contains(byGame);
            }
            if (gxList.Contains(game))
            {
                return gxList.Contains(byGame);
            }
            if (k3List.Contains(game))
            {
                return k3List.Contains(byGame);
            }
            if (d3List.Contains(game))
            {
                return d3List.Contains(byGame);
            }
            return false;
        }

        /// <summary>
        /// 天数加减
        /// </summary>
        /// <param name="game">彩种</param>
        /// <returns></returns>
        public static DateTime GetToDay(this GameType game)
        {
            // xgpm uses the calendar day; every other game treats times before 06:00 as belonging
            // to the previous day, so 03:30 counts as yesterday.
            if (game == GameType.xgpm)
            {
                return DateTime.Now;
            }
            else
            {
                var toDay = DateTime.Now;
                if (toDay.Hour < 6)
                {
                    toDay = toDay.AddDays(-1);
                }
                return toDay;
            }
        }

        /// <summary>
        /// 获取期号查询时间范围
        /// </summary>
        /// <param name="game"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static ScopeTime GetGameScopeTime(this GameType game,DateTime time)
        {
            // xgpm's window runs from midnight to midnight. Tu_string.SmallTime supplies the date
            // part, and TryParseTime parses the composed text.
            if(game== GameType.xgpm)
            {
                return new ScopeTime()
                {
                    StartTime=(Tu_string.SmallTime(time) + " 00:00").TryParseTime(),
                    EndTime = (Tu_string.SmallTime(time.AddDays(1)) + " 00:00").TryParseTime()
                };
            }
            else
            {
                DateTime StartTime = DateTime.Now, EndTime = DateTime.Now;

                // hljssc and hljscq run from 06:00 to 05:00 the next day, and all other games from
                // 07:00 to 06:00, so each of these windows spans 23 hours.
                if (game == GameType.hljssc ||
                    game == GameType.hljscq)
                {
                    StartTime = (Tu_string.SmallTime(time) + " 06:00").TryParseTime();
                    EndTime = (Tu_string.SmallTime(time.AddDays(1)) + " 05:00").TryParseTime();
                }
                else
                {
                    StartTime = (Tu_string.SmallTime(time) + " 07:00").TryParseTime();
                    EndTime = (Tu_string.SmallTime(time.AddDays(1)) + " 06:00").TryParseTime();
                }
                return new ScopeTime()
                {
                    StartTime = StartTime,
                    EndTime = EndTime
                };
            }
        }

        /// <summary>
        /// Sort List
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static int SortList(int a,int b)
        {
            // Comparison for List.Sort that returns the sign directly instead of computing a - b,
            // which avoids overflow when the values are far apart.
            if (a > b)
            {
                return 1;
            }else if (a < b)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// convert LotteryFive
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<int> ConvertLottery(List<int> list)
        {
            // Expects at least 21 numbers. The caller's list is changed in place: its last number
            // is dropped and the rest are sorted in ascending order.
            list.RemoveAt(list.Count - 1);
            list.Sort(SortList);
            var gameList = new List<int>();
            // The first 20 sorted numbers form five consecutive groups of four, and each group
            // contributes only the last decimal digit of its sum. Example: sorted 1..20 gives sums
            // 10, 26, 42, 58 and 74, and the result [0, 6, 2, 8, 4].
            for(int i = 0; i < 5; i++)
            {
                int count = 0;
                for (int j = 0; j < 4; j++)
                {
                    count += list[i*4+j];
                }
                // Takes the last character of the decimal text, so a negative sum such as -13 also
                // yields 3.
                var num = count.ToString().Last().ToString().TryParseInt();
                gameList.Add(num);
            }
            return gameList;
        }

        /// <summary>
        /// TaiWan Lottery
        /// </summary>
        /// <param name="Game"></param>
        /// <param name="list">List</param>
        /// <returns></returns>
        public static List<int> taiwanLottery(GameType Game, List<int> list)
        {
            // Only taiwanbg draws are converted; other games get the same list instance back
            // unchanged.
            if (Game == GameType.taiwanbg)
            {
                var temp = new List<int>();
                var listCount = list.Count;
                // A taiwanbg draw with any count other than 21 yields an empty list, which
                // taiwanHistory treats as a failure.
                if (listCount == 21)
                {
                    // ConvertLottery mutates the list it receives, so the entry's original
                    // OpenNums loses its last number and becomes sorted.
                    temp = new List<int>(ConvertLottery(list));
                }
                if (listCount == 21 && temp.Count == 5)
                {
                    return new List<int>(temp);
                }
                else
                {
                    return new List<int>();
                }
            }
            return list;
        }
        /// <summary>
        /// TaiWan History
        /// </summary>
        /// <param name="Game"></param>
        /// <param name="list">List</param>
        /// <returns></returns>
        public static bool taiwanHistory(GameType Game, ref List<HistoryInfo> list)
        {
            // Replaces each entry's OpenNums in place. The first entry whose result does not hold
            // exactly five numbers stops the loop and returns false, leaving earlier entries
            // already converted. For games other than taiwanbg, any entry without exactly five
            // numbers also fails.
            for(int i = 0; i < list.Count; i++)
            {
                var temp = taiwanLottery(Game, list[i].OpenNums);
                if (temp.Count != 5)
                {
                    return false;
                }
                list[i].OpenNums = temp;
            }
            return true;
        }

        /// <summary>
        /// 获取彩种奖期下一期
        /// </summary>
        /// <param name="Game"></param>
        /// <param name="nextGameIndex">最新一期期号</param>
        /// <param name="historyGameIndex">当前一期数期号</param>
        /// <returns></returns>
        public static bool GetGameLottery(GameType Game,long nextGameIndex,long historyGameIndex)
        {
            // Returns true only when the pair of indexes matches a known jump for the game: either
            // the last period of a day followed by the first of the next, or a fixed in-day gap.
            // Ordinary consecutive periods return false.
            var nextGameIndexStr = nextGameIndex.ToString();
            var historyGameIndexStr = historyGameIndex.ToString();
            #region 以太坊幸运飞艇/以太坊幸运飞艇(新版)/以太坊Lucky5或Lucky3/以太坊F1/以太坊Lottery/以太坊Lucky飞艇/以太坊Lucky分分彩
            // The tests compare suffixes of the decimal text. Example: for ethAirship, a history
            // index ending in 0288 followed by a next index ending in 0001 is a day boundary.
            if ((Game== GameType.ethAirship || Game == GameType.ethLottery) && nextGameIndexStr.EndsWith("0001") && historyGameIndexStr.EndsWith("0288"))
            {
                return true;
            }
            if((Game == GameType.ethLucky5 || Game == GameType.ethF1 || Game == GameType.eth3L) && nextGameIndexStr.EndsWith("0001") && historyGameIndexStr.EndsWith("0720"))
            {
                return true;
            }
            if (Game==GameType.eth3D && nextGameIndexStr.EndsWith("0001") && historyGameIndexStr.EndsWith("1440"))
            {
                return true;
            }
            if (Game == GameType.xyssc && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("120"))
            {
                return true;
            }
            #endregion
            #region 利升PK10或五分彩
            if ((Game==GameType.lvpk10 || Game==GameType.lvdc5) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("400"))
            {
                return true;
            }
            #endregion
            #region 恩平幸运赛车或恩平超级5
            if ((Game == GameType.epspk || Game == GameType.superk5) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("570"))
            {
                return true;
            }
            #endregion
            #region 恩平北京赛车
            if (Game == GameType.epspk300 && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("228"))
            {
                return true;
            }
            #endregion
            #region 皇钱时时彩
            // The hq trio also accepts a jump from period 080 to period 181.
            if ((Game == GameType.hqjssc || Game == GameType.hqjscq || Game == GameType.hqklc) && ((nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("480")) || (nextGameIndexStr.EndsWith("181") && historyGameIndexStr.EndsWith("080"))))
            {
                return true;
            }
            #endregion
            #region 幸运28/另一个欢乐28/3D欢乐结
            if ((Game == GameType.happypk || Game == GameType.happyssc || Game == GameType.happync || Game == GameType.dmssc) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("380"))
            {
                return true;
            }
            #endregion
            #region 属维新系
            if ((Game == GameType.newbwhappypk || Game == GameType.newbwhappyssc) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("381"))
            {
                return true;
            }
            #endregion
            #region 广西快乐彩
            if(Game == GameType.gxklc && nextGameIndexStr.EndsWith("01") && historyGameIndexStr.EndsWith("40"))
            {
                return true;
            }
            #endregion
            #region 星空新疆时时彩
            if (Game == GameType.xjssc && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("048"))
            {
                return true;
            }
            #endregion
            #region 天津时时彩
            if (Game == GameType.xjssc && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("042"))
            {
                return true;
            }
            #endregion
            #region 时时彩和新彩
            if ((Game == GameType.sscClass || Game == GameType.ncClass) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("059")) 
            {
                return true;
            }
            #endregion
            #region 皇钱十分彩
            // The sd variants accept a fixed jump between two four-digit period numbers rather
            // than a return to 0001.
            if (Game == GameType.hqjsscsd && nextGameIndexStr.EndsWith("0434") && historyGameIndexStr.EndsWith("0193"))
            {
                return true;
            } 
            if (Game == GameType.hqklcsd && nextGameIndexStr.EndsWith("0434") && historyGameIndexStr.EndsWith("0193"))
            {
                return true;
            }
            if (Game == GameType.hqjscqsd && nextGameIndexStr.EndsWith("0433") && historyGameIndexStr.EndsWith("0192"))
            {
                return true;
            }
            #endregion
            #region 商港幸运飞艇和商港时时彩
            if ((Game == GameType.sgft || Game == GameType.sgssc) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("288"))
            {
                return true;
            }
            // Besides the end-of-day rollover at 288, sgft and sgssc also accept a jump from 072
            // to 085.
            if ((Game == GameType.sgft || Game == GameType.sgssc) && nextGameIndexStr.EndsWith("085") && historyGameIndexStr.EndsWith("072"))
            {
                return true;
            }

            #endregion
            #region 幸运飞艇
            if ((Game == GameType.xyft || Game== GameType.xyft168 || Game == GameType.newbwxyft) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("180"))
            {
                return true;
            }
            #endregion
            #region 欣盛幸运飞艇
            if (Game == GameType.comxyft && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("228"))
            {
                return true;
            }
            #endregion
            #region 欣盛幸运飞艇M3和欣盛时时彩M3
            if ((Game == GameType.comxyftm3 ) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("380"))
            {
                return true;
            }
            if ((Game == GameType.comxysscm3) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("320"))
            {
                return true;
            }
            #endregion
            #region 金诺达赛车(Pk10)和时时彩
            if ((Game == GameType.jndpk10 || Game == GameType.jndssc) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("234"))
            {
                return true;
            }
            #endregion
            #region E速时时彩和PK10
            if ((Game == GameType.eospk || Game == GameType.eosssc || Game == GameType.eosxyft) && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("288"))
            {
                return true;
            }
            #endregion
            #region 福利时时彩
            if (Game == GameType.newwsklssc  && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("570"))
            {
                return true;
            }
            #endregion
            #region 江苏快三
            if (Game == GameType.jsk3  && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("041"))
            {
                return true;
            }
            #endregion
            #region 广西快三
            if (Game == GameType.gxk3  && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("040"))
            {
                return true;
            }
            #endregion
            #region 天津时时彩
            if (Game == GameType.tjssc && nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("042"))
            {
                return true;
            }
            #endregion
            #region 易速五分彩
            // eosfive accepts both the 288→001 rollover and a 049→086 jump.
            if (Game == GameType.eosfive && ((nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("288")) || (nextGameIndexStr.EndsWith("086") && historyGameIndexStr.EndsWith("049"))))
            {
                return true;
            }
            #endregion
            #region 江苏快乐分分彩
            if ((Game == GameType.jsfb10 || Game == GameType.jsfb5)  && (nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("240")   ))
            {
                return true;
            }
            if ((Game == GameType.bsfb10 || Game == GameType.bsfb5) && (nextGameIndexStr.EndsWith("001") && historyGameIndexStr.EndsWith("960")))
            {
                return true;
            }
           

            #endregion
            // Any game or index pair not matched above is not a recognized jump.
            return false;
        }

        /// <summary>
        /// 获取是否合格
        /// </summary>
        /// <returns></returns>
        public static bool GetTrue(GameType Game,string GameIndex)
        {
            // Indexes ending in 180 are rejected for the hq trio, and indexes ending in 107 for
            // hqft; every other game and index is accepted.
            if ((Game == GameType.hqjssc || Game == GameType.hqjscq || Game == GameType.hqklc) && GameIndex.EndsWith("180"))
            {
                return false;
            }
            if (Game == GameType.hqft)
            {
                if (GameIndex.EndsWith("107"))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 鉴定是否是官方内容
        /// </summary>
        /// <param name="Game"></param>
        /// <returns></returns>
        public static bool JSJudge(this GameType Game,NextInfo res)
        {
            if (Game == GameType.jssc || 
                Game == GameType.jscq
                )
            {
                // For jssc and jscq, a result whose OpenTime is more than 38 seconds in the past
                // is rejected even when res.Ok is set; xyft168 below allows 68 seconds.
                if(res.OpenTime.AddSeconds(38) < DateTime.Now)
                {
                    return false;
                }
            }
            if (Game == GameType.xyft168)
            {
                if (res.OpenTime.AddSeconds(68) < DateTime.Now)
                {
                    return false;
                }
            }
            // Results for other games, and fresh results, pass res.Ok through unchanged.
            return res.Ok;
        }
        #endregion
        /// <summary>
        /// 开奖停止(2次是常态
        /// </summary>
        public static List<string> list = new List<string>
        {
            "2019-05-28"
        };
        #region PK10
        /// <summary>
        /// PK10
        /// </summary>
        public static List<GameType> pkList = new List<GameType>
        {
            GameType.ethAirship,
            GameType.ethF1,
            GameType.pk10Class,
            GameType.xyft,
            GameType.xyft168,
            GameType.xgpm,
            GameType.jssc,
            GameType.hqjssc,
            GameType.ohqjssc,
            GameType.epspk,
            GameType.MOAjssc,
            GameType.aozxy10,
            GameType.happypk,
            GameType.dmpk,
            GameType.hljssc,
            GameType.hlpk,
            GameType.hqjsscsd,
            GameType.dmjssc,
            GameType.jsft,
            GameType.klpk,
            GameType.hqft,
            GameType.vwsjssc,
            GameType.sgft,
            GameType.comxyft,
            GameType.comxyftm3,
            GameType.jndpk10,
            GameType.eospk,
            GameType.eosxyft,
            GameType.newwsklpk,
            GameType.newwshjpk,
            GameType.twpk,
            GameType.vipaoz10,
            GameType.viphappypk,
            GameType.viphappyjssc,
            GameType.vipxyftII,
            GameType.newbwhappypk,
            GameType.newbwxyft,
            GameType.lvpk10,
            GameType.epspk300,
            GameType.jsfb10,
            GameType.bsfb10,
            GameType.hxfb105,
            GameType.hx1fsc,
            GameType.hx3fsc,
            GameType.hx5fsc,
            GameType.hxfb103,
            GameType.tycaozxy10,
            GameType.tcletou10
        };
        #endregion
        #region SSC
        /// <summary>
        /// SSC
        /// </summary>
        public static List<GameType> sscList = new List<GameType>
        {
            GameType.ethLottery,
            GameType.ethLucky5,
            GameType.sscClass,
            GameType.jscq,
            GameType.hqjscq,
            GameType.ohqjscq,
            GameType.superk5,
            GameType.MOAjscq,
            GameType.aozxy5,
            GameType.taiwanbg,
            GameType.happyssc,
            GameType.dmssc,
            GameType.xjssc,
            GameType.hljscq,
            GameType.hlssc,
            GameType.dmjscq,
            GameType.superk5m3,
            GameType.superk5m5,
            GameType.vwsjscq,
            GameType.hqjscqsd,
            GameType.ygxyssc,
            GameType.jndssc,
            GameType.sgssc,
            GameType.comxysscm3,
            GameType.eosssc,
            GameType.newwsklssc,
            GameType.newwshjssc,
            GameType.twssc,
            GameType.vipaoz5,
            GameType.tjssc,
            GameType.viphappyssc,
            GameType.viphappyjscq,
            GameType.newbwhappyssc,
            GameType.lvdc5,
            GameType.xyssc,
            GameType.jsfb5,
            GameType.bsfb5,
            GameType.hx1fc,
            GameType.hx3fc,
            GameType.hx5fc,
            GameType.tycaozxy5
        };
        #endregion
        #region KLC
        /// <summary>
        /// KLC
        /// </summary>
        public static List<GameType> klcList = new List<GameType>
        {
            GameType.klcClass,
            GameType.ncClass,
            GameType.happync,
            GameType.hqklc,
            GameType.hqklcsd
        };
        #endregion
        #region 

        /// <summary>
        /// Five-ball family read by ExceptGame, so sdfive, gdfive and eosfive all relate to one
        /// another and take gdfive's positions and ranges.
        /// </summary>
        public static List<GameType> fiveList = new List<GameType>
        {
            GameType.sdfive,
            GameType.gdfive,
            GameType.eosfive
        };
        #endregion
        #region 
        /// <summary>
        /// GX
        /// </summary>
        public static List<GameType> gxList = new List<GameType>
        {
            GameType.gxklc
        };
        #endregion
        #region K3

        /// <summary>
        /// Three-dice family; GetGameScopeNum gives its members the range 1–6, and
        /// GetGameScopeLoation gives them an empty list.
        /// </summary>
        public static List<GameType> k3List = new List<GameType>
        {
            GameType.jsk3,
            GameType.gxk3
        };
        #endregion
        #region D3
        /// <summary>
        /// D3
        /// </summary>
        public static List<GameType>  d3List = new List<GameType>
        {
            GameType.eth3L,
            GameType.eth3D
        };
        #endregion
    }
}
