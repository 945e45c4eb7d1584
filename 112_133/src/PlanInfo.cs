/*
 * Defines a bet plan that watches one position across recent draws and bets on the numbers that
 * have not shown there. Settings round-trip through XML: GetConf serializes the object, and
 * SetConf(string, bool) deserializes text and, when the plan names match, merges it into this
 * instance through SetConf(PlanInfo). GetBetData lazily builds a Template_GroupAlone and sets
 * CreateBetContent as its content callback, so bet lines come from each PlanGroup's draw history.
 * Runtime-only members such as WinningStop, the last bet result and the draw cache are marked
 * XmlIgnore and are not saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OpenForYouyi;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;



namespace _133_指定位置统计号码
{
    public class PlanInfo :  IPlanBet
    {

        #region IPlanBet 成员

        private I_UC_control UC_Control_;

        /// <summary>
        /// Each read builds a new UC_PlanConf initialized for PK10, whatever S_GameType holds, and
        /// replaces the field, so a caller holding an earlier control keeps a separate instance.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                (UC_Control_ as UC_PlanConf).initialize(GameType.PK10);
                return UC_Control_;
            }

        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // A new list on every read, so changes a caller makes to it do not affect the plan.
            get
            {
                return new List<GameType>() {
                    GameType.PK10, GameType.PK10kaijiang, GameType.CQSSC, GameType.xyft
                };
            }
        }



        private GameType S_GameType_;

        public GameType S_GameType 
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            // Constant identifier, identical for every instance and not written to the XML.
            get { return "{94EA4013-C0CF-40E4-AAA5-EDEE267288B0}"; }  
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "位置遗漏统计"; }
        }

         [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.普通; }
        }

        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }



        private int S_MonitorGameIndex_;

        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }


        private PlanExpandInfo ExpandInfo_;

        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }



        /// <summary>
        /// Members marked XmlIgnore, such as the supported games and the runtime bet state, are
        /// left out of this text, which SetConf(string, bool) reads back.
        /// </summary>
        public string GetConf()
        {
            string xml= Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        private BetPlanMode S_PlanMode_;

        /// <summary>
        /// 下注模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        private QiQiGunConf S_QQGconf_;

        /// <summary>
        /// 棋棋滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }


        private double S_GetMoneyEnd_ = 0;
        /// <summary>
        /// 盈利结束 0为禁用
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }


        double S_LostMoneyEnd_ = 0;
        /// <summary>
        /// 亏损结束 0为禁用
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a copy typed as IPlanGroup, or an empty list when no groups are loaded, so
            // adding to the result leaves ListGroup unchanged.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool S_OpenState_;

        /// <summary>
        /// 获取或设置开启状态
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        private bool Winning_stop;

        [XmlIgnore]
        public bool WinningStop
        {
            get { return Winning_stop; }
            set { Winning_stop = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }
        #endregion


        /// <summary>
        /// Default plan label; a loaded configuration replaces it through S_Index.
        /// </summary>
        String S_Index_ = "方案137";

        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;

        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first use and reused afterwards.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools() ;
                }
                return Tools_;
            }
        }

        /// <summary>
        /// The template and its OnCreateBetContent callback are set up only once; later calls reuse
        /// them, and the template's result for planItem is passed straight back.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }

            return TemplatePlan.GetBetData(planItem, this);
            
        }

        /// <summary>
        /// 方案未出的数量计算
        /// </summary>
        public int NoApperNum
        {
            get { return NoApperNum_; }
            set { NoApperNum_ = value; }
        }

        /// <summary>
        /// Copied by SetConf(PlanInfo) and saved in the XML; CreateBetContent bets only when
        /// exactly this many numbers are missing.
        /// </summary>
        private int NoApperNum_=0;
       
        /// <summary>
        /// Returns null when the draw log cannot be fetched, and an empty list when the missing
        /// count differs from NoApperNum, so callers can tell the two apart.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            
           
            PlanGroup itemPlan = (PlanGroup)group;
           
          
                //获取 最近 10期 开奖号码
                List<Struct_WinningLogInfo> winnning_history = itemPlan.Winhistory;
              
                // The group's cached history goes in by ref and comes back updated, asking for the
                // last 10 draws in descending order; it is stored on the group so the next call
                // starts from it.
                if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemPlan.PlanInfo, ref winnning_history, 10, true, SortOrder.Descending))
                {
                    itemPlan.Winhistory = winnning_history;


                    List<string> betList = new List<string>();
                    // Starts from every number the game can produce; each draw then removes the
                    // number it showed at the chosen position, leaving those absent from all the
                    // draws.
                    List<int> hasApper = StaticTools.GetGameScopeNum(S_GameType);

                    
                    foreach (Struct_WinningLogInfo logItem in itemPlan.Winhistory)
                    {
                        //用户选择的位置 上一期出的号码
                        int num = 0;
                        // SelectIndex 0 takes the draw's largest number; any other value is a
                        // 1-based position, so 3 reads GameNum[2].
                        if (itemPlan.SelectIndex==0)
                        {
                            if (S_GameType == GameType.PK10)
                                num = logItem.GameNum.Max();
                            else if (S_GameType == GameType.PK10kaijiang)
                                num = logItem.GameNum.Max();
                            else if (S_GameType == GameType.xyft)
                                num = logItem.GameNum.Max();
                            else if (S_GameType == GameType.CQSSC)
                                num = logItem.GameNum.Max();
                        }
                        else
                        {
                             num = logItem.GameNum[itemPlan.SelectIndex - 1];
                        }
                        // Removing a number already removed leaves the list unchanged, so a number
                        // repeated across draws counts once.
                        hasApper.Remove(num);
                    }
                    //未出的号码数量等于设定值时 下注这些未出的号码
                    if (hasApper.Count == NoApperNum)

                    {
                        // Reached when, for example, a 10-number scope loses 8 distinct numbers
                        // over the 10 draws, leaving 2, and NoApperNum is 2; two bets follow.
                        string loationStr = GameTools.GetLocationChinese(S_GameType, itemPlan.SelectIndex);
                    // The bets go on the missing numbers, each written as the position label, a
                    // space, then the number.
                    StaticTools.GetGameScopeNum(S_GameType).ForEach(a =>
                    {
                        // Walking the fresh scope list rather than hasApper gives the bets the
                        // scope's order.
                        if (hasApper.Contains(a))
                        {
                            betList.Add(loationStr + " " + a);
                        }
                    });
                    }
                    return betList;
                }

                return null;
        }

        private Template_GroupAlone TemplatePlan;

       

        public double ResetBetMoney()
        {
            double value = 0;
            // Resets the stake state of each group; the returned value is always 0.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return value;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a fresh object so that this instance changes only after the checks
            // below pass.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            {
                return info;
            }

            // With Initialize set, the loaded plan is returned as is and this instance is left
            // untouched.
            if (Initialize)
            {
                //初始化方案
                return info;
            }
            // A plan saved under another name is refused with a message and not applied, though
            // the loaded object is still returned.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // The loaded settings are applied here, but the caller receives the deserialized
            // object, not this instance.
            this.SetConf(info);

            return info;
        }

        public void SetConf(PlanInfo info)
        {
            // Scalar settings are overwritten unconditionally, NoApperNum included.
            S_GameType = info.S_GameType;

            S_OpenState = info.S_OpenState;

            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // An incoming null ExpandInfo keeps the current one; otherwise it is merged through
            // SetInfo into the existing object, created first if absent.
            if (info.ExpandInfo !=null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;

            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            this.NoApperNum = info.NoApperNum;



            if (ListGroup == null)
            {
                //初始化
                ListGroup = new List<PlanGroup>();

            }
            PlanGroup group;
            // Groups are matched by S_GroupName: a match is updated in place and keeps its draw
            // history, an unmatched incoming group is added itself, and groups absent from info
            // stay as they are.
            foreach (var item in info.ListGroup)
            {
                group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                   group.SelectIndex = item.SelectIndex;
                    continue;
                }
              ListGroup.Add(item);
            }
        }

        #region IPlanBase 成员


        public string Help()
        {
            // Shows a message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion
    }
}
