/*
 * Holds one betting plan's settings and turns them into bet strings. The settings go out as XML
 * through GetConf and come back through the string SetConf, which merges them into the live object
 * by group name. GetBetData hands this plan to a lazily built Template_GroupAlone, which calls
 * CreateBetContent for each group. A group either repeats its last lost bet content, while its
 * NoWinApperNum counter stays below CutNum - 1, or pairs the winning numbers at its SelectIndex
 * positions with every position in BetLocation. PlanGroup carries each group's positions and that
 * counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using OpenForYouyi.Template;

namespace _219_位置投注_N期换号
{
    /// <summary>
    /// Implements IPlanBet; settings not marked XmlIgnore make up the saved configuration.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf for pk10 and overwrites the
                // field, so every caller gets a fresh control.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }

        }
        /// <summary>
        /// The R_ members are fixed identity values, marked XmlIgnore so they stay out of the saved
        /// XML.
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{6C2E2BA6-9713-4981-892F-55E74D2B6E95}";
            }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置投注_N期换号";
            }

        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.数字;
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
        /// <summary>
        /// 获取当前方案配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            string P_ConentXml;
            // Serializes the whole object, so its public settings and ListGroup with every group's
            // positions and counters go into the returned XML.
            P_ConentXml = Class_tools.Class_Serialize.XmlSerializeObject(this);

            return P_ConentXml;
        }


        /// <summary>
        /// 初始化配置
        /// </summary>
        public void SetConf( PlanInfo info)
        {
            // Copies the loaded plan's top-level settings over this instance; groups are merged
            // rather than replaced further down.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo, creating one first when this plan has none; a
            // null source ExpandInfo leaves the current one as it is.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) { this.ExpandInfo = new PlanExpandInfo(); }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) { this.ExpandInfo = new PlanExpandInfo(); }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.DotAdd = info.DotAdd;
            this.CutNum = info.CutNum ;
            // Creates the list if needed so the name lookup below has something to search.
            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }
            //重新设置组下项目
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match takes the loaded open state, bet
                // money, monitor index, follow count and position lists, but keeps its own
                // GroupIndex and NoWinApperNum. Groups with no match are appended as they are, and
                // groups missing from the loaded plan stay in place.
                PlanGroup _planINfo = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (_planINfo != null)
                {
                    _planINfo.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    _planINfo.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney,false);
                    _planINfo.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;

                    _planINfo.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    // New lists are built so later edits to the loaded plan's lists don't reach
                    // this group.
                    _planINfo.SelectIndex = new List<int>( item.SelectIndex);
                    _planINfo.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
                  
            }

        }
     
        /// <summary>
        /// 设置改变方向配置，为string CONF
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">是否初始化配置到界面上</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Returns null when deserialization yields null. With Initialize set, it returns the
            // parsed plan and leaves this one untouched. Otherwise it merges the parsed plan into
            // this one, unless the names differ, and returns the parsed object rather than this.
            PlanInfo info_ = new PlanInfo();
           info_ =  (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info_);
            if (info_ == null) { return info_; }
            if(Initialize )
            {
                return info_;
            }
            if (info_.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info_;
            }
            else
            {
                SetConf(info_);
                return info_;
            }
           
            
        }

        #region 属性区域
  
        private string S_Index_;
        public string  S_Index
        {
            get
            {
                // A blank or whitespace value reads as "方案001", so the getter never returns an
                // empty name, while the field keeps what was set.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案001";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }

        }
     
        //pk10;ssc;nc;klc

        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }



        /// <summary>
        /// 计划辅助面板参数
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        private BetPlanMode S_PlanMode_;
        /// <summary>
        /// 方案倍投模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        private QiQiGunConf S_QQGconf_;
        /// <summary>
        /// QiQi滚的配置信息
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }


        private double S_GetMoneyEnd_;
        /// <summary>
        /// 方案内进入挂机的必偿金额
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }


        private double S_LostMoneyEnd_;
        /// <summary>
        /// 方案内进入挂机的止损金额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }


        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each call, so adding to it doesn't change ListGroup,
                // although the group objects themselves are shared.
                if (this.ListGroup == null) { return new List<IPlanGroup>(); }

                return this.ListGroup.ToList<IPlanGroup>();
            }

        }

        private List<PlanGroup> ListGroup_;
        /// <summary>
        /// 计划分组；显示出来的
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        private GameTools Tools_;
        [XmlIgnore]
        private GameTools Tools_get
        {
            get
            {
                // Built on first use and reused afterwards; CreateBetContent reads winning numbers
                // through it.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_; 
            }

            set { Tools_ = value; }
        }

        [XmlIgnore]
        public GameTools Tools
        {
            get { return Tools_get; }
        }




        /// <summary>
        /// - - - - - - - - - - - - - - 马点 - - - - - -- - - - - -
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }

        private bool DotAdd_;
        /// <summary>
        /// 漏点启用(不支持值追投时开启)？
        /// </summary>
        public bool DotAdd
        {
            get { return DotAdd_; }
            set { DotAdd_ = value; }
        }

        private int CutNum_;

        /// <summary>
        /// 漏点的次数
        /// </summary>
        public int CutNum
        {
            get { return CutNum_; }
            set 
            { 
                CutNum_ = value;
            }
        }
        /// <summary>
        /// Created on the first GetBetData call and kept for later calls.
        /// </summary>
        private Template_GroupAlone  TemplatePlan;

        #endregion

        #region 方法

        /// <summary>
        /// 获取下注内容
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The callback is attached only once, when the template is first built, so every later
            // call reuses the same hook.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, (IPlanBet)this);
        }
      

        private List<string>  CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {

            PlanGroup myGoup = (PlanGroup)group;
            List<string> betList = new List<string>();
            // Repeats the lost content only when every check holds: the counter is below CutNum -
            // 1, DotAdd is on, the last draw was not a win, lost content exists and BetMoney is
            // not cut-ended. With CutNum 3, the counter values 0 and 1 pass, so there are at most
            // two repeats in a row. With CutNum 1 or less, the check 0 < 0 fails and nothing is
            // ever repeated.
            if (myGoup.NoWinApperNum < CutNum - 1 && DotAdd && !planItem.LastIsWin && myGoup.PlanInfo.O_LostBetContent != null && myGoup.PlanInfo.O_LostBetContent.Count >0 && !myGoup.PlanInfo.BetMoney.IsCutEnd)
            {
               

                // Each stored lost bet is cut by GetLeft_k at "@" and trimmed, and the counter
                // then records one more repeat.
                myGoup.PlanInfo.O_LostBetContent.ForEach(a => betList.Add(Class_tools.Tu_string.GetLeft_k(a.BetContet, "@").Trim()));
                myGoup.NoWinApperNum++;
            }
            else
            {
                // Any fall-through, such as a win or DotAdd being off, restarts the repeat count
                // at zero.
                myGoup.NoWinApperNum = 0;
                // Reads the winning numbers at the SelectIndex positions, then writes "<location
                // name> <number>" for each BetLocation in turn. For example, BetLocation [1,2]
                // with targets [3,7] gives four strings, grouped by location.
                List<int> targetNums = Tools.GetLocationWinningNums(planItem.WinningNums, myGoup.SelectIndex);
                myGoup.BetLocation.ForEach(a =>
                    {
                        // The location name depends on S_GameType, so the game type must be set
                        // before bets are built.
                        var locationStr= GameTools.GetLocationChinese(S_GameType,a);//获取位置中文
                        targetNums.ForEach(b => betList.Add(locationStr+" " + b));
                        
                    }
                    );
            }

            return betList;
            

        }

        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");

            return "";
        }


        #endregion
        

        #region 辅助项目
      
        private  bool S_OpenState_;
        /// <summary>
        ///  true 启用  false  不启用
        /// </summary>
        public  bool  S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }


        [XmlIgnore]
        private bool WinningStop_;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }


        [XmlIgnore]
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        /// <summary>
        /// 注意 不可再该属性直接改变值，以免对对象直接进行了相加运算
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }


        private string O_LastBetDataResultGameIndex_;
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex
        {
            get { return O_LastBetDataResultGameIndex_; }
            set { O_LastBetDataResultGameIndex_ = value; }
        }

        /// <summary>
        /// 重置计划
        /// </summary>
        public double ResetBetMoney()
        {
            // Clears each group's BetMoney state; allMoney is never changed, so the return value
            // is 0.
            double allMoney = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return allMoney;
        }
        #endregion

        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list of the four supported games is returned on each read.
                return new List<GameType>() { GameType.pk10 ,GameType.ssc,GameType.nc,GameType.klc};
            }
        }

        /// <summary>
        /// Used by CreateBetContent to name bet positions; it is copied over by SetConf(PlanInfo).
        /// </summary>
        public GameType S_GameType {
            get;
            set; }
    }
    /// <summary>
    /// Per-group settings plus a running counter; this type is stored in ListGroup and serialized
    /// with the plan.
    /// </summary>
    [Serializable]
    public class PlanGroup:IPlanGroup
    {
        private Struct_PlanGroup PlanInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        private int GroupIndex_;
        public int GroupIndex
        {
            get { return GroupIndex_; }
            set { GroupIndex_ = value; }
        }


        /// <summary>
        /// Positions whose winning numbers become the bet numbers in CreateBetContent.
        /// </summary>
        private List<int> SelectIndex_;
        /// <summary>
        /// 选择的位置编号
        /// </summary>
        public List<int> SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }

        /// <summary>
        /// Positions that each receive every number read from SelectIndex.
        /// </summary>
        private List<int> BetLocation_;
        //投注的位置编号
        public List<int> BetLocation
        {
            get { return BetLocation_; }
            set { BetLocation_ = value; }
        }

        private int NoWinApperNum_;

        /// <summary>
        /// Counts repeats of lost content in a row; CreateBetContent raises it on a repeat and
        /// resets it to zero otherwise.
        /// </summary>
        public int NoWinApperNum
        {
            get { return NoWinApperNum_; }
            set { NoWinApperNum_ = value; }
        }
    }
}
