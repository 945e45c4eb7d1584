/*
 * Holds the per-group state for one betting plan. PlanInfo carries the group's name, bet-money
 * table and draw history, and the other members hold selection settings and counters kept between
 * draws. PlanInfo's CreateBetContent reads selStyle and back to pick labels, and its GetMoney
 * reads and updates betCount and lastMoney. Groups are saved with the plan's XML, except Alone.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 双面规则前五条件投注
{
    /// <summary>
    /// 方案组对象
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组的序号
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 组的基础信息(和参数)
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get;
            set;
        }
        public List<int> selLocation { get; set; }
         /// <summary>
         /// Marked XmlIgnore, so it is not written with the configuration and XML deserialization
         /// leaves it unset.
         /// </summary>
         [XmlIgnore]
        public AloneBet Alone { get; set; }
         public int BetLocation { get; set; }
         public List<int> BetLocationTwo { get; set; }
         public int lastLoca { get; set; }
         public int lastLocation { get; set; }
         public int lost { get; set; }
         public List<int> betNum { get; set; } 
         /// <summary>
         /// Stake of the previous bet. GetMoney multiplies it by the matched CutContent factor and
         /// then overwrites it with the new stake.
         /// </summary>
         public double lastMoney { get; set; }
         public bool right { get; set; }
         public Struct_InWinContentCutMode nowCon { get; set; } 
         public int state { get; set; }
         public int lastNum { get; set; }
         /// <summary>
         /// Compared with 单龙 and 双虎 when bets are built, and any other value produces no bets.
         /// PlanInfo.SetConf copies it onto matching groups.
         /// </summary>
         public string selStyle { get; set; }
         /// <summary>
         /// Starts at 1, so the first GetMoney call stakes startMoney. Each GetMoney call adds 1,
         /// and PlanInfo.SetConf does not reset it on existing groups.
         /// </summary>
         public int betCount = 1;
         public int haveCount = 0;
         public int Nperiod { get; set; }
         public int chaseNum { get; set; }
         public List<int> lookNum { get; set; }
         public int selRank { get; set; }
         public bool noGuan { get; set; }
         public bool noAdd { get; set; }
         public int startLoca { get; set; }
         public Boolean isOk = false;
         public Struct_InWinContentCutMode sel { get; set; }
         public List<int> deLoca { get; set; }
         /// <summary>
         /// When true, each position gets the opposite pair to the draw majority instead of the
         /// matching one.
         /// </summary>
         public bool back { get; set; }
         public int NNum { get; set; }
         public List<int> openCount { get; set; }
         public List<string> lookCon { get; set; }
         public List<Content> openCon { get; set; }
         public List<int> betLoca { get; set; }
         public List<string> lastBet { get; set; }
         public List<string> betCon { get; set; }
         public List<string> bigCon { get; set; }
         public List<string> smaCon { get; set; }
         public int lostCount = 0;
         public bool isAdd { get; set; }
         public int lookperiod { get; set; }
         public int selLoca { get; set; }
         public Struct_InWinContentCutMode selCon { get; set; }
       
    }
    public class Content
    {
        public bool openState { get; set; }
        public int sel { get; set; }
        public List<int> selRank { get; set; }
        public int endPeriod { get; set; }
        public List<int> betloca { get; set; }
        public List<string> betCon { get; set; }
        public string selStyle { get; set; }

    }
}
