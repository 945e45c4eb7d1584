/*
 * Holds one play group's settings for serialization: the group data, a selected position and the
 * number set to bet. PlanInfo treats SelectIndex as one-based when it reads draw numbers.
 */
using System;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace _031_重复号码投号码
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// PlanInfo reads the history log, bet money and group name from this. When saved settings
        /// are merged back, groups are matched by that name.
        /// </summary>
        Struct_PlanGroup planinfo;
        /// <summary>
        /// 当前选择下标
        /// </summary>
        int selectIndex;
        /// <summary>
        /// 第一组数
        /// </summary>
        Struct_InWinContentCutMode betNum;
        /// <summary>
        /// 方案组数据
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => planinfo; set => planinfo = value; }
        /// <summary>
        /// 当前选择下标
        /// </summary>
        public int SelectIndex { get => selectIndex; set => selectIndex = value; }
        /// <summary>
        /// 第一组数
        /// </summary>
        public Struct_InWinContentCutMode BetNum { get => betNum; set => betNum = value; }
    }
}
