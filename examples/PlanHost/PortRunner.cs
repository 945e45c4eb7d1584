using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Class_tools.Struct;
using OpenForYouyi;
using OpenForYouyi.Interface;
using OpenForYouyi.StructY;

namespace PlanHost
{
    /// <summary>
    /// The host's part for a game port: load it, log in on the user side and the agency side, and place a plan's
    /// bets through it, printing what the port answers.
    /// </summary>
    public static class PortRunner
    {
        /// <summary>
        /// A new instance of the port's class that implements T, or null when the port has none.
        /// </summary>
        public static T CreatePort<T>(string portFolder) where T : class
        {
            Type type = PlanRunner.LoadPart(portFolder).GetTypes().FirstOrDefault(a => typeof(T).IsAssignableFrom(a) && !a.IsAbstract);
            return type == null ? null : (T)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Calls the port's own Initialize where it has one, and reports what came of it.
        /// </summary>
        static void Initialize(object port, string side, TextWriter output)
        {
            MethodInfo initialize = port.GetType().GetMethod("Initialize", Type.EmptyTypes);
            if (initialize == null)
            {
                return;
            }
            try
            {
                output.WriteLine("{0} initialize: {1}", side, initialize.Invoke(port, null));
            }
            catch (TargetInvocationException e)
            {
                output.WriteLine("{0} initialize refused: {1}", side, e.InnerException.Message);
            }
        }

        /// <summary>
        /// Whether a login answer means logged in (the ports answer true also for a refused account).
        /// </summary>
        static bool LoggedIn(bool logged, Enum_LoginResult result)
        {
            return logged && (result == Enum_LoginResult.LoginSucceed || result == Enum_LoginResult.登陆成功 || result == Enum_LoginResult.已登陆);
        }

        static void PrintBalance(Interface_GameUserPort user, TextWriter output)
        {
            Struct_UserInfo info = user.GetUserInfo();
            output.WriteLine("balance: {0} credit {1} left {2} unsettled {3} win/loss {4}", info.UserName, info.credit, info.re_credit, info.total_amount, info.markMoney);
        }

        /// <summary>
        /// Waits (at most 120 s, the port throttles its requests for a day's draws to one in 32 s) for what the port's
        /// threads gather, asking it for the game each second as the host does, then prints it: the next draw with the
        /// last one opened, the day's draws it keeps (Static_Lottery.JSHistory) and the day's draws the host asked for.
        /// </summary>
        static void PrintGathered(Interface_GameUserPort user, GameType game, TextWriter output)
        {
            LotteryData.Enums.GameType dataGame = (LotteryData.Enums.GameType)game;
            Func<LotteryData.Modes.NextInfo> next = () => Static_parms.Open[game].NextOpen;
            for (int i = 0; i < 120 && (next() == null || Static_parms.isGameType[game] || LotteryData.Static_Lottery.JSHistory[dataGame] == null
                || !LotteryData.Static_Lottery.JSHistory[dataGame].HistoryList.Exists(a => a.GameIndex == next().LastOpen.GameIndex)); i++)
            {
                System.Threading.Thread.Sleep(1000);
                user.GetGameInfo(game);
            }
            if (next() != null)
            {
                output.WriteLine("port's next draw: {0} at {1:yyyy-MM-dd HH:mm:ss}, last {2}", next().GameIndex, next().OpenTime, SourceRunner.Format(next().LastOpen));
            }
            PrintDraws("port's draws of the day", LotteryData.Static_Lottery.JSHistory[dataGame], output);
            LotteryData.Modes.History_Day asked;
            Static_parms.HistoryWinning.TryGetValue(game, out asked);
            PrintDraws(string.Format("draws of {0:yyyy-MM-dd}", Static_parms.dateGameType[game]), asked, output);
        }

        static void PrintDraws(string name, LotteryData.Modes.History_Day day, TextWriter output)
        {
            List<LotteryData.Modes.HistoryInfo> draws = day == null ? new List<LotteryData.Modes.HistoryInfo>() : day.HistoryList;
            output.WriteLine("{0}: {1}{2}", name, draws.Count, string.Concat(draws.Select(a => Environment.NewLine + "  " + SourceRunner.Format(a))));
        }

        /// <summary>
        /// Logs in through the port (user, then agency), then runs the plan on the draws; before each draw's bets the
        /// host holds the next draw (Static_Lottery.GameNextInfo), asks the port for it and the balance, and places the
        /// bets with GoBet. With a site's navigation address (nav), the user types it in both sides first, a port that
        /// gathers draws is asked for them (PrintGathered), the run reads the bets back, and the agency (agencyLogin)
        /// reads the user's bets.
        /// </summary>
        public static void Run(string portFolder, IPlanBet plan, List<Draw> draws, Login login, TextWriter output, Struct_NavUrlAndCode nav = null, Login agencyLogin = null)
        {
            Interface_GameUserPort user = CreatePort<Interface_GameUserPort>(portFolder);
            Initialize(user, "user", output);
            if (user.PortAtt == null)
            {
                user.PortAtt = new Struct_PortAttribute_User();
            }
            if (nav != null)
            {
                user.SetNavUrls(null, nav, false);
            }
            Enum_LoginResult result;
            string html;
            user.PortAtt.NowLogin = login;
            bool logged = user.LoginUser(login, out result, out html);
            user.PortAtt.IsLogin = LoggedIn(logged, result);
            output.WriteLine("user login: {0} {1}", logged, result);
            if (!user.PortAtt.IsLogin)
            {
                return;
            }
            output.WriteLine("user state: {0}", user.GetUserState());
            // A port that also gathers draws (its threads start when it begins the game) finds the game's entry in
            // Static_parms.Open, and a request for yesterday's draws.
            bool gathers = nav != null && user is Interface_GameLotteryPort;
            if (gathers)
            {
                Static_parms.Open[plan.S_GameType] = new Static_parms.OpenInfo();
                Static_parms.dateGameType[plan.S_GameType] = DateTime.Today.AddDays(-1);
                Static_parms.isGameType[plan.S_GameType] = true;
            }

            Interface_GameAgencyPort agency = CreatePort<Interface_GameAgencyPort>(portFolder);
            if (agency != null)
            {
                Initialize(agency, "agency", output);
                if (agency.PortAtt == null)
                {
                    agency.PortAtt = new Struct_PortAttribute_Agenycy();
                }
                if (nav != null)
                {
                    agency.SetNavUrls(null, nav, false);
                }
                agency.PortAtt.NowLogin = agencyLogin ?? new Login() { userName = login.userName, passWord = login.passWord };
                bool agencyLogged = agency.LoginAgency(agency.PortAtt.NowLogin, out result, out html);
                agency.PortAtt.IsLogin = LoggedIn(agencyLogged, result);
                output.WriteLine("agency login: {0} {1}", agencyLogged, result);
                output.WriteLine("agency state: {0}", agency.GetUserState());
                Dictionary<string, string> users = agency.GetUserList();
                output.WriteLine("user list: {0} user(s){1}", users.Count, string.Concat(users.Select(a => " " + a.Key + "=" + a.Value)));
            }

            plan.ExpandInfo.UserPort = user;
            user.PortAtt.OnUpdateBetDataReport = (game, betNums, state) => output.WriteLine("  bet report: {0} bet(s) {1}", betNums.Count, state);
            PlanRunner.Run(plan, draws, output, drawResult =>
            {
                // The port may rewrite what it is given: it gets copies.
                Struct_UserBet[] bets = drawResult.Bets.Values.SelectMany(a => a).Select(a => a.Clone()).ToArray();
                // The host holds the next draw (here from the draws given) and asks the port for it and the balance.
                LotteryData.Static_Lottery.GameNextInfo[(LotteryData.Enums.GameType)plan.S_GameType] = new LotteryData.Modes.NextInfo()
                {
                    GameIndex = drawResult.BetIssue,
                    OpenTime = drawResult.BetOpenTime,
                    Ok = true,
                    LastOpen = new LotteryData.Modes.HistoryInfo() { GameIndex = drawResult.Draw.Issue, OpenTime = drawResult.Draw.OpenTime, OpenNums = new List<int>(drawResult.Draw.Numbers) }
                };
                Struct_GameInfo game = user.GetGameInfo(plan.S_GameType);
                output.WriteLine("  next draw: {0} opens in {1} s, closes in {2} s", game.GameIndex, game.OpenTime, game.CloseTime);
                PrintBalance(user, output);
                if (bets.Length > 0)
                {
                    output.WriteLine("  GoBet {0}: {1} bet(s) -> {2}", drawResult.BetIssue, bets.Length, user.GoBet(plan.S_GameType, bets));
                }
            });
            if (gathers)
            {
                PrintGathered(user, plan.S_GameType, output);
            }
            if (nav != null)
            {
                MethodInfo betDetail = user.GetType().GetMethod("GetBetDetail");
                output.WriteLine("user bets:{0}{1}", Environment.NewLine, betDetail == null ? "" : betDetail.Invoke(user, new object[] { plan.S_GameType }));
                PrintBalance(user, output);
                if (agency != null)
                {
                    string errCode;
                    agency.PortAtt.OnAddBetdataToWait = (game, bets) =>
                    {
                        foreach (Struct_UserBet bet in bets)
                        {
                            output.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "agency sees {0} {1} {2} {3} {4:0.##}", bet.userName, bet.BetNum, bet.GameIndex, bet.BetContet, bet.BetMoney));
                        }
                    };
                    agency.GetBetData(plan.S_GameType, login.userName, "", out errCode);
                }
            }
            user.OnDispose();
            if (agency != null)
            {
                agency.OnDispose();
            }
        }
    }
}
