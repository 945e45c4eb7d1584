/*
 * Defines the 对子后两期加减 betting plan for 重庆时时彩: it keeps the plan's settings and its list of
 * PlanGroup entries, saves and restores them as XML, and produces bet content. GetBetData hands
 * this plan to a Template_GroupAlone whose callback is CreateBetContent. That method fetches the
 * latest draws for a group and checks the watched digit across them. When the digit has just
 * repeated, it picks a group from a digit sum and emits that group's bet positions.
 * SetConf(string, bool) deserializes saved XML and, unless initializing, merges it into the live
 * instance through SetConf(PlanInfo).
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using static OpenForYouyi.I_UC_control;
using static OpenForYouyi.IPlanBet;
using OpenForYouyi.StructY;

namespace _148_对子后两期加减 {
    public class PlanInfo : IPlanBet {
        private I_UC_control UC_Control_ = null;

        /// <summary>
        /// Each read builds a fresh UC_PlanConf and initializes it for 重庆时时彩, so callers receive a
        /// new control rather than a cached one.
        /// </summary>
        public I_UC_control UC_Control {
            get {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.重庆时时彩);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持投注的游戏列表
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame => new List<GameType>() {
            GameType .重庆时时彩,//支持重庆
        };

        private GameType S_GameType_;
        /// <summary>
        /// 当前投注的彩种
        /// </summary>
        public GameType S_GameType {
            get {
                return S_GameType_;
            }

            set {
                S_GameType_ = value;
            }
        }

        /// <summary>
        /// 自定义的方案ID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get; } = "{DF450253-D1B4-4A1C-9DD4-2F2D03AD160F}";

        /// <summary>
        /// 给方案取的名字,要用中文,因为要用这个名字进行搜索游戏记录
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get; } = "对子后两期加减";

        /// <summary>
        /// 返回该投注方案的类型.比如固定注码投法.可能有上分等方式....
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType { get; } = BetPlanType.自定义格式;

        private string S_Index_ = "方案148";
        /// <summary>
        ///  方案编号
        /// </summary>
        public string S_Index {
            get {
                return S_Index_;
            }
            set {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案的版本号.
        /// ver 1.0     创建第一版
        /// ver 1.1     修正不保存STOP/START按钮状况
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get; } = "1.1";

        private int S_MonitorGameIndex_;
        /// <summary>
        /// 在服务器查询游戏ID时,要查询的是第几期.
        ///     比如:
        ///     S_MonitorGameIndex为0,那么就是查的当前期;
        ///     S_MonitorGameIndex为1,那么就是查的下一期的游戏ID;
        ///     S_MonitorGameIndex为int.MaxValue,那么就是查询所有的游戏(如果一个游戏对应了2个,那么就是查询当前和下一期)
        /// </summary>
        public int S_MonitorGameIndex {
            get {
                return S_MonitorGameIndex_;
            }

            set {
                S_MonitorGameIndex_ = value;
            }
        }

        private PlanExpandInfo ExpandInfo_ = null;
        public PlanExpandInfo ExpandInfo {
            get {
                return ExpandInfo_;
            }

            set {
                ExpandInfo_ = value;
            }
        }

        /// <summary>
        /// 获取该方案配置,用于保存为XML
        /// </summary>
        /// <returns></returns>
        public string GetConf() {
            // Members marked XmlIgnore, such as the GUID, name, version, the group list view and
            // each group's Winhistory, are left out of the result.
            string result = Class_Serialize.XmlSerializeObject(this);
            return result;
        }

        private BetPlanMode S_PlanMode_;
        /// <summary>
        /// 计划模式
        /// </summary>
        public BetPlanMode S_PlanMode {
            get {
                return S_PlanMode_;
            }

            set {
                S_PlanMode_ = value;
            }
        }

        private QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 滚动修改信息
        /// </summary>
        public QiQiGunConf S_QQGconf {
            get {
                return S_QQGconf_;
            }

            set {
                S_QQGconf_ = value;
            }
        }

        private double S_GetMoneyEnd_ = 0;
        /// <summary>
        /// 止盈金额
        /// </summary>
        public double S_GetMoneyEnd {
            get {
                return S_GetMoneyEnd_;
            }

            set {
                S_GetMoneyEnd_ = value;
            }
        }

        private double S_LostMoneyEnd_ = 0;
        /// <summary>
        /// 止损金额
        /// </summary>
        public double S_LostMoneyEnd {
            get {
                return S_LostMoneyEnd_;
            }

            set {
                S_LostMoneyEnd_ = value;
            }
        }

        /// <summary>
        /// Returns a new IPlanGroup list built from ListGroup, or an empty list when ListGroup is
        /// null, so editing the returned list does not change ListGroup.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList {
            get {
                if (ListGroup == null) {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool S_OpenState_ = false;
        /// <summary>
        /// 是否开启软件开启自动投注
        /// </summary>
        public bool S_OpenState {
            get {
                return S_OpenState_;
            }

            set {
                S_OpenState_ = value;
            }
        }

        private bool WinningStop_ = false;
        /// <summary>
        /// 方案止盈状态
        /// </summary>
        [XmlIgnore]
        public bool WinningStop {
            get {
                return WinningStop_;
            }

            set {
                WinningStop_ = value;
            }
        }

        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_ = null;
        /// <summary>
        /// 最后一次投注的结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult {
            get {
                return S_lastBetDataResult_;
            }

            set {
                S_lastBetDataResult_ = value;
            }
        }

        private List<PlanGroup> ListGroup_ = null;
        public List<PlanGroup> ListGroup {
            get {
                return ListGroup_;
            }

            set {
                ListGroup_ = value;
            }
        }

        private GameTools Tools_ = null;
        [XmlIgnore]
        public GameTools Tools {
            get {
                // Created on first read and reused afterwards.
                if (Tools_ == null) {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        private bool QuYu_;

        public bool QuYu {
            get {
                return QuYu_;
            }

            set {
                QuYu_ = value;
            }
        }

        private Template_GroupAlone TemplatePlan;

        /// <summary>
        /// The template and its CreateBetContent callback are created once, on the first call, and
        /// then reused. The bet data itself comes from the template, which receives this plan.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem) {
            if (TemplatePlan == null) {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when the draw fetch fails or the chosen group does not exist. Returns an
        /// empty list when no bet applies. Otherwise returns one position-and-number string per
        /// location of the chosen group.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group) {
            string Logact = "创建投注内容";
            List<string> 返回 = new List<string>();
            PlanGroup planGroup = (PlanGroup)group;
            //查询最新历史开奖信息(倒数5期)
            List<Struct_WinningLogInfo> loginfo = planGroup.Winhistory;
            // Fetches the last 5 draws in descending order, passing the group's cached list by
            // ref; on failure it returns null, otherwise the result replaces the cache. The code
            // below compares digits at SelectIndex - 1 and reads entries [0] to [3] and Last(), so
            // the list needs at least four entries. If the last entry matches entry [3], nothing
            // is bet and the empty list is returned.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, planGroup.PlanInfo,
                ref loginfo, 5,
                true, System.Windows.Forms.SortOrder.Descending)) {//从服务器获取
                return null;
            }
            //更新下方案内存
            planGroup.Winhistory = loginfo;
            //第一步:最后开出的一期
            if (planGroup.Winhistory.Last().GameNum[planGroup.SelectIndex - 1] == planGroup.Winhistory[3].GameNum[planGroup.SelectIndex - 1]) {
                //保留:增加了历史开奖是否正常匹配的判断;
            } else
                if (planGroup.Winhistory[3].GameNum[planGroup.SelectIndex - 1] == planGroup.Winhistory[2].GameNum[planGroup.SelectIndex - 1]) {
                    //into 情况1: 进入:第一和第二期已经连续开出对子,此时就到了对子的第三期
                    int value1 = planGroup.Winhistory[0].GameNum[planGroup.SelectIndex - 1];
                    // Reached only when entry [3] differs from the last entry but equals entry
                    // [2]; the two summed digits come from entries [0] and [1].
                    int value2 = planGroup.Winhistory[1].GameNum[planGroup.SelectIndex - 1];

                    // sum is the last digit of value1 + value2, and chu is 10 minus it, cut to its
                    // last digit, so chu runs from 1 to 10. Example: 3 + 9 = 12 gives sum 2 and
                    // chu 8. Another: 4 + 6 = 10 gives sum 0 and chu 10, whose last digit 0 is
                    // turned back into 10 below.
                    int sum = Tu_string.TryParseInt(((value1 + value2).ToString().Last()).ToString(), false);
                    int chu = 10 - sum;
                    //如果该整除是个位数结尾显示0,那么 结果被视为下标0 换成 10 下标
                    chu = Tu_string.TryParseInt(chu.ToString().ToArray().Last().ToString(), false);
                    if (chu == 0) {
                        chu = 10;
                    }
                    // chu is one-based, so group chu - 1 is selected; with fewer than chu groups
                    // the method logs and returns null.
                    if (chu > ListGroup.Count) {//如果组数不够,那么无法投注
                        Tu_System.log(LogRank.Log, "[{0}]" + $"  注意! 取到余数:{chu} 大于小组数,所以无法确定投注位置", Logact);
                        return null;
                    }
                    // Each location code becomes its Chinese position name followed by chu; with
                    // chu 8, every string ends in " 8".
                    foreach (int item in ListGroup[chu - 1].BetLoation) {
                        string 位置 = GameTools.GetLocationChinese(S_GameType, item);
                        返回.Add($"{位置} {chu}");
                    }
                }
            return 返回;
        }

        /// <summary>
        /// 点击开始投注时清空所有组的投注金额显示
        /// </summary>
        public double ResetBetMoney() {
            // Clears every group's BetMoney display. The local total is never added to in the
            // loop, so the method returns 0.
            double 本次总共投注 = 0;
            foreach (PlanGroup group in ListGroup) {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return 本次总共投注;
        }

        /// <summary>
        /// 设置方案配置,一般用于从保存的XMl文件中恢复
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize) {
            // Deserialization fills a new PlanInfo, not this instance, and that object is what
            // every path returns. This instance changes only through the SetConf(PlanInfo) call at
            // the end.
            PlanInfo result = new PlanInfo();
            result = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, result);
            if (result == null) {
                return result;
            }
            // With Initialize set, the new object is returned without touching this instance.
            if (Initialize) {
                return result;//如果是初始化那么就直接返回
            }
            //如果是外部主动修改那么继续查询
            //特别提示:此处不允许使用别的变量地址,因为与上面已经生成过图表的地址是一样的,所以必须SetInfo()
            if (result.R_PlanName != this.R_PlanName) {//如果方案的名称不一致
                MessageBox.Show("不可以在不同方案之间保存!");
                return result;
            }
            // Merging into this instance keeps existing references to it valid, as the note above
            // requires.
            SetConf(result);
            return result;
        }

        /// <summary>
        /// Copies saved settings into this instance in place. ExpandInfo is merged with SetInfo
        /// into an existing or new object rather than replaced. WinningStop and S_lastBetDataResult
        /// are not copied.
        /// </summary>
        public void SetConf(PlanInfo info) {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null) {
                if (ExpandInfo == null) {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            //下面是局部变量
            QuYu = info.QuYu;

            if (ListGroup == null) {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by PlanInfo.S_GroupName. A matched group is updated in place,
            // with BetLoation copied into a new list. An unmatched incoming group is added as the
            // same object. Groups absent from info stay in the list.
            foreach (var item in info.ListGroup) {
                PlanGroup plan = ListGroup.Find(a =>
                   a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (plan != null) {
                    plan.PlanInfo.SetConf(item.PlanInfo);
                    plan.SelectIndex = item.SelectIndex;
                    plan.BetLoation = new List<int>(item.BetLoation);
                } else {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Only shows a message box; it returns no help text.
        /// </summary>
        public string Help() {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }
}
