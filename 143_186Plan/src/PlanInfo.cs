/*
 * Implements a betting plan that follows positions through draw results and serializes its own
 * settings as XML. GetBetData hands the plan to a lazily built Template_GroupAlone, which calls
 * back into CreateBetContent for each group. Each group keeps LastLoation between calls: the
 * number drawn at that position becomes the next position to follow, and the bets come from the
 * group whose Loation equals that number. GetConf writes the settings out, and SetConf reads them
 * back and merges the groups into the existing list by group name.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using OpenForYouyi.Template;
namespace _186_取位置追踪投号码_Plan
{
    public class PlanInfo : IPlanBet
    {
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// Every read builds a new UC_PlanConf initialized for PK10 and overwrites the stored
        /// field, so callers never share one control instance.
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

        [XmlIgnore]
        public System.Collections.Generic.List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.PK10, GameType.HappySsc };
            }
        }
        GameType gameType;
        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{0664D4E8-167A-4A0F-87AD-4B572C69F613}"; }
        }


        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "取位置追踪投号码";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.跟随投号;
            }
        }

        string S_Index_ = "方案186";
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

        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        int monitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }

        OpenForYouyi.PlanExpandInfo expandInfo;
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }

        public string GetConf()
        {
            string conf = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        BetPlanMode planMode;
        public OpenForYouyi.BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }
        QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }

        /// <summary>
        /// Returns a new list on each read, so adding to or removing from it leaves ListGroup
        /// unchanged, although the PlanGroup objects inside are shared.
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                else return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }
        bool openState;
        public bool S_OpenState { get => openState; set => openState = value; }

        [XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }
        bool winningStop;

        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }

        List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }

        GameTools tools;
        [XmlIgnore]
        private GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }
        [XmlIgnore]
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

        Template_GroupAlone templatePlan;
        private Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }

        /// <summary>
        /// The template is built once, and its OnCreateBetContent callback is wired before the
        /// first GetBetData call reaches it.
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
        /// LastLoation is a 1-based position into WinningNums and must stay between 1 and
        /// WinningNums.Count, or the indexing throws. For example, with StartIndex 3 and
        /// WinningNums {4,9,7,...}, the first call reads WinningNums[2] = 7. It then bets the
        /// BetNums of the group whose Loation is 7, say {1,5}, as two entries: the Chinese name of
        /// position 7, a space, then 1 or 5. The next call follows position 7 by reading
        /// WinningNums[6].
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string tag = "生产内容";
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            // A value below 1, such as the default 0 of a new or just-deserialized group, restarts
            // tracking from StartIndex.
            if (itemGroup.LastLoation < 1)
            {
                itemGroup.LastLoation = itemGroup.StartIndex;
            }
            // The position is replaced before the lookup, so it advances even when no matching
            // group is found.
            itemGroup.LastLoation = planItem.WinningNums[itemGroup.LastLoation - 1];
            PlanGroup sortPlanGroup = ListGroup.Find(a => a.Loation == itemGroup.LastLoation);
            if (sortPlanGroup == null)
            {
                Class_tools.Tu_System.log.Invoke(Class_tools.LogRank.Error, "[{0}] 注意! 找不到位置: " + itemGroup.Loation, tag);
                return betList;
            }
            List<int> curBetNum = sortPlanGroup.BetNums;

            string loaStr = GameTools.GetLocationChinese(S_GameType, itemGroup.LastLoation);
            curBetNum.ForEach((a) =>
            {
                betList.Add(loaStr + " " + a);
            });

            return betList;
        }

        /// <summary>
        /// Resets the BetMoney content of every group; needMoney is never changed, so the result is
        /// 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double needMoney = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return needMoney;
        }

        /// <summary>
        /// With Initialize set, the deserialized object is returned without touching this instance.
        /// Otherwise its settings are copied in only when the plan names match. A null
        /// deserialization result is returned as is.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo tem = new PlanInfo();
            PlanInfo loadInfo = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, tem);
            if (loadInfo == null)
            {
                return loadInfo;
            }

            if (Initialize)
            {
                return loadInfo;
            }
            if (loadInfo.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return loadInfo;
            }
            this.SetConf(loadInfo);
            return loadInfo;
        }

        /// <summary>
        /// Scalar settings are copied over directly, and ExpandInfo is created if needed and filled
        /// through SetInfo. info.ListGroup must not be null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;

            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();

                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A matching group is updated in place and
                // keeps its LastLoation, so tracking continues. BetNums is copied into a new list
                // rather than shared with the incoming group.
                var findItem = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (findItem != null)
                {
                    findItem.PlanInfo.SetConf(item.PlanInfo);
                    findItem.StartIndex = item.StartIndex;
                    findItem.BetNums = new List<int>(item.BetNums);
                    findItem.Loation = item.Loation;
                }
                else
                {
                    // An unmatched group is added by reference, not copied.
                    ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// LastLoation is not serialized, so after a save and reload each group starts following again
    /// from StartIndex.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 位置
        /// </summary>
        public int Loation { get; set; }
        /// <summary>
        /// 启用位置
        /// </summary>
        public int StartIndex { get; set; }
        /// <summary>
        /// 下注号码
        /// </summary>
        public List<int> BetNums { get; set; }
        /// <summary>
        /// 最后开奖的号码
        /// </summary>
        [XmlIgnore]
        public int LastLoation { get; set; }
    }
}
