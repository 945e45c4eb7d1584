/*
 * Holds a betting plan's settings and its list of groups, saves them as XML, and loads or merges
 * them back. It also produces each period's bets for the supported games. GetBetData lazily builds
 * a Template_GroupAlone and hands it two callbacks. CreateBetContent turns the previous draw's
 * numbers at each group's positions into position-plus-side bet strings. GetMoney works out the
 * stake from the group's last stake, the last report and the two cut tables. GetMoney writes its
 * result back into the group's O_LostBetMoney, so each call builds on the amount left by the one
 * before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Windows.Forms;

namespace 双面组合路子
{
    public class PlanInfo : IPlanBet
    {
        IPlanGroup PlanGroup_;

        /// <summary>
        /// 方案配置界面
        /// </summary>
        OpenForYouyi.I_UC_control UC_Control_;

        /// <summary>
        /// Each read builds and initializes a new UC_PlanConf for PK10, so callers get a fresh
        /// control every time rather than a cached one.
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 在方案组件命名空间中，方案需要一个GUID值...如果没有设置默认为{00000000-0000-0000-0000-000000000000}
        /// </summary>
        public string R_PlanGUID
        {
            get { return "{D54B7CD1-A031-4730-A9E6-A98356335173}"; }
        }

        /// <summary>
        /// 获取方案的名称
        /// </summary>
        /// <returns></returns>
        public string R_PlanName
        {
            get { return "双面自动资金轮回"; }
        }

        /// <summary>
        /// 方案版本号
        /// </summary>
        public string R_Versions
        {
            get
            {
                return "1.5";
            }
        }

        int S_MonitorGameIndex_;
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

        PlanExpandInfo O_ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return O_ExpandInfo_;
            }
            set
            {
                O_ExpandInfo_ = value;
            }
        }

        /// <summary>
        /// 获取当前方案所有配置信息...以ＸＭＬ格式返回..GetConf与SetCongf对应
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole object. Members marked XmlIgnore (R_PlanGroupList, Tools,
            // S_lastBetDataResult) are left out, so the groups travel through ListGroup.
            string Result_ = Class_Serialize.XmlSerializeObject(this);

            return Result_;
        }

        /// <summary>
        /// 配置方案的所有信息
        /// 一般用于运行中拷贝配置到方案执行形态....
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies the scalar settings first. ExpandInfo is merged through SetInfo into an
            // existing or newly created instance rather than replaced by reference.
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
            MoneyCut_NoWin = info.MoneyCut_NoWin;
            MoneyCut_Win = info.MoneyCut_Win;
            ConReset = info.ConReset;


            // Groups are merged rather than replaced, so any group already here but absent from
            // info stays in the list.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by PlanInfo.S_GroupName. A match is updated in place, keeping its
            // own PlanInfo object and therefore its running state.
            foreach (var item in info.ListGroup)
            {
                //是否已经有同样名字的投注...
                PlanGroup A = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (A != null)
                {
                    A.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    A.StartMoney = item.StartMoney;
                    A.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    A.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    if (A.BetContent == null)
                    {
                        A.BetContent = new Struct_InWinContentCutMode();
                    }
                    A.BetContent.SetConf(item.BetContent, false);
                    // A new list is made so later edits to the source group's locations do not
                    // reach this group.
                    A.BetLocation = new List<int>(item.BetLocation);
                    A.MinMoney = item.MinMoney; 
                    A.ResetMoney = item.ResetMoney;
                    A.DoCheckWin = item.DoCheckWin; 
                }
                else
                {
                    // An unmatched group is added by reference, so it is then shared with
                    // info.ListGroup.
                    ListGroup.Add(item);
                }
            }

        }

        /// <summary>
        /// 设置方案的配置类容
        /// </summary>
        /// <param name="confXml"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The empty instance is passed only so XmlDeserialization knows the target type. Its
            // result replaces it.
            PlanInfo Info = new PlanInfo();  //首先序列化成功先...

            Info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, Info);

            // A null result is returned as is, so callers must check for null.
            if (Info == null)   //如果序列化成功是空的...则直接返回构造的方案信息...
            {
                return Info;
            }

            // With Initialize set, the deserialized object is handed back without merging anything
            // into this instance.
            if (Initialize == true)
            {
                return Info;  //初始化默认不操作..直接返回序列化的对像
            }

            // Loading XML from a different plan shows a message box and still returns the
            // deserialized object, but leaves this instance unchanged.
            if (Info.R_PlanName != this.R_PlanName)  //如果方案不对应...返回原始构造信息... 
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return Info;
            }

            // Applies the loaded settings to this instance. The return value is still the separate
            // deserialized object, not this.
            SetConf(Info);


            return Info;
        }


        /// <summary>
        /// 方案的序号
        /// </summary>
        string S_Index_;
        /// <summary>
        /// 方案的序号(必须是方案+三个数字组成,如:方案001)
        /// </summary>
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace index falls back to "方案011".
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案011";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案模式,固定(前N数后N),前N数与后N数
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }


        /// <summary>
        /// 方案生成前后顺子投注模式
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        //方案盈利多少停止....
        public double S_GetMoneyEnd { get; set; }

        //方案亏损多少停止
        public double S_LostMoneyEnd { get; set; }


        /// <summary>
        /// 方案分组列表
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list each time, so adding or removing items through it does not change
            // ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 没赢削减资金规则
        /// </summary>
        public Tu_Dictionary<int, double> MoneyCut_NoWin { get; set; }


        /// <summary>
        /// 赢了的削减规则
        /// </summary>
        public Tu_Dictionary<int, double> MoneyCut_Win { get; set; }


        /// <summary>
        /// The serialized group list, which SetConf and R_PlanGroupList work from.
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        GameTools Tools_;  //全局方案工具...

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use. Being XmlIgnore, it is not kept across GetConf/SetConf.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        public int ConReset { get; set; }

        Template_GroupAlone TemplatePlan;


        /// <summary>
        /// 获取方案的下期投注数据
        /// </summary>
        /// <param name="planItem">本次投注的数据信息</param>
        /// <returns>返回本期投注数据结果..本数据在游戏中会发送给投注接口</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once per instance, and its delegates are bound to this
            // object's CreateBetContent and GetMoney.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();

                //设置生成投注内容委托
                TemplatePlan.OnCreateBetContent = CreateBetContent;

                //设置获取金额的委托..
                TemplatePlan.OnGetMoney = GetMoney;
                
            }
            return TemplatePlan.GetBetData(planItem, this);
        }


        /// <summary>
        /// Builds one bet string per resolved position, each the Chinese position name, a space and
        /// a side or number text.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string Log_ = "生产投注数据";

            PlanGroup Group_ = (PlanGroup)group; 

            List<string> Result_ = new List<string>();


            //获取位置的实际值...
            List<int> GameWinNums_ = GetLocationWinningNums(S_GameType,planItem.WinningNums, Group_.BetLocation);
            // With no resolvable positions, an empty list is returned and the bet text is never
            // fetched.
            if (GameWinNums_.Count < 1)   //如果获取得到的数量小于1
            {
                return Result_;  //返回空的结果
            }


            List<string> oPlanResult = new List<string>();

            string Str_ = "";
            // When the group has a previous losing content and the last report's MarkMoneySum is
            // exactly 0, the content is fetched with the short overload. Otherwise it is fetched
            // through a DisposeLoationItem with MoneyDrawStopCut set and the report attached.
            if (Group_.PlanInfo.O_LostBetContent != null && Group_.PlanInfo.O_LostBetContent.Count > 0 && planItem.WinningReport != null && planItem.WinningReport.MarkMoneySum == 0)
            {
                Str_ = Group_.BetContent.GetDisposeLoation(false, planItem.GameIndex);
            }
            else
            {
                //正常获取
                Str_ = Group_.BetContent.GetDisposeLoation(new DisposeLoationItem()
                {
                    GameIndex = planItem.GameIndex,
                    MoneyDrawStopCut = true,
                    WinItem = planItem.WinningReport,
                });
            }



            
            // Index_ walks BetLocation in step with GameWinNums_, pairing each resolved number
            // with the position it came from.
            int Index_ = 0;  //当前
            if (string.IsNullOrWhiteSpace(Str_) == false)
            {
                foreach (int item in GameWinNums_)
                {
                    int Loc_ = Group_.BetLocation[Index_];  //当前位置...
                    string LocationChinese_ = GameTools.GetLocationChinese(S_GameType, Loc_);
                    Index_++;
                    // "正投" takes the side matching the draw, and "反投" takes the opposite side by
                    // passing true to the same GameTools helpers.
                    if (Str_.Contains_K("正投"))
                    {
                        // Order matters here. "尾数大" contains "大" and "合数单" contains "单", so those
                        // tests come first; otherwise the plain big/small or odd/even branch would
                        // catch them.
                        if (Str_.Contains_K("尾数大", "尾大"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumWeiDaXiao(S_GameType, item));
                        }
                        else if (Str_.Contains("合数单"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumHeShuDanShuang(item));
                        }
                        else if (Str_.Contains_K("大", "小"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumDaXiao(S_GameType, item));
                        }
                        else if (Str_.Contains_K("单", "双"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumDanShuang(item));
                        }
                        else if (Str_.Contains_K("龙", "虎"))
                        {
                            // Dragon/tiger needs the whole draw and the position, not just the one
                            // number at that position.
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumLongHu(S_GameType, planItem.WinningNums, Loc_));
                        }
                        else
                        {
                            // Text carrying "正投" but none of the known kinds yields no bet for
                            // this position, only a log entry.
                            Tu_System.log(LogRank.异常, "[{0}] 不能正确识别的字符串..  ", Log_);
                        }

                    }
                    else if (Str_.Contains_K("反投"))
                    {
                        // Same keyword order as the forward branch, with each helper's reverse
                        // flag set.
                        if (Str_.Contains_K("尾数大", "尾大"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumWeiDaXiao(S_GameType, item, true));
                        }
                        else if (Str_.Contains("合数单"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumHeShuDanShuang(item, true));
                        }
                        else if (Str_.Contains_K("大", "小"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumDaXiao(S_GameType, item, true));
                        }
                        else if (Str_.Contains_K("单", "双"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumDanShuang(item, true));
                        }
                        else if (Str_.Contains_K("龙", "虎"))
                        {
                            oPlanResult.Add(LocationChinese_ + " " + GameTools.GetBallNumLongHu(S_GameType, planItem.WinningNums, Loc_, true));
                        }
                        else
                        {
                            Tu_System.log(LogRank.异常, "[{0}] 不能正确识别的字符串..  ", Log_);
                        }
                    }
                    else
                    {
                        // Without either marker, the text itself is treated as the number to bet
                        // and formatted for the game type.
                        oPlanResult.Add(LocationChinese_ + " " + GameTools.FormatBallNum(S_GameType, Str_));
                    }
                }
            }
            else
            {
                // An empty bet text gives an empty result plus an error log.
                Tu_System.log(LogRank.异常, "[{0}] 错误! 生成投注内容失败,因为取到的投注内容为空! ", Log_);
            }

            return oPlanResult;
        }

        /// <summary>
        /// Returns the stake for this group and stores it as the group's O_LostBetMoney, which the
        /// next call reads as the previous stake.
        /// </summary>
        double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            string Log_ = "获取投注金额";

            PlanGroup Group_ = (PlanGroup)group;
            // A value of -1 in O_LostBetMoney is treated below as having no previous stake.
            double Money_ = Group_.PlanInfo.O_LostBetMoney;  //获取当前投注金额
           
            // C is the absolute rounded ratio of the report's MarkMoneySum to the previous stake.
            // For example, a sum of -30 on a stake of 10 rounds to -3, the minus sign is stripped,
            // and C = 3. C selects the entry in the cut tables.
            int C = Tu_string.TryParseInt(Math.Round(planItem.WinningReport.MarkMoneySum / Money_).ToString().Replace("-",""));
            // A run of consecutive non-wins at or above ConReset (when ConReset > 0) forces
            // ResetMoney and clears the counter. This overrides both cut tables.
            if (this.ConReset > 0 && group.PlanInfo.StatisticsInfo.ContinueNoWin >= this.ConReset)
            {
                Money_ = Group_.ResetMoney;
                group.PlanInfo.StatisticsInfo.ContinueNoWin = 0;
            }
            else
            {


                // After a loss with a positive previous stake, the stake is scaled by the no-win
                // table. For example, a previous stake of 100, C = 2 and MoneyCut_NoWin[2] = 1.5
                // give 150.
                if (planItem.LastIsWin == false && Group_.PlanInfo.O_LostBetMoney > 0)
                {
                    if (((Dictionary<int, double>)this.MoneyCut_NoWin).ContainsKey(C))
                    {
                        Money_ = Group_.PlanInfo.O_LostBetMoney * ((Dictionary<int, double>)this.MoneyCut_NoWin)[C];
                    }
                    else
                    {
                        // If C has no entry, the previous stake is reused unchanged.
                        Tu_System.log(LogRank.警告, "[{0}] 注意! 上期没有被吃个数:  " + C + "的资金计算....", Log_);
                    }
                }
                else
                {

                    // After a win, or with no positive previous stake, the starting point is
                    // StartMoney.
                    Money_ = Group_.StartMoney;

                    // If the rounded previous stake is above MinMoney, it is scaled by the win
                    // table. For example, 100 with MoneyCut_Win[1] = 0.8 gives 80. If C has no
                    // entry, StartMoney stays.
                    if (Math.Round(Group_.PlanInfo.O_LostBetMoney, 0) > Group_.MinMoney)  //如果当前计算的金额大作投注金额
                    {
                        if (((Dictionary<int, double>)this.MoneyCut_Win).ContainsKey(C))
                        {
                            Money_ = Group_.PlanInfo.O_LostBetMoney * ((Dictionary<int, double>)this.MoneyCut_Win)[C];
                        }
                        else
                        {
                            Tu_System.log(LogRank.警告, "[{0}] 注意! 上期没有被吃个数:  " + C + "的资金计算....", Log_);
                        }
                    }
                    else if (Group_.PlanInfo.O_LostBetMoney != -1 && Group_.ResetMoney > 0)
                    {
                        // At or below MinMoney, a set ResetMoney replaces StartMoney, unless the
                        // previous stake is the -1 marker.
                        Money_ = Group_.ResetMoney;
                    }
                }
            }



            ///是否检查赢
            if (Group_.DoCheckWin == true && Group_.PlanInfo.O_LostBetMoney != -1)
            {
                // With DoCheckWin on, a previous stake below MinMoney switches to ResetMoney even
                // after the no-win scaling or the consecutive-loss reset above.
                if (Group_.PlanInfo.O_LostBetMoney < Group_.MinMoney && Group_.ResetMoney > 0)
                {
                    Money_ = Group_.ResetMoney;
                }
            }

            // Storing the result here is what makes GetMoney's behaviour depend on call order
            // across periods.
            Group_.PlanInfo.O_LostBetMoney = Money_;

            return Money_;
        }


        /// <summary>
        /// 获取所有要投注的上期开奖号码
        /// </summary>
        /// <param name="WinningNums"></param>
        /// <param name="BetLocation"></param>
        /// <returns></returns>
        List<int> GetLocationWinningNums(GameType gameType, List<int> WinningNums, List<int> BetLocation)
        { 
            // BetLocation holds 1-based positions into WinningNums. The result keeps draw order
            // and can be shorter than BetLocation.
            List<int> Result_ = new List<int>();
            List<int> GameLoation_ = StaticTools.GetGameScopeLoation(gameType);

            foreach (int item in BetLocation)
            {
                // A position past the drawn numbers counts only if it is exactly one beyond the
                // count from GetGameScopeLoation. Any other out-of-range position is silently
                // dropped.
                if (item > WinningNums.Count)
                {
                    if (item == (GameLoation_.Count + 1))
                    {
                        // For PK10 the extra position is the sum of the first two numbers. For
                        // example, a draw starting 3 and 8 gives 11.
                        if (gameType == GameType.PK10)
                        {
                            Result_.Add(WinningNums[0] + WinningNums[1]);
                        }
                        else
                        {
                            // For the other games the extra position is the sum of every drawn
                            // number.
                            Result_.Add(WinningNums.Sum());
                        }
                    }
                }
                else
                {
                    // Converts the 1-based position to a list index, so position 1 reads
                    // WinningNums[0].
                    Result_.Add(WinningNums[item - 1]);
                }
            }

            return Result_;
        }

        /// <summary>
        /// 获取RE帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns an empty string, which callers get as the help text.
            MessageBox.Show("没有帮助");
            return "";
        }


        /// <summary>
        /// 方案是否开启
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 盈利是否中止
        /// </summary>
        public bool WinningStop { get; set; }

        /// <summary>
        /// 最近的顺利数...
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> O_LastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return O_LastBetDataResult;
            }
            set
            {
                O_LastBetDataResult = value;
            }
        }

        /// <summary>
        /// 上期数据的GameIndex值
        /// </summary>
        string O_LastBetDataResultGameIndex;


        /// <summary>
        /// Resets every group's BetMoney sequence. ListGroup must be non-null and hold at least one
        /// group, since First() is used.
        /// </summary>
        public double ResetBetMoney()
        {
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            // The returned amount is the first entry of the first group's reset CutContent, parsed
            // as a double.
            return Tu_string.TryParseDouble(ListGroup.First().PlanInfo.BetMoney.CutContent.First());
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.双面方案 ; }
        }


        ///支持的游戏列表...
        public System.Collections.Generic.List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read with the four game types this plan accepts.
                return new List<GameType> { 
                    GameType.PK10,
                    GameType.时时彩分分彩,
                    GameType.时时彩二分彩,
                    GameType.时时彩五分彩,
                };
            }
        }



        GameType O_GameType;

        public GameType S_GameType
        {
            get
            {
                return O_GameType;
            }
            set
            {
                O_GameType = value;
            }
        }
    }
}
