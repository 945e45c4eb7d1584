/*
 * Turns one tracked number per group into bets on a position for the SpeedPk30 game, and saves and
 * loads the plan's settings as XML. GetBetData hands the work to a Template_GroupAlone, which
 * calls back into CreateBetContent for each group. That callback reads the latest draw and the
 * group's draw history to build a two-digit key. It looks the key up in the "key=value" table held
 * in listInLotion and emits one bet line per listed number. When UseMoney1 is set, it also splits
 * a money budget across those lines. GetConf and SetConf move the non-ignored properties through
 * XML; loaded groups are matched to existing ones by group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using Class_tools;
namespace _112_位置追踪加减对位_Plan
{
    public class PlanInfo :IPlanBet
    {
        #region IPlanBet 成员
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // A new control is created and initialized for SpeedPk30 on every read, so callers
                // do not share one instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.SpeedPk30);
                return UC_Control_;
            }
        }

        [XmlIgnore()]
        public List< GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.SpeedPk30 }; }
        }

        private GameType S_GameType_;

        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }

        [XmlIgnore()]
        public string R_PlanGUID
        {
            get { return "{3B03C13D-D8B9-48FC-A45B-D5E3A22306CF}"; }
        }

        [XmlIgnore()]
        public string R_PlanName
        {
            get { return "号码追踪对号码"; }
        }

        [XmlIgnore()]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Homogeneity; }
        }

        private string S_Index_ = "方案113";

        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }
        [XmlIgnore()]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        private int S_MonitorGameIndex_ = 0;
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }
        private PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        public string GetConf()
        {
            // Properties marked XmlIgnore, such as the group list view, Tools and the last bet
            // data, are left out of the XML.
            string XmlStr = Class_Serialize.XmlSerializeObject(this);
            return XmlStr;
        }

        private BetPlanMode S_PlanMode_;
        /// <summary>
        /// 投注方式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        private QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 追号设置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }
        /// <summary>
        /// 盈利停止线,EndGetMoney 小于0 表示不启用
        /// </summary>
        private double S_GetMoneyEnd_;

        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        /// <summary>
        /// 止损
        /// </summary>
        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }
        [XmlIgnore()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Hands out a new list each time, or an empty list when no groups are loaded, so
                // callers never get null here.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        private bool S_OpenState_;
        //记录计划的状态(只用于保存XML 功能,只做为方便的记录)
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        private bool WinningStop_;
        /// <summary>
        /// 当有盈利的情况下,是否自动关闭计划
        /// </summary>
        [XmlIgnore()]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        //30秒快速计划的计划消息,应为快速计划收到消息立刻会开奖,所以每次都会保存上次的投注数据,这样可以每次开盘后进行分析!
        [XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }
        /// <summary>
        /// //分组信息
        /// </summary>
        private List<PlanGroup> ListGroup_;

        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }
        //控制器!负责找出历史数据..和重复数据
        private GameTools Tools_;

        [XmlIgnore()]
        public GameTools Tools
        {
            get
            {
                // GameTools is created lazily on first use and reused afterwards.
                if (Tools_ == null) {
                    Tools_ = new GameTools();
                }
                return Tools_; }

        }

        private bool UseMoney1_;//判断是否用金额.
        public bool UseMoney1
        {
            get { return UseMoney1_; }
            set { UseMoney1_ = value; }
        }

        /// <summary>
        /// Each entry is expected as "key=value", where the key is the two-digit lookup key built
        /// in CreateBetContent and the value is the text of the numbers to bet on.
        /// </summary>
        public List<string > listInLotion { get; set; }

        private bool DotAddNew_ = false;

        public bool DotAddNew
        {
            get { return DotAddNew_; }
            set { DotAddNew_ = value; }
        }


        #endregion

        private Template_GroupAlone TemplatePlan;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and keeps CreateBetContent as its callback, so every
            // later call reuses the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem,this);
            
        }
        /// <summary>
        /// 产生单注下注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            
            string logMark = "生产内容";
            //设定单线内容!
            var itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            //获取第一个人给定的位置最近出现的情况....
            var InWinHistory = itemGroup.Winhistory;
            // Returns null, unlike the empty lists returned below, when the winning-log lookup
            // fails; Winhistory is passed by ref and replaced with what the lookup fills in.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref InWinHistory, 2
                )){
                return null;///持续出现N-M次后开始监控!
            }
            itemGroup.Winhistory = InWinHistory;//会生成跳位情况!
            // The table is parsed only once per group; SetConf sets it back to null so it is
            // rebuilt after a reload. With duplicate keys the first entry is kept, and an entry
            // without '=' would fail at kv[1].
            if (itemGroup.InLoation == null)
            {
                itemGroup.InLoation = new Dictionary<string, string>();
                listInLotion.ForEach((a) => {
                    string []kv = a.Split('=');
                    if (!itemGroup.InLoation.ContainsKey(kv[0])){
                        itemGroup.InLoation.Add(kv[0], kv[1]);
                    }
                });
            }

            List<int> lastInLoation = new List<int>();
            int loation=0;
            // Reuses the numbers and position saved on the previous call instead of recomputing
            // them. This happens only when DotAddNew is on, the last draw lost, the group has lost
            // bet content and its money cut has not ended.
            if (DotAddNew && !planItem.LastIsWin )//只有上期没赢了才会生产..
            {
                if (itemGroup.PlanInfo.O_LostBetContent!=null && itemGroup.PlanInfo.O_LostBetContent.Count>0)
                {
                    if (!itemGroup.PlanInfo.BetMoney.IsCutEnd)
                    {
                        lastInLoation = new List<int>(itemGroup.LastNum);
                        loation = itemGroup.lastLoation;
                    }
                }
            }

            // The list is still empty when nothing was reused, so the key is derived fresh from
            // the last draw.
            if (lastInLoation.Count == 0)
            {//找数据

                //检测是否有下注!
                int nowNum = itemGroup.SelectNum;
                string findKey = "";
                    //寻找我当前的下注数字上一期的数字是否存在,用作查询可下注数字组合
                    int havePosition =  planItem.WinningNums.FindIndex((a) => {
                        return a == nowNum; }) +1 ;
                    // Steps five places back and wraps by the number of positions in the game. For
                    // example, with 10 positions and SelectNum in place 3, 3-5=-2 becomes 8, and
                    // firtNum is the number drawn in place 8.
                    int nowFirst = havePosition -5;//当前的后面第5.
                    if (nowFirst <1){
                        nowFirst += StaticTools.GetGameScopeLoation(this.S_GameType).Count;
                    }
                    int firtNum = planItem.WinningNums[nowFirst-1];
                    //找id.
                    //理论算法,上期对上上..
                    int currentSecend = itemGroup.Winhistory.Last().GameNum.FindIndex((a) => {
                        return a == firtNum;
                    }) + 1;

                    currentSecend = currentSecend - 5;
                    if (currentSecend <1){
                        currentSecend += StaticTools.GetGameScopeLoation(this.S_GameType).Count;
                    }
                    
                    int secendNum = planItem.WinningNums[currentSecend-1];
                    // 10 is written as 0 so each part of the key is one digit. For example,
                    // firtNum 10 and secendNum 7 give the key "07".
                    if (firtNum == 10) {
                        firtNum = 0 ;
                    }
                    if (secendNum == 10) {
                        secendNum = 0;
                    }
                    findKey = firtNum.ToString() + secendNum.ToString();
                    // With no table entry for the key, this group bets nothing this round and an
                    // empty list is returned.
                    if (!itemGroup.InLoation.ContainsKey(findKey)) {
                        //没有找到数据..本id将不生产内容..YY
                        Tu_System.log(LogRank.Msg, "[{0}] 注意!没有: " + findKey + " 的对应位置..", logMark);
                        return betList;
                    }
                    lastInLoation = Tu_string.ObjectToListInt(itemGroup.InLoation[findKey]);

                    // The numbers and position are saved so that a following losing round can
                    // reuse them through the DotAddNew branch above.
                    itemGroup.LastNum= new List<int>(lastInLoation); //将选项给保存!
                    loation = currentSecend;
                    itemGroup.lastLoation = currentSecend;
            }

            string loationStr = GameTools.GetLocationChinese(S_GameType,loation);
            if (UseMoney1)
            {
                //最后生产有钱的投注者内容计划
                double betMoney = 0;
                // The number of money units for this round comes from the group's cut mode, based
                // on whether the last draw won and on the game index.
                int someMoney = Tu_string.TryParseInt(itemGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin,planItem.GameIndex),false);


                // -1 marks that the remaining-units counter has not been set yet; on first use it
                // starts at MoneyNumAll.
                if (itemGroup.MoneyNumAll_Update == -1)
                {
                    itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                }
                // After a win, any positive accumulated MarkMoneySum is added into MoneyAll and
                // then cleared, and the remaining units go back to the full MoneyNumAll.
                if (planItem.LastIsWin) {
                    //上期赢家了,则休息之前实占金额，然后进行设置,将初始值给设置好! 将剧本累积的金额算入计划金额.
                    if (itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                    {
                        itemGroup.MoneyAll += itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum;
                        itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }

                    itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                }
                // When fewer units remain than this round needs, the group is switched off and
                // returns no bets.
                if (itemGroup.MoneyNumAll_Update < someMoney) {
                    //这里要关闭计划,或者自动重置割值和计划金额
                    //如果在一期赢一个,一期输则会出现: 自动重置,但是进行了一次下注.

                    Tu_System.log(LogRank.Msg, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", logMark);
                    itemGroup.PlanInfo.S_OpenState = false;
                    return betList;
                }
                itemGroup.MoneyNumAll_Update-=someMoney;

                // Spreads the unit value over the numbers. For example, MoneyAll 1000, MoneyNumAll
                // 100, someMoney 5 and 4 numbers give 1000/100*5/4 = 12.5, which Math.Round turns
                // into 12 (it rounds halves to even).
                betMoney = Math.Round(itemGroup.MoneyAll / itemGroup.MoneyNumAll * someMoney / lastInLoation.Count);
                //如果判断是否割值完成
                //割值分完成以后,当上一期是赢的,则计划内容全部切换完成..重新等待   itemGroup.PlanInfo.BetMoney.IsCutEnd 属性
                lastInLoation.ForEach((a) => {
                    // Each line has the form "<position> <number>$<amount>"; without money it is
                    // just "<position> <number>".
                    betList.Add(loationStr + " " + a + "$" + betMoney);
                });
            }
            else
            {
                //输出最后的结果!

                lastInLoation.ForEach((a) => {
                    betList.Add(loationStr + " " + a);
                });
            }
            return betList;
        }
        public double ResetBetMoney()
        {
            // ResultMoney is never changed, so the method returns 0 after every group's BetMoney
            // content is reset.
            double ResultMoney = 0;
            //重置投注割值和剧本参数,在汇总停止线(只停止赢的线)中根据是开启后的中奖的金额也算到总进取金额内，
            //生成内容的会修改计划下注选角,标记注码加总,和历史遗留的时候的计算工作..
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return ResultMoney;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            //从XML加重内容,并刷新内存操作数据..
            PlanInfo PlanInfo1 = new PlanInfo();
            PlanInfo1 = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, PlanInfo1);

            if (PlanInfo1 == null)
            {
                // A failed deserialization returns null to the caller.
                return PlanInfo1;
            }

            // With Initialize set, the loaded object is returned without copying anything into
            // this instance.
            if (Initialize)
            {
                //只加载对象..
                return PlanInfo1;
            }

            //加载配置与方案一致性检查!
            if (PlanInfo1.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return PlanInfo1;
            }

            SetConf(PlanInfo1);
            return PlanInfo1;
        }

        public void SetConf(PlanInfo info)
        {
            // Copies settings from a loaded plan into this live instance, keeping existing group
            // objects where names match.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            //进行计划自己数据的迁移
            if (info.ExpandInfo != null) {
                if (ExpandInfo == null) {
                    ExpandInfo = new PlanExpandInfo();
                }
                // ExpandInfo is merged through SetInfo rather than replaced, and it is left as it
                // is when the loaded plan has none.
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            
            //设定唯一性,保存配置时不应该修改方案中唯一性元素参数的设定.
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            //上面是加载默认值..
            //下面是特殊参数加载
            
            listInLotion = new List<string>(info.listInLotion);
            
            
            //打关键字参数..
            UseMoney1 = info.UseMoney1;
            DotAddNew = info.DotAddNew;
            
            if (ListGroup == null) {
                ListGroup = new List<PlanGroup>();
            
            }
            // Groups are matched by S_GroupName. A matched group gets its settings, number and
            // money values updated but keeps its run-time state, such as history and saved
            // numbers, except InLoation. An unmatched group is added as the loaded object itself.
            foreach(var item in info.ListGroup){
                var  model = ListGroup.Find((a) => { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });
                if (model != null)
                {
                        model.PlanInfo.SetConf(item.PlanInfo);
                        model.SelectNum = item.SelectNum;
                        // Clearing the table forces CreateBetContent to rebuild it from the newly
                        // loaded listInLotion.
                        model.InLoation = null;
                        model.MoneyAll = item.MoneyAll;
                         if (model.MoneyNumCut == null)
                        {
                            model.MoneyNumCut = new Struct_InWinContentCutMode();
                        }
                        // A cut mode is created first when the existing group has none, so the
                        // loaded cut settings have an object to be copied into.
                        model.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                        model.MoneyNumAll = item.MoneyNumAll;
                }
                else
                {
                        ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
