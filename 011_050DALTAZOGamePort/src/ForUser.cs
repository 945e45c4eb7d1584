/*
 * Converts user bet lines into a wagers string, posts them to the game server and decides the
 * outcome from the reply, or else by comparing bet-detail snapshots taken before and after. It
 * also logs in, works out next draw indexes and times per game, and runs per-game background loops
 * that gather the latest draw and the day's history into shared static stores. The http object
 * carries the session: LoginUser stores the api_url and ticket that Submit later sends, so a login
 * must succeed before bets can post. Each bet post passes through one lock with a minimum spacing
 * between posts. GetRound and GameLotteryIndex track a single pending round per game.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Interface;
using OpenForYouyi.StructY;
using System;
using System.Linq;
using System.Collections.Generic;

namespace _050_DALTAZO_GamePort
{
    public partial class ForUser: Interface_GameUserPort,Interface_GameLotteryPort
    {
        /// <summary>
        /// 请求对象
        /// </summary>
        private GoHttp http;

        /// <summary>
        /// 字符串保存处
        /// </summary>
        private string str;

        /// <summary>
        /// 游戏代码
        /// </summary>
        private Dictionary<GameType, string> GameNo;

        /// <summary>
        /// 游戏计算代码
        /// </summary>
        private Dictionary<GameType, string> GameIndexList;

        /// <summary>
        /// 游戏期号
        /// </summary>
        private Dictionary<GameType, string> GameStr;

        /// <summary>
        /// 游戏玩法列表
        /// </summary>
        private Dictionary<GameType, Dictionary<string, string>> GameList;

        /// <summary>
        /// 游戏维护状态
        /// </summary>
        public Dictionary<GameType, bool> isGameTypeNow;

        /// <summary>
        /// 各游戏的当前期数
        /// </summary>
        private Dictionary<GameType, int> GameIntType;

        /// <summary>
        /// 每天的游戏时间表
        /// </summary>
        public Dictionary<GameType, List<string>> GameAllTime;

        /// <summary>
        /// 投注提交锁定
        /// </summary>
        private object sub;

        /// <summary>
        /// 投注间隔时间 
        /// </summary>
        private DateTime time;

        /// <summary>
        /// 记录首页尝试第几次
        /// </summary>
        private int times;

        /// <summary>
        /// 防封URL 解析
        /// </summary>
        private CutLoginUrl Tu_http;

        /// <summary>
        /// 投注时的加密Key
        /// </summary>
        private string key;

        /// <summary>
        /// 投注时第二个认证KEY
        /// </summary>
        private string codeKey;


        /// <summary>
        /// 停止登录
        /// </summary>
        private bool stopLogin;

        /// <summary>
        /// 获取多平台采集时添加锁
        /// </summary>
        private object lock_lf;

        /// <summary>
        /// Maps the integer handed to the per-game thread loops back to a GameType.
        /// Start_UpdateNextOpen, Start_UpdateNowDayHistroy and GetNDayWinning receive that integer
        /// as an object and look the game up here, so every game they run for must have an entry.
        /// </summary>
        private Dictionary<int, GameType> IntGameType;

        /// <summary>
        /// Per-game thread handles; OnDispose kills any whose MyThread is set.
        /// </summary>
        private Dictionary<GameType, Tu_MyThread> task_updateNextInfo;
        /// <summary>
        /// Per game, one entry: the key is itself a one-entry map from draw index to draw time, and
        /// the bool value says whether that index is settled. GetRound reads only the first entry
        /// and replaces it when it advances.
        /// </summary>
        private Dictionary<GameType, Dictionary<Dictionary<string, DateTime>, bool>> GameLotteryIndex;
        private Dictionary<GameType, Dictionary<DateTime, string>> GameNextInfo;
        /// <summary>
        /// Per-game thread handles for the day-history loop; OnDispose kills each one that has a
        /// live MyThread.
        /// </summary>
        private Dictionary<GameType, Tu_MyThread> task_updateNowDayHistroy;

        /// <summary>
        /// 当前历史记录
        /// </summary>
        private Dictionary<GameType, Tu_MyThread> NowDayHistroy;
        /// <summary>
        /// 每个游戏的间隔
        /// </summary>
        private Dictionary<GameType, int> GameInterval;


        /// <summary>
        /// Returns a fixed identifier string that is the same for every instance.
        /// </summary>
        public string Guid
        {
            get
            {
                return "{1653859F-3E75-43D0-8AAC-29039B9738FC}";
            }
        }

        /// <summary>
        /// Supplies login state (IsLogin, NowLogin) and the OnUpdateBetDataReport callback that
        /// Submit and RepairBet use to report bet results, so it must be assigned before betting or
        /// re-login starts.
        /// </summary>
        public Struct_PortAttribute_User PortAtt
        {
            get;
            set;
        }
        /// <summary>
        /// Fixed cap of 50 exposed to callers.
        /// </summary>
        public int MaxBetNum
        {
            get
            {
                return 50;
            }
        }
        /// <summary>
        /// Passes straight through to the request object, which owns the navigation URL list.
        /// </summary>
        public List<string> GetNavUrls(bool check = false)
        {

            return http.GetNavUrls(check);
        }

        /// <summary>
        /// Reports OnLine whatever the real session state is.
        /// </summary>
        public Enum_UserState GetUserState()
        {
            return Enum_UserState.OnLine;
        }

        /// <summary>
        /// Rewrites the play part of a bet, the text before '@', into the spelling used as keys in
        /// GameList, choosing rules by game family through StaticTools.ExceptGame. Anything no
        /// family rule returns falls through to the generic step at the end, which strips leading
        /// zeros from a numeric second word.
        /// </summary>
        public string StandardBall(GameType gameType, string content)
        { 
            // Only "冠亚" plays are rewritten here; any other first word with a space goes on to the
            // generic number step below. The Contains(" ") test guarantees parts[1] exists.
            if (StaticTools.ExceptGame(gameType, GameType.PL3_双面) && content.Contains(" "))
            {
                string[] parts = content.Split(new char[] { ' ' });
                bool isNumber = parts[1].IsNumber_K();
                if (parts[0].Equals("冠亚") && isNumber)
                {
                    // Example: "冠亚 05" becomes "冠亚和 5", since Convert.ToInt32 drops the leading
                    // zero.
                    return "冠亚和 " + Convert.ToInt32(parts[1]);
                }
                else if (parts[0].Equals("冠亚") && !isNumber)
                {
                    return "冠亚和 " + parts[1];
                }
            }
            else if (StaticTools.ExceptGame(gameType, GameType.PK10_双面))
            {
                // These suffix checks run before the 总和 and ball checks, so any play ending in 龙,
                // 虎 or 和 is forced to a 龙虎 play whatever its first word is.
                if (content.EndsWith("龙"))
                {
                    return "龙虎 龙";
                }
                if (content.EndsWith("虎"))
                {
                    return "龙虎 虎";
                }
                if (content.EndsWith("和"))
                {
                    return "龙虎 和";
                }
                if (content.Contains("总和 单双 "))
                {
                    // Example: "总和 单双 单" becomes "总和单", joining the total with its odd/even
                    // choice.
                    return content.Replace("总和 单双 ", "总和");
                }
                if (content.Contains_K(new string[]
				{
					"第一球单双 ",
					"第二球单双 ",
					"第三球单双 ",
					"第四球单双 ",
					"第五球单双 "
				}))
                {
                  // Example: "第三球单双 双" becomes "第三球双"; the five balls are replaced one after
                  // another and at most one of them will match.
                  return  content.Replace("第一球单双 ", "第一球").Replace("第二球单双 ", "第二球").Replace("第三球单双 ", "第三球").Replace("第四球单双 ", "第四球").Replace("第五球单双 ", "第五球");
                }
            }
            else if (StaticTools.ExceptGame(gameType, GameType.幸运农场_双面))
            {

                if (content.Contains(" "))
                {
                    // For this family the second word is shortened: "第一球 尾数大" becomes "第一球 尾大" and
                    // "第二球 合数单" becomes "第二球 合单".
                    string[] parts = content.Split(new char[]
                    {
                        ' '
                    });
                    if (parts[1].Contains("尾数"))
                    {
                        return parts[0] + " " + parts[1].Replace("尾数", "尾");
                    }
                    if (parts[1].Contains("合数"))
                    {
                        return parts[0] + " " + parts[1].Replace("合数", "合");
                    }
                }
                if (content.Contains_K(new string[]
				{
					"第一球单双 ",
					"第二球单双 ",
					"第三球单双 ",
					"第四球单双 ",
					"第五球单双 ",
					"第六球单双 ",
					"第七球单双 ",
					"第八球单双 "
				}))
                {
                    // Same join as the five-ball family but over eight balls, e.g. "第八球单双 单"
                    // becomes "第八球单".
                    return content.Replace("第一球单双 ", "第一球").Replace("第二球单双 ", "第二球").Replace("第三球单双 ", "第三球").Replace("第四球单双 ", "第四球").Replace("第五球单双 ", "第五球").Replace("第六球单双 ", "第六球").Replace("第七球单双 ", "第七球").Replace("第八球单双 ", "第八球");
                }
            }

            // Generic step: when the second word is numeric it is re-emitted as an integer and any
            // words after it are dropped, e.g. "第一球 03" becomes "第一球 3", and "a 03 x" becomes "a
            // 3".
            if (content.Contains(" ")&& content.Split(new char[] { ' ' })[1].IsNumber_K())
            {
                return content.Split(new char[]
                {
                    ' '
                })[0] + " " + Convert.ToInt32(content.Split(new char[]
                {
                    ' '
                })[1]);
            }
            // Text with no space, or with a non-numeric second word, comes back unchanged.
            return content;
        }

        /// <summary>
        /// 後 is replaced explicitly before Tu_string.ToSimplifiedChinese runs on the whole string.
        /// </summary>
        public string ToNewSimplifiedChinese(string target)
        {
            if (target.Contains("後"))
            {
                target = target.Replace("後", "后");
            }
            return Tu_string.ToSimplifiedChinese(target);
        }


        /// <summary>
        /// Builds the wagers body from the bets and narrows the caller's list, passed by ref, to
        /// the bets that were encoded. A bet is dropped when its play contains 连, has no space
        /// after normalisation, or has no matching GameList entry. Every BetContet must contain
        /// '@', otherwise the [1] index throws. GameList[gameType] must exist before the call.
        /// </summary>
        public string PostData(GameType gameType, ref List<Struct_UserBet> list)
        {
            string wagers = "";
            List<Struct_UserBet> overItem = new List<Struct_UserBet>();
            for (int i = 0; i < list.Count; i++)
            {
                // Trimmed and converted to simplified characters before splitting so it matches
                // GameList keys.
                string content = this.ToNewSimplifiedChinese(list[i].BetContet.Trim());          
                    string play = this.StandardBall(gameType, content.Split(new char[]
                    {
                            '@'
                    })[0].Trim());
                    string rest = content.Split(new char[]
                    {
                            '@'
                    })[1].Trim();
                    // Each bet's content is rewritten in place to "play @ rest", including bets
                    // that are dropped later.
                    list[i].BetContet = play + " @ " + rest;
                    if (play.Contains("连") || !play.Trim().Contains(" "))
                    {
                        overItem.Add(list[i]);
                    }
                    else
                    {
                        // The first word is the ball or position and the last word is the bet
                        // option; a middle word, if any, is ignored in the lookup.
                        string ball = play.Trim().Split(' ').ToList()[0].Trim();
                        string oddsType = play.Trim().Split(' ').ToList().Last().Trim();
                        string codeAndOdds = "";
                        // GameList keys look like "ball|option" and values like "code|odds". The
                        // scan is linear and the first exact match wins; keys without '|' are
                        // skipped.
                        foreach (KeyValuePair<string, string> current in this.GameList[gameType])
                        {
                            if (current.Key.Contains("|"))
                            {
                                string entryBall = current.Key.Trim().Split(new char[]
                                {
                                    '|'
                                })[0].Trim();
                                string entryType = current.Key.Trim().Split(new char[]
                                {
                                    '|'
                                })[1].Trim();
                                if (ball.Equals(entryBall) && oddsType.Equals(entryType))
                                {
                                    codeAndOdds = current.Value;
                                    break;
                                }
                            }
                        }
                        // No matching entry means the bet cannot be encoded, so it is dropped
                        // instead of posted.
                        if (string.IsNullOrWhiteSpace(codeAndOdds))
                        {
                            overItem.Add(list[i]);
                        }
                        else
                        {
                            string code = codeAndOdds.Split(new char[]
                            {
                                '|'
                            })[0].Trim();
                            string odds = codeAndOdds.Split(new char[]
                            {
                                '|'
                            })[1].Trim();
                            string money = list[i].BetMoney.ToString();
                            // Example: code 101, odds 1.98 and money 10 append "101:1.98:10;".
                            // Submit later trims the final ';'.
                            wagers += string.Format("{0}:{1}:{2};", code, odds, money);
                        }
                    }
                
            }


            // Removal happens only after the loop so that the indexes used while encoding stay
            // valid.
            for (int i = 0; i < overItem.Count; i++)
            {
                list.Remove(overItem[i]);
            }
            return wagers;
        }


        /// <summary>
        /// Classifies a reply as a transport failure. The result is true when the body contains any
        /// known network-error phrase in Chinese or English, when the status code is 0, or when it
        /// is 400 or above. Example: 200 with a JSON body gives false; 502 or 0 gives true.
        /// </summary>
        private bool LineException(int code, string html)
        {
            List<string> items = new List<string>()
            {
                "Access Denied",
                "操作超时",
                "The operation has timed out",
                "远程服务器返回错误",
                "The remote server returned an error"
            };

            items.Add("无法连接到远程服务器");
            items.Add("Unable to connect to the remote server");
            items.Add("错误的网关");
            items.Add("Bad Gateway");
            items.Add("The request was aborted");
            items.Add("The underlying connection was closed");
            items.Add("本次请求并未返回任何数据");
            items.Add("基础连接已经关闭");
            bool result;
            // All three conditions must hold for a reply to count as a real server answer.
            if (!items.Any(a => html.Contains(a)) && code <= 399 && code != 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Settles a bet whose reply was unusable by comparing a fresh bet-detail snapshot with the
        /// one taken before posting. "success" ends GoBet's retries and "fail" lets it try again.
        /// </summary>
        public string RepairBet(GameType Game, List<Struct_UserBet> list, string before, bool isBet = false)
        {
            // Without a usable earlier snapshot no comparison is possible, so the attempt is
            // treated as finished rather than risk a duplicate post.
            if (before == null || before.Equals("null"))
            {
                return "success";
            }
            if (isBet)
            {
                // After a transport failure it waits 12 s so the server has time to record a bet
                // that may have landed.
                System.Threading.Thread.Sleep(12000);
            }
            string betDetail = this.GetBetDetail(Game);
            if (betDetail == null || betDetail.Equals("null"))
            {
                return "success";
            }
            // A changed, non-"empty" detail means this post was recorded, so success is reported
            // for every bet still in the list.
            if (!betDetail.Equals("empty") && !betDetail.Equals(before))
            {
                GameTools.Play(Tu_System.GetSoftPath() + "GameFile\\sound\\投注成功.wav");
                this.PortAtt.OnUpdateBetDataReport(Game, list.Select((Struct_UserBet a) => a.BetNum).ToList(), Enum_BetState.Success);
                return "success";
            }
            // Unchanged or "empty" detail means nothing landed; the caller may resubmit.
            return "fail";
        }

        /// <summary>
        /// Posts one batch for a game and returns "success" when no further attempt is needed, or
        /// "fail" to ask GoBet to retry. PostData runs first and may shrink list. The bet-detail
        /// snapshot is taken before the post so RepairBet can tell later whether this post landed.
        /// </summary>
        public string Submit(GameType Game, ref List<Struct_UserBet> list)
        {
            string postData = this.PostData(Game, ref list);
            string before;
            string url;
            HttpResult httpResult;
            string result;
            // Nothing encodable remains, so nothing is sent and the call counts as done.
            if (string.IsNullOrWhiteSpace(postData))
            {
                result = "success";
            }
            else
            {
                before = this.GetBetDetail(Game);
                url = string.Format("{0}/Betting.ashx", http.api_url);
                // Uses the ticket and api_url set by LoginUser; GameNo and GameIndexList must hold
                // the game, the latter giving the round number being bet on.
                postData = string.Format("ticket={0}&gameno={1}&roundno={2}&wagers={3}", new object[] { http.ticket, this.GameNo[Game], this.GameIndexList[Game], postData.TrimEnd(new char[] { ';' }) });
                // The lock serialises posts from all threads, so the wait below spaces posts at
                // least about 2 s apart across the whole instance.
                lock (this.sub)
                {
                    // Elapsed seconds are truncated. With 0.5 s elapsed seconds is 0 and the thread
                    // sleeps a full 2 s; with 1.9 s elapsed seconds is 1 and it sleeps 1 s.
                    int seconds = (int)DateTime.Now.Subtract(this.time).TotalSeconds;
                    if (seconds < 2)
                    {
                        System.Threading.Thread.Sleep((2 - seconds) * 1000);
                    }
                    // The timestamp is taken before sending, so the spacing is measured from the
                    // start of one post to the start of the next.
                    this.time = DateTime.Now;
                    HttpItem httpItem = new HttpItem();
                    httpItem.URL = url;
                    httpItem.Method = "POST";
                    httpItem.Postdata = postData;
                    httpItem.ReadWriteTimeout = 8000;
                    httpItem.Timeout = 8000;
                    httpItem.Expect100Continue = false;
                    httpItem.Connectionlimit = 100000;
                    // This sets the process-wide default for every ServicePoint, not only this
                    // request.
                    System.Net.ServicePointManager.DefaultConnectionLimit = 20000;
                    httpItem.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.26 Safari/537.36 Core/1.63.5702.400 QQBrowser/10.2.1893.400";
                    httpResult = this.http.MyHttp.SeedHttpItem(httpItem);
                    // Every post is logged with its body, URL and raw reply, whatever the outcome.
                    this.http.WriteBetLog(httpItem.Postdata, httpItem.URL, httpResult.Html);
                }
                // Transport errors go to RepairBet with the 12 s wait, since the bet may have
                // landed even though the reply was lost.
                if (this.LineException((int)httpResult.StatusCode, httpResult.Html))
                {
                    result = this.RepairBet(Game, list, before, true);
                }
                else
                {
                    string html = httpResult.Html;
                    try
                    {
                      System.Web.Script.Serialization.JavaScriptSerializer javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                        // The reply must be a JSON object with "code" and "msg"; a missing key or
                        // a non-object body throws and lands in the catch below.
                        Dictionary<string, object> reply = javaScriptSerializer.Deserialize<object>(html) as Dictionary<string, object>;
                        string code = reply["code"].ToString();
                        string msg = reply["msg"].ToString();
                        // Closed-market rejections are reported as Fail but return "success", so
                        // GoBet stops retrying a round that cannot accept bets.
                        if (!code.Equals("0") && msg.Contains_K(new string[]
                        {
                            "非交易时间,不允许下注",
                            "指定期数为非交易状态"
                        }))
                        {
                            GameTools.Play(Tu_System.GetSoftPath() + "GameFile\\sound\\投注失败.wav");
                            this.PortAtt.OnUpdateBetDataReport(Game, list.Select((Struct_UserBet a) => a.BetNum).ToList(), Enum_BetState.Fail);
                            result = "success";
                        }
                        else if (!code.Equals("0") && msg.Contains_K(new string[]
                        {
                            "最高单注金额"
                        }))
                        {
                            // Over the single-bet limit: reported as OverMaxBet and not retried.
                            GameTools.Play(Tu_System.GetSoftPath() + "GameFile\\sound\\投注失败.wav");
                            this.PortAtt.OnUpdateBetDataReport(Game, list.Select((Struct_UserBet a) => a.BetNum).ToList(), Enum_BetState.OverMaxBet);
                            result = "success";
                        }
                        else if (string.IsNullOrWhiteSpace(code) || !code.Equals("0"))
                        {
                            // Any other non-zero code is ambiguous, so the snapshot comparison
                            // decides, without the extra wait.
                            result = this.RepairBet(Game, list, before, false);
                        }
                        else
                        {
                            // On code "0" a non-blank ticket in the reply replaces the stored one,
                            // and later posts send the new value.
                            string ticket = reply["ticket"].ToString();
                            if (!string.IsNullOrWhiteSpace(ticket))
                            {
                                this.http.ticket = ticket;
                            }
                            object[] data = reply["data"] as object[];
                            // An accepted reply with an empty data array is not taken as proof of
                            // placement; the snapshot comparison decides. If "data" is not an
                            // array, the null from "as" throws and the catch does the same.
                            if (data.Length == 0)
                            {
                                result = this.RepairBet(Game, list, before, false);
                            }
                            else
                            {
                                GameTools.Play(Tu_System.GetSoftPath() + "GameFile\\sound\\投注成功.wav");
                                this.PortAtt.OnUpdateBetDataReport(Game, list.Select((Struct_UserBet a) => a.BetNum).ToList(), Enum_BetState.Success);
                                result = "success";
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Parse or key errors fall back to the snapshot comparison.
                        result = this.RepairBet(Game, list, before, false);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false only for an empty batch; otherwise it returns true whether or not the bets
        /// were placed. It makes up to 6 Submit attempts. Because list is passed by ref, bets
        /// dropped by PostData on the first attempt stay out of later attempts. An exception ends
        /// the attempts at once.
        /// </summary>
        public bool GoBet(GameType gameType, params Struct_UserBet[] betData)
        {
            bool result;
            if (betData.Length == 0)
            {
                result = false;
            }
            else
            {
                List<Struct_UserBet> list = betData.ToList();
                for (int i = 0; i < 6; i++)
                {
                    try
                    {
                        if (this.Submit(gameType, ref list).Equals("success"))
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
                result = true;
            }
            return result;
        }

        public Tu_MyThread Task_CheckPlDll
        {
            get;
            set;
        }

        /// <summary>
        /// Two-step login. The navigation code is posted to get_bet_url.ashx on the nav host to
        /// obtain a login_url, then the credentials are posted there with a signature. A true
        /// return means the server gave a definite answer (wrong password, locked account or
        /// success) with errStr set; false means the attempt was inconclusive and worth repeating,
        /// which is how user_OnNeedLogin uses it.
        /// </summary>
        public bool LoginUser(Class_tools.Struct.Login login, out Enum_LoginResult errStr, out string OuthtmlCode)
        {
            errStr = Enum_LoginResult.DefaultType;
            OuthtmlCode = "未知";
            bool result;
            try
            {
                // Navigation URL and code must have been set through SetNavUrls first.
                if (Tu_string.IsNullOrWhiteSpace_K(this.http.Nav.NavUrl, this.http.Nav.NavCode))
                {
                    result = false;
                }
                else
                {
                    string postUrl =string.Format(
                        "http://{0}/get_bet_url.ashx",
                        Tu_string.GetTopUrl(this.http.Nav.NavUrl.Trim()));
                    string postData =string.Format(
                        "code={0}",
                        this.http.Nav.NavCode.Trim());

                    string html =this.http.SeedPost(postData, postUrl, HttpType.ForLogin, "", "", true);

                    System.Web.Script.Serialization.JavaScriptSerializer javaScriptSerializer =
                        new System.Web.Script.Serialization.JavaScriptSerializer();

                    Dictionary<string, object> reply;

                    // The first request goes over http; if its body does not parse as JSON, the
                    // same request is repeated over https.
                    try
                    {
                        reply =
                            javaScriptSerializer.Deserialize<object>(html)
                            as Dictionary<string, object>;
                    }
                    catch (Exception)
                    {
                        postUrl =
                            string.Format(
                            "https://{0}/get_bet_url.ashx",
                            Tu_string.GetTopUrl(this.http.Nav.NavUrl.Trim()));

                        postData =
                            string.Format(
                            "code={0}",
                            this.http.Nav.NavCode.Trim());

                        html =
                            this.http.SeedPost(
                            postData,
                            postUrl,
                            HttpType.ForLogin,
                            "",
                            "",
                            true);

                        reply =
                            javaScriptSerializer.Deserialize<object>(html)
                            as Dictionary<string, object>;
                    }

                    string code = reply["code"].ToString();

                    postUrl = "";

                    // A login URL is taken only when code is "0"; otherwise postUrl stays blank
                    // and the method returns false.
                    if (code.Equals("0"))
                    {
                        postUrl =
                            reply["login_url"].ToString();
                    }

                    if (string.IsNullOrWhiteSpace(postUrl))
                    {
                        result = false;
                    }
                    else
                    {
                        postData =
                            string.Format(
                            "accounts={0}&pwd={1}&extwagerno={2}&extwagerkey={3}",
                            new object[]
                            {
            login.userName.Trim(),
            login.passWord.Trim(),
            this.key,
            this.codeKey
                            });
                        // The signature is the md532 of a string that includes extwagerkey
                        // (codeKey); the string actually sent replaces that field with sign, so
                        // codeKey itself is not transmitted.
                        string sign =
                            IDCTools.md532(postData);
                        postData =
                            string.Format(
                            "accounts={0}&pwd={1}&extwagerno={2}&sign={3}",
                            new object[]
                            {
            login.userName.Trim(),
            login.passWord.Trim(),
            this.key,
            sign
                            });
                        html =
                            this.http.SeedPost(
                            postData,
                            postUrl,
                            HttpType.ForLogin,
                            "",
                            "",
                            false);

                        reply =
                            javaScriptSerializer.Deserialize<object>(html)
                            as Dictionary<string, object>;

                        // All four keys must be present in the reply; a missing one throws and the
                        // outer catch returns false.
                        string loginCode =
                            reply["code"].ToString();
                        string msg =
                            reply["msg"].ToString();
                        string apiUrl =
                            reply["api_url"].ToString();
                        string ticket =
                            reply["ticket"].ToString();
                        // A wrong password returns true so the retry loop stops instead of
                        // repeating bad credentials.
                        if (msg.Contains("帐号与密码不匹配"))
                        {
                            errStr = Enum_LoginResult.UserError;
                            Tu_System.log(LogRank.Erro, "密码错误", new object[0]);
                            result = true;
                        }
                        else
                        {
                            // A locked account likewise ends retries, with UserOff.
                            if (msg.Contains("帐号被锁定"))
                            {
                                errStr = Enum_LoginResult.UserOff;
                                Tu_System.log(LogRank.Erro, "账号被停用", new object[0]);
                                result = true;
                            }
                            else
                            {
                                // Success needs a non-blank code other than "1" and both api_url
                                // and ticket; these become the session Submit relies on.
                                if (!string.IsNullOrWhiteSpace(loginCode) && !loginCode.Equals("1") && !string.IsNullOrWhiteSpace(apiUrl) && !string.IsNullOrWhiteSpace(ticket))
                                {
                                    this.http.api_url =
                                        apiUrl;
                                    this.http.ticket =
                                        ticket;
                                    errStr =
                                        Enum_LoginResult.LoginSucceed;
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including a parse failure on the https retry, counts as
                // inconclusive.
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Shuts the port down: stopLogin is set first, then every game thread found is killed.
        /// GameIntType supplies the game keys, so all three thread dictionaries must contain each
        /// of them.
        /// </summary>
        public void OnDispose()
        {
            //发送到当前任务线程的循环是否继续执行，假设为true则会退出循环
            this.stopLogin = true;
            foreach (var item in GameIntType)
            {
                if (task_updateNowDayHistroy[item.Key] != null && task_updateNowDayHistroy[item.Key].MyThread != null)
                {
                    task_updateNowDayHistroy[item.Key].KillTask();
                }
                if (NowDayHistroy[item.Key] != null && NowDayHistroy[item.Key].MyThread != null)
                {
                    NowDayHistroy[item.Key].KillTask();
                }

                if (task_updateNextInfo[item.Key] != null && task_updateNextInfo[item.Key].MyThread != null)
                {
                    task_updateNextInfo[item.Key].KillTask();
                }
            }
        }
        public void OnGameIndexEnd(GameType gameType)
        {

        }

        /// <summary>
        /// 设置导航
        /// </summary>
        /// <param name="navUrls"></param>
        /// <param name="NavUrlAndCode"></param>
        /// <param name="startAgainLogin"></param>
        public void SetNavUrls(List<string> navUrls, Struct_NavUrlAndCode NavUrlAndCode, bool startAgainLogin)
        {
            if (navUrls != null && navUrls.Count > 0)
            {
                this.http.NavUrls = new List<string>(navUrls);
            }
            if (NavUrlAndCode != null && !Tu_string.IsNullOrWhiteSpace(NavUrlAndCode.NavUrl,NavUrlAndCode.NavCode))
            {
                this.http.Nav = new Struct_NavUrlAndCode
                {
                    NavUrl = NavUrlAndCode.NavUrl,
                    NavCode = NavUrlAndCode.NavCode
                };
            }
        }



        /// <summary>
        /// 游戏掉线时 ，需要重新获取连接重新登录并且获取游戏连接
        /// </summary>
        public void user_OnNeedLogin(string loginMsg, out Enum_LoginResult errMsg)
        {
            string way = "掉线登陆";
            errMsg = Enum_LoginResult.DefaultType;
            string err = "";
            int times = 1;
            this.PortAtt.IsLogin = false;

            while (!this.LoginUser(this.PortAtt.NowLogin, out errMsg, out err))
            {
                if (this.stopLogin)
                    break;
                times++;
                if (times > 6)
                    break;
                Tu_System.log(LogRank.Erro, "登陆失败,将尝试第" + times + "次........", new object[0]);
                Tu_System.Delay(6000);
            }

            if (errMsg == Enum_LoginResult.LoginSucceed)
            {
                this.PortAtt.IsLogin = true;
            }
        }

        /// <summary>
        /// Computes the draw after a given one for a game, writing nextTime and nextGameIndex by
        /// ref. Branch order matters: overnight pauses are tested first, then end-of-session
        /// indexes, then plain per-game steps, so a generic branch never sees an index a special
        /// case handles. A game no branch matches leaves both ref values unchanged. Most indexes
        /// are yyyyMMdd followed by a 3-digit counter (4 digits for the 一分 games), and Substring(8)
        /// reads that counter.
        /// </summary>
        public void GetNextLottery(GameType Game, DateTime time, string GameIndex, List<int> numbers, ref DateTime nextTime, ref string nextGameIndex)
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // The pause window uses today's date from the clock, not the date in time or
            // GameIndex.
            if ((Game == GameType.极速飞艇 ||
                Game == GameType.极速赛车 ||
                Game == GameType.极速赛车单双 ||
                Game == GameType.极速赛车龙虎) &&
                time >= Convert.ToDateTime(today + " 04:00:30") &&
                time <= Convert.ToDateTime(today + " 04:02:00"))
            {
                nextTime = Convert.ToDateTime(today + " 07:31:00");
                DateTime pauseStart = Convert.ToDateTime(today + " 04:01:00");
                DateTime pauseEnd = Convert.ToDateTime(today + " 07:31:00");
                TimeSpan timeSpan = pauseEnd.Subtract(pauseStart);
                // The pause runs from 04:01:00 to 07:31:00, 12600 s; at 75 s per draw that is 168
                // skipped draws, so index N leads to N + 168 drawn at 07:31:00.
                int skipped = (int)(timeSpan.TotalSeconds / 75.0);
                nextGameIndex = (Tu_string.TryParseLong(GameIndex, false) + (long)skipped).ToString();
                return;
            }
            else if ((Game == GameType.老挝2分彩 || Game == GameType.老挝5分彩) &&
                time >= Convert.ToDateTime(today + " 03:58:00") &&
                time <= Convert.ToDateTime(today + " 04:02:00"))
            {
                nextTime = Convert.ToDateTime(today + " 07:34:10");
                DateTime pauseStart = Convert.ToDateTime(today + " 03:59:10");
                TimeSpan timeSpan = Convert.ToDateTime(today + " 07:34:10").Subtract(pauseStart);
                // The pause runs from 03:59:10 to 07:34:10, 215 minutes; divided by 5 this gives
                // 43, so index N leads to N + 43. Both games in this branch use the 5-minute step.
                int skipped = (int)(timeSpan.TotalMinutes / 5.0);
                nextGameIndex = (Tu_string.TryParseLong(GameIndex, false) + (long)skipped).ToString();
            }
            else if (Game == GameType.PK10 && GameIndex.EndsWith("480"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 09:02:00");
                // Last draw of the morning session: the counter is incremented and the next draw
                // is at 09:02 on time's day. Example: counter 480 gives 481, padded to 3 digits.
                int nextNumber = Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1;
                nextGameIndex = time.ToString("yyyyMMdd") + nextNumber.ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.秒速飞艇 && GameIndex.EndsWith("320"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 09:02:00");
                int nextNumber = Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1;
                nextGameIndex = time.ToString("yyyyMMdd") + nextNumber.ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.分分飞艇 && GameIndex.EndsWith("192"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 09:04:00");
                int nextNumber = Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1;
                nextGameIndex = time.ToString("yyyyMMdd") + nextNumber.ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.台州时时彩 && GameIndex.EndsWith("192"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 09:05:00");
                int nextNumber = Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1;
                nextGameIndex = time.ToString("yyyyMMdd") + nextNumber.ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.台湾大乐透 && GameIndex.EndsWith("180"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 13:09:00");
                // The counter restarts at "001" on time's date, drawing at 13:09.
                nextGameIndex = time.ToString("yyyyMMdd") + "001";
            }
            else if (Game == GameType.极速飞艇 ||
                Game == GameType.极速赛车 ||
                Game == GameType.极速赛车单双 ||
                Game == GameType.极速赛车龙虎)
            {
                // Outside the pause these games advance by one numeric index every 75 s.
                nextTime = time.AddSeconds(75.0);
                nextGameIndex = (Tu_string.TryParseLong(GameIndex, false) + 1L).ToString();
            }
            else if (Game == GameType.老挝2分彩 ||
                Game == GameType.老挝5分彩)
            {
                nextTime = time.AddMinutes(5.0);
                nextGameIndex = (Tu_string.TryParseLong(GameIndex, false) + 1L).ToString();
            }
            else if (Game == GameType.PK10 && GameIndex.EndsWith("570"))
            {
                // End of day: the yyyyMMdd prefix gets dashes (inserted at 4, then at 7, which is
                // after the first insert) so it can be parsed; one day is added and the counter
                // restarts at 001. Example: yyyyMMdd570 gives the next calendar day's 001, two
                // minutes later.
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddMinutes(2.0);
            }
            else if (Game == GameType.秒速飞艇 && GameIndex.EndsWith("380"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddMinutes(3.0);
            }
            else if (Game == GameType.分分飞艇 && GameIndex.EndsWith("228"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddMinutes(5.0);
            }
            else if (Game == GameType.台州时时彩 && GameIndex.EndsWith("228"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddMinutes(5.0);
            }
            else if ((Game == GameType.PC蛋蛋28 || Game == GameType.伊朗分分彩) && GameIndex.EndsWith("400"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddMinutes(3.0);
            }
            else if ((Game == GameType.韩国三分彩 || Game == GameType.供暖期上海三分彩) && GameIndex.EndsWith("240"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddMinutes(5.0);
            }
            else if ((Game == GameType.韩国三分彩 || Game == GameType.供暖期上海三分彩) && GameIndex.EndsWith("048"))
            {
                // 048 ends the night run: the next counter (049) starts at 08:05 on time's day.
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 08:05:00");
                int nextNumber = Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1;
                nextGameIndex = time.ToString("yyyyMMdd") + nextNumber.ToString().PadLeft(3, '0');
            }
            else if ((Game == GameType.极速时时彩 || Game == GameType.极速快三) && GameIndex.EndsWith("960"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddSeconds(75.0);
            }
            else if ((Game == GameType.极速时时彩 || Game == GameType.极速快三) && GameIndex.EndsWith("192"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 08:00:15");
                int nextNumber = Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1;
                nextGameIndex = time.ToString("yyyyMMdd") + nextNumber.ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.五分彩 && GameIndex.EndsWith("288"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddSeconds(300.0);
            }
            else if (Game == GameType.五分彩 && GameIndex.EndsWith("048"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 07:35:00");
                // Here the counter is set to 091 directly rather than incremented, with the next
                // draw at 07:35.
                nextGameIndex = time.ToString("yyyyMMdd") + "091";
            }
            else if (Game == GameType.三分彩 && GameIndex.EndsWith("480"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddSeconds(180.0);
            }
            else if (Game == GameType.三分彩 && GameIndex.EndsWith("080"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 07:33:00");
                nextGameIndex = time.ToString("yyyyMMdd") + "151";
            }
            else if ((Game == GameType.一分彩 || Game == GameType.一分赛车) && GameIndex.EndsWith("1440"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                // These games use a 4-digit counter, so the rollover restarts at "0001" and the
                // suffixes compared are 4 digits long.
                nextGameIndex = date + "0001";
                nextTime = time.AddSeconds(60.0);
            }
            else if ((Game == GameType.一分彩 || Game == GameType.一分赛车) && GameIndex.EndsWith("0240"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 07:31:00");
                nextGameIndex = time.ToString("yyyyMMdd") + "0451";
            }
            else if ((Game == GameType.三分快三 || Game == GameType.三分赛车) && GameIndex.EndsWith("480"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddSeconds(180.0);
            }
            else if ((Game == GameType.三分快三 || Game == GameType.三分赛车) && GameIndex.EndsWith("080"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 07:33:00");
                nextGameIndex = time.ToString("yyyyMMdd") + "151";
            }
            else if ((Game == GameType.五分快三 || Game == GameType.五分赛车) && GameIndex.EndsWith("288"))
            {
                string date = GameIndex.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                DateTime dateTime = Convert.ToDateTime(date + " 00:00:00");
                dateTime = dateTime.AddDays(1.0);
                date = dateTime.ToString("yyyyMMdd");
                nextGameIndex = date + "001";
                nextTime = time.AddSeconds(300.0);
            }
            else if ((Game == GameType.五分快三 || Game == GameType.五分赛车) && GameIndex.EndsWith("048"))
            {
                string day = time.ToString("yyyy-MM-dd");
                nextTime = Convert.ToDateTime(day + " 07:35:00");
                nextGameIndex = time.ToString("yyyyMMdd") + "091";
            }
            else if (Game == GameType.PK10)
            {
                nextTime = time.AddMinutes(2.0);
                // Plain step: the counter goes up by one and is left-padded to 3 digits, e.g. 007
                // becomes 008. PadLeft never truncates, so 999 would give 1000.
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.秒速飞艇)
            {
                nextTime = time.AddMinutes(3.0);
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.分分飞艇 || Game == GameType.台州时时彩)
            {
                nextTime = time.AddMinutes(5.0);
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.PC蛋蛋28 || Game == GameType.伊朗分分彩)
            {
                nextTime = time.AddMinutes(3.0);
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.供暖期上海三分彩 || Game == GameType.韩国三分彩)
            {
                nextTime = time.AddMinutes(5.0);
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.极速快三 || Game == GameType.极速时时彩)
            {
                nextTime = time.AddSeconds(75.0);
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.五分彩 || Game == GameType.五分快三 || Game == GameType.五分赛车 || Game == GameType.台湾大乐透)
            {
                nextTime = time.AddSeconds(300.0);
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.三分彩 || Game == GameType.三分快三 || Game == GameType.三分赛车)
            {
                nextTime = time.AddSeconds(180.0);
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(3, '0');
            }
            else if (Game == GameType.一分彩 || Game == GameType.一分赛车)
            {
                nextTime = time.AddSeconds(60.0);
                // Same as the others but padded to 4 digits, e.g. 0099 becomes 0100.
                nextGameIndex = GameIndex.Substring(0, 8) + (Tu_string.TryParseInt(GameIndex.Substring(8), false) + 1).ToString().PadLeft(4, '0');
            }
        }

        /// <summary>
        /// 获取当前项目所有游戏的当前期号
        /// </summary>
        /// <param name="Game"></param>
        /// <returns></returns>
        public string GetRound(GameType Game)
        {
            string result;
            if (this.GameLotteryIndex[Game].Count == 0)
            {
                result = "";
            }
            else
            {
                Dictionary<string, DateTime> current = this.GameLotteryIndex[Game].Keys.ToList()[0];
                string index = current.Keys.ToList()[0];
                DateTime dateTime = current.Values.ToList()[0];
                if (this.GameLotteryIndex[Game].Values.ToList()[0])
                {
                    result = index;
                }
                else
                {
                    if (Game == GameType.极速飞艇 ||
                        Game == GameType.老挝2分彩 ||
                        Game == GameType.老挝5分彩 ||
                        Game == GameType.极速赛车 ||
                        Game == GameType.极速赛车单双 ||
                        Game == GameType.极速赛车龙虎
                        )
                    {
                        string nextIndex = (Tu_string.TryParseLong(index, false) + 1L).ToString();
                        // 300 s is the step for the 老挝 games and 75 s for the 极速 group. Example:
                        // index 1000 at time T becomes 1001 at T + 75 s for 极速赛车.
                        int step = 300;
                        switch (Game)
                        {
                            case GameType.极速飞艇:
                            case GameType.极速赛车:
                            case GameType.极速赛车单双:
                            case GameType.极速赛车龙虎:
                                step = 75;
                                break;

                        }
                        dateTime = dateTime.AddSeconds((double)step);
                        // The dictionary is cleared before adding, so it holds only one pending
                        // round.
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.PK10 && index.EndsWith("570"))
                    {
                        // Same date rollover as in GetNextLottery: yyyyMMdd570 becomes the next
                        // day's 001, 120 s later.
                        string nextIndex = index.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                        DateTime day = Convert.ToDateTime(nextIndex + " 00:00:00");
                        day = day.AddDays(1.0);
                        nextIndex = day.ToString("yyyyMMdd") + "001";
                        dateTime = dateTime.AddSeconds(120.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.PK10 && !index.EndsWith("570"))
                    {
                        string date = index.Substring(0, 8);
                        int nextNumber = Tu_string.TryParseInt(index.Substring(8), false) + 1;
                        // Counter +1 padded to 3 digits, time +120 s; PK10 has no pause handling
                        // here.
                        string nextIndex = date + nextNumber.ToString().PadLeft(3, '0');
                        dateTime = dateTime.AddSeconds(120.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.秒速飞艇 && index.EndsWith("380"))
                    {
                        string nextIndex = index.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                        DateTime day = Convert.ToDateTime(nextIndex + " 00:00:00");
                        day = day.AddDays(1.0);
                        nextIndex = day.ToString("yyyyMMdd") + "001";
                        dateTime = dateTime.AddSeconds(180.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.秒速飞艇 && !index.EndsWith("380"))
                    {
                        string date = index.Substring(0, 8);
                        int nextNumber = Tu_string.TryParseInt(index.Substring(8), false) + 1;
                        string nextIndex = date + nextNumber.ToString().PadLeft(3, '0');
                        dateTime = dateTime.AddSeconds(180.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.分分飞艇 && index.EndsWith("228"))
                    {
                        string nextIndex = index.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                        DateTime day = Convert.ToDateTime(nextIndex + " 00:00:00");
                        day = day.AddDays(1.0);
                        nextIndex = day.ToString("yyyyMMdd") + "001";
                        dateTime = dateTime.AddSeconds(300.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.台湾大乐透 && index.EndsWith("180"))
                    {
                        string date = index.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                        DateTime day = Convert.ToDateTime(date + " 00:00:00");
                        DateTime nextDay = day.AddDays(1.0);
                        string nextIndex = nextDay.ToString("yyyyMMdd") + "001";
                        // The time is set to 13:09 on the next day rather than stepped from the
                        // stored time.
                        dateTime = Convert.ToDateTime(nextDay.ToString("yyyy-MM-dd") + " 13:09:00");
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.台州时时彩 && index.EndsWith("228"))
                    {
                        string nextIndex = index.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                        DateTime day = Convert.ToDateTime(nextIndex + " 00:00:00");
                        day = day.AddDays(1.0);
                        nextIndex = day.ToString("yyyyMMdd") + "001";
                        dateTime = dateTime.AddSeconds(300.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.分分飞艇 && !index.EndsWith("228"))
                    {
                        string date = index.Substring(0, 8);
                        int nextNumber = Tu_string.TryParseInt(index.Substring(8), false) + 1;
                        string nextIndex = date + nextNumber.ToString().PadLeft(3, '0');
                        dateTime = dateTime.AddSeconds(300.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if (Game == GameType.台州时时彩 && !index.EndsWith("228"))
                    {
                        string date = index.Substring(0, 8);
                        int nextNumber = Tu_string.TryParseInt(index.Substring(8), false) + 1;
                        string nextIndex = date + nextNumber.ToString().PadLeft(3, '0');
                        dateTime = dateTime.AddSeconds(300.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if ((Game == GameType.PC蛋蛋28 || Game == GameType.伊朗分分彩) && index.EndsWith("400"))
                    {
                        // 400 ends the day for these two games; the next day's 001 follows 180 s
                        // later.
                        string nextIndex = index.Substring(0, 8).Insert(4, "-").Insert(7, "-");
                        DateTime day = Convert.ToDateTime(nextIndex + " 00:00:00");
                        day = day.AddDays(1.0);
                        nextIndex = day.ToString("yyyyMMdd") + "001";
                        dateTime = dateTime.AddSeconds(180.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else if ((Game == GameType.PC蛋蛋28 || Game == GameType.伊朗分分彩) && !index.EndsWith("400"))
                    {
                        string date = index.Substring(0, 8);
                        int nextNumber = Tu_string.TryParseInt(index.Substring(8), false) + 1;
                        string nextIndex = date + nextNumber.ToString().PadLeft(3, '0');
                        dateTime = dateTime.AddSeconds(180.0);
                        this.GameLotteryIndex[Game].Clear();
                        Dictionary<string, DateTime> next = new Dictionary<string, DateTime>();
                        next.Add(nextIndex, dateTime);
                        this.GameLotteryIndex[Game].Add(next, false);
                        result = nextIndex;
                    }
                    else
                    {
                        result = "";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 判断是否过期期号
        /// </summary>
        /// <param name="Game"></param>
        /// <returns></returns>
        private bool IsGather(GameType Game, ref LotteryData.Modes.NextInfo next)
        {
            bool result;
            if (next == null || !next.Ok || next.LastOpen == null || string.IsNullOrWhiteSpace(next.LastOpen.GameIndex))
            {
                result = false;
            }
            else
            {
                string lastIndex = next.LastOpen.GameIndex;
                if (next.Ok)
                {
                    LotteryData.Enums.GameType gameType = (LotteryData.Enums.GameType)Game;
                    if (LotteryData.Static_Lottery.GameNextInfo[gameType] == null || !LotteryData.Static_Lottery.GameNextInfo[gameType].Ok)
                    {
                        result = true;
                    }
                    else
                    {
                        if (LotteryData.Static_Lottery.GameNextInfo[gameType].LastOpen == null || string.IsNullOrWhiteSpace(LotteryData.Static_Lottery.GameNextInfo[gameType].LastOpen.GameIndex))
                        {
                            result = true;
                        }
                        else
                        {
                            if (lastIndex.TryParseLong(false) < LotteryData.Static_Lottery.GameNextInfo[gameType].LastOpen.GameIndex.TryParseLong(false))
                            {
                                next.Ok = false;
                                result = false;
                            }
                            else
                            {
                                result = true;
                            }
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Like IsGather, but it refreshes the shared reference instead of the candidate. It
        /// returns true only when next's last-drawn index is older than the reference's. Otherwise
        /// the reference is replaced, by next when the reference is missing or incomplete, or else
        /// by Static_parms.Open[Game].NextOpen, which is the object Start_UpdateNextOpen passes in.
        /// </summary>
        private bool IsGatherLast(GameType Game, LotteryData.Modes.NextInfo next)
        {
            bool result;
            if (next == null || !next.Ok || next.LastOpen == null || string.IsNullOrWhiteSpace(next.LastOpen.GameIndex))
            {
                result = false;
            }
            else
            {
                string lastIndex = next.LastOpen.GameIndex;
                if (next.Ok)
                {
                    LotteryData.Enums.GameType gameType = (LotteryData.Enums.GameType)Game;
                    if (LotteryData.Static_Lottery.GameNextInfo[gameType] == null || !LotteryData.Static_Lottery.GameNextInfo[gameType].Ok)
                    {
                        LotteryData.Static_Lottery.GameNextInfo[gameType] = next;
                        result = false;
                    }
                    else
                    {
                        if (LotteryData.Static_Lottery.GameNextInfo[gameType].LastOpen == null || string.IsNullOrWhiteSpace(LotteryData.Static_Lottery.GameNextInfo[gameType].LastOpen.GameIndex))
                        {
                            LotteryData.Static_Lottery.GameNextInfo[gameType] = next;
                            result = false;
                        }
                        else
                        {
                            if (lastIndex.TryParseLong(false) < LotteryData.Static_Lottery.GameNextInfo[gameType].LastOpen.GameIndex.TryParseLong(false))
                            {
                                result = true;
                            }
                            else
                            {
                                LotteryData.Static_Lottery.GameNextInfo[gameType] = OpenForYouyi.Static_parms.Open[Game].NextOpen;
                                result = false;
                            }
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Decides whether gathering should keep waiting (true) or stop (false) by comparing the
        /// gathered info with Static_parms.Open[Game].NextOpen. It stops when the gathered round
        /// already has numbers for the same last index, when it is a newer round (different index
        /// and later time or higher index), or when no NextOpen exists yet and the gathered info is
        /// Ok. ThreadRun sets result to true after either answer, so there the return value only
        /// chooses which log lines appear.
        /// </summary>
        private bool CheckNeedWait(GameType Game, LotteryData.Modes.NextInfo listInfo)
        {
            string way = "是否需要等待";
            if (listInfo != null && OpenForYouyi.Static_parms.Open[Game].NextOpen != null && listInfo.Ok)
            {
                if (listInfo.LastOpen.OpenNums != null && listInfo.LastOpen.GameIndex == OpenForYouyi.Static_parms.Open[Game].NextOpen.LastOpen.GameIndex)
                {
                    Tu_System.log(LogRank.Erro, "[{0}]  开奖期号已改变,放弃采集其他平台..", new object[]
                    {
                        way
                    });
                    return false;
                }
                if (listInfo.GameIndex != OpenForYouyi.Static_parms.Open[Game].NextOpen.GameIndex && (listInfo.OpenTime > OpenForYouyi.Static_parms.Open[Game].NextOpen.OpenTime || listInfo.GameIndex.TryParseLong(false) > OpenForYouyi.Static_parms.Open[Game].NextOpen.GameIndex.TryParseLong(false)))
                {
                    Tu_System.log(LogRank.Erro, "[{0}] 上期开奖号码已有平台出现,放弃继续采集其他平台... ", new object[]
                    {
                        way
                    });
                    return false;
                }
            }
            else if (OpenForYouyi.Static_parms.Open[Game].NextOpen == null && listInfo.Ok)
            {
                Tu_System.log(LogRank.Erro, "[{0}] 初始化彩种,获取有成功的,直接放弃其他平台采集... ", new object[]
                {
                    way
                });
                return false;
            }

            if (listInfo == null)
            {
                Tu_System.log(LogRank.Erro, "[{0}] 采集到的数量不足1个", new object[]
                {
                    way
                });
                return true;
            }
            if (!listInfo.Ok)
            {
                Tu_System.log(LogRank.Erro, "[{0}] 采集到开奖没有成功的", new object[]
                {
                    way
                });
                return true;
            }
            // waiting means a NextOpen exists whose last draw still has no numbers. If it is false
            // there is nothing pending to fill, and the method returns true.
            bool waiting = OpenForYouyi.Static_parms.Open[Game].NextOpen != null && OpenForYouyi.Static_parms.Open[Game].NextOpen.LastOpen.OpenNums == null;
            if (!waiting)
            {
                return true;
            }
            Tu_System.log(LogRank.Erro, "[{0}] 采集成功", new object[]
            {
                way
            });
            if (!listInfo.Ok)
            {
                return true;
            }
            // Reached with a pending draw: keep waiting if the gathered last index matches the
            // pending one, or if the gathered draw has no numbers either.
            return listInfo.LastOpen.GameIndex == OpenForYouyi.Static_parms.Open[Game].NextOpen.LastOpen.GameIndex || listInfo.LastOpen.OpenNums == null;
        }

        /// <summary>
        /// Gatherer body run on its own thread: after 1 s it fetches GetNextInfo, substitutes an
        /// empty NextInfo for null, lets IsGather mark stale data not Ok, publishes the result to
        /// listInfo under lock_lf, and sets result true, which is the flag Start_UpdateNextOpen
        /// polls.
        /// </summary>
        public void ThreadRun(GameType Game, int loaNum, ref LotteryData.Modes.NextInfo listInfo, ref bool result)
        {
            System.Threading.Thread.Sleep(1000);
            LotteryData.Modes.NextInfo nextInfo = this.GetNextInfo(Game);
            if (nextInfo == null)
            {
                nextInfo = new LotteryData.Modes.NextInfo();
            }
            this.IsGather(Game, ref nextInfo);
            lock (this.lock_lf)
            {
                listInfo = nextInfo;
            }
            lock (this.lock_lf)
            {
                if (!this.CheckNeedWait(Game, listInfo))
                {
                    result = true;
                    return;
                }
            }
            result = true;
        }
        /// <summary>
        /// 爬取最新数据
        /// </summary>
        /// <param name="GameInt"></param>
        private  void Start_UpdateNextOpen(object GameInt)
        {
          
            GameType game = this.IntGameType[Tu_string.TryParseInt(GameInt, false)];
            bool UpdateNext = true;
            int loaNum = StaticTools.GetGameScopeLoation(game).Count;
            while (OpenForYouyi.Static_parms.Open == null || !OpenForYouyi.Static_parms.Open.ContainsKey(game))
            {
                System.Threading.Thread.Sleep(1000);
            }
            while (true)
            {
                if (OpenForYouyi.Static_parms.Open[game].NextOpen == null ||
                    DateTime.Now > OpenForYouyi.Static_parms.Open[game].NextOpen.OpenTime ||
                    !OpenForYouyi.Static_parms.Open[game].NextOpen.Ok ||
                    OpenForYouyi.Static_parms.Open[game].NextOpen.LastOpen.OpenNums == null)
                {
                    System.Threading.Thread.Sleep(5000);
                    // UpdateNext lets only one gather task run per game; the task sets it back
                    // when it finishes, and exceptions are caught before that line, so a failure
                    // does not block later gathers.
                    if (UpdateNext)
                    {
                        UpdateNext = false;
                        new System.Threading.Tasks.Task(() =>
                        {
                            try
                            {
                                bool result = false;
                              
                                LotteryData.Modes.NextInfo listInfo = new LotteryData.Modes.NextInfo();
                                // A separate thread is used so it can be aborted at the 45 s
                                // timeout. Thread.Abort works only on .NET Framework, which the
                                // JavaScriptSerializer use also needs.
                                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(()=> {
                                  this.ThreadRun(game, loaNum, ref listInfo, ref result);
                                }));
                                thread.SetApartmentState(System.Threading.ApartmentState.MTA);
                                thread.IsBackground = true;
                                thread.Name = game.ToString();
                               
                                thread.Start();
                                // Polls once a second and stops when ThreadRun sets result or 45 s
                                // have passed; listInfo then holds whatever was published by that
                                // time.
                                DateTime start = DateTime.Now;
                                while (true)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                    if (result)
                                    {
                                        break;
                                    }
                                    if (DateTime.Now.Subtract(start).TotalSeconds >= 45.0)
                                    {
                                        break;
                                    }
                                }
                                // Aborting a thread that has already finished has no effect; Join
                                // waits until it has fully stopped before listInfo is read.
                                thread.Abort();
                                thread.Join();
                                // Only a result that contains drawn numbers is merged; the three
                                // cases below decide whether it replaces the stored next draw.
                                if (listInfo.Ok && listInfo.LastOpen != null && listInfo.LastOpen.OpenNums != null && listInfo.LastOpen.OpenNums.Count > 0)
                                {
                                    //（1）新 开奖期数是nulll 时，赋值给最新结果
                                    if (OpenForYouyi.Static_parms.Open[game].NextOpen == null)
                                    {
                                        OpenForYouyi.Static_parms.Open[game].NextOpen = listInfo;
                                    }
                                    else
                                    {
                                        //（2）平台最新开奖 , 新开奖期号 不相同，且开奖时间不一致, 旧游戏时间大于 新游戏期号
                                        if (listInfo.GameIndex != OpenForYouyi.Static_parms.Open[game].NextOpen.GameIndex && (listInfo.OpenTime > OpenForYouyi.Static_parms.Open[game].NextOpen.OpenTime || listInfo.GameIndex.TryParseLong(false) > OpenForYouyi.Static_parms.Open[game].NextOpen.GameIndex.TryParseLong(false)))
                                        {
                                            OpenForYouyi.Static_parms.Open[game].NextOpen = listInfo;
                                        }
                                        //  （3）原本开奖期号中未开奖但是，采集期号相同 ， 且匹配时间已经开奖
                                        else if (OpenForYouyi.Static_parms.Open[game].NextOpen.LastOpen.OpenNums == null && listInfo.LastOpen.OpenNums != null)
                                        {
                                            if (listInfo.LastOpen.GameIndex == OpenForYouyi.Static_parms.Open[game].NextOpen.LastOpen.GameIndex)
                                            {
                                                OpenForYouyi.Static_parms.Open[game].NextOpen = listInfo;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Class_tools.Tu_System.ErrDispose(ex, "获取多平台结果失败_2");
                            }
                            UpdateNext = true;
                        }).Start();
                    }
                }
                if (OpenForYouyi.Static_parms.Open[game].NextOpen != null && OpenForYouyi.Static_parms.Open[game].NextOpen.Ok)
                {
                    // A stored value older than the shared reference is marked not Ok, which makes
                    // the next pass gather again.
                    if (this.IsGatherLast(game, OpenForYouyi.Static_parms.Open[game].NextOpen))
                    {
                        OpenForYouyi.Static_parms.Open[game].NextOpen.Ok = false;
                    }
                    else
                    {
                        // LostOpenNums must be non-empty before the value is published to
                        // PortNextOpen, the source for Start_UpdateNowDayHistroy.
                        if (OpenForYouyi.Static_parms.Open[game].NextOpen.LostOpenNums != null && OpenForYouyi.Static_parms.Open[game].NextOpen.LostOpenNums.Count > 0)
                        {
                            LotteryData.Enums.GameType gameType = (LotteryData.Enums.GameType)game;
                            LotteryData.Static_Lottery.PortNextOpen[gameType] = OpenForYouyi.Static_parms.Open[game].NextOpen;

                            if (LotteryData.Static_Lottery.JSHistory[gameType] != null && LotteryData.Static_Lottery.JSHistory[gameType].HistoryList != null && LotteryData.Static_Lottery.JSHistory[gameType].HistoryList.Count > 0)
                            {
                                LotteryData.Modes.HistoryInfo last = LotteryData.Static_Lottery.JSHistory[gameType].HistoryList.Last();
                                long lastIndex = last.GameIndex.TryParseLong(false);
                                LotteryData.Modes.HistoryInfo nowOpen = OpenForYouyi.Static_parms.Open[game].NextOpen.LastOpen;
                                long nowIndex = nowOpen.GameIndex.TryParseLong(false);
                                // The new draw is appended only when it follows the last stored
                                // one: an index one higher (e.g. 205 after 204) or one of the
                                // IDCTools rules for its game. The list is then re-sorted by
                                // OpenTime and NextOpenTime is updated.
                                if (nowIndex - lastIndex == 1L || IDCTools.GetAOZLottery(nowOpen.OpenTime, last.OpenTime) || IDCTools.GetJSFTLottery(nowOpen.OpenTime, last.OpenTime) || IDCTools.GetEPSLottery(nowOpen.GameIndex, last.GameIndex) || IDCTools.GetSuper5Lottery(gameType, nowOpen.GameIndex, last.GameIndex))
                                {
                                    LotteryData.Modes.HistoryInfo history = new LotteryData.Modes.HistoryInfo();
                                    history.GameIndex = OpenForYouyi.Static_parms.Open[game].NextOpen.LastOpen.GameIndex;
                                    history.GameType = OpenForYouyi.Static_parms.Open[game].NextOpen.LastOpen.GameType;
                                    history.OpenTime = OpenForYouyi.Static_parms.Open[game].NextOpen.LastOpen.OpenTime;
                                    // The numbers list is copied so later changes to NextOpen do
                                    // not alter the stored history.
                                    history.OpenNums = new List<int>(OpenForYouyi.Static_parms.Open[game].NextOpen.LastOpen.OpenNums);
                                    LotteryData.Static_Lottery.JSHistory[gameType].HistoryList.Add(history);
                                    LotteryData.Static_Lottery.JSHistory[gameType].HistoryList = LotteryData.Static_Lottery.JSHistory[gameType].HistoryList.OrderBy((LotteryData.Modes.HistoryInfo a) => a.OpenTime).ToList();
                                    LotteryData.Static_Lottery.NextOpenTime[gameType] = OpenForYouyi.Static_parms.Open[game].NextOpen.OpenTime;
                                }
                            }
                        }
                    }
                }
                // One-second cadence for the whole loop, including the check above.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 获取当天的游戏日期
        /// </summary>
        /// <param name="game"></param>
        /// <returns></returns>
        public DateTime GetToDay(LotteryData.Enums.GameType game)
        {
            if (game == LotteryData.Enums.GameType.六合彩)
            {
                return DateTime.Now;
            }
            DateTime day = DateTime.Now;
            if (day.Hour < 6)
            {
                day = day.AddDays(-1.0);
            }
            return day;
        }

        /// <summary>
        /// 获取各期规则时间
        /// </summary>
        /// <param name="game"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public Class_tools.Struct.ScopeTime GetGameScopeTime(LotteryData.Enums.GameType game, DateTime time)
        {
            if (game == LotteryData.Enums.GameType.六合彩)
            {
                return new Class_tools.Struct.ScopeTime
                {
                    StartTime = Tu_string.TryParseTime(Tu_string.SmallTime(time) + " 00:00"),
                    EndTime = Tu_string.TryParseTime(Tu_string.SmallTime(time.AddDays(1.0)) + " 00:00")
                };
            }
            DateTime startTime = Tu_string.TryParseTime(Tu_string.SmallTime(time) + " 07:00");
            DateTime endTime = Tu_string.TryParseTime(Tu_string.SmallTime(time.AddDays(1.0)) + " 6:00");
            return new Class_tools.Struct.ScopeTime
            {
                StartTime = startTime,
                EndTime = endTime
            };
        }

        /// <summary>
        /// 更新当日开奖数据
        /// </summary>
        /// <param name="GameInt"></param>
        private void Start_UpdateNowDayHistroy(object GameInt)
        {
            LotteryData.Enums.GameType game = (LotteryData.Enums.GameType)Tu_string.TryParseInt(GameInt, false);
            if (LotteryData.Static_Lottery.JSHistory[game] == null)
            {
                LotteryData.Static_Lottery.JSHistory[game] = new LotteryData.Modes.History_Day();
            }
            long lastIndex = 0L;
            int passes = 0;
            while (true)
            {
                try
                {
                    // passes only cycles back to 0 after exceeding 5; nothing else reads it.
                    if (passes > 5)
                    {
                        passes = 0;
                    }
                    long nowGameIndex = 0L;
                    if (LotteryData.Static_Lottery.PortNextOpen[game] != null && LotteryData.Static_Lottery.PortNextOpen[game].LastOpen != null && LotteryData.Static_Lottery.PortNextOpen[game].LastOpen.OpenNums != null)
                    {
                        nowGameIndex = LotteryData.Static_Lottery.PortNextOpen[game].LastOpen.GameIndex.TryParseLong(false);
                    }

                    // && binds tighter than ||: refresh when PortNextOpen shows a drawn index
                    // beyond lastIndex, or on the first pass, and in either case only when
                    // IDCTools.GetLotteryTime returns false.
                    if ((LotteryData.Static_Lottery.PortNextOpen[game] != null && lastIndex < nowGameIndex || lastIndex == 0L) && !IDCTools.GetLotteryTime(game))
                    {
                        DateTime day = GetToDay(game);
                        // GetToDay is used so that between midnight and 06:00 the previous trading
                        // day is requested.
                        LotteryData.Modes.History_Day portHistory = GetPortWinning(IntGameType[Tu_string.TryParseInt(GameInt, false)], day);
                        if (portHistory.Ok)
                        {
                            if (portHistory.HistoryList.Count > 0)
                            {
                                portHistory.HistoryList = portHistory.HistoryList.OrderBy((LotteryData.Modes.HistoryInfo a) => a.OpenTime).ToList();
                            }
                            for (int i = 0; i < portHistory.HistoryList.Count; i++)
                            {
                                LotteryData.Modes.HistoryInfo open = portHistory.HistoryList[i];
                                if (open.OpenNums != null && open.OpenNums.Count > 0)
                                {
                                    // Matching is by trimmed index: an existing entry gets the new
                                    // numbers, and an unknown index is appended.
                                    LotteryData.Modes.HistoryInfo exist = LotteryData.Static_Lottery.JSHistory[game].HistoryList.Find((LotteryData.Modes.HistoryInfo a) => a.GameIndex.Trim() == open.GameIndex.Trim());
                                    if (exist != null)
                                    {
                                        exist.OpenNums = open.OpenNums;
                                    }
                                    else
                                    {
                                        LotteryData.Static_Lottery.JSHistory[game].HistoryList.Add(open);
                                    }

                                }
                            }

                            Class_tools.Struct.ScopeTime gameTime = GetGameScopeTime(game, day);

                            // Entries outside the trading-day window are discarded, which clears
                            // the previous day's draws after rollover.
                            LotteryData.Static_Lottery.JSHistory[game].HistoryList = LotteryData.Static_Lottery.JSHistory[game].HistoryList.Where((LotteryData.Modes.HistoryInfo a) => a.OpenTime >= gameTime.StartTime && a.OpenTime <= gameTime.EndTime).OrderByDescending((LotteryData.Modes.HistoryInfo a) => a.OpenTime).ToList();

                            // The draw published in PortNextOpen is inserted as a clone if the
                            // fetched history does not have it yet, so the newest draw is present
                            // even before the server lists it.
                            if (LotteryData.Static_Lottery.PortNextOpen[game].LastOpen != null && LotteryData.Static_Lottery.PortNextOpen[game].LastOpen.OpenNums != null && LotteryData.Static_Lottery.JSHistory[game].HistoryList.Find((LotteryData.Modes.HistoryInfo a) => a.GameIndex.Trim() == nowGameIndex.ToString()) == null)
                            {
                                LotteryData.Static_Lottery.JSHistory[game].HistoryList.Insert(0, LotteryData.LotteryTools.Clone(LotteryData.Static_Lottery.PortNextOpen[game].LastOpen));
                            }

                            // Duplicates by trimmed index are removed, then the list is ordered by
                            // numeric index ascending, so the last entry is the highest draw. It
                            // becomes lastIndex, the threshold for the next refresh.
                            LotteryData.Static_Lottery.JSHistory[game].HistoryList = LotteryData.Static_Lottery.JSHistory[game].HistoryList
                                .GroupBy((LotteryData.Modes.HistoryInfo a) => a.GameIndex.Trim())
                                .Select((IGrouping<string, LotteryData.Modes.HistoryInfo> a) => a.First())
                                .OrderBy((LotteryData.Modes.HistoryInfo a) => a.GameIndex.TryParseLong(false))
                                .ToList();

                            // On an empty list Last throws; the catch skips this pass, including
                            // BeginGame, and lastIndex keeps its old value.
                            lastIndex = LotteryData.Static_Lottery.JSHistory[game].HistoryList.Last().GameIndex.TryParseLong(false);
                        }
                    }
                    this.BeginGame(IntGameType[Tu_string.TryParseInt(GameInt, false)]);
                    passes++;
                }
                catch (Exception)
                {
                }
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Trims history to one trading window starting on st's date: 07:30 to 04:01 next day for
        /// PK10, 07:30 to 04:02 for the 极速 group, and 07:28 to 04:02 for all other games. The
        /// passed object is modified and returned.
        /// </summary>
        public LotteryData.Modes.History_Day GetJSHistory(GameType Game, LotteryData.Modes.History_Day history, DateTime st)
        {
            if (Game == GameType.PK10)
            {
                DateTime startTime = DateTime.Parse(st.ToString("yyyy-MM-dd") + " 07:30:00");
                DateTime endTime = DateTime.Parse(st.AddDays(1.0).ToString("yyyy-MM-dd") + " 04:01:00");
                history.HistoryList = (from b in history.HistoryList
                                       where b.OpenTime >= startTime && b.OpenTime <= endTime
                                       select b).ToList();
            }
            else
            {
                if (Game == GameType.极速飞艇 || Game == GameType.极速赛车 || Game == GameType.极速赛车单双 || Game == GameType.极速赛车龙虎)
                {
                    DateTime startTime = DateTime.Parse(st.ToString("yyyy-MM-dd") + " 07:30:00");
                    DateTime endTime = DateTime.Parse(st.AddDays(1.0).ToString("yyyy-MM-dd") + " 04:02:00");
                    history.HistoryList = (from b in history.HistoryList
                                           where b.OpenTime >= startTime && b.OpenTime <= endTime
                                           select b).ToList();
                }
                else
                {
                    DateTime startTime = DateTime.Parse(st.ToString("yyyy-MM-dd") + " 07:28:00");
                    DateTime endTime = DateTime.Parse(st.AddDays(1.0).ToString("yyyy-MM-dd") + " 04:02:00");
                    history.HistoryList = (from b in history.HistoryList
                                           where b.OpenTime >= startTime && b.OpenTime <= endTime
                                           select b).ToList();
                }
            }
            return history;
        }

        /// <summary>
        /// Returns a deep copy of a day's history, with each entry rebuilt and given its own
        /// numbers list; every entry needs non-null OpenNums. The source list is replaced by a copy
        /// sorted by OpenTime first, so the caller's object is reordered too. It then sets
        /// NextOpenTime to the last draw plus GameInterval seconds, e.g. 10:00:00 + 75 gives
        /// 10:01:15; an empty list makes Last throw.
        /// </summary>
        private LotteryData.Modes.History_Day CopyHistory(LotteryData.Enums.GameType Game, LotteryData.Modes.History_Day source)
        {
            LotteryData.Modes.History_Day copy = new LotteryData.Modes.History_Day
            {
                DayTime = source.DayTime,
                SourceSite = source.SourceSite,
                UseSecond = source.UseSecond,
                Ok = source.Ok,
                Msg = source.Msg,
                HistoryList = new List<LotteryData.Modes.HistoryInfo>()
            };

            source.HistoryList = (from item in source.HistoryList
                                  orderby item.OpenTime
                                  select item).ToList();
            for (int i = 0; i < source.HistoryList.Count; i += 1)
            {
                LotteryData.Modes.HistoryInfo entry = new LotteryData.Modes.HistoryInfo
                {
                    GameType = source.HistoryList[i].GameType,
                    GameIndex = source.HistoryList[i].GameIndex,
                    OpenTime = source.HistoryList[i].OpenTime,
                    OpenNums = new List<int>(source.HistoryList[i].OpenNums)
                };
                copy.HistoryList.Add(entry);
            }
            LotteryData.Static_Lottery.NextOpenTime[Game] = copy.HistoryList.Last().OpenTime.AddSeconds((double)this.GameInterval[(GameType)Game]);
            return copy;
        }

        /// <summary>
        /// 获取当日游戏期数
        /// </summary>
        /// <param name="GameInt"></param>
        public void GetNDayWinning(object GameInt)
        {
            while (true)
            {
                GameType game = this.IntGameType[Tu_string.TryParseInt(GameInt, false)];
                if (game == GameType.PK10)
                {
                    if (OpenForYouyi.Static_parms.isEPS)
                    {
                        OpenForYouyi.Static_parms.EPSHistoryWinning = GetPortWinning(OpenForYouyi.GameType.PK10, OpenForYouyi.Static_parms.date);
                        OpenForYouyi.Static_parms.isEPS = false;
                    }

                }
                else if (OpenForYouyi.Static_parms.isGameType[game])
                {
                    OpenForYouyi.Static_parms.HistoryWinning[game] = GetPortWinning(game, OpenForYouyi.Static_parms.dateGameType[game]);
                    OpenForYouyi.Static_parms.isGameType[game] = false;
                }
                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}
