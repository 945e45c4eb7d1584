/*
 * Holds the settings of one betting plan and builds each round's bets and stake for every group in
 * ListGroup. GetConf serializes the public, non-ignored state to XML. SetConf(string, bool)
 * deserializes that XML and, when not initializing, merges it into this instance through
 * SetConf(PlanInfo). GetBetData passes the work to a lazily created Template_GroupAlone, which
 * calls back CreateBetContent for the bet strings and GetMoney for the stake. GetMoney reads the
 * previous stake from each group's PlanInfo.O_LostBetMoney and writes the new stake back there, so
 * that field carries state from one round to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 双面组合路子加强 {
    public class PlanInfo : IPlanBet {
        private I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds a new UC_PlanConf, initializes it for PK10 and replaces the backing
        /// field, so callers never get the same control instance twice.
        /// </summary>
        public I_UC_control UC_Control {
            get {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        //这个方案的GUID
        public string R_PlanGUID {
            get { return "{B0B4BC65-1510-4161-91B3-A5280EF49B18}"; }
        }
        //这个方案的名称
        public string R_PlanName {
            get { return "双面自动资金轮回加强"; }
        }
        //这个方案的版本号
        public string R_Versions {
            get { return "1.5"; }
        }

        /// <summary>
        /// 设置自动投注方案的名称
        /// 如果没有设置，则取默认名称
        /// </summary>
        private string S_Index_;
        public string S_Index {
            get {
                // Null, empty or whitespace names fall back to the default, so assigning such a
                // value stores it but reads still return the default.
                if(string.IsNullOrWhiteSpace(S_Index_)) return "方案645";
                return S_Index_;
            }
            set {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// 开启方案
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 投注方案的执行模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 获取期号框的配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 止盈金额
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 止损金额
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// 监控的游戏,即监控奖号的游戏;如果不设置(注意是不设,而不是等于0),则认为是监控自己投注的游戏,还可以设置为其他游戏的游戏索引
        /// 
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 扩展的投注方案信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 返回一个所需要的投注方案组
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList {
            get {
                if(ListGroup == null) {
                    return new List<IPlanGroup>();
                }

                // ToList builds a new list on each read, so adding or removing items in the result
                // leaves ListGroup unchanged, though the group objects themselves are shared.
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 不中奖时的资金计算方式
        /// </summary>
        public Tu_Dictionary<int, string> MoneyCut_NoWin { get; set; }
        /// <summary>
        /// 中奖时的资金计算方式
        /// </summary>
        public Tu_Dictionary<int, string> MoneyCut_Win { get; set; }
        /// <summary>
        /// 方案集合组
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        /// <summary>
        /// Being private, this backing property is skipped by XmlSerializer; the public Tools
        /// getter creates it on first use.
        /// </summary>
        private GameTools Tools_ { get; set; }
        /// <summary>
        /// 游戏相关的服务类
        /// </summary>
        [XmlIgnore]
        public GameTools Tools {
            get {
                if(Tools_ == null) {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 连续不中几次 用来分出关
        /// </summary>
        public int ConReset { get; set; }

        /// <summary>
        /// 返回此方案的配置XML 空表示出错
        /// </summary>
        /// <returns></returns>
        public string GetConf() {
            // Only public members without XmlIgnore are written, so R_PlanGroupList, Tools,
            // S_lastBetDataResult and the cached template are not part of the XML, while ListGroup
            // is.
            string Xml = Class_Serialize.XmlSerializeObject(this);
            return Xml;
        }
        /// <summary>
        /// 将此方案的配置数据设置到另外一个方案上面
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info) {
            // Scalar settings and the S_QQGconf and MoneyCut_* properties are assigned straight
            // from the source, replacing what this plan held.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced; when the source has none,
            // the existing ExpandInfo is kept as it is.
            if(info.ExpandInfo != null) {
                if(ExpandInfo == null) {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.MoneyCut_NoWin = info.MoneyCut_NoWin;
            this.MoneyCut_Win = info.MoneyCut_Win;
            this.ConReset = info.ConReset;

            if(ListGroup == null) {
                ListGroup = new List<PlanGroup>();
            }
            //设置游戏下的子类
            foreach (PlanGroup item in info.ListGroup) {
                // Find returns the first match, so if two local groups share a name, only the
                // first one is updated.
                PlanGroup tmp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if(tmp != null) {
                    tmp.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    tmp.StartMoney = item.StartMoney;
                    tmp.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    tmp.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    if(tmp.BetContent == null) {
                        tmp.BetContent = new Struct_InWinContentCutMode();
                    }
                    tmp.BetContent.SetConf(item.BetContent, false);
                    // A new list is built from the source locations, so later changes to the
                    // source group's list do not reach this group.
                    tmp.BetLocation = new List<int>(item.BetLocation);
                    tmp.MinMoney = item.MinMoney;
                    tmp.MaxMoney = item.MaxMoney;
                    tmp.ResetMoney = item.ResetMoney;
                    tmp.DoCheckWin = item.DoCheckWin;
                } else {
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 将一个方案配置,改为本方案配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize) {
            // The deserialized object is what every path returns, not this. A null result means
            // deserialization failed, and with Initialize set the object is returned without
            // touching this plan.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if(info == null) {
                return info;
            }
            if(Initialize) {
                return info;
            }
            // Only configuration saved under the same plan name is merged; any other shows a
            // message and is not applied.
            if(info.R_PlanName != this.R_PlanName) {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            this.SetConf(info);
            return info;
        }
        /// <summary>
        /// 投注方案的具体内容
        /// 输入参数:
        /// //================================
        /// //人工投注
        /// //planItem.PlanMode = 人工投注  
        /// //planItem.CurPhase = 投注期号   
        /// //planItem.Money = 投注金额
        /// //planItem.OnlyCheck = 是否是检查模式,如果TRUE表示只是检查这个是否能正确操作,不可以真正投注
        /// //planItem.UserGunSel = 用户配置的快捷滚选项   
        /// //planItem.BetContentStruct = 投注内容
        /// //planItem.Tag = View3DFurm          
        /// //planItem.G_PlanGuid = 投注方案GUID  
        /// //planItem.G_UserGroupName = 投注方案组名  
        /// //planItem.U_GameSet = 游戏的配置
        /// //planItem.U_GameType = 游戏类型
        /// //
        /// //================================
        /// //自动投注
        /// //G_ControlGameIndex = 游戏索引 
        /// //planItem.PlanMode=投注模式
        /// //planItem.CurPhase = 需要投注的期号
        /// //planItem.G_ControlGameIndex = 游戏序号
        /// //planItem.WinningNums = 奖号号码
        /// //planItem.WinningNums_A = 拆分奖号
        /// //planItem.WinningNums_J = 拆分奖号 (几位)
        /// //planItem.WinningNums_J2 = 拆分奖号 (几位)
        /// //planItem.WinningNums_Z = 拆分奖号 杂字
        /// //planItem.WinningReport = 游戏等级,中奖时的等级,亏损点数,结余等.跟投注时的投注内容有关,只有当退水返点计算为正确后,才可以取到(注意,不管退水计算是正确的,还是不正确的,永远不可以判断这个值为空)
        /// //planItem.LastIsWin = 当前投注的期号上期是否中奖
        /// //planItem.AllBetPhaseNum = 共投期数
        /// //planItem.LastBetPhase = 上一期投注内容  struct_PlanResult:RtnCode==返回值0=成功 MinMoney==最小赔率 MaxMoney==最大赔率 BetPhase==实际投注的期号
        /// //planItem.TotalLostMoneyNum = 总亏损点数
        /// //planItem.NoWinMultiple = 不中倍数
        /// //planItem.TotalProfitMoney = 总盈利资金
        /// //planItem.TotalWinMoney = 中奖资金
        /// //planItem.TotalAllMoney = 当日盈利资金
        /// //
        /// //planItem.U_oldPlanItem = 方案产生的旧的投注信息(也可能为空)
        /// 
        /// 返回值:
        /// //当前方案的内容
        ///  返回结果存放于 planItem.BetContentStruct = data; 
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem) {
            // The template is created and wired to the two callbacks once and then reused on later
            // calls, so any state it holds survives between rounds.
            if(TemplatePlan == null) {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 生成投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group) {
            const string Location = "生产投注数据";
            PlanGroup pGroup = (PlanGroup)group;
            List<string> cut = new List<string>();
            // Each entry of NumsList matches, in order, a BetLocation entry that resolves to a
            // number; if none resolve, no bets are made for this group.
            List<int> NumsList = GetLocationWinningNums(S_GameType, planItem.WinningNums, pGroup.BetLocation);
            if(NumsList.Count < 1) {
                return cut;
            }
            var Content = new List<string>();
            string disposeLoation = "";
            // The short GetDisposeLoation overload is used only when the group has earlier lost
            // bet content and the win report's MarkMoneySum is exactly zero; otherwise a
            // DisposeLoationItem carrying the game index and win report is passed.
            if(pGroup.PlanInfo.O_LostBetContent != null && pGroup.PlanInfo.O_LostBetContent.Count > 0 && planItem.WinningReport != null && planItem.WinningReport.MarkMoneySum == 0) {
                disposeLoation = pGroup.BetContent.GetDisposeLoation(false,planItem.GameIndex);
            } else {
                disposeLoation = pGroup.BetContent.GetDisposeLoation(new DisposeLoationItem() {GameIndex = planItem.GameIndex,MoneyDrawStopCut = true,WinItem = planItem.WinningReport });
            }
            // index walks BetLocation alongside NumsList so each number is paired with the
            // location it came from.
            int index = 0;
            if(!string.IsNullOrWhiteSpace(disposeLoation)) {
                foreach (int item in NumsList) {
                    //计算位置和投注内容
                    int loID = pGroup.BetLocation[index];
                    // This skips the locations that GetLocationWinningNums dropped, using the same
                    // test. For example, with BetLocation [3, 12, 5], 10 winning numbers and a
                    // scope count of 10, location 12 gives no number, so the second number is
                    // paired with location 5.
                    while(loID > planItem.WinningNums.Count && loID != StaticTools.GetGameScopeLoation(S_GameType).Count + 1) {
                        index++;
                        loID = pGroup.BetLocation[index];
                    }
                    string loStrName = GameTools.GetLocationChinese(S_GameType, loID);
                    index++;
                    // The keyword tests run in order and the first match wins. 尾数大 and 尾大 are
                    // checked before 大 and 小 because both strings also contain 大.
                    if(Tu_string.Contains_K(disposeLoation, new string[] { "正投" })) {
                        if(Tu_string.Contains_K(disposeLoation, new string[] { "尾数大", "尾大" })) {
                            Content.Add(loStrName + " " + GameTools.GetBallNumWeiDaXiao(S_GameType, item, false));
                        } else if(disposeLoation.Contains("合数单")) {
                            Content.Add(loStrName + " " + GameTools.GetBallNumHeShuDanShuang(item, false));
                        } else if(Tu_string.Contains_K(disposeLoation, new string[] { "大", "小" })) {
                            Content.Add(loStrName + " " + GameTools.GetBallNumDaXiao(S_GameType, item, false));
                        } else if(Tu_string.Contains_K(disposeLoation, new string[] { "单", "双" })) {
                            Content.Add(loStrName + " " + GameTools.GetBallNumDanShuang(item, false));
                        } else if(Tu_string.Contains_K(disposeLoation, new string[] { "龙", "虎" })) {
                            // Unlike the other helpers, the 龙/虎 result is computed from the whole
                            // winning-number list and the location id, not from the single number.
                            Content.Add(loStrName + " " + GameTools.GetBallNumLongHu(S_GameType,planItem.WinningNums, loID, false));
                        } else {
                            // An unrecognised keyword only logs; nothing is added for this
                            // location, so Content can end up shorter than NumsList.
                            Tu_System.log(LogRank.Error, "[{0}] 不能正确识别的字符串..  ", new object[] { Location }); 
                        }
                    } else if(Tu_string.Contains_K(disposeLoation, new string[] { "反投" })) {
                        if(Tu_string.Contains_K(disposeLoation, new string[] { "尾数大", "尾大" })) {
                            Content.Add(loStrName + " " + GameTools.GetBallNumWeiDaXiao(S_GameType, item, true));
                        } else if(disposeLoation.Contains("合数单")) {
                              Content.Add(loStrName + " " + GameTools.GetBallNumHeShuDanShuang(item, true));
                        } else if(Tu_string.Contains_K(disposeLoation, new string[] { "大", "小" })) {
                            Content.Add(loStrName + " " + GameTools.GetBallNumDaXiao(S_GameType, item, true));
                        } else if(Tu_string.Contains_K(disposeLoation, new string[] { "单", "双" })) {
                            Content.Add(loStrName + " " + GameTools.GetBallNumDanShuang(item, true));
                        } else if(Tu_string.Contains_K(disposeLoation, new string[] { "龙", "虎" })) {
                            Content.Add(loStrName + " " + GameTools.GetBallNumLongHu(S_GameType, planItem.WinningNums, loID, true));
                        } else {
                            Tu_System.log(LogRank.Error, "[{0}] 不能正确识别的字符串..  ", new object[] { Location }); 
                        }
                    } else {
                        // If neither keyword is present, the dispose string itself is formatted as
                        // the bet for every location.
                        Content.Add(loStrName + " " + GameTools.FormatBallNum(S_GameType, disposeLoation));
                    }

                }
            } else {
                // An empty dispose string yields an empty bet list for this group after logging.
                Tu_System.log(LogRank.Error, "[{0}] 错误! 生成投注内容失败,因为取到的投注内容为空! ", new object[] { Location });
            }
            return Content;
        }
        /// <summary>
        /// 获取投注资金
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group) {
            const string Locaion = "获取投注金额";
            PlanGroup _group = (PlanGroup)group;
            // The previous stake is the starting point; if no table rule applies below, it is
            // returned unchanged.
            double _Money = _group.PlanInfo.O_LostBetMoney;
            int cutNum = 0;
            // cutNum is the absolute rounded ratio of MarkMoneySum to the previous stake. For
            // example, -30 / 10 rounds to -3, and removing the sign gives 3. Math.Round uses
            // banker's rounding, so 2.5 becomes 2.
            cutNum = Tu_string.TryParseInt(Math.Round(planItem.WinningReport.MarkMoneySum / _Money).ToString().Replace("-", ""));
            // The losing path applies only when the last round lost and the previous stake is
            // positive, and it grows the stake only while the rounded previous stake is at most
            // MaxMoney.
            if(!planItem.LastIsWin && _group.PlanInfo.O_LostBetMoney > 0) {
                if(Math.Round(_group.PlanInfo.O_LostBetMoney, 0) <= _group.MaxMoney) {
                    if(MoneyCut_NoWin.ContainsKey(cutNum)) {

                        // Table entries must read "multiplier+addend". Part 1 of the split is
                        // read, so an entry without '+' throws. For example, "2+5" with a previous
                        // stake of 10 gives 25.
                        double cut = Tu_string.TryParseDouble(MoneyCut_NoWin[cutNum].Split('+')[0].Trim());
                        double plus = Tu_string.TryParseDouble(MoneyCut_NoWin[cutNum].Split('+')[1].Trim());
                        _Money = (_group.PlanInfo.O_LostBetMoney * cut) + plus;
                        // The losing-path result is capped at MaxMoney. For example, 25 with
                        // MaxMoney 20 becomes 20.
                        if(_Money > _group.MaxMoney) {
                            _Money = _group.MaxMoney;
                        }
                    } else {
                        Tu_System.log(LogRank.Warning, "[{0}] 注意! 上期没有被吃个数:  " + cutNum + "的资金计算....", new object[] { Locaion });
                    }
                }
            } else {
                // The winning path (also used when the previous stake is zero or less) starts from
                // StartMoney and keeps it whenever no rule below replaces it.
                _Money = _group.StartMoney;
                // The win table reduces the stake only while the rounded previous stake is above
                // MinMoney. For example, "0.5+0" with a previous stake of 40 gives 20.
                if(Math.Round(_group.PlanInfo.O_LostBetMoney, 0) > _group.MinMoney) {
                    if(MoneyCut_Win.ContainsKey(cutNum)) {
                        double cut = Tu_string.TryParseDouble(MoneyCut_Win[cutNum].Split('+')[0].Trim());
                        double plus = Tu_string.TryParseDouble(MoneyCut_Win[cutNum].Split('+')[1].Trim());
                        _Money = (_group.PlanInfo.O_LostBetMoney * cut) + plus;
                        // A reduced stake that falls below MinMoney is replaced by ResetMoney, not
                        // clamped to MinMoney.
                        if(_Money < _group.MinMoney) {
                            _Money = _group.ResetMoney;
                        }
                    } else {
                        Tu_System.log(LogRank.Warning, "[{0}] 注意! 上期没有被吃个数:  " + cutNum + "的资金计算....", new object[] { Locaion });
                    }
                } else {
                    // At or below MinMoney, a positive ResetMoney replaces StartMoney unless the
                    // previous stake is exactly -1.
                    if(_group.PlanInfo.O_LostBetMoney != -1 && _group.ResetMoney > 0) {
                        _Money = _group.ResetMoney;
                    }
                }
            }
            // These checks run last and override everything above. They compare the previous
            // stake, not the new one, against the bounds: below MinMoney switches to a positive
            // ResetMoney, and above MaxMoney switches to a positive StartMoney.
            if(_group.DoCheckWin && _group.PlanInfo.O_LostBetMoney != -1) {
                if(_group.PlanInfo.O_LostBetMoney < _group.MinMoney) {
                    if(_group.ResetMoney > 0) {
                        _Money = _group.ResetMoney;
                    }
                }
                if(_group.PlanInfo.O_LostBetMoney > _group.MaxMoney) {
                    if(_group.StartMoney > 0) {
                        _Money = _group.StartMoney;
                    }
                }
            }
            // Writing the stake back makes it the previous stake on the next call; of the code
            // here, only this line updates O_LostBetMoney.
            _group.PlanInfo.O_LostBetMoney = _Money;
            return _Money;
        }
        /// <summary>
        /// 获取方案位置对应的中奖号码
        /// </summary>
        /// <param name="WinningNums"></param>
        /// <param name="BetLocation"></param>
        /// <returns></returns>
        private List<int> GetLocationWinningNums(GameType gameType, List<int> WinningNums,List<int> BetLocation) {
            // Locations are 1-based indexes into the winning numbers. The position just past the
            // game's scope list stands for a sum, and any other location is silently skipped.
            List<int> NumsList = new List<int>();
            List<int> list_1 = StaticTools.GetGameScopeLoation(gameType);
            foreach (int item in BetLocation) {
                if(item <= WinningNums.Count) {
                    NumsList.Add(WinningNums[item - 1]);
                    continue;
                }
                if(item == list_1.Count + 1) {
                    if(gameType == GameType.PK10) {
                        // For PK10 the sum position adds the first two numbers, so with [3, 7,
                        // ...] it yields 10; other games add every number.
                        NumsList.Add(WinningNums[0] + WinningNums[1]);
                        continue;
                    } else {
                        NumsList.Add(WinningNums.Sum());
                    }
                    continue;
                }
            }
            return NumsList;
        }
        /// <summary>
        /// 方案的帮助
        /// </summary>
        public string Help() {
            // This always shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 方案的停止
        /// </summary>
        public bool WinningStop { get; set; }
        /// <summary>
        /// 允许游戏投注方案执行的类型
        /// </summary>
        public BetPlanType R_PlanType {
            get {
                return BetPlanType.OneGame;
            }
        }
        /// <summary>
        /// 方案支持的游戏类型
        /// </summary>
        public List<GameType> R_SupportGame {
            get {
                // A new list is built on each read, so callers may change it without affecting the
                // plan.
                return new List<GameType>()
                {
                    GameType.PK10,GameType.SSC,GameType.KLC,GameType.Pl3
                };
            }
        }

        /// <summary>
        /// 上一次投注结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        private string O_LastBetDataResultGameIndex { get; set; }
        /// <summary>
        /// 重设资金 用于输赢控制,返回原资金
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney() {
            // Each group's BetMoney is reset, and the returned value is the first cut entry of the
            // first group parsed as a number. ListGroup must hold at least one group, or First
            // throws.
            foreach (PlanGroup item in ListGroup) {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Tu_string.TryParseDouble(ListGroup.First().PlanInfo.BetMoney.CutContent.First());
        }


        /// <summary>
        /// 方案所要监控的游戏
        /// </summary>
        public GameType S_GameType { get; set; }
    }
}
