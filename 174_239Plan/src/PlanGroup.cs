/*
 * Holds one betting group's settings: the group's own bet settings, the draw conditions that must
 * hold, and the numbers to bet. PlanInfo.CreateBetContent parses NumCondition into the
 * dic_Condition cache, checks it against a draw, and records the result in LastBetContent. Members
 * marked XmlIgnore are runtime state that XmlSerializer leaves out of saved settings.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace _239_冠亚和判断下注_Plan
{
    [Serializable]
    public class PlanGroup:IPlanGroup
    {
        Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 下注信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }



        /// <summary>
        /// Each entry has the form "position=value" with a 1-based draw position, for example
        /// "1=3".
        /// </summary>
        List<string> NumCondition_;
        /// <summary>
        /// 开出条件
        /// </summary>
        public List<string> NumCondition
        {
            get { return NumCondition_; }
            set { NumCondition_ = value; }
        }
        /// <summary>
        /// Built from NumCondition only while null, so anything that replaces NumCondition must
        /// also set this back to null.
        /// </summary>
        Dictionary<int, int> dic_Condition_;
        /// <summary>
        /// 快的条件
        /// </summary>        
        [XmlIgnore]
        public Dictionary<int, int> dic_Condition
        {
            get { return dic_Condition_; }
            set { dic_Condition_ = value; }
        }


        List<int> BetNums_;
        /// <summary>
        /// 下注号码
        /// </summary>
        public List<int> BetNums
        {
            get { return BetNums_; }
            set { BetNums_ = value; }
        }

        /// <summary>
        /// Emptied at the start of every PlanInfo.GetBetData call and then set to whatever
        /// CreateBetContent returned for this group, including an empty list.
        /// </summary>
        List<string> LastBetContent_;

        /// <summary>
        /// 记录每个组内最后一次下注
        /// </summary>
        [XmlIgnore]
        public List<string> LastBetContent
        {
            get { return LastBetContent_; }
            set { LastBetContent_ = value; }
        }
    }
}
