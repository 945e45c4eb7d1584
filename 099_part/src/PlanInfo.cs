/*
 * Implements a built-in betting plan that stores its settings and a list of groups, turns them
 * into an XML string, and merges a string read back into the current instance. GetBetData passes
 * the work to one of two templates, chosen by AllCut. Those templates call back into
 * CreateBetContent for the bet lines and, in all-cut mode, into GetMoney for the multiplier. Each
 * group's history log and the multiplier stored in its settings carry over between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 号码追踪冷热排名_一起翻倍
{

    /// <summary>
    /// 方案的窗体实例请继承该类
    /// </summary>

    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// 用户控件
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf and overwrites the field, so a caller never
                // gets back a control returned earlier.
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }
        }

        /// <summary>
        ///  方案的GUID
        /// </summary>
        [XmlIgnore()]
        public string R_PlanGUID => "{1829FBC6-06D2-46BF-A624-526A761733C4}";


        /// <summary>
        /// 方案的名称
        /// </summary>
        [XmlIgnore()]
        public string R_PlanName => "号码追踪冷热排名_一起翻倍";


        /// <summary>
        /// 方案的类型
        /// </summary>
        [XmlIgnore()]
        public BetPlanType R_PlanType => BetPlanType.内置系统方案;


        /// <summary>
        /// 版本信息
        /// </summary>
        [XmlIgnore()]
        public string R_Versions => "1.0";

        private int S_MonitorGameIndex_;

        /// <summary>
        /// 监控游戏的期号
        /// </summary>
        public int S_MonitorGameIndex { get => S_MonitorGameIndex_; set => S_MonitorGameIndex_ = value; }

        private PlanExpandInfo ExpandInfo_;

        /// <summary>
        /// 追号扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => ExpandInfo_; set => ExpandInfo_ = value; }

        /// <summary>
        /// 导出配置给用户
        /// <para>需要导出本类实例的配置字符串给用户,由用户设置方案的配置</para>
        /// </summary>
        /// <returns>返回需要设置的配置字符串</returns>
        public string GetConf()
        {
            var xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }


        /// <summary>
        /// 配置方案设置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies the scalar settings from info into this instance. ExpandInfo is merged
            // through SetInfo rather than replaced, and is created first if this side has none; a
            // null info.ExpandInfo leaves the current one as it is.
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
            this.AllCut = info.AllCut;
            // ListGroup is created on demand so the merge below has a target; info.ListGroup
            // itself must not be null, or the foreach throws.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            PlanGroup plan;
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match keeps its own object and receives the
                // incoming settings, SelectIndex and a fresh copy of LastNums, so item.LastNums
                // must not be null. An unmatched incoming group is added by reference, and groups
                // found only on this side are kept. Example: this holds A and B, info holds B and
                // C, and the result is A, the updated B, and C.
                plan = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (plan != null)
                {
                    plan.PlanInfo.SetConf(item.PlanInfo);
                    plan.SelectIndex = item.SelectIndex;
                    plan.LastNums = new List<int>(item.LastNums);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }



        /// <summary>
        /// 设置方案的配置
        /// </summary>
        /// <param name="confXml">方案的配置字符串</param>
        /// <param name="Initialize">是否要初始化(true为初始化)</param>
        /// <returns>将设置好的配置传回系统</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Every path returns this freshly parsed instance, or null when parsing yields
            // nothing, never this; only the final path changes the current instance.
            PlanInfo conf = new PlanInfo();
            conf = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, conf);
            if (conf == null)
            {
                return conf;
            }
            // With Initialize true, the parsed settings go back to the caller without touching
            // this instance.
            if (Initialize == true)
            {
                return conf;
            }
            // A different plan name shows a message and returns without merging.
            if (conf.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return conf;
            }
            SetConf(conf);

            return conf;
        }


        private string S_Index_;
        /// <summary>
        /// 方案的唯一编号
        /// </summary>
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace-only index reads as the default 方案081, so this
                // getter never returns a blank value.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案081";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }

        private BetPlanMode S_PlanMode_;

        /// <summary>
        /// 方案的投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => S_PlanMode_; set => S_PlanMode_ = value; }

        private QiQiGunConf S_QQGconf_;

        /// <summary>
        /// 方案的追号方式
        /// </summary>
        public QiQiGunConf S_QQGconf { get => S_QQGconf_; set => S_QQGconf_ = value; }

        private double S_GetMoneyEnd_;

        /// <summary>
        /// 方案的赢利终止点
        /// </summary>
        public double S_GetMoneyEnd { get => S_GetMoneyEnd_; set => S_GetMoneyEnd_ = value; }

        private double S_LostMoneyEnd_;

        /// <summary>
        /// 方案的输损达止点
        /// </summary>
        public double S_LostMoneyEnd { get => S_LostMoneyEnd_; set => S_LostMoneyEnd_ = value; }

        /// <summary>
        /// 方案的列表
        /// </summary>
        [XmlIgnore()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Each read returns a new list, which is empty when ListGroup is null; adding to
                // it does not change ListGroup.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        private List<PlanGroup> ListGroup_;

        /// <summary>
        /// 方案的群体列表
        /// </summary>
        public List<PlanGroup> ListGroup { get => ListGroup_; set => ListGroup_ = value; }

        private GameTools toolsInstance;

        [XmlIgnore()]
        private GameTools Tools_
        {
            get => toolsInstance;
            set => toolsInstance = value;
        }


        /// <summary>
        /// 工具类
        /// </summary>
        [XmlIgnore()]
        public GameTools Tools
        {
            get
            {
                // GameTools is created on first use and reused after that.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        private double MarkMoney_;

        /// <summary>
        /// 统计总投注金额
        /// </summary>
        [XmlIgnore()]
        public double MarkMoney { get => MarkMoney_; set => MarkMoney_ = value; }
        private bool AllCut_;

        #region 系统方案主体
        /// <summary>
        /// 全部切换
        /// </summary>
        public bool AllCut { get => AllCut_; set => AllCut_ = value; }
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan_;

        /// <summary>
        /// 左侧是群组的方案
        /// </summary>
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get => TemplatePlan_; set => TemplatePlan_ = value; }
        private OpenForYouyi.Template.Template_AllCut TemplatePlan_allCut_;

        /// <summary>
        /// 全部切换的方案
        /// </summary>
        OpenForYouyi.Template.Template_AllCut TemplatePlan_allCut { get => TemplatePlan_allCut_; set => TemplatePlan_allCut_ = value; }


        /// <summary>
        /// 根据指定的期号获取投注数据内容,返回的数据则是系统方案的结果
        /// 当以后系统版本中，一个方案中存在多个群的时候，返回结果的数据结构将会进行修改
        /// </summary>
        /// <param name="planItem">本期的方案数据</param>
        /// <returns>返回的结果,string是群的编号(一个方案目前只有一个群的情况，则string只能写Group_1),list则是方案的投注内容</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // Both templates are created lazily and cached in fields. The all-cut template is
            // built whenever the first condition fails and it does not exist yet, which also
            // happens in group mode once TemplatePlan exists. Only the all-cut template gets
            // GetMoney as its multiplier callback.
            if (TemplatePlan == null && AllCut == false)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            else if (TemplatePlan_allCut == null)
            {
                TemplatePlan_allCut = new OpenForYouyi.Template.Template_AllCut();
                TemplatePlan_allCut.OnCreateBetContent = CreateBetContent;
                TemplatePlan_allCut.OnGetMoney = GetMoney;
            }
            // AllCut picks which template produces the result; both templates receive this
            // instance, so they can reach its groups and settings.
            if (AllCut == false)
            {
                return TemplatePlan.GetBetData(planItem, this);
            }
            else
            {
                return TemplatePlan_allCut.GetBetData(planItem, this);
            }
        }


        /// <summary>
        ///由方案内部获取金额倍数
        /// </summary>
        /// <param name="group">群实例</param>
        /// <returns>返回本群的投注金额倍数</returns>
        double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            #region 判断是否每点必停
            // When the group already holds a positive multiplier and the winning report's
            // MarkMoneySum rounds to 0, that stored multiplier is returned unchanged. Example:
            // with a stored 2 and a MarkMoneySum of 0.4, the sum rounds to 0, so 2 is returned and
            // BetMoney is not consulted.
            if (group.PlanInfo.O_LostBetMoney > 0
                && Math.Round(planItem.WinningReport.MarkMoneySum, 0) == 0)
            {
                return group.PlanInfo.O_LostBetMoney;
            }
            #endregion
            // Otherwise BetMoney supplies the next value from the last win flag and the game
            // index. The parsed number is written back to O_LostBetMoney, so the check above can
            // reuse it on a later call.
            var betMoney = group.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
            double planCen = Tu_string.TryParseDouble(betMoney, false);
            group.PlanInfo.O_LostBetMoney = planCen;
            return planCen;
        }


        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="group">群的实例对象</param>
        /// <returns></returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string methodName = "生产数据";
            List<string> content = new List<string>();
            var itemGroup = (PlanGroup)group;
            var gameNums = itemGroup.PlanInfo.HistoryWinLog;
            // Asks Tools for the history before this draw, with a count of 100 in descending
            // order, and writes it into gameNums by ref. On failure the method logs and returns
            // null rather than an empty list.
            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref gameNums, 100, true, SortOrder.Descending) == false)
            {
                Tu_System.log(LogRank.Debug, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", methodName);
                return null;
            }
            // The refreshed log is stored on the group, so it is shared with later calls.
            itemGroup.PlanInfo.HistoryWinLog = gameNums;
            int code = 0;
            // code is the 1-based position of SelectIndex in this draw's winning numbers, or 0
            // when SelectIndex is absent. It only picks the position label put in front of each
            // bet line.
            code = planItem.WinningNums.FindIndex(a => a == itemGroup.SelectIndex) + 1;
            string name = GameTools.GetLocationChinese(this.S_GameType, code);
            int current;
            // Each LastNums entry is a rank. For each history record that has a following record,
            // the loop finds where SelectIndex sits in the following record and takes the number
            // at that same position in the current record. Distinct numbers are collected, and the
            // one that brings the count up to mark becomes a bet line.
            foreach (var mark in itemGroup.LastNums)
            {
                List<int> nums = new List<int>();
                for (int i = 0; i < itemGroup.PlanInfo.HistoryWinLog.Count; i++)
                {
                    var item = itemGroup.PlanInfo.HistoryWinLog[i];
                    if (i + 1 < itemGroup.PlanInfo.HistoryWinLog.Count)
                    {
                        // index is 1-based, and 0 means SelectIndex is missing from the following
                        // record, so that pair is skipped. Example: with following numbers [4,7,1]
                        // and SelectIndex 7, index is 2, so current is item.GameNum[1].
                        var index = itemGroup.PlanInfo.HistoryWinLog[i + 1].GameNum.FindIndex(a => a == itemGroup.SelectIndex) + 1;
                        if (index == 0)
                        {
                            continue;
                        }
                        current = item.GameNum[index - 1];
                        if (nums.Contains(current) == false)
                        {
                            nums.Add(current);
                            // Example: with mark 3 and collected numbers 5, 5, 8, 2, the distinct
                            // values are 5, 8 and 2, so the line ends in " 2". A mark of 0 or less
                            // takes the first number found, and too few distinct numbers add no
                            // line for that mark.
                            if (nums.Count >= mark)
                            {
                                content.Add(name + " " + current);
                                break;
                            }
                        }

                    }
                }
            }
            // Holds at most one line per LastNums entry and may be empty.
            return content;
        }
        #endregion
        #region 帮助


        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns>返回写好的帮助语句</returns>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }



        private bool S_OpenState_;

        /// <summary>
        /// 方案的状态(主页)
        /// </summary>
        public bool S_OpenState { get => S_OpenState_; set => S_OpenState_ = value; }


        private bool WinningStop_;

        /// <summary>
        /// 是否触及到止盈止损
        /// </summary>
        [XmlIgnore()]
        public bool WinningStop { get => WinningStop_; set => WinningStop_ = value; }

        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;

        /// <summary>
        /// 最后一次生成的投注内容结果变量
        /// </summary>
        [XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => S_lastBetDataResult_; set => S_lastBetDataResult_ = value; }


        private string O_LastBetDataResultGameIndex_;

        /// <summary>
        /// 获取获取投注公式的期号
        /// </summary>
        [XmlIgnore()]
        private string O_LastBetDataResultGameIndex { get => O_LastBetDataResultGameIndex_; set => O_LastBetDataResultGameIndex_ = value; }

        #endregion



        /// <summary>
        /// 重置投注内容
        /// </summary>
        /// <returns>返回方案之前的投注总额</returns>
        public double ResetBetMoney()
        {
            // Clears the BetMoney content of every group, so ListGroup must not be null. allMoney
            // is never changed, so the result is 0.
            double allMoney = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return allMoney;
        }
        /// <summary>
        /// 支持的游戏类型
        /// </summary>
        public List<GameType> R_SupportGame
        {
            // A new list is built on each read.
            get => new List<GameType>() { GameType.幸运飞艇, GameType.北京赛车, GameType.重庆时时彩, GameType.北京快乐8 };
        }


        private GameType S_GameType_;

        /// <summary>
        /// 方案要针对投注的游戏
        /// </summary>
        public GameType S_GameType { get => S_GameType_; set => S_GameType_ = value; }
    }
}
