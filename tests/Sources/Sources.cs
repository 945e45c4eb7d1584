using System;
using System.Linq;
using LotteryData;
using LotteryData.Enums;
using PlanHost;
using ResultsSite;
using Draw = ResultsSite.Draw;
using Xunit;
using static Tests.Sources.SourceTest;

namespace Tests.Sources
{
    /// <summary>
    /// Result sources 1 to 19 of 219_win64, each pointed at the stand-in results site through its Host: the current
    /// draw and a past day's draws are the site's (the day as each source puts it together from the site's date pages,
    /// which hold the draws of one calendar day), and each fails where its code checks the answer.
    /// </summary>
    [Collection("results site")]
    public class Sources
    {
        static readonly DateTime Empty = new DateTime(2019, 6, 1);

        [Fact]
        public void Site_CaishijieReadsSsc()
        {
            Draw current;
            SourceRunner.Result result = Ask("Site_Caishijie", Site, GameType.sscClass, "sscClass", Day, out current);
            AssertNext(result.Next, current);
            // The day's page and the next day's, kept from 06:03 to 05:00.
            AssertDay(result.Day, "sscClass", Day.AddMinutes(6 * 60 + 3), Day.AddHours(29));
        }

        [Fact]
        public void Site_CaishijieFailsOnAnEmptyDay()
        {
            Assert.False(Ask("Site_Caishijie", Site, GameType.sscClass, Empty).Day.Ok);
        }

        [Fact]
        public void Site_CP908ReadsSsc()
        {
            Draw current;
            SourceRunner.Result result = Ask("Site_CP908", Site, GameType.sscClass, "sscClass", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "sscClass", Day.AddMinutes(6 * 60 + 3), Day.AddHours(29));
        }

        [Fact]
        public void Site_CP908FailsOnAnEmptyDay()
        {
            Assert.False(Ask("Site_CP908", Site, GameType.sscClass, Empty).Day.Ok);
        }

        [Fact]
        public void K58ReadsXyft()
        {
            Draw current;
            SourceRunner.Result result = Ask("K58", Site, GameType.xyft, "xyft", Day, out current);
            AssertNext(result.Next, current);
            // A past day: that day's page only.
            AssertDay(result.Day, "xyft", Day, Day.AddDays(1));
        }

        [Fact]
        public void K58FailsWithoutTheSite()
        {
            // (An unanswered day page counts as an empty day, Ok.)
            Assert.False(Ask("K58", Down, GameType.xyft, Day).Next.Ok);
        }

        [Fact]
        public void LiveResults1998SiteReadsNc()
        {
            Draw current;
            SourceRunner.Result result = Ask("LiveResults1998Site", Site, GameType.ncClass, "ncClass", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "ncClass", Day.AddMinutes(6 * 60 + 3), Day.AddHours(29));
        }

        [Fact]
        public void LiveResults1998SiteFailsOnAnEmptyDay()
        {
            Assert.False(Ask("LiveResults1998Site", Site, GameType.ncClass, Empty).Day.Ok);
        }

        [Fact]
        public void Site_speed10ReadsJssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("Site_speed10", "https://" + Site + "/speedy10-result.php", GameType.jssc, "jssc", Day, out current);
            AssertNext(result.Next, current);
            // The pages up to the end of the day and of the next day, all kept.
            AssertDay(result.Day, "jssc", Day, Day.AddDays(2));
        }

        [Fact]
        public void Site_speed10RefusesAStaleDraw()
        {
            Assert.False(Ask("Site_speed10", "https://" + Stale + "/speedy10-result.php", GameType.jssc, Day).Next.Ok);
        }

        [Fact]
        public void Speedy5GetterReadsJscq()
        {
            Draw current;
            SourceRunner.Result result = Ask("Speedy5Getter", "https://" + Site + "/speedy5-result.php", GameType.jscq, "jscq", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "jscq", Day, Day.AddDays(2));
        }

        [Fact]
        public void Speedy5GetterRefusesAStaleDraw()
        {
            Assert.False(Ask("Speedy5Getter", "https://" + Stale + "/speedy5-result.php", GameType.jscq, Day).Next.Ok);
        }

        [Fact]
        public void speedJsftReadsJsft()
        {
            Draw current;
            SourceRunner.Result result = Ask("speedJsft", "https://" + Site + "/sbspeedy10-result.php", GameType.jsft, "jsft", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "jsft", Day, Day.AddDays(2));
        }

        [Fact]
        public void speedJsftRefusesAStaleDraw()
        {
            Assert.False(Ask("speedJsft", "https://" + Stale + "/sbspeedy10-result.php", GameType.jsft, Day).Next.Ok);
        }

        [Fact]
        public void Site138KaiReadsNc()
        {
            Draw current;
            SourceRunner.Result result = Ask("Site138Kai", "http://" + Site, GameType.ncClass, "ncClass", Day, out current);
            AssertNext(result.Next, current);
            // The day and the next day, all kept.
            AssertDay(result.Day, "ncClass", Day, Day.AddDays(2));
        }

        [Fact]
        public void Site138KaiFailsWithoutTheSite()
        {
            Assert.False(Ask("Site138Kai", "http://" + Down, GameType.ncClass, Day).Next.Ok);
        }

        [Fact]
        public void 开奖网ReadsJssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("开奖网", Site, GameType.jssc, "jssc", Day, out current);
            // It takes no draw opened from 05:55 to 06:00.
            if (current.Time > DateTime.Today.AddMinutes(5 * 60 + 55) && current.Time < DateTime.Today.AddHours(6))
            {
                Assert.False(result.Next.Ok);
            }
            else
            {
                AssertNext(result.Next, current);
            }
            // The day's page and the next day's; the pages give the time of day, which it dates with each page's day.
            AssertDay(result.Day, "jssc", Day, Day.AddDays(2));
        }

        [Fact]
        public void 开奖网FailsOnAnEmptyDay()
        {
            Assert.False(Ask("开奖网", Site, GameType.jssc, Empty).Day.Ok);
        }

        [Fact]
        public void 开奖网KeepsTheNextDayWhenTheDaysPageHasNoDraws()
        {
            // The site's draws begin on its epoch day, so the day before it has a page without draws.
            var day = Ask("开奖网", Site, GameType.jssc, Draws.Epoch.AddDays(-1)).Day;
            Assert.True(day.Ok);
            Assert.Equal(Draws.Day("jssc", Draws.Epoch).Select(a => a.Issue), day.HistoryList.Select(a => a.GameIndex).OrderBy(a => a));
        }

        [Fact]
        public void Cp098ProviderReadsJssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("Cp098Provider", "https://" + Site + "/", GameType.jssc, "jssc", Day, out current);
            AssertNext(result.Next, current);
            // The day's page and the next day's, kept from 07:00 to 06:00.
            AssertDay(result.Day, "jssc", Day.AddHours(7), Day.AddHours(30));
        }

        [Fact]
        public void Cp098ProviderRefusesAStaleDraw()
        {
            Assert.False(Ask("Cp098Provider", "https://" + Stale + "/", GameType.jssc, Day).Next.Ok);
        }

        [Fact]
        public void luckylottozReadsJssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("luckylottoz", "https://" + Site, GameType.jssc, "jssc", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "jssc", Day, Day.AddDays(2));
        }

        [Fact]
        public void luckylottozRefusesAStaleDraw()
        {
            Assert.False(Ask("luckylottoz", "https://" + Stale, GameType.jssc, Day).Next.Ok);
        }

        [Fact]
        public void WuZhouReadsHappypk()
        {
            Draw current;
            // happypk is the site's lotCode 10012, the aozxy10 draws.
            SourceRunner.Result result = Ask("WuZhou", "http://" + Site, GameType.happypk, "aozxy10", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "aozxy10", Day, Day.AddDays(2));
        }

        [Fact]
        public void WuZhouFailsOnAnEmptyDay()
        {
            Assert.False(Ask("WuZhou", "http://" + Site, GameType.happypk, Empty).Day.Ok);
        }

        [Fact]
        public void 迪士尼彩乐园ReadsJssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("迪士尼彩乐园", Site, GameType.jssc, "jssc", Day, out current);
            AssertNext(result.Next, current);
            // The day's page and the next day's, kept from 07:00 to 06:00.
            AssertDay(result.Day, "jssc", Day.AddHours(7), Day.AddHours(30));
        }

        [Fact]
        public void 迪士尼彩乐园RefusesAStaleDraw()
        {
            Assert.False(Ask("迪士尼彩乐园", Stale, GameType.jssc, Day).Next.Ok);
        }

        [Fact]
        public void 一路发财开奖网ReadsComxyft()
        {
            Draw current;
            SourceRunner.Result result = Ask("一路发财开奖网", "http://" + Site, GameType.comxyft, "comxyft", Day, out current);
            AssertNext(result.Next, current);
            AssertDay(result.Day, "comxyft", Day, Day.AddDays(1));
        }

        [Fact]
        public void 一路发财开奖网FailsOnAnEmptyDay()
        {
            Assert.False(Ask("一路发财开奖网", "http://" + Site, GameType.comxyft, Empty).Day.Ok);
        }

        [Fact]
        public void TaiwanFiveMinuteSiteReadsTaiwanbg()
        {
            Draw current;
            SourceRunner.Result result = Ask("TaiwanFiveMinuteSite", Site, GameType.taiwanbg, "taiwanbg", Day, out current);
            // 21 numbers become 5 digits; the last draw is the newest of today's page, and there is none before 07:05.
            Func<int[], System.Collections.Generic.List<int>> digits = a => LotteryTools.taiwanLottery(GameType.taiwanbg, a.ToList());
            if (current.Time.Date == DateTime.Today)
            {
                AssertNext(result.Next, current, digits);
            }
            else
            {
                Assert.False(result.Next.Ok);
            }
            AssertDay(result.Day, "taiwanbg", Day, Day.AddDays(1), digits);
        }

        [Fact]
        public void TaiwanFiveMinuteSiteFailsOnAnEmptyDay()
        {
            Assert.False(Ask("TaiwanFiveMinuteSite", Site, GameType.taiwanbg, Empty).Day.Ok);
        }

        [Fact]
        public void 云彩票ReadsTycjssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("云彩票", "https://" + Site, GameType.tycjssc, "tycjssc", Day, out current);
            // The last draw is the last of today's page.
            if (current.Time.Date == DateTime.Today)
            {
                AssertNext(result.Next, current);
            }
            else
            {
                Assert.False(result.Next.Ok);
            }
            // The day's page and the next day's, kept from 07:00 to 06:00 inclusive.
            AssertDay(result.Day, "tycjssc", Day.AddHours(7), Day.AddHours(30).AddSeconds(1));
        }

        [Fact]
        public void 云彩票FailsOnAnEmptyDay()
        {
            Assert.False(Ask("云彩票", "https://" + Site, GameType.tycjssc, Empty).Day.Ok);
        }

        [Fact]
        public void Site1688ReadsViphappyjssc()
        {
            Draw current;
            SourceRunner.Result result = Ask("Site1688", "http://" + Site, GameType.viphappyjssc, "viphappyjssc", Day, out current);
            // The page gives the time of day, which it dates today.
            if (current.Time.Date == DateTime.Today)
            {
                AssertNext(result.Next, current);
            }
            // The lottery day's page, 05:00 to 05:00; hours 0 to 4 are the next date.
            AssertDay(result.Day, "viphappyjssc", Day.AddHours(5), Day.AddHours(29));
        }

        [Fact]
        public void Site1688FailsOnAnEmptyDay()
        {
            Assert.False(Ask("Site1688", "http://" + Site, GameType.viphappyjssc, Empty).Day.Ok);
        }

        [Fact]
        public void EPSReadsEpspk()
        {
            Draw current;
            SourceRunner.Result result = Ask("EPS", Site, GameType.epspk, "epspk", Day, out current);
            // The site's time is 12 hours behind, without the year.
            AssertNext(result.Next, current);
            // It gives no history.
            Assert.False(result.Day.Ok);
            Assert.Empty(result.Day.HistoryList);
        }

        [Fact]
        public void EPSFailsWithoutTheSite()
        {
            Assert.False(Ask("EPS", Down, GameType.epspk, Day).Next.Ok);
        }

        [Fact]
        public void LVReadsLvpk10()
        {
            Draw current;
            SourceRunner.Result result = Ask("LV", "http://" + Site, GameType.lvpk10, "lvpk10", Day, out current);
            AssertNext(result.Next, current);
            Assert.Empty(result.Day.HistoryList);
        }

        [Fact]
        public void LVFailsWithoutTheSite()
        {
            Assert.False(Ask("LV", "http://" + Down, GameType.lvpk10, Day).Next.Ok);
        }
    }
}
