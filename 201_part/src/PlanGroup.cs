/*
 * A serializable plan group that pairs a Struct_PlanGroup with counters and bookkeeping fields.
 * PlanInfo reads and updates the Struct_PlanGroup when building bets, resetting money and merging
 * configuration. The counters default to stop 0, stillBetCount 0 and betCount 1.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using System.Xml.Serialization;

namespace 对子投注
{
    /// <summary>
    /// 方案组
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        public int stop = 0;
        public int stillBetCount = 0;
        public int betCount = 1;

        /// <summary>
        /// 取当前方案
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        public string startGameindex { get; set; }
        public List<string> lastbet { get; set; }
        public string CRuleGameindex { get; set; }
    }
}
