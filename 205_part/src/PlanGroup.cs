/*
 * Holds the saved settings and running state for one betting group of the plan, plus the
 * number-to-positions rules in `LoationInfo`. `PlanInfo.SetConf` copies some of these fields
 * between group instances, matching groups by name. `PlanInfo.CreateBetContent` reads
 * `SelectLocation`, `addNum`, `nPeriod` and `betLocation` to build each bet. `PlanInfo.GetMoney`
 * reads `lastBetContent` and writes `lastBetMoney` between periods.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Collections.Generic;
namespace 位置号码加数字投位置
{

    [System.Serializable]
    public class PlanGroup :IPlanGroup
    {
        public PlanGroup()
        {
           
        }
        /// <summary>
        /// 方案组信息配置
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 当需要继续投注时如果不投注初始值则浪费了次机会..
        /// </summary>
        public bool isStop = true;
        /// <summary>
        /// 上一期盈利或亏损的值
        /// </summary>
        public double lastSum = 0.0;

        /// <summary>
        /// 组序号
        /// </summary>
        public int GroupIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 普通硬投信息
        /// </summary>
        public List<LoationInfo> OpenNumToFindNum
        {
            get;
            set;
        }

        /// <summary>
        /// One-based position in the draw; `CreateBetContent` subtracts 1 before indexing `GameNum`
        /// of the newest history entry, so 1 selects the first position.
        /// </summary>
        public int SelectLocation
        {
            get;
            set;
        }
       
        /// <summary>
        /// Backing field for `lastBetMoney`; `GetMoney` writes the amount it computes here and
        /// returns it unchanged when `WinnNumSum` is 1.
        /// </summary>
        private double lastBetMoneyResult;
        public double lastBetMoney
        {
            get
            {
                return lastBetMoneyResult;
            }
            set
            {
                lastBetMoneyResult = value;
            }
        }
        /// <summary>
        /// When this list is empty, `GetMoney` returns 0 without consulting the money settings.
        /// </summary>
        public List<string> lastBetContent
        {
            get;
            set;
        }
        /// <summary>
        /// `CreateBetContent` writes one bet entry per position in this list, all with the same
        /// target number.
        /// </summary>
        public List<int> betLocation
        {
            get;
            set;
        }
        public Struct_InWinContentCutMode coldHotRank
        {
            get;
            set;
        }
        /// <summary>
        /// 独立投注类
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public AloneBet Alone
        {
            // Not written to XML. `CreateBetContent` creates it the first time it handles this
            // group and keeps it, together with its callbacks, for later periods.
            get;
            set;
        }
        public int chaseNum
        {
            get;
            set;
        }
        public string openDoubleFace
        {
            get;
            set;
        }

        public Struct_InWinContentCutMode betContent
        {
            get;
            set;
        }

        public int statisNum
        {
            get;
            set;
        }

        public int betCount = 1;

        public int openCount
        {
            get;
            set;
        }

        public int statisPeriod
        {
            get;
            set;
        }

        public List<int> lookNum
        {
            get;
            set;
        }

        public List<int> selRank
        {
            get;
            set;
        }

        public string selStyle
        {
            get;
            set;
        }

        public List<string> grLoca
        {
            get;
            set;
        }

        public string judgeStyle
        {
            get;
            set;
        }

        public List<int> selRankOne
        {
            get;
            set;
        }

        public List<int> selRankTwo
        {
            get;
            set;
        }

        public int lookPeriod
        {
            get;
            set;
        }

        public List<int> frontLocation
        {
            get;
            set;
        }

        public List<int> endLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Added to the number drawn at `SelectLocation`; the sum is wrapped into 1 to 10, where a
        /// remainder of 0 becomes 10.
        /// </summary>
        public int addNum
        {
            get;
            set;
        }

        /// <summary>
        /// Number of consecutive bets that reuse one target number before it is recalculated from
        /// the latest draw.
        /// </summary>
        public int nPeriod
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Rule pairing an observed number with the numbers to look for and the positions to bet.
    /// `SetConf` copies these lists into a new list, but the elements stay shared between both
    /// groups.
    /// </summary>
    public class LoationInfo
    {
        public bool OpenState
        {
            get;
            set;
        }
        /// <summary>
        /// 监控到的号码
        /// </summary>
        public int openNum
        {
            get;
            set;
        }
        public List<int> FindNums
        {
            get;
            set;
        }
        public List<int> betLocation
        {
            get;
            set;
        }
    }
}
