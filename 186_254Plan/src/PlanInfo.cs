/*
 * Defines a betting plan that supports only PK10. It saves its settings with GetConf and loads
 * them back through SetConf. GetBetData hands the work to a lazily created Template_GroupAlone,
 * which calls back into CreateBetContent for each group. For each group, CreateBetContent
 * refreshes that group's draw history and drops waiting bets that have just won. It then queues
 * each triple {1,4,7}, {2,5,8} or {3,6,9} whose numbers were all absent at the group's selected
 * positions, and emits bet strings for every waiting entry. PlanGroup keeps both the saved
 * settings and the runtime state (history and waiting bets) that CreateBetContent reads and
 * rewrites each round.
 */
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _254_分组号码遗漏_Plan
{
    /// <summary>
    /// 方案信息
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds only the most recently built control, because the getter below overwrites it on
        /// every read.
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案的控制界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf, so two reads return two
                // different controls.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
  
        /// <summary>
        /// 方案支持的游戏
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // A new single-item list is built on every call, so changing it has no effect on the
            // plan.
            get { return new List<GameType> { GameType.PK10 }; }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        private GameType S_GameType_;
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }


        /// <summary>
        /// 方案ID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            // A fixed identifier. XmlIgnore keeps it out of the saved XML, so it always comes from
            // code.
            get { return "{7AA3ACE1-8ECC-45BB-A5D5-F415811AF753}"; }
        }
        /// <summary>
        /// 方案名
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "分组号码遗漏"; }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.限价; }
        }
        /// <summary>
        /// 方案说明
        /// </summary>
        public string S_Index
        {
            get
            {
                return S_Index_;
            }

            set
            {
                S_Index_ = value;
            }
        }
        private string S_Index_ = "方案254";
        /// <summary>
        /// 方案版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// 设置监视的游戏及期数
        /// </summary>
        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        /// <summary>
        /// 方案执行时的参数
        /// </summary>
        private PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        /// <summary>
        /// Serializes the whole object. The XmlIgnore attributes mark the public properties that
        /// XmlSerializer leaves out, such as the runtime WinningStop flag and the read-only
        /// identity values. This string is what SetConf(string, bool) reads back.
        /// </summary>
        public string GetConf()
        {
          string xml=  Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        public BetPlanMode S_PlanMode
        {
            get
            {
                return S_PlanMode_;
            }

            set
            {
                S_PlanMode_ = value;
            }
        }

        private BetPlanMode S_PlanMode_;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return S_QQGconf_;
            }

            set
            {
                S_QQGconf_ = value;
            }
        }
        private QiQiGunConf S_QQGconf_;
        public double S_GetMoneyEnd
        {
            get
            {
                return S_GetMoneyEnd_;
            }

            set
            {
                S_GetMoneyEnd_ = value;
            }
        }

        private double S_GetMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get
            {
                return S_LostMoneyEnd_;
            }

            set
            {
                S_LostMoneyEnd_ = value;
            }
        }
        private double S_LostMoneyEnd_;

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null group list gives an empty list. ToList returns a new list, so adding to
                // the result does not change ListGroup.
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState
        {
            get
            {
                return S_OpenState_;
            }

            set
            {
                S_OpenState_ = value;
            }
        }
        private bool S_OpenState_;
        /// <summary>
        /// 是否中奖停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return WinningStop_;
            }

            set
            {
                WinningStop_ = value;
            }
        }
        private bool WinningStop_;

        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return S_lastBetDataResult_;
            }

            set
            {
                S_lastBetDataResult_ = value;
            }
        }
        private Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult_;

        /// <summary>
        /// 分组
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get
            {
                return ListGroup_;
            }

            set
            {
                ListGroup_ = value;
            }
        }
        private List<PlanGroup> ListGroup_;

        /// <summary>
        /// Backing field that the Tools getter creates on first use.
        /// </summary>
        private GameTools gameTools;
        private GameTools Tools_
        {
            get
            {
                return gameTools;
            }

            set
            {
                gameTools = value;
            }
        }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created once on first access and reused after that, including by
                // CreateBetContent.
                if (Tools_ == null) { Tools_ = new GameTools(); }
                return Tools_;
            }
        }


        /// <summary>
        /// Copied by SetConf and passed to GetInGameIndexLastWinnLog when CreateBetContent loads
        /// each group's history.
        /// </summary>
        public int StatisticsNum
        {
            get
            {
                return StatisticsNum_;
            }

            set
            {
                StatisticsNum_ = value;
            }
        }
        private int StatisticsNum_;

        private Template_GroupAlone TemplatePlan
        {
            get
            {
                return TemplatePlan_;
            }

            set
            {
                TemplatePlan_ = value;
            }
        }
        private Template_GroupAlone TemplatePlan_;

        /// <summary>
        /// Builds the template on the first call and sets OnCreateBetContent before first use, so
        /// the template can ask this plan for each group's bet strings.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Called once per group per draw. It returns null when the history lookup fails, which
        /// means no content for that group this time. Otherwise it returns a list that may be
        /// empty.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            //获取分组信息
            PlanGroup itemGroup = (PlanGroup)group;
            //获取历史开号记录
            List<Struct_WinningLogInfo> logList = itemGroup.Winhistory;
            // The group's current history is passed by ref and read back in descending order. The
            // group's Winhistory is only replaced after the lookup succeeds.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref logList, StatisticsNum, true, System.Windows.Forms.SortOrder.Descending))
            {
                return null;
            }
            itemGroup.Winhistory = logList;

            List<string> betList = new List<string>();//此次方案的投注内容


            #region 判断等待投注分组中是否有中奖的 （等待投注组：曾经投注后没中奖的组）

            // Each waiting entry is checked against this draw's WinningNums using the content it
            // last bet. The amount of 10 is used only to build structures for the win check.
            if (itemGroup.WaitBetList != null && itemGroup.WaitBetList.Count > 0)
            {
                List<WaitBet> listTem = new List<WaitBet>();
                foreach (var item in itemGroup.WaitBetList)
                {
                    List<Struct_UserBet> listBet = Tools.CreateUserBetStruct(S_GameType, planItem, itemGroup.PlanInfo, 10d, item.LastBetContent);

                    bool isWin = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem
                    {
                        betContent = listBet,
                        gameType = S_GameType,
                        LostWinningNums = planItem.WinningNums,
                        oddsValue = -1,
                        trySyncOrdds = false
                    }).WinnResult;
                                       
                    // Entries whose money mode has not reached its cut end stay only if they lost.
                    // Entries past their cut end are always dropped. If such an entry lost, its
                    // CutStartGameIndex is mapped to the current GameIndex in MoneyCutEndList,
                    // once per key.
                    if (item.BetMoney.IsCutEnd == false)
                    {
                        if (!isWin)
                        {
                            listTem.Add(item);
                        }
                    }
                    else
                    {
                        if (!isWin)
                        {
                            if (!itemGroup.PlanInfo.MoneyCutEndList.ContainsKey(item.BetMoney.CutStartGameIndex))
                            {
                                //加入已处理赢了还追完的期数
                                itemGroup.PlanInfo.MoneyCutEndList.Add(item.BetMoney.CutStartGameIndex, planItem.GameIndex);
                            }
                        }
                    }

                }
                // Replaces the list with the survivors, so entries that won or were finished
                // disappear before new triples are considered.
                itemGroup.WaitBetList = listTem;
            }
            #endregion

            // Makes sure the list exists for the Find and Add calls below, and for the output
            // step, even when WinningStop skips creating new entries.
            if (itemGroup.WaitBetList == null) { itemGroup.WaitBetList = new List<WaitBet>(); }

            #region 如果组合中的号码均未开出 组成新的号码组待投注
            // When WinningStop is set, no new triples are queued, but existing waiting entries are
            // still bet below.
            if (!WinningStop)
            {
                List<int> targetNums = new List<int>();
                // Collects every number drawn at the SelectIndex positions across the whole
                // history. Duplicates do no harm because the list is only searched with Contains.
                itemGroup.Winhistory.ForEach(a =>
                {
                    targetNums.AddRange(Tools.GetLocationWinningNums(a.GameNum, itemGroup.SelectIndex));
                }); //获取选择器内所有开出的号码
                List<List<int>> combList = new List<List<int>> 
                { new List<int>(){1,4,7},
                  new List<int>(){2,5,8}, 
                 new List<int>(){3,6,9} };
                foreach (var item in combList)
                {
                    // A triple qualifies only if none of its numbers was drawn. Example: if the
                    // drawn numbers are {2,3,5,10}, then {1,4,7} qualifies, while {2,5,8} and
                    // {3,6,9} do not.
                    if (item.All<int>(a => !targetNums.Contains(a)))//如果选号中的组合号码均没有开出来，则产生一个新的待投注分组
                    {
                        // Entries are compared by their comma-joined numbers, so a triple that is
                        // already waiting is not added a second time.
                        if (itemGroup.WaitBetList.Find(a => Class_tools.Tu_string.JoinList(a.BetNum, ",") == Class_tools.Tu_string.JoinList(item, ",")) == null)
                        {
                            //创建一个中奖还原投注金额
                            Struct_InWinContentCutMode info = new Struct_InWinContentCutMode();
                            // SetConf runs before ResetContent, so the new entry is configured
                            // from the group's BetMoney as it stood before the reset. Each waiting
                            // triple then carries its own money state.
                            info.SetConf(itemGroup.PlanInfo.BetMoney, false);
                            itemGroup.PlanInfo.BetMoney.ResetContent();
                            // Stores a copy of the triple instead of the list from combList.
                            itemGroup.WaitBetList.Add(new WaitBet { BetMoney = info, BetNum = new List<int>(item) });
                        }

                    }
                }

            }
            #endregion

            #region 从等待投注区取出投注号码

            if (itemGroup.WaitBetList != null)
            {
                // The counter starts at 1 and goes up once per waiting entry. Every string from
                // one entry carries the same {index} tag.
                int index = 1;

                foreach (var item in itemGroup.WaitBetList)
                {
                    //更改投注内容输出值
                    item.LastBetContent = new List<string>();

                    // The amount and cut index come from this entry's own money state for the
                    // current game index, not from the group's BetMoney.
                    string betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    int indexCut = item.BetMoney.GetCutIndex;

                    itemGroup.BetLocation.ForEach(a =>
                  {
                      //组成投注字符串
                      string loaStr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, a);
                      //投注号码内容,通过记录投注内容，保证中奖还原的投注内容，与上次中奖的一样
                      item.BetNum.ForEach(n =>
                   {
                       // One string per bet location and number, shaped as "location
                       // number$money{index}[cut]". Example: two locations and {1,4,7} give six
                       // strings that share one money value and one index. LastBetContent keeps
                       // the same text without the money and tags.
                       betList.Add(loaStr + " " + n + "$" + betMoney + "{" + index + "}" + "[" + indexCut + "]");
                       item.LastBetContent.Add(loaStr + " " + n);
                   });
                  });
                    index += 1;
                }
            }

            #endregion


            return betList;
        }
        /// <summary>
        /// Resets every group's BetMoney and always returns 0. The money state held by each WaitBet
        /// is not touched.
        /// </summary>
        public double ResetBetMoney()
        {
            double money = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();

            }
            return money; ;
        }

        /// <summary>
        /// Returns null if deserialization fails. When Initialize is true, it returns the parsed
        /// plan without changing this instance. Otherwise it shows a message if the plan names
        /// differ, or merges the parsed settings into this plan.
        /// </summary>
        public IPlanBet SetConf(string confXml,bool Initialize)
        {
            PlanInfo data = new PlanInfo();
            data = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, data);
            if (data == null) { return data; }

            if (Initialize == true) { return data; }

            if (data.R_PlanName != this.R_PlanName) { MessageBox.Show("不可以在不同方案之间保存!"); return data; }

            SetConf(data);
            return data;
        }

        /// <summary>
        /// Copies scalar settings across and merges ExpandInfo through SetInfo instead of replacing
        /// it. WinningStop is not copied. Groups are matched by S_GroupName: a match gets its
        /// settings and fresh copies of SelectIndex and BetLocation while keeping its runtime
        /// history and waiting bets. A group with no match is added as the same instance. Groups
        /// found only in this plan are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {

                if (this.ExpandInfo == null) { this.ExpandInfo = new PlanExpandInfo(); }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.StatisticsNum = info.StatisticsNum;
            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }

            foreach (var item in info.ListGroup)
            {

                var data = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (data != null)
                {
                    data.PlanInfo.SetConf(item.PlanInfo);
                    data.SelectIndex = new List<int>(item.SelectIndex);
                    data.BetLocation = new List<int>(item.BetLocation);

                    continue;
                }
                this.ListGroup.Add(item);

            }
        }


        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

    }

    /// <summary>
    /// One betting group. PlanInfo, SelectIndex and BetLocation are saved settings. Winhistory and
    /// WaitBetList are runtime state that CreateBetContent rebuilds each draw, and XmlIgnore keeps
    /// them out of the saved XML.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 分组基本信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return PlanInfo_;
            }

            set
            {
                PlanInfo_ = value;
            }
        }
        private Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 统计开出号码的选择器位置
        /// </summary>
        public List<int> SelectIndex
        {
            get
            {
                return SelectIndex_;
            }

            set
            {
                SelectIndex_ = value;
            }
        }
        private List<int> SelectIndex_;
        /// <summary>
        /// 投注位置
        /// </summary>
        public List<int> BetLocation
        {
            get
            {
                return BetLocation_;
            }

            set
            {
                BetLocation_ = value;
            }
        }
        private List<int> BetLocation_;

        /// <summary>
        /// 查询历史记录
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get
            {
                return Winhistory_;
            }

            set
            {
                Winhistory_ = value;
            }
        }
        private List<Struct_WinningLogInfo> Winhistory_;

        /// <summary>
        /// 等待投注的号码组
        /// </summary>
        [XmlIgnore]
        public List<WaitBet> WaitBetList
        {
            get
            {
                return WaitBetList_;
            }

            set
            {
                WaitBetList_ = value;
            }
        }
        private List<WaitBet> WaitBetList_;


    }

    /// <summary>
    /// One queued triple with its own money state. It lives in PlanGroup.WaitBetList until it wins
    /// or its money mode reaches its cut end.
    /// </summary>
    public class WaitBet
    {
        public Struct_InWinContentCutMode BetMoney
        {
            get
            {
                return BetMoney_;
            }

            set
            {
                BetMoney_ = value;
            }
        }
        private Struct_InWinContentCutMode BetMoney_;

        /// <summary>
        /// 每组投注后保存的投注内容
        /// </summary>
        public List<string> LastBetContent
        {
            get
            {
                return LastBetContent_;
            }

            set
            {
                LastBetContent_ = value;
            }
        }
        private List<string> LastBetContent_;
        /// <summary>
        /// The three numbers bet at every location of the group. It is copied from a triple when
        /// the entry is created.
        /// </summary>
        public List<int> BetNum
        {
            get
            {
                return BetNum_;
            }

            set
            {
                BetNum_ = value;
            }
        }
        private List<int> BetNum_;



    }
}
