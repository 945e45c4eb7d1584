/*
 * Holds one betting group's settings and the running state that PlanInfo.CreateBetContent reads
 * and updates each round. SelectIndex_1 and SelectIndex_2 pick the positions compared between two
 * draws, and BetLocation picks the positions bet on. PlanInfo.SetConf copies PlanInfo and these
 * lists in when a group matches by name. The four XmlIgnore properties carry state from round to
 * round and are kept out of the XML settings.
 */
namespace _225_位置互补比对_Plan
{
    [System.Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {

        #region 私有参数

        private OpenForYouyi.StructY.Struct_PlanGroup planInfo_;

        private System.Collections.Generic.List<int> selectIndex1_;

        private System.Collections.Generic.List<int> selectIndex2_;

        private System.Collections.Generic.List<int> betLocation_;

        /// <summary>
        /// Count of numbers bet in the previous round. It multiplies the next stake, so while it is
        /// 0 the product is 0 and the stake falls to StartMoney.
        /// </summary>
        private int lastBetNum_;

        /// <summary>
        /// Running sum of O_LastBetMarkMoney, added every round. Once it is above 0,
        /// CreateBetContent resets the doubling sequence.
        /// </summary>
        private double markMoney_;

        /// <summary>
        /// Rounds counted since the last reset. Reaching MaxDouble also triggers a reset.
        /// </summary>
        private int hasDouble_;

        /// <summary>
        /// Draw history cached between rounds and passed by ref to the history lookup.
        /// </summary>
        private System.Collections.Generic.List<OpenForYouyi.StructY.Struct_WinningLogInfo> winhistory_;

        #endregion

        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get
            {
                return this.planInfo_;
            }
            set
            {
                this.planInfo_ = value;
            }
        }

        public System.Collections.Generic.List<int> SelectIndex_1
        {
            get
            {
                return this.selectIndex1_;
            }
            set
            {
                this.selectIndex1_ = value;
            }
        }

        public System.Collections.Generic.List<int> SelectIndex_2
        {
            get
            {
                return this.selectIndex2_;
            }
            set
            {
                this.selectIndex2_ = value;
            }
        }

        public System.Collections.Generic.List<int> BetLocation
        {
            get
            {
                return this.betLocation_;
            }
            set
            {
                this.betLocation_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public int LastBetNum
        {
            get
            {
                return this.lastBetNum_;
            }
            set
            {
                this.lastBetNum_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public double MarkMoney
        {
            get
            {
                return this.markMoney_;
            }
            set
            {
                this.markMoney_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public int HasDouble
        {
            get
            {
                return this.hasDouble_;
            }
            set
            {
                this.hasDouble_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public System.Collections.Generic.List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory
        {
            get
            {
                return this.winhistory_;
            }
            set
            {
                this.winhistory_ = value;
            }
        }
    }
}
