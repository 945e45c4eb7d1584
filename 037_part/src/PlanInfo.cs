/*
 * Defines a betting plan for the PK10 game and its per-group settings. PlanInfo saves its own
 * settings as XML, loads them back, and merges a loaded copy into the live instance, matching
 * groups by their group name. When bets are requested, a lazily created Template_GroupAlone drives
 * the work and calls back into CreateBetContent for each group. That callback pairs the group's
 * bet positions with numbers read from the last draw at the group's selected positions. PlanGroup
 * holds one group's position rules and stake settings, plus the running stake state that
 * EnsureBetMoney reads and updates between rounds.
 */
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;

namespace 高级号码切换投注
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using Class_tools;
    using OpenForYouyi.Template;
    using System.Xml.Serialization;

    public class PlanInfo : IPlanBet
    {

        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new control for PK10 and overwrites the
                // stored field, so callers never get back an earlier instance.
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.PK10);
                return this.UC_Control_;
            }
        }

        public string R_PlanGUID
        {
            get { return "{A0BA91rE5-B0E6-4B01-88BF-9C429C412AD0}"; }
        }
        public string R_PlanName
        {
            get { return "高级位置投注"; }
        }
        public string R_Versions
        {
            get { return "1.2"; }
        }
        private string S_Index_;
        /// <summary>
        /// 替换编号 不为空的时候执行
        /// </summary>
        public string S_Index
        {
            get
            {
                // Null, empty and whitespace values all read back as the default plan code; the
                // setter still stores the raw value.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案004";
                }
                else
                    return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        private GameTools Tools_;

        /// <summary>
        /// 方案监控的哪个游戏的奖号,从同一个游戏的其他玩法的奖号
        /// </summary>
        private int Index__;
        /// <summary>
        /// 监控哪个游戏编号的
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return this.Index__; }
            set { this.Index__ = value; }
        }

        private PlanExpandInfo ExpandInfo_;
        /// <summary>
        /// 扩展任务管理
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return this.ExpandInfo_; }
            set { this.ExpandInfo_ = value; }
        }

        public string GetConf()
        {
            string betXml;

            // Serializes the whole instance. Members marked [XmlIgnore] (the interface group list,
            // Tools, the last bet result, and PlanGroup's stake state) are excluded from that
            // serialization.
            betXml = Class_Serialize.XmlSerializeObject(this);
            return betXml;
        }
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are overwritten outright. ExpandInfo and the group list are merged
            // into existing objects instead, so references held elsewhere stay valid.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null ExpandInfo in the source leaves the current one untouched rather than
            // clearing it.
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
            PlanGroup itemExp;
            foreach (PlanGroup itm in info.ListGroup)
            {
                // Groups are matched only by S_GroupName. A matched group is updated in place, an
                // unmatched incoming group is appended as the same object, and groups missing from
                // the source are kept.
                itemExp = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == itm.PlanInfo.S_GroupName);
                if (itemExp != null)
                {
                    itemExp.PlanInfo.SetConf(itm.PlanInfo);
                    // Both position rules are created when absent, so the SetConf calls below have
                    // a target to write into.
                    if (itemExp.BetLocation == null)
                    {
                        itemExp.BetLocation = new Struct_InWinContentCutMode();
                    }
                    if (itemExp.SelectLoation == null)
                    {
                        itemExp.SelectLoation = new Struct_InWinContentCutMode();
                    }
                    itemExp.BetLocation.SetConf(itm.BetLocation, false);
                    itemExp.PlanInfo.BetMoney.SetConf(itm.PlanInfo.BetMoney, false);
                    itemExp.SelectLoation.SetConf(itm.SelectLoation, false);

                }
                else
                {
                    this.ListGroup.Add(itm);
                }
            }
        }
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo confInfo = new PlanInfo();
            // The parsed copy is what every path returns, not this instance; a null result from
            // deserialization is passed straight back.
            confInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, confInfo);
            if (confInfo == null)
            {
                return confInfo;
            }
            // With Initialize set, the parsed object is returned for the caller to use as a new
            // plan, and this instance is left unchanged.
            if (Initialize)
            {
                return confInfo;
            }
            // A configuration saved by a different plan is refused with a message box and is not
            // merged.
            if (confInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return confInfo;
            }
            this.SetConf(confInfo);
            return confInfo;
        }

        private BetPlanMode S_PlanMode_;
        /// <summary>
        /// 接任务设置
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return this.S_PlanMode_; }
            set { this.S_PlanMode_ = value; }
        }

        private QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 起起滚设定
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return this.S_QQGconf_; }
            set { this.S_QQGconf_ = value; }
        }

        private double S_GetMoneyEnd_;
        /// <summary>
        /// 赢到目标金额停止
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return this.S_GetMoneyEnd_; }
            set { this.S_GetMoneyEnd_ = value; }
        }
        private double S_LostMoneyEnd_;
        /// <summary>
        /// 输到目前就停止
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return this.S_LostMoneyEnd_; }
            set { this.S_LostMoneyEnd_ = value; }
        }



        private List<PlanGroup> ListGroup_;

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null)
                    return new List<IPlanGroup>();
                // Returns a new list on every read, so adding to or removing from it does not
                // change ListGroup. An unset ListGroup yields an empty list.
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup
        {
            get
            {
                return this.ListGroup_;
            }
            set
            {
                this.ListGroup_ = value;
            }
        }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first access and then reused.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }

        private Template_GroupAlone TemplatePlan_;
        private Template_GroupAlone TemplatePlan
        {
            get { return this.TemplatePlan_; }
            set { this.TemplatePlan_ = value; }
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // On first use the template is created and CreateBetContent is hooked in, so the
            // template can ask this plan for each group's bet text.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 生成每一组要投注的的内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast assumes every group handed back by the template is a PlanGroup; any other
            // IPlanGroup would throw InvalidCastException.
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> listBetContent = new List<string>();


            // Both position lists depend on the last win state and the game index. SelectLoation
            // says which drawn numbers to copy, and BetLocation says where to bet them.
            List<int> SelectNumGroup = itemGroup.SelectLoation.GetGroupNum(planItem.LastIsWin,planItem.GameIndex);
            List<int> GroupNum = itemGroup.BetLocation.GetGroupNum(planItem.LastIsWin,planItem.GameIndex);
            // Builds one entry per bet position and selected position pair, with bet positions in
            // the outer loop. For example, bet positions [1,2] with selected position [3] give two
            // entries, each holding the third drawn number.
            foreach (var numCut in GroupNum)
            {
                foreach (var location in SelectNumGroup)
                {
                    // A -1 entry is skipped and produces no bet. Other positions are 1-based, so
                    // location 3 reads WinningNums[2].
                    if (location != -1)
                    {
                        listBetContent.Add(GameTools.GetLocationChinese(this.S_GameType, numCut) + " " + planItem.WinningNums[location - 1]);
                    }
                }
            }

            return listBetContent;
        }

        /// <summary>
        /// Keyed by group name, this holds the MarkMoney added up during a run of repeated stakes.
        /// The non-repeat branch of EnsureBetMoney resets it to 0.
        /// </summary>
        private Dictionary<string, double> MarkMoneySum = new Dictionary<string, double>();

        /// <summary>
        /// 保证投注的金额为整数
        /// </summary>
        /// <param name="itemGroup"></param>
        /// <returns></returns>
        private double EnsureBetMoney(PlanGroup itemGroup, int NeedBetCut, double MarkMoney, bool LostIsWin, string gameIndex)
        {
            double BetMoney = 0;
            // Seeds a zero sum the first time a group name is seen, so the += below never hits a
            // missing key.
            if (!MarkMoneySum.ContainsKey(itemGroup.PlanInfo.S_GroupName))
            {
                MarkMoneySum.Add(itemGroup.PlanInfo.S_GroupName, 0);
            }
            string content = itemGroup.LastTargetMoney;
            double realyMoney = 0;
            int newSouHa = 0;
            // The repeat branch runs only when LostIsWin is set, the stored stake text contains
            // "=", and repeats remain in SouHa_update. Otherwise a fresh stake is read from the
            // money settings.
            if (LostIsWin && !Tu_string.IsNullOrWhiteSpace(itemGroup.LastTargetMoney) && itemGroup.LastTargetMoney.Contains("=") && itemGroup.SouHa_update > 0)
            {
                MarkMoneySum[itemGroup.PlanInfo.S_GroupName] += MarkMoney;
                // Spreads the accumulated MarkMoney over NeedBetCut bets and rounds to a whole
                // amount. For example, base 10, NeedBetCut 4 and sum 6 give (40+6)/4 = 11.5, which
                // Math.Round rounds to even, giving 12.
                BetMoney = System.Math.Round(((Tu_string.TryParseDouble(itemGroup.LastTargetMoney, true) * NeedBetCut) + MarkMoneySum[itemGroup.PlanInfo.S_GroupName]) / NeedBetCut, 0);
                if (itemGroup.SouHa_update < 1)
                {
                    itemGroup.SouHa_update = itemGroup.SouHa;
                }
                // Each repeat uses up one count. Once SouHa_update reaches 0, the next call falls
                // through to the fresh-stake branch.
                itemGroup.SouHa_update--;
            }
            else
            {
                MarkMoneySum[itemGroup.PlanInfo.S_GroupName] = 0;
                // Stake text of the form "amount=count" sets the amount and how many later calls
                // repeat it. For example, "5=3" bets 5 and leaves SouHa_update at 3. Text without
                // "=" is parsed as an integer and gets 0 repeats.
                content = itemGroup.PlanInfo.BetMoney.GetDisposeLoation(LostIsWin,gameIndex);
                if (content.Contains("="))
                {
                    realyMoney = Tu_string.TryParseDouble(Tu_string.GetLeft_k(content, "="), false);
                    newSouHa = Tu_string.TryParseInt(Tu_string.GetRight_K(content, "=", false), false);
                }
                else
                {
                    realyMoney = Tu_string.TryParseInt(content, false);
                }
                BetMoney = realyMoney;
                itemGroup.LastTargetMoney = content;
                itemGroup.SouHa = newSouHa;
                itemGroup.SouHa_update = itemGroup.SouHa;
            }


            // Records the chosen stake on the group's plan info as well as returning it.
            itemGroup.PlanInfo.O_LostBetMoney = BetMoney;
            return BetMoney;
        }



        public string Help()
        {

            MessageBox.Show("没有帮助");
            return "";
        }

        private bool S_OpenState_;
        /// <summary>
        /// 开启投注
        /// </summary>
        public bool S_OpenState
        {
            get { return this.S_OpenState_; }
            set { this.S_OpenState_ = value; }
        }

        private bool WinningStop_ = false;
        /// <summary>
        /// 中奖就停止
        /// </summary>
        public bool WinningStop
        {
            get { return this.WinningStop_; }
            set { this.WinningStop_ = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        /// <summary>
        /// 最后一次投注信息结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return this.S_lastBetDataResult_; }
            set { this.S_lastBetDataResult_ = value; }
        }

        public double ResetBetMoney()
        {
            double surplusMoney = 0;


            // Only each group's money progression is reset. The return value stays 0 in every
            // case.
            foreach (PlanGroup itemGroup in this.ListGroup)
            {
                itemGroup.PlanInfo.BetMoney.ResetContent();
            }
            return surplusMoney;
        }

        public BetPlanType R_PlanType
        {
            get {
                // Returns the enum's default value.
                return default(BetPlanType);
            }
        }

        public List<GameType> R_SupportGame
        {
            // A new list is built on every read and contains PK10 only.
            get { return new List<GameType>() { GameType.PK10}; }
        }

        private GameType GameType_;
        /// <summary>
        /// 玩的游戏
        /// </summary>
        public GameType S_GameType
        {
            get { return this.GameType_; }
            set { this.GameType_ = value; }
        }
    }

    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        ///编号
        /// </summary>
        private int GroupIndex_;
        /// <summary>
        /// 组编号
        /// </summary>
        public int GroupIndex
        {
            get { return this.GroupIndex_; }
            set { this.GroupIndex_ = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        private Struct_InWinContentCutMode SelectLoation_;
        /// <summary>
        /// 选号位置
        /// </summary>
        public Struct_InWinContentCutMode SelectLoation
        {
            get { return this.SelectLoation_; }
            set { this.SelectLoation_ = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        private Struct_InWinContentCutMode BetLocation_;
        /// <summary>
        /// 投注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLocation
        {
            get { return this.BetLocation_; }
            set { this.BetLocation_ = value; }
        }

        private string LastTargetMoney_;
        /// <summary>
        /// 保留字
        /// </summary>
        [XmlIgnore]
        public string LastTargetMoney
        {
            get
            {
                return this.LastTargetMoney_;
            }
            set
            {
                this.LastTargetMoney_ = value;
            }
        }

        private int SouHa_ = 0;
        /// <summary>
        /// 搜啥
        /// </summary>
        [XmlIgnore]
        public int SouHa
        {
            get
            {
                return SouHa_;
            }
            set
            {
                SouHa_ = value;
            }
        }
        /// <summary>
        /// Starts at -1. This fails the &gt; 0 check in EnsureBetMoney, so a group's first stake
        /// always comes from its money settings.
        /// </summary>
        public int SouHa_update = -1;

        private Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 方案信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return this.PlanInfo_;
            }
            set
            {
                this.PlanInfo_ = value;
            }
        }

    }
}
