/*
 * Holds one group's settings and its running state between draws. PlanInfo reads SelectIndex to
 * count numbers from past draws and BetLocation to decide where to bet and which tracked numbers
 * were hit. SameNumList keeps each tracked number with its miss count and current stake.
 * lastMoneySum carries the stakes of abandoned numbers into the next stake calculation. Winhistory
 * and SameNumList are marked XmlIgnore, so saved configurations keep only the settings and
 * lastMoneySum.
 */
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OpenForYouyi.StructY;

namespace _052_位置相同号码统计
{
    /// <summary>
    /// 方案组配置。
    /// 说明：组之间是并列关系。之间没有任何关系。
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup _planInfo;
        public Struct_PlanGroup PlanInfo { get => _planInfo; set => _planInfo = value; }
        List<int> _selectIndex;
        /// <summary>
        /// 号码索引：格式：1、2、5、10、7 。
        /// </summary>
        public List<int> SelectIndex { get => _selectIndex; set => _selectIndex = value; }
        List<int> _betLocation;
        /// <summary>
        /// 投注位置
        /// </summary>
        public List<int> BetLocation { get => _betLocation; set => _betLocation = value; }

        /// <summary>
        /// 内部参数。
        /// </summary>

        List<Struct_WinningLogInfo> _winhistory;
        /// <summary>
        /// Excluded from the XML; PlanInfo.CreateBetContent refills it from the history query on
        /// each call.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => _winhistory; set => _winhistory = value; }

        List<SameNumInfo> _sameNumList;
        /// <summary>
        /// 镜花数。
        /// </summary>
        [XmlIgnore]
        public List<SameNumInfo> SameNumList { get => _sameNumList; set => _sameNumList = value; }
        /// <summary>
        /// PlanInfo adds the stake of each number abandoned after too many misses; GetMoney adds
        /// double this sum into the next average and then sets it back to 0.
        /// </summary>
        double _lastMoneySum;
        /// <summary>
        /// 上次不中总奖金。
        /// </summary>
        public double lastMoneySum { get => _lastMoneySum; set => _lastMoneySum = value; }
    }

    /// <summary>
    /// 要统计的数据。
    /// </summary>
    public class SameNumInfo
    {
        /// <summary>
        /// A new entry starts with NoWin 1 and BetMoney StartMoney/2; GetMoney later overwrites
        /// BetMoney with the shared stake.
        /// </summary>
        private int _num;
        public int Num { get => _num; set => _num = value; }
        private int _noWin;
        public int NoWin { get => _noWin; set => _noWin = value; }
        private double _betMoney;
        public double BetMoney { get => _betMoney; set => _betMoney = value; }
    }
}
