/*
 * Builds a pk10 betting plan that bets on positions whose number repeated across a window of
 * recent draws. GetBetData lazily creates a Template_GroupAlone with CreateBetContent as its
 * callback and passes it the current item and this plan. CreateBetContent loads a group's draw
 * history, clears that group's state in a morning window, judges the previous picks, back-tests
 * the repeat rule through GetSatisfy, and returns picks as "pick$stake" strings. Stake progress
 * lives on each PlanGroup and its PlanInfo, while settings travel as XML through GetConf and the
 * two SetConf overloads.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using System;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System.Linq;
using DevComponents.DotNetBar;
namespace _165_重复号码投注
{
    /// <summary>
    /// 投注方案
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 方案UI
        /// </summary>
        private I_UC_control UC_Control_;

        /// <summary>
        /// 获取方案UI
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read builds a fresh UC_PlanConf initialised for pk10 and overwrites the field,
            // so two reads never return the same control instance.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }
        [XmlIgnore]
        /// <summary>
        /// 该方案支持的游戏类型
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new single-item list on every read, so callers cannot change the supported
                // games through it.
                return new List<GameType>() { GameType.pk10 };
            }
        }
        /// <summary>
        /// 投注游戏类型
        /// </summary>
        private GameType _gameType;
        public GameType S_GameType
        {
            get { return _gameType; }
            set { _gameType = value; }
        }
        [XmlIgnore]
        /// <summary>
        /// 获取方案GUID
        /// </summary>
        public string R_PlanGUID
        {
            get
            {
                return "{7918F562-5D0D-4887-A2E3-9EE537B1939F}";
            }
        }
        [XmlIgnore]
        /// <summary>
        /// 获取方案的名字
        /// </summary>
        public string R_PlanName
        {
            get
            {
                return "重复号码投注";
            }
        }
        [XmlIgnore]
        /// <summary>
        /// 获取方案的类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.投注;
            }
        }
        /// <summary>
        /// 获取方案接入引擎的下标。如果此下标在引擎中，则加载方案时自动用This来覆盖。确保payload文件夹的下标
        /// 与此下标一致
        /// </summary>
        private string S_Index_ = "165";
        /// <summary>
        /// Defaults to "165" but is a writable public property, so a stored configuration can
        /// replace it through SetConf.
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }


        [XmlIgnore]
        /// <summary>
        /// 表示方案的版本
        /// </summary>
        public string R_Versions
        {
            get
            {
                return "1.3";
            }
        }
        /// <summary>
        /// 监控的游戏编号，
        /// </summary>
        int _monitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return _monitorGameIndex; }
            set { _monitorGameIndex = value; }
        }
        /// <summary>
        /// 方案的扩展参数
        /// </summary>
        PlanExpandInfo _expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return _expandInfo; }
            set { _expandInfo = value; }
        }
        /// <summary>
        /// 获取方案的配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // SetConf(string, bool) parses this string back; members marked XmlIgnore and private
            // fields such as the template and tools are not public read/write data to carry along.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }
        /// <summary>
        /// 方案的投注模式
        /// </summary>
        BetPlanMode _planMode;
        public BetPlanMode S_PlanMode
        {
            get { return _planMode; }
            set { _planMode = value; }
        }
        /// <summary>(qi qi gun preset parameter)
        /// 方案配置
        /// </summary>
        QiQiGunConf _qqgConf;
        public QiQiGunConf S_QQGconf
        {
            get { return _qqgConf; }
            set { _qqgConf = value; }
        }
        /// <summary>
        /// 方案盈利金额，达到额度，不进行投注
        /// </summary>
        double _getMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return _getMoneyEnd; }
            set { _getMoneyEnd = value; }
        }
        /// <summary>
        /// 方案输光金额，方案当前余额到达额度，方案停止投注
        /// </summary>
        double _lostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return _lostMoneyEnd; }
            set { _lostMoneyEnd = value; }
        }
        /// <summary>
        /// 玩法IPlanGroup的list集合，接口类型
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null ListGroup yields an empty list; otherwise ToList returns a copy typed as
                // the interface, so adding to or removing from the result does not change
                // ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                   return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 方案开关状态
        /// </summary>
        bool _openState;
        public bool S_OpenState
        {
            get { return _openState; }
            set { _openState = value; }
        }
         /// <summary>
         /// 赢后停止
         /// </summary>
         bool _winningStop;
          /// <summary>
          /// Marked XmlIgnore and never copied by SetConf, so it stays with this instance only.
          /// </summary>
          [XmlIgnore]
        public bool WinningStop
        {
            get { return _winningStop; }
            set { _winningStop = value; }
        }
          /// <summary>
          /// 上次选择的号码存储
          /// </summary>
          Dictionary<string, List<Struct_UserBet>> _lastBetDataResult;
          [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return _lastBetDataResult; }
            set { _lastBetDataResult = value; }
        }
        /// <summary>
        /// 玩法组的集合
        /// </summary>
        List<PlanGroup> _listGroup;
        /// <summary>
        /// SetConf merges incoming groups into this list by group name instead of replacing it.
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return _listGroup; }
            set { _listGroup = value; }
        }
        GameTools _tools;
        private GameTools Tools_
        {
            get { return _tools; }
            set { _tools = value; }
        }
            /// <summary>
            /// 辅助类
            /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use; the backing property is private, so the helper is not part
                // of the serialized configuration.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
            
        }
        /// <summary>
        /// 统计中奖次数
        /// </summary>
        int _statisticsNum;
        /// <summary>
        /// Window length: in GetSatisfy a selected position qualifies only if this many consecutive
        /// draws show the same number there; it also sizes the history request.
        /// </summary>
        public int statisticsNum
        {
            get { return _statisticsNum; }
            set { _statisticsNum = value; }
        }
        /// <summary>
        /// 不中奖放弃
        /// </summary>
        int _noWinGiveUp;
        /// <summary>
        /// Number of rungs in the stake ladder and the cap on consecutive raises before the stake
        /// drops back to StartMoney.
        /// </summary>
        public int NoWinGiveUp
        {
            get { return _noWinGiveUp; }
            set { _noWinGiveUp = value; }
        }
        /// <summary>
        /// 增加比例
        /// </summary>
        double _cutMoney;
        /// <summary>
        /// Growth rate for stakes: each ladder rung is the previous one times (1 + CutMoney), and
        /// it scales the raise after a loss.
        /// </summary>
        public double CutMoney
        {
            get { return _cutMoney; }
            set { _cutMoney = value; }
        }
        /// <summary>
        /// 获取当期模板
        /// </summary>
        Template_GroupAlone _templatePlan;
        /// <summary>
        /// Private and kept across calls, so GetBetData creates the template only once per
        /// instance.
        /// </summary>
        Template_GroupAlone TemplatePlan
        {
            get{return _templatePlan;} 
            set{_templatePlan=value;}
        }
        
        /// <summary>
        /// 获取方案投注内容的方法
        /// </summary>
        /// <param name="planItem">当前期结构体</param>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // Creating the template lazily attaches the callback exactly once.
            if (TemplatePlan == null) 
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem,this);
            
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string R_ErrorLog = "生产数据";
            #region 获取资源
            PlanGroup pg = (PlanGroup)group;
            List<Struct_WinningLogInfo> logs = pg.Winhistory;
            // Asks for statisticsNum + MonitorIndex + 100 records so the back-test window has room
            // to slide, e.g. 5 + 10 + 100 = 115; if the fetch fails, null is returned and nothing
            // is bet.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, pg.PlanInfo, ref logs, statisticsNum + pg.MonitorIndex + 100, true, SortOrder.Descending))
            {
                return null;
            }
            // Stored back on the group because the loop and GetSatisfy calls below read
            // pg.Winhistory.
            pg.Winhistory = logs;
            #endregion
            // resetTime covers minutes 6 to 9 of hour 9.
            bool resetTime = DateTime.Now.Hour == 9 && DateTime.Now.Minute > 5 && DateTime.Now.Minute < 10;
            // At minutes 1 to 4 of hour 9 the group is cleared on every call; at minutes 6 to 9
            // only while isEmpty is false, and this block sets it true. Minutes 0 and 5 never
            // clear. Setting O_LostBetMoney to -1 makes the next losing-branch stake start again
            // from StartMoney.
            if ((DateTime.Now.Hour == 9 && DateTime.Now.Minute > 0 && DateTime.Now.Minute < 5) || (!pg.isEmpty && resetTime))
            {
                pg.isEmpty = true;
                pg.LastBetContent = new List<string>();
                pg.isLast = false;
                pg.Count = 0;
                pg.PlanInfo.BetMoney.ResetContent();
                pg.PlanInfo.BetMoney.CutContent = new List<string>();
                pg.PlanInfo.O_LostBetMoney = -1;
            }
            //投注之前先判断上次投注的结果盈亏，
            #region 判断
            if (pg.LastBetContent.Count > 0)
            {
                // The previous picks are judged against planItem.WinningNums; the result in isLast
                // decides below whether the stake returns to StartMoney.
                List<Struct_UserBet> list = Tools.CreateUserBetStruct(S_GameType, planItem, pg.PlanInfo, 10, pg.LastBetContent);
                pg.isLast= Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem{ betContent = list, gameType = S_GameType, LostWinningNums = planItem.WinningNums, oddsValue = -1, trySyncOrdds = false }).WinnResult;
             }
             #endregion
            #region  获取
            List<string>  betList = new List<string>();
            bool arr = false;
            int skipnum=0;
            // This back-tests the last MonitorIndex draws, newest first. For each draw it takes
            // the statisticsNum draws just before it and builds the repeat picks. It then checks
            // whether those picks would have hit that draw. When a window gives no picks, skipnum
            // shifts it one row older and numNow-- repeats the same step, so numNow counts only
            // windows that had picks. If history runs out first, the back-test stops.
            for (int numNow = 1; numNow <= pg.MonitorIndex; numNow++)
            {
                // Keeps Skip/Take from returning a short window. E.g. with 20 records and
                // statisticsNum 5, the loop stops once numNow + skipnum exceeds 15.
                if (numNow + skipnum + statisticsNum > pg.Winhistory.Count)
                {
                    break;
                }
                // Index numNow + skipnum - 1 is the draw being tested; its window starts at the
                // next, older row.
                List<int> nums = pg.Winhistory[numNow + skipnum - 1].GameNum;
                List<Struct_WinningLogInfo> updata = pg.Winhistory.Skip(numNow + skipnum).Take(statisticsNum).ToList();
                List<string> Satisfy = GetSatisfy(updata,pg);
                if (Satisfy.Count==0)
                {
                    skipnum++;
                    numNow--;
                    continue;
                }

                List<Struct_UserBet> list = Tools.CreateUserBetStruct(S_GameType, planItem, pg.PlanInfo, 10, Satisfy);

                bool isVetory = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem { betContent = list, gameType = S_GameType, LostWinningNums = nums, oddsValue = -1, trySyncOrdds = false }).WinnResult;
            
                // One back-tested hit is enough to end the search.
                if (isVetory)
                {
                    arr = true;
                    break;
                }

            }
            // After a back-tested hit, the picks from the newest statisticsNum draws are sent with
            // stake 0. LastBetContent is emptied, so the next call skips the result check and
            // leaves isLast, Count and O_LostBetMoney as they were.
            if (arr )
            {
                List<string> Satisfy = GetSatisfy(pg.Winhistory.Take(statisticsNum).ToList(),pg);
                Satisfy.ForEach(a => betList.Add(a + "$0"));
                pg.LastBetContent = new List<string>();
                return betList;
            }
            else 
            {
                 // The ladder is built only when empty, at first use or after the morning clear.
                 // E.g. StartMoney 10, CutMoney 0.5, NoWinGiveUp 3 gives "10", "15", "22", since
                 // Math.Round sends 22.5 to the even 22. With NoWinGiveUp 0 the list stays empty
                 // and is rebuilt on every call.
                 if(pg.PlanInfo.BetMoney.CutContent == null||pg.PlanInfo.BetMoney.CutContent.Count<1)
                 {
                List<string> list = new List<string>();
                double c  =  StartMoney;
                for (int i = 0; i < NoWinGiveUp; i++)
                {
                    list.Add(Math.Round(c, 0).ToString());
                    c+=c*CutMoney;
                }
                pg.PlanInfo.BetMoney.CutContent = list;
                 }
                // The picks are stored before the empty check, so an empty pick list also means
                // the next call skips judging a previous bet.
                List<string> Satisfy = GetSatisfy(pg.Winhistory.Take(statisticsNum).ToList(), pg);
                pg.LastBetContent = Satisfy;
                if (Satisfy.Count==0)
                {
                    // No repeating position gives an empty list rather than null.
                    return betList;
                }
                double moneyres = -1;
                 if (moneyres == -1)
                    {
                        // After a winning previous bet, the stake goes back to StartMoney and the
                        // loss count restarts.
                        if (pg.isLast)
                        {
                            moneyres = StartMoney;
                            pg.Count =0;
                        }
                        else if (pg.PlanInfo.O_LostBetMoney == -1)
                        {
                            pg.PlanInfo.O_LostBetMoney = StartMoney;
                            moneyres = StartMoney;
                            pg.Count =0;
                        }
                        else
                        {
                            // Otherwise the stake is O_LostBetMoney minus O_LastBetMarkMoney times
                            // CutMoney, and the loss count rises. E.g. O_LostBetMoney 10,
                            // O_LastBetMarkMoney -10, CutMoney 0.5 gives 10 + 5 = 15.
                            moneyres = -(pg.PlanInfo.O_LastBetMarkMoney)*CutMoney+ pg.PlanInfo.O_LostBetMoney;
                            pg.Count++;
                        }
                    }
                    // Caps the run of raises. With NoWinGiveUp 3, Count goes 1, 2, 3 on three
                    // straight losses, and the third stake is replaced by StartMoney with Count
                    // reset to 0.
                    if (pg.Count>=NoWinGiveUp)
                        {
                            moneyres = StartMoney;
                            pg.Count =0;
                        }
                    // Saved so the next losing call raises from this stake.
                    pg.PlanInfo.O_LostBetMoney = moneyres;
                 
                 // Each pick gets "$" plus the stake in default double formatting, e.g. a pick
                 // followed by "$15".
                 Satisfy.ForEach(a =>betList.Add(a+"$"+moneyres));
                return betList;
            }
            #endregion
        }
        /// <summary>
        /// For each 1-based position in SelectIndex, it gathers that position's number from every
        /// draw in the window. A position is kept when all those numbers are equal, as
        /// "&lt;position name&gt; &lt;number&gt;". E.g. 7, 7, 7 keeps the position with 7; 7, 7, 2
        /// drops it. An empty window adds no keys and so no picks, and a position listed twice
        /// shares one list and still yields one pick.
        /// </summary>
        public List<string> GetSatisfy(List<Struct_WinningLogInfo> Winhistory, IPlanGroup group)
        {
            PlanGroup pg = (PlanGroup)group;
            List<string> betList = new List<string>();
            List<int> list = new List<int>();
            Dictionary<int,List<int>> IndexCount = new Dictionary<int,List<int>>();
          foreach ( int idd in pg.SelectIndex)
          {
          foreach (Struct_WinningLogInfo item in Winhistory)
          {
              if (!IndexCount.ContainsKey(idd))
              {
                  IndexCount.Add(idd,new List<int>());
              }
              // GameNum is indexed from 0 while SelectIndex positions start at 1.
              IndexCount[idd].Add(item.GameNum[idd-1]);
          }
          }
          foreach (KeyValuePair<int,List<int>> item in IndexCount)
          {
              if (item.Value.Distinct().Count()==1)
              {
                  string name = GameTools.GetLocationChinese(S_GameType, item.Key);
                  betList.Add(name+" "+ item.Value.First());
              }
          }
            return betList;
        }


        /// <summary>
        /// Resets every group's BetMoney content; the returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double R_BetMoney=0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return R_BetMoney;
        }
        /// <summary>
        /// 方案的参数配置文件，最好使用xml格式的
        /// </summary>
        /// <param name="confXml">配置字符串</param>
        /// <param name="Initialize">是否是初始化玩法，true表示初始化</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // Parsed into a fresh instance, so this plan is untouched until SetConf(info) runs.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            else if (Initialize)//如果是初始化方案，则返回投注类系
            {
                return info;
            }
            else if (info.R_PlanName != R_PlanName)//如果配置名字不一样
            {
                // A different plan name shows a message and returns the parsed plan, leaving this
                // instance unchanged.
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // Only this path updates this instance, yet the return value is still the parsed
            // object, not this.
            SetConf(info);
            return info;
        }
        /// <summary>
        /// 方案的配置内容
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies the persisted settings; runtime-only members such as WinningStop, the
            // last-bet cache, tools and template are left as they are.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo rather than replaced, and only when the
            // incoming one is non-null.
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
            statisticsNum = info.statisticsNum;
            NoWinGiveUp = info.NoWinGiveUp;
            StartMoney = info.StartMoney;
            CutMoney = info.CutMoney;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups match on S_GroupName. A match gets its settings, a copied SelectIndex and
                // MonitorIndex, while its LastBetContent, Count and other progress fields stay. A
                // new name adds the incoming object itself, and groups missing from info are kept.
                PlanGroup p = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (p != null)
                {
                    
                    p.PlanInfo.SetConf(item.PlanInfo);
                    p.SelectIndex = new List<int>(item.SelectIndex);
                    p.MonitorIndex = item.MonitorIndex;

                }
                else
                {
                    ListGroup.Add(item);
                }
            }

        }
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
       /// <summary>
       /// 起始金额
       /// </summary>
        double _startMoney;
        /// <summary>
        /// Base stake: the first ladder rung and the stake after a win, a clear or the loss cap.
        /// </summary>
        public double StartMoney
        {
            get { return _startMoney; }
            set { _startMoney = value; }
        }
    }
    /// <summary>
    /// 方案上的玩法容器。可以身份更多的玩法信息
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 玩法的结构体
        /// </summary>
        private Struct_PlanGroup _planInfo;
        /// <summary>
        /// Its BetMoney and O_LostBetMoney hold the stake state that CreateBetContent reads and
        /// updates.
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
           get { return _planInfo; }
            set { _planInfo = value; }
        }
        /// <summary>
        /// 选择位置
        /// </summary>
        private List<int> _selectIndex;
        /// <summary>
        /// 1-based draw positions that GetSatisfy checks for repeats.
        /// </summary>
        public List<int> SelectIndex
        {
           get { return _selectIndex; }
            set { _selectIndex = value; }
        }
        /// <summary>
        /// 中奖记录集合源
        /// </summary>
        private List<Struct_WinningLogInfo> _winhistory;
        /// <summary>
        /// Not persisted; CreateBetContent refills it on each call, newest draw first.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return _winhistory; }
            set { _winhistory = value; }
        }
        /// <summary>
        /// 保存上一次投注号码。
        /// </summary>
        public List<string>  LastBetContent = new List<string>();
        /// <summary>
        /// 保存上次方案赢或者输
        /// </summary>
        public bool  isLast = false;
        /// <summary>
        /// 记录连输的次数
        /// </summary>
        public int  Count=0;
        /// <summary>
        /// 记录中监控次数
        /// </summary>
        public int  MonitorIndex = 0;
        /// <summary>
        /// 记录是否需要重新开始计算
        /// </summary>
        public bool isEmpty = false;
    }
}
