/*
 * Defines one betting plan for its single supported game, with fixed identity values, editable
 * settings and a list of PlanGroup objects. GetConf saves it to XML, and SetConf reads XML back
 * and merges the settings into this object, matching groups by name. GetBetData builds a
 * Template_GroupAlone once and gives it CreateBetContent as its callback. CreateBetContent loads a
 * group's draw history and counts appearances of the group's statistic numbers that do not
 * directly follow one another. It returns bets for the group's positions and numbers when the
 * count is a trigger value or a lost bet is being followed up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _078_非连续号码统计
{
    /// <summary>
    /// 计划类
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        /// <summary>
        /// UC控件，方案设置的界面
        /// （用于方案的设置界面）
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new configuration control for the one
                // supported game and overwrites the stored field, so callers never share an
                // earlier control instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.黑龙江快乐十分);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 获取计划支持的游戏
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new one-item list is built on each read, so changing the returned list does
                // not change the plan.
                return new List<GameType>() 
                { 
                    GameType.黑龙江快乐十分,
                };
            }
        }

        /// <summary>
        /// 选定游戏
        /// </summary>
        private GameType S_GameType_;

        /// <summary>
        /// 选定游戏
        /// </summary>
        public GameType S_GameType
        {
            get
            {
                return S_GameType_;
            }
            set
            {
                S_GameType_ = value;
            }
        }

        /// <summary>
        /// 计划唯一GUID码
        /// （方案的GUID码不可与当前方案库中已有方案相同）
        /// （可使用网上guid码生成工具生成）
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{CBA3DFED-79F7-4EBA-97F7-BCECA00407F8}";
            }
        }

        /// <summary>
        /// 计划名称
        /// （名称不可与当前方案库中已有方案相同）
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "非连续号码统计";
            }
        }

        /// <summary>
        /// 计划类型
        /// （标准计划、组合计划）
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.标准选号;
            }
        }

        /// <summary>
        /// Starts as the fixed plan number. SetConf overwrites it with the value read from a saved
        /// configuration.
        /// </summary>
        private string S_Index_ = "078";
        /// <summary>
        /// 计划编号
        /// （用于计划库中对计划类型进行区分显示便于查询）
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

        /// <summary>
        /// 版本号
        /// （用于显示版本信息）
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.2";
            }
        }

        /// <summary>
        /// 游戏的选中期次
        /// </summary>
        private int S_MonitorGameIndex_;

        /// <summary>
        /// 游戏的选中期次
        /// </summary>
        public int S_MonitorGameIndex
        {
            get
            {
                return S_MonitorGameIndex_;
            }
            set
            {
                S_MonitorGameIndex_ = value;
            }
        }

        /// <summary>
        /// 计划扩展信息
        /// </summary>
        private PlanExpandInfo ExpandInfo_;

        /// <summary>
        /// 计划扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return ExpandInfo_;
            }
            set
            {
                ExpandInfo_ = value;
            }
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // This string is the input that SetConf(string, bool) expects when settings are read
            // back.
            string Str = Class_Serialize.XmlSerializeObject(this);

            return Str;
        }

        /// <summary>
        /// 计划模式
        /// （1平2追）
        /// </summary>
        private BetPlanMode S_PlanMode_;

        /// <summary>
        /// 计划模式
        /// （1平2追）
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get
            {
                return S_PlanMode_;
            }
            set
            {
                S_PlanMode_ = value;
            }
        }

        /// <summary>
        /// 亲亲滚配置
        /// </summary>
        private QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 亲亲滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return S_QQGconf_;
            }
            set
            {
                S_QQGconf_ = value;
            }
        }

        /// <summary>
        /// 中奖停止盈利额
        /// </summary>
        private double S_GetMoneyEnd_;

        /// <summary>
        /// 中奖停止盈利额
        /// </summary>
        public double S_GetMoneyEnd
        {
            get
            {
                return S_GetMoneyEnd_;
            }
            set
            {
                S_GetMoneyEnd_ = value;
            }
        }

        /// <summary>
        /// 中奖停止亏损额
        /// </summary>
        private double S_LostMoneyEnd_;

        /// <summary>
        /// 中奖停止亏损额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get
            {
                return S_LostMoneyEnd_;
            }
            set
            {
                S_LostMoneyEnd_ = value;
            }
        }

        /// <summary>
        /// 获取方案组集合
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null ListGroup yields an empty list instead of null. Otherwise the result is a
                // new list, so adding or removing items leaves ListGroup unchanged, though the
                // PlanGroup objects themselves are shared.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }

                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 开启停止状态
        /// </summary>
        private bool S_OpenState_ = false;

        /// <summary>
        /// 开启停止状态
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

        /// <summary>
        /// 中奖自动停止
        /// </summary>
        private bool WinningStop_ = false;

        /// <summary>
        /// 中奖自动停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return WinningStop_;
            }
            set
            {
                WinningStop_ = value;
            }
        }

        /// <summary>
        /// 上一次的计划投注数据结果
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;

        /// <summary>
        /// 上一次的计划投注数据结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return S_lastBetDataResult_;
            }
            set
            {
                S_lastBetDataResult_ = value;
            }
        }

        /// <summary>
        /// 监控组
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// 游戏工具箱
        /// </summary>
        private GameTools Tools_;

        /// <summary>
        /// 游戏工具箱
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards, so every call in this class works
                // with one GameTools instance.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }

                return Tools_;
            }
        }

        /// <summary>
        /// 统计期数
        /// </summary>
        public int statisticsNum { get; set; }

        /// <summary>
        /// 独立方案模板
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem">计划单元</param>
        /// <returns>投注内容</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callback are set up only on the first call, and later calls
            // reuse them. The returned dictionary is whatever the template builds from planItem
            // and this plan.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();

                TemplatePlan.OnCreateBetContent =
                    new delegateCreateBetContent(CreateBetContent);
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 调用独立方案模板中的生成投注内容方法
        /// </summary>
        /// <param name="planItem">投注单元</param>
        /// <param name="group">投注组</param>
        /// <returns>投注内容</returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem,
            IPlanGroup group)
        {
            string Method = "生产数据";

            //得到真实的方案
            PlanGroup itemGroup = (PlanGroup)group;

            // The cast above throws if the group is not a PlanGroup. When the group's last bet
            // lost and its lost content is not empty, the lost game index is kept in
            // NoWinGameIndex, which the scan below uses to find the draw after that loss.
            if (itemGroup.PlanInfo.O_LostBetContent != null
                && itemGroup.PlanInfo.O_LostBetContent.Count > 0
                && !itemGroup.PlanInfo.O_LastIsWin)
            {
                itemGroup.NoWinGameIndex = itemGroup.PlanInfo.O_LostGameIndex;
            }

            // Stays empty when no bet is triggered. An empty list therefore means no bet this
            // round, while null, returned below, means the history could not be loaded.
            List<string> betList = new List<string>();

            //获取自上一次中奖至今的数据
            List<Struct_WinningLogInfo> WinningLog = itemGroup.Winhistory;

            // Fills WinningLog through ref, passing statisticsNum and ascending order. The scan
            // below takes the last entry after a loss as the draw to count, so this order decides
            // which draw that is. A false result ends the call with null.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType,ExpandInfo.UserPort,planItem, itemGroup.PlanInfo,ref WinningLog, statisticsNum, true, SortOrder.Ascending))
            {
                return null;
            }

            //更改集合保持与外部相同
            itemGroup.Winhistory = WinningLog;

            int Appearance = 0;
            bool IsNext = false;
            string strGameIndex = "" ;
            // Uses the same lost-bet condition as above. Once the entry equal to NoWinGameIndex is
            // seen, every later entry overwrites strGameIndex, so it ends as the last entry after
            // the loss. For example, with entries A, B, C, D and a loss at B, strGameIndex becomes
            // D.
            if (itemGroup.PlanInfo.O_LostBetContent != null
                && itemGroup.PlanInfo.O_LostBetContent.Count > 0
                && !itemGroup.PlanInfo.O_LastIsWin)
            {
                foreach (Struct_WinningLogInfo itemNum in itemGroup.Winhistory)
                {
                    Struct_WinningLogInfo item = itemNum;

                    if (IsNext)
                    {
                        strGameIndex = item.GameIndex;
                        
                    }

                    if (item.GameIndex == itemGroup.NoWinGameIndex)
                    {
                        IsNext = true;

                    }

                }
            }
            
            // Tells whether the previous number read was one of the statistic numbers. It is not
            // reset between draws, so adjacency carries across draw boundaries.
            bool IsType = false;

            foreach (Struct_WinningLogInfo itemNum in itemGroup.Winhistory)
            {
                Struct_WinningLogInfo item = itemNum;

                // After a found loss, only the draw named by strGameIndex is counted. Otherwise
                // every loaded draw is counted.
                if (IsNext && item.GameIndex != strGameIndex)
                {
                    continue;
                }

                List<int> NumSequence =
                Tools.GetLocationWinningNums(item.GameNum, itemGroup.SelectIndex);

                // A statistic number that follows a non-statistic number adds one, while one that
                // directly follows another statistic number resets the count to zero. For the
                // sequence hit, miss, hit the count ends at 2; for hit, hit, miss, hit it goes 1,
                // 0, then 1.
                foreach(int num in NumSequence)
                {
                    if (itemGroup.StatisticsNum.Contains(num))
                    {
                        if (!IsType)
                        {
                            Appearance = Appearance + 1;
                            IsType = true;
                        }
                        else
                        {
                            Appearance = 0;
                        }
                    }
                    else
                    {
                        IsType = false;
                    }
                }

            }

            // A bet is placed when the final count is one of the group's trigger values, or, after
            // a lost bet, whenever the count is above zero. Each selected position is turned into
            // its display name and paired with every bet number as "position number".
            if (itemGroup.ApperNum.Contains(Appearance) ||
                (itemGroup.PlanInfo.O_LostBetContent != null
                && itemGroup.PlanInfo.O_LostBetContent.Count > 0
                && !itemGroup.PlanInfo.O_LastIsWin && Appearance > 0))
            {
                itemGroup.SelectIndex.ForEach(
                    loation =>
                    {
                        string loationStr = 
                            GameTools.GetLocationChinese(S_GameType, loation);

                        itemGroup.BetNums.ForEach(
                            a =>
                                {
                                    betList.Add(loationStr + " " + a);
                                });

                    });
            }

            return betList;
        }

        /// <summary>
        /// 重新设置计划
        /// </summary>
        /// <returns>投注额度</returns>
        public double ResetBetMoney()
        {
            // Resets the bet amount content of every group. BetMoney is never changed here, so the
            // result is always 0, and a null ListGroup makes the loop throw.
            double BetMoney = 0;

            foreach (PlanGroup group in ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }

            return BetMoney;
        }

        /// <summary>
        /// 设置计划
        /// </summary>
        /// <param name="confXml">序列化的计划字符串</param>
        /// <param name="Initialize">是否区分方案</param>
        /// <returns>更新后的计划</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The XML is read into a fresh PlanInfo. A null result is returned as is, and with
            // Initialize set the new object is returned without touching this plan.
            PlanInfo Plan = new PlanInfo();

            Plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, Plan);

            if (Plan == null)
            {
                return Plan;
            }

            if (Initialize)
            {
                return Plan;
            }

            // On a name mismatch, a message is shown and the parsed plan is returned without
            // merging.
            if (Plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return Plan;
            }

            // Merges into this instance but returns the parsed object, not this.
            SetConf(Plan);
            return Plan;
        }

        /// <summary>
        /// 设置计划
        /// （防止多次反序列变量修改）
        /// </summary>
        /// <param name="info">修改参数</param>
        public void SetConf(PlanInfo info)
        {
            // Copies settings from info into this object in place rather than replacing it, so
            // holders of this instance see the new values.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // A null ExpandInfo in info leaves the current one untouched. Otherwise it is created
            // if missing and updated through SetInfo.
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
            this.statisticsNum = info.statisticsNum;

            // Groups are matched by S_GroupName. Groups in this plan that info does not contain
            // are kept, and info.ListGroup must not be null or the loop throws.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup group = 
                    ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                // A matched group gets its plan info updated and fresh copies of its four number
                // lists, so later edits to info do not reach this plan. Its Winhistory and
                // NoWinGameIndex are left as they are.
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.SelectIndex = 
                        new List<int>(item.SelectIndex);

                    group.StatisticsNum = 
                        new List<int>(item.StatisticsNum);

                    group.ApperNum = 
                        new List<int>(item.ApperNum);

                    group.BetNums = 
                        new List<int>(item.BetNums);
                }
                else
                {
                    // An unmatched group is added as the same object, so it stays shared with
                    // info.
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 关于。
        /// </summary>
        /// <returns>空</returns>
        public string Help()
        {
            // Only shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
