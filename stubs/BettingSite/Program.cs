// Stand-in for the betting site of the DALTAZO game port (a site that is not in this repository): a small HTTP
// server on 127.0.0.1 that answers the port's form posts with JSON, from state it keeps: the accounts it was
// started with, the bets it took, and the draws it makes by its schedule (a round every <interval> seconds from
// midnight, numbered yyyyMMdd + sequence, betting closed 10 s before the draw; every game is a PK10-style game of
// ten places with balls 1 to 10, 大 小 单 双).
//   BettingSite <port> <nav code> <wager no>=<wager key> <interval seconds> <account>...
//   account: name:password (an agent) or name:password:agent:credit (a member of that agent)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace BettingSite
{
    /// <summary>
    /// An account: an agent, or a member with its agent and credit.
    /// </summary>
    class Account
    {
        public string Name, Password, Agent;
        public double Credit, Balance, WinLoss;
    }

    /// <summary>
    /// A bet taken.
    /// </summary>
    class Bet
    {
        public long OrderNo;
        public Account Member;
        public string GameNo, Round, Content;
        public int Type, Code;
        public double Odds, Amount;
        public DateTime Time;
    }

    public static class Program
    {
        static readonly string[] Places = { "冠军", "亚军", "第三名", "第四名", "第五名", "第六名", "第七名", "第八名", "第九名", "第十名" };
        static readonly string[] Sides = { "大", "小", "单", "双" };
        const double MaxBet = 50000;

        static string navCode, wagerNo, wagerKey, root;
        static int interval;
        static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        static readonly Dictionary<string, Account> tickets = new Dictionary<string, Account>();
        static readonly List<Bet> bets = new List<Bet>();
        static long lastOrderNo = 100000;

        public static int Main(string[] args)
        {
            if (args.Length < 5 || !args[2].Contains("="))
            {
                Console.Error.WriteLine("usage: BettingSite <port> <nav code> <wager no>=<wager key> <interval seconds> <account>...");
                return 2;
            }
            root = "http://127.0.0.1:" + int.Parse(args[0]) + "/";
            navCode = args[1];
            wagerNo = args[2].Split('=')[0];
            wagerKey = args[2].Split('=')[1];
            interval = int.Parse(args[3]);
            foreach (string[] account in args.Skip(4).Select(a => a.Split(':')))
            {
                double credit = account.Length > 3 ? double.Parse(account[3], CultureInfo.InvariantCulture) : 0;
                accounts[account[0]] = new Account() { Name = account[0], Password = account[1], Agent = account.Length > 2 ? account[2] : null, Credit = credit, Balance = credit };
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(root);
            listener.Start();
            Console.WriteLine("betting site on {0}", root);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string answer;
                try
                {
                    answer = new JavaScriptSerializer().Serialize(Answer(context.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(body, Encoding.UTF8)));
                }
                catch (Exception e)
                {
                    answer = new JavaScriptSerializer().Serialize(Reply("1", "请求有误: " + e.Message, null));
                }
                Console.WriteLine("{0} {1} -> {2}", context.Request.Url.AbsolutePath, body, answer);
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static Dictionary<string, object> Reply(string code, string msg, object data, string ticket = "")
        {
            return new Dictionary<string, object>() { { "code", code }, { "msg", msg }, { "ticket", ticket }, { "data", data } };
        }

        /// <summary>
        /// The answer to a request: the navigation and login pages, then the API pages, which need a ticket.
        /// </summary>
        static Dictionary<string, object> Answer(string path, NameValueCollection form)
        {
            if (path == "/get_bet_url.ashx")
            {
                return form["code"] == navCode ? new Dictionary<string, object>() { { "code", "0" }, { "login_url", root + "login.ashx" } }
                    : new Dictionary<string, object>() { { "code", "1" }, { "msg", "线路码错误" } };
            }
            if (path == "/login.ashx")
            {
                return Login(form);
            }
            Account account;
            if (!tickets.TryGetValue(form["ticket"] ?? "", out account))
            {
                return Reply("1", "帐号已登出,请重新登入", null);
            }
            Settle();
            string ticket = form["ticket"];
            string gameNo = form["gameno"];
            switch (path)
            {
                case "/api/GetlotteryNo.ashx":
                    if (form["transdate"] != null)
                    {
                        DateTime day = DateTime.ParseExact(form["transdate"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        int opened = day.Date == DateTime.Today ? Sequence(DateTime.Now) - 1 : day.Date < DateTime.Today ? RoundsPerDay : 0;
                        return Reply("0", "", Enumerable.Range(1, Math.Max(0, opened)).Select(a => Draw(gameNo, day, a)).ToArray(), ticket);
                    }
                    object[] last = LastDraw(gameNo);
                    return Reply("0", "", new object[] { Round(DateTime.Today, Sequence(DateTime.Now)), Time(OpenTime(DateTime.Today, Sequence(DateTime.Now))), last[0], last[1], last[2] }, ticket);
                case "/api/GetOdds.ashx":
                    return Reply("0", "", Plays().Select(a => new object[] { a.Type, a.Code, Places[a.Type - 1], a.Content.Split(' ')[1], a.Odds }).ToArray(), ticket);
                case "/api/Betting.ashx":
                    return Betting(account, form);
                case "/api/GetBalance.ashx":
                    return Reply("0", "", new object[] { account.Name, account.Credit, account.Balance, bets.Where(a => a.Member == account).Sum(a => a.Amount), account.WinLoss }, ticket);
                case "/api/GetMemberList.ashx":
                    return Reply("0", "", accounts.Values.Where(a => a.Agent == account.Name).Select((a, i) => new object[] { i + 1, a.Name, a.Credit, "2", a.Balance }).ToArray(), ticket);
                case "/api/UnsettledDetailed.ashx":
                    string[] games = (form["gamestring"] ?? "").Split(',');
                    string[] members = (form["memberlist"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    long idNo = long.Parse(form["idno"] ?? "0");
                    return Reply("0", "", bets.Where(a => (form["mtype"] == "2" ? a.Member.Agent == account.Name && (members.Length == 0 || members.Contains(a.Member.Name)) : a.Member == account)
                        && games.Contains(a.GameNo) && a.OrderNo > idNo).Select(Row).ToArray(), ticket);
            }
            return Reply("1", "没有这个接口", null, ticket);
        }

        /// <summary>
        /// Login with the signed form: the sign is the MD5 of the form with the wager key in place of the sign.
        /// </summary>
        static Dictionary<string, object> Login(NameValueCollection form)
        {
            Dictionary<string, object> answer = new Dictionary<string, object>() { { "code", "1" }, { "api_url", "" }, { "ticket", "" }, { "memberno", "" } };
            string signed = string.Format("accounts={0}&pwd={1}&extwagerno={2}&extwagerkey={3}", form["accounts"], form["pwd"], form["extwagerno"], wagerKey);
            Account account;
            if (form["extwagerno"] != wagerNo || form["sign"] != string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(signed)).Select(a => a.ToString("x2"))))
            {
                answer["msg"] = "签名错误";
            }
            else if (!accounts.TryGetValue(form["accounts"] ?? "", out account) || account.Password != form["pwd"])
            {
                answer["msg"] = "帐号与密码不匹配";
            }
            else
            {
                string ticket = Guid.NewGuid().ToString("N");
                tickets[ticket] = account;
                answer["code"] = "0";
                answer["msg"] = "登录成功";
                answer["api_url"] = root + "api";
                answer["ticket"] = ticket;
                answer["memberno"] = account.Name;
            }
            return answer;
        }

        /// <summary>
        /// Takes the wagers "code:odds:money;..." for the round now open, when the account can pay for them all.
        /// </summary>
        static Dictionary<string, object> Betting(Account member, NameValueCollection form)
        {
            int sequence = Sequence(DateTime.Now);
            if (member.Agent == null || form["roundno"] != Round(DateTime.Today, sequence) || DateTime.Now > OpenTime(DateTime.Today, sequence).AddSeconds(-10))
            {
                return Reply("1", "指定期数为非交易状态", null);
            }
            List<Bet> taken = new List<Bet>();
            foreach (string[] wager in form["wagers"].Split(';').Select(a => a.Split(':')))
            {
                Bet play = Plays().First(a => a.Code == int.Parse(wager[0]));
                double amount = double.Parse(wager[2], CultureInfo.InvariantCulture);
                if (amount > MaxBet)
                {
                    return Reply("1", "超过最高单注金额 " + MaxBet, null);
                }
                taken.Add(new Bet() { Member = member, GameNo = form["gameno"], Round = form["roundno"], Content = play.Content, Type = play.Type, Code = play.Code, Odds = play.Odds, Amount = amount, Time = DateTime.Now });
            }
            if (taken.Sum(a => a.Amount) > member.Balance)
            {
                return Reply("1", "额度不足", null);
            }
            foreach (Bet bet in taken)
            {
                bet.OrderNo = ++lastOrderNo;
                member.Balance -= bet.Amount;
                bets.Add(bet);
            }
            return Reply("0", "下注成功", taken.Select(Row).ToArray(), form["ticket"]);
        }

        /// <summary>
        /// Settles the bets of the rounds drawn: a win pays the amount times the odds.
        /// </summary>
        static void Settle()
        {
            foreach (Bet bet in bets.Where(a => OpenTime(DateTime.ParseExact(a.Round.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture), int.Parse(a.Round.Substring(8))) <= DateTime.Now).ToList())
            {
                int ball = Numbers(bet.GameNo, bet.Round)[bet.Type - 1];
                string side = bet.Content.Split(' ')[1];
                bool won = side == ball.ToString() || side == (ball > 5 ? "大" : "小") || side == (ball % 2 == 1 ? "单" : "双");
                bet.Member.Balance += won ? bet.Amount * bet.Odds : 0;
                bet.Member.WinLoss += won ? bet.Amount * bet.Odds - bet.Amount : -bet.Amount;
                bets.Remove(bet);
            }
        }

        /// <summary>
        /// What can be bet on: for each place its balls and its sides, with their odds.
        /// </summary>
        static IEnumerable<Bet> Plays()
        {
            for (int type = 1; type <= Places.Length; type++)
            {
                for (int ball = 1; ball <= 10; ball++)
                {
                    yield return new Bet() { Type = type, Code = type * 100 + ball, Content = Places[type - 1] + " " + ball, Odds = 9.9 };
                }
                for (int side = 0; side < Sides.Length; side++)
                {
                    yield return new Bet() { Type = type, Code = type * 100 + 11 + side, Content = Places[type - 1] + " " + Sides[side], Odds = 1.98 };
                }
            }
        }

        static object[] Row(Bet bet)
        {
            return new object[] { bet.OrderNo, bet.Member.Agent, bet.Member.Name, bet.GameNo, bet.Round, Time(bet.Time), bet.Content, bet.Type, bet.Code, bet.Odds, bet.Amount };
        }

        static int RoundsPerDay
        {
            get { return 86400 / interval; }
        }

        /// <summary>
        /// The sequence number of the round open at the time (1 for the first of the day).
        /// </summary>
        static int Sequence(DateTime time)
        {
            return (int)(time.TimeOfDay.TotalSeconds / interval) + 1;
        }

        static DateTime OpenTime(DateTime day, int sequence)
        {
            return day.Date.AddSeconds(sequence * interval);
        }

        static string Round(DateTime day, int sequence)
        {
            return day.ToString("yyyyMMdd") + sequence.ToString(RoundsPerDay < 1000 ? "000" : "0000");
        }

        static string Time(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// The numbers of a round: the balls 1 to 10 in an order drawn from the game and the round.
        /// </summary>
        static List<int> Numbers(string gameNo, string round)
        {
            Random random = new Random((int)(long.Parse(round) % 1000003) * 31 + int.Parse(gameNo));
            return Enumerable.Range(1, 10).OrderBy(a => random.Next()).ToList();
        }

        static object[] Draw(string gameNo, DateTime day, int sequence)
        {
            string round = Round(day, sequence);
            return new object[] { round, Time(OpenTime(day, sequence)), string.Join(",", Numbers(gameNo, round)) };
        }

        /// <summary>
        /// The round drawn last: the one before the open round, yesterday's last for the first of the day.
        /// </summary>
        static object[] LastDraw(string gameNo)
        {
            int sequence = Sequence(DateTime.Now) - 1;
            return sequence > 0 ? Draw(gameNo, DateTime.Today, sequence) : Draw(gameNo, DateTime.Today.AddDays(-1), RoundsPerDay);
        }
    }
}
