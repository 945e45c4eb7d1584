/*
 * Holds one group's saved settings for the pair-follow plan: its group config, which draw digit it
 * watches and which positions it bets. PlanInfo reads these when it builds bet text, and merges
 * them by group name when it restores a configuration.
 */
using OpenForYouyi;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using static OpenForYouyi.BetPlanShare;
using OpenForYouyi.StructY;

namespace _148_对子后两期加减 {
    [Serializable]
    public class PlanGroup : IPlanGroup {
        private Struct_PlanGroup PlanInfo_;

        /// <summary>
        /// 计划信息
        /// </summary>
        public Struct_PlanGroup PlanInfo {
            get {
                return PlanInfo_;
            }

            set {
                PlanInfo_ = value;
            }
        }

        /// <summary>
        /// One-based: PlanInfo indexes each draw's GameNum with SelectIndex - 1, so 1 means the
        /// first digit.
        /// </summary>
        private int SelectIndex_;
        /// <summary>
        /// 选择对子位置下标
        /// </summary>
        public int SelectIndex {
            get {
                return SelectIndex_;
            }

            set {
                SelectIndex_ = value;
            }
        }

        private List<int> BetLoation_;
        /// <summary>
        /// 投注的位置
        /// </summary>
        public List<int> BetLoation {
            get {
                return BetLoation_;
            }

            set {
                BetLoation_ = value;
            }
        }

        /// <summary>
        /// Draw history cache that PlanInfo.CreateBetContent refills. XmlIgnore keeps it out of the
        /// saved XML.
        /// </summary>
        private List<Struct_WinningLogInfo> Winhistory_ = null;
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory {
            get {
                return Winhistory_;
            }

            set {
                Winhistory_ = value;
            }
        }
    } //PlanGroup类定义结束
}
