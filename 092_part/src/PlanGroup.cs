/*
 * Per-group settings and state for PlanInfo: SelectIndex picks winning numbers, BetLocation lists
 * the positions bet on, and LastBet, lastBetContent and betCount record the previous bet.
 */
namespace 位置相加
{
    using DevComponents.DotNetBar;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }

        public List<int> SelectIndex { get; set; }

        public List<int> BetLocation { get; set; }

        [XmlIgnore]
        public string LastBet { get; set; }

        public List<string> lastBetContent { get; set; }

        public int betCount = 1;
    }
}
