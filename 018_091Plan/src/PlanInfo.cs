/*
 * Defines a betting plan for the PK10 game that bets, on each position a group has selected, the
 * smallest winning number found among those positions. GetBetData hands the plan to a group
 * template, which calls back into CreateBetContent for each group to build bet lines.
 * Configuration travels as XML: GetConf serializes the public, non-XmlIgnore state, and SetConf
 * parses XML back and merges it into this instance group by group. ListGroup holds the shared
 * group state that bet generation, money reset and config merging all read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Xml.Serialization;

namespace _091_号码取小投位置_Plan
{
    public class PlanInfo : IPlanBet
    {

        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new control for PK10 and overwrites the stored
            // one, so callers get a fresh instance every time.
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }


        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.PK10 }; }
        }

        public GameType S_GameType { get; set; }


        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{7DE90147-8AE2-4B0D-8B3F-B4B949AE0137}"; }
        }


        [XmlIgnore]
        public string R_PlanName
        {
            get { return "号码取小投位置"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.追号; }
        }

        public string S_Index
        {
            get { return this.S_Index_; }
            set { this.S_Index_ = value; }
        }
        private string S_Index_ = "方案091";

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }



        public int S_MonitorGameIndex { get; set; }

        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get;
            set;
        }


        public string GetConf()
        {
            string Conf = Class_Serialize.XmlSerializeObject(this);
            return Conf;
        }

        public BetPlanMode S_PlanMode
        {
            get;
            set;
        }

        public QiQiGunConf S_QQGconf
        {
            get;
            set;
        }

        public double S_GetMoneyEnd
        {
            get;
            set;
        }

        public double S_LostMoneyEnd
        {
            get;
            set;
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list, so adding or removing items on the result does not change
            // ListGroup; a null ListGroup yields an empty list.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool WinningStop
        {
            get;
            set;
        }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get; set;
        }


        #region #私有属性


        public List<PlanGroup> ListGroup { get; set; }   
        private GameTools Tools_ { get; set; }
        private I_UC_control UC_Control_;
        #endregion


        [XmlIgnore]
        public GameTools Tools
        {
            // Created lazily on first access and then reused.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }



        #region #功能函数

        private Template_GroupAlone TemplatePlan { get; set; }


        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callback are set up only once, so CreateBetContent is
            // subscribed a single time however often bets are requested.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent += CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);

        }

        /// <summary>
        /// Looks up the winning numbers at the group's selected positions and emits one line per
        /// position: the position's name plus the minimum of those numbers. For example, selected
        /// positions 1 and 4 holding 7 and 3 give two lines, each ending in 3. An empty SelectIndex
        /// skips the loop, so Min is never called and the result is empty.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup pGroup = (PlanGroup)group;
            List<string> b = new List<string>();
            List<int> locationWinningNums = Tools.GetLocationWinningNums(planItem.WinningNums, pGroup.SelectIndex);
            foreach (int j in pGroup.SelectIndex)
            {
                string pname = GameTools.GetLocationChinese(S_GameType,j);
                b.Add(pname + " " + locationWinningNums.Min());
            }
            return b;
        }



        /// <summary>
        /// Clears each group's bet-money content; betCount is never increased, so the return value
        /// is 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double betCount = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return betCount;
        }


        #endregion





        #region #等级函数
        /// <summary>
        /// Deserializes into a separate instance. A null result is returned as is, and with
        /// Initialize set the parsed plan is returned without touching this one. State is copied
        /// into this only when the plan names match; otherwise a message is shown.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo item = new PlanInfo();
            item = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, item);
            if (item == null)
            {
                return item;
            }
            if (Initialize)//如果是做为初始化 则不调用 直接返回
            {
                return item;
            }
            if (item.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return item;
            }

            this.SetConf(item);
            return item;
        }

        /// <summary>
        /// Copies the top-level settings, then merges ExpandInfo through SetInfo, creating it first
        /// if this plan has none.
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
            // Groups are matched by S_GroupName, and Find takes the first match. A matched group
            // receives the incoming settings and a copied SelectIndex list; an unmatched incoming
            // group is added as the same object. Groups present only here are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup group = this.ListGroup.Find(match => match.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                
                if (group!=null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.SelectIndex = new List<int>(item.SelectIndex);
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
        #endregion


    }

    /// <summary>
    /// Pairs a group's settings with the position indices it bets on.
    /// </summary>
    [Serializable()]
    public class PlanGroup :IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public List<int> SelectIndex { get; set; }
    }


}
