/*
 * Defines a PK10-only group bet plan whose settings round-trip through XML and whose bet content
 * skips positions taken from recent draws. GetBetData hands this plan to a lazily built
 * Template_GroupAlone whose OnCreateBetContent hook is CreateBetContent. That hook reads draw
 * history through Tools, caches history and chosen positions on the PlanGroup, and returns
 * location-and-number strings. GetConf serializes the plan. SetConf parses XML and merges it into
 * the live instance, matching groups by name so runtime state on existing groups is kept.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;

namespace _132_号码追踪排除位置_Plan
{
public class PlanInfo : IPlanBet
{

        private I_UC_control UC_Control_ = null;
        /// <summary>
        /// Every read builds a new UC_PlanConf initialized for PK10 and overwrites UC_Control_, so
        /// two reads return different instances.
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
        public List<GameType> R_SupportGame
        {
            get
            {
                // The list is rebuilt on each read and holds only PK10.
                var list = new List<GameType>() {GameType.PK10 };
                return list;
            }
        }
        private GameType gameType;

        public GameType S_GameType
        {
            get
            {
                return gameType;
            }
            set
            {
                gameType = value;
            }
        }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{E72CE6D1-9F1E-4ADF-A10D-E083157C1FA9}";
            }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "号码追踪排除位置";
            }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.PT_Group;
            }
        }
        /// <summary>
        /// Defaults to "方案132" until set directly or copied in by SetConf.
        /// </summary>
        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        private string S_Index_ = "方案132";
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        
        

        private int monitorGameIndex;

        public int S_MonitorGameIndex
        {
            get
            {
                return monitorGameIndex;
            }
            set
            {
                monitorGameIndex = value;
            }
        }
        

        private PlanExpandInfo expandInfo;

        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return expandInfo;
            }
            set
            {
                expandInfo = value;
            }
        }

        /// <summary>
        /// Writes every public read/write property not marked XmlIgnore. Groups, money limits,
        /// NeedNum and ExpandInfo are saved; history, caches and Tools are not.
        /// </summary>
        public string GetConf()
        {
            string strConf = Class_Serialize.XmlSerializeObject(this);
            return strConf;
        }
        

        private BetPlanMode planMode;//记录方案模式(递增和平均)
        public BetPlanMode S_PlanMode
        {
            get
            {
                return planMode;
            }
            set
            {
                planMode = value;
            }
        }

        private QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return qqgConf;
            }
            set
            {
                qqgConf = value;
            }
        }

        private double getMoneyEnd;

        public double S_GetMoneyEnd
        {
            get
            {
                return getMoneyEnd;
            }
            set
            {
                getMoneyEnd = value;
            }
        }

        private double lostMoneyEnd;

        public double S_LostMoneyEnd
        {
            get
            {
                return lostMoneyEnd;
            }
            set
            {
                lostMoneyEnd = value;
            }
        }

        /// <summary>
        /// Returns a new list on each read, empty when ListGroup is null, so changes to the result
        /// never reach ListGroup.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        
        private bool openState;

        public bool S_OpenState
        {
            get
            {
                return openState;
            }
            set
            {
                openState = value;
            }
        }

        private bool winningStop = false;

        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return winningStop;
            }
            set
            {
                winningStop = value;
            }
        }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;



        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return lastBetDataResult;
            }
            set
            {
                lastBetDataResult = value;
            }
        }


        private List<PlanGroup> listGroup;

        public List<PlanGroup> ListGroup
        {
            get
            {
                return listGroup;
            }
            set
            {
                listGroup = value;
            }
        }

        private GameTools tools;

        private GameTools Tools_
        {
            get
            {
                return tools;
            }
            set
            {
                tools = value;
            }
        }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Tools is created on first read and then reused; it is never serialized.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// NeedNum is how many distinct positions CreateBetContent collects to exclude. The history
        /// request asks for NeedNum + 20 draws so that repeats still leave enough pairs.
        /// </summary>
        private int needNum = 0;

        public int NeedNum
        {
            get
            {
                return needNum;
            }
            set
            {
                needNum = value;
            }
        }

        private Template_GroupAlone templatePlan = null;

        private Template_GroupAlone TemplatePlan
        {
            get
            {
                return templatePlan;
            }
            set
            {
                templatePlan = value;
            }
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and its callback wired before first use; later calls
            // reuse the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 得到内容回调函数
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
        {
            // The cast requires a PlanGroup; any other IPlanGroup implementation throws
            // InvalidCastException here.
            var ljkj = (PlanGroup)group;
            var ListBetContent = new List<string>();
 
                var XinQuList = ljkj.Winhistory;
                // The cached history is passed by ref through a local and only stored back after
                // success. On false the method returns null and leaves Winhistory and LastApperNum
                // unchanged.
                if (Tools.GetInGameIndexLastWinnLog(S_GameType,ExpandInfo.UserPort, planItem, ljkj.PlanInfo, ref XinQuList, NeedNum+20, true, SortOrder.Descending) == false)
                {
                    return null;
                }
                ljkj.Winhistory = XinQuList;
                List<int> int_num = new List<int>();
            // After a loss, the previous exclusion set is reused if one exists and the group's
            // BetMoney is not at its cut end. A win, an empty cache or IsCutEnd forces a fresh
            // set.
            if ((planItem.LastIsWin == false && ljkj.LastApperNum != null && ljkj.LastApperNum.Count > 0 )&& ljkj.PlanInfo.BetMoney.IsCutEnd==false)
            {
                int_num = new List<int>(ljkj.LastApperNum);
            }
                else
                {
                    // Each log entry is compared with the one after it. For example, with
                    // SelectLoation 3 and entry 1 GameNum [5,2,8,…], indexNum is 8. If entry 0
                    // GameNum is [1,8,…], FindIndex gives 1 and NowNum is 2.
                    for (var XinQu = 0; XinQu < XinQuList.Count; XinQu++)
                    {
                        if(XinQu+1< XinQuList.Count)
                        {
                            var indexNum = XinQuList[XinQu + 1].GameNum[ljkj.SelectLoation - 1];
                            // When the number is missing from the entry, FindIndex returns -1, so
                            // NowNum becomes 0 and is collected like any position.
                            var NowNum = XinQuList[XinQu].GameNum.FindIndex(a => a == indexNum) + 1;
                            if (!int_num.Contains(NowNum))
                            {
                                int_num.Add(NowNum);
                                // Collection stops once NeedNum distinct positions are found. With
                                // NeedNum 0 the first position still gets added, because 1 >= 0
                                // only triggers the break afterwards. Short history yields fewer
                                // positions.
                                if (int_num.Count >= NeedNum)
                                {
                                    break;
                                }
                            }
                        }
                        
                    }
                }
                // A copy is stored, so later changes to int_num do not alter the cache that the
                // loss branch reuses.
                ljkj.LastApperNum = new List<int>(int_num);

            // The number bet is the current item's winning number at the group's one-based
            // location.
            int Num = planItem.WinningNums[ljkj.SelectLoation - 1];
            // Every game location not in int_num produces one "location number" string. With
            // int_num {2,5}, all locations except 2 and 5 get an entry with the same Num.
            foreach (var Index in StaticTools.GetGameScopeLoation(S_GameType))
            {
                if (int_num.Contains(Index) == false)
                {
                    var bindex = GameTools.GetLocationChinese(S_GameType, Index);
                    ListBetContent.Add(bindex + " " + Num);
                }
            }

            return ListBetContent;
        }

        /// <summary>
        /// Resets each group's BetMoney content. lostMoney is never changed, so the result is
        /// always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double lostMoney = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return lostMoney;
        }
        
        /// <summary>
        /// Initialize returns the freshly parsed object without touching this instance. So do a
        /// null parse and a plan-name mismatch, the latter after a message box. Only a matching
        /// name is merged into this, and the parsed object, not this, is returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
             PlanInfo planConf = new PlanInfo();
            //planInfo参数赋值
           planConf= (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planConf);
            if (planConf == null)
            {
                return planConf;
            }

            if (Initialize)
            {
                return planConf;
            }

            if (planConf.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return planConf;
            }
            SetConf(planConf);
            return planConf;
        }

        /// <summary>
        /// Scalar settings are overwritten outright, including S_QQGconf by reference. ExpandInfo
        /// is merged through SetInfo, created if absent, and left as is when the source has none.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if(ExpandInfo==null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            NeedNum = info.NeedNum;
            if(ListGroup ==null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match gets its PlanInfo and SelectLoation
            // updated but keeps its Winhistory and LastApperNum. An unmatched source group is
            // appended by reference. Groups missing from the source stay in the list.
            foreach (var item in info.ListGroup)
            {
                var getItem = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (getItem!=null)
                {
                    getItem.PlanInfo.SetConf(item.PlanInfo);
                    getItem.SelectLoation = item.SelectLoation;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
            
        }

        /// <summary>
        /// Only shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
}
}
