/*
 * Holds the persisted settings of one betting group: its plan info, the position to watch and the
 * distinct-number count that triggers a bet. PlanInfo matches groups by plan-info group name when
 * merging settings, and refreshes the winning history on each bet pass.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace _161_位置号码不重复下注
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup S_PlanInfo_;
        /// <summary>
        /// 默认的方案信息设置
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return S_PlanInfo_; }
            set { S_PlanInfo_ = value; }
        }

        /// <summary>
        /// 选择序号
        /// </summary>
        private int O_SelectIndex_;

        /// <summary>
        /// 选择序号
        /// </summary>
        public int SelectIndex
        {
            // Read as a 1-based position: PlanInfo indexes each draw's numbers with SelectIndex -
            // 1, so it must be at least 1.
            get { return O_SelectIndex_; }
            set { O_SelectIndex_ = value; }
        }

        /// <summary>
        /// 出现几个号码停止该投注
        /// </summary>
        private int S_LoationNum_;

        /// <summary>
        /// 出现几个号码停止该投注
        /// </summary>
        public int LoationNum
        {
            get { return S_LoationNum_; }
            set { S_LoationNum_ = value; }
        }


        /// <summary>
        /// Excluded from XML, so it is rebuilt from winning logs at run time rather than saved.
        /// </summary>
        List<Struct_WinningLogInfo> S_Winhistory_;

        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get { return S_Winhistory_; } set { S_Winhistory_ = value; } }

    }
}
