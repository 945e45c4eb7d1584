/*
 * Defines a betting plan that moves each group's stake up or down by a fixed amount chosen from
 * that group's current win/loss balance. Settings travel as XML: GetConf serializes this object,
 * and SetConf(string, bool) deserializes a copy and may merge its settings and groups into this
 * instance. GetBetData lazily builds a Template_GroupAlone whose OnCreateBetContent callback is
 * CreateBetContent, which turns one group's locations and content into bet strings. Each group's
 * O_LostBetMoney carries the stake from one call to the next, and -1 there is treated as having no
 * stake yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Xml.Serialization;

namespace 双面组合路子
{
    public class PlanInfo : IPlanBet
    {
        #region IPlanBet 成员
        /// <summary>
        /// Holds the control made by the most recent read of UC_Control; each read replaces it.
        /// </summary>
        private I_UC_control UC_Control_;

        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace index reads back as the fixed default name, so the
                // getter never returns blank.
                if (string.IsNullOrWhiteSpace(S_Index_)) return "方案006";
                else return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 监控游戏的索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 方案开关状态
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 创建方案的UC设置界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new control for PK10, whatever S_GameType is
                // set to.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 返回方案的配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            string XmlStr = Class_Serialize.XmlSerializeObject(this);            
            return XmlStr;
        }

        /// <summary>
        /// 设置shuju
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            //游戏编号
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            //拓展信息
            if (info.ExpandInfo != null)
            {
                // ExpandInfo is created only when the source has one; a null source ExpandInfo
                // leaves the current one unchanged.
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            //下注模式
            this.S_PlanMode = info.S_PlanMode;
            //起起滚配置
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.StartMoney = info.StartMoney;
            this.MaxMoney = info.MaxMoney;
            // Copies the list, so later edits to the source's list do not reach this plan; a null
            // source list throws here.
            this.MoneyStr = new List<string>(info.MoneyStr);

            // Clearing the lookup makes CreateBetContent rebuild it from the new MoneyStr on its
            // next call.
            CutMoney = null;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match is updated in place, and an unmatched
            // group is added. Groups here that have no counterpart in the source are kept.
            foreach (var item in info.ListGroup)
            {
                IEnumerable<PlanGroup> affectedRows = ListGroup.Where(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (affectedRows != null && affectedRows.Count() > 0)
                {
                    affectedRows.First().PlanInfo.SetConf(item.PlanInfo);
                    if (affectedRows.First().BetContent == null)
                    {
                        affectedRows.First().BetContent = new Struct_InWinContentCutMode();
                    }
                    affectedRows.First().BetContent.SetConf(item.BetContent);
                    affectedRows.First().BetLocation = new List<string>(item.BetLocation);
                }
                else
                {
                    // Adds the source's own object, so that group is shared with info.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// A null result is returned as it is. With Initialize true the deserialized copy is
        /// returned without merging. Otherwise the copy is merged into this instance through
        /// SetConf(PlanInfo) and also returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo model = new PlanInfo();
            model = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, model); //强制转化时近似(int) 
            if (model == null)
            {
                return model;
            }
            else if (Initialize == true)
            {
                return model;
            }
            else if (model.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!"); return model;
            }
            else
            {
                SetConf(model);
                return model;
            }
        }

        #region IPlanBet 成员

        private string S_Index_;

        public string R_PlanGUID
        {
            // A fixed GUID, the same for every instance of this plan.
            get { return "{AC4374A1-233A-4058-B8B2-3EC8E794FCFE}"; }
        }

        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }


        #endregion

        /// <summary>
        /// 返回方案的下注模式
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }

        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 获取一个接口,这个接口包含了一多个分组的数据
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            // Returns a new list each time, so adding to or removing from the result does not
            // change ListGroup; a null ListGroup gives an empty list.
            get { if (ListGroup == null) return new List<IPlanGroup>(); else return ListGroup.ToList<OpenForYouyi.IPlanGroup>(); }
        }

        public List<PlanGroup> ListGroup { get; set; }

        #region 游戏工具类
        /// <summary>
        /// 游戏工具类
        /// </summary>
        private GameTools Tools_;

        /// <summary>
        /// 游戏工具类
        /// </summary>
        [XmlIgnore]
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
        #endregion

        /// <summary>
        /// 首次金额
        /// </summary>
        public double StartMoney { get; set; }

        /// <summary>
        /// 投注最大金额
        /// </summary>
        public double MaxMoney { get; set; }

        /// <summary>
        /// 获取下注倍数
        /// </summary>
        public List<string> MoneyStr { get; set; }

        /// <summary>
        /// 删除的键
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, double> CutMoney { get; set; }


        /// <summary>
        /// 使用模板方式生产的投注内容
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 获取投注数据当前方案返回的投注数据
        /// 期号为 key string List[string] 为投注内容
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {

            // The template is created once and reused, and its callback stays bound to this
            // instance.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            double betMoney;
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> BetList;
            string betContent;


            string methodName = "生产投注内容";

          
            // Each MoneyStr entry is split at "=" into a balance key and an amount; for duplicate
            // keys the first entry wins. Example: "2=10" and "-1=-5" give CutMoney[2]=10 and
            // CutMoney[-1]=-5.
            if (CutMoney == null)
            {
                CutMoney = new Dictionary<int, double>();
                foreach (var item in MoneyStr)
                {
                    int key = Tu_string.TryParseInt(Tu_string.GetLeft_k(item, "="));
                    double _money = Tu_string.TryParseDouble(Tu_string.GetRight_K(item, "="));
                    if (!CutMoney.ContainsKey(key))
                    {
                        CutMoney.Add(key, _money);
                    }
                }
            }

            List<int> WinningNums = GetLocationWinningNums(S_GameType, planItem.WinningNums, Tu_string.ObjectToListInt(Tu_string.Replace_K(Tu_string.JoinList(itemGroup.BetLocation, ","), "11", "冠亚", "冠亞")));

            betMoney = 0;

            // Balance is wins minus losses; 5 wins and 3 losses give 2, which selects CutMoney[2].
            int Value = itemGroup.PlanInfo.StatisticsInfo.IsWinNum - itemGroup.PlanInfo.StatisticsInfo.NoWinNum;

            // A missing key only matters once a previous stake exists; in that case no bets are
            // produced for this group this round.
            if (itemGroup.PlanInfo.O_LostBetMoney != -1)
            {
                if (!CutMoney.ContainsKey(Value))
                {
                    Tu_System.log(LogRank.Debug, "[{0}]  " + Value + " 没有计算方式..", methodName);
                    return new List<string>();
                }
            }

            // On the first bet betMoney stays 0, and the range check below raises it to StartMoney
            // whenever StartMoney is positive.
            if (itemGroup.PlanInfo.O_LostBetMoney == -1)
            {
                //没有获胜前一直投注此金额
                itemGroup.PlanInfo.O_LostBetMoney = this.StartMoney;
            }
            else
            {
                //投注金额 = 上次投注金额 + 对应的加减金额
                betMoney = itemGroup.PlanInfo.O_LostBetMoney + CutMoney[Value];
            }

            #region 最高投注金额  和最低金额
            // An out-of-range stake restarts at StartMoney instead of being capped. Example: with
            // StartMoney 10 and MaxMoney 100, a last stake of 95 plus 10 gives 105, which becomes
            // 10; a last stake of 10 minus 5 gives 5, which also becomes 10.
            if (betMoney > this.MaxMoney || betMoney < this.StartMoney)
            {
                betMoney = this.StartMoney;
            }
            #endregion
            // Overwrites the value set in the first-bet branch, so the next call starts from the
            // stake actually used.
            itemGroup.PlanInfo.O_LostBetMoney = betMoney;
            itemGroup.MoneyBetNum += 1;

            BetList = new List<string>();

            // The content depends on whether the last draw won and on the game index. It is split
            // at "-", and each resulting item becomes one bet string for every location.
            betContent = itemGroup.BetContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);

            //生产字符串
            itemGroup.BetLocation.ForEach(a =>
            {
                // The location string is parsed to an int and used both for the display name and
                // for formatting the ball.
                string loationChines = GameTools.GetLocationChinese(S_GameType, Tu_string.TryParseInt(a));

                // Each string is the location name, a space, the formatted ball, then "$" and the
                // stake; the stake is left off only when betMoney is -1.
                if (betMoney != -1)
                {
                    Tu_string.ObjectToListString(betContent, "-").ForEach(b =>
                    {
                        BetList.Add(loationChines + " " + GameTools.FormatBallNum(S_GameType, GameTools.FormatBallNum_ShuangMian(planItem, Tu_string.TryParseInt(a), b), false) + "$" + betMoney);
                    });
                }
                else
                {
                    Tu_string.ObjectToListString(betContent, "-").ForEach(b =>
                    {
                        BetList.Add(loationChines + " " + GameTools.FormatBallNum(S_GameType, GameTools.FormatBallNum_ShuangMian(planItem, Tu_string.TryParseInt(a), b), false));
                    });
                }
            });

            return BetList;
        }


        /// <summary>
        /// 获取投注位置号码
        /// </summary>
        /// <param name="WinningNums"></param>
        /// <param name="BetLocation"></param>
        /// <returns></returns>
        private List<int> GetLocationWinningNums(GameType gameType, List<int> WinningNums, List<int> BetLocation)
        {
            // Locations are 1-based. A location up to the count of drawn numbers picks that
            // number. A location one past the game's location count stands for a sum: PK10 adds
            // the first two numbers, and other games add them all. Example: PK10 location 3 gives
            // WinningNums[2]. Any other location adds nothing.
            List<int> betNum = new List<int>();
            List<int> GameLoation = StaticTools.GetGameScopeLoation(gameType);

            foreach (int item in BetLocation)
            {
                if (item <= WinningNums.Count)
                {
                    betNum.Add(WinningNums[item - 1]);
                }
                else if(item == GameLoation.Count + 1)
                {
                    if (gameType == GameType.PK10)
                    {
                        betNum.Add(WinningNums[0] + WinningNums[1]);
                    }
                    else
                    {
                        betNum.Add(WinningNums.Sum());
                    }
                }
            }

            return betNum;
        }

        /// <summary>
        /// 判断上一注单是否中奖
        /// </summary>
        private bool CheckLastIsWinning(List<int> WinningNums, double odds, OpenForYouyi.IPlanGroup itemGroup)
        {
            bool b = false;
            if (!string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex))
            {
                List<Struct_UserBet> lastBetList = itemGroup.PlanInfo.O_LostBetContent;
                b = Tools.JudgeBetIsWinning(S_GameType, ref lastBetList, WinningNums, odds);
            }
            return b;
        }
        #endregion
        #region IPlanBet 成员

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool WinningStop { get; set; }
        #endregion

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// Resets every group's BetMoney content, then returns the first entry of the first group's
        /// CutContent as a number. This needs at least one group whose CutContent is not empty.
        /// </summary>
        public double ResetBetMoney()
        {
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Tu_string.TryParseDouble(ListGroup.First().PlanInfo.BetMoney.CutContent.First());
        }

        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Special; }
        }

        public List<GameType> R_SupportGame
        {
            // Builds a new list on each read.
            get { return new List<GameType> { GameType.PK10, GameType.SSC, GameType.KLC, GameType.NC }; }
        }

        public string R_PlanName
        {
            get { return "双面组合路子_输赢加减"; }
        }

        public string R_Versions
        {
            get { return "1.1"; }
        }

        public GameType S_GameType { get; set; }
    }
    /// <summary>
    /// Holds one group's settings, its locations and content, and counters that CreateBetContent
    /// updates. MoneyBetNum goes up by one for each stake that method sets.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        public int GroupIndex { get; set; }

        /// <summary>
        /// Location numbers stored as strings and parsed to ints when bets are built.
        /// </summary>
        public List<string> BetLocation { get; set; }

        public Struct_InWinContentCutMode BetContent { get; set; }

        public int MoneyBetNum { get; set; }

        public string LastMoneyStr { get; set; }
    }

}
