/*
 * Connects a member account to the platform for each game it supports. The constructor builds
 * every per-game table from the same game codes as the agency port. GetGameInfo drives each round
 * through BeginGame: it starts the collection threads once per game, fetches the open round with
 * GetNextInfo, replaces the round and open-time record, and reloads odds only when the round
 * number changes. Every platform call goes through Request. Request posts with the current ticket,
 * keeps any new ticket the platform returns, and turns a nonzero code or an exception into null,
 * which callers report as a failed result.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace _050_DALTAZO_GamePort
{
    /// <summary>
    /// 会员端口的另一部分:建立、当前一期、余额,以及向平台取下一期、开奖、投注明细
    /// </summary>
    public partial class ForUser
    {
        public ForUser()
        {
            // The HTTP helper gets a reference back to this port and the login callback, so it can
            // ask for a login when a request needs one.
            http = new GoHttp();
            http.UserPort = this;
            http.OnNeedLogin = user_OnNeedLogin;
            // 与代理端同一平台,彩种代号相同
            GameNo = new ForAgency().GameNo;
            // Each per-game table gets one entry per GameNo key, so a lookup by any supported game
            // finds an entry. GameIndexList starts with "" so the first real round always differs
            // and loads odds.
            GameIndexList = GameNo.Keys.ToDictionary(a => a, a => "");
            GameList = GameNo.Keys.ToDictionary(a => a, a => new Dictionary<string, string>());
            GameLotteryIndex = GameNo.Keys.ToDictionary(a => a, a => new Dictionary<Dictionary<string, DateTime>, bool>());
            // GameIntType and IntGameType are inverse maps between each game and its integer
            // value.
            GameIntType = GameNo.Keys.ToDictionary(a => a, a => (int)a);
            IntGameType = GameNo.Keys.ToDictionary(a => (int)a, a => a);
            // A null slot means the thread for that game has not started; BeginGame checks these
            // slots.
            task_updateNextInfo = GameNo.Keys.ToDictionary(a => a, a => (Tu_MyThread)null);
            task_updateNowDayHistroy = GameNo.Keys.ToDictionary(a => a, a => (Tu_MyThread)null);
            NowDayHistroy = GameNo.Keys.ToDictionary(a => a, a => (Tu_MyThread)null);
            sub = new object();
            lock_lf = new object();
            key = "YOUR_WAGER_NO";
            codeKey = "YOUR_WAGER_KEY";
        }

        public bool Initialize()
        {
            // An existing attribute object is kept, but its game list and name are set again on
            // every call.
            if (PortAtt == null)
            {
                PortAtt = new Struct_PortAttribute_User();
            }
            PortAtt.SupportGame = GameNo.Keys.ToList();
            PortAtt.GetName = "DALTAZO会员";
            return true;
        }

        /// <summary>
        /// 当前一期:期号,距开奖与封盘(开奖前 10 秒)的秒数
        /// </summary>
        public Struct_GameInfo GetGameInfo(GameType gameType)
        {
            // BeginGame runs first so GameLotteryIndex holds the current round before the times
            // are read.
            BeginGame(gameType);
            Struct_GameInfo info = new Struct_GameInfo() { GameIndex = GetRound(gameType), gameType = gameType };
            // If no round has ever been fetched for this game, both times keep their defaults.
            if (GameLotteryIndex[gameType].Count > 0)
            {
                DateTime openTime = GameLotteryIndex[gameType].Keys.First().Values.First();
                // Whole seconds until the draw, never below 0. For example, a draw 45.7 s away
                // gives 45 and a CloseTime of 35.
                info.OpenTime = Math.Max(0, (int)openTime.Subtract(DateTime.Now).TotalSeconds);
                // This is not clamped, so when OpenTime is 0 the CloseTime is -10.
                info.CloseTime = info.OpenTime - 10;
            }
            return info;
        }

        /// <summary>
        /// 账户:信用额度、余额、未结算金额、盈亏
        /// </summary>
        public Struct_UserInfo GetUserInfo()
        {
            Struct_UserInfo userInfo = new Struct_UserInfo() { UserState = GetUserState() };
            // Fields are read by position. If the request fails, only UserState is filled.
            object[] data = Request("GetBalance.ashx", "", HttpType.会员提交账变查询);
            if (data != null)
            {
                userInfo.UserName = data[0].ToString();
                userInfo.credit = data[1].ToString();
                userInfo.re_credit = data[2].ToString();
                userInfo.total_amount = data[3].ToString();
                userInfo.markMoney = data[4].ToString();
            }
            return userInfo;
        }

        /// <summary>
        /// 平台开着的一期与最近开出的一期
        /// </summary>
        public LotteryData.Modes.NextInfo GetNextInfo(GameType Game)
        {
            // The cast between the two GameType enums depends on both having the same numeric
            // values.
            LotteryData.Enums.GameType gameType = (LotteryData.Enums.GameType)Game;
            LotteryData.Modes.NextInfo next = new LotteryData.Modes.NextInfo() { GameType = gameType, SourceState = "DALTAZO" };
            // [期号, 开奖时间, 上期期号, 上期开奖时间, 上期号码]
            object[] data = Request("GetlotteryNo.ashx", "&gameno=" + GameNo[Game], HttpType.API);
            if (data == null)
            {
                next.Msg = "取下一期失败";
                return next;
            }
            next.GameIndex = data[0].ToString();
            next.OpenTime = Convert.ToDateTime(data[1]);
            // The winning numbers arrive as one comma-separated value and are parsed into a list
            // of ints.
            next.LastOpen = new LotteryData.Modes.HistoryInfo() { GameType = gameType, GameIndex = data[2].ToString(), OpenTime = Convert.ToDateTime(data[3]), OpenNums = data[4].ObjectToListInt(",") };
            // 平台报来的最近一期,持有者可能还没有
            next.LostOpenNums = new List<LotteryData.Modes.HistoryInfo>() { next.LastOpen };
            next.Ok = true;
            return next;
        }

        /// <summary>
        /// 平台某天的开奖
        /// </summary>
        public LotteryData.Modes.History_Day GetPortWinning(GameType Game, DateTime day)
        {
            LotteryData.Enums.GameType gameType = (LotteryData.Enums.GameType)Game;
            // day.Date drops the time of day, so any time on the wanted day gives the same result.
            LotteryData.Modes.History_Day history = new LotteryData.Modes.History_Day() { DayTime = day.Date, SourceSite = "DALTAZO", UseSecond = true, HistoryList = new List<LotteryData.Modes.HistoryInfo>() };
            // 每项 [期号, 开奖时间, 号码]
            object[] data = Request("GetlotteryNo.ashx", string.Format("&gameno={0}&transdate={1:yyyy-MM-dd}", GameNo[Game], day), HttpType.API);
            if (data == null)
            {
                history.Msg = "取开奖失败";
                return history;
            }
            // For this call, each element of data is itself a row array of [round, time, numbers].
            foreach (object[] open in data)
            {
                history.HistoryList.Add(new LotteryData.Modes.HistoryInfo() { GameType = gameType, GameIndex = open[0].ToString(), OpenTime = Convert.ToDateTime(open[1]), OpenNums = open[2].ObjectToListInt(",") });
            }
            history.Ok = true;
            return history;
        }

        /// <summary>
        /// 会员在这个彩种未结算的注单,每单一行;没有注单为 "empty",取不到为 "null"
        /// </summary>
        public string GetBetDetail(GameType Game)
        {
            // 每项 [注单号, 代理, 会员, 彩种, 期号, 下注时间, 内容, 类别号, 玩法号, 赔率, 金额]
            object[] data = Request("UnsettledDetailed.ashx", "&memberno=&memberlist=&gamestring=" + GameNo[Game] + "&mtype=1&idno=0", HttpType.API);
            if (data == null)
            {
                return "null";
            }
            if (data.Length == 0)
            {
                return "empty";
            }
            // Fields in a row are joined by commas and rows by newlines, so the "null" and "empty"
            // markers cannot be mistaken for real rows.
            return string.Join("\n", data.Select(a => string.Join(",", (object[])a)));
        }

        /// <summary>
        /// 开始新一期:向平台取开着的一期;期号变了就取这一期的赔率,以后的投注下在这一期。
        /// 第一次开始这个彩种时启动它的采集线程:下一期、宿主要的某天开奖;当天开奖要用平台的下一期,
        /// 等端口有了它(PortNextOpen)再启动。OnDispose 停止它们
        /// </summary>
        private void BeginGame(GameType Game)
        {
            // The next-round and chosen-day threads start together on the first call. The
            // current-day thread is checked on every call and starts only once PortNextOpen has a
            // value for this game.
            if (task_updateNextInfo[Game] == null)
            {
                task_updateNextInfo[Game] = StartTask(Start_UpdateNextOpen, Game);
                NowDayHistroy[Game] = StartTask(GetNDayWinning, Game);
            }
            if (task_updateNowDayHistroy[Game] == null && LotteryData.Static_Lottery.PortNextOpen[(LotteryData.Enums.GameType)Game] != null)
            {
                task_updateNowDayHistroy[Game] = StartTask(Start_UpdateNowDayHistroy, Game);
            }
            LotteryData.Modes.NextInfo next = GetNextInfo(Game);
            if (!next.Ok)
            {
                // On failure the previous round record and odds stay in place.
                return;
            }
            // 整个换掉,采集线程也在开始新一期,读的一方不会碰到清空了的记录
            GameLotteryIndex[Game] = new Dictionary<Dictionary<string, DateTime>, bool>() { { new Dictionary<string, DateTime>() { { next.GameIndex, next.OpenTime } }, true } };
            string round = GetRound(Game);
            if (!round.Equals(GameIndexList[Game]))
            {
                // Odds are keyed by "field2|field3" with the value "field1|field4". ToDictionary
                // throws on a duplicate key, and that exception leaves this method uncaught.
                GameList[Game] = http.GetOdds(GameNo[Game]).ToDictionary(a => a[2] + "|" + a[3], a => a[1] + "|" + a[4]);
                // The round is stored only after the odds load, so if GetOdds throws, the next
                // call tries again.
                GameIndexList[Game] = round;
            }
        }

        /// <summary>
        /// 在后台线程里以彩种的数值运行采集
        /// </summary>
        private static Tu_MyThread StartTask(System.Threading.ParameterizedThreadStart run, GameType Game)
        {
            // A background thread does not keep the process alive. Each thread is named after its
            // game and receives the game's integer value as its argument.
            Tu_MyThread task = new Tu_MyThread() { MyThread = new System.Threading.Thread(run) { IsBackground = true, Name = Game.ToString() } };
            task.MyThread.Start((int)Game);
            return task;
        }

        /// <summary>
        /// 向平台接口提交(带 ticket),返回 data;返回码不是 0 或出错时为 null
        /// </summary>
        private object[] Request(string page, string postData, HttpType httpType)
        {
            try
            {
                // The ticket is always the first field, so postData must begin with "&" to form a
                // valid query.
                string json = http.SeedPost("ticket=" + http.ticket + postData, string.Format("{0}/{1}", http.api_url, page), httpType, http.ticket, http.api_url);
                Dictionary<string, object> dic = new JavaScriptSerializer().Deserialize<object>(json) as Dictionary<string, object>;
                // The code is compared as text, so a numeric 0 and the string "0" both pass.
                if (!dic["code"].ToString().Equals("0"))
                {
                    return null;
                }
                // A blank ticket keeps the current one. A missing "ticket" key throws, is logged
                // and gives null.
                string ticket = dic["ticket"].ToString();
                if (!string.IsNullOrWhiteSpace(ticket))
                {
                    http.ticket = ticket;
                }
                // If data is not a JSON array, the result is null and callers treat it as a
                // failure.
                return dic["data"] as object[];
            }
            catch (Exception ex)
            {
                Tu_System.ErrDispose(ex, page);
                return null;
            }
        }
    }
}
