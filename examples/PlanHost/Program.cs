using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;

namespace PlanHost
{
    /// <summary>
    /// The example host. The host program is not in the repository; this does its part for one plan:
    ///   run &lt;part folder&gt; &lt;settings.xml&gt; &lt;draws.txt&gt;   feed the draws to the plan and print its bets
    ///   ui &lt;part folder&gt; [settings.xml]                 show the plan's settings view; OK prints its XML
    ///   schedule &lt;game&gt; &lt;yyyy-MM-dd HH:mm:ss&gt;            the lottery-data schedule of a game at a time
    ///   port &lt;port folder&gt; &lt;plan folder&gt; &lt;settings.xml&gt; &lt;draws.txt&gt; [user] [password] [nav url] [nav code] [agent] [agent password]
    ///                                                   log in through a game port and place the plan's bets with it
    ///                                                   (at the site's navigation address where given)
    ///   source &lt;class name&gt; &lt;host&gt; [yyyy-MM-dd] [game ...]  ask a result source of 219_win64 (its Host set) for
    ///                                                   the next draw and a day's draws (yesterday by default)
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length >= 4 && args[0] == "run")
            {
                IPlanBet plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(args[1]), File.ReadAllText(args[2]));
                Console.WriteLine("plan {0} ({1}), game {2}", plan.R_PlanName, plan.R_PlanGUID, plan.S_GameType);
                PlanRunner.Run(plan, PlanRunner.ReadDraws(args[3]), Console.Out);
                return 0;
            }
            if (args.Length >= 2 && args[0] == "ui")
            {
                IPlanBet plan = PlanRunner.CreatePlan(args[1]);
                if (args.Length >= 3)
                {
                    plan = PlanRunner.ApplySettings(plan, File.ReadAllText(args[2]));
                }
                ShowSettings(plan, args.Length >= 3 ? File.ReadAllText(args[2]) : null);
                return 0;
            }
            if (args.Length >= 5 && args[0] == "port")
            {
                IPlanBet plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(args[2]), File.ReadAllText(args[3]));
                Class_tools.Struct.Login login = new Class_tools.Struct.Login() { userName = args.Length > 5 ? args[5] : "user", passWord = args.Length > 6 ? args[6] : "password" };
                OpenForYouyi.StructY.Struct_NavUrlAndCode nav = args.Length > 8 ? new OpenForYouyi.StructY.Struct_NavUrlAndCode() { NavUrl = args[7], NavCode = args[8] } : null;
                Class_tools.Struct.Login agent = args.Length > 10 ? new Class_tools.Struct.Login() { userName = args[9], passWord = args[10] } : null;
                PortRunner.Run(args[1], plan, PlanRunner.ReadDraws(args[4]), login, Console.Out, nav, agent);
                return 0;
            }
            if (args.Length >= 3 && args[0] == "schedule")
            {
                LotteryData.Enums.GameType game = (LotteryData.Enums.GameType)Enum.Parse(typeof(LotteryData.Enums.GameType), args[1]);
                PrintSchedule(game, DateTime.Parse(string.Join(" ", args, 2, args.Length - 2), System.Globalization.CultureInfo.InvariantCulture));
                return 0;
            }
            if (args.Length >= 3 && args[0] == "source")
            {
                DateTime day;
                bool dated = DateTime.TryParseExact(args.Length > 3 ? args[3] : "", "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out day);
                LotteryData.Enums.GameType[] games = args.Skip(dated ? 4 : 3).Select(a => (LotteryData.Enums.GameType)Enum.Parse(typeof(LotteryData.Enums.GameType), a)).ToArray();
                SourceRunner.Run(args[1], args[2], dated ? day : DateTime.Today.AddDays(-1), Console.Out, games);
                return 0;
            }
            Console.Error.WriteLine("usage: PlanHost run <part folder> <settings.xml> <draws.txt>");
            Console.Error.WriteLine("       PlanHost ui <part folder> [settings.xml]");
            Console.Error.WriteLine("       PlanHost schedule <pk10Class|sscClass|klcClass|ncClass|xyft> <yyyy-MM-dd HH:mm:ss>");
            Console.Error.WriteLine("       PlanHost port <port folder> <plan folder> <settings.xml> <draws.txt> [user] [password] [nav url] [nav code] [agent] [agent password]");
            Console.Error.WriteLine("       PlanHost source <class name> <host> [yyyy-MM-dd] [game ...]");
            return 2;
        }

        /// <summary>
        /// The issue a game's schedule gives for the time, the ones before and after it, with their times.
        /// </summary>
        static void PrintSchedule(LotteryData.Enums.GameType game, DateTime time)
        {
            LotteryData.IGameIndex current = LotteryData.LotteryTools.GetCutGameIndex(game).SetTime(time);
            Console.WriteLine("{0} at {1:yyyy-MM-dd HH:mm:ss} ({2})", game, time, current.GetType().Name);
            Print("previous", current.PreGameIndex);
            Print("current", current);
            Print("next", current.NextGameIndex);
        }

        static void Print(string name, LotteryData.IGameIndex index)
        {
            Console.WriteLine("  {0,-8} {1}  {2:yyyy-MM-dd HH:mm:ss} - {3:yyyy-MM-dd HH:mm:ss}", name, index.Index, index.BeginTime, index.EndTime);
        }

        /// <summary>
        /// The plan's settings view in a window with an OK button (Enter); OK prints what FormToStruct returns.
        /// </summary>
        static void ShowSettings(IPlanBet plan, string settings)
        {
            I_UC_control view = plan.UC_Control;
            if (settings != null)
            {
                view.StructToForm(settings);
            }
            Control control = view is BrinobexView ? ((BrinobexView)view).Control : (Control)view;
            control.Dock = DockStyle.Fill;
            Form form = new Form() { Text = plan.R_PlanName, Width = 800, Height = 600 };
            Button ok = new Button() { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (sender, e) =>
            {
                Console.WriteLine(view.FormToStruct(plan.S_GameType, p => { }, g => { }));
                form.Close();
            };
            form.Controls.Add(control);
            form.Controls.Add(ok);
            form.AcceptButton = ok;
            Application.Run(form);
        }
    }
}
