/*
 * One betting group: its settings, run rank, and runtime-only last bet and draw history.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;


namespace 长龙规则投注_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 1-based rank into the sorted run list; 1 picks the first entry.
        /// </summary>
        public int TopIndex { get; set; }
        
        [System.Xml.Serialization.XmlIgnore]
        public List<string> LastBet { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }
    }
}
