/*
 * Holds one serializable plan group: its group settings, its follow-number source and its
 * bet-number source, each kept in a backing field behind a plain property. PlanInfo.SetConf
 * matches groups by the S_GroupName inside PlanInfo when it merges configurations.
 */
using System;
using OpenForYouyi.StructY;
using OpenForYouyi;

namespace _203_号码追踪_切换
{
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        private Struct_PlanGroup PlanInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        private Struct_InWinContentCutMode FollowNum_;
        /// <summary>
        /// 跟数
        /// </summary>
        public Struct_InWinContentCutMode FollowNum
        {
            get { return FollowNum_; }
            set { FollowNum_ = value; }
        }

        private Struct_InWinContentCutMode BetNum_;
        /// <summary>
        /// 投注号码
        /// </summary>
        public Struct_InWinContentCutMode BetNum
        {
            get { return BetNum_; }
            set { BetNum_ = value; }
        }
    }
}
