/*
 * Defines a betting plan for the PK10 game that bets on chosen sums of the first two winning
 * numbers, and the serializable group type it holds. GetBetData lazily builds a
 * Template_GroupAlone and registers CreateBetContent with it, so each PlanGroup turns the latest
 * draw into bet strings. Configuration round-trips as XML through GetConf and SetConf, and members
 * marked XmlIgnore are left out. SetConf(PlanInfo) merges groups by S_GroupName instead of
 * replacing the list, so runtime state on groups that match is kept.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;

namespace _117_指定冠亚和下注_Plan
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        /// <summary>
        /// Each read builds and initializes a fresh UC_PlanConf for PK10 and overwrites
        /// UC_Control_, so two reads return different control instances.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize( GameType.PK10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 支持列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.PK10}; } }

        public GameType S_GameType { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get { return "{9C581736-3C54-4119-A150-EBCD34CF734B}"; } }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName { get { return "指定冠亚和下注"; } }
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.玩法类; } }

        /// <summary>
        /// Not marked XmlIgnore, so this default is serialized and is replaced by whatever value a
        /// loaded configuration carries.
        /// </summary>
        private string S_Index_ = "方案117";

        /// <summary>
        /// 唯一索引
        /// </summary>
        public string S_Index
        {
            get
            {
                return S_Index_;
            }

            set
            {
                S_Index_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// Members marked XmlIgnore, such as the R_ constants and S_lastBetDataResult, are absent
        /// from the XML, while ListGroup with its GuanYaHe lists is written out.
        /// </summary>
        public string GetConf()
        {
            string res = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return res;
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 分组列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list each time, and an empty one when ListGroup is null, so adding to
            // the result never changes ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; } = false;

        /// <summary>
        /// 投注结果
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            // Created on first access and reused afterwards.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        Template_GroupAlone TemplatePlan;

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and keeps CreateBetContent as its OnCreateBetContent
            // callback for later calls.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Example: WinningNums starting 3, 8 gives a sum of 11, so GuanYaHe {11, 12} yields "冠亞和
        /// 11" and "冠亞和 12". With a sum of 5 and no forced bet, the list is empty. WinningNums
        /// needs at least two entries, and group must be a PlanGroup.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup PG = group as PlanGroup;
            List<string> NewBetDataList = new List<string>();

            //根据玩法投注
            int guanyayh = planItem.WinningNums[0] + planItem.WinningNums[1];
            //需要追加的追杀期
            bool needHeadBet = PG.PlanInfo.O_LostBetContent != null && PG.PlanInfo.O_LostBetContent.Count > 0;
            // Under 追杀, betting is forced while O_LostBetContent has entries and IsCutEnd is
            // false. Under 赢切换, it is forced after a win while IsCutEnd is false.
            bool needBet = false;
            if (needHeadBet && PG.PlanInfo.BetMoney.CutMode == GroupCutMode.追杀 && !PG.PlanInfo.BetMoney.IsCutEnd)
                needBet = true;

            //赢切换
            if (PG.PlanInfo.BetMoney.CutMode == GroupCutMode.赢切换 && planItem.LastIsWin && !PG.PlanInfo.BetMoney.IsCutEnd)
            {
                needBet = true;
            }

            // When the group bets, it bets on every configured sum, not only the one that was
            // drawn.
            if (needBet || PG.GuanYaHe.Contains(guanyayh))
            {
                foreach (var item in PG.GuanYaHe)
                {
                    NewBetDataList.Add("冠亞和 " + item);
                }
            }
            return NewBetDataList;
        }



        /// <summary>
        /// 修改金额为开始金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double res = 0;
            // Throws if ListGroup is null. The returned value stays 0.
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return res;
        }


        /// <summary>
        /// A null result from deserialization is returned as is. With Initialize set, the parsed
        /// object is returned unmerged. Otherwise its settings are merged into this instance, and
        /// the parsed object is still what gets returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo res = new PlanInfo();
            res = Class_tools.Class_Serialize.XmlDeserialization(confXml, res) as PlanInfo;

            if (res == null)
            {
                return res;
            }
            else if (Initialize)
            {
                //初始化时直接赋予内容
                return res as PlanInfo;
            }

            if (res.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return res as PlanInfo;
            }
            SetConf(res);
            return res as PlanInfo;
        }

        /// <summary>
        /// info.ListGroup must be non-null. Groups found in this plan but not in info are kept
        /// unchanged.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;

            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
               this.ExpandInfo.SetInfo( info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                var res = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (res != null)
                {
                    // A matched group keeps its object identity. It gets the incoming settings and
                    // a copy of the sums, so later edits to info do not reach it.
                    res.PlanInfo.SetConf(item.PlanInfo);
                    res.GuanYaHe = new List<int>(item.GuanYaHe);
                }
                else
                {
                    // An unmatched group is added by reference, so it is shared with info.
                    this.ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// Serializable pairing of a group's Struct_PlanGroup settings with the sums of the first two
    /// numbers that CreateBetContent bets on.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }

        public List<int> GuanYaHe { get; set; }
    }
}
