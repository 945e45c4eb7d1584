using System;
using LotteryData;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The draw schedules of the lottery-data library: the issue that a time falls in, and its neighbours.
    /// </summary>
    public class Schedules
    {
        static IGameIndex At(IGameIndex schedule, string time)
        {
            return schedule.SetTime(DateTime.Parse(time));
        }

        [Fact]
        public void Pk10CountsFromItsFirstDayAndRollsOverAtNight()
        {
            // 2016-11-11 held issue 586033; 3685 days of 179 issues later, 13:02 is the 55th slot from 09:02.
            IGameIndex index = At(new Pk10GameIndex(), "2026-12-14 13:04:30");
            Assert.Equal(1245696, index.Index);
            Assert.Equal(DateTime.Parse("2026-12-14 13:02:00"), index.BeginTime);
            Assert.Equal(1245697, index.NextGameIndex.Index);
            // After the last issue (23:57) the next morning's first issue comes, numbered for that day.
            IGameIndex night = At(new Pk10GameIndex(), "2026-12-14 23:58:00");
            Assert.Equal(1245827, night.Index);
            Assert.Equal(1245826, night.PreGameIndex.Index);
        }

        [Fact]
        public void SscRunsFiveMinutesAtNightAndTenByDay()
        {
            Assert.Equal(20261214043, At(new SscGameIndex(), "2026-12-14 13:04:30").Index);
            IGameIndex late = At(new SscGameIndex(), "2026-12-14 23:58:00");
            Assert.Equal(20261214120, late.Index);
            Assert.Equal(20261215001, late.NextGameIndex.Index);
            // In the morning pause the next issue is the first of the day part, 024 at 09:50.
            IGameIndex pause = At(new SscGameIndex(), "2026-12-15 04:05:00");
            Assert.Equal(20261215024, pause.Index);
            Assert.Equal(20261215023, pause.PreGameIndex.Index);
        }

        [Fact]
        public void SfRunsFrom9To23()
        {
            Assert.Equal(2026121425, At(new SfGameIndex(), "2026-12-14 13:04:30").Index);
            Assert.Equal(2026121501, At(new SfGameIndex(), "2026-12-14 23:58:00").Index);
        }

        [Fact]
        public void NcNumbersTheDrawBeforeMidnightAsTheNextDaysFirst()
        {
            IGameIndex index = At(new NcGameIndex(), "2026-12-14 23:58:00");
            Assert.Equal(2026121501, index.Index);
            Assert.Equal(2026121497, index.PreGameIndex.Index);
            Assert.Equal(2026121514, At(new NcGameIndex(), "2026-12-15 04:05:00").Index);
        }

        [Fact]
        public void FtDatesTheNightIssuesToThePreviousDay()
        {
            Assert.Equal(20261214155, At(new FtGameIndex(), "2026-12-15 01:56:00").Index);
            IGameIndex morning = At(new FtGameIndex(), "2026-12-15 04:05:00");
            Assert.Equal(20261215001, morning.Index);
            Assert.Equal(DateTime.Parse("2026-12-15 13:04:01"), morning.BeginTime);
        }
    }
}
