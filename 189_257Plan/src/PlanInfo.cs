/*
 * Defines a pk10 betting plan that, for each group, reads the number at a chosen position in the
 * two latest draws, takes the last digit of their sum and of their difference, and bets every
 * other number on the group's chosen locations. GetBetData hands a template the CreateBetContent
 * callback, whose signature takes a plan item and a group; the group keeps the fetched draw
 * history between calls. GetConf and the SetConf overloads move settings through XML, and the
 * string SetConf applies a loaded configuration onto this instance only when it is not an
 * initialization load and the plan names match.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;

namespace _257_前两期位置加减杀号投位置_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default index text; deserialization and SetConf overwrite it through S_Index.
        /// </summary>
        private string S_Index_ = "方案257";

        public PlanInfo()
        {
        }

        #region 接口上的实现
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Each read builds a new control, initializes it for pk10 and replaces the stored one,
            // so callers get a fresh instance every time.
            get
            {
                this.UC_Control_ = new _257_前两期位置加减杀号投位置_Plan.UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);

                return this.UC_Control_;
            }
        }

        /// <summary>
        /// XmlIgnore on this and the other read-only properties keeps fixed values and runtime
        /// state out of the XML that GetConf produces.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>()
                        {
                            GameType.pk10
                        };
            }
        }

        private GameType gameType_;
        public GameType S_GameType
        {
            get{return gameType_;}
            set{gameType_ = value;}
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{3200779A-25EB-4322-BD3A-C976DB2EB5D2}";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "前两期位置加减杀号投位置";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.LotteryAnalyse;
            }
        }

        public string S_Index
        {
            get
            {
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        private int monitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get {return monitorGameIndex_;}
            set{monitorGameIndex_ = value;}
        }

        private PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get{return expandInfo_;}
            set{expandInfo_ = value;}
        }

        public string GetConf()
        {
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        private BetPlanMode planMode_;
        public BetPlanMode S_PlanMode
        {
            get{return planMode_;}
            set{planMode_ = value;}
        }

        private QiQiGunConf qqgConf_;
        public QiQiGunConf S_QQGconf
        {
            get{return qqgConf_;}
            set{qqgConf_ = value;}
        }

        private double getMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get {return getMoneyEnd_;}
            set{getMoneyEnd_ = value;}
        }

        private double lostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get{return lostMoneyEnd_;}
            set{lostMoneyEnd_ = value;}
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns an empty list when no groups are loaded, otherwise a new list holding the
            // same group objects, so adding to it does not change ListGroup.
            get
            {
                if(this.ListGroup == null)
                {
                    return new List<IPlanGroup>() ;
                }

                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool openState_;
        public bool S_OpenState
        {
            get{return openState_;}
            set{openState_ = value;}
        }

        private bool winningStop_;
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop_; }
            set { winningStop_ = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult_;
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get{return lastBetDataResult_;}
            set{lastBetDataResult_ = value;}
        }
        #endregion

        private List<PlanGroup> listGroup_;
        public List<PlanGroup> ListGroup
        {
            get { return listGroup_; }
            set { listGroup_ = value; }
        }

        private GameTools gameTools_;
        private GameTools Tools_
        {
            get { return gameTools_; }
            set { gameTools_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and kept for later reads.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }

                return Tools_;
            }
        }

        private Template_GroupAlone templatePlan_;
        private Template_GroupAlone TemplatePlan
        {
            get { return templatePlan_; }
            set { templatePlan_ = value; }
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once per instance and wired to CreateBetContent, so later
            // calls reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup _group = (PlanGroup)group;
            List<Struct_WinningLogInfo> WinningHis = _group.Winhistory;
            // Requests the last two draws in descending order, filling the group's cached history
            // by reference; if the call fails, this group produces no bet content.
            if(!Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, _group.PlanInfo, ref WinningHis, 2,true,SortOrder.Descending))
            {
                return null;
            }
            _group.Winhistory = WinningHis;

            // SelectIndex is one-based, so a value of 1 reads the first number of each draw;
            // entries 0 and 1 come from the history the call above filled.
            int _last = _group.Winhistory[0].GameNum[_group.SelectIndex - 1];
            int _last2 = _group.Winhistory[1].GameNum[_group.SelectIndex - 1];

            // Keeps only the last character of the number's text, so the sign of the difference
            // drops out: 3 and 7 give sum 10 → 0 and difference -4 → 4.
            int res1 = (_last + _last2).ToString().ToArray().Last().ToString().TryParseInt();
            int res2 = (_last - _last2).ToString().ToArray().Last().ToString().TryParseInt();
            // A last digit of 0 becomes 10, so in the example above the excluded numbers are 10
            // and 4; draws of 7 and 5 give 2 both ways, so only 2 is excluded.
            if (res1 == 0)
            {
                res1 = 10;
            }
            if (res2 == 0)
            {
                res2 = 10;
            }

            List<string> betList = new List<string>();
            // Each chosen location gets one entry per number left in the game's range, written as
            // the location text, a space and the number.
            _group.BetLocation.ForEach(a =>
                {
                    string loaStr = GameTools.GetLocationChinese(this.S_GameType, a);
                    StaticTools.GetGameScopeNum(this.S_GameType).ForEach(n =>
                        {
                            if (n != res1 && n != res2)
                            {
                                betList.Add(loaStr + " " + n);
                            }
                        });
                });

            return betList;
        }

        public double ResetBetMoney()
        {
            double sumbetMoney = 0d;
            // Clears the bet-money content of every group's settings.
            foreach(PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return sumbetMoney;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // An empty instance is handed to XmlDeserialization and the result is cast back; a
            // null result goes straight back to the caller.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }

            // On initialization the loaded object is returned as is and this instance stays
            // unchanged.
            if (Initialize)
            {
                return info;
            }

            // Refuses to apply settings saved by a different plan, showing a message box but still
            // returning the loaded object.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            SetConf(info);
            return info;
        }

        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, creating it first if
            // absent; a null incoming value leaves the current one untouched.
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

            // Groups are matched by group name: a match takes the incoming settings, selected
            // index and a copy of the location list, so the two plans never share that list; an
            // unmatched group is added by reference. Groups absent from info are kept, and with
            // duplicate names Find updates only the first.
            foreach (var item in info.ListGroup)
            {
                PlanGroup group = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.SelectIndex = item.SelectIndex;
                    group.BetLocation = new List<int>(item.BetLocation);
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

    /// <summary>
    /// One group of the plan: its settings, the one-based position read from each draw, the
    /// locations to bet on, and a cached draw history.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo_; }
            set { planInfo_ = value; }
        }

        private int selectIndex_;
        public int SelectIndex
        {
            get { return selectIndex_; }
            set { selectIndex_ = value; }
        }

        /// <summary>
        /// Location codes that CreateBetContent turns into text with GetLocationChinese, one set of
        /// bets per entry.
        /// </summary>
        private List<int> betLocation_;
        public List<int> BetLocation
        {
            get { return betLocation_; }
            set { betLocation_ = value; }
        }

        /// <summary>
        /// Filled and reused by CreateBetContent through a ref argument; XmlIgnore keeps it out of
        /// saved configurations.
        /// </summary>
        private List<Struct_WinningLogInfo> winhistory_;
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return winhistory_; }
            set { winhistory_ = value; }
        }
    }
}
