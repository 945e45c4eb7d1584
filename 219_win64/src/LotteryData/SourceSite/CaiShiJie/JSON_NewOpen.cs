/*
 * Plain data classes whose property names match JSON keys, so a serializer can fill them.
 * Json_NextInfo holds the current and next OpenInfo with a time value. Json_OpenHistory wraps
 * history_Result rows and an Error field.
 */
using System;
using System.Collections.Generic;

namespace LotteryData.SourceSite.CaiShiJie
{
    public class OpenInfo
    {
        public long periodNumber { get; set; }
        public string periodDate { get; set; }
        public string period { get; set; }
        public string awardTime { get; set; }
        public string awardNumbers { get; set; }
        public long awardTimeInterval { get; set; }
        public long delayTimeInterval { get; set; }
    }

    public class Json_NextInfo
    {
        public long time { get; set; }
        public OpenInfo current { get; set; }
        public OpenInfo next { get; set; }
        public long firstPeriod { get; set; }
    }

    /// <summary>
    /// Holds the numbers in three shapes: the Numbers string, a string list and an int list, plus
    /// NumbersTotal.
    /// </summary>
    public class history_Result
    {
        public long Period { get; set; }
        public DateTime DrawingDate { get; set; }
        public DateTime DrawingTime { get; set; }
        public string Numbers { get; set; }
        public string PeriodNumber { get; set; }
        public List<string> OpenCodeList { get; set; }
        public List<int> NumberList { get; set; }
        public int NumbersTotal { get; set; }
    }

    public class Json_OpenHistory
    {
        public List<history_Result> Result { get; set; }
        public object Error { get; set; }
    }
}
