using System;
using LotteryData.Enums;
using PlanHost;
using ResultsSite;
using Draw = ResultsSite.Draw;
using Xunit;
using static Tests.Sources.SourceTest;

namespace Tests.Sources
{
    /// <summary>
    /// Result sources 20 to 37 of 219_win64, each pointed at the stand-in results site through its Host: the current
    /// draw and a past day's draws are the site's (the day as each source puts it together from the site's pages), and
    /// each fails where its code checks the answer.
    /// </summary>
    [Collection("results site")]
    public class Sources20To37
    {
        static readonly DateTime Empty = new DateTime(2019, 6, 1);

        [Fact]
        public void NewWSLotteryReadsNewwsklssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("NewWSLottery", Site, GameType.newwsklssc, "newwsklssc", Day, out current);
            AssertNext(result.Next, current);
            // The site's date page is the lottery day, 09:02 to 04:00.
            AssertDay(result.Day, "newwsklssc", Day.AddHours(9), Day.AddHours(29));
        }

        [Fact]
        public void NewWSLotteryFailsOnAnEmptyDay()
        {
            Assert.False(Ask("NewWSLottery", Site, GameType.newwsklssc, Empty).Day.Ok);
        }

        [Fact]
        public void HappyRacingSiteReadsKlpk()
        {
            Draw current;
            SourceRunner.Result result = Ask("HappyRacingSite", Site, GameType.klpk, "klpk", Day, out current);
            // The last draw's time is now less the 120 s step plus the seconds the site gives to the next draw;
            // over the night's pause (more than 120 s to go) it refuses.
            if (Draws.Next(current).Time > DateTime.Now.AddMinutes(2))
            {
                Assert.False(result.Next.Ok);
            }
            else
            {
                AssertNextIssue(result.Next, current, 2);
            }
            // The day's page and the next day's, kept from 06:03 to 05:00.
            AssertDay(result.Day, "klpk", Day.AddHours(9), Day.AddHours(29));
        }

        [Fact]
        public void HappyRacingSiteFailsOnAnEmptyDay()
        {
            Assert.False(Ask("HappyRacingSite", Site, GameType.klpk, Empty).Day.Ok);
        }

        [Fact]
        public void danmaiReadsDmjssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("danmai", Site, GameType.dmjssc, "dmjssc", Day, out current);
            // The last draw is the newest of today's page; the next issue counts on within the day.
            if (current.Day == DateTime.Today && Draws.Next(current).Day == current.Day)
            {
                AssertNext(result.Next, current);
            }
            // The day's page, kept from 06:00.
            AssertDay(result.Day, "dmjssc", Day.AddHours(6), Day.AddDays(1));
        }

        [Fact]
        public void danmaiReadsNoMoreThanThreeDays()
        {
            Assert.False(Ask("danmai", Site, GameType.dmjssc, DateTime.Today.AddDays(-3)).Day.Ok);
        }

        [Fact]
        public void superk5ReadsSuperk5()
        {
            Draw current;
            SourceRunner.Result result = Ask("superk5", Site, GameType.superk5, "superk5", Day, out current);
            // The site's clock is 12 hours behind.
            AssertNext(result.Next, current);
            // The site's day before and the day (to 23:59), and the day before's 570 asked alone; kept from 09:00 to 04:02.
            AssertDay(result.Day, "superk5", Day.AddHours(9), Day.AddHours(28).AddMinutes(2));
        }

        [Fact]
        public void superk5FailsOnAnEmptyDay()
        {
            Assert.False(Ask("superk5", Site, GameType.superk5, Empty).Day.Ok);
        }

        [Fact]
        public void happyLotteryReadsHappypk()
        {
            Draw current;
            SourceRunner.Result result = Ask("happyLottery", Site, GameType.happypk, "happypk", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "happypk", Day.AddMinutes(6 * 60 + 3), Day.AddHours(29));
        }

        [Fact]
        public void happyLotteryFailsOnAnEmptyDay()
        {
            Assert.False(Ask("happyLottery", Site, GameType.happypk, Empty).Day.Ok);
        }

        [Fact]
        public void BiYingNewsSiteReadsHqjssc()
        {
            Draw current;
            // Each first request gets the site's cookie script; the source sets the cookie and asks again.
            SourceRunner.Result result = Ask("BiYingNewsSite", "https://" + Site, GameType.hqjssc, "hqjssc", Day, out current);
            // The last draw's time is the next one's less 180 s, which does not hold over the morning's pause.
            AssertNextIssue(result.Next, current);
            Assert.Equal(Draws.Next(current).Time, result.Next.OpenTime);
            // The day's page and the next day's, kept from 09:00 to 04:02 (issue 480 is at midnight).
            AssertDay(result.Day, "hqjssc", Day.AddHours(9), Day.AddHours(28).AddMinutes(2));
        }

        [Fact]
        public void BiYingNewsSiteFailsOnAnEmptyDay()
        {
            Assert.False(Ask("BiYingNewsSite", "https://" + Site, GameType.hqjssc, Empty).Day.Ok);
        }

        [Fact]
        public void BiYingNewsSiteOneReadsHqjsscsd()
        {
            Draw current;
            SourceRunner.Result result = Ask("BiYingNewsSiteOne", "https://" + Site, GameType.hqjsscsd, "hqjsscsd", Day, out current);
            AssertNextIssue(result.Next, current);
            AssertDay(result.Day, "hqjsscsd", Day.AddHours(9), Day.AddHours(28).AddMinutes(2));
        }

        [Fact]
        public void BiYingNewsSiteOneFailsWithoutTheSite()
        {
            Assert.False(Ask("BiYingNewsSiteOne", "https://" + Down, GameType.hqjsscsd, Day).Next.Ok);
        }

        [Fact]
        public void _1122开奖网ReadsJssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("_1122开奖网", "https://" + Site, GameType.jssc, "jssc", Day, out current);
            AssertNext(result.Next, current);
            // The day's page and the next day's, all kept.
            AssertDay(result.Day, "jssc", Day, Day.AddDays(2));
        }

        [Fact]
        public void _1122开奖网FailsOnAnEmptyDay()
        {
            Assert.False(Ask("_1122开奖网", "https://" + Site, GameType.jssc, Empty).Day.Ok);
        }

        [Fact]
        public void KaiJiangHelperSiteReadsSsc()
        {
            Draw current;
            SourceRunner.Result result = Ask("KaiJiangHelperSite", Site, GameType.sscClass, "sscClass", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "sscClass", Day.AddMinutes(6 * 60 + 3), Day.AddHours(29));
        }

        [Fact]
        public void KaiJiangHelperSiteReadsNoMoreThanThreeDays()
        {
            Assert.False(Ask("KaiJiangHelperSite", Site, GameType.sscClass, DateTime.Today.AddDays(-3)).Day.Ok);
        }

        [Fact]
        public void ThreeDHomeSiteReadsSsc()
        {
            Draw current;
            SourceRunner.Result result = Ask("ThreeDHomeSite", Site, GameType.sscClass, "sscClass", Day, out current);
            AssertNext(result.Next, current);
            Assert.Empty(result.Day.HistoryList);
        }

        [Fact]
        public void ThreeDHomeSiteFailsWithoutTheSite()
        {
            Assert.False(Ask("ThreeDHomeSite", Down, GameType.sscClass, Day).Next.Ok);
        }

        [Fact]
        public void CaiJingSiteReadsSsc()
        {
            Draw current;
            SourceRunner.Result result = Ask("CaiJingSite", Site, GameType.sscClass, "sscClass", Day, out current);
            AssertNext(result.Next, current);
            Assert.Empty(result.Day.HistoryList);
        }

        [Fact]
        public void CaiJingSiteFailsWithoutTheSite()
        {
            Assert.False(Ask("CaiJingSite", Down, GameType.sscClass, Day).Next.Ok);
        }

        [Fact]
        public void ethReadsEthAirship()
        {
            Draw current;
            SourceRunner.Result result = Ask("eth", Site, GameType.ethAirship, "ethAirship", Day, out current);
            // The next issue counts on within the day.
            if (Draws.Next(current).Day == current.Day)
            {
                AssertNext(result.Next, current);
            }
            // The pages of all draws, newest first, that hold the day by the count of draws since; kept to the day.
            AssertDay(result.Day, "ethAirship", Day, Day.AddDays(1));
        }

        [Fact]
        public void ethFailsWithoutTheSite()
        {
            SourceRunner.Result result = Ask("eth", Down, GameType.ethAirship, Day);
            Assert.False(result.Next.Ok);
            Assert.False(result.Day.Ok);
        }

        [Fact]
        public void speed10ReadsHqjssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("speed10", "https://" + Site, GameType.hqjssc, "hqjssc", Day, out current);
            AssertNext(result.Next, current);
            // Pages of the day and the next day give the time of day; issue 480 ("00:00:00") is the next day's midnight.
            AssertDay(result.Day, "hqjssc", Day.AddMinutes(9 * 60 + 2), Day.AddHours(28).AddMinutes(2));
        }

        [Fact]
        public void speed10FailsOnAnEmptyDay()
        {
            Assert.False(Ask("speed10", "https://" + Site, GameType.hqjssc, Empty).Day.Ok);
        }

        [Fact]
        public void webInterfaceReadsHqft()
        {
            Draw current;
            SourceRunner.Result result = Ask("webInterface", "https://" + Site, GameType.hqft, "hqft", Day, out current);
            AssertNext(result.Next, current);
            Assert.Empty(result.Day.HistoryList);
        }

        [Fact]
        public void webInterfaceFailsWithoutTheSite()
        {
            Assert.False(Ask("webInterface", "https://" + Down, GameType.hqft, Day).Next.Ok);
        }

        [Fact]
        public void APPInterfaceReadsHqjsscsd()
        {
            Draw current;
            DateTime yesterday = DateTime.Today.AddDays(-1);
            SourceRunner.Result result = Ask("APPInterface", "https://" + Site, GameType.hqjsscsd, "hqjsscsd", yesterday, out current);
            AssertNext(result.Next, current);
            // Yesterday: today's pages (empty ones dropped) are fewer than yesterday's until late in the day.
            AssertDay(result.Day, "hqjsscsd", yesterday.AddHours(9), yesterday.AddHours(28).AddMinutes(2));
        }

        [Fact]
        public void APPInterfaceFailsOnAnEmptyDay()
        {
            Assert.False(Ask("APPInterface", "https://" + Site, GameType.hqjsscsd, Empty).Day.Ok);
        }

        [Fact]
        public void Cp52SiteReadsNc()
        {
            Draw current;
            SourceRunner.Result result = Ask("Cp52Site", "https://" + Site, GameType.ncClass, "ncClass", Day, out current);
            // The next issue counts on from the last (not past the day's last, 059).
            if (!current.Issue.EndsWith("059"))
            {
                AssertNext(result.Next, current);
            }
            // The day's page and the next day's, all kept.
            AssertDay(result.Day, "ncClass", Day, Day.AddDays(2));
        }

        [Fact]
        public void Cp52SiteFailsOnAnEmptyDay()
        {
            Assert.False(Ask("Cp52Site", "https://" + Site, GameType.ncClass, Empty).Day.Ok);
        }

        [Fact]
        public void AuLuckySiteReadsAozxy10()
        {
            Draw current;
            SourceRunner.Result result = Ask("AuLuckySite", "https://" + Site, GameType.aozxy10, "aozxy10", DateTime.Today, out current);
            // The site's clock is 91 minutes ahead.
            AssertNext(result.Next, current);
            // Today only: the page of the site's day, kept from 07:02 (exclusive) to 06:01, up to its newest draw.
            DateTime start = DateTime.Now.AddMinutes(91).Date.AddMinutes(-91), from = DateTime.Today.AddMinutes(7 * 60 + 2).AddSeconds(1);
            from = start > from ? start : from;
            if (Draws.Between("aozxy10", from, current.Time.AddSeconds(1)).Count == 0)
            {
                Assert.False(result.Day.Ok);
            }
            else
            {
                AssertDay(result.Day, "aozxy10", from, current.Time.AddSeconds(1));
            }
        }

        [Fact]
        public void AuLuckySiteReadsTodayOnly()
        {
            Assert.False(Ask("AuLuckySite", "https://" + Site, GameType.aozxy10, Day).Day.Ok);
        }

        [Fact]
        public void EOS开奖ReadsEospk()
        {
            Draw current;
            SourceRunner.Result result = Ask("EOS开奖", "https://" + Site, GameType.eospk, "eospk", Day, out current);
            // The last draw is the newest of today's page (none before 00:01).
            if (current.Day == DateTime.Today)
            {
                AssertNext(result.Next, current);
            }
            else
            {
                Assert.False(result.Next.Ok);
            }
            // Times from the issue; the day's page and the next day's, kept from 07:04 to 04:04.
            AssertDay(result.Day, "eospk", Day.AddMinutes(7 * 60 + 4), Day.AddMinutes(28 * 60 + 4));
        }

        [Fact]
        public void EOS开奖FailsOnAnEmptyDay()
        {
            Assert.False(Ask("EOS开奖", "https://" + Site, GameType.eospk, Empty).Day.Ok);
        }

        [Fact]
        public void Site_UNReadsJssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("Site_UN", Site, GameType.jssc, "jssc", Day, out current);
            AssertNext(result.Next, current);
            // The history gives jssc times to the minute; the seconds come back from the minute's last digit.
            AssertDay(result.Day, "jssc", Day, Day.AddDays(2));
        }

        [Fact]
        public void Site_UNFailsOnAnEmptyDay()
        {
            Assert.False(Ask("Site_UN", Site, GameType.jssc, Empty).Day.Ok);
        }
    }
}
