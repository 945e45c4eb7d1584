/*
 * Holds the state of one bet group: a Struct_PlanGroup settings object, the group index, the
 * number being followed and the numbers to bet on. StopCreate has no field of its own; it reads
 * and writes through to PlanInfo.StopNewCreate. StopCreate, the expand-bool dictionary and the
 * money cut list carry XmlIgnore, so XmlSerializer leaves them out of the XML.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi.StructY;
using OpenForYouyi;
using System.Xml.Serialization;


namespace 号码追踪一起翻倍
{
    [Serializable]
   public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup S_PlanInfo=null;

        public Struct_PlanGroup PlanInfo
        {
            get { return S_PlanInfo; }
            set { S_PlanInfo = value; }
        }
        private int S_GroupIndex;
        public int GroupIndex
        {
            get { return S_GroupIndex; }
            set { S_GroupIndex = value; }
        }

        private int N_FollowNum;
        public int FollowNum
        {
            get { return N_FollowNum; }
            set { N_FollowNum = value; }
        }

        /// <summary>
        /// Null until it is assigned, and PlanInfo.SetConf must find it non-null because it copies
        /// it into a new list when it merges a matching group.
        /// </summary>
        private List<int> S_BetNum = null;
        public List<int> BetNum
        {
            get { return S_BetNum; }
            set { S_BetNum = value; }
        }

        [XmlIgnore]
        public bool StopCreate
        {
            get 
            {
                // With no PlanInfo set, a read returns false and a write is silently dropped.
                if (this.PlanInfo != null)
                    return this.PlanInfo.StopNewCreate;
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

        private Dictionary<OpenForYouyi.GroupExpandBoolType, bool> O_BoolExpand = null;
        /// <summary>
        /// 扩展属性
        /// </summary>
        [XmlIgnore]
        public Dictionary<OpenForYouyi.GroupExpandBoolType, bool> O_ExpandBool
        {
            get { return O_BoolExpand; }
            set { O_BoolExpand = value; }
        }

        private Dictionary<string, string> O_MoneyCutEndList = null;
        /// <summary>
        /// 金额切断集合
        /// </summary>
       [XmlIgnore]
        public Dictionary<string, string> MoneyCutEndList
        {
            get { return O_MoneyCutEndList; }
            set { O_MoneyCutEndList = value; }
        }
    }
}
