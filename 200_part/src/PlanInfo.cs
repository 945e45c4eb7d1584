/*
 * Builds bets for the games listed in R_SupportGame. It reads the first draw in each group's
 * history log and counts how many selected positions came out big, odd or dragon. It then bets the
 * majority side, or the opposite side, on those same positions. PlanInfo holds the plan-wide
 * settings and a list of PlanGroup objects, and round-trips through XML via GetConf and the
 * SetConf overloads, which merge incoming groups by group name. GetBetData hands the plan to a
 * lazily created Template_GroupAlone, which calls back into CreateBetContent to build each group's
 * bet strings. LoationInfo holds per-number find settings stored on each group.
 */
using Class_tools;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace 跟上期双面取多投注
{
  public  class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;




        /// <summary>
        /// 用户控件..当配置方案的时候用到...
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new control is built and initialized for PK10 on every read, overwriting the
                // stored field, so each access returns a fresh instance whatever S_GameType is.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
           
        }
        



        #region  --- 接口  额外的数据参数  址控件..

        /// <summary>
        /// 投注方案的唯一GUID
        /// </summary>
        public string R_PlanGUID
        {
            // These identity values are get-only, so XmlSerializer does not write them into the
            // XML produced by GetConf.
            get { return "{6D448BC0-F2E8-421F-862A-8F5E48893950}"; }
        }
        /// <summary>
        /// 计划名字...
        /// </summary>
        public string R_PlanName
        {
            get { return "跟上期双面取多投注"; }
        }
        /// <summary>
        /// 版本号..
        /// </summary>
        public string R_Versions
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// 用于监听的游戏的序列号...
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 额外信息...
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        
        #endregion


        /// <summary>
        /// 将参数转成XML字符串..
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Members marked XmlIgnore and private properties such as TemplatePlan and Tools_ are
            // left out, so runtime objects are not part of the saved string.
            string s = Class_Serialize.XmlSerializeObject(this);
            return s;
        }


        /// <summary>
        /// Copies saved settings from info onto this instance in place, so existing groups keep
        /// their runtime objects. Members not copied here, such as WinningStop, MarkMoney,
        /// noChange, Reset, betPair and startTime, keep their current values.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            backBet = info.backBet;
            followCut = info.followCut;
            noAdd = info.noAdd;
            // Ensures ExpandInfo exists even when neither side had one, since CreateBetContent
            // reads ExpandInfo.UserPort.
            if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
            // SameCutMoney is copied only when the source has an ExpandInfo.
            if (info.ExpandInfo != null) this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            if (ListGroup == null) ListGroup = new List<PlanGroup>();
            // Groups are matched by S_GroupName. A match has its settings overwritten, and an
            // unmatched incoming group is appended as the same object. Local groups absent from
            // info are kept, and with duplicate names only the first local match is updated.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup i = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (i != null)
                {
                    i.PlanInfo.SetConf(item.PlanInfo);

                    i.selLocation = item.selLocation;
                    i.selDoubleFace = item.selDoubleFace;
                    i.BetContent = item.BetContent;
                    // A new list is made, so adding or removing entries on one side does not
                    // change the other, though the LoationInfo items themselves are shared.
                    i.OpenNumToFindNum = new List<LoationInfo>(item.OpenNumToFindNum);

                    // 投注方式..
                    i.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    i.GroupIndex = item.GroupIndex;
                }
                else
                {
                    ListGroup.Add( item);
                }
            }
        }

        /// <summary>
        /// 读取 XML反序列化的字符串返回
        /// </summary>
        /// <param name="confXml"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize=false)
        {
            // Returns null when deserialization yields null. With Initialize set, the parsed plan
            // is returned without touching this instance. Otherwise its settings are merged in
            // through SetConf(PlanInfo), and the parsed plan is returned in every case.
            PlanInfo conf = new PlanInfo();
            conf = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, conf);
            if (conf == null)
            {
                return conf;
            }
            if (Initialize)
            {
                return conf;
            }

            // On a name mismatch the user is warned and nothing is copied into this instance.
            if (conf.R_PlanName != R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return conf;
            }

            SetConf( conf);


            return conf;
        }


        private string S_Index_;
        /// <summary>
        /// 配置方案索引名字..
        /// </summary>
        public string S_Index
        {
            get
            {
                // Blank or whitespace values fall back to a fixed default name, so the getter
                // never returns null or blank text.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案690_A";
                }
                else
                {
                    return S_Index_;
                }
            }
            set { S_Index_ = value; }
        }
         
        /// <summary>
        /// 投注方案模式. 虚拟 或     真实投注..
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 起起滚悈..
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 盈利终止金额...
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 亏损终止金额...
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 小组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each call, empty when ListGroup is null, so adding to the
                // result does not change ListGroup.
                if (ListGroup == null)
                    return new List<IPlanGroup>();
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created once on first access and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        
        /// <summary>
        /// 方案运行时的标记的金额...
        /// </summary>
        public double MarkMoney { get; set; }

        private Template.Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 依组考虑下注数据.. 
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The template and its callback are set up on first use and reused. The template walks
            // the groups and calls CreateBetContent for each one.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template.Template_GroupAlone(); 
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem,this);
        }

        /// <summary>
        /// Builds one group's bet strings from the first entry of its refreshed history log. Every
        /// selected location gets the same side: the majority result, or its opposite for 反投.
        /// </summary>
        private List<String> CreateBetContent(StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup groupT = (PlanGroup)group;
            List<string> contentList = new List<string>();
            List<StructY.Struct_WinningLogInfo> logs = groupT.PlanInfo.HistoryWinLog;
            // Refreshes the group's history log for this period through Tools. On failure it logs
            // an error and returns null rather than an empty list.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, groupT.PlanInfo, ref logs))
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.错误, string.Format("取期号{0}前的五十期失败！", planItem.GameIndex));
                return null;
            }
            groupT.PlanInfo.HistoryWinLog = logs;

            
            // These count, over the selected locations, numbers above 5 (big), odd numbers, and
            // positions that beat their mirror position. sumRank becomes -1 when any location
            // cannot take part in the dragon/tiger compare.
            int sum9OrMore = 0;
            int sumDan = 0;
            int sumRank = 0;
            
            foreach (string item in groupT.selLocation)
            {
                if (Class_tools.Tu_string.IsNumber_K(item))
                {
                    // Numeric items are 1-based positions into GameNum, e.g. item "3" reads
                    // GameNum[2].
                    int num = groupT.PlanInfo.HistoryWinLog[0].GameNum[Class_tools.Tu_string.TryParseInt(item) - 1]; 
                    sum9OrMore = num > 5 ? sum9OrMore + 1 : sum9OrMore;
                    sumDan = num % 2 != 0 ? sumDan + 1 : sumDan;
                    if (Class_tools.Tu_string.TryParseInt(item) < 6)
                    {
                        // Positions 1 to 5 compare with their mirror: index 10 - p is position 11
                        // - p, so position 1 faces position 10 and position 5 faces position 6.
                        // Being larger adds one to sumRank.
                        sumRank = sumRank != -1 && num > groupT.PlanInfo.HistoryWinLog[0].GameNum[10 - Class_tools.Tu_string.TryParseInt(item)] ? sumRank + 1 : sumRank;
                    }
                    else
                    {
                        // Positions 6 and above have no mirror compare here, so they rule out
                        // dragon/tiger.
                        sumRank = -1;
                    }
                }
                else 
                {
                    // Non-numeric items use the sum of the first two numbers, counted as big above
                    // 11 and checked for parity. They also rule out dragon/tiger.
                    int nums = groupT.PlanInfo.HistoryWinLog[0].GameNum[0] + groupT.PlanInfo.HistoryWinLog[0].GameNum[1];
                    sum9OrMore = nums > 11 ? sum9OrMore + 1 : sum9OrMore;
                    sumDan = nums % 2 != 0 ? sumDan + 1 : sumDan;
                    sumRank = -1;
                }
            }

            string str = "";
            if (groupT.selDoubleFace.Equals("大小"))
            {
                // Majority uses integer division. With 3 locations Count / 2 is 1, so 2 or more
                // big wins. With 4 locations 3 are needed, and a 2-2 tie falls to the else branch.
                // 正投 follows the majority; 反投 takes the other side.
                if (sum9OrMore > groupT.selLocation.Count / 2)
                {
                    if (groupT.BetContent.Equals("正投")) { str = "大"; }
                    if (groupT.BetContent.Equals("反投")) { str = "小"; }
                }
                else
                {
                    if (groupT.BetContent.Equals("正投")) { str = "小"; }
                    if (groupT.BetContent.Equals("反投")) { str = "大"; }
                }
            }
            if (groupT.selDoubleFace.Equals("单双"))
            {
                if (sumDan > groupT.selLocation.Count / 2)
                {
                    if (groupT.BetContent.Equals("正投")) { str = "單"; }
                    if (groupT.BetContent.Equals("反投")) { str = "雙"; }
                }
                else
                {
                    if (groupT.BetContent.Equals("正投")) { str = "雙"; }
                    if (groupT.BetContent.Equals("反投")) { str = "單"; }
                }
            }
            if (groupT.selDoubleFace.Equals("龙虎"))
            {
                // Once sumRank is -1, later positions do not add to it, so the check below keeps
                // dragon/tiger ruled out.
                if (sumRank != -1)
                {
                    if (sumRank > groupT.selLocation.Count / 2)
                    {
                        if (groupT.BetContent.Equals("正投")) { str = "龍"; }
                        if (groupT.BetContent.Equals("反投")) { str = "虎"; }
                    }
                    else
                    {
                        if (groupT.BetContent.Equals("正投")) { str = "虎"; }
                        if (groupT.BetContent.Equals("反投")) { str = "龍"; }
                    }
                }
            }
            // str stays empty when selDoubleFace or BetContent matches none of the options, or
            // dragon/tiger was ruled out. An empty list is then returned.
            if (!str.Equals(""))
            {
                foreach (string item in groupT.selLocation) 
                {
                    if (Class_tools.Tu_string.IsNumber_K(item))
                    {
                        // Each entry is the location's Chinese name, a space and the side. E.g.
                        // position 3 with 大 gives that name followed by " 大".
                        string str2 =  OpenForYouyi.GameTools.GetLocationChinese(S_GameType, Class_tools.Tu_string.TryParseInt(item));
                        contentList.Add(str2 + " " + str);
                    }
                    else
                    {
                        // Non-numeric locations are written as the item text converted to
                        // traditional characters.
                        contentList.Add(Class_tools.Tu_string.ToTraditionalChinese(item) + " " + str); 
                    }
                }
            }
            return contentList;
        }

 

        public string Help()
        {
            // Shows the description in a dialog and returns an empty string.
            System.Windows.Forms.MessageBox.Show("指定一个名次,投注目标号码就是该名次出现的号码,然后设置条件出现某号码寻找指定号码出现的位置,然后将目标号码投注到该位置上..\r\n 比如上期 开出10,1,2,8,3,7,5,9,4,6 设定条件 第一名 开出号码10 寻找2,8,4  哪么会投注:第三名10,第四名10,第九名10");
            return "";
        }


        /// <summary>
        /// 记录最后一次下注结果信息.. 使用可序列化的数据..
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }
        private string O_LastBetDataResultGameIndex { get; set; }


        /// <summary>
        /// 重置下注.. 本方法在回滚的时候与断线的时候会调用..
        /// </summary>
        /// <returns></returns>

        public double ResetBetMoney()
        {
            // Resets each group's BetMoney content and always returns 0.
            double resetMoney = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return resetMoney;
        }




        private BetPlanMode planMode = BetPlanMode.虚拟;

        #region --------    接口 属性和方法   -----


        /// <summary>
        /// 返回投注方案的类型然..
        /// </summary>
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.按名次投注; }
        }

        /// <summary>
        /// 投注方案支持的游戏...返回为NULL或0为支持所有的游戏..
        /// </summary>
        public List<GameType> R_SupportGame
        {
            // A new list of the three game types on each call.
            get { return new List<GameType> { OpenForYouyi.GameType.PK10, OpenForYouyi.GameType.LuckyAirship, OpenForYouyi.GameType.BJKL8 }; }
        }


        /// <summary>
        /// 应用游戏类形 ...
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// 方案或运行状态.. true 激活 . false 暂停
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 当中奖后.方案自动暂停.. true 中一次就自动停.并不进行下次的投注,..false 中奖后.. 正常投注等待下期开...
        /// </summary>
        public bool WinningStop { get; set; }

        public int noChange { get; set; }

        public int Reset { get; set; }

        public bool betPair { get; set; }

        public bool backBet { get; set; }

        public DateTime startTime { get; set; }

        public List<string> followCut { get; set; }

        public bool noAdd { get; set; }
        
        #endregion



    }
    /// <summary>
    /// 组合相关
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup 
    {
        /// <summary>
        /// 方案小组相关信息..
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// SetConf copies this along with selLocation, selDoubleFace, BetContent and
        /// OpenNumToFindNum for groups matched by name.
        /// </summary>
        public int GroupIndex { get; set; }
        /// <summary>
        /// 开出号码转换为寻找号码..
        /// </summary>
        public List<LoationInfo> OpenNumToFindNum { get; set; }
        /// <summary>
        /// 上期投的内容
        /// </summary>
        public List<string> lastBetContent { get; set; }
        /// <summary>
        /// 寻找的内容
        /// </summary>
        public List<string> lookNum { get; set; }

        /// <summary>
        /// 独立運行時的接 口...
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }


        public List<int> betlocation { get; set; }

        public List<int> sortRank { get; set; }

        public int periodNew { get; set; }

        public List<int> betNum { get; set; }


        /// <summary>
        /// Each entry is either a 1-based position number or a non-numeric option. CreateBetContent
        /// handles a non-numeric option through the sum of the first two numbers.
        /// </summary>
        public List<string> selLocation { get; set; }

        public int chaseNum { get; set; }

        public List<int> addNum { get; set; }

        public int noWinPeriod { get; set; }
        public double lastMoney { get; set; }

        public List<int> selRank { get; set; }

        public string doubleFace { get; set; }

        public int statisPeriod { get; set; }

        public int changPeriod { get; set; }

        public int lostCount { get; set; }

        /// <summary>
        /// XmlIgnore keeps these cut-mode objects out of the saved configuration.
        /// </summary>
        [XmlIgnore]
        public StructY.Struct_InWinContentCutMode cutLocation { get; set; }
        public string lastContent { get; set; }

        [XmlIgnore]
        public StructY.Struct_InWinContentCutMode followCut { get; set; }

        public string selStyle { get; set; }
        public int operateNum { get; set; }
        /// <summary>
        /// A public field defaulting to 1. XmlSerializer writes public fields as well as
        /// properties.
        /// </summary>
        public int betCount = 1;
        public int subNum { get; set; }
        public int judgeIndex { get; set; }
        /// <summary>
        /// CreateBetContent recognizes 大小, 单双 and 龙虎 here, and 正投 or 反投 in BetContent. Any other
        /// value yields no bet.
        /// </summary>
        public string selDoubleFace { get; set; }
        public string BetContent { get; set; }
    }

    /// <summary>
    /// 选号使用单独信息..
    /// </summary>
    public class LoationInfo
    {
        /// <summary>
        /// 开启状态..
        /// </summary>
        public bool OpenState { get; set; }

        /// <summary>
        /// 开出的号码..
        /// </summary>
        public int openNum { get; set; }
        /// <summary>
        /// 需要寻找的号码
        /// </summary>
        public List<int> FindNums { get; set; }
        /// <summary>
        /// 选择的位置..
        /// </summary>
        public List<int> betLocation { get; set; }
        

    }

}
