/*
 * Builds 时时彩 bets from a draw's winning numbers: one chosen position's number is combined with the
 * sum of numbers at other configured positions, and every number in the game's range except the
 * resulting last digit is bet at the chosen position. PlanInfo holds the plan settings and a list
 * of PlanGroup entries, each naming its chosen position and the positions to add. GetBetData hands
 * the draw to a lazily built Template_GroupAlone, which is given CreateBetContent as the callback
 * that turns one group into bet strings. Settings travel as XML: GetConf serializes the plan, and
 * SetConf parses a string and merges it into this instance, matching groups by name.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi.Template;

namespace _088_位置相加取余数_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Backing field that is overwritten on every read of UC_Control.
        /// </summary>
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf and initializes it for 时时彩, so a caller that
                // needs the same control again must keep the returned instance instead of reading
                // the property twice.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.时时彩);
                return UC_Control_;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this fixed value out of XML written by XmlSerializer. Each read returns
        /// a fresh single-item list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.时时彩 }; }
        }

        private GameType gameType;
        /// <summary>
        /// 方案支持的游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }
        /// <summary>
        /// 方案唯一编号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get { return "{3EC0673D-529B-490A-8DEA-9D0DB0C86FDE}"; } }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "位置相加取余"; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.普通方案; } }


        /// <summary>
        /// Default index used until SetConf copies in a loaded value.
        /// </summary>
        private string S_Index_ = "方案088";
        /// <summary>
        /// 方案编号，此方案的唯一ID，一个组一个编号，同一编号不可以重复
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set
            {
                S_Index_ = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        private int monitorGameIndex;
        /// <summary>
        /// 方案所监控的游戏玩法
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }

        /// <summary>
        /// SetConf merges into this object through SetInfo rather than replacing it, and creates
        /// one only when it is missing.
        /// </summary>
        private PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }

        /// <summary>
        /// The returned XML is the format that SetConf(string, bool) parses back.
        /// </summary>
        public string GetConf()
        {
            string d = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return d;
        }

        private BetPlanMode planMode;
        /// <summary>
        /// 方案的倍投类型;
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }
        private QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }

        private double getMoneyEnd;
        /// <summary>
        /// 心满意足金额
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }
        private double lostMoneyEnd;
        /// <summary>
        ///投注上限金额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }
        /// <summary>
        /// 取得当前方案中下注组
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null group list yields an empty list, so callers can enumerate without a null
                // check. Otherwise ToList gives a new list that holds the same PlanGroup objects.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool openState;
        /// <summary>
        /// 方案开启时才投注；
        /// </summary>
        public bool S_OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        /// <summary>
        /// Because it is XmlIgnore and SetConf does not copy it, this flag exists only in memory on
        /// this instance.
        /// </summary>
        private bool winningStop;
        /// <summary>
        /// 中奖则停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        ///上一次投注的数据结果；
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }



        /// <summary>
        /// Serialized with the plan, and SetConf matches its entries to incoming groups by
        /// S_GroupName.
        /// </summary>
        private List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }
        private GameTools tools;
        private GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // The helper is created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }

        }

        /// <summary>
        /// 单独插入模板
        /// </summary>
        private Template_GroupAlone templatePlan;
        private Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once, with CreateBetContent set as its OnCreateBetContent
            // callback, and later calls reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);

        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            //相加取余
            PlanGroup Group = (PlanGroup)group;
            List<string> betList = new List<string>();
            // SelectIndex is 1-based, so 1 reads the first winning number; 0, or a value past the
            // array length, throws.
            int oneWinningNum = planItem.WinningNums[Group.SelectIndex - 1];
            List<int> locationValues = Tools.GetLocationWinningNums(planItem.WinningNums, Group.AddLoation);

            // Example: with winning numbers 3,7,2,9,4 and SelectIndex 2, oneWinningNum is 7. If
            // the location values sum to 14, then 14 % 5 = 4, and 4 + 7 = 11, whose last digit is
            // 1, so the group bets every number in range except 1.
            int lastNum = locationValues.Sum() % 5;
            if (lastNum == 0)
            {
                // A remainder of 0 becomes 5, so the offset lies in 1..5 and never leaves the
                // chosen number unchanged. For example, a sum of 10 gives 5.
                lastNum += 5;
            }
            lastNum += oneWinningNum;
            // Taking the last character of the decimal text keeps only the units digit. For
            // example, 14 becomes 4, so the result stays a single digit however large the sum
            // grows.
            int numLast = Class_tools.Tu_string.TryParseInt(lastNum.ToString().ToCharArray().Last(), false);
            // A last digit of 0 maps to 10 only in a game without the number 0, such as PK10. In
            // 时时彩, whose numbers run 0 to 9, the excluded number is 0 itself.
            if (numLast == 0 && !StaticTools.GetGameScopeNum(this.S_GameType).Contains(0))
            {
                numLast = 10;
            }
            List<int> allNum = StaticTools.GetGameScopeNum(this.S_GameType);
            // List.Remove leaves the list unchanged when numLast is not in it, so the full range
            // is then bet.
            allNum.Remove(numLast);
            string loationStr = GameTools.GetLocationChinese(this.S_GameType, Group.SelectIndex);
            // Each bet string is the position's Chinese name, a space, and one number.
            allNum.ForEach(a => betList.Add(loationStr + " " + a));
            return betList;
        }


        /// <summary>
        /// Clears each group's BetMoney content through ResetContent.
        /// </summary>
        public double ResetBetMoney()
        {
            double allMoney = 0;
            foreach (PlanGroup pg in this.ListGroup)
            {
                pg.PlanInfo.BetMoney.ResetContent();
            }
            return allMoney;
        }

        /// <summary>
        /// 备份计算方案，将传过来的信息解析成方案信息；
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">是否初始化方案的配置信息,遥控端不需要初始化方案信息；</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // Parses into a fresh instance so the current plan is not touched unless it is merged
            // later.
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                // A failed parse comes back as null and is returned as is.
                return info;
            }
            else if (Initialize)
            {
                // With Initialize set, the parsed plan is returned on its own and nothing is
                // merged into this instance.
                return info;
            }
            else if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            else
            {
                // Merges the parsed settings into this instance and then returns the parsed
                // object.
                SetConf(info);
                return info;
            }
        }

        public void SetConf(PlanInfo info)
        {

            // Scalar settings are overwritten outright; ExpandInfo and the groups are merged
            // instead.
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
                this.ListGroup = new List<PlanGroup>();

            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName, and groups that exist only here are kept. An
                // incoming group with no match is added as the same object, not a copy.
                PlanGroup b = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (b != null)
                {
                    b.PlanInfo.SetConf(item.PlanInfo);
                    b.SelectIndex = item.SelectIndex;
                    // Copies the list so that later edits to the incoming group's positions do not
                    // change this group.
                    b.AddLoation = new List<int>(item.AddLoation);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }




        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show(@"没有帮助");
            return "";
        }
    }
    /// <summary>
    /// One bet group: shared group settings plus the chosen position and the positions whose
    /// numbers are summed.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案投注组信息；
        /// </summary>
        private Struct_PlanGroup planInfo;

        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }
        /// <summary>
        /// 方案选中的要投注的第几个号码
        /// </summary>
        private int selectIndex;

        /// <summary>
        /// 1-based position that both supplies the base number and receives the bets.
        /// </summary>
        public int SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }
        /// <summary>
        /// Positions whose winning numbers are summed and reduced mod 5 in CreateBetContent.
        /// </summary>
        private List<int> addLocation;
        /// <summary>
        /// 添加相加取余的位置；
        /// </summary>
        public List<int> AddLoation
        {
            get { return addLocation; }
            set { addLocation = value; }
        }
    }


}
