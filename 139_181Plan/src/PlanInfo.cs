/*
 * Implements a bet plan for the pk10 game that holds settings saved to and restored from XML, plus
 * a list of PlanGroup entries. GetBetData lazily builds a shared template and plugs in
 * CreateBetContent, which combines two drawn numbers to pick a position and pairs that position
 * with each of a group's bet numbers. SetConf reads XML and merges it into the current instance,
 * matching groups by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _181_冠亚加减取位置投号码_Plan
{
    public class PlanInfo : IPlanBet
    {
        private string S_Index_ = "方案181";
        private I_UC_control UC_Control_;
        private GameType gameType;
        private int monitorGameIndex;
        private PlanExpandInfo expandInfo;
        private BetPlanMode planMode;
        private QiQiGunConf qqgConf;
        private double getMoneyEnd;
        private double lostMoneyEnd;
        private bool openState;
        private bool winningStop;
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        private List<PlanGroup> listGroup;
        private GameTools tools;
        private Template_GroupAlone templatePlan;

        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new control for pk10 and overwrites the
                // field, so a caller should keep the returned instance rather than read the
                // property twice.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.Game_pk10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// Members marked XmlIgnore are fixed values or runtime state, and they are kept out of the
        /// XML that GetConf writes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.Game_pk10 }; }
        }

        public GameType S_GameType
        {
            get => gameType;
            set => gameType = value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{F3E79C81-008F-4ED7-9AE0-49BCF511BF4E}"; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "冠亚加减取位置投号码"; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Advance; }
        }

        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        public int S_MonitorGameIndex
        {
            get => monitorGameIndex;
            set => monitorGameIndex = value;
        }

        public PlanExpandInfo ExpandInfo
        {
            get => expandInfo;
            set => expandInfo = value;
        }

        public string GetConf()
        {
            // SetConf(string, bool) reads this same XML format back.
            var xm = Class_Serialize.XmlSerializeObject(this);
            return xm;
        }

        public BetPlanMode S_PlanMode
        {
            get => planMode;
            set => planMode = value;
        }

        public QiQiGunConf S_QQGconf
        {
            get => qqgConf;
            set => qqgConf = value;
        }

        public double S_GetMoneyEnd
        {
            get => getMoneyEnd;
            set => getMoneyEnd = value;
        }

        public double S_LostMoneyEnd
        {
            get => lostMoneyEnd;
            set => lostMoneyEnd = value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, or an empty one when no groups exist, so adding
                // to the result does not change ListGroup.
                if (ListGroup == null) return new List<IPlanGroup>();
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState
        {
            get => openState;
            set => openState = value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get => winningStop;
            set => winningStop = value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get => lastBetDataResult;
            set => lastBetDataResult = value;
        }

        public List<PlanGroup> ListGroup
        {
            get => listGroup;
            set => listGroup = value;
        }

        private GameTools Tools_
        {
            get => tools;
            set => tools = value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use. The backing property is private, so the instance is not
                // written to the XML.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }

                return Tools_;
            }
        }

        private Template_GroupAlone TemplatePlan
        {
            get => templatePlan;
            set => templatePlan = value;
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and reused, and CreateBetContent is attached as its
            // delegate for turning a group into bet strings.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast expects a PlanGroup, and every group exposed through R_PlanGroupList comes
            // from ListGroup.
            var item = (PlanGroup)group;
            var betList = new List<string>();
            // The SelectIndex values are 1-based positions in the drawn numbers, so 1 reads the
            // first number.
            var num_one = planItem.WinningNums[item.SelectIndex_one - 1];
            var num_two = planItem.WinningNums[item.SelectIndex_Two - 1];
            int assNum = 0;
            // Subtracts when the first number is larger and adds otherwise, so equal numbers are
            // added: 7 and 3 give 4, 6 and 9 give 15, and 5 and 5 give 10.
            if (num_one > num_two)
            {
                assNum = num_one - num_two;
            }
            else
            {
                assNum = num_one + num_two;
            }

            // Keeps only the last decimal digit, so 15 becomes 5 and 4 stays 4.
            var newNum = Tu_string.TryParseInt(assNum.ToString().ToCharArray().Last(), false);
            // A last digit of 0, as from 10, maps to number 10.
            if (newNum == 0)
            {
                newNum = 10;
            }

            // Finds where that number landed in the draw and turns it into a 1-based position. If
            // the number is absent, FindIndex gives -1 and num becomes 0.
            var num=planItem.WinningNums.FindIndex(a => a == newNum)+1;
            var loaStr = GameTools.GetLocationChinese(S_GameType, num);
            // Adds one line per bet number, made of the position label, a space and the number.
            item.BetNums.ForEach(a =>
            {
                betList.Add(loaStr + " " + a);
            });
            return betList;
        }
        public double ResetBetMoney()
        {
            var result = 0.0;
            // Clears the bet money of every group. The value returned is always 0.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return result;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            var plan = new PlanInfo();
            // Deserializes into a separate instance. This instance changes only through
            // SetConf(PlanInfo).
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);

            if (plan == null) return plan;

            //判断是否是初始化
            if (Initialize) return plan;

            // A configuration from another plan is not merged. A message is shown and the loaded
            // object is returned while this instance stays unchanged.
            if (plan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }

            // Copies the loaded values into this instance, but returns the loaded object rather
            // than this one.
            SetConf(plan);
            return plan;
        }

        public void SetConf(PlanInfo info)
        {
            //1.通用设置
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and is left as it is when
            // the incoming value is null.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            //2.独有设置
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;



            if (ListGroup == null) ListGroup = new List<PlanGroup>();

            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match is updated in place, and its BetNums
                // are copied into a new list so the two plans do not share one list.
                var findvalue = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (findvalue != null)
                {
                    findvalue.PlanInfo.SetConf(item.PlanInfo);
                    findvalue.SelectIndex_one = item.SelectIndex_one;
                    findvalue.SelectIndex_Two = item.SelectIndex_Two;
                    findvalue.BetNums = new List<int>(item.BetNums);
                }
                else
                {
                    // An unmatched group is added as the same object held by info. Groups that are
                    // absent from info stay in ListGroup.
                    ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            // Shows the rule text in a dialog and then returns an empty string.
            MessageBox.Show("取两个位置的号码进行加减,第一个位置大于第二个位置时用减,小于第二个位置时用加,得出的和取尾数当投注位置..然后投注指定号码");
            return "";
        }
    }
}
