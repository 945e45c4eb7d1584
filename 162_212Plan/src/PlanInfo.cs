/*
 * Builds the bets for a kill-one-number, roll-every-draw plan on one position of each group: for
 * each position it tracks the numbers that turn up and bets every other number in the game's range
 * except one derived "kill" number. PlanInfo is serialized to XML by GetConf and restored through
 * SetConf, while the draw history and waiting bets on each PlanGroup are runtime-only state.
 * GetBetData hands the work to a Template_GroupAlone, which calls back into CreateBetContent for
 * each group. Each tracked number is a WaitBet with its own money progression, so repeats of a
 * number are staked independently of other numbers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi.Template;


namespace _212_相同号码单独期期滚_Plan
{
    /// <summary>
    /// Plan entry point; the public settable fields are what GetConf writes to XML, and members
    /// marked XmlIgnore are fixed values or runtime state that never reach the saved configuration.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region 公共变量

        /// <summary>
        /// 界面控制部分
        /// </summary>
        I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            // Each read creates and initializes a fresh UC_PlanConf for GameType.QQFC, so callers
            // should keep the returned control rather than read the property again.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.QQFC);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 支持彩种： (AE) #选填 #数组
        /// </summary>
        /// <remarks>
        /// 如果方案不支持自动确定可下拉框，请设置数组内容为NULL，例子：<br />
        /// 方案支持 重庆时时彩 和 重庆1.5分彩   <br />
        /// List [GameType.SSC,GameType.CQ15FC]
        /// </remarks>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.QQFC };
            }
        }
        /// <summary>
        /// 运行期游戏种类
        /// </summary>
        GameType gameType;

        public GameType S_GameType { get => gameType; set => gameType = value; }

        /// <summary>
        /// 描述：【AE】使用GUID,请使用GUID 工具生成 (可为NULL)
        /// </summary>
        /// <value>只读属性</value>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{1DEB8C89-66A2-4BD4-8C42-7FA18046E204}";
            }
        }

        /// <summary>
        /// 方案名 【AE】:
        /// </summary>
        /// <remarks>
        ///  方案名请使用 中文 <br/>
        ///  特别注意：直接 复制对象转入到下一个项目中 名称必须为：PlanInfo 。<br/>
        ///  考虑到复杂度，方案中 类名禁止使用中文。
        /// </remarks>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置上号码杀号_期期滚";
            }
        }

        /// <summary>
        /// 方案类型是固定 区分 信号方案或者顺序方案
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Lost;
            }
        }

        /// <summary>
        /// 方案监控组别
        /// </summary>
        public string S_Index
        {
            get
            {
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案版本号 (只能数字，小数点 ，字母 下划线) 【AE】
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        /// <summary>
        /// 运行中监控游戏索引
        /// </summary>
        int monitorGameIndex;

        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }
        /// <summary>
        /// 方案扩展信息
        /// </summary>
        PlanExpandInfo expandInfo;

        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }



        /// <summary>
        /// 获取方案作者配置好的方案信息。这个配置信息在初始后会保存到文件中。
        /// 并在下次启动软件时 被加载到界面
        /// </summary>
        /// <returns>配置参数 XML格式 字符串 【AE】</returns>
        public string GetConf()
        {
            // Serializes the whole plan, including ListGroup with each group's PlanInfo,
            // SelectIndex and AddNum; SetConf(string, bool) reads this text back.
            String _back = Class_Serialize.XmlSerializeObject(this);
            return _back;
        }

        #region IPlanBet 成员

        BetPlanMode planMode;

        public BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }


        QiQiGunConf qqgConf;

        public QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }


        double getMoneyEnd;

        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }


        double lostMoneyEnd;

        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // When there are no groups yet this returns an empty list, so callers can
                // enumerate it without a null check; otherwise it returns a new list holding the
                // same group objects.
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

        bool openState;

        public bool S_OpenState { get => openState; set => openState = value; }

        /// <summary>
        /// When true, CreateBetContent adds no new numbers to watch, but numbers already waiting
        /// keep betting until they are removed.
        /// </summary>
        bool winningStop;
        [XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }

        #endregion

        /// <summary>
        /// Saved with the configuration; SetConf(PlanInfo) merges incoming groups into this list by
        /// group name.
        /// </summary>
        List<PlanGroup> listGroup;

        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }


        GameTools tools;
        [XmlIgnore]
        private GameTools Tools_ { get => tools; set => tools = value; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and then reused for every later history lookup and bet
                // check.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }



        Template_GroupAlone templatePlan;
        [XmlIgnore]
        private Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent, so each group's bet lines
            // come from this class while the template handles the rest.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Builds one group's bet lines for the current draw; it returns null when the history
            // lookup fails, and otherwise returns the lines in the form "position
            // number$money{tag}", one per number that is not killed.
            PlanGroup itemGroup = group as PlanGroup;
            List<Struct_WinningLogInfo> inGameLog = itemGroup.Winhistory;

            // Refreshes the group's draw history in descending order; the code below then reads
            // index 0 as the latest draw and index 1 as the draw before it, so at least two
            // entries must be present.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref inGameLog, 100, true, SortOrder.Descending))
            {
                return null;
            }

            itemGroup.Winhistory = inGameLog;

            List<string> betList = new List<string>();

            // Prunes the waiting list before betting: an entry is dropped once its money
            // progression has ended or once its previous bet hit the latest numbers, and entries
            // with KillNum -1 are kept without a check because they placed no bet.
            if (itemGroup.WaitBetList!=null&&itemGroup.WaitBetList.Count > 0)
            {//先做一个清除处理
                List<WaitBet> _newList= new List<WaitBet>();
                foreach(WaitBet itemWait in itemGroup.WaitBetList)
                {//去除已经杀完的 号码
                    if (!itemWait.BetMoney.IsCutEnd)
                    {
                        //游戏还没有开始
                        if (itemWait.KillNum == -1)
                        {
                            _newList.Add(itemWait);
                            continue;
                        }


                        // Rebuilds the bets from the entry's previous round (LastBetContent) so
                        // they can be judged against the current winning numbers.
                        List<Struct_UserBet> data = Tools.CreateUserBetStruct(S_GameType, planItem, itemGroup.PlanInfo, 10, itemWait.LastBetContent);
                        Struct_JudgeBetIsWinItem Struct_ = new Struct_JudgeBetIsWinItem();
                        Struct_.betContent = data;
                        Struct_.gameType = S_GameType;
                        Struct_.LostWinningNums = planItem.WinningNums;
                        //无赔率这项置为 -1 判断只到有无中奖 ，为了提速。
                        Struct_.oddsValue = -1;
                        Struct_.trySyncOrdds = false;

                        //如果号码没有中  这个 号码就还要继续跟踪
                        if (!Tools.JudgeBetIsWinning(Struct_).WinnResult)
                        {
                            _newList.Add(itemWait);
                        }
                    }
                }
                //覆盖操作 
                itemGroup.WaitBetList = _newList;
            }
            // Makes sure the list exists even on the first call, when the pruning step above was
            // skipped.
            if (itemGroup.WaitBetList == null)
            {
                itemGroup.WaitBetList = new List<WaitBet>();
            }
            // SelectIndex is 1-based, so SelectIndex 3 reads WinningNums[2].
            int nowNum = planItem.WinningNums[itemGroup.SelectIndex - 1];
            //相同号码进行倍投，每一组相同号码有独自存取金额的空间
            if (!WinningStop && itemGroup.WaitBetList.Find(a => a.CheckNum == nowNum) == null)
            {
                // The new entry takes its own copy of the group's money settings, and the group's
                // BetMoney is reset, so each watched number runs its own progression.
                Struct_InWinContentCutMode newBetItem = new Struct_InWinContentCutMode();
                newBetItem.SetConf(itemGroup.PlanInfo.BetMoney, false);
                itemGroup.PlanInfo.BetMoney.ResetContent();
                //添加监控号码，默认 -1 表示尚未杀号
                itemGroup.WaitBetList.Add(new WaitBet() { BetMoney = newBetItem, KillNum = -1, CheckNum = planItem.WinningNums[itemGroup.SelectIndex - 1] });
            }
            //下面处理数据
            if (itemGroup.WaitBetList != null)
            {
                // Tag written into each bet line inside the braces; it goes up once per entry that
                // bets, so every entry's lines share one tag that is distinct from the other
                // entries'.
                int index = 1;
                foreach (var item in itemGroup.WaitBetList)
                {
                    //每回清空 ，方便记录历史数据
                    item.LastBetContent = new List<string>();
                    if (item.CheckNum == nowNum && itemGroup.Winhistory[0].GameNum[itemGroup.SelectIndex - 1] != itemGroup.Winhistory[1].GameNum[itemGroup.SelectIndex - 1])
                    {
                        // The stake comes from this entry's own progression for the current draw.
                        string betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                        // Searches from index 1 to skip the latest draw and find the last earlier
                        // draw where this number appeared at the position.
                        int HistoryIndex = itemGroup.Winhistory.FindIndex(1, a => a.GameNum[itemGroup.SelectIndex - 1] == nowNum);
                        //-1 没有找到 直接返回
                        if (HistoryIndex == -1)
                        {
                            // If the number has no earlier appearance, this returns at once with
                            // the lines built so far, and the remaining entries are not processed
                            // for this draw.
                            return betList;
                        }
                        // Because the history is newest first, index HistoryIndex - 1 is the draw
                        // that came right after that earlier appearance.
                        int nextKillNum = itemGroup.Winhistory[HistoryIndex - 1].GameNum[itemGroup.SelectIndex - 1];
                        // The kill number is the last digit of nextKillNum + AddNum, for example 7
                        // + 5 = 12 gives 2, and 3 + 7 = 10 gives 0, which the next step turns into
                        // 10.
                        int lastKillNum = Tu_string.TryParseInt((nextKillNum + itemGroup.AddNum).ToString().ToCharArray().Last());
                        if (lastKillNum == 0)
                        {
                            lastKillNum = 10;
                        }
                        //记录原始要杀除的号码
                        item.KillNum = lastKillNum;
                        // Builds the position label used as the prefix of each bet line and of the
                        // stored content.
                        string loaStr = GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex);
                        // Bets every number in the game's range except KillNum, and keeps the
                        // plain "position number" text so the next call can judge whether this
                        // round hit.
                        StaticTools.GetGameScopeNum(S_GameType).ForEach(a =>
                        {
                            if (a != item.KillNum)
                            {
                                betList.Add(loaStr + " " + a + "$" + betMoney + "{" + (index) + "}");
                                item.LastBetContent.Add(loaStr + " " + a);
                            }
                        });
                        index++;
                    }
                    else
                    {
                        // Marks the entry as idle, so the next prune keeps it without judging its
                        // empty LastBetContent.
                        item.KillNum = -1;
                    }
                }
            }

            return betList;
        }

        //重置各组投注金额
        public double ResetBetMoney()
        {
            // Resets every group's base progression and always returns 0.
            double _back = 0;
            foreach (PlanGroup gitem in this.ListGroup)
            {
                gitem.PlanInfo.BetMoney.ResetContent();
            }
            return _back;
        }



        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo Info = new PlanInfo();
            // Deserializes into a new object, and the method returns that object rather than this.
            Info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, Info);

            if (Info == null)
            {
                // A failed deserialization returns null and leaves this plan unchanged.
                return Info;
            }
            //如果是初始化 则读取配置 到 界面上。
            else if (Initialize)
            {
                // In initialization mode the parsed settings are handed back for the UI to show,
                // and nothing is applied to this instance.
                return Info;
            }
            else if (Info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return Info;
            }
            // Only this path copies the parsed settings into the running plan.
            SetConf(Info);
            return Info;
        }

        /// <summary>
        /// 根据方案对象设置方案
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // The expand info is merged through SetInfo into the existing object, which is created
            // first if missing; when the incoming value is null the current one is kept.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            // Assigns the incoming QiQiGunConf reference instead of copying its values.
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName; groups that exist here but not in the incoming
            // list are kept.
            foreach (var item in info.ListGroup)
            {
                //查找 如果找到 则部分赋值， 没找到则添加。
                PlanGroup groupItem = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (groupItem != null)
                {
                    // A matched group takes only the new PlanInfo settings and SelectIndex; its
                    // AddNum, history and waiting bets stay as they are.
                    groupItem.PlanInfo.SetConf(item.PlanInfo);
                    groupItem.SelectIndex = item.SelectIndex;
                }
                else
                {
                    // An unmatched group is added as the incoming object itself.
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 方案帮助说明 
        /// </summary>
        /// <returns>方案帮助 【AE】</returns>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";

        }
        #endregion
        /// <summary>
        /// Default group label used until a saved configuration or the UI sets S_Index.
        /// </summary>
        String S_Index_ = "方案216";
    }
    /// <summary>
    /// 方案值 意义组
    /// 这个在方案添加组处 有赋值
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {/// <summary>
     ///  方案基本参数，所有方案 进投和单注算法都必须制定这个参数。
     /// </summary>
        Struct_PlanGroup planInfo;
        /// <summary>
        /// Base money settings for the group; CreateBetContent copies them into each new WaitBet
        /// and then resets them.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        int selectIndex;
        /// <summary>
        /// 1-based position within the winning numbers that this group watches.
        /// </summary>
        public int SelectIndex { get => selectIndex; set => selectIndex = value; }

        int addNum;
        /// <summary>
        /// Offset added to the number that follows an earlier appearance before its last digit is
        /// taken as the kill number.
        /// </summary>
        public int AddNum { get => addNum; set => addNum = value; }

        List<Struct_WinningLogInfo> winhistory;
        /// <summary>
        /// Runtime draw history, newest first, refreshed on every CreateBetContent call and never
        /// saved.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => winhistory; set => winhistory = value; }

        List<WaitBet> waitBetList;
        /// <summary>
        /// Runtime list of watched numbers for this group; it is not saved, so it starts empty
        /// after a reload.
        /// </summary>
        [XmlIgnore]
        public List<WaitBet> WaitBetList { get => waitBetList; set => waitBetList = value; }
    }

    /// <summary>
    /// One watched number at a group's position together with its stake progression and the bets it
    /// last placed.
    /// </summary>
    public class WaitBet
    {
        Struct_InWinContentCutMode betMoney;
        /// <summary>
        /// Progression owned by this entry; once IsCutEnd is set the entry is pruned.
        /// </summary>
        public Struct_InWinContentCutMode BetMoney { get => betMoney; set => betMoney = value; }

        List<string> lastBetContent;
        /// <summary>
        /// Bets placed in the latest round without stakes, cleared at the start of each round and
        /// used by the next call to check for a hit.
        /// </summary>
        public List<string> LastBetContent { get => lastBetContent; set => lastBetContent = value; }

        int checkNum;
        /// <summary>
        /// The number at the group's position that this entry follows; at most one entry per number
        /// is added.
        /// </summary>
        public int CheckNum { get => checkNum; set => checkNum = value; }

        int killNum;
        /// <summary>
        /// Number left out of the current bet, or -1 when the entry did not bet this round.
        /// </summary>
        public int KillNum { get => killNum; set => killNum = value; }
    }
}
