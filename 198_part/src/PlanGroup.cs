/*
 * Holds the per-group state of a betting plan: the settings kept in the XML configuration (the
 * repeated number to watch, the numbers to bet, and the position rules in opNumBetNum) plus the
 * runtime counters and last bet content used to size stakes. NumInfo ties an open position to the
 * positions to bet on when its openState is true, and LoationInfo is a plain record of location
 * data. Properties marked XmlIgnore exist only at run time and are left out when the configuration
 * is serialized.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
namespace 重复号码开某投某
{
    /// <summary>
    /// 当前方案下的组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组的相关信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 获取或设置投注坐标的文本
        /// </summary>
        public string BetLoation { get; set; }
        /// <summary>
        /// 保存投注坐标
        /// </summary>
        public List<Int32> arr_loa { get; set; }
        /// <summary>
        /// 投注器使用的变量
        /// </summary>
        public Int32 num_loa { get; set; }
        /// <summary>
        /// 获取或设置投注数据的文本
        /// </summary>
        public string BetContent { get; set; }
        /// <summary>
        /// 保存投注数据
        /// </summary>
        public List<string> arr_content { get; set; }
        /// <summary>
        /// 投注器使用的变量
        /// </summary>
        public Int32 num_content { get; set; }

        /// <summary>
        /// 最后一注投注记录
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> LastBetContent { get; set; }

        /// <summary>
        /// 约投预测坐标和相应开奖号码
        /// </summary>
        public List<LoationInfo> OpenNumToFindNum { get; set; }

        /// <summary>
        /// Running stake total carried from bet to bet: getMoney resets it to startMoney on the
        /// first bet or when the carried total would not be positive, and otherwise adds the
        /// report's MarkMoneySum to it.
        /// </summary>
        public double lastMoney { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public AloneBet Alone { get; set; }

        public List<int> groupGetNum { get; set; }

        public int count = 1;

        /// <summary>
        /// Starts at 1 so the group's first getMoney call with content takes the startMoney branch;
        /// each such call then increments it.
        /// </summary>
        public int betCount = 1;

        public List<NumInfo> opNumBetNum { get; set; }

        public int repeatNum { get; set; }

        public List<int> betNum { get; set; }

        public bool noAdd { get; set; }


    }

    /// <summary>
    /// 坐标相关信息
    /// </summary>
    public class LoationInfo
    {
        public String BetContent { get; set; }
        public List<int> BetLoation { get; set; }
        public List<int> betNum { get; set; }
        public int groupNum { get; set; }
        public bool openState { get; set; }
        public int selLocation { get; set; }
    }

    public class NumInfo
    {
        public bool openState { get; set; }
        public int openLocation { get; set; }

        public List<int> betLocation { get; set; }
    }
}
