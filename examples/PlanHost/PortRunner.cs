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
        /// Logs in through the port (user, then agency), then runs the plan on the draws and places each draw's bets
        /// with GoBet. With a site's navigation address (nav), the user types it in both sides first, and the run also
        /// reads the next draw and the balance, then the bets back, and the agency (agencyLogin) reads the user's bets.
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
            if (nav != null)
            {
                Struct_GameInfo game = user.GetGameInfo(plan.S_GameType);
                output.WriteLine("next draw: {0} opens in {1} s, closes in {2} s", game.GameIndex, game.OpenTime, game.CloseTime);
                PrintBalance(user, output);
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
                if (bets.Length > 0)
                {
                    output.WriteLine("  GoBet {0}: {1} bet(s) -> {2}", drawResult.BetIssue, bets.Length, user.GoBet(plan.S_GameType, bets));
                }
            });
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
