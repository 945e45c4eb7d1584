/*
 * Describes one betting group: its plan record, the positions to bet on, and the drawn-number
 * indexes that supply the bet numbers. Alone is kept out of the XML.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.Template;
using System.Xml.Serialization;
using OpenForYouyi.StructY;
namespace 位置投注
{
    /// <summary>
    /// 用于UC界面的组数据
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// PlanInfo.CreateBetContent copies the plan record's follow and monitor counts into these
        /// fields and then zeroes them, so later rounds keep these copies.
        /// </summary>
        public int Follow = 0;
        public int Monitor = 0;
        public int GroupIndex { get; set; }
        /// <summary>
        /// 投注位置
        /// </summary>
        public List<int> BetLocation { get; set; }
        /// <summary>
        /// 每组的一个独立方案
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }
        /// <summary>
        /// 投注目标球号
        /// </summary>
        public List<int> SelectIndex { get; set; }
    }

}
