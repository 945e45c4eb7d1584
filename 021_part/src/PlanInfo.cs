/*
 * Implements the plan: it keeps its settings and groups, saves itself as XML through GetConf and
 * loads settings back through SetConf(string, bool), which deserializes a separate instance and
 * merges it into this one. Bet data comes from a Template_AllCut that is created on first use. Its
 * OnCreateBetContent callback is set to CreateBetContent, which finds a group's followed number
 * among the winning numbers and builds one bet line per bet number at that position. Members
 * marked XmlIgnore hold runtime state or fixed values that stay out of the saved XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using OpenForYouyi;

using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;

namespace 号码追踪一起翻倍
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_ = null;
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf and overwrites the field, so
            // every caller gets a fresh control rather than a shared one.
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.pk10);
                return this.UC_Control_;
            }
        }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{A89F0E89-A6E2-4AF9-AF67-10C1AAB9AD46}";
            }
        }

        [XmlIgnore]
        public  string R_PlanName 
        {
            get
            {
                return "号码追踪一起翻倍";
            }
        }
        [XmlIgnore]
        public  BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.追号ForPl;
            }
        }
      
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        private int s_MonitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return this.s_MonitorGameIndex; }
            set { this.s_MonitorGameIndex = value; }
        }

        private PlanExpandInfo s_ExpandInfo=null;
        public PlanExpandInfo ExpandInfo 
        {
            get { return this.s_ExpandInfo; }
            set { this.s_ExpandInfo = value; }
        }
        public string GetConf()
        {
            // The string Class_Serialize.XmlSerializeObject makes from this instance is what
            // SetConf(string, bool) later parses back.
            string confString = Class_Serialize.XmlSerializeObject(this);
            return confString;
        }
        /// <summary>
        /// Copies the scalar settings and merges ExpandInfo through SetInfo, creating it when
        /// needed; when the incoming ExpandInfo is null, the current one is kept. Groups are then
        /// matched by S_GroupName. A match gets PlanInfo.SetConf, FollowNum and a copy of BetNum,
        /// and an unmatched incoming group is added by reference. For example, with A and B here
        /// and B and C incoming, B is updated, C is appended and A stays. info.ListGroup and every
        /// group's PlanInfo must be non-null.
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

           this.S_Index = info.S_Index ;
           this.S_PlanMode = info.S_PlanMode;
           
           this.S_QQGconf=  info.S_QQGconf;
           this.S_GetMoneyEnd=info.S_GetMoneyEnd;
           this.S_LostMoneyEnd=info.S_LostMoneyEnd;

           if (this.ListGroup == null)
           {
               this.ListGroup = new List<PlanGroup>();
           }
           foreach (var item in info.ListGroup)
           {
               // The query is lazy, so Count and each First call run the filter again; if two
               // groups share a name, only the first is updated.
               var somes = this.ListGroup.Where(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
               if (somes != null && somes.Count()>0)
               {
                   somes.First().PlanInfo.SetConf(item.PlanInfo);
                   somes.First().FollowNum = item.FollowNum;
                   somes.First().BetNum = new List<int>(item.BetNum);
               }
               else
               {
                   this.ListGroup.Add(item);
               }
           }
        }

        /// <summary>
        /// Parses into a separate instance and returns it in every case. A null result, Initialize
        /// set to true, or a different plan name returns it without touching this instance; only
        /// the remaining case merges it into this one.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();

            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            /*------------------------------------------
             * 如果是初始化,返回
             *------------------------------------------*/  
            if (Initialize == true)
            {
                return info;
            }

            if (info.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            /*--------------------------------------------
             *设置配置 
             *--------------------------------------------*/
            this.SetConf(info);
           

            return info;
        }

        private string S_Index_ = null;

        public string S_Index
        {
            get 
            {
                // Null, empty or whitespace falls back to a fixed default name, so a read never
                // returns an empty index.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案027";
                }
                return this.S_Index_;
            }
            set 
            { 
                this.S_Index_ = value; 
            }
        }

        private BetPlanMode s_planMode_;
        public BetPlanMode S_PlanMode
        {
            get { return this.s_planMode_; }
            set { this.s_planMode_ = value; }
        }

        private QiQiGunConf s_QQgSet;
        public QiQiGunConf S_QQGconf
        {
            get { return this.s_QQgSet; }
            set {this.s_QQgSet = value;}
        }


        private double s_GetMoneyEnd;
        public double S_GetMoneyEnd
        {
            get {return this.s_GetMoneyEnd; }
            set { this.s_GetMoneyEnd = value; }
        }

        private double s_LostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return this.s_LostMoneyEnd; }
            set { this.s_LostMoneyEnd = value; }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get 
            {
                // Returns a new list on each read, so adding to or removing from it leaves
                // ListGroup unchanged, although the group objects are shared.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>(); 
            }
        }
        private List<PlanGroup> listGroup = null;
        public List<PlanGroup> ListGroup
        {
            get 
            { 
                return this.listGroup; 
            }
            set 
            {
                this.listGroup = value;
            }
        }

        private GameTools tools_;
        [XmlIgnore]
        private GameTools Tools_
        {
            get { return this.tools_; }
            set { tools_ = value; }
        }

        [XmlIgnore]
        public GameTools Tools
        {
            get 
            {
                // Created on the first read and reused afterwards; the backing property is
                // XmlIgnore, so it is never saved.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }

        private double markMoney = 0;
        [XmlIgnore]
        public double MarkMoney
        {
            get { return markMoney; }
            set { markMoney = value; }
        }

        Template_AllCut templatePlan; 

        private Template_AllCut TemplatePlan {
            get { return this.templatePlan; }
            set { this.templatePlan = value; }
        }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent; later calls reuse it and
            // pass this plan along with the item.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_AllCut();
                     this.TemplatePlan.OnCreateBetContent 
                     = CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }


        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            // The cast throws for any IPlanGroup implementation other than PlanGroup.
            PlanGroup itemGroup = (PlanGroup)itemGroup_;
            string logMessag = "创建投注内容";

            /*--------------------------------------------
             * 获取投注内容
             *--------------------------------------------*/
            List<string> tempList = new List<string>();

            /*-----------------------------------------------------
             * 判断追号期数
             *-----------------------------------------------------*/
            int index = planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum);
            // FindIndex returns the first matching position, or -1 when the followed number is
            // absent; in that case a warning is logged and no bet lines are produced.
            if (index == -1)
            {//不存在此号码
                Tu_System.log(LogRank.Warn, "[{0}]  注意! 追踪号码在:" + Tu_string.JoinList(planItem.WinningNums, ",", -1, '0') + "中不存在..", logMessag);

                return tempList;
            }
            /*-------------------------------------------------
             * 添加投注内容
             *-------------------------------------------------*/
            string rang = GameTools.GetLocationChinese(this.S_GameType, index + 1);
            foreach (int item in itemGroup.BetNum)
            {
                tempList.Add(rang+" "+ GameTools.FormatBallNum(this.S_GameType, item.ToString(),false));
            }
            return tempList;
        }

        
        #region [检测上把是否中奖]
        /// <summary>
        /// Judges the last losing bet only when O_LostGameIndex is set; otherwise it returns false
        /// with zero money. The list goes by ref, so JudgeBetIsWinning may replace it, and
        /// markMoney sums MarkMoney over whatever list comes back.
        /// </summary>
        private bool CheckLastIsWinning(List<int> WinningNums, double odds, IPlanGroup itemGroup, out double markMoney)
        {
            bool isWinning = false;
            markMoney = 0;
            if (!string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex))
            {
               List<Struct_UserBet> tempList= itemGroup.PlanInfo.O_LostBetContent;
               isWinning = this.Tools.JudgeBetIsWinning(this.S_GameType, ref tempList, WinningNums, odds, true, null);
               foreach (var item in tempList)
               {
                   markMoney += item.MarkMoney;
               }
            }
            return isWinning;
        }
        #endregion


        public string Help()
        {
            // Shows a message box and always returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }


        private bool s_OpenState;
        public bool S_OpenState
        {
            get { return this.s_OpenState; }
            set { this.s_OpenState = value; }
        }

		        private bool s_WinningStopFlag = false;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return this.s_WinningStopFlag; }
            set { this.s_WinningStopFlag = value; }
        }

		private Dictionary<string, List<Struct_UserBet>> m_S_lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        { 
            set 
            { 
                m_S_lastBetDataResult = value; 
            }
            get 
            { 
                return m_S_lastBetDataResult; 
            } 
        }        
        
        
        private string O_LastBetDataResultGameIndex_=null;
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex
        {
            get { return O_LastBetDataResultGameIndex_; }
            set { O_LastBetDataResultGameIndex_ = value; }
        }



        #region 按继续生成按钮
        /// <summary>
        /// Clears each group's BetMoney content and always returns 0; ListGroup must be non-null
        /// here.
        /// </summary>
        public Double ResetBetMoney()
        {
            double nExpection = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return nExpection;
        }

        #endregion

        


        /// <summary>
        /// 此方案支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get 
            {
                // A new single-entry list is built on each read, so callers can change it without
                // affecting the plan.
                return new List<GameType>() { GameType.pk10};
            }
        }

        private GameType s_GameType;
        /// <summary>
        /// 当前方案执行的游戏
        /// </summary>
        public GameType S_GameType
        {
            get { return this.s_GameType; }
            set { this.s_GameType = value; }
        }
    }
}
