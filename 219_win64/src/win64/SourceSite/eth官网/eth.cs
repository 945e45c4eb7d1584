/*
 * Collects draw results for six game types from a paged JSON history API. GetDayHistory uses
 * calculate to estimate which 100-row pages can hold the requested day, fetches them with retries
 * through httpHis, and turns each row's digit string and timestamp into a HistoryInfo. It then
 * keeps that calendar day's rows in time order. GetNextInfo reads the first page of 20 rows
 * through http and infers the next issue and time from the newest row. The per-game tables
 * GameStart, GameInterval, GameTotal and GameCode drive both paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Class_tools;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;

namespace win64.SourceSite.eth官网
{
    public class eth : IGetLottery
    {
        public string Host { get; set; } = "history.block-draws.example";
        /// <summary>
        /// Clock time of each game's first draw of the day; calculate measures elapsed intervals
        /// from it.
        /// </summary>
        public Dictionary<GameType, string> GameStart = new Dictionary<GameType, string>
        {
            { GameType.ethAirship,"00:00:00" },
            { GameType.ethF1,"00:00:10" },
            { GameType.ethLottery,"00:00:20" },
            { GameType.ethLucky5,"00:00:30" },
            { GameType.eth3L,"00:00:40" },
            { GameType.eth3D,"00:00:50" }
        };
        /// <summary>
        /// Minutes between draws; calculate divides by it and GetNextInfo adds it to the last draw
        /// time.
        /// </summary>
        public Dictionary<GameType, int> GameInterval = new Dictionary<GameType, int>
        {
            { GameType.ethAirship,5},
            { GameType.ethF1,2},
            { GameType.ethLottery,5},
            { GameType.ethLucky5,2},
            { GameType.eth3L,2},
            { GameType.eth3D,1}
        };

        public Dictionary<GameType, int> Game0331 = new Dictionary<GameType, int>
        {
            { GameType.ethAirship,248},
            { GameType.ethF1,628},
            { GameType.ethLottery,250},
            { GameType.ethLucky5,637},
            { GameType.eth3L,639},
            { GameType.eth3D,1271}
        };

        /// <summary>
        /// Draws per day, equal to 1440 minutes divided by the interval (1440 / 2 = 720 for ethF1);
        /// calculate steps back whole days with it and GetNextInfo uses it to detect the day's last
        /// issue.
        /// </summary>
        public Dictionary<GameType, int> GameTotal = new Dictionary<GameType, int>
        {
            { GameType.ethAirship,288},
            { GameType.ethF1,720},
            { GameType.ethLottery,288},
            { GameType.ethLucky5,720},
            { GameType.eth3L,720},
            { GameType.eth3D,1440}
        };

        /// <summary>
        /// lotteryId value sent to the API for each game.
        /// </summary>
        public Dictionary<GameType, string> GameCode = new Dictionary<GameType, string>
        {
            { GameType.ethAirship,"7"},
            { GameType.ethF1,"6"},
            { GameType.ethLottery,"5"},
            { GameType.ethLucky5,"3"},
            { GameType.eth3L,"2"},
            { GameType.eth3D,"1"}
        };

        /// <summary>
        /// Returns [first page, last page] for GetDayHistory, taking 100 rows per page with the
        /// newest on page 0. f counts draw intervals since today's GameStart, roughly today's draws
        /// so far. For today the range is 0 to Convert.ToInt32(f / 100) + 1, where Convert.ToInt32
        /// rounds rather than truncates. For an earlier day TsD2 counts whole days between it and
        /// yesterday, and the range covers that day's rows with one extra page each side.
        /// </summary>
        public List<int> calculate(GameType Game, DateTime date)
        {
            DateTime t = DateTime.Now;
            var TsG = Convert.ToDateTime(t.ToString("yyyy-MM-dd") + " " + GameStart[Game]);
            t = DateTime.Now;
            var TsD = t.Subtract(TsG);
            double f = TsD.TotalSeconds / (GameInterval[Game] * 60);
            string Ds = date.ToString("yyyy-MM-dd");
            t = DateTime.Now;
            if (Ds.Equals(t.ToString("yyyy-MM-dd")))
            {
                return new List<int> { 0, Convert.ToInt32(f / 100) + 1 };
            }
            else
            {
                t = DateTime.Now;
                t = t.AddDays(-1);
                var TT1 = Convert.ToDateTime(t.ToString("yyyy-MM-dd") + " 00:00:00");
                var TT2 = Convert.ToDateTime(date.ToString("yyyy-MM-dd") + " 00:00:00");
                var TsD2 = (int)TT1.Subtract(TT2).TotalDays;

                // Example for ethF1 at 06:00:10: f = 21600 s / 120 s = 180, so today gives pages 0
                // to 3 (1.8 rounds to 2, plus 1). For yesterday TsD2 = 0, s = 180 / 100 - 1 = 0
                // and e = (180 + 720) / 100 + 1 = 10.
                var sy = (int)f + TsD2 * GameTotal[Game];
                var s = sy / 100 - 1;
                var s2x = (int)f + (TsD2 + 1) * GameTotal[Game];
                var e = s2x / 100 + 1;
                return new List<int> { s, e };
            }
        }


        public string SiteName
        {
            get
            {
                return "eth官网";
            }
        }

        public string Guid
        {
            get
            {
                return "{E871F081-5CB0-4846-BFE9-6970B52173C2}";
            }
        }

        public List<GameType> SupportGame
        {
            get
            {
                return new List<GameType> {

                        GameType.ethAirship,
                        GameType.ethF1,
                        GameType.ethLottery,
                        GameType.ethLucky5,
                        GameType.eth3L,
                        GameType.eth3D
                    };
            }
        }

        public List<SiteMode> SupportMode
        {
            get
            {
                return new List<SiteMode>
                {
                    SiteMode.GetHistory,
                    SiteMode.GetNextOpen
                };
            }
        }

        /// <summary>
        /// Separate helpers so history paging runs with a longer OutTime than GetNextInfo's single
        /// request.
        /// </summary>
        public HttpHelper http = new HttpHelper { OutTime = 28000 };
        public HttpHelper httpHis = new HttpHelper { OutTime = 68000 };
        public System.Web.Script.Serialization.JavaScriptSerializer siSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        /// <summary>
        /// Fetches each page in calculate's range in order and appends all rows to result. Ok
        /// starts true and turns false when a page cannot be read after the retries or anything
        /// throws. An empty page ends paging early, and finding no rows for the day leaves Ok true
        /// with an empty list.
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
                var cal = calculate(Game, date);
                for (int s = cal[0]; s <= cal[1]; s++)
                {
                    List<object> data2 = null;
                    // Up to six attempts per page; exceptions inside an attempt are swallowed so
                    // the next one runs, and any non-null data array, even an empty one, ends the
                    // retries.
                    for (int index = 0; index < 6; index++)
                    {
                        try
                        {
                            string url1 = string.Format("https://{2}/api/lotteryHistoryCodeInfo?lotteryId={0}&limit=100&page={1}", this.GameCode[Game], s, Host);
                            LotteryTools.SetCertificatePolicy();
                            string Cur = this.httpHis.SeedGet(url1);
                            object[] DataArray = this.siSerializer.Deserialize<dynamic>(Cur)["data"] as object[];
                            if (DataArray != null && DataArray.Length >= 0)
                            {
                                data2 = DataArray.ToList<object>();
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    // All six attempts failed, so the day is reported as failed, returning
                    // whatever rows earlier pages added without filtering or sorting.
                    if (data2 == null)
                    {
                        result.Ok = false;
                        return result;
                    }
                    if (data2.Count == 0) break;
                    for (int i2 = 0; i2 < data2.Count; i2++)
                    {
                        Dictionary<string, object> jsonObj2 = data2[i2] as Dictionary<string, object>;
                        string code = jsonObj2["code"].ToString();
                        List<int> Nums = new List<int>();
                        // Each character of code is one drawn number; for ethAirship and ethF1 a 0
                        // stands for 10, so "0123" becomes 10, 1, 2, 3. A non-digit character
                        // throws and fails the whole day.
                        foreach (char i in code.ToCharArray())
                        {
                            int ci = int.Parse(i.ToString());
                            if ((Game == GameType.ethAirship || Game == GameType.ethF1) && ci == 0)
                            {
                                ci = 10;
                            }
                            Nums.Add(ci);
                        }

                        string ts = jsonObj2["ts"].ToString();
                        DateTime Dt = GetTime(ts);

                        string roundNo = jsonObj2["roundNo"].ToString();
                        result.HistoryList.Add(new HistoryInfo
                        {
                            GameType = Game,
                            GameIndex = roundNo,
                            OpenTime = Dt,
                            OpenNums = new List<int>(Nums)
                        });
                    }
                }


                // The page range reaches into neighbouring days, so rows are cut to date 00:00:00
                // through 23:59:59 inclusive and ordered by open time.
                if (result.HistoryList != null && result.HistoryList.Count > 0)
                {
                    DateTime StartTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 00:00:00");
                    DateTime EndTime = DateTime.Parse(date.ToString("yyyy-MM-dd") + " 23:59:59");
                    result.HistoryList = result.HistoryList.Where(a => a.OpenTime >= StartTime && a.OpenTime <= EndTime).ToList();
                    result.HistoryList = result.HistoryList.OrderBy(a => a.OpenTime).ToList();
                }
            }
            catch (Exception ex)
            {
                result.Ok = false;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Converts Unix seconds to local time: the seven appended zeros scale seconds to ticks,
        /// which are added to the epoch after the machine's time zone conversion. For example "60"
        /// lands one minute past that epoch; non-numeric text throws FormatException.
        /// </summary>
        public DateTime GetTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

        /// <summary>
        /// Takes DataArray[0] on page 0 as the last draw and derives the next draw from it. An
        /// empty data array or a missing field throws into the catch, giving Ok = false.
        /// </summary>
        public NextInfo GetNextInfo(GameType Game)
        {
            NextInfo sinfo = new NextInfo();
            try
            {
                string url1 = string.Format("https://{1}/api/lotteryHistoryCodeInfo?lotteryId={0}&limit=20&page=0", this.GameCode[Game], Host);
                LotteryTools.SetCertificatePolicy();
                string Cur = this.http.SeedGet(url1);
                object[] DataArray = this.siSerializer.Deserialize<dynamic>(Cur)["data"] as object[];
                Dictionary<string, object> jsonObj = DataArray[0] as Dictionary<string, object>;
                string code = jsonObj["code"].ToString();
                List<int> Nums = new List<int>();
                foreach (char i in code.ToCharArray())
                {
                    int ci = int.Parse(i.ToString());
                    if ((Game == GameType.ethAirship || Game == GameType.ethF1) && ci == 0)
                    {
                        ci = 10;
                    }
                    Nums.Add(ci);
                }

                string ts = jsonObj["ts"].ToString();
                DateTime Dt = GetTime(ts);

                string roundNo = jsonObj["roundNo"].ToString();
                // The next time and issue are inferred, not read. The time is the last draw plus
                // the interval. Within a day the issue keeps the first 8 characters and adds one to
                // the rest, padded to 4 digits, for example "xxxxxxxx0041" becomes "xxxxxxxx0042".
                // After the day's last draw the date prefix moves to the next day and the count
                // restarts at 0001. A roundNo shorter than 8 characters throws and leads to Ok = false.
                var NextDt = Dt.AddMinutes(GameInterval[Game]);
                var NextSeq = Tu_string.TryParseInt(roundNo.Substring(8)) + 1;
                var NextNo = NextSeq > GameTotal[Game]
                    ? DateTime.ParseExact(roundNo.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(1).ToString("yyyyMMdd") + "0001"
                    : roundNo.Substring(0, 8) + NextSeq.ToString().PadLeft(4, '0');
                sinfo.LastOpen = new HistoryInfo
                {
                    GameType = Game,
                    GameIndex = roundNo,
                    OpenTime = Dt,
                    OpenNums = Nums
                };
                sinfo.Ok = true;
                sinfo.GameIndex = NextNo;
                sinfo.GameType = Game;
                sinfo.OpenTime = NextDt;
                sinfo.SourceState = SiteName;
                sinfo.Msg = "获取成功";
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
