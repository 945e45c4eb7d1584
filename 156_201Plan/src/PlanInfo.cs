/*
 * Defines a betting plan for one game type that produces a bet when the position of a tracked
 * number has shown the same two-sided result across a run of recent draws. PlanInfo holds the plan
 * settings, writes them to XML with GetConf and reads them back through SetConf, merging groups by
 * group name. GetBetData lazily creates a Template_GroupAlone and gives it CreateBetContent as a
 * callback, which receives a plan item and a group. PlanGroup carries each group's settings plus a
 * winning history that is kept out of the XML and refilled on each callback.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace _201_号码追踪位置相同双面_Plan
{
    public class PlanInfo  : IPlanBet
    {
        /// <summary>
        /// Each read builds and initializes a new control and overwrites the stored field, so a
        /// control obtained earlier is not the one returned next time.
        /// </summary>
        public I_UC_control UC_Control { get {
             UC_Control_ = new UC_PlanConf();
            UC_Control_.initialize(GameType.加拿大PK10);
            return UC_Control_;
} }
        private I_UC_control UC_Control_;
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.加拿大PK10 }; } }
        private GameType gameType;
        public GameType S_GameType { get => gameType; set => gameType = value; }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get { return "{409942D5-3D96-4A41-B0F8-B894AC6A0E67}"; } }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName { get { return "号码追踪位置相同双面"; } }
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.Winning; } }
        private  string S_Index_ = "方案201";
        public  string S_Index {
            get {
                return S_Index_;
            }

            set {
                S_Index_ = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
       

        private int monitorGameIndex;
        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }
       
        private PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }


        private BetPlanMode planMode;
        public BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }
        private QiQiGunConf qqgConf; public QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }
        private double getMoneyEnd;
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }
        private double lostMoneyEnd;
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }
        /// <summary>
        /// Returns a new list on every read, empty when ListGroup is unset, so adding to or
        /// removing from the result does not change ListGroup.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup==null)
                {
                    return new List<IPlanGroup>(); 
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        private bool openState;
        public bool S_OpenState { get => openState; set => openState = value; }
        private bool winningStop; [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }

        /// <summary>
        /// Members marked XmlIgnore, such as the fixed R_ values, the tools and the last bet data,
        /// are left out of the XML.
        /// </summary>
        public string GetConf()
        {
            string backXml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return backXml;
        }

        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }
        private List<PlanGroup> listGroup;

        /// <summary>
        /// Every branch returns the parsed instance; this instance only takes its values when
        /// Initialize is false and the plan names match.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            PlanInfo pi = new PlanInfo();
            pi =(PlanInfo) Class_tools.Class_Serialize.XmlDeserialization(confXml, pi);
            if (pi == null)
            {
                return pi;
            }
            // With Initialize set, the parsed copy is handed back as a new plan and this instance
            // is left unchanged.
            if (Initialize)
            {
                return pi;
            }
            if (pi.R_PlanName != R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return pi;
            }
            this.SetConf(pi);
            return pi;
        }
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged into the existing object through SetInfo, keeping its
            // reference, whereas S_QQGconf below is copied by reference.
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

            // info.ListGroup must not be null here. A group whose name matches is updated in place
            // and keeps its Winhistory, a new name adds the incoming object itself, and local
            // groups absent from info are kept.
            foreach (var item in info.ListGroup)
            {
               // Find takes the first group with that name, so duplicate names only ever update
               // the first.
               PlanGroup  found= this.ListGroup.Find(y => y.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
               if (found!=null)
               {
                    found.PlanInfo.SetConf(item.PlanInfo);
                    found.FindNum = item.FindNum;
                    found.ChckIndexNum = item.ChckIndexNum;
                    found.Type = item.Type;


                }
               else
               {
                    this.ListGroup.Add(item);
               }
            }
        }

        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }

        private GameTools Tools_;
        [System.Xml.Serialization.XmlIgnore]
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

        private Template_GroupAlone TemplatePlan;

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and reused, with the callback wired before its first use.
            if (TemplatePlan==null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns an empty list when ChckIndexNum is below 1, null when the history cannot be
        /// loaded, and otherwise at most one bet string.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            if (itemGroup.ChckIndexNum < 1)
            {
                return new List<string>();
            }
            List<Struct_WinningLogInfo> Winhistory = itemGroup.Winhistory;
            // Asks for ChckIndexNum+1 draws sorted descending, passing Winhistory by ref so the
            // tool can fill or replace the cached list.
            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType,this.ExpandInfo.UserPort,planItem, itemGroup.PlanInfo, ref Winhistory, itemGroup.ChckIndexNum+1, true,System.Windows.Forms.SortOrder.Descending) == false)
            {
                return null;
            }
            itemGroup.Winhistory = Winhistory;
            // Position is the 1-based index of FindNum in the numbers of the last history entry.
            // For numbers [3,7,1,...] and FindNum 7, FindIndex gives 1 and index 2; a missing
            // number gives -1 and index 0.
            int index = itemGroup.Winhistory.Last().GameNum.FindIndex(x => x == itemGroup.FindNum) + 1;
            // Entry 0 supplies the reference result that the other entries must match.
            string shuangmian_now = GameTools.GetBallShuangMian(this.S_GameType,itemGroup.Type, itemGroup.Winhistory[0].GameNum, index, false);//检查一次位置相同的情况
            List<string> ListBetContent = new List<string>();
            bool all_same = true;
            // Compares entries 0 to Count-2, leaving out the last entry that only located the
            // number. With ChckIndexNum 3 and four entries returned, entries 0, 1 and 2 must
            // agree.
            for (int i = 0; i < itemGroup.Winhistory.Count - 1; i++)
            {
                string shuangmian = GameTools.GetBallShuangMian(this.S_GameType,itemGroup.Type, itemGroup.Winhistory[i].GameNum, index, false);//检查一次位置相同的情况
                if (shuangmian != shuangmian_now)
                {
                    all_same = false;
                    break;
                }
            }
            // The bet is the position's name, a space, then the shared result.
            if (all_same)
            {
                ListBetContent.Add(GameTools.GetLocationChinese(this.S_GameType, index) +" "+ shuangmian_now);
            }
            return ListBetContent;



        }


        /// <summary>
        /// Clears each group's bet money content and always returns 0; ListGroup must not be null.
        /// </summary>
        public double ResetBetMoney()
        {
            double result = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }
    }

    /// <summary>
    /// One tracked group: FindNum is the number followed, ChckIndexNum how many draws must agree,
    /// Type the two-sided grouping passed to GetBallShuangMian, and Winhistory the draws from the
    /// latest callback, not saved to XML.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }


        private Struct_PlanGroup planInfo;

        public int FindNum { get => findNum; set => findNum = value; }

        private int findNum;

        public int ChckIndexNum { get => chckIndexNum; set => chckIndexNum = value; }

        private int chckIndexNum;

        public Struct_ShuangMianGroup Type { get => type; set => type = value; }

        private Struct_ShuangMianGroup type;

        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => winhistory; set => winhistory = value; }

        private List<Struct_WinningLogInfo> winhistory;
    }
}
