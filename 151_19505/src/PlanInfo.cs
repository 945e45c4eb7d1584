using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using OpenForYouyi.Template;

namespace _195_期号尾数05下注
{
    /// <summary>
    /// 投注方案
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region 配置界面控件

        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Every read builds a new control, so callers should keep the returned instance
            // instead of reading this again.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.SSC);
                return UC_Control_;
            }
        }
        #endregion

        #region 配置界面方法
        /// <summary>
        /// Only members that are not marked XmlIgnore reach the XML. Runtime values such as
        /// MarkMoney, WinningStop and the last result are therefore not saved.
        /// </summary>
        public string GetConf()
        {
            string Xmlstr = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return Xmlstr;
        }


        /// <summary>
        /// Copies settings from another instance of this plan. LastNum, MaxNum and the progressions
        /// of an existing group are left as they are, so a running follow survives a save.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                //解决ExpandInfo为null的情况
                if (this.ExpandInfo == null) this.ExpandInfo = new PlanExpandInfo();

                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            if (info.ExpandInfo != null)
            {
                //解决ExpandInfo为null的情况
                if (this.ExpandInfo == null) this.ExpandInfo = new PlanExpandInfo();

                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            DotAdd = info.DotAdd;

            // Groups are matched by S_GroupName. A group that is not already in the list is
            // appended as the same object, not as a copy, and no group is ever removed here.
            if (ListGroup == null) ListGroup = new List<PlanGroup>();
            //同步分组
            foreach (var item in info.ListGroup)
            {
                PlanGroup a =
                ListGroup.Find(a1 => a1.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.S_OpenState=item.PlanInfo.S_OpenState;
                    a.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney);
                    a.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    a.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    a.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }


        /// <summary>
        /// When Initialize is set, the parsed plan is returned without touching this instance. A
        /// null parse is also returned as is.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo pi = new PlanInfo();
            pi = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, pi);
            if (pi == null) return pi;
            if (Initialize) return pi;
            // A configuration saved by a different plan is refused with a message. The parsed
            // object is still returned, but nothing is copied.
            if (pi.R_PlanName != R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return pi;
            }
            SetConf(pi);
            return pi;
        }
        #endregion

        #region IPlanBet成员
        #region 只读属性
        #region 本方案 guid万年不变  写死
        /// <summary>
        /// 本方案guid
        /// 此值不可更改
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            // This fixed id identifies the plan and must not change.
            get { return "{32F80ED5-A3F4-446B-A622-A92642BE8EF7}"; }
        }
        #endregion

        #region 本方案 name万年不变  写死
        /// <summary>
        /// 本方案name
        /// 此值不可更改
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            // SetConf(string) compares this name to refuse settings saved by another plan, so
            // renaming it breaks loading of saved configurations.
            get { return "期号尾数05下注"; }
        }
        #endregion

        #region 本方案 type万年不变  写死
        /// <summary>
        /// 本方案class
        /// 此值不可更改
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.等待开奖; }
        }
        #endregion

        #region 本方案 Versions
        /// <summary>
        /// 本方案版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }
        #endregion
        #endregion

        #region 监控的玩法
        private int S_MonitorGameIndex_;
        /// <summary>
        /// 监控的玩法
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        private PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }
        #endregion

        #region 配置
        #region 方案ID
        private string S_Index_;
        /// <summary>
        /// 方案ID
        /// </summary>
        public string S_Index
        {
            get
            {
                // A blank id reads as "方案001", so a value set to null or whitespace never comes
                // back out.
                if (string.IsNullOrWhiteSpace(S_Index_)) return "方案001";
                return S_Index_;
            }
            set { S_Index_ = value; }
        }
        #endregion
       
        #region 下注模式
        private BetPlanMode S_PlanMode_;
        /// <summary>
        /// 下注模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }
        #endregion

        #region 戏路控制
        private QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 戏路控制
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }
        #endregion

        #region 赢多少 后 , 停止此方案
        private double S_GetMoneyEnd_;
        /// <summary>
        /// 赢多少 后 , 停止此方案
        /// 为0 时 , 不监控
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }
        #endregion

        #region 亏多少 后 , 停止此方案
        private double S_LostMoneyEnd_;
        /// <summary>
        /// 亏多少 后 , 停止此方案
        /// 为0 时 , 不监控
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }
        #endregion

        #region 组列表
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null list is exposed as a new empty list. Otherwise a new list is returned
                // that holds the same group objects.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }            
        }
        public List<PlanGroup> ListGroup { get; set; }
        #endregion

        [XmlIgnore]
        GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            get {
                // Created on first use.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_; 
            }
        }
        double MarkMoney_;
        /// <summary>
        /// 清注记投注额
        /// </summary>
        [XmlIgnore]
        public double MarkMoney
        {
            get { return MarkMoney_; }
            set { MarkMoney_ = value; }
        }

        bool DotAdd_;
        public bool DotAdd
        {
            get { return DotAdd_; }
            set { DotAdd_ = value; }
        }
        #endregion

        #region 模板示例：用本方案Template
        Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// The template is created once and reused. Its bet-content callback routes every group
        /// back into CreateBetContent.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                //创建投注串委托
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 根据当前组创建投注内容
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The host must pass groups that came from ListGroup, because this cast needs a
            // PlanGroup.
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            // Both progressions are created on first use, from the group's BetMoney settings. They
            // keep their own state after that.
            if (itemGroup.LastMoney == null)
            {
                itemGroup.LastMoney = new Struct_InWinContentCutMode();
                itemGroup.LastMoney.SetConf(itemGroup.PlanInfo.BetMoney);

                itemGroup.MaxMoney = new Struct_InWinContentCutMode();
                itemGroup.MaxMoney.SetConf(itemGroup.PlanInfo.BetMoney);
            }
            // Before this bets are built, any followed number that appeared on a bet
            // position in this draw is dropped, and its progression restarts from the first step.
            // A value of -1 means nothing is being followed.
            if (itemGroup.LastNum > -1 || itemGroup.MaxNum > -1)
            {
                List<int> l = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.BetLocation);
                if (l.Contains(itemGroup.LastNum))
                {
                    itemGroup.LastNum = -1;
                    itemGroup.LastMoney.ResetContent();
                }
                if (l.Contains(itemGroup.MaxNum))
                {
                    itemGroup.MaxNum = -1;
                    itemGroup.MaxMoney.ResetContent();
                }
            }
            int pl;

            // In statistics mode the digit comes from the next issue, so GameIndex "1234" gives
            // 1235 and a digit of 5. Otherwise it is the last character of the current issue
            // number.
            if (planItem.IsStatistics)
            {
                pl = (Class_tools.Tu_string.TryParseInt((Class_tools.Tu_string.TryParseLong(planItem.GameIndex, false) + 1).ToString().Last(), false));
            }
            else
            {
                pl = (Class_tools.Tu_string.TryParseInt(planItem.GameIndex.Last(), false));
            }
            // An issue ending in 1 or 6 always starts a new follow. Any numbers still being
            // followed are replaced, but their progressions keep their current step.
            if (pl == 1 || pl == 6)
            {
                int LastNum, MaxNum;
                // WinningNums must not be empty, because both Last and Max throw on an empty
                // sequence.
                LastNum = planItem.WinningNums.Last();
                MaxNum = planItem.WinningNums.Max();
                itemGroup.LastNum = LastNum;
                itemGroup.MaxNum = MaxNum;

                // The amount is read once before the loop, so every bet position gets the same
                // step of the progression in this issue.
                string lastMoney = itemGroup.LastMoney.GetDisposeLoation(false, planItem.GameIndex);
                itemGroup.BetLocation.ForEach(a => {
                    string key = GameTools.GetLocationChinese(this.S_GameType, a);
                    // The {1} suffix marks a line from the last-number progression. The {2} suffix
                    // marks a line from the max-number progression.
                    betList.Add(key + " " + LastNum + "$" + lastMoney + "{1}");
                });
                string maxMoney = itemGroup.MaxMoney.GetDisposeLoation(false, planItem.GameIndex);
                itemGroup.BetLocation.ForEach(a =>
                {
                    string key = GameTools.GetLocationChinese(this.S_GameType, a);
                    betList.Add(key + " " + MaxNum + "$" + maxMoney + "{2}");
                });
            }
            else if (itemGroup.LastNum > -1 || itemGroup.MaxNum > -1)
            {
                // An issue ending in 0 or 5 ends both follows and places no bet. The progressions
                // are not reset here, so the next follow continues from their current step.
                if (pl == 0 || pl == 5)
                {
                    itemGroup.LastNum = -1;
                    itemGroup.MaxNum = -1;
                }
                else
                {
                    // Only a number still being followed is bet. The other one may already have
                    // hit and been cleared above.
                    if (itemGroup.LastNum != -1)
                    {
                        string lastMoney = itemGroup.LastMoney.GetDisposeLoation(false, planItem.GameIndex);
                        itemGroup.BetLocation.ForEach(a => {
                            string key = GameTools.GetLocationChinese(this.S_GameType, a);
                            betList.Add(key + " " + itemGroup.LastNum + "$" + lastMoney + "{1}");
                        });
                    }
                    if (itemGroup.MaxNum != -1)
                    {
                        string maxMoney = itemGroup.MaxMoney.GetDisposeLoation(false, planItem.GameIndex);
                        itemGroup.BetLocation.ForEach(a =>
                        {
                            string key = GameTools.GetLocationChinese(this.S_GameType, a);
                            betList.Add(key + " " + itemGroup.MaxNum + "$" + maxMoney + "{2}");
                        });
                    }
                }                
            }
            return betList;
        }

        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }


        bool S_OpenState_;
        /// <summary>
        /// 启用
        /// </summary>
        public bool S_OpenState
        {
            get
            {
                return S_OpenState_;
            }
            set
            {
                S_OpenState_ = value;
            }
        }


        bool WinningStop_;
        /// <summary>
        /// 中奖停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }
        #endregion

        #region 其它方案要求给的属性值
        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_ = null;
        /// <summary>
        /// 最终生成的各玩法号码串结果 - UI显示结果 - 投注
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }

        string O_LastBetDataResultGameIndex_;
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex
        {
            get { return O_LastBetDataResultGameIndex_; }
            set { O_LastBetDataResultGameIndex_ = value; }
        }
        /// <summary>
        /// 重置游戏内投注额为最低
        /// </summary>
        /// <returns>等价投注额 - 期数为0时的投注预付金,下期申请追号的投注额</returns>
        public double ResetBetMoney()
        {
            var res = 0D;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
                if (item.LastMoney != null) item.LastMoney.ResetContent();
                if (item.MaxMoney != null) item.MaxMoney.ResetContent();
            }
            return res;
        }
        #endregion
        #endregion

        #region 游戏类不同造成的属性和方法
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() {
                    GameType.SSC, GameType.PK10, GameType.KLC, GameType.NiuNiu
                };
            }
        }
        GameType S_GameType_;
        /// <summary>
        /// 游戏类型
        /// 改游戏类型后要刷新
        /// </summary>
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }
        #endregion
    }
    /// <summary>
    /// 方案组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        #region 方案数据源
        Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 方案数据源
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }
        #endregion
        #region 投注位置
        List<int> BetLocation_;
        /// <summary>
        /// 投注位置
        /// </summary>
        public List<int> BetLocation
        {
            get { return BetLocation_; }
            set { BetLocation_ = value; }
        }
        #endregion
        #region 本期中则连续倒戏曲配置
        Struct_InWinContentCutMode LastMoney_;
        /// <summary>
        /// 本期中则连续倒戏曲配置
        /// </summary>
        public Struct_InWinContentCutMode LastMoney
        {
            get { return LastMoney_; }
            set { LastMoney_ = value; }
        }
        #endregion

        #region 本期中则连续倒戏曲配置
        Struct_InWinContentCutMode MaxMoney_;
        /// <summary>
        /// 本期中则连续倒戏曲配置
        /// </summary>
        public Struct_InWinContentCutMode MaxMoney
        {
            get { return MaxMoney_; }
            set { MaxMoney_ = value; }
        }
        #endregion

        #region 跟投的末位号码
        /// <summary>
        /// Holds -1 when no last number is being followed.
        /// </summary>
        int LastNum_ = -1;
        /// <summary>
        /// 跟投的末位号码
        /// </summary>
        public int LastNum
        {
            get { return LastNum_; }
            set { LastNum_ = value; }
        }
        #endregion

        #region 跟投的最大号码
        /// <summary>
        /// Holds -1 when no maximum number is being followed.
        /// </summary>
        int MaxNum_ = -1;
        /// <summary>
        /// 跟投的最大号码
        /// </summary>
        public int MaxNum
        {
            get { return MaxNum_; }
            set { MaxNum_ = value; }
        }
        #endregion
    }
}
