/*
 * Holds one betting plan's settings, saves them to XML and restores them from XML, and turns each
 * draw into bet data for every group. GetBetData builds a Template_GroupAlone once and gives it
 * CreateBetContent and GetMoney as callbacks, passing along the draw and this plan. GetMoney gives
 * each group either its own money setting or a running stake: the start amount, raised by WinAdd
 * after a win or NoWinAdd after a loss, and reset once the last stake reaches MaxMoney.
 * CreateBetContent reads the winning number at the group's position and bets the numbers listed
 * for that number. SetConf merges groups by group name, updating the ones that match and appending
 * new ones.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;

namespace welleria_加减金额
{
    /// <summary>
    /// A plan's configuration and its list of groups, plus the two callbacks that decide what each
    /// group bets and how much.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region 通用方案设置控件参数和方法
        /// <summary>
        /// Holds only the control returned by the latest read of UC_Control.
        /// </summary>
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            // Every read builds and initializes a new UC_PlanConf for PK拾, whatever S_GameType is,
            // so callers never share one control.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK拾);
                return UC_Control_;
            }
        }
        #endregion

        #region 基本属性方法
        /// <summary>
        /// 方案唯一ID
        /// </summary>
        public string R_PlanGUID => "{2BDAF205-7A44-436C-A89D-C458A10CDF31}";
        /// <summary>
        ///  方案名字
        /// </summary>
        public string R_PlanName => "welleria_加减金额";
        /// <summary>
        ///  方案版本号
        /// </summary>
        public string R_Versions => "1.0";

        private string S_Index_;

        /// <summary>
        /// 方案单独ID
        /// </summary>
        public string S_Index
        {
            get
            {
                // A blank or whitespace index counts as unset; the fallback label is returned but
                // not stored in S_Index_.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案173";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }



        private int S_MonitorGameIndex_;

        /// <summary>
        /// 目前开盘的游戏下标
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        /// <summary>
        /// 能过此属性获取到自动投注相关信息和模块相关信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        { get; set; }

        /// <summary>
        /// Serializes this whole plan, groups included, into an XML string that SetConf(string,
        /// bool) can read back.
        /// </summary>
        public string GetConf()
        {
            string XmlString = Class_Serialize.XmlSerializeObject(this);

            return XmlString;
        }

        /// <summary>
        /// Copies the settings of another instance onto this one; groups missing from info stay in
        /// ListGroup.
        /// </summary>
        public void SetConf(PlanInfo info)
        {

            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            //待监听的盘口
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // A source without ExpandInfo leaves this plan's ExpandInfo as it is.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            //投注方案编号--唯一
            this.S_Index = info.S_Index;
            //方案模式
            this.S_PlanMode = info.S_PlanMode;
            //七七跟设置
            this.S_QQGconf = info.S_QQGconf;

            //满足回报率结束
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            //满足亏损结束
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            //使用每个组合自己的金额
            UseMoney1 = info.UseMoney1;
            //起始下注金额
            this.StartMoney = info.StartMoney;
            //最大下注金额
            this.MaxMoney = info.MaxMoney;
            //中奖加金额
            this.WinAdd = info.WinAdd;
            //没中奖加金额
            this.NoWinAdd = info.NoWinAdd;
            // Makes sure ExpandInfo exists once SetConf finishes, even if neither plan had one.
            if (this.ExpandInfo == null)
            {
                this.ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
            {
                this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }

            // ListGroup can be null after deserializing a plan without groups, and Find and Add
            // below need a list.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            //赋值投注列表
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName; if names repeat, only the first match is
                // updated.
                var temp = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (temp != null)
                {
                    temp.PlanInfo.SetConf(item.PlanInfo);
                    temp.LoationIndex = item.LoationIndex;
                    // Builds a new list, but the LoationInfo objects in it are still the ones
                    // owned by item.
                    temp.BetContent = new List<LoationInfo>(item.BetContent);
                    temp.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    temp.GroupIndex = item.GroupIndex;
                    temp.AddMoney = item.AddMoney;
                }
                else
                {
                    // The source group object itself is added, so it is shared with info rather
                    // than copied.
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Deserializes the XML into a new PlanInfo. With Initialize set, the parsed plan is
        /// returned without being applied. Otherwise its settings are copied into this plan unless
        /// the plan names differ. The parsed object, or null, is returned either way.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            var XmlConf = new PlanInfo();
            XmlConf = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, XmlConf);
            if (XmlConf == null)
            {
                return XmlConf;
            }
            //UI初始化
            if (Initialize)
            {
                return XmlConf;
            }
            if (XmlConf.R_PlanName != this.R_PlanName)//不同方案不可以保存
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return XmlConf;
            }
            this.SetConf(XmlConf);
            return XmlConf;
        }
        #endregion

        #region 投注相关变量
        /// <summary>
        /// 自定义方案投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        ///  七七跟设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 满足回报率停止
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 满足亏损停止
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        #endregion

        #region 私有变量和方法
        /// <summary>
        /// 方案群
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Builds a new list on each read, empty when ListGroup is null, so adding to it does
            // not change ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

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
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 使用每个组合自己的金额
        /// </summary>
        public bool UseMoney1 { get; set; }

        /// <summary>
        /// 起始金额
        /// </summary>
        public double StartMoney { get; set; }
        /// <summary>
        /// 最大金额
        /// </summary>
        public double MaxMoney { get; set; }
        /// <summary>
        /// 中奖加金额
        /// </summary>
        public double WinAdd { get; set; }
        /// <summary>
        /// 没中奖加金额
        /// </summary>
        public double NoWinAdd { get; set; }

        /// <summary>
        /// 一个号码加的钱已分摊回去时,清除此数值. 加倍根据此数值加
        /// </summary>
        public double AddMoney { get; set; }

        private Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 根据盘口信息获取下注使用的数据
        /// </summary>
        /// <param name="planItem">盘口信息</param>
        /// <returns>下注数据</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The callbacks are wired only once; later draws reuse the same template and its
            // state.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建自己的投注金额
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Assumes every group is a PlanGroup; any other IPlanGroup throws InvalidCastException
            // here.
            PlanGroup groupT = (PlanGroup)group;
            // Each group's own BetMoney setting decides the stake from the last result and game
            // index. In this branch AddMoney is neither used nor cleared.
            if (UseMoney1)
            {
                return Tu_string.TryParseDouble(groupT.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
            }
            //加金额
            if (groupT.PlanInfo.O_LostBetMoney == -1)
            {
                // An O_LostBetMoney of -1 starts a new run at the start amount plus any pending
                // AddMoney, which is then cleared.
                double m = StartMoney + groupT.AddMoney;
                groupT.AddMoney = 0;
                return m;
            }
            else
            {
                // The cap looks at the previous stake, not the new one. With StartMoney 10 and
                // MaxMoney 50, a last stake of 50 gives 10, while a last stake of 45 with NoWinAdd
                // 10 gives 55.
                if (groupT.PlanInfo.O_LostBetMoney >= MaxMoney)
                {
                    double m = StartMoney + groupT.AddMoney;
                    groupT.AddMoney = 0;
                    return m;
                }
                else if (planItem.LastIsWin)
                {
                    // WinAdd may lower the stake. With a last stake of 10 and WinAdd -20 the sum
                    // is -10, which is below 1, so StartMoney is returned. The pending AddMoney
                    // has already been cleared, so it is lost.
                    double m = groupT.PlanInfo.O_LostBetMoney + WinAdd + groupT.AddMoney;
                    groupT.AddMoney = 0;
                    if (m < 1)
                    {
                        return StartMoney;
                    }
                    return m;
                }
                else
                {
                    // With a last stake of 20, NoWinAdd 5 and AddMoney 3, the stake is 28. A sum
                    // below 1 falls back to StartMoney.
                    double m = groupT.PlanInfo.O_LostBetMoney + NoWinAdd + groupT.AddMoney;
                    groupT.AddMoney = 0;
                    if (m < 1)
                    {
                        return StartMoney;
                    }
                    return m;
                }
            }
        }

        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup groupT = (PlanGroup)group;
            string logStr = this.S_Index + "取指定位置号码";
            var list = new List<String>();
            // Only the group's own position is asked for, so at most that position's winning
            // numbers come back.
            var locationWinNum = Tools.GetLocationWinningNums(planItem.WinningNums, new List<int>() { groupT.LoationIndex });
            // Without a winning number at that position the group bets nothing this round, and a
            // warning is logged.
            if (locationWinNum.Count < 1)
            {
                Tu_System.log(LogRank.Warning, "[{0}]  注意!取到的位置号码为0个.可能因为期期滚选项和重复过滤没有得到开奖号码.", new object[] { logStr });
                return list;
            }
            // Only the first number is used to pick the entries.
            int winNum = locationWinNum.First();
            string loationStr = GameTools.GetLocationChinese(S_GameType, groupT.LoationIndex);
            foreach (var item in groupT.BetContent)
            {
                // Every enabled entry whose openNum equals the winning number adds all its
                // BetNums. When several entries match, their numbers are combined and may repeat.
                // Each bet is written as the position name, a space and the formatted number.
                if (item.OpenState && item.openNum == winNum)
                {
                    foreach (var num in item.BetNums)
                    {
                        list.Add(loationStr + " " + GameTools.FormatBallNum(S_GameType, num, false));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion

        #region 运算时变量、
        /// <summary>
        /// 是否启用玩法
        /// </summary>
        public bool S_OpenState { get; set; }

        public bool WinningStop { get; set; }

        /// <summary>
        /// Left out of the XML, so the last bet result is kept only while the program runs.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        private string O_LastBetDataResultGameIndex { get; set; }
        #endregion


        /// <summary>
        /// 编辑更改时实时重设投注金额.
        /// </summary>
        public double ResetBetMoney()
        {
            // Clears each group's BetMoney content after an edit; ListGroup must not be null.
            double money = 0;
            foreach (var g in this.ListGroup)
            {
                g.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType => BetPlanType.摇奖中奖杀远程投注;

        /// <summary>
        /// Returns a new list on each read.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.PK拾, GameType.重庆时时彩, GameType.北京快乐8, GameType.福彩3D }; }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType { get; set; }
    }
    /// <summary>
    /// One bet group: its settings, including the last stake O_LostBetMoney and the BetMoney that
    /// GetMoney reads, its board position, and its number mapping.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 下标标识
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 位置下标
        /// </summary>
        public int LoationIndex { get; set; }

        /// <summary>
        /// 当前组投注内容
        /// </summary>
        public List<LoationInfo> BetContent { get; set; }

        /// <summary>
        /// 是否停止发包
        /// </summary>
        [XmlIgnore]
        public bool StopCreate
        {
            // Passes through to PlanInfo.StopNewCreate and is kept out of the XML because PlanInfo
            // already carries it. With no PlanInfo, it reads as false and writes are ignored.
            get
            {
                if (this.PlanInfo != null)
                {
                    return this.PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                if (this.PlanInfo != null)
                {
                    this.PlanInfo.StopNewCreate = value;
                }
            }
        }

        /// <summary>
        /// 面板模块折叠
        /// </summary>
        [XmlIgnore]
        public Dictionary<GroupExpandBoolType, bool> O_ExpandBool { get; set; }

        /// <summary>
        /// 上期投注号码
        /// </summary>
        public List<string> LastBetList { get; set; }


        /// <summary>
        /// 没中奖号码和投注次数记录
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, Struct_NoWinnInfo> NoWinnBetList { get; set; }

        /// <summary>
        /// 一个号码加的钱已分摊回去时,清除此数值. 加倍根据此数值加
        /// </summary>
        public double AddMoney { get; set; }
    }

    /// <summary>
    /// Maps one possible winning number (openNum) to the numbers to bet when that number is drawn
    /// at the group's position.
    /// </summary>
    public class LoationInfo
    {
        /// <summary>
        /// 是否使用此号码
        /// </summary>
        public bool OpenState { get; set; }

        /// <summary>
        /// 开出的号码
        /// </summary>
        public int openNum { get; set; }

        /// <summary>
        /// 号码列表
        /// </summary>
        public List<string> BetNums { get; set; }

    }
}
