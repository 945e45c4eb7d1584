/*
 * Builds the bet content for a lottery plan that bets on paired digits. It reads the digits drawn
 * at each group's chosen positions and, when two of them are equal, starts tracking that digit
 * with a staged list of bet amounts. CreateBetContent runs once per draw through the
 * Template_GroupAlone that GetBetData creates. Each call first settles the bets from the previous
 * call, then adds any newly paired digits, then writes one bet string per bet position for each
 * tracked digit whose amount list is not used up. SetConf loads saved XML settings and merges them
 * into the live plan, keeping its per-group tracking state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using System.Windows.Forms;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using OpenForYouyi.Plan;

namespace _056_横排对子阶段金额_Plan
{
    /// <summary>
    /// Plan object that the host drives through IPlanBet, and also the object written to and read
    /// from XML by GetConf and SetConf.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default index; SetConf overwrites it with the saved value.
        /// </summary>
        private string S_Index_ = "056";
        #region 属性
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new configuration control for GameType.ssc,
                // so callers do not share one control instance.
                UC_Control_ = new UC_PlanConf(); UC_Control_.initialize(GameType.ssc); return UC_Control_;
            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get 
            {
                // A new list is built on each read, and it holds only GameType.ssc.
                List<GameType> list = new List<GameType>();
                list.Add(GameType.ssc);
                return list; 
            }
        }
        public GameType S_GameType { get; set; }
        /// <summary>
        /// 必须是唯一的
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{CFCF3ADC-6E1A-4178-968C-229D807010B5}"; }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "横排对子阶段金额"; }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.PlanY_Faster;
            }
        }
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        public int S_MonitorGameIndex { get; set; }
         
        private PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }

        public string GetConf()
        {
            // Properties marked XmlIgnore are left out of the XML, including each group's
            // SameNumList, so the tracked digits and their stages are not saved.
            string xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// 投注计划组
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, so adding to or removing from it does not
                // change ListGroup.
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        public bool S_OpenState { get; set; }
        [XmlIgnore]
        public bool WinningStop { get; set; }
        
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused after that, so every bet calculation shares one
                // GameTools.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// Bet amounts for each stage, one string per stage. CreateBetContent turns an entry into a
        /// list with Tu_string.ObjectToListString and uses it as the amount sequence for that
        /// stage.
        /// </summary>
        public List<string> StageMoney { get; set; }
            
        #endregion
        I_UC_control UC_Control_;

     

        #region //自动产生的方法
        private Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 获取投注内容
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, and CreateBetContent is attached as its callback, so
            // the template can ask this plan for the bet strings of a group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The template passes the group as IPlanGroup, but the cast requires it to be this
            // file's PlanGroup.
            PlanGroup planGroup = (PlanGroup)group;
            if (planGroup.SameNumList == null) {
                planGroup.SameNumList = new List<SameNumInfo>();
            }
            // Settles the previous call. LastCheckWin false means the digit was bet last time. If
            // that digit appears at any bet position it won and is dropped, and otherwise it is
            // kept. Digits that were not bet last time are kept as they are.
            List<SameNumInfo> ren = new List<SameNumInfo>();
            List<int> winLocationNums=Tools.GetLocationWinningNums(planItem.WinningNums,planGroup.BetLocation);

            foreach (SameNumInfo item in planGroup.SameNumList) {
                if (item.LastCheckWin == false) { 
                    if(!winLocationNums.Contains(item.SameNum))
                    {
                        ren.Add(item);
                    }
                    item.LastCheckWin = true;
                }
                else
                {
                    ren.Add(item);
                }
            }
            planGroup.SameNumList = ren;

            //中奖处理
            List<string> betContent = new List<string>();
            // The draw digits at the condition positions. Fewer distinct values than positions
            // means at least one digit repeats.
            List<int> listNum = Tools.GetLocationWinningNums(planItem.WinningNums, planGroup.SelectIndex);
            if (listNum.Distinct().Count() != planGroup.SelectIndex.Count)
            {
                List<int> sameNum = new List<int>();
                List<int> findNum = new List<int>();

                // Pairs equal digits in drawn order. [1,3,1,5] gives sameNum [1]. [3,3,3] gives
                // [3] once, because the third 3 only starts a new pair. [3,3,3,3] gives [3,3].
                foreach (int num in listNum)
                {
                    if (!findNum.Contains(num))
                    {
                        findNum.Add(num);
                    }
                    else
                    {
                        sameNum.Add(num);
                        findNum.Remove(num);
                    }
                }

                foreach (int numz in sameNum)
                {
                    int num = numz;
                    List<int> stageIndexs = new List<int> ();
                    //处理过关
                    if (planGroup.SameNumList.Count > 0) {
                       List<SameNumInfo> infos= planGroup.SameNumList.FindAll(a => a.BetMoney.IsCutEnd);
                       if (infos != null&& infos.Count>0) {
                           for(int i=0;i<infos.Count;i++){
                               stageIndexs.Add(infos[i].StageIndex + 1);
                           }
                           planGroup.SameNumList.RemoveAll(a => a.BetMoney.IsCutEnd);
                       }
                    }
                    
                    // With no finished digit to continue, the pair digit starts at stage 0.
                    if (stageIndexs.Count<1) {
                        stageIndexs.Add(0);
                    }

                    foreach (int indexz in stageIndexs)
                    {
                        int index = indexz;
                        SameNumInfo model = new SameNumInfo();
                        model.SameNum = num;
                        model.StageIndex = index;
                        // Past the last stage the money and StageIndex both wrap to stage 0.
                        // With 3 stages, index 3 uses StageMoney[0] and is stored as 0, so the
                        // next advance goes to 1. StageMoney must hold at least one entry.
                        if (index >= StageMoney.Count)
                        {
                            index = 0;
                            model.StageIndex = index;
                        }
                        model.BetMoney = new Struct_InWinContentCutMode();
                        // The stage's amount string becomes a list that ListDispose mode steps
                        // through on later draws.
                        model.BetMoney.CutContent = Class_tools.Tu_string.ObjectToListString(StageMoney[index]);
                        model.BetMoney.CutMode = GroupCutMode.ListDispose;
                        planGroup.SameNumList.Add(model); 
                    }
                }
               
            }

            //生成投注数据
            int indexx = 0;
            // Builds the bets. A digit whose amount list is used up is skipped but kept in the
            // list.
            foreach (SameNumInfo item in planGroup.SameNumList) {
                if (!item.BetMoney.IsCutEnd)
                {
                    // Gets the current amount for this digit from its amount list for the given
                    // game index.
                    string content = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    indexx++;
                    foreach (int location in planGroup.BetLocation)
                    {
                        string loc = GameTools.GetLocationChinese(this.S_GameType, location);
                        // Format is position name, space, digit, "$", amount, then the running
                        // number of the bet digit in braces. All positions of one digit share that
                        // number.
                        betContent.Add(loc + " " + item.SameNum + "$" + content + "{"+indexx+"}");
                    }
                    // Marks the digit as bet, so the next call checks it against the new draw.
                    item.LastCheckWin = false;
                }
            }

            return betContent;
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns>新的投注金额</returns>
        public double ResetBetMoney()
        {
            double betsum = 0;
            // Resets the amount content of each group's own plan settings. It does not reset the
            // per-digit SameNumInfo entries. The returned total is never added to, so it stays 0.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return betsum;
        }

        /// <summary>
        /// 传入参数作为原有数据
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo result = new PlanInfo();

            // The result is a new object. The current plan is changed only on the last path,
            // through SetConf(PlanInfo).
            result = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, result);
            if (result == null)
            {
                return result;
            }

            // When Initialize is true, the new object is returned as it is, and nothing is merged
            // into this plan.
            if (Initialize)
            {
                return result;
            }

            // A configuration saved by a different plan is rejected with a message, and this plan
            // is left unchanged.
            if (result.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return result;
            }
            SetConf(result);
            return result;
        }

        /// <summary>
        /// 应用新的配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;


            // ExpandInfo is merged with SetInfo instead of replaced, and it is created first if
            // this plan has none yet.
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
            // Copies the list, so later edits to the source do not reach this plan.
            this.StageMoney = new List<string>(info.StageMoney);

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by group name. A matched group keeps its SameNumList and
                // takes copies of the new condition and bet position lists. A group with no match
                // is added by reference. Groups missing from info are kept.
                PlanGroup PlanGroup_now = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (PlanGroup_now != null)
                {
                    PlanGroup_now.PlanInfo.SetConf(item.PlanInfo);
                    PlanGroup_now.SelectIndex = new List<int>(item.SelectIndex);
                    PlanGroup_now.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 帮助,为空的话,就不显示帮助按钮
        /// </summary>
        /// <returns></returns>
        public string Help() { MessageBox.Show("没有帮助"); return ""; }
        #endregion

    }

    #region //自动的内容0
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 投注条件
        /// </summary>
        public List<int> SelectIndex { get; set; }
        /// <summary>
        /// 投注位置
        /// </summary>
        public List<int> BetLocation { get; set; }
        /// <summary>
        /// 处理了哪些号码
        /// </summary>
        [XmlIgnore]
        public List<SameNumInfo> SameNumList { get; set; }
    }

   
    #endregion

    /// <summary>
    /// One tracked pair digit. It holds its current stage in StageMoney, the amount list in use for
    /// that stage, and whether it was left out of the bets on the last call.
    /// </summary>
    public class SameNumInfo
    {
        /// <summary>
        /// 处理了哪些号码
        /// </summary>
        public int SameNum { get; set; }

        /// <summary>
        /// 中奖后金额处理
        /// </summary>
        public Struct_InWinContentCutMode BetMoney { get; set; }
        /// <summary>
        /// 处理了对应的第几阶段
        /// </summary>
        public int StageIndex { get; set; }
        /// <summary>
        /// 上次检查  状态 false/true 不中奖/中奖
        /// </summary>
        public bool LastCheckWin { get; set; }
    }
}
