/*
 * Turns the latest draw's winning numbers into bet strings for each configured group of a plan
 * whose R_SupportGame lists only GameType.bjpk10, with optional reversal of the bets and
 * chip-based stake sizing. GetBetData creates a Template_GroupAlone once, gives it
 * CreateBetContent as its callback, and post-processes the template's per-group result when FanTou
 * is set. CreateBetContent picks the bet position from the last digit of a sum of winning numbers,
 * adds an offset to other winning numbers to get the bet numbers, and, with UseMoney1, spends
 * chips from each group's runtime counter. Configuration goes through XML: GetConf serializes the
 * public members not marked XmlIgnore, and SetConf deserializes text and merges it into the live
 * instance, matching groups by name.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
namespace _141_位置相加取投注位置2_Plan
{
    /// <summary>
    /// 方案说明
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Overwritten on every read of UC_Control, so it only ever holds the most recently created
        /// control.
        /// </summary>
        I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf for bjpk10, so two reads give two
            // distinct controls.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.bjpk10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 获取支持玩法
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // A new list is built on every call, so callers can change it without affecting the
            // plan.
            get
            {
                return new List<GameType>() { GameType.bjpk10 };
            }
        }
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get;
            set;
        }

        /// <summary>
        /// 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            // The GUID, name, type and version are fixed literals marked XmlIgnore, so GetConf
            // does not write them and a loaded configuration cannot change them.
            get
            {
                return "{40F5AC4E-64CE-4D70-845D-2D6A168C21D1}";
            }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置相加取投注位置2";
            }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Rebot;
            }
        }

        /// <summary>
        /// 方案序列
        /// </summary>
        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// Default label only; SetConf replaces it with the loaded S_Index.
        /// </summary>
        string S_Index_ = "方案141";
        /// <summary>
        /// 版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        /// <summary>
        /// 指定一个开盘期号开始投注(期号小于此号不会开始投注)
        /// </summary>
        public int S_MonitorGameIndex
        {
            get;
            set;
        }

        public PlanExpandInfo ExpandInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 获取方案的配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // XmlIgnore members and the private Tools_ and TemplatePlan are left out, while
            // ListGroup and its groups are written.
            string config = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return config;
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
        /// 枪枪过配置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get;
            set;
        }
        /// <summary>
        /// 中奖后结束输赢总额
        /// </summary>
        public double S_GetMoneyEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 亏损后结束输赢总额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 获得投注小组集合
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // The result is a new list holding the same group objects: adding or removing
                // items does not touch ListGroup, but edits to the groups do.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 方案的开关状态 开(true,默认) 关(false)
        /// </summary>
        public bool S_OpenState
        {
            get;
            set;
        }
        /// <summary>
        /// 是否中奖停止此次投注
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get;
            set;
        }

        /// <summary>
        /// 上一次投注数据
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        /// <summary>
        /// 小组存储集合
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }
        /// <summary>
        /// 存储工具信息
        /// </summary>
        GameTools Tools_
        {
            get;
            set;
        }
        /// <summary>
        /// 工具
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first read and reused afterwards; CreateBetContent uses it to read
                // winning numbers by position.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// true:枪加.false:枪乘
        /// </summary>
        public Boolean QQGunDotAdd
        {
            // When true, CreateBetContent repeats the group's lost bets after a loss instead of
            // building new ones.
            get;
            set;
        }
        /// <summary>
        /// 随机取号码时的方式
        /// </summary>
        public Boolean UseMoney1
        {
            // When true, CreateBetContent appends a chip-based stake as "$amount" to each bet.
            get;
            set;
        }
        /// <summary>
        /// 方案投注时的反投设置
        /// </summary>
        public Boolean FanTou
        {
            // When true, GetBetData replaces each group's bets with bets on every game number the
            // group did not pick.
            get;
            set;
        }
        /// <summary>
        /// 存储-模板-独立
        /// </summary>
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }
        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <returns>返回一个键值对,key:小组名称,value=投注内容</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // Created once and wired to CreateBetContent, which the template calls to build the
            // bet strings of each group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            Dictionary<string, List<Struct_UserBet>> tempBet = TemplatePlan.GetBetData(planItem, this);

            if (this.FanTou)
            {
                Dictionary<string, List<Struct_UserBet>> newDic = new Dictionary<string, List<Struct_UserBet>>();
                foreach (var item in tempBet)
                {
                    // Reads each bet's number from the text between the first run of whitespace
                    // and "@" in BetContet.
                    var conutHasNum = new List<int>();
                    item.Value.ForEach(a => conutHasNum.Add(Class_tools.Tu_string.TryParseInt(Class_tools.Tu_string.GetBetween_K(a.BetContet, "\\s+(.*?)@").Trim())));
                    var newList = new List<Struct_UserBet>();
                    // The list is empty only when the group had no bets, and such groups are left
                    // out of newDic entirely rather than kept with an empty list.
                    if (conutHasNum.Count > 0)
                    {
                        string guid = Class_tools.Tu_string.GetRight_K(item.Value.First().BetContet, " ", false);
                        //找到对应的号码投注位
                        string loation = Class_tools.Tu_string.GetLeft_k(item.Value.First().BetContet, " ").Trim();
                        // Example: if the group bet 3 and 7 and the game scope holds ten numbers,
                        // eight new bets are made, one for each number not bet.
                        StaticTools.GetGameScopeNum(this.S_GameType).ForEach(num =>
                        {
                            if (!conutHasNum.Contains(num))
                            {
                                // Each new bet copies the group's first bet and gets a new BetNum
                                // from GetGuid; its content keeps the position taken from the
                                // first bet and uses fixed odds text.
                                Struct_UserBet newBet = item.Value.First().Clone();
                                newBet.BetNum = Class_tools.Tu_string.GetGuid();
                                newBet.BetContet = loation + " " + num + " @ 9.99";
                                newList.Add(newBet);
                            }
                        });
                        // Keys come from the template's dictionary, so Add meets no duplicate key
                        // here.
                        newDic.Add(item.Key, newList);
                    }
                }
                return newDic;
            }
            return tempBet;
        }

        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Used only in the log message written when the group runs out of chips.
            string remark = "创建内容";//用于提示
            // Each group handed in by the template is expected to be a PlanGroup, since the cast
            // fails otherwise.
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            if (this.QQGunDotAdd)
            {
                // Lost bets are repeated only after a loss, while lost content exists and the
                // group's BetMoney is not at its cut end; each is reduced to the part before "@".
                if (itemGroup.PlanInfo.O_LostBetContent.Count > 0 && !planItem.LastIsWin && !itemGroup.PlanInfo.BetMoney.IsCutEnd)
                {
                    itemGroup.PlanInfo.O_LostBetContent.ForEach(a => betList.Add(Class_tools.Tu_string.GetLeft_k(a.BetContet, "@").Trim()));
                    return betList;
                }
            }
            List<int> gameNum = StaticTools.GetGameScopeNum(S_GameType);
            List<int> gameLoation = StaticTools.GetGameScopeLoation(S_GameType);
            // Sums the winning numbers at the SelectIndex positions and keeps the last digit;
            // example: positions drawing 5 and 8 sum to 13, so position 3 is chosen.
            int choiceLoation = Class_tools.Tu_string.TryParseInt(Enumerable.Sum(Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.SelectIndex)).ToString().Last());
            if (!gameLoation.Contains(choiceLoation))
            {
                // A digit that is not a valid position falls back to the last position of the
                // scope; example: a sum of 10 gives 0.
                choiceLoation = gameLoation.Last();
            }

            // One bet number is made per GetNumLoation position, so betNums.Count is also the
            // number of bets used to split the stake.
            List<int> betNums = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.GetNumLoation);
            List<int> tagNums = new List<int>();
            betNums.ForEach(i =>
            {
                // Example: a winning number 7 with NumAddValue 5 gives 12 and bet number 2; a
                // result whose last digit is not in the number scope becomes the scope's last
                // number.
                int tempHH = Class_tools.Tu_string.TryParseInt(((i + itemGroup.NumAddValue)).ToString().Last());
                if (!gameNum.Contains(tempHH))
                {
                    // Two positions can map to the same number, and both entries are kept.
                    tempHH = gameNum.Last();
                }
                tagNums.Add(tempHH);
            }
            );

            // Every bet in the list shares this one position text.
            string locationStr = GameTools.GetLocationChinese(S_GameType, choiceLoation);
            if (this.UseMoney1)
            {
                double itemMoney = 0;
                // Chips to spend this round, chosen by MoneyNumCut from the last result and the
                // game index.
                int cutN = Class_tools.Tu_string.TryParseInt(itemGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                //初始化一次总可筹码数
                if (itemGroup.MoneyNumAll_Update == -1)
                {
                    // MoneyNumAll_Update starts at -1 after loading, since it is XmlIgnore, and
                    // SetConf does not copy it, so its runtime value survives a configuration
                    // reload.
                    itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                }
                // After a win, positive profit from MarkMoneySum is added to MoneyAll and cleared,
                // and the chip counter is refilled to MoneyNumAll.
                if (planItem.LastIsWin)
                {
                    //盈利模式.重置总资金
                    if (itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                    {
                        itemGroup.MoneyAll += itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum;
                        itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }
                    itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                }
                // When fewer chips remain than this round needs, the group's own S_OpenState is
                // switched off and an empty bet list is returned.
                if (itemGroup.MoneyNumAll_Update < cutN)
                {
                    Class_tools.Tu_System.log(Class_tools.LogRank.Fatal, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", remark);
                    itemGroup.PlanInfo.S_OpenState = false;
                    return betList;
                }
                itemGroup.MoneyNumAll_Update -= cutN;
                // The value of one chip times cutN, split evenly over the bets; example: MoneyAll
                // 1000, MoneyNumAll 100, cutN 3 and two bets give 1000/100*3/2 = 15. Math.Round
                // sends halves to the even neighbour, so 12.5 becomes 12.
                itemMoney = Math.Round(((itemGroup.MoneyAll / itemGroup.MoneyNumAll) * cutN) / betNums.Count);
                // Each bet is written as "position number$amount".
                tagNums.ForEach(a => betList.Add(locationStr + " " + a + "$" + itemMoney));
            }
            else
            {
                tagNums.ForEach(a => betList.Add(locationStr + " " + a));
            }
            return betList;
        }

        /// <summary>
        /// 重置每次所有小组投注总金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // The returned value is always 0.
            double setMoney = 0;
            // ListGroup must be set, since the loop reads it without a null check.
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return setMoney;
        }

        /// <summary>
        /// 设置配置信息
        /// </summary>
        /// <param name="confXml">配置信息内容</param>
        /// <param name="Initialize">是否是初始化</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The deserialized object is what gets returned on every path. Its values are copied
            // into this instance only when not initializing and the plan names match.
            PlanInfo v = new PlanInfo();
            v = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, v);
            //反序列
            if (v == null)
            {
                // A failed deserialization returns null and leaves this instance unchanged.
                return v;
            }
            // Initialization hands back the loaded object as it is, without merging it into this
            // instance.
            if (Initialize)//初始化
            {
                return v;
            }
            if (v.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return v;
            }
            // The caller receives the deserialized object, not this updated instance.
            SetConf(v);
            return v;
        }

        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // A null incoming ExpandInfo keeps the current one. Otherwise the values are merged
            // through SetInfo into an existing or new instance.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.QQGunDotAdd = info.QQGunDotAdd;
            this.UseMoney1 = info.UseMoney1;
            this.FanTou = info.FanTou;
            if (ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // info.ListGroup must not be null. Groups are matched by S_GroupName, using the first
            // match; groups that exist only in this instance are kept.
            foreach (var item in info.ListGroup)
            {
                //判断内存中必须有小组信息(根据小组名称)
                var a = this.ListGroup.Find(_ => _.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    //应该是赋值而不是引用
                    a.MoneyAll = item.MoneyAll;
                    // The false argument is passed through to MoneyNumCut's own SetConf.
                    a.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                    a.MoneyNumAll = item.MoneyNumAll;
                    // New lists are built so that later changes to the loaded object's lists do
                    // not reach the live group.
                    a.SelectIndex = new List<int>(item.SelectIndex);
                    a.GetNumLoation = new List<int>(item.GetNumLoation);
                    a.NumAddValue = item.NumAddValue;
                }
                else
                {
                    // An unmatched group is added as the loaded object itself, with its
                    // MoneyNumAll_Update still at -1.
                    this.ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            // Shows a fixed message box and always returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// 方案小组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Shared group settings: SetConf matches groups by its S_GroupName, and CreateBetContent
        /// reads its BetMoney, O_LostBetContent, StatisticsInfo and S_OpenState.
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 金额总数
        /// </summary>
        public double MoneyAll
        {
            // Money divided into MoneyNumAll chips to size stakes; it grows by MarkMoneySum after
            // a winning round.
            get;
            set;
        }
        /// <summary>
        /// 指定金额切换
        /// </summary>
        public OpenForYouyi.StructY.Struct_InWinContentCutMode MoneyNumCut
        {
            // Decides how many chips each round spends, based on the last result and the game
            // index.
            get;
            set;
        }
        /// <summary>
        /// 金额筹码
        /// </summary>
        public int MoneyNumAll
        {
            // Used both as the divisor for one chip's value and as the refill amount for the chip
            // counter.
            get;
            set;
        }
        /// <summary>
        /// 存储-判断的游戏位
        /// </summary>
        public List<int> SelectIndex
        {
            // Positions whose winning numbers are summed to choose the bet position.
            get;
            set;
        }
        /// <summary>
        /// 存储-取投注号码的位置
        /// </summary>
        public List<int> GetNumLoation
        {
            // Positions whose winning numbers, after NumAddValue is added, become the bet numbers.
            get;
            set;
        }
        /// <summary>
        /// 存储-选取位置后号码的增幅数
        /// </summary>
        public int NumAddValue
        {
            // Offset added to each of those winning numbers before its last digit is kept.
            get;
            set;
        }
        /// <summary>
        /// 存储-当金额为这个值时方案切换(目前为备用)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int MoneyNumAll_Update = -1;
    }
}
