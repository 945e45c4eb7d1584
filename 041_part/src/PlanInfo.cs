/*
 * Holds the settings of a betting plan, saves and restores them as XML, and builds each draw's bet
 * strings for its groups. GetBetData hands this object to a Template_GroupAlone, which calls back
 * CreateBetContent for each group and CreateEnd once that group's bets are made. CreateBetContent
 * reads the group's last FollowLength draws. It turns each draw into a bet string, and when all
 * those strings match it marks the group isOK and bets on the strings from the newest draw. The
 * isOK and lostCount fields on each PlanGroup carry this run state from one draw to the next.
 * SetConf merges a restored configuration into this instance, matching groups by group name.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;

namespace 跟反长龙
{
    /// <summary>
    /// 方案商业信息
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 接口 获取方案控件方法
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each get creates a new UC_PlanConf, set up for PK10, and overwrites the stored
            // field, so callers never get back an earlier control.
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.PK10);
                return this.UC_Control_;
            }
        }

        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案标识id，唯一关键字
        /// </summary>
        [XmlIgnore()]
        public string R_PlanGUID
        {
            get
            {
                // Fixed value returned on every get; because of XmlIgnore it is not written by
                // GetConf.
                return "{EF749E4F-EC34-4AD8-A187-902B69A72D57}";
            }
        }
        /// <summary>
        /// 方案名称，不能重名
        /// </summary>
        [XmlIgnore()]
        public string R_PlanName
        {
            get
            {
                return "跟反长龙";
            }
        }

        private string S_Index_;
        /// <summary>
        /// 在监控窗口中的位置编号,也是窗口默认名称，不能重复
        /// </summary>
        public string S_Index
        {
            get
            {
                // Blank or whitespace values read back as the default window index, so the getter
                // never returns an empty name.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                    return "021_B"; 
                return S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案监控开关控制
        /// </summary>
        public bool S_OpenState
        {
            get;
            set;
        }
        /// <summary>
        /// 指定监控游戏类别
        /// </summary>
        public GameType S_GameType
        {
            get;
            set;
        }
        /// <summary>
        /// 指定暂时监控的E彩序号
        /// </summary>
        public int S_MonitorGameIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 方案类型: 独立方案/组合方案
        /// </summary>
        [XmlIgnore()]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.独立方案;
            }
        }
        /// <summary>
        /// 版本号
        /// </summary>
        [XmlIgnore()]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 得到方案配置信息
        /// </summary>
        /// <returns>返回xml序列化字符串</returns>
        public string GetConf()
        {
            // Serializes the whole instance, so only public members without XmlIgnore, such as
            // ListGroup and ExpandInfo, appear in the result.
            string str = Class_Serialize.XmlSerializeObject(this);
            return str;
        }

        /// <summary>
        /// 保存方案配置
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            //基础信息
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // When the incoming ExpandInfo is null the current one is kept as it is; otherwise it
            // is created if needed and merged through SetInfo.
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
            //重定义组信息
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            foreach (PlanGroup source in info.ListGroup)
            {
                // Groups are matched only by PlanInfo.S_GroupName, so renaming a group adds a new
                // group rather than updating the old one.
                PlanGroup dest = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == source.PlanInfo.S_GroupName);
                if (dest != null)
                {
                    // Only the group's shared info and these four settings are copied, so run
                    // state on dest such as isOK, lostCount and LostBetData is kept.
                    dest.PlanInfo.SetConf(source.PlanInfo);
                    dest.LoationIndex = source.LoationIndex;
                    dest.BetContent = source.BetContent;
                    dest.FollowLength = source.FollowLength;
                    dest.StopBuyLength = source.StopBuyLength;
                }
                else
                {
                    // Unmatched groups are added as the same object from info, not as a copy, and
                    // groups missing from info stay in the list.
                    this.ListGroup.Add(source);
                }
            }
        }
        /// <summary>
        /// 恢复保存的方案配置
        /// </summary>
        /// <param name="confXml">包含xml配置信息字符串</param>
        /// <param name="Initialize">是否为初始化 true: 是初始化需要完整的deserialization  false: 为恢复保存的方案,需要强制进行版本检查</param>
        /// <returns>返回反系列化后的方案结构</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // Deserializes into a fresh instance, so this object is untouched until the merge
            // below.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
                return info;

            // During initialization the parsed object is returned as is, with no plan-name check
            // and no merge.
            if (Initialize == true)
            {
                return info;
            }

            // A configuration saved by another plan is refused with a message, and its parsed
            // object is still returned without being merged.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // The return value is the parsed object, not this merged instance.
            this.SetConf(info);

            return info;
        }
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get;
            set;
        }
        /// <summary>
        /// 起起滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get;
            set;
        }
        /// <summary>
        /// 盈利停止
        /// </summary>
        public double S_GetMoneyEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 亏损停止
        /// </summary>
        public double S_LostMoneyEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 接口生成要求：转换为接口所需对象
        /// </summary>
        [XmlIgnore()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Builds a new list on each get, empty when ListGroup is null.
                if (this.ListGroup == null)
                    return new List<IPlanGroup>();
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 玩法组
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }
        /// <summary>
        /// 工具
        /// </summary>
        [XmlIgnore()]
        private GameTools Tools_ { get; set; }
        [XmlIgnore()]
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

        /// <summary>
        /// 标记金额
        /// </summary>
        [XmlIgnore()]
        public double MarkMoney {get;set;}

        private Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 创建投注内容
        /// 输入数据是冰冻后状态 私有物理锁功能
        /// 输出结果 是否 下注 下注内容
        /// </summary>
        /// <returns>返回设置下注数据</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its two callbacks are made on first use only and then reused for
            // every later draw.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnCreatBetContetEnd = CreateEnd;
            }
            return TemplatePlan.GetBetData(planItem,this);
        }

        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string flagSource = "生产数据";
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> list1 = new List<string>();
            List<Struct_WinningLogInfo> all_log = group.PlanInfo.HistoryWinLog;
            // Fetches the group's recent draw log before planItem's draw, passed by ref with
            // FollowLength and descending order; on failure it logs a warning and returns null
            // instead of an empty list.
            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType,ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref all_log, itemGroup.FollowLength,true, SortOrder.Descending) == false)
            {
                Tu_System.log(LogRank.警告, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + (itemGroup.FollowLength + 1).ToString() + "期失败! ", new object[] { flagSource });
                return null;
            }
            // Writes the refreshed log back so the loop below and later draws use it.
            group.PlanInfo.HistoryWinLog = all_log;

            // While a run is active, a win counts toward the stop length and a loss ends the run.
            if (itemGroup.isOK == true)
            {
                /// 进行胜负计数判断
                if (planItem.LastIsWin == true)
                {
                    // Example: FollowLength 5 and StopBuyLength 8 stop the run after the third win
                    // in a row, giving an empty list for this draw. If the difference is 0 or
                    // less, the counter never equals it, so betting goes on until a loss.
                    itemGroup.lostCount++;
                    if (itemGroup.lostCount == (itemGroup.StopBuyLength - itemGroup.FollowLength))
                    {
                        itemGroup.lostCount = 0;
                        itemGroup.isOK = false;
                        return list1;
                    }
                }
                /// 长龙清零
                else
                {
                    // After a loss the state is cleared, and the same draw is checked again below
                    // to see whether a new run starts.
                    itemGroup.isOK = false;
                    itemGroup.lostCount = 0;
                }
            }
            /// 此处生成下注数据
            List<string> resultBetContent = new List<string>();
            int infin_index = 0;
            // Each logged draw is turned into bet strings by the same rules used for the bet
            // itself.
            foreach (Struct_WinningLogInfo log in itemGroup.PlanInfo.HistoryWinLog)
            {
                resultBetContent.AddRange(CreateBetContent(log.GameNum, itemGroup));
                infin_index += 1;
            }
            if (itemGroup.isOK == false)
            {
                // A new run starts only when every past draw gave the same single string, for
                // example all "冠軍 大". An empty log, or a bet type that yields no string here,
                // gives a count of 0 and starts no run.
                resultBetContent = resultBetContent.Distinct().ToList();
                if (resultBetContent.Count == 1)
                {
                    itemGroup.isOK = true;
                }
            }
            if (itemGroup.isOK == true)
            {
                // The bet is built from planItem.WinningNums, the newest result, following the
                // streak's direction.
                list1 = CreateBetContent(planItem.WinningNums, itemGroup);
            }
            return list1;
        }
        static void CreateEnd(Struct_PlanItem planItem, IPlanGroup group,List<Struct_UserBet> list)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            // Clears the reverse-content flag after every build. A non-empty result replaces the
            // saved bet data with a copy, while an empty one leaves the earlier data in place.
            itemGroup.LostCreateBet = false;
            if (list.Count > 0)
            {
                itemGroup.LostBetData = new List<Struct_UserBet>(list);
            }
        }

        private List<string> CreateBetContent(List<int> WinningNums, PlanGroup itemGroup)
        {
            List<string> ListMethod = new List<string>();

            ///原始结果
            int num1 = 0;
            string LottteryLoation = "";
            List<int> gameScopeLoation = StaticTools.GetGameScopeLoation(this.S_GameType);
            ///中间结果
            if (itemGroup.LoationIndex <= StaticTools.GetGameScopeLoation(this.S_GameType).Count)
            {
                // LoationIndex is 1-based and must be at least 1. Values past the game's position
                // count select a combined total instead of a single ball.
                num1 = WinningNums[itemGroup.LoationIndex - 1];
                LottteryLoation = GameTools.GetLocationChinese(this.S_GameType, itemGroup.LoationIndex);
            }
            else
            {
                // For PK10 the total is the first two balls (冠亞); for other games it is the sum of
                // all numbers (總和).
                if (this.S_GameType == GameType.PK10)
                {
                    LottteryLoation = "冠亞";
                    num1 = WinningNums[0] + WinningNums[1];
                }
                else
                {
                    LottteryLoation = "總和";
                    num1 = WinningNums.Sum();
                }

            }
            ///结果组

            if (itemGroup.BetContent == BetType.正投大小)
            {
                // The last argument tells the helper that num1 is a combined total, since the 大小
                // split differs from that of a single ball. The 反投 variants pass true as the third
                // argument, the 正投 variants false.
                ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumDaXiao(this.S_GameType, num1, false, (itemGroup.LoationIndex > gameScopeLoation.Count)));
            }
            else if (itemGroup.BetContent == BetType.反投大小)
            {
                ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumDaXiao(this.S_GameType, num1, true, (itemGroup.LoationIndex > gameScopeLoation.Count)));
            }
            else if (itemGroup.BetContent == BetType.正投单双)
            {
                ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumDanShuang(num1,false));
            }
            else if (itemGroup.BetContent == BetType.反投单双)
            {
                ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumDanShuang(num1,true));
            }
            else if (itemGroup.BetContent == BetType.正投尾大小)
            {
                ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumWeiDaXiao(this.S_GameType, num1, false));
            }
            else if (itemGroup.BetContent == BetType.反投尾大小)
            {
                ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumWeiDaXiao(this.S_GameType, num1, true));
            }
            else if (itemGroup.BetContent == BetType.正投合数单双)
            {
                ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumHeShuDanShuang(num1, false));
            }
            else if (itemGroup.BetContent == BetType.反投合数单双)
            {
                ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumHeShuDanShuang(num1, true));
            }
            // Dragon/tiger strings are added only for positions 1 to 5; for higher positions these
            // bet types yield an empty list.
            if (itemGroup.LoationIndex < 6)
            {
                if (itemGroup.BetContent == BetType.正投龙虎)
                {
                    ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumLongHu(this.S_GameType, WinningNums, itemGroup.LoationIndex, false));
                }
                else if (itemGroup.BetContent == BetType.反投龙虎)
                {
                    ListMethod.Add(LottteryLoation + " " + GameTools.GetBallNumLongHu(this.S_GameType, WinningNums, itemGroup.LoationIndex, true));
                }
            }
            return ListMethod;
        }

        private bool CheckLastIsWinning(List<int> WinningNums,double odds, IPlanGroup itemGroup, out double markMoney)
        {
            bool JudgeResult = false;
            markMoney = 0;
            // Only checks when a last lost game index is recorded; otherwise it returns false with
            // markMoney 0.
            if (string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex) == false)
            {

                List<Struct_UserBet> contents = itemGroup.PlanInfo.O_LostBetContent;
                // contents is passed by ref, and markMoney is then summed from the list as it
                // stands after the judge call.
                JudgeResult = Tools.JudgeBetIsWinning(this.S_GameType, ref contents, WinningNums, odds, true, null);
                foreach (Struct_UserBet st in contents)
                {
                    markMoney += st.MarkMoney;
                }
            }
            return JudgeResult;
        }

        #region 方法,控制按钮,工具及获取结果

        /// <summary>
        /// 帮助
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 停止投注标志位
        /// </summary>
        [XmlIgnore()]
        public bool WinningStop
        {
            get;
            set;
        }

        //原始数据控制结果
        [XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        [XmlIgnore()]
        private string O_LastBetDataResultGameIndex { get; set; }

        #region 托管接口
        /// <summary>
        /// 重置所有组的投注金额 
        /// </summary>
        /// <returns> 返回投注总额</returns>
        public double ResetBetMoney()
        {
            double sum = 0;
            // Each group's bet money content is reset through its own BetMoney object.
            foreach (PlanGroup group in this.ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            // sum is never added to, so the returned value is 0.
            return sum;
        }

        public List<GameType> R_SupportGame
        {
            get 
            {
                // A new list of the four supported games is built on each get.
                return new List<GameType>() { GameType.PK10, GameType.CQSSC, GameType.NC, GameType.KLC };
            }
        }
        #endregion

        #endregion

    }
}
