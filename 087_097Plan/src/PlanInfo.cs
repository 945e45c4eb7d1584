/*
 * Runs a PK10 betting plan in which every group watches one chosen number, SelectNum. It looks for
 * a position where that number appears in history entries 1 and 2 but not in the current draw or
 * the last logged draw, and locks the current draw's number at that position as TargetNum. It then
 * bets a ShuangMian option at the position where SelectNum sits in the current draw, worked out on
 * a copy of the draw with TargetNum put in its place. GetBetData hands control to a
 * Template_GroupAlone, which calls CreateBetContent back for each group. Settings go out as XML
 * through GetConf and come back through SetConf, which merges groups by name. Each group keeps its
 * TargetNum and fetched history between rounds.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;

namespace _097_对子追踪上期双面_Plan
{
    /// <summary>
    /// Holds the plan-level settings and the list of groups, and produces each round's bet strings
    /// through the group template.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        // 方案 接口实现
        [XmlIgnore]
        public string R_PlanGUID { get { return "{689B076D-7BCC-4E89-8B9B-F27D09938DF8}"; } }
        [XmlIgnore]
        public string R_PlanName { get { return "对子追踪上期双面"; } }
        private string S_Index_ = "方案097";
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.Dan; } }
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }



        // 方案 用户配置:可支持的游戏
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read, so changing the returned list does not change
                // which games the plan supports.
                return new List<GameType>()
                {
                      GameType.PK10
                };
            }
        }
        // 方案 用户配置:游戏类型
        private GameType S_GameType_; public GameType S_GameType { get => S_GameType_; set => S_GameType_ = value; }
        // 方案 用户配置:监控的玩法
        private int S_MonitorGameIndex_; public int S_MonitorGameIndex { get => S_MonitorGameIndex_; set => S_MonitorGameIndex_ = value; }
        // 方案 用户配置:参数 多开配置
        private PlanExpandInfo ExpandInfo_; public PlanExpandInfo ExpandInfo { get => ExpandInfo_; set => ExpandInfo_ = value; }

        // 方案 用户配置:获取方案配置
        public string GetConf()
        {
            // Only public read-write members without XmlIgnore reach the XML. These include
            // ListGroup and, inside each group, TargetNum, so a locked target survives a save and
            // reload.
            return Class_Serialize.XmlSerializeObject(this);
        }



        // 方案 用户配置:方案模式
        private BetPlanMode S_PlanMode_; public BetPlanMode S_PlanMode { get => S_PlanMode_; set => S_PlanMode_ = value; }
        // 方案 用户配置:趣趣追冠投注配置
        private QiQiGunConf S_QQGconf_; public QiQiGunConf S_QQGconf { get => S_QQGconf_; set => S_QQGconf_ = value; }
        // 方案 用户配置:获利到多少,停止方案
        private double S_GetMoneyEnd_; public double S_GetMoneyEnd { get => S_GetMoneyEnd_; set => S_GetMoneyEnd_ = value; }
        // 方案 用户配置:亏损到多少,停止方案
        private double S_LostMoneyEnd_; public double S_LostMoneyEnd { get => S_LostMoneyEnd_; set => S_LostMoneyEnd_ = value; }
        // 方案 用户配置:分组列表 *该属性回传后,分组会自动数量显示到标签上
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList {
            get {
                if (ListGroup == null) {
                    return new List<IPlanGroup>();
                }
                else {
                    // Returns a new list, so adding or removing entries here leaves ListGroup
                    // untouched.
                    return ListGroup.ToList<IPlanGroup>();
                }
            }
        }
        // 方案 用户配置:方案开关状态 true开,false关
        private bool S_OpenState_; public bool S_OpenState  { get => S_OpenState_; set => S_OpenState_ = value; }
        // 方案 用户配置:方案中的某一组套中时停止
        [XmlIgnore]
        public bool WinningStop  { get => WinningStop_; set => WinningStop_ = value; }
        private bool WinningStop_;

        // 方案 临时记录用户的投注
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult {
            get => S_lastBetDataResult_; set => S_lastBetDataResult_ = value; }
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;

        /// <summary>
        /// The serialized group list. SetConf matches its entries to incoming groups by
        /// S_GroupName.
        /// </summary>
        public List<PlanGroup> ListGroup {
            get => ListGroup_; set => ListGroup_ = value; }
        private List<PlanGroup> ListGroup_;
        private GameTools toolsValue;

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Creates the GameTools instance on first use and reuses it after that.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }

        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new control and overwrites the stored one,
                // so callers should keep the instance they get back.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        private OpenForYouyi.Template.Template_GroupAlone templatePlanValue;
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan {
            get => templatePlanValue; set => templatePlanValue = value; }

        private GameTools Tools_ {
            get => toolsValue; set => toolsValue = value; }

        public Dictionary<string,List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, on the first call, and its callback is bound to
            // CreateBetContent here.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Builds one group's bet strings for the current draw, using the group's stored TargetNum
        /// and refreshed history.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> BetList = new List<string>();
            PlanGroup itemGroup = group as PlanGroup;

            // 获取上期开奖结果
            List<Struct_WinningLogInfo> wLog = itemGroup.Winhistory;
            // Fetches up to four past draws for this group's position, ascending. If none are
            // available, returning null means no bet content this round. The indexing below reads
            // entries 1 and 2 only when at least three entries came back.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref wLog, 4, true, SortOrder.Ascending))
            {
                return null;
            }
            // From here on, wLog and Winhistory are the same list.
            itemGroup.Winhistory = wLog;
            // 中奖后(非中停模式)或未中奖(中停模式)时,清除锁定号码
            if (planItem.LastIsWin && itemGroup.PlanInfo.BetMoney.CutMode != OpenForYouyi.StructY.GroupCutMode.StopCut)
            {
                // A group that is not in StopCut mode keeps its target through losses and drops it
                // after a win. A StopCut group does the opposite: it keeps its target while
                // winning and drops it after a loss.
                itemGroup.TargetNum = 0;
            }
            else if (!planItem.LastIsWin && itemGroup.PlanInfo.BetMoney.CutMode == OpenForYouyi.StructY.GroupCutMode.StopCut)
            {
                itemGroup.TargetNum = 0;
            }
            // 当中奖不是方案全猜和方案猜中停止 或 没有锁定号码
            if (planItem.LastIsWin && itemGroup.PlanInfo.BetMoney.CutMode != OpenForYouyi.StructY.GroupCutMode.StopCut || itemGroup.TargetNum == 0)
            {
                // A new target is searched for only when TargetNum is 0; the win clause above
                // covers a case that has just been set to 0. Positions are 1-based, and the first
                // match found ends the search. Example: SelectNum 3, position 5, current draw 7,
                // last log 8, history entries 1 and 2 both 3, so TargetNum becomes 7. If no
                // position matches, TargetNum stays 0 and no bet is made.
                int loaction = 0;
                // 取得游戏包含的名次
                foreach (int item in OpenForYouyi.StaticTools.GetGameScopeLoation(S_GameType))
                {
                    if (planItem.WinningNums[item - 1] != itemGroup.SelectNum && wLog.Last().GameNum[item - 1] != itemGroup.SelectNum)
                    {
                        // 获取这些位置的【上期】开奖结果是不是和分组ITEM的对子相同
                        if (itemGroup.Winhistory.Count > 2 && itemGroup.Winhistory[1].GameNum[item - 1] == itemGroup.SelectNum && itemGroup.Winhistory[2].GameNum[item - 1] == itemGroup.SelectNum)
                        {  // 如果相同，则【本期】开奖结果也要相同
                            loaction = item;
                            itemGroup.TargetNum = planItem.WinningNums[loaction - 1];
                            break;
                        }
                    }
                }
            }
            // 创建投注
            if (itemGroup.TargetNum != 0)
            {
                // The bet goes at the position where SelectNum shows in the current draw, not at
                // the position matched above. Example: draw [4,3,9,…] with SelectNum 3 gives
                // loaction 2, and with TargetNum 7 the copy becomes [4,7,9,…].
                int loaction = planItem.WinningNums.FindIndex(P => P == itemGroup.SelectNum) + 1;
                List<int> ShuangMian = new List<int>(planItem.WinningNums);
                ShuangMian[loaction - 1] = itemGroup.TargetNum;
                // 得到从属字符串
                string BetString = OpenForYouyi.GameTools.GetBallShuangMian(S_GameType, itemGroup.BetType, ShuangMian, loaction, false);
                BetList.Add(OpenForYouyi.GameTools.GetLocationChinese(S_GameType, loaction) + " " + BetString);
            }
            // An empty list means this group places no bet this round.
            return BetList;
        }

        /// <summary>
        /// 重设投注倍率内容
        /// 编辑所有分组的投注数据
        /// </summary>
        public double ResetBetMoney()
        {
            // Nothing is ever added to this total, so the method always returns 0 after resetting
            // every group.
            double AllRelMoney = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return AllRelMoney;
        }

        /// <summary>
        /// 设置用户方案配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <returns>如果xml是无效的配置,则返回null</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo s = new PlanInfo();
            // The result is null both for invalid XML and for XML that does not deserialize to a
            // PlanInfo.
            s = Class_Serialize.XmlDeserialization(confXml, s) as PlanInfo;
            if (s == null)
            {
                return s;
            }
            // 初始化方案不继承里面的内容
            if (Initialize)
            {
                // When initializing, the fresh instance is returned as it is and nothing is merged
                // into this one.
                return s;
            }
            // 相同方案导入不同方案时
            if (s.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return s;
            }
            // The deserialized instance is both merged into this plan and returned to the caller.
            SetConf(s);
            return s;
        }
        public void SetConf(PlanInfo info)
        {
            // 【方案级】的属性
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // Incoming expansion settings are merged through SetInfo, and an instance is created
            // first if none exists. A null incoming value leaves the current settings as they are.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            // 【玩法级】的属性
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            // 对所有分组进行操作
            if (ListGroup == null)
            {
                ListGroup  = new List<PlanGroup>();
            }
            PlanGroup itemGroup;
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName; with duplicate names, only the first match is
                // updated.
                itemGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                // 如果在旧的list里找到了
                if (itemGroup != null)
                {
                    // An existing group is updated in place, so its TargetNum and Winhistory carry
                    // over unchanged.
                    itemGroup.PlanInfo.SetConf(item.PlanInfo);
                    itemGroup.SelectNum = item.SelectNum;
                    itemGroup.BetType = item.BetType;
                }
                else
                {
                    // A group with no match is added as the same object, not a copy. Existing
                    // groups missing from the incoming list are kept.
                    ListGroup.Add(item);
                }
            }
        }

        // 方案 帮助
        public string Help()
        { 
            MessageBox.Show("没有帮助");
            return "";
        }
        
    }

    /// <summary>
    /// 方案 组
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        // 方案 组 接口实现
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }
        public int SelectNum { get => selectNum; set => selectNum = value; }
        public Struct_ShuangMianGroup BetType { get => betType; set => betType = value; }
        /// <summary>
        /// Winhistory is not serialized; CreateBetContent fills it in each round.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory {
            get => winhistory; set => winhistory = value; }
        /// <summary>
        /// 0 means no target is locked, and CreateBetContent creates a bet only when this is
        /// nonzero.
        /// </summary>
        public int TargetNum { get => targetNum; set => targetNum = value; }

        private Struct_PlanGroup planInfo;
        private int selectNum;
        private Struct_ShuangMianGroup betType;
        private List<Struct_WinningLogInfo> winhistory;
        private int targetNum;
    }

}
