using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using LotteryData.Enums;
using LotteryData.Modes;
using PlanHost;
using ResultsSite;
using Draw = ResultsSite.Draw;
using Xunit;

namespace Tests.Sources
{
    /// <summary>
    /// The stand-in results site, started as a process for the source tests, twice: on time, and 600 s behind the
    /// clock (a stale site).
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public const int Port = 18091, LaggingPort = 18092;
        readonly List<Process> sites = new List<Process>();

        public SiteFixture()
        {
            Start(Port, "");
            Start(LaggingPort, " --lag 600");
        }

        void Start(int port, string options)
        {
            string exe = Path.Combine(PlanTest.Root, "stubs/ResultsSite/bin/Debug/ResultsSite.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + options) { UseShellExecute = false, RedirectStandardOutput = true };
            Process site = Process.Start(info);
            site.OutputDataReceived += (sender, e) => { };
            site.BeginOutputReadLine();
            sites.Add(site);
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            sites.ForEach(a => a.Kill());
        }
    }

    [CollectionDefinition("results site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    /// <summary>
    /// A source asked through the example host's code, and its answers held against the stand-in site's draws.
    /// </summary>
    public static class SourceTest
    {
        /// <summary>
        /// The site's host name and port; Stale is the lagging site, Down a port where nothing answers.
        /// </summary>
        public static readonly string Site = "localhost:" + SiteFixture.Port, Stale = "localhost:" + SiteFixture.LaggingPort, Down = "localhost:1";

        /// <summary>
        /// Two days ago: a past day whose next day is past too.
        /// </summary>
        public static DateTime Day
        {
            get { return DateTime.Today.AddDays(-2); }
        }

        /// <summary>
        /// The source's answers for one game; current is the site's draw that was the last one while the source asked.
        /// </summary>
        public static SourceRunner.Result Ask(string source, string host, GameType game, string siteGame, DateTime day, out Draw current)
        {
            Draw before = Draws.Current(siteGame);
            SourceRunner.Result result = SourceRunner.Run(source, host, day, TextWriter.Null, game)[0];
            current = result.Next.LastOpen != null && result.Next.LastOpen.GameIndex == before.Issue ? before : Draws.Current(siteGame);
            return result;
        }

        /// <summary>
        /// The source's answers for one game, without the site's draw.
        /// </summary>
        public static SourceRunner.Result Ask(string source, string host, GameType game, DateTime day)
        {
            return SourceRunner.Run(source, host, day, TextWriter.Null, game)[0];
        }

        /// <summary>
        /// The next draw is Ok, its last draw is the site's current one and its issue the site's next.
        /// </summary>
        public static void AssertNext(NextInfo next, Draw current, Func<int[], List<int>> numbers = null)
        {
            Assert.True(next.Ok, next.Msg);
            AssertDraw(current, next.LastOpen, numbers);
            Assert.Equal(Draws.Next(current).Issue, next.GameIndex);
        }

        /// <summary>
        /// The next draw is Ok, its last draw has the issue and numbers of the site's current one (its time is within
        /// "seconds" of the site's) and its issue is the site's next.
        /// </summary>
        public static void AssertNextIssue(NextInfo next, Draw current, int seconds = 86400)
        {
            Assert.True(next.Ok, next.Msg);
            Assert.Equal(current.Issue, next.LastOpen.GameIndex);
            Assert.Equal(current.Nums.ToList(), next.LastOpen.OpenNums);
            Assert.InRange(next.LastOpen.OpenTime, current.Time.AddSeconds(-seconds), current.Time.AddSeconds(seconds));
            Assert.Equal(Draws.Next(current).Issue, next.GameIndex);
        }

        /// <summary>
        /// The day is Ok and holds the site's draws from "from" to "to" (exclusive), in any order.
        /// </summary>
        public static void AssertDay(History_Day day, string siteGame, DateTime from, DateTime to, Func<int[], List<int>> numbers = null)
        {
            Assert.True(day.Ok, day.Msg);
            List<Draw> expected = Draws.Between(siteGame, from, to);
            List<HistoryInfo> actual = day.HistoryList.OrderBy(a => a.OpenTime).ToList();
            Assert.NotEmpty(expected);
            Assert.Equal(expected.Count, actual.Count);
            for (int i = 0; i < expected.Count; i++)
            {
                AssertDraw(expected[i], actual[i], numbers);
            }
        }

        public static void AssertDraw(Draw expected, HistoryInfo actual, Func<int[], List<int>> numbers = null)
        {
            Assert.Equal(expected.Issue, actual.GameIndex);
            Assert.Equal(expected.Time, actual.OpenTime);
            Assert.Equal(numbers == null ? expected.Nums.ToList() : numbers(expected.Nums), actual.OpenNums);
        }
    }
}
