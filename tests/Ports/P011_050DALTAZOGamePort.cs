using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Class_tools.Struct;
using OpenForYouyi.StructY;
using PlanHost;
using Xunit;

namespace Tests.Ports
{
    /// <summary>
    /// The DALTAZO port against the stand-in betting site, started as a process on a port of its own with an agent
    /// (agent1) and one member (m1, credit 1000), and one round a day, so that the run never meets a draw.
    /// </summary>
    public class P011_050DALTAZOGamePort : IClassFixture<P011_050DALTAZOGamePort.Site>
    {
        public class Site : IDisposable
        {
            readonly Process process;
            readonly Lazy<string> run;

            public Site()
            {
                ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(PlanTest.Root, "stubs/BettingSite/bin/Debug/BettingSite.exe")
                    + "\" 18091 NAV1 YOUR_WAGER_NO=YOUR_WAGER_KEY 86400 agent1:apass m1:mpass:agent1:1000") { UseShellExecute = false, RedirectStandardOutput = true };
                process = Process.Start(info);
                ManualResetEvent listening = new ManualResetEvent(false);
                process.OutputDataReceived += (sender, e) => listening.Set();
                process.BeginOutputReadLine();
                listening.WaitOne(30000);
                run = new Lazy<string>(() => Run("mpass"));
            }

            /// <summary>
            /// The example host's port run for m1 (three draws of 009_196Plan on 北京PK10), at the site's address.
            /// </summary>
            public string Run(string password)
            {
                StringWriter output = new StringWriter();
                PortRunner.Run(Path.Combine(PlanTest.Root, "011_050DALTAZOGamePort"), PlanTest.Plan("009_196Plan", "011_050DALTAZOGamePort.xml"),
                    PlanRunner.ReadDraws(PlanTest.Data("draws/pk10.txt")).Take(3).ToList(), new Login() { userName = "m1", passWord = password }, output,
                    new Struct_NavUrlAndCode() { NavUrl = "127.0.0.1:18091", NavCode = "NAV1" }, new Login() { userName = "agent1", passWord = "apass" });
                return output.ToString();
            }

            public string Output
            {
                get { return run.Value; }
            }

            public void Dispose()
            {
                process.Kill();
            }
        }

        readonly Site site;
        // The round open all day is today's first.
        readonly string round = DateTime.Today.ToString("yyyyMMdd") + "001";

        public P011_050DALTAZOGamePort(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void MemberLogsInAndPlacesThePlansBets()
        {
            string text = site.Output;
            Assert.Contains("user login: True LoginSucceed", text);
            Assert.Contains("next draw: " + round + " opens in", text);
            Assert.Contains("balance: m1 credit 1000 left 1000 unsettled 0 win/loss 0", text);
            // Each draw's three bets go in one post, which the site takes.
            Assert.Equal(3, text.Split('\n').Count(a => a.Contains("bet report: 3 bet(s) Success")));
            // Read back (order, agent, member, game 21, round, time, bet, place, play, the site's odds, stake): the first
            // draw's 冠军 7 for 10 and the third's 第十名 3 for 5, as the plan printed them.
            Assert.Contains("100001,agent1,m1,21," + round + ",", text);
            Assert.Contains(",冠军 7,1,107,9.9,10\n", text);
            Assert.Contains(",第十名 3,10,1003,9.9,5\n", text);
            // The stakes 10+10+5, 20+20+5 and 40+40+5 wait for the draw.
            Assert.Contains("balance: m1 credit 1000 left 845 unsettled 155 win/loss 0", text);
            // The port's gathering threads: the open round opens at midnight; the last drawn is yesterday's only round,
            // which is also the one draw the port keeps for the day and the one draw of yesterday that the host asked for.
            string yesterday = DateTime.Today.AddDays(-1).ToString("yyyyMMdd") + "001 " + DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00 ";
            Match next = Regex.Match(text, "port's next draw: " + round + " at " + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00, last (" + yesterday + "[0-9,]+)");
            Assert.True(next.Success, text);
            Assert.Contains("port's draws of the day: 1\n  " + next.Groups[1].Value + "\n", text.Replace("\r", ""));
            Assert.Contains("draws of " + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + ": 1\n  " + next.Groups[1].Value + "\n", text.Replace("\r", ""));
        }

        [Fact]
        public void AgencyListsItsMemberAndReadsTheMembersBets()
        {
            string text = site.Output;
            Assert.Contains("agency login: True 已登陆", text);
            Assert.Contains("user list: 1 user(s) m1=", text);
            string[] seen = text.Split('\n').Where(a => a.StartsWith("agency sees")).ToArray();
            Assert.Equal(9, seen.Length);
            Assert.Equal("agency sees m1 100001 " + round + " 冠军 7@9.9 10", seen[0].TrimEnd());
            Assert.Equal("agency sees m1 100009 " + round + " 第十名 3@9.9 5", seen[8].TrimEnd());
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            string text = site.Run("wrong");
            // The port answers true (the site answered) with the reason; the host goes no further.
            Assert.Contains("user login: True UserError", text);
            Assert.DoesNotContain("next draw", text);
            Assert.DoesNotContain("GoBet", text);
        }
    }
}
