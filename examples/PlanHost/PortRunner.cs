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
        /// Logs in through the port (user, then agency), then runs the plan on the draws and places each draw's bets
        /// with GoBet.
        /// </summary>
        public static void Run(string portFolder, IPlanBet plan, List<Draw> draws, Login login, TextWriter output)
        {
            Interface_GameUserPort user = CreatePort<Interface_GameUserPort>(portFolder);
            Initialize(user, "user", output);
            if (user.PortAtt == null)
            {
                user.PortAtt = new Struct_PortAttribute_User();
            }
            Enum_LoginResult result;
            string html;
            bool logged = user.LoginUser(login, out result, out html);
            output.WriteLine("user login: {0} {1}", logged, result);
            output.WriteLine("user state: {0}", user.GetUserState());

            Interface_GameAgencyPort agency = CreatePort<Interface_GameAgencyPort>(portFolder);
            if (agency != null)
            {
                Initialize(agency, "agency", output);
                if (agency.PortAtt == null)
                {
                    agency.PortAtt = new Struct_PortAttribute_Agenycy();
                }
                bool agencyLogged = agency.LoginAgency(new Login() { userName = login.userName, passWord = login.passWord }, out result, out html);
                output.WriteLine("agency login: {0} {1}", agencyLogged, result);
                output.WriteLine("agency state: {0}", agency.GetUserState());
                Dictionary<string, string> users = agency.GetUserList();
                output.WriteLine("user list: {0} user(s){1}", users.Count, string.Concat(users.Select(a => " " + a.Key + "=" + a.Value)));
            }

            plan.ExpandInfo.UserPort = user;
            PlanRunner.Run(plan, draws, output, drawResult =>
            {
                Struct_UserBet[] bets = drawResult.Bets.Values.SelectMany(a => a).ToArray();
                if (bets.Length > 0)
                {
                    output.WriteLine("  GoBet {0}: {1} bet(s) -> {2}", drawResult.BetIssue, bets.Length, user.GoBet(plan.S_GameType, bets));
                }
            });
        }
    }
}
