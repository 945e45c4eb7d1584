/*
 * Holds one group of a betting plan. Its settings and win history sit in a Struct_PlanGroup
 * object. The other fields pick which history column is read, where bets go and which ranks are
 * used. StopCreate only forwards to that settings object. The expand fields are marked XmlIgnore,
 * so XML serialization leaves them out.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;

namespace 冷热排名一起翻倍
{
    /// <summary>
    /// 组别
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// PlanInfo.SetConf changes fields on this object in place rather than replacing it, so
        /// other holders of the same reference see the update.
        /// </summary>
        private Struct_PlanGroup itemPlan;
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return this.itemPlan;
            }
            set
            {
                this.itemPlan = value;
            }
        }
        private int int_GroupIndex;
        public int GroupIndex
        {
            get
            {
                return this.int_GroupIndex;
            }
            set
            {
                this.int_GroupIndex = value;
            }
        }

        /// <summary>
        /// 1-based position into each history record's GameNum. CreateBetContent reads
        /// GameNum[SelectIndex - 1], so a value of 0 would read index -1.
        /// </summary>
        private int selectIndex;
        public int SelectIndex
        {
            get { return this.selectIndex; }
            set { this.selectIndex = value; }
        }
        /// <summary>
        /// Passed to GameTools.GetLocationChinese to build the text prefix of every bet line this
        /// group produces.
        /// </summary>
        private int betLoation;
        public int BetLoation
        {
            get { return this.betLoation; }
            set { this.betLoation = value; }
        }
        /// <summary>
        /// Each value is a rank n. CreateBetContent bets the n-th distinct number met while walking
        /// the history, so {1,3} yields two bet lines.
        /// </summary>
        private List<int> nums;
        public List<int> LastNums
        {
            get { return this.nums; }
            set { this.nums = value; }
        }
        /// <summary>
        /// Reads false and drops writes while PlanInfo is null. Being XmlIgnore, the flag is only
        /// kept if it is stored through the PlanInfo object itself.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool StopCreate
        {
            get
            {
                if (this.PlanInfo != null)
                {
                    return this.PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                if (this.PlanInfo != null)
                {
                    this.PlanInfo.StopNewCreate = value;
                }
            }
        }

        /// <summary>
        /// Runtime UI state only; XmlIgnore keeps it out of saved configuration.
        /// </summary>
        private Dictionary<GroupExpandBoolType, bool> expandBool;
        /// <summary>
        /// 保存当前方案组的展开情况
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Dictionary<GroupExpandBoolType, bool> O_ExpandBool
        {
            get { return this.expandBool; }
            set { this.expandBool = value; }
        }

        private GroupExpandInfo O_GroupExpandInfo_;
        /// <summary>
        /// 保存当前方案组的展开信息
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public GroupExpandInfo O_GroupExpandInfo
        {
            get { return this.O_GroupExpandInfo_; }
            set { this.O_GroupExpandInfo_ = value; }
        }
    }
}
