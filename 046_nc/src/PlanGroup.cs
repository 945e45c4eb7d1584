/*
 * Holds the data for one group of the plan: the group index, the location index, the numbers to
 * bet and a Struct_PlanGroup with the group's own settings. PlanInfo keeps these groups in its
 * ListGroup and matches them by PlanInfo.S_GroupName when merging settings. StopCreate has no
 * field of its own; it reads and writes StopNewCreate on PlanInfo. The expand dictionary and
 * expand info are marked XmlIgnore, so XML serialization of the plan skips them.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi.StructY;
using OpenForYouyi;

namespace 固定双面投注_nc
{
    /// <summary>
    /// 放挂接的时候,也是走這個class,
    /// 其他方案暫時使用此常態
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        int _GroupIndex;
        /// <summary>
        /// 專家組別索引
        /// </summary>
        public int GroupIndex { get => _GroupIndex; set => _GroupIndex = value; }

        /// <summary>
        /// PlanInfo.CreateBetContent uses this to pick the position title that goes before the bet
        /// numbers.
        /// </summary>
        int _LoationIndex;

        Dictionary<GroupExpandBoolType, bool> _O_ExpandBool;

        public int LoationIndex { get => _LoationIndex; set => _LoationIndex = value; }

        BetType _BetContent;
        /// <summary>
        /// 用來記錄實際要下注的號碼
        /// </summary>
        public BetType BetContent { get => _BetContent; set => _BetContent = value; }

        OpenForYouyi.StructY.Struct_PlanGroup _PlanInfo;

        /// <summary>
        /// This property is only a view onto PlanInfo.StopNewCreate. With no PlanInfo it reads
        /// false and a write is dropped.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool StopCreate
        {
            get
            {
                if (this.PlanInfo != null)
                    return this.PlanInfo.StopNewCreate;
                else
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

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<GroupExpandBoolType, bool> O_ExpandBool
        {
            get { return _O_ExpandBool; }
            set { _O_ExpandBool = value; }
        }

        private GroupExpandInfo _O_GroupExpandInfo;
        [System.Xml.Serialization.XmlIgnore]
        public GroupExpandInfo O_GroupExpandInfo
        {
            get { return _O_GroupExpandInfo; }
            set { _O_GroupExpandInfo = value; }
        }

        /// <summary>
        /// 在方案中會再這邊貸入方案設定,
        /// 這樣就可以讓各個子方案,
        /// 有不同的方案下注
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get => _PlanInfo; set => _PlanInfo = value; }

    }
}
