/*
 * Supplies one pk10 betting plan that bets three amounts per draw and moves a group through a list
 * of money levels according to recent wins and losses. The host reads its fixed identity
 * properties, gets bet content through GetBetData, and saves or loads settings through GetConf and
 * the two SetConf overloads. GetBetData hands CreateBetContent to a Template_GroupAlone as a
 * callback. Each PlanGroup keeps its own level list and current index. The private daoguolai flag,
 * which is not serialized, keeps the stepping direction between calls and is shared by all groups
 * of one instance.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using static OpenForYouyi.YouYi_Delegate;
namespace _076_冠亚和下注_Plan
{
    public class PlanInfo : IPlanBet
    {
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf, so callers get a fresh
                // control every time instead of the one stored earlier.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize();
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every read, and pk10 is its only entry.
                return new List<GameType>()
                {
                        GameType.pk10
                };
            }
        }

        public GameType S_GameType { get; set; }


        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{25DA58FB-D401-401F-8847-6CA9917F1814}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "冠亚和下注";
            }
        }


        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Alone;
            }
        }

        /// <summary>
        /// UC_PlanConf's help link takes the digits of this value to choose the help page.
        /// </summary>
        public string S_Index { get; set; } = "方案076";

        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        public int S_MonitorGameIndex { get; set; }

        //================================

        public PlanExpandInfo ExpandInfo { get; set; }
        public string GetConf()
        {
            // Properties marked XmlIgnore, such as the plan name, GUID and tools, are left out of
            // the XML, so only settings and group state are saved.
            string Conf = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return Conf;
        }


        //===================================
        public BetPlanMode S_PlanMode { get; set; }
        //===================================
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }


        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                // Returns a copy of the list, so adding or removing items here leaves ListGroup
                // unchanged, although the PlanGroup objects are the same ones.
                return new List<IPlanGroup>(ListGroup);
            }
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 方案的配置信息，主要
        /// 保存方案组的数据信息
        /// 如资金配置方案的状态
        /// 等级信息，历史，
        /// 当前投注金额
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        private I_UC_control UC_Control_;
        /// <summary>
        /// Set when CreateBetContent has stepped back to a lower level and cleared when it moves
        /// up. While it is set, a win keeps the plan on its current level.
        /// </summary>
        private bool daoguolai = false;

        private GameTools Tools_ { get;  set; }
        /// <summary>
        /// 方案内置工具对象
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (this.Tools_ == null)
                {
                    // Built on first use and then reused.
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }
        /// <summary>
        /// 所有组合方案的载体
        /// </summary>
        private Template_GroupAlone TemplatePlan { get;  set; }
        /// <summary>
        /// 获得投注数据 PlanBase 公共元素
        /// PlanGroup 与 IPlanGroup 是否为两个方案
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created on first use, and CreateBetContent is attached to it as the
            // callback that builds the bet strings.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 从计划组中列表中获得投注的内容 
        /// 游戏base类会自动识别分组，并进行分组投注
        /// </summary>
        /// <param name="planItem">计划组信息</param>
        /// <returns>投注内容列表</returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The group passed in must be this plan's PlanGroup, or the cast throws.
            PlanGroup PG = (PlanGroup)group;
            List<string> betContentList = new List<string>();
            MoneyConf moneyInfo = PG.MoneyInfo[PG.MoneyIndex];
            // TargetMoneyNum starts at 2 and drops by one for each bet at the level. A value below
            // 2 means this level has bet before, so the last result changes its WinNum tally.
            if (moneyInfo.TargetMoneyNum < 2)
            {
                if (PG.PlanInfo.O_LastIsWin)
                {
                    moneyInfo.WinNum += 1;
                }
                else
                {
                    moneyInfo.WinNum -= 1;
                }
            }
            // The last bet's mark money is added to the current level on every call, even on its
            // first bet.
            moneyInfo.MarkMoney += PG.PlanInfo.O_LastBetMarkMoney;
            //最后一期已完成
            if ((moneyInfo.TargetMoneyNum <= 0 && moneyInfo.WinNum != 2) || (moneyInfo.TargetMoneyNum != 2 && PG.MoneyIndex == 0 && !PG.PlanInfo.O_LastIsWin))
            {
                // This block runs when the level has used up its bets without a WinNum of 2, or
                // when level 0 lost after already betting. If daoguolai is set and the level is
                // ahead or just won, the plan stays where it is.
                if ((daoguolai && moneyInfo.WinNum > 0) || (PG.PlanInfo.O_LastIsWin && daoguolai))
                {
                    //方案冻结
                }
                else
                {
                    // For example, level 0 starts with Target 2. Its first bet leaves Target 1.
                    // After a loss, WinNum becomes -1, Target is not 2, and the index is 0 with no
                    // win, so the plan moves to level 1 with Target reset to 2.
                    PG.MoneyIndex += 1;
                    daoguolai = false;
                    //最后一项完成
                    if (PG.MoneyIndex >= PG.MoneyInfo.Count)
                    {
                        // Moving past the last level wraps back to level 0, and every level's
                        // counters are reset.
                        PG.MoneyIndex = 0;
                        PG.MoneyInfo.ForEach(a =>
                        {
                            a.TargetMoneyNum = 2;
                            a.WinNum = 0;
                        });
                    }
                    moneyInfo = PG.MoneyInfo[PG.MoneyIndex];

                    // The new level starts with a full count of two bets and a zero tally.
                    moneyInfo.TargetMoneyNum = 2;
                    moneyInfo.WinNum = 0;//清零典奇终止信息
                }
            }
            //检测满足条件的最后一个方案 倒过来
            while ((moneyInfo.TargetMoneyNum <= 0 && moneyInfo.WinNum != 2) || (daoguolai && PG.PlanInfo.O_LastIsWin))
            {
                // The loop walks down while the current level is used up without a WinNum of 2, or
                // while the last bet won after a step down. Each level it leaves is reset. A win
                // stops the loop right after one step down, and level 0 always stops it.
                moneyInfo.TargetMoneyNum = 2;
                moneyInfo.WinNum = 0;


                if (PG.MoneyIndex > 0)
                {
                    PG.MoneyIndex -= 1;
                    moneyInfo = PG.MoneyInfo[PG.MoneyIndex];
                    // The flag marks that the plan is now on a level reached by stepping down.
                    daoguolai = true;//走过来的就长一点 
                    if (PG.PlanInfo.O_LastIsWin)
                    {
                        break;
                    }
                }
                else
                {
                    moneyInfo = PG.MoneyInfo[PG.MoneyIndex];
                    break;
                }
            }
            // Money must have at least three '/'-separated parts. They are used in order for the
            // three bets placed below.
            string[] BetMoneyArray = moneyInfo.Money.Split('/');
            //冠亞 小$10{1}
            //冠亞和 12$10{2}
            //冠亞和 13$10{3}
            betContentList.Add("冠亞 小$" + BetMoneyArray[0] + "{1}");
            betContentList.Add("冠亞和 12$" + BetMoneyArray[1] + "{2}");
            betContentList.Add("冠亞和 13$" + BetMoneyArray[2] + "{3}");
            // One bet is counted against the level's allowance of two.
            moneyInfo.TargetMoneyNum--;
            return betContentList;
        }

        /// <summary>
        /// 方案重置
        /// 会触发组件
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Nothing is ever added to this total, so the method always returns 0 after resetting
            // each group's BetMoney.
            double TheBetMoney = 0;
            foreach (PlanGroup PG0 in this.ListGroup)
            {
                PG0.PlanInfo.BetMoney.ResetContent();
            }
            return TheBetMoney;
        }


        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // A null result from deserialization is returned as is, and this instance is left
            // unchanged.
            PlanInfo TheConf = new PlanInfo();
            TheConf = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, TheConf);
            if (TheConf == null)
            {
                return TheConf;
            }

            //用于方案配置上的初始化载入,因为界面是动态的，可能与之前
            //定义的不是同一个方案，那么进行替换
            if (Initialize)
            {
                // When loading for setup, the newly deserialized plan is returned in place of this
                // one, and nothing is merged.
                return TheConf;
            }
            //与之前保存的方案不是同一方案
            if (TheConf.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return TheConf;
            }
            // The loaded settings are merged into this instance. The deserialized object is still
            // what gets returned.
            SetConf(TheConf);
            //方案不存在的会新建方案
            return TheConf;
        }
        public void SetConf(PlanInfo info)
        {
            // Plain settings are copied over directly. ExpandInfo is merged through SetInfo only
            // when the incoming value has one.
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

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A matching group keeps its object and gets
                // the new settings and levels.
                PlanGroup petPG = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (petPG != null)
                {
                    petPG.PlanInfo.SetConf(item.PlanInfo);
                    // This is a new list holding the incoming MoneyConf objects. MoneyIndex is set
                    // back to 0 if it no longer points inside the list.
                    petPG.MoneyInfo = new List<MoneyConf>(item.MoneyInfo);
                    if (petPG.MoneyIndex >= petPG.MoneyInfo.Count)
                    {
                        petPG.MoneyIndex = 0;
                    }
                }
                else
                {
                    // Incoming groups with no matching name are added. Groups that exist only in
                    // this instance are kept.
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 显示帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Always shows a message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// 方案组信息
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get ; set; }
        public List<MoneyConf> MoneyInfo { get; set; }
        /// <summary>
        /// Index into MoneyInfo of the level the group is betting at now.
        /// </summary>
        public int MoneyIndex { get; set; }
       
    }

    /// <summary>
    /// One money level. Money holds the three bet amounts separated by '/', WinNum is the
    /// win-minus-loss tally, MarkMoney is the running total, and TargetMoneyNum is the count of
    /// bets left. As a public field, TargetMoneyNum is also saved by the XML serializer.
    /// </summary>
    public class MoneyConf
    {
        public string Money { get; set; }
        public int WinNum { get; set; }
        public double MarkMoney { get; set; }
        public int TargetMoneyNum = 2;
    }
}
