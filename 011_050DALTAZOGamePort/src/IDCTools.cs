/*
 * Helpers for the port: an MD5 hex digest; tests of whether two draws are consecutive across gaps,
 * by time for 5-minute and 75-second games and by round number across day boundaries; whether a
 * draw is in progress; and lookups in a bet record keyed by lists of bet numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using OpenForYouyi;

namespace _050_DALTAZO_GamePort
{
    /// <summary>
    /// 端口的工具:登录签名、相邻两期的判断、注单记录的查找
    /// </summary>
    public static class IDCTools
    {
        /// <summary>
        /// 32 位小写 MD5(UTF-8)
        /// </summary>
        public static string md532(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Each of the 16 hash bytes becomes two lowercase hex digits, which gives 32
                // characters.
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(a => a.ToString("x2")));
            }
        }

        /// <summary>
        /// 澳洲类(5 分钟一期,期号不连续):两期相隔一期的时间
        /// </summary>
        public static bool GetAOZLottery(DateTime nowOpen, DateTime lastOpen)
        {
            // The draws count as consecutive when the gap is within 30 s of 300 s, in either
            // direction. A gap of 290 s gives |−10| < 30, which is true; a gap of 331 s gives 31,
            // which is false.
            return Math.Abs(nowOpen.Subtract(lastOpen).TotalSeconds - 300) < 30;
        }

        /// <summary>
        /// 极速飞艇(75 秒一期):上期是 04:00:30 至 04:02 的最后一期,本期是当天 07:31 的第一期
        /// </summary>
        public static bool GetJSFTLottery(DateTime nowOpen, DateTime lastOpen)
        {
            TimeSpan last = lastOpen.TimeOfDay;
            // The gap is measured from 07:31 on the last draw's own day. With the last draw at
            // 04:01:15 and the current one at 07:31:40 that day, the last draw is inside the
            // window and the gap is 40 s, so the result is true.
            double sinceMorning = nowOpen.Subtract(lastOpen.Date.AddHours(7).AddMinutes(31)).TotalSeconds;
            return last >= new TimeSpan(4, 0, 30) && last <= new TimeSpan(4, 2, 0) && sinceMorning >= 0 && sinceMorning < 75;
        }

        /// <summary>
        /// PK10(期号 yyyyMMdd + 三位):上期是一天的最后一期 570,本期是下一天的 001
        /// </summary>
        public static bool GetEPSLottery(string nowGameIndex, string lastGameIndex)
        {
            return NextDayFirst(nowGameIndex, lastGameIndex, "570");
        }

        /// <summary>
        /// 五分彩类(期号 yyyyMMdd + 三位):上期是一天的最后一期 288,本期是下一天的 001
        /// </summary>
        public static bool GetSuper5Lottery(LotteryData.Enums.GameType gameType, string nowGameIndex, string lastGameIndex)
        {
            GameType game = (GameType)gameType;
            // Other game types return false without parsing.
            return (game == GameType.五分彩 || game == GameType.五分快三 || game == GameType.五分赛车) && NextDayFirst(nowGameIndex, lastGameIndex, "288");
        }

        private static bool NextDayFirst(string nowGameIndex, string lastGameIndex, string lastOfDay)
        {
            DateTime day;
            // The index must be 8 date digits plus a 3-digit number. AddDays carries across month
            // and year ends, so the last round of a month's final day pairs with round 001 of the
            // next month's first day.
            return lastGameIndex.Length == 11 && lastGameIndex.EndsWith(lastOfDay)
                && DateTime.TryParseExact(lastGameIndex.Substring(0, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out day)
                && nowGameIndex == day.AddDays(1).ToString("yyyyMMdd") + "001";
        }

        /// <summary>
        /// 是否正在开奖(下一期开奖时间起 30 秒内):这时平台的当天开奖还不全
        /// </summary>
        public static bool GetLotteryTime(LotteryData.Enums.GameType game)
        {
            DateTime openTime;
            // Without a recorded next open time the result is false. The window runs from openTime
            // up to, but not including, openTime plus 30 s.
            return LotteryData.Static_Lottery.NextOpenTime.TryGetValue(game, out openTime) && DateTime.Now >= openTime && DateTime.Now < openTime.AddSeconds(30);
        }

        /// <summary>
        /// 记录中是否有这个注单号(isValue 为假,查各项的注单号列表)或这一期(isValue 为真,查各项的期号)
        /// </summary>
        public static bool Exists(Dictionary<List<string>, string> record, string find, bool isValue)
        {
            // When isValue is true, whole round values are compared. Otherwise, each key list is
            // searched for an element equal to find. Both scans are linear.
            return isValue ? record.Values.Contains(find) : record.Keys.Any(a => a.Contains(find));
        }

        /// <summary>
        /// 记录中是否已有同样的注单号列表
        /// </summary>
        public static bool ExistKey(Dictionary<List<string>, string> record, List<string> betNums)
        {
            // List keys compare by reference in a Dictionary, so matching on content needs this
            // scan. Order matters, so the same numbers in a different order do not match.
            return record.Keys.Any(a => a.SequenceEqual(betNums));
        }

        /// <summary>
        /// 平台的期号转为宿主的期号(两者相同,去掉空白)
        /// </summary>
        public static string GameIndexProcess(GameType gameType, string roundNo)
        {
            return roundNo.Trim();
        }
    }
}
