/*
 * Defines a betting plan that watches one chosen position of each draw result and builds bet
 * strings covering every number except the one last drawn there, spaced out by a configured skip
 * count. GetBetData passes each draw to a lazily created Template_GroupAlone, which is given
 * CreateBetContent as its callback for building a group's bet strings. That callback lazily
 * attaches an AloneBet to the group with two handlers: one queues a pending entry holding the
 * drawn number, the other turns a pending entry into bet strings on a countdown. GetConf saves the
 * settings as XML, and SetConf restores them by merging groups by name; XmlIgnore members,
 * including each group's AloneBet, are left out of that XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi.BetPlan_ChargCenter;
using OpenForYouyi.Template;
using static OpenForYouyi.AloneBet;
//唯一GUID
//{CB4D4CEA-6A0E-4844-A234-E9CF2E4533E4}
namespace _260_取号按间距下注_Plan
{
    public class PlanInfo : IPlanBet
    {

        #region 接口

        I_UC_control UC_Control_;
        /// <summary>
        /// Each read creates and initializes a new UC_PlanConf, so callers get a fresh control
        /// every time rather than a shared one.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {

                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// Built anew on each read, and holds only GameType.ssc.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                List<GameType> ga = new List<GameType>();
                ga.Add(GameType.ssc);
                return ga;
            }
        }
        GameType gameType;
        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{CB4D4CEA-6A0E-4844-A234-E9CF2E4533E4}";
            }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "取号按间距下注";
            }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.取号方案; }
        }
        /// <summary>
        /// Default index label, replaced by SetConf with the stored value.
        /// </summary>
        string S_Index_ = "方案260";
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
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        int monitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }
        PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }
        /// <summary>
        /// 取得存储方案参数的Xml字符串
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes this instance, so members marked XmlIgnore and private properties such as
            // Tools_ and TemplatePlan do not appear in the result.
            string filter1 = Class_Serialize.XmlSerializeObject(this);

            return filter1;
        }
        BetPlanMode planMode;
        public BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }
        QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }
        double getMoneyEnd = 0;
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }
        double lostMoneyEnd = 0;
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }

        /// <summary>
        /// Returns a new list, or an empty one when ListGroup is null, so adding or removing items
        /// here does not change ListGroup.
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
        bool openState = false;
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
        bool winningStop;
        /// <summary>
        /// 是否盈利停止
        /// </summary>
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
        /// <summary>
        ///上一场方案的投注数据,key为组名 
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }
        /// <summary>
        /// The serialized group list that SetConf merges into and ResetBetMoney walks.
        /// </summary>
        List<PlanGroup> listGroup; public List<PlanGroup> ListGroup { get { return listGroup; } set { listGroup = value; } }

        GameTools tools;
        GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }
        /// <summary>
        /// Created on first read, so it is never null for callers.
        /// </summary>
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
        Template_GroupAlone templatePlan;
        Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }
        /// <summary>
        /// The template is built once and keeps CreateBetContent as its callback, so later calls
        /// reuse the same template instance.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                //把本地的创建方法注册到模板
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        #endregion




        /// <summary>
        /// 创建单组投注单
        /// </summary>
        /// <param name="planItem">开奖结果</param>
        /// <param name="group">这个方案的一组</param>
        /// <returns>投注单字符串,如果方法返回空列表,则这一期不投</returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            //取组实例
            var itemGroup = (PlanGroup)group;
            //组独立投注没有直接实例化,则直接先实例化
            if (itemGroup.Alone == null)
            {
                itemGroup.Alone = new AloneBet();
                // SelectIndex is 1-based, so the position is read at SelectIndex - 1; for example,
                // SelectIndex 3 reads WinningNums[2].
                itemGroup.Alone.OnNeedWaitBet = p =>
                  {
                      //上期开的号的对应位
                      var targetNum = p.WinningNums[itemGroup.SelectIndex - 1];

                      //判断是否已经有此号
                      if (itemGroup.Alone.WaitBetList != null && itemGroup.Alone.WaitBetList.Count > 0)
                      {
                          // Entries compare by the stored killNum, so a second pending entry for
                          // the same drawn number is never queued while one is already waiting.
                          if (itemGroup.Alone.WaitBetList.Find(x => Tu_string.TryParseInt(x.Parm["killNum"], false) == targetNum) != null)
                          {
                              //只能跳过不能继续,否则中当前如果中一次,会出现重复投注的情况
                              return;
                          }
                      }

                      //记录实际中0
                      var ptemp = new Dictionary<string, object>();
                      ptemp.Add("killNum", targetNum);
                      // waitCut starts at S_FollowGameIndexNum, so the first OnNeedCreate call for
                      // a new entry already meets the threshold and produces bets.
                      ptemp.Add("waitCut", itemGroup.PlanInfo.S_FollowGameIndexNum);
                      itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet() { BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true), Parm = ptemp });
                  };
                // Countdown trace with S_FollowGameIndexNum = 3: the first call sees waitCut 3,
                // produces bets, resets it to 0 and then bumps it to 1; the next two calls see 1
                // and 2, return an empty list and bump it to 2 and 3; the fourth call sees 3 and
                // produces bets again.
                itemGroup.Alone.OnNeedCreate = (a, p) =>
                {
                    var res = new List<string>();
                    //达到投中数就终止转
                    if ((int)a.Parm["waitCut"] >= itemGroup.PlanInfo.S_FollowGameIndexNum)
                    {

                        var killNum = (int)a.Parm["killNum"];
                        var loaStr = GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex);

                        // Every number in the game's scope except killNum is bet at the group's
                        // position; if the scope were 0 to 9 and killNum were 4, nine strings
                        // would be produced, each being the position name, a space and the number.
                        StaticTools.GetGameScopeNum(S_GameType).ForEach(n => { if (n != killNum) { res.Add(loaStr + " " + n); } });
                        a.Parm["waitCut"] = 0;
                    }
                    //每次跳过后继续累计
                    a.Parm["waitCut"] = Tu_string.TryParseInt(a.Parm["waitCut"], false) + 1;
                    return res;
                };
            }

            // Whether the handlers above run for this draw is decided inside AloneBet.StartBet.
            return itemGroup.Alone.StartBet(S_GameType, this, itemGroup, planItem);

        }

        /// <summary>
        /// 重置每组的投注相关状态
        /// 内容包括复位当前投注金额和算得的投注金额
        /// </summary>
        /// <returns>balance余额,用于记住当前余额以在下场投注前判定是否需要停止投注</returns>
        public double ResetBetMoney()
        {
            // balance is never changed here, so the method always returns 0; the only effect is
            // resetting each group's BetMoney.
            double balance = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return balance;
        }

        /// <summary>
        /// Always returns the deserialized object, not this instance; this instance is only updated
        /// when Initialize is false and the plan names match.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            var plan = new PlanInfo();
            //反序列化
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }
            if (Initialize)
            {
                return plan;
            }
            // R_PlanName is a constant, so this check stops a configuration saved by a differently
            // named plan from being merged.
            if (plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }
            SetConf(plan);
            return plan;
        }

        /// <summary>
        /// ExpandInfo is only overwritten when the incoming one is non-null, and then copied into
        /// the existing instance through SetInfo.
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
            // Groups are matched by S_GroupName; groups already here that are absent from info are
            // kept unchanged.
            foreach (var item in info.ListGroup)
            {
                PlanGroup planGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (planGroup == null)
                {
                    // The incoming group object itself is added, so it is now shared with info.
                    ListGroup.Add(item);
                }
                else
                {
                    // The matched group object is kept, so its Alone state and pending entries
                    // carry over while its settings and SelectIndex are replaced.
                    planGroup.PlanInfo.SetConf(item.PlanInfo);
                    planGroup.SelectIndex = item.SelectIndex;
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
    /// One configured group: its settings, the 1-based position it watches, and its runtime betting
    /// state.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo { get { return planInfo; } set { planInfo = value; } }
        int selectIndex;
        public int SelectIndex { get { return selectIndex; } set { selectIndex = value; } }

        /// <summary>
        /// XmlIgnore means this is null after deserialization, and CreateBetContent rebuilds it
        /// with empty handlers state the next time the group is used.
        /// </summary>
        AloneBet alone;
        //组独立投注
        [XmlIgnore]
        public AloneBet Alone { get { return alone; } set { alone = value; } }
    }

}
