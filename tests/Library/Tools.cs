/*
 * Checks LotteryTools and the GameType extension methods against fixed inputs: issue formatting,
 * the span of a lottery day, whether a list of draws completes a past day, stale speed draws, game
 * families, the Taiwan draw reduction and issue order across midnight. Some expectations are built
 * from DateTime.Now, so they hold whichever day the tests run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The rules of LotteryTools that the result sources and the game ports rest on.
    /// </summary>
    public class Tools
    {
        [Fact]
        public void FormatGameIndexCompletesShortIssues()
        {
            // A bare issue "23" is padded to three digits and placed behind today's date.
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd") + "023", GameType.sscClass.FormatGameIndex("23"));
            // A two-digit year gains the prefix 20, so 261214023 becomes 20261214023.
            Assert.Equal("20261214023", GameType.sscClass.FormatGameIndex("261214023"));
            // For xyft only the issue part after the date is padded: 23 becomes 023.
            Assert.Equal(DateTime.Now.Year + "1214023", GameType.xyft.FormatGameIndex(DateTime.Now.Year + "121423"));
            // Games outside the list keep their issue.
            Assert.Equal("733001", GameType.pk10Class.FormatGameIndex(" 733001 "));
        }

        [Fact]
        public void GameScopeTimeIsTheLotteryDay()
        {
            DateTime day = DateTime.Parse("2026-12-14");
            // The lottery day of 2026-12-14 ends on the next day, at an hour that depends on the
            // game.
            Assert.Equal(DateTime.Parse("2026-12-14 07:00"), GameType.sscClass.GetGameScopeTime(day).StartTime);
            Assert.Equal(DateTime.Parse("2026-12-15 06:00"), GameType.sscClass.GetGameScopeTime(day).EndTime);
            Assert.Equal(DateTime.Parse("2026-12-15 05:00"), GameType.hljssc.GetGameScopeTime(day).EndTime);
            Assert.Equal(DateTime.Parse("2026-12-15 00:00"), GameType.xgpm.GetGameScopeTime(day).EndTime);
        }

        [Fact]
        public void LastFailNotWantsAPastDayComplete()
        {
            DateTime day = DateTime.Parse("2026-01-05");
            // Only the number of entries varies, each with issue 1..n, so for pk10 the count alone
            // moves the answer between 44 and 43 draws. A null list gives false.
            Func<int, List<HistoryInfo>> draws = n => Enumerable.Range(1, n).Select(i => new HistoryInfo() { GameIndex = i.ToString() }).ToList();
            Assert.True(LotteryTools.GetLastFailNot(GameType.pk10Class, day, draws(44)));
            Assert.False(LotteryTools.GetLastFailNot(GameType.pk10Class, day, draws(43)));
            Assert.False(LotteryTools.GetLastFailNot(GameType.sscClass, day, null));
        }

        [Fact]
        public void JSJudgeRefusesStaleSpeedDraws()
        {
            // The same draw, opened 60 seconds ago, is judged per game. Ok = false is refused even
            // at the current time.
            NextInfo stale = new NextInfo() { Ok = true, OpenTime = DateTime.Now.AddSeconds(-60) };
            Assert.False(GameType.jssc.JSJudge(stale));
            Assert.True(GameType.xyft168.JSJudge(stale));
            Assert.False(GameType.xyft168.JSJudge(new NextInfo() { Ok = true, OpenTime = DateTime.Now.AddSeconds(-90) }));
            Assert.False(GameType.pk10Class.JSJudge(new NextInfo() { Ok = false, OpenTime = DateTime.Now }));
        }

        [Fact]
        public void ExceptGameComparesFamilies()
        {
            Assert.True(GameType.pk10Class.ExceptGame(GameType.xyft));
            Assert.False(GameType.pk10Class.ExceptGame(GameType.sscClass));
            Assert.Equal(new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, GameType.jscq.GetGameScopeNum());
        }

        [Fact]
        public void TaiwanDrawBecomesFiveDigits()
        {
            // The last of 21 numbers is dropped; the other 20, sorted, are summed in fours and the last digit kept.
            List<int> drawn = Enumerable.Range(1, 21).ToList();
            // Worked example: 21 is dropped. The sums 1..4 = 10, 5..8 = 26, 9..12 = 42, 13..16 =
            // 58 and 17..20 = 74 keep their last digits 0, 6, 2, 8, 4.
            Assert.Equal(new List<int>() { 0, 6, 2, 8, 4 }, LotteryTools.taiwanLottery(GameType.taiwanbg, drawn));
            // With only 20 numbers, nothing is returned.
            Assert.Empty(LotteryTools.taiwanLottery(GameType.taiwanbg, Enumerable.Range(1, 20).ToList()));
        }

        [Fact]
        public void GameLotteryKnowsTheDayRollover()
        {
            // Each case pairs the next day's first issue with an issue of the day before. Whether
            // it counts depends on the game and on that issue.
            Assert.True(LotteryTools.GetGameLottery(GameType.xyft, 20261215001, 20261214180));
            Assert.True(LotteryTools.GetGameLottery(GameType.sscClass, 20261215001, 20261214059));
            Assert.False(LotteryTools.GetGameLottery(GameType.sscClass, 20261215001, 20261214120));
            Assert.False(LotteryTools.GetTrue(GameType.hqjssc, "20261214180"));
        }
    }
}
