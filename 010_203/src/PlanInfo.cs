/*
 * Defines a bet plan that stores its settings and groups as XML and builds bet lines from them.
 * GetConf serializes the plan, and SetConf(string, bool) parses such text and merges it into the
 * live instance when the plan names match, matching groups by group name. GetBetData hands the
 * work to a Template_GroupAlone that is created on first use, with CreateBetContent as its content
 * callback. CreateBetContent turns each group's follow number into a draw position and pairs that
 * position with each of the group's bet entries. The plan supports one game type, the same one its
 * configuration control is initialized with.
 */
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using System.Windows.Forms;
using Class_tools;

namespace _203_号码追踪_切换
{
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Every read builds a new UC_PlanConf, initializes it for GameType.北京赛车 and overwrites
            // the stored field, so callers get a fresh control each time rather than a cached one.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 32位
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{2F520712-D9A9-4E78-9149-329433DFD73C}"; } }

        [XmlIgnore]
        public string R_PlanName { get { return "号码追踪_切换"; } }

        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.组合投注; } }

        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        private string S_Index_;
        /// <summary>
        /// 方案标题
        /// </summary>
        public string S_Index
        {
            // Falls back to "方案012" when the stored title is null, empty or whitespace, so a blank
            // title is never returned.
            get
            {
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案012";
                }
                else return S_Index_;
            }
            set { S_Index_ = value; }
        }
        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex { get { return S_MonitorGameIndex_; } set { S_MonitorGameIndex_ = value; } }

        private PlanExpandInfo ExpandInfo_;

        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }
        /// <summary>
        /// Produces the XML text that SetConf(string, bool) parses back.
        /// </summary>
        public string GetConf()
        {
            string s = Class_Serialize.XmlSerializeObject(this);
            return s;
        }
        /// <summary>
        /// Scalar settings are overwritten. ExpandInfo is updated in place, and created first if it
        /// is missing, but left alone when the source has none. Groups are matched by S_GroupName:
        /// a match has its settings, follow number and bet number updated, and an unmatched source
        /// group is appended by reference. Groups that only this instance holds are kept, so if
        /// this holds A and B and the source holds B and C, the result is A, the updated B, and C.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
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
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup gitem = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (gitem != null)
                {
                    gitem.PlanInfo.SetConf(item.PlanInfo);
                    gitem.FollowNum.SetConf(item.FollowNum, false);
                    gitem.BetNum.SetConf(item.BetNum, false);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Returns the parsed copy, never this instance. With Initialize set, or when the plan
        /// names differ (after a message box), this instance is left unchanged. Only a matching
        /// name merges the parsed settings in.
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
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            else
            {
                SetConf(info);
                return info;
            }


        }

        private BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode { get { return S_PlanMode_; } set { S_PlanMode_ = value; } }

        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf { get { return S_QQGconf_; } set { S_QQGconf_ = value; } }

        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd { get { return S_GetMoneyEnd_; } set { S_GetMoneyEnd_ = value; } }

        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd { get { return S_LostMoneyEnd_; } set { S_LostMoneyEnd_ = value; } }

        [XmlIgnore ]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Builds a new list on each read, and an empty one when ListGroup is null, so adding
            // or removing items in the result does not change ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else return ListGroup.ToList<IPlanGroup>();
            }
        }

        private List<PlanGroup> ListGroup_;
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        [XmlIgnore]
        private GameTools Tools_;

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

        [XmlIgnore]
        public double MarkMoney
        {
            get;
            set;
        }


        /// <summary>
        /// 在使用这个计划之前必须先运行一次获取类型的类
        /// </summary>
        private Template_GroupAlone TemplatePlan;

        /// <summary>
        /// 计划方案自定义投注方法
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            #region 自定义投注
            // The template is built once and wired to CreateBetContent, which supplies the bet
            // lines for a group. Later calls reuse the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
            #endregion
        }
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Because of this cast, every group passed here must be a PlanGroup.
            PlanGroup planGroup = (PlanGroup)group;
            List<string> list = new List<string>();
            int FollowNum = Tu_string.TryParseInt(planGroup.FollowNum.GetDisposeLoation(planItem.LastIsWin,planItem.GameIndex), false);
            // FindIndex is zero-based and gives -1 when the number is absent. So index is the
            // 1-based position of the follow number in the draw, or 0 when it was not drawn; for
            // example, a draw of 3, 7, 1 with follow number 7 gives index 2.
            int index = planItem.WinningNums.FindIndex(a => a == FollowNum) + 1;
            string strLoaction = GameTools.GetLocationChinese(S_GameType, index);
            // The bet text is split on '-', and each piece becomes one line made of the location
            // name, a space and the formatted piece. Pieces that pass IsNumber_K use
            // FormatBallNum, and the rest use FormatBallNum_ShuangMian with the same position.
            foreach (var item in planGroup.BetNum.GetDisposeLoation(planItem.LastIsWin,planItem.GameIndex).ObjectToListString("-"))
            {
               
                if (item.IsNumber_K())
                {
                    list.Add(strLoaction + " " + GameTools.FormatBallNum(S_GameType, item,false));
                }
                else
                {
                    list.Add(strLoaction + " " + GameTools.FormatBallNum_ShuangMian(planItem, index, item));
                }
            }
            
             return list;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        private bool S_OpenState_;
        /// <summary>
        /// 开启状态
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }
        [XmlIgnore]
        public bool WinningStop
        {
            get;
            set;
        }
        
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex;

        /// <summary>
        /// Resets each group's bet-money content in place. ListGroup must be set first, since it is
        /// iterated without a null check.
        /// </summary>
        public double ResetBetMoney()
        {
            double betMoney = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return betMoney;
        }
        public List<GameType> R_SupportGame
        {
            get
            {
                // Builds a new single-entry list on each read, holding the same game that
                // UC_Control initializes its control for.
                return new List<GameType>() { GameType.北京赛车 };
            }
        }
        private GameType S_GameType_;
        public GameType S_GameType
        {
            get
            {
                return S_GameType_;
            }
            set
            {
                S_GameType_ = value;
            }
        }


    }
}
