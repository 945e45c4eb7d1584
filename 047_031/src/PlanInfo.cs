/*
 * Implements a PK10 betting plan. It fetches a two-entry win log in descending order and compares
 * the first and last entries at a group's selected position. When they match, it bets that group's
 * chosen numbers on that position. GetBetData creates a Template_GroupAlone once and gives it
 * CreateBetContent as a callback, so the template calls back here for each group's bet lines.
 * Settings go to and from XML: GetConf serializes this object, and SetConf parses XML and, unless
 * initializing, merges it into this instance group by group.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _031_重复号码投号码
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// The UC_Control getter overwrites this field on every read, so it only keeps the most
        /// recently built control.
        /// </summary>
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// 彩种类型
        /// </summary>
        GameType gametype;
        /// <summary>
        /// 监控的游戏
        /// </summary>
        int monitor;
        /// <summary>
        /// 扩展数据
        /// </summary>
        OpenForYouyi.PlanExpandInfo expandinfo;
        /// <summary>
        /// 综合模式
        /// </summary>
        OpenForYouyi.BetPlanMode planmode;
        /// <summary>
        /// 起起滚配置参数
        /// </summary>
        QiQiGunConf qqgconf;
        /// <summary>
        /// 获利关停金额
        /// </summary>
        double moneywin;
        /// <summary>
        /// 亏损关停金额
        /// </summary>
        double moneylost;
        /// <summary>
        /// 开启或关闭
        /// </summary>
        bool open;
        /// <summary>
        /// 是否中奖则停止投注
        /// </summary>
        bool winstop;
        /// <summary>
        /// 上一期投注数据
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        /// 玩法集合
        /// </summary>
        List<PlanGroup> listgroup;
        /// <summary>
        /// Backing field for Tools_, filled lazily by the public Tools getter.
        /// </summary>
        GameTools tools_;







        /// <summary>
        /// 游戏UC控制
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf for PK10, so a caller that reads
            // the property twice gets two different controls.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 支持游戏类型
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                // A new list is returned on each call, and PK10 is the only entry.
                return new List<GameType> { GameType.PK10 };
            }
        }
        /// <summary>
        /// 方案使用的游戏类型
        /// </summary>
        public GameType S_GameType { get => gametype; set => gametype = value; }
        /// <summary>
        /// 方案唯一标识码
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get => "{EB7745D6-2C7A-4D77-A8AB-EEE1EA224E49}"; }
        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get => "重复号码投号码"; }
        /// <summary>
        /// 方案类型，如果是list未生成 则为空
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType { get => BetPlanType.RandTabNo; }
        /// <summary>
        /// 方案编号
        /// </summary>
        string S_Index_ = "方案031";
        /// <summary>
        /// Unlike the read-only identity values, this label can be written, so it goes into the XML
        /// from GetConf and is restored by SetConf.
        /// </summary>
        public string S_Index { get => S_Index_; set { S_Index_ = value; } }
        /// <summary>
        /// 方案版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get => "1.0"; }
        /// <summary>
        /// 监控线程监控的彩种
        /// </summary>
        public int S_MonitorGameIndex { get => monitor; set => monitor = value; }
        /// <summary>
        /// 扩展数据集合
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => expandinfo; set => expandinfo = value; }
        /// <summary>
        /// 获取配置参数xml字符串
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole plan, including ListGroup. Members marked XmlIgnore are left
            // out of the XML, such as the group interface list, last bet data, WinningStop and
            // Tools.
            string confxml = Class_Serialize.XmlSerializeObject(this);
            return confxml;
        }
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => planmode; set => planmode = value; }
        /// <summary>
        /// 起起滚设定
        /// </summary>
        public QiQiGunConf S_QQGconf { get => qqgconf; set => qqgconf = value; }
        /// <summary>
        /// 获利关停金额
        /// </summary>
        public double S_GetMoneyEnd { get => moneywin; set => moneywin = value; }
        /// <summary>
        /// 亏损关停金额
        /// </summary>
        public double S_LostMoneyEnd { get => moneylost; set => moneylost = value; }
        /// <summary>
        /// 方案内的玩法
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list when no groups are loaded, so callers can loop without a
                // null check. Otherwise it returns a new list holding the same PlanGroup objects.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                {
                    return ListGroup.ToList<IPlanGroup>();
                }
            }
        }
        /// <summary>
        /// 是否开启对应彩种投注方案
        /// </summary>
        public bool S_OpenState { get => open; set => open = value; }
        /// <summary>
        /// 中奖则停止投注
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => winstop; set => winstop = value; }
        /// <summary>
        /// 上一次投注结果值
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }
        /// <summary>
        /// 组数
        /// </summary>
        public List<PlanGroup> ListGroup { get => listgroup; set => listgroup = value; }
        /// <summary>
        /// 游戏类
        /// </summary>
        [XmlIgnore]
        GameTools Tools_ { get => tools_; set => tools_ = value; }
        /// <summary>
        /// 游戏类
        /// </summary>
        [XmlIgnore]
        public GameTools Tools { get
            {
                // Created on first use and then reused for all later calls.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            } }
        /// <summary>
        /// 单组模型
        /// </summary>
        Template_GroupAlone TemplatePlan { get => templateplan; set => templateplan = value; }

        Template_GroupAlone templateplan;
        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and reused. Its callback is bound to CreateBetContent so
            // the template can ask this plan for the bet content of each group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 获取到相关数据后 此处处理投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="_group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup _group)
        {
            // The cast expects the template to pass back groups of type PlanGroup. Any other
            // IPlanGroup would throw an InvalidCastException here.
            PlanGroup group = (PlanGroup)_group;
            List<string> RecordList = new List<string>();
            // Passed by ref so the tools call can refill it. The result is stored back on the
            // group only when the call reports success.
            List<Struct_WinningLogInfo> winninginfo = group.PlanInfo.HistoryWinLog;
            // Asks for 2 log entries in descending order. If this returns false, the method
            // returns null rather than an empty list, so a failed fetch can be told apart from a
            // round with nothing to bet.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, group.PlanInfo, ref winninginfo, 2, true, SortOrder.Descending))
            {
                group.PlanInfo.HistoryWinLog = winninginfo;
                // SelectIndex 1 reads GameNum[0]. For example, if both entries show 7 at the
                // selected position, the group bets. If they show 7 and 4, an empty list is
                // returned.
                if (group.PlanInfo.HistoryWinLog.First().GameNum[group.SelectIndex - 1] == group.PlanInfo.HistoryWinLog.Last().GameNum[group.SelectIndex - 1])
                {
                    // 获取号码
                    List<int> Nums = Tu_string.ListStringToInt(group.BetNum.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                    string loccn = GameTools.GetLocationChinese(S_GameType, group.SelectIndex);
                    // If the position label is empty or blank, no bet lines are made, even when
                    // the numbers match.
                    if (!string.IsNullOrWhiteSpace(loccn))
                    {
                        foreach (int item in Nums)
                        {
                            // Each line is the position label, a space and one number. A label L
                            // with numbers 1 and 5 gives "L 1" and "L 5".
                            RecordList.Add($"{loccn} {item}");
                        }
                    }
                }
                return RecordList;
            }
            return null;
        }
        /// <summary>
        /// 重置所有金额
        /// </summary>
        public double ResetBetMoney()
        {
            // money is never changed, so the result is always 0. The real effect is resetting each
            // group's BetMoney.
            double money = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }

        /// <summary>
        /// 设置投注条件
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        public IPlanBet SetConf(string confXml,bool Initialize)
        {
            PlanInfo plan = new PlanInfo();
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            // If the XML cannot be parsed into a plan, null goes back to the caller.
            if (plan == null) return plan;
            // With Initialize set, the parsed plan comes back as a separate object and this
            // instance is left unchanged.
            if (Initialize) return plan;
            // The name check stops settings from another plan being loaded here. A message box is
            // shown and the parsed plan is still returned, but it is not merged.
            if (plan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }
            SetConf(plan);
            return plan;
        }
        /// <summary>
        /// 复制参数
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies the simple settings one by one. The group list is merged afterwards instead
            // of being replaced.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged into the existing object through SetInfo, creating it first if
            // it is missing. A null incoming value leaves the current one as it is.
            if (info.ExpandInfo != null)
            {
                if(ExpandInfo == null)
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
            if(ListGroup==null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // info.ListGroup must not be null here. A group with a matching S_GroupName is updated
            // in place: its data, selected position and bet numbers. An unknown name adds the
            // incoming object itself. Existing groups missing from info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup group = ListGroup.Find(a=>a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if(group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.SelectIndex = item.SelectIndex;
                    group.BetNum.SetConf(item.BetNum,false);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 暂无帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Only shows a message box. The returned text is always empty.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
