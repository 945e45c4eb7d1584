/*
 * Defines a daily betting plan for a single game type, plus the per-group settings it keeps.
 * GetBetData builds a shared group template on first use, and the template calls back into
 * CreateBetContent to make each group's bet lines. CreateBetContent chooses one half of the ten
 * positions from recent draw history and bets the chosen number on each of those five positions.
 * SetConf reads a plan back from XML and merges it into this instance group by group, matching
 * groups on their name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;
using System.Xml.Serialization;
using System.Windows.Forms;
namespace _037_位置投注五五分
{
    public class PlanInfo : IPlanBet
    {
        private string S_Index_ = "方案037";
       #region IPlanBet 成员
        public I_UC_control UC_Control
        {
            get {
                // Each read makes and initialises a new control, so callers get a separate
                // instance each time and the field only keeps the last one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.Pk10_vbox);
                return UC_Control_;
            }
        }
        I_UC_control UC_Control_;
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get { 
               
                return new List<GameType>() { GameType.Pk10_vbox }; 
            
            }
        }
        public GameType S_GameType { get; set; }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{51F06B55-AB8A-4771-B157-F6857BE1BF7C}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "位置投注五五分"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.分天; }
        }
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }
        public string GetConf()
        {
            // XmlSerializer writes public read/write properties, so the members marked XmlIgnore
            // are left out of the saved configuration.
            return Class_Serialize.XmlSerializeObject(this);
                
        }
        public BetPlanMode S_PlanMode{get;set;}
        public QiQiGunConf S_QQGconf { get;set;}
        public double S_GetMoneyEnd { get;set;}
        public double S_LostMoneyEnd { get;set;}
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list each time, so callers that add to or remove from it do not change
            // ListGroup.
            get 
            {
                if (ListGroup == null)
                { return new List<IPlanGroup>(); }
                else
                {
                    return  ListGroup.ToList<IPlanGroup>();
                
                }
                }
        }
        public bool S_OpenState { get;set;}
        [XmlIgnore]
        public bool WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        public List<PlanGroup> ListGroup { get; set; }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is made once and kept, with CreateBetContent hooked in as its content
            // callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);

        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup PlanGroupItem_ = (PlanGroup)group;
            List<string> listV_ = new List<string>();
            List<Struct_WinningLogInfo> rdMyShopLog_ = group.PlanInfo.HistoryWinLog;
            // Fetches two draws of history before planItem's draw into the group's win log and
            // stores the result back on the group; if the fetch fails, no content is made and null
            // is returned.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, PlanGroupItem_.PlanInfo, ref rdMyShopLog_, 2, true, SortOrder.Descending) == false)
            {
                Tu_System.log(LogRank.R_Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的2期失败! ", new object[] { "创建投注内容" });
                return null;
            }
            group.PlanInfo.HistoryWinLog = rdMyShopLog_;

            // SelectIndex is 1-based, so position 3 reads WinningNums[2].
            var choseNum = planItem.WinningNums[PlanGroupItem_.SelectIndex - 1];

            //主题前一期数据
            var w1 = PlanGroupItem_.PlanInfo.HistoryWinLog.Last().GameNum[PlanGroupItem_.SelectIndex - 1];

            // This is the 0-based slot of w1 in the current draw, or -1 if it is absent, which
            // keeps iStart at 1.
            var index = planItem.WinningNums.FindIndex(a => a == w1);
            var iStart = 1;

            // Slots 0 to 4 pick positions 1 to 5, and slots 5 to 9 pick positions 6 to 10. For
            // example, if w1 sits at slot 7, iStart is 6.
            if (index >= 5)
            {
                iStart = 6;
            }

            // The count check stops the loop after five lines, so exactly the five positions of
            // the chosen half each get choseNum.
            for (var i = iStart; i <= 10; i++)
            {
                listV_.Add(GameTools.GetLocationChinese(S_GameType, i) + " " + choseNum);

                if (listV_.Count >= 5)
                {
                    break;
                }
            }

            return listV_;

        }
     
        public double ResetBetMoney()
        {
            // Nothing adds to money_, so 0 is returned after each group's BetMoney content is
            // reset.
            double money_ = 0;
            foreach (PlanGroup item_ in ListGroup)
            { 
            item_.PlanInfo.BetMoney.ResetContent();
            }
            return money_;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            PlanInfo pl_ = new PlanInfo();
            pl_ = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, pl_);
            // A null result means deserialization failed, and null is passed back to the caller.
            if (pl_ == null)
            {//解析配置文件失败
                return pl_;
            }
            if (Initialize)
            {//如果是初始化直接返回配置
                return pl_;
            }
            // Only a plan with the same name is merged into this instance. Otherwise the user is
            // warned and the parsed object is returned unapplied.
            if (pl_.R_PlanName != this.R_PlanName)
            {
                //方案名称不相同
                MessageBox.Show("不可以在不同方案之间保存!");
                return pl_;
            }

            SetConf(pl_);
            return pl_;
        }

        public void SetConf(PlanInfo info)
        {

            #region 界面风格部分
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged only when the incoming copy has one, so an absent value never
            // clears the current one.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                { this.ExpandInfo = new PlanExpandInfo(); }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;


            #endregion

            #region 设置分组
            if (ListGroup == null) { ListGroup = new List<PlanGroup>(); }
            // Groups are matched on S_GroupName. A match gets its settings and SelectIndex
            // updated, an unmatched group is appended, and groups missing from info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                // The loop item is copied to a local before the Find lambda captures it.
                var iii = item;
                PlanGroup Group_ = ListGroup.Find(a => a.PlanInfo.S_GroupName == iii.PlanInfo.S_GroupName);
                if (Group_ != null)
                {
                    Group_.PlanInfo.SetConf(item.PlanInfo);
                    Group_.SelectIndex = item.SelectIndex;
                }
                else
                {

                    ListGroup.Add(item);
                }
            }
            #endregion


        }


        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
        [XmlIgnore]
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first access and reused after that.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan;
    };
    /// <summary>
    /// 方案分组
    /// </summary>
    [Serializable]
   public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup  r;
        /// <summary>
        /// 方案的当前分组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return this.r; }
            set { this.r = value; }
        }
        /// <summary>
        /// 对应总账上面的位置
        /// </summary>
        int s;
        /// <summary>
        /// Read as a 1-based position by CreateBetContent.
        /// </summary>
        public int SelectIndex { get { return this.s; } set { this.s = value; } } 
        
    }
}
