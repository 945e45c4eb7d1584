/*
 * Holds one group's settings and its running state for the position-exclusion plan. The settings
 * are the ball to bet on, the position threshold and reset switch, and the duplicate-exclusion
 * switch with its draw count. BetLoation and History are filled while the plan runs and are marked
 * XmlIgnore, so they are not part of the plan's XML configuration.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;

namespace _089_排除中奖位置投注_Plan
{
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {

        Struct_PlanGroup planInfo;
        /// <summary>
        /// 组内信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        int selectBall;
        /// <summary>
        /// 选定选号
        /// </summary>
        public int SelectBall { get => selectBall; set => selectBall = value; }

        int minLocationNum;
        /// <summary>
        /// 出现次数
        /// </summary>
        public int MinLocationNum { get => minLocationNum; set => minLocationNum = value; }

        bool minLoationReset;
        /// <summary>
        /// X次后重新计算
        /// </summary>
        public bool MinLoationReset { get => minLoationReset; set => minLoationReset = value; }

        /// <summary>
        /// Shrinks as positions are excluded and goes back to the full game scope on a reset; it is
        /// null on a fresh instance until CreateBetContent fills it.
        /// </summary>
        List<int> betLoation;
        /// <summary>
        /// 初始出现位置
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<int> BetLoation { get => betLoation; set => betLoation = value; }


        bool excludeSame;
        /// <summary>
        /// 排除重复
        /// </summary>
        public bool ExcludeSame { get => excludeSame; set => excludeSame = value; }

        /// <summary>
        /// Number of earlier draws fetched into History when ExcludeSame is on.
        /// </summary>
        int statisticsNum;
        /// <summary>
        /// 排除重复 统计期号
        /// </summary>
        public int StatisticsNum { get => statisticsNum; set => statisticsNum = value; }

        List<Struct_WinningLogInfo> history;
        /// <summary>
        /// 当前方案相关组的期号信息
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> History { get => history; set => history = value; }
    }
}
