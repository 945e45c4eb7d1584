/*
 * Works as a monitoring betting plan that reads each group's recent draw history, waits for a
 * pattern at one chosen position, and then bets the numbers that are not in the group's chosen
 * set. Settings are stored by XML serialization. GetConf writes the object, SetConf parses a
 * string, and SetConf(PlanInfo) merges the parsed settings into the live object. Members marked
 * XmlIgnore are left out of that XML, so each group's draw history, last trigger draw and pending
 * bets exist only in memory. GetBetData hands CreateBetContent to a Template_GroupAlone as a
 * callback. CreateBetContent then updates each PlanGroup's waitBet list and turns it into bet
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using Class_tools;
using System.Media;
using System.Xml.Serialization;
using OpenForYouyi.Template;

using _120_位置中奖监控买反_Plan;

namespace _120_位置中奖监控买反_Plan
{
    /// <summary>
    /// 当前方案配置
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new configuration control, set up for 北京赛车 whatever
                // S_GameType holds. The field only keeps the most recent instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.北京赛车);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
               
                // Returns a new two-entry list on every read, so callers cannot change the
                // supported set.
                return new List<GameType>() { OpenForYouyi.GameType.北京赛车 ,OpenForYouyi.GameType.纽西兰赛车};
            }
            
        }
        private GameType s_GameType;

        /// <summary>
        /// 方案当前使用的游戏
        /// </summary>
        public GameType S_GameType
        {
            get { return s_GameType; }
            set { s_GameType = value; }
        }

        /// <summary>
        /// 方案GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get

            {
                return "{4D86B60E-A786-4A7F-AC01-E0E892983B48}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "120_位置中奖监控买反";
                
            }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.监控; }
        }

        /// <summary>
        /// This default label is kept until a loaded configuration sets S_Index.
        /// </summary>
        private string S_Index_ = "方案120";


        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.6"; }
        }
        private int monitorGameIndex;
        /// <summary>
        /// 要监控的游戏定位，1-纽赛，2-北赛
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }
        private PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }
        /// <summary>
        /// 将本方案信息设置为string数据
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Properties marked XmlIgnore are skipped, so the XML carries only settings and group
            // configuration, not runtime history or pending bets.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        private BetPlanMode s_PlanMode;
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return s_PlanMode; }
            set { s_PlanMode = value; }
        }

        private QiQiGunConf s_QQGconf;
        /// <summary>
        /// 骑骑滚配置信息
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return s_QQGconf; }
            set { s_QQGconf = value; }
        }

        private double s_GetMoneyEnd;
        /// <summary>
        /// 赢余多少结束。0表示没有赢余上限
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return s_GetMoneyEnd; }
            set { s_GetMoneyEnd = value; }
        }


        private double s_LostMoneyEnd;
        /// <summary>
        /// 亏损达到多少结束 0表示没有亏损限制
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return s_LostMoneyEnd; }
            set { s_LostMoneyEnd = value; }
        }

        /// <summary>
        /// 该方案拥有的方案组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get {

                // Returns an empty list when no groups are loaded. Otherwise it returns a new
                // list, so adding to or removing from the result does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>() ; }
        }

        /// <summary>
        /// 方案是否开始
        /// </summary>
        private bool s_OpenState;

        public bool S_OpenState
        {
            get { return s_OpenState; }
            set { s_OpenState = value; }
        }

        /// <summary>
        /// 期数符合中奖停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// These are the persisted groups. They are null until deserialization or SetConf fills
        /// them.
        /// </summary>
        public List<PlanGroup> ListGroup { get;  set; }
        GameTools Tools_ = null;

        /// <summary>
        /// 专门处理游戏期数
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use, and the same GameTools instance is reused for every later
                // call.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan ;

        #region 过时
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {

            // The template is created once and wired to CreateBetContent, so the bet content for
            // each group comes from that method.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        #endregion


        #region 1.6

        /// <summary>
        /// Builds the bet lines for one group, or returns null if its history cannot be loaded. It
        /// prunes the pending bets, checks the history for a trigger pattern, adds a pending bet
        /// when the pattern matches, and then emits one line per unchosen number for each pending
        /// bet.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = (PlanGroup)group;
            #region b11_新版中奖监控
            List<string> betContentList = new List<string>();
            var win = item.Winhistory;
            // Asks for FolwLine+30 history entries in descending order. The first scan reads up to
            // 30 entries, and the second reads up to FolwLine more.
            var rs = Tools.GetInGameIndexLastWinnLog(S_GameType,   ExpandInfo.UserPort, planItem, item.PlanInfo,ref win, item.FolwLine + 30, false, SortOrder.Descending);
            if (!rs)
            {
                // A failed history fetch produces null rather than an empty list. The stored
                // Winhistory is then left unchanged.
                return null;
            }
            item.Winhistory = win;
            // waitBet is a class, so the IsWin updates below change the stored objects themselves.
            if (item.waitBetList != null && item.waitBetList.Count > 0)
            {
                List<waitBet> waitSave = new List<waitBet>();
                //清理下数据
                foreach (waitBet wb in item.waitBetList)
                {
                    waitBet classWait_temp = wb;
                    if (classWait_temp.betMoney.IsCutEnd || planItem.LastIsWin)
                    {
                        // After a win, and only when the group has lost-bet content, the pending
                        // bet's cut index is added to its win count.
                        if (planItem.LastIsWin && item.PlanInfo.O_LostBetContent.Count > 0)
                        {
                            classWait_temp.IsWin = classWait_temp.IsWin + classWait_temp.betMoney.GetCutIndex;
                        }

                        // A finished or just-won pending bet stays only while its win count is
                        // below NeedWin, and not when the group's own BetMoney has ended on a win.
                        // A bet that is neither ended nor just won is always kept.
                        if (classWait_temp.IsWin < item.NeedWin && !(item.PlanInfo.BetMoney.IsCutEnd && planItem.LastIsWin))
                        {
                            waitSave.Add(classWait_temp);
                        }
                    }
                    else
                    {
                        waitSave.Add(classWait_temp);
                    }
                }
                item.waitBetList = waitSave;
            }
            int match = 0;

            int matchIndex=0;
            int doMatchIndex=0; 
            // Reads at most the first 30 entries and stops at the draw recorded as the last
            // trigger. When it finds the second draw whose number at the position is outside
            // ApperNums, matchIndex is left on that draw.
            for (matchIndex=0;matchIndex< 30;matchIndex++) {
                if (item.Winhistory[matchIndex].GameIndex== item.LastGameIndex)
                {
                    break;
                }
                // SelectLoation is 1-based, so position 1 reads GameNum[0].
                if (!item.ApperNums.Contains(item.Winhistory[matchIndex].GameNum[item.SelectLoation-1])) {
                    match ++;
                    if (match>=2)
                    {
                        break;
                    }
                    continue;
                }
               
            }
            if (match>=2)
            {
                // The window after the second miss covers matchIndex+1 through
                // matchIndex+FolwLine, which is at most FolwLine entries.
                var maxIndex = matchIndex + item.FolwLine;
                matchIndex++;
                for (int i = matchIndex; i < item.Winhistory.Count; i++)
                {
                    if (item.Winhistory[i].GameIndex == item.LastGameIndex)
                    {
                        break;
                    }
                    var n = item.Winhistory[i].GameNum[item.SelectLoation - 1];
                    if (item.ApperNums.Contains(n))
                    {
                        doMatchIndex++;
                    }
                    if (i >= maxIndex)
                    {
                        break;
                    }

                }
            }

            // The group triggers only when every draw in that window lands in ApperNums. For
            // example, with FolwLine 3 and misses at entries 0 and 2, entries 3, 4 and 5 must all
            // be hits. With FolwLine 0 the test passes on every call. The current draw index
            // becomes LastGameIndex, so later scans stop at that draw.
            if (doMatchIndex>=item.FolwLine)
            {
                //准备投注
                item.LastGameIndex = planItem.GameIndex;
                if (item.waitBetList == null)
                {
                    item.waitBetList = new List<waitBet>();
                }
                // Each trigger starts its own pending bet, with a cut-mode progression built from
                // the group's BetMoney and a win count of 0.
                Struct_InWinContentCutMode classCutmode = new Struct_InWinContentCutMode();
                classCutmode.SetConf(item.PlanInfo.BetMoney, true);
                item.waitBetList.Add(new waitBet() { betMoney = classCutmode, IsWin = 0 });
            }

            if (item.waitBetList != null && item.waitBetList.Count > 0)
            {
                // seriesIndex numbers the pending bets from 1 in list order, so each bet's lines
                // carry their own tag.
                string loation = GameTools.GetLocationChinese(S_GameType, item.SelectLoation);
                int seriesIndex = 0;
                foreach (waitBet wb in item.waitBetList)
                {
                    waitBet classWait_temp = wb;
                    seriesIndex++;
                    // Each pending bet moves its own progression forward, using the last result
                    // and the current draw, to get this round's multiplier.
                    var mult = classWait_temp.betMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
                    foreach(var n in OpenForYouyi.StaticTools.GetGameScopeNum(S_GameType))
                    {
                        if (!item.ApperNums.Contains(n))
                        {
                            // Bets the reverse of ApperNums. For example, if the game range is 1
                            // to 10 and ApperNums is 1 to 5, the first pending bet with multiplier
                            // 2 yields five lines, from "<location> 6$2{1}" to "<location>
                            // 10$2{1}".
                            betContentList.Add(loation + " " + n + "$"+mult+ "{" + seriesIndex + "}");
                        }
                    }
                   
                }
            }

            #endregion
            // The list is empty when there are no pending bets.
            return betContentList;
        }
        #endregion

        /// <summary>
        /// 重置所有方案组
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets the money progression of every group and always returns 0.
            double amout = 0;
            foreach (var h in ListGroup)
            {
                h.PlanInfo.BetMoney.ResetContent();
            }
            return amout;
        }


        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml">配置</param>
        /// <param name="Initialize">是否进行初始化 。设置为true则表明是启动时主动加载的配置。要对各种变量进行初始化。</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // A fresh PlanInfo is parsed, so the result is a separate object from this one.
            var bet = new PlanInfo();
            bet = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, bet);//修改兼容
            if (bet == null) return bet;
            // At startup the parsed object is returned as is, and nothing is merged into this
            // instance.
            if (Initialize)
            {//初始化不做处理
                return bet;
            }
            if (bet.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return bet;
            }
            else
            {
                // Merges into this instance but returns the parsed object.
                SetConf(bet);
                return bet;
            }

        }

        /// <summary>
        /// Copies the settings from info while keeping this instance's existing groups and their
        /// runtime state.
        /// </summary>
        public void SetConf(PlanInfo info)
        {//保留已有数据
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // If the incoming ExpandInfo is null, the existing ExpandInfo is kept.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);//方便后续升级

            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;//修改兼容
            S_QQGconf = info.S_QQGconf;//修改兼容
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A matched group takes only its configuration
                // fields, so its Winhistory, LastGameIndex and waitBetList carry over. Groups
                // missing from info are kept.
                PlanGroup own = ListGroup.Find(o => o.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (own != null)
                {
                    own.PlanInfo.SetConf(item.PlanInfo);
                    own.SelectLoation = item.SelectLoation;
                    // Copied so that the two groups do not share one list.
                    own.ApperNums = new List<int>(item.ApperNums);
                    own.FolwLine = item.FolwLine;
                    own.NeedWin = item.NeedWin;
                }
                else
                {
                    // An unmatched incoming group is added as the same object, not a copy.
                    ListGroup.Add(item);
                }

            }

        }

        public string Help()
        {
            // Shows a fixed message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// Holds one monitored position. SelectLoation, ApperNums, FolwLine and NeedWin are saved
    /// configuration. The XmlIgnore members are runtime state that CreateBetContent reads and
    /// rewrites on each call.
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 选择的定位
        /// </summary>
        public int SelectLoation { get; set; }

        /// <summary>
        /// 出现数字
        /// </summary>
        public List<int> ApperNums { get; set; }
         
        /// <summary>
        /// 跟随线
        /// </summary>
        public int FolwLine { get; set; }

        /// <summary>
        /// 中奖情况所以是小于，而不是小于等于
        /// </summary>
        public int NeedWin { get; set; }



        /// <summary>
        /// 最近期数中奖情况
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory   { get; set; }
        /// <summary>
        /// Holds the draw index at which this group last triggered. Both history scans stop when
        /// they reach it.
        /// </summary>
        [XmlIgnore]
        public string LastGameIndex { get; set; }
        /// <summary>
        /// 待投注列表
        /// </summary>
        [XmlIgnore]
        public List<waitBet> waitBetList { get; set; }  
    }

    /// <summary>
    /// Holds one pending bet with its own money progression. IsWin adds up cut indexes on wins, and
    /// the bet is dropped once IsWin reaches the group's NeedWin.
    /// </summary>
    public class waitBet
    {
        public Struct_InWinContentCutMode betMoney { get; set; }

        /// <summary>
        /// 中奖或骑骑滚赢
        /// </summary>
        [XmlIgnore]
        public int IsWin { get; set; }


    }
}
