/*
 * Holds the settings of one plan group: its base plan info, which draw position is bet on, two
 * switch sequences (cold or hot, and how many numbers), and how many past draws are counted.
 * PlanInfo keeps a list of these, merges them by group name, and reads them when it builds bet
 * content for a draw.
 */
using System;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using Class_tools;

namespace _22_号码位置遗漏切换
{
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 方案组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }
        /// <summary>
        /// 1-based: PlanInfo reads GameNum[SelectIndex - 1], so a value of 1 reads the first number
        /// of each draw.
        /// </summary>
        int selectIndex;
        /// <summary>
        /// 投注号码位置 (1~10)
        /// </summary>
        public int SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }
        /// <summary>
        /// 冷热切换内容
        /// </summary>
        Struct_InWinContentCutMode coldAndHotCut;
        public Struct_InWinContentCutMode ColdAndHotCut
        {
            get { return coldAndHotCut; }
            set { coldAndHotCut = value; }
        }
        /// <summary>
        /// 号码数量切换
        /// </summary>
        Struct_InWinContentCutMode selectNum;
        public Struct_InWinContentCutMode SelectNum
        {
            get { return selectNum; }
            set { selectNum = value; }
        }
        int statisticsGameIndexNum;
        /// <summary>
        /// 统计期数
        /// </summary>
        public int StatisticsGameIndexNum
        {
            get { return statisticsGameIndexNum; }
            set { statisticsGameIndexNum = value; }
        }
    }
}
