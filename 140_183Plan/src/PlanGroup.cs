/*
 * Holds one group's state for this plan: its settings, its money pool, the cut mode that picks how
 * many money units to stake, and the round counters that PlanInfo.CreateBetContent reads and
 * updates. The members marked XmlIgnore are skipped by XML serialization. After a reload they
 * therefore start again from their defaults, and the first betting round rebuilds them.
 */
using System;

namespace _183_冠亚和双多下注_Plan
{
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        private OpenForYouyi.StructY.Struct_PlanGroup planInfo;
        /// <summary>
        /// 方案组信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }

        private double moneyAll;
        public double MoneyAll
        {
            get { return moneyAll; }
            set { moneyAll = value; }
        }
        private OpenForYouyi.StructY.Struct_InWinContentCutMode moneyNumCut;
        public OpenForYouyi.StructY.Struct_InWinContentCutMode MoneyNumCut
        {
            get { return moneyNumCut; }
            set { moneyNumCut = value; }
        }
        private int lastTargetMoneyNum;
        /// <summary>
        /// Unit count used in the last round. A counter-mode round stakes this same count again.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int last_targetMoneyNum
        {
            get { return lastTargetMoneyNum; }
            set { lastTargetMoneyNum = value; }
        }

        private int moneyNumAll;
        public int MoneyNumAll
        {
            get { return moneyNumAll; }
            set { moneyNumAll = value; }
        }
        private int winBetNumUpdate;
        /// <summary>
        /// Counts down the won rounds that may still reuse the last stake.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int WinBetNum_update
        {
            get { return winBetNumUpdate; }
            set { winBetNumUpdate = value; }
        }

        /// <summary>
        /// The -1 value marks it as unset. The first CreateBetContent call for this group copies
        /// MoneyAll into it once.
        /// </summary>
        public double SouMoneyAll = -1;

        /// <summary>
        /// Stays -1 until the first money-mode round, which sets it to MoneyNumAll. After that it
        /// holds the units still left to stake.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int MoneyNumAll_Update = -1;//投新的局数到了 将独立金钱更新
    }
}
