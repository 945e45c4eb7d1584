/*
 * Implements a betting plan plugin whose groups follow a streak rule. While a group's consecutive
 * no-win count is below CutNum, it bets its saved OldNums. Once the count reaches CutNum, it
 * switches to the numbers that Tools.GetLocationWinningNums takes from the current plan item at
 * the group's bet locations, and it keeps them until the streak falls back. GetBetData lazily
 * builds a Template_GroupAlone with CreateBetContent attached. GetConf serializes the plan to XML,
 * and SetConf(string, bool) deserializes XML and, unless initializing, merges it into this
 * instance group by group.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi.Template;
using System.Xml.Serialization;

namespace _152_号码N期不中跟上期
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Only written by the UC_Control getter, which replaces it on every read.
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案的名称,可以自已自定义,但是不能重复 。以编号显示
        /// </summary>
        private String S_Index_;
        
        /// <summary>
        /// 游戏中会通过这个来通知插件添加或删除方案
        /// </summary>
        private bool s_OpenState;
       
        /// <summary>
        /// 监控游戏索 引
        /// </summary>
        private int s_MonitorGameIndex;
        private GameTools Tools_;
        
     

        

       

       

        

        

       

       

        public I_UC_control UC_Control
        {
            get { 
                // A new UC_PlanConf is created and initialized as PK10 on every access, whatever
                // S_GameType holds, so callers never share a control instance.
                UC_Control_=new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_; }
           
        }

        /// <summary>
        /// 方案打开状态
        /// </summary>
        public bool S_OpenState
        {
            get { return s_OpenState; }
            set { s_OpenState = value; }
        }

        /// <summary>
        /// 方案的GUID
        /// </summary>
        public String R_PlanGUID
        {
            // Fixed identifier that is the same for every instance of this plan.
            get { return "{DF8EEAF5-E1AD-47BC-B09C-7401574F78CB}"; }
        }

        /// <summary>
        /// 方案的名字
        /// </summary>
        public String R_PlanName
        {
            get { return "号码N期不中跟上期"; }
        }

        /// <summary>
        /// 方案的版本
        /// </summary>
        public String R_Versions
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// 监控  
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return s_MonitorGameIndex; }
            set { s_MonitorGameIndex = value; }
        }
        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        private PlanExpandInfo planExpandInfo;
        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return planExpandInfo; }
            set { planExpandInfo = value; }
        }
      

        #region  基本设置信息
        /// <summary>
        /// 得到插件的配置XML信息供游戏保存
        /// </summary>
        public string GetConf()
        {
            // Serializes the whole instance, so the groups in PlanGroupInfo and the int CutNum
            // threshold travel in the same XML.
            string _result = Class_Serialize.XmlSerializeObject(this);
            return _result;
        }


        /// <summary>
        /// Copies every setting from a deserialized instance into this one. Groups are merged
        /// rather than replaced, so existing group objects stay the same references.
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
                // ExpandInfo is updated in place through SetInfo instead of being replaced,
                // creating an empty one first when this plan has none.
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;          
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            // This is the plan-wide int threshold, not the per-group CutNum list.
            this.CutNum = info.CutNum;
            #region  分组信息

            if (this.PlanGroupInfo == null)
            {
                this.PlanGroupInfo = new List<PlanGroup>();
            }
            PlanGroup planGroup;
            foreach (var item in info.PlanGroupInfo)
            {
                // Groups are matched only by S_GroupName. For example, an incoming group named A
                // updates an existing group A in place, while an incoming group named B with no
                // match is appended.
                planGroup = this.PlanGroupInfo.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (planGroup != null)
                {
                    planGroup.PlanInfo.SetConf(item.PlanInfo);
                    // Betlocation and BetNums are assigned by reference and so share their lists
                    // with the incoming group, whereas OldNums below gets its own copy.
                    planGroup.Betlocation = item.Betlocation;
                    planGroup.BetNums = item.BetNums;
                    // OldNums is taken from the incoming OldNums, so the saved fixed numbers are
                    // kept. When the incoming OldNums is empty, the incoming BetNums is used.
                    planGroup.OldNums =new List<int>( item.OldNums.Any() ? item.OldNums : item.BetNums);
                }
                else
                {
                    // The incoming group instance itself is added, including whatever CutNum list
                    // it carries.
                    this.PlanGroupInfo.Add(item);
                }
            }

            #endregion
        }


        /// <summary>
        /// 设置插件的XML配置信息到插件中
        /// </summary>
        /// <returns>返回一个方案插件</returns>
        public IPlanBet SetConf(string confXml,bool Initialize)
        {
            PlanInfo _info = new PlanInfo();
            // Deserialization fills a fresh instance, so this plan is untouched until the checks
            // below pass.
            _info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, _info);
            if (_info == null)
            {
                // A null result from deserialization goes straight back to the caller.
                return _info;
            }
            // In initialize mode, the deserialized plan is returned as a new plugin without
            // merging into this one.
            if (Initialize)
            {
                return _info;
            } 
            // A plan with a different name is refused with a message, and the deserialized object
            // is returned unmerged.
            if(_info.R_PlanName!=this.R_PlanName)  
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return _info;
            }

            this.SetConf(_info);
            return _info;
        }
        #endregion


        /// <summary>
        /// s方案的编号
        /// </summary>
        public string S_Index
        {
            get
            {
                // Null, empty or whitespace-only values read back as the default name "方案152",
                // although the setter stores them unchanged.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案152";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }
      
        /// <summary>
        /// 散式  {普通，倍投}目前支持二种
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
     
        /// <summary>
        /// 七奇八怪的设置配置
        /// </summary>
        private QiQiGunConf s_QQGconf;
        /// <summary>
        /// 七奇八怪的设置配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get { return s_QQGconf; } set { s_QQGconf = value; } }
        /// <summary>
        /// 全局止盈(百分比)。为整数。不用包括百分号。举例:传20就代表20%。
        /// </summary>
        public double S_GetMoneyEnd { get { return s_GetMoneyEnd_; } set { s_GetMoneyEnd_ = value; } }
        /// <summary>
        /// 全局止损
        /// </summary>
        public double S_LostMoneyEnd { get { return s_LostMoneyEnd_; } set { s_LostMoneyEnd_ = value; } }
        /// <summary>
        /// Builds a new List&lt;IPlanGroup&gt; on each read, so adding or removing items in it does
        /// not change PlanGroupInfo.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList { get { return  this.PlanGroupInfo.ToList<IPlanGroup>(); } }
       
        public List<PlanGroup> PlanGroupInfo { get; set; }
      


        [XmlIgnore]
        public GameTools Tools 
        {
            get {
                // Created on first use, and excluded from XML by the attribute above.
                if (Tools_ == null) 
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
            set { Tools_ = value; }
        }

       


        /// <summary>
        /// 截取没中的数量
        /// </summary>
        private int cutNum_;
        private double s_LostMoneyEnd_;
        private double s_GetMoneyEnd_;

        /// <summary>
        /// 截取没中的数量
        /// </summary>
        public int CutNum
        {
            get { return cutNum_; }
            set { cutNum_ = value; }
        }

        #region 模板
        private Template_GroupAlone templatePlan;
        /// <summary>
        /// 模板
        /// </summary>
        private Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }
        /// <summary>
        /// 得到投注信息
        /// </summary>
        public Dictionary<String, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and kept, with CreateBetContent attached as its content
            // callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
               
            }


            return TemplatePlan.GetBetData(planItem,this);
        }

        /// <summary>
        /// Decides a group's numbers from its no-win streak, then formats one "location number"
        /// string per location and number pair. Example with CutNum 3: a streak of 1 restores
        /// OldNums and clears the cache; a streak of 3 with no cache fetches numbers from planItem
        /// and caches them; a streak of 4 reuses that cache.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup info = group as PlanGroup;
            List<string> list_result = new List<string>();
            // The left side is the group's streak and the right side is the plan's int threshold.
            // The group's list field is also called CutNum.
            if (info.PlanInfo.StatisticsInfo.ContinueNoWin < CutNum)
            {
                // A copy is made so that later edits to BetNums cannot change the saved OldNums.
                info.BetNums = new List<int>(info.OldNums);
                info.CutNum = null;
            }
            else
            {
                if (info.CutNum == null)
                {
                    // Numbers are fetched only the first time the threshold is reached, then
                    // stored as a separate copy in the cache.
                    info.BetNums = Tools.GetLocationWinningNums(planItem.WinningNums, info.Betlocation);
                    info.CutNum = new List<int>(info.BetNums);
                }
                else
                {
                    info.BetNums = new List<int>(info.CutNum);
                }
            }
            // The output is grouped by location. For example, two locations with three numbers
            // each give six strings, with the first location's three strings first.
            foreach (var item in info.Betlocation)
            {
                string lc_clonString = GameTools.GetLocationChinese(S_GameType, item.TryParseInt());
                // Locations whose Chinese name matches "冠亚" or "冠亞" get "和" appended before the
                // number.
                if (lc_clonString.ExistsString("冠亚", "冠亞"))
                {
                    lc_clonString = lc_clonString + "和";
                }
                foreach (var cent in info.BetNums)
                {
                    list_result.Add(lc_clonString + " " + cent);
                }
            }
            return list_result;

        }
        #endregion
        /// <summary>
        /// 获取帮助信息
        /// </summary>
        public String Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
       

        /// <summary>
        /// 中奖止停
        /// </summary>
        private bool winningStop_;
        /// <summary>
        /// 中奖止停
        /// </summary>
        public bool WinningStop
        {
            get { return winningStop_; }
            set { winningStop_ = value; }
        }

     

      

        

     

        /// <summary>
        /// Kept out of the XML, so it holds only runtime data.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }
        /// <summary>
        /// 重置方案
        /// </summary>
        public double ResetBetMoney()
        {
            foreach (var item in this.PlanGroupInfo)
            {
                // Each group's BetMoney content is reset before the starting amount is read.
                item.PlanInfo.BetMoney.ResetContent();
            }
            // The returned amount comes from the first group's first CutContent entry. This
            // assumes at least one group with at least one entry.
            return this.PlanGroupInfo.First().PlanInfo.BetMoney.CutContent.First().TryParseDouble();
        }
        /// <summary>
        /// 最后投注结果的游戏索引
        /// </summary>
        public string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// 方案的类型，标准方案为1。头玩法为2。后玩法为3。这里只能选 1
        /// </summary>
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Standar; }
        }

        /// <summary>
        /// 所有支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            // A new list of the four supported game types is returned on every read.
            get { return new List<GameType>() { GameType.PK10,GameType.SSC ,GameType.NC ,GameType.KLC }; }
        }

        /// <summary>
        /// 玩法类型。
        /// </summary>
        private GameType s_GameType;
        /// <summary>
        /// 玩法类型。
        /// </summary>
        public GameType S_GameType
        {
            get { return s_GameType; }
            set { s_GameType = value; }
        }


    }
}
