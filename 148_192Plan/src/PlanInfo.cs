/*
 * Defines a PK10 bet plan whose settings round-trip through XML and whose bets are built by a
 * template that calls back into CreateBetContent. Each CreateBetContent call first judges the
 * previous bets against planItem.WinningNums, then runs a countdown of CheckNum draws per group.
 * When the countdown runs out without a win, the group's money progression moves into a chase
 * entry that follows the last-drawn number to wherever it lands. That runtime state lives in
 * XML-ignored PlanGroup members, so it survives SetConf merges but is not serialized.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;
namespace _192_跟上期双面不中追踪_Plan
{
    using Class_tools;
    using System.Windows.Forms;
    public class PlanInfo : IPlanBet
    {
        string S_Index_ = "方案192";
        I_UC_control UC_Control_;
        /// <summary>
        /// Every access builds a new UC_PlanConf, initializes it for PK10 and overwrites
        /// UC_Control_, so each caller gets a fresh control.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        [XmlIgnoreAttribute]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.PK10 };
            }
        }
        public GameType S_GameType { get; set; }
        [XmlIgnoreAttribute]
        public string R_PlanGUID { get { return "{E1ACCBD4-BA30-496E-8949-C101273FB708}"; } }
        [XmlIgnoreAttribute]
        public string R_PlanName { get { return "跟上期双面不中追踪"; } }
        [XmlIgnoreAttribute]
        public BetPlanType R_PlanType { get { return BetPlanType.Struct3; } }
        public string S_Index{ get { return S_Index_; } set { S_Index_ = value;} } 
        [XmlIgnoreAttribute]
        public string R_Versions { get { return "1.0"; } }
        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 获取方案数据
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // XmlIgnore members, including the runtime chase state of each PlanGroup, are left out
            // of the XML.
            string str = Class_Serialize.XmlSerializeObject(this);
            return str;
        }
        /// <summary>
        /// 方案投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 期期狠配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }

        [XmlIgnoreAttribute]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A new list is returned on each access, so adding to it does not change
                // ListGroup; a null ListGroup gives an empty list.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }
        /// <summary>
        /// 计划方案达到完成值 停止
        /// </summary>
        [XmlIgnoreAttribute]
        public bool WinningStop { get; set; }

        [XmlIgnoreAttribute]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 方案自己所需要的成员写在下面
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        #region
        GameTools Tools_;
        [XmlIgnoreAttribute]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        Template.Template_GroupAlone TemplatePlan;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and then reused; its OnCreateBetContent hook points at
            // CreateBetContent.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 方案的核心计算用这个函数
        /// </summary>
        /// <returns>返回结果用来投注</returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The group must be a PlanGroup, otherwise the cast throws.
            PlanGroup itemGroup = ((PlanGroup)group);
            ///添加追加序列
            if (itemGroup.ChagenLoaList == null)
            {
                itemGroup.ChagenLoaList = new List<ChageLoaBet>();
            }
            // Keeps only the chase entries whose money sequence has not ended and whose previous
            // bet lost on this draw; a win or an ended sequence drops the entry.
            if (itemGroup.ChagenLoaList.Count > 0)
            {
                List<ChageLoaBet> list = new List<ChageLoaBet>();
                foreach (var item in itemGroup.ChagenLoaList)
                {
                    if (!item.BetMoney.IsCutEnd)
                    {
                        List<Struct_UserBet> betContentList = Tools.CreateUserBetStruct(S_GameType, planItem, itemGroup.PlanInfo,10, item.LastBetContent);
                        if (!Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                        {
                            betContent = betContentList,
                            gameType = S_GameType,
                            LostWinningNums = planItem.WinningNums,
                            oddsValue = -1,
                            trySyncOrdds = false
                        }).WinnResult)
                        {
                            list.Add(item);
                        }
                    }
                }
                itemGroup.ChagenLoaList = list;
            }

            // On the first call there is no previous bet, so is_lastwin stays false.
            bool is_lastwin = false;
            if (itemGroup.lastBetContent != null)
            {
                List<Struct_UserBet> betContentList = Tools.CreateUserBetStruct(S_GameType, planItem, itemGroup.PlanInfo, 10, itemGroup.lastBetContent);
                is_lastwin = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                {
                    betContent = betContentList,
                    gameType = S_GameType,
                    LostWinningNums = planItem.WinningNums,
                    oddsValue = -1,
                    trySyncOrdds = false
                }).WinnResult;
            }
            // A win restarts both the countdown and the money progression.
            if (is_lastwin)
            {
                itemGroup.CheckNum_ = itemGroup.CheckNum;
                itemGroup.PlanInfo.BetMoney.ResetContent();
            }
            // Trace with CheckNum = 3 and no wins: call 1 loads -1 to 3 and decrements it to 2.
            // Calls 2 and 3 leave 1 and 0. Call 4 creates a chase entry and ends at -1. Call 5
            // reloads the countdown and ends at 2 again.
            if (itemGroup.CheckNum_ == -1)
            {
                itemGroup.CheckNum_ = itemGroup.CheckNum;
            }
            else if (itemGroup.CheckNum_ == 0)
            {
                // The current money progression is copied into the new chase entry through
                // SetConf, and the group itself restarts from the first stake.
                Struct_InWinContentCutMode cutMode = new Struct_InWinContentCutMode();
                cutMode.SetConf(itemGroup.PlanInfo.BetMoney, true);
                itemGroup.PlanInfo.BetMoney.ResetContent();
                // loat is the 1-based location where last draw's number at SelectIndex appears in
                // this draw. For example, LastCheckNum 7 appearing third in WinningNums gives loat
                // 3 and LastChekNum 7.
                int loat = planItem.WinningNums.FindIndex((a) => a == itemGroup.LastCheckNum) + 1;
                itemGroup.ChagenLoaList.Add(new ChageLoaBet()
                {
                    BetMoney = cutMode,
                    CheckNum_ = itemGroup.CheckNum,
                    SelectLoation = loat,
                    LastChekNum = planItem.WinningNums[loat - 1]
                });
            }
            itemGroup.CheckNum_--;

            // moneyIndex tags each bet line with its money source: 1 for the group's own bet, then
            // 2, 3 and so on for the chase entries in list order.
            int moneyIndex = 1;
            List<string> betList = new List<string>();
            itemGroup.lastBetContent = new List<string>();
            // The group's own stake depends on is_lastwin, while the chase entries below always
            // pass false.
            string thisMoney = itemGroup.PlanInfo.BetMoney.GetDisposeLoation(is_lastwin, planItem.GameIndex);
            string loaStr = GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex);
            // Each bet line is the location, a space, the formatted content, then "$" with the
            // stake and "{moneyIndex}". lastBetContent keeps the same text without the stake so
            // the next call can judge it.
            itemGroup.BetContent.ForEach((a) =>
            {
                string str1 = GameTools.FormatBallNum_ShuangMian(planItem, itemGroup.SelectIndex, a);
                betList.Add(loaStr + " " + str1 + "$" + thisMoney+"{"+moneyIndex+"}");
                itemGroup.lastBetContent.Add(loaStr + " " + str1);
            });
            // Records the number now at SelectIndex (1-based, hence the -1) so that a later
            // expired countdown can find where that number moves.
            itemGroup.LastCheckNum = planItem.WinningNums[itemGroup.SelectIndex - 1];
            if (itemGroup.ChagenLoaList != null && itemGroup.ChagenLoaList.Count > 0)
            {
                foreach (var item in itemGroup.ChagenLoaList)
                {
                    // A chase entry whose own countdown has run out jumps to the location where
                    // its tracked number appears in this draw, and restarts its countdown from the
                    // group's CheckNum.
                    if (item.CheckNum_ == 0)
                    {
                        int loat = planItem.WinningNums.FindIndex((a) => a == item.LastChekNum) + 1;
                        item.SelectLoation = loat;
                        item.CheckNum_ = itemGroup.CheckNum;
                    }
                    moneyIndex++;
                    item.LastBetContent = new List<string>();
                    // Chase stakes always advance with false, because entries whose bet won were
                    // already removed at the top.
                    string betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    string str1 = GameTools.GetLocationChinese(S_GameType, item.SelectLoation);
                    itemGroup.BetContent.ForEach((a) =>
                    {
                        string str2 = GameTools.FormatBallNum_ShuangMian(planItem, item.SelectLoation, a);
                        betList.Add(str1 + " " + str2 + "$" + betMoney + "{" + moneyIndex + "}");
                        item.LastBetContent.Add(str1 + " " + str2);
                    });
                    // Tracks the number now at this entry's location for its next relocation, then
                    // counts the entry's own countdown down.
                    item.LastChekNum = planItem.WinningNums[item.SelectLoation - 1];
                    item.CheckNum_--;
                }
            }
            return betList;
        }
        #endregion

        /// <summary>
        /// Resets every group's money progression; the returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double money = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }

        /// <summary>
        /// Returns the deserialized PlanInfo, not this instance. The result is null when
        /// deserialization fails. It is returned unmerged when Initialize is true, or when the plan
        /// name differs (after a message box). Otherwise its settings are merged into this instance
        /// first.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            if (Initialize)
            {
                return info;
            }

            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            SetConf(info);
            return info;
        }
        /// <summary>
        /// Copies the plan-level settings and merges ExpandInfo through SetInfo, creating it first
        /// if this instance has none.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;


            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A matched group gets its saved settings copied
            // (BetContent into a new list) while its XML-ignored runtime state stays. An unmatched
            // group is added as the same object, and live groups missing from info are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup group = this.ListGroup.Find((a) => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.SelectIndex = item.SelectIndex;
                    group.BetContent = new List<string>(item.BetContent);
                    group.CheckNum = item.CheckNum;
                    continue;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }

}
