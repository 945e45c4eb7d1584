/*
 * Holds one group's settings for the plan: the tracked number, the numbers to bet, and the
 * per-stage amounts with the current stage index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;

namespace _100_追踪号码阶段金额_Plan
{
    [Serializable]
    public class PlanGroup:IPlanGroup
    {
        #region IPlanGroup 成员
        /// <summary>
        /// 方案信息[To:框架用户]
        /// </summary>
        public StructY.Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 追踪号码[To:方案]
        /// </summary>
        public int FollowSum { get; set; }
        /// <summary>
        ///投注个数[To:方案]
        /// </summary>
        public List<int> BetNums { get; set; }

        /// <summary>
        /// Runtime stage position that is not saved to XML, so it starts at 0 after loading.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int StageIndex { get; set; }

        public List<StructY.Struct_InWinContentCutMode> BetMoney { get; set; }
        #endregion
    }
}
