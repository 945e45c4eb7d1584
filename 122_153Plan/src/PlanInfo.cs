/*
 * Builds bets for the pk10 game, one group at a time, and saves and loads its settings as XML.
 * GetBetData hands the work to a Template_GroupAlone, which is given CreateBetContent as its
 * OnCreateBetContent callback. When FanTou is set, GetBetData then rewrites each key's bets into
 * their complement. CreateBetContent picks positions and numbers, either fresh from the winning
 * history or repeated from the group's last round, and prices each bet from a share-based budget
 * or from the group's BetMoney settings. SetConf merges a deserialized PlanInfo into this one,
 * matching groups by name. Run-time state kept on PlanGroup is marked XmlIgnore, so a reload
 * starts it over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _153_位置投注_资金分配_Plan
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// Each read makes a new UC_PlanConf set up for pk10 and overwrites the stored field, so
        /// callers should keep the instance they get back rather than reading the property again.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.pk10 };
            }
        }

        private GameType gameType_;

        public GameType S_GameType
        {
            get
            {
                return gameType_;
            }

            set
            {
                gameType_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                //必须保证不重复,请自行创建GUID
                return "{090E1C2D-DAA9-479F-821B-50C598035212}";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置投注_资金分配";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                //区分 单式,文件,复式方案
                return BetPlanType.Bill;
            }
        }

        //方案排序
        string S_Index_ = "方案153";
        /// <summary>
        /// The default applies only until a saved configuration or SetConf assigns another value.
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

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.2";
            }
        }
        private int _monitorGameIndex_;
        //监视游戏
        public int S_MonitorGameIndex
        {
            get
            {
                return _monitorGameIndex_;
            }

            set
            {
                _monitorGameIndex_ = value;
            }
        }

        PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return expandInfo_;
            }

            set
            {
                expandInfo_ = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes only public members that are not marked XmlIgnore, so the generated
        /// bet data, Tools, WinningStop and the read-only identifiers are left out of the saved
        /// text that SetConf(string, bool) reads back.
        /// </summary>
        public string GetConf()
        {
            string confData = Class_Serialize.XmlSerializeObject(this);
            return confData;
        }

        private BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode
        {
            get
            {
                return S_PlanMode_;
            }

            set
            {
                S_PlanMode_ = value;
            }
        }

        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return S_QQGconf_;
            }

            set
            {
                S_QQGconf_ = value;
            }
        }

        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get
            {
                return S_GetMoneyEnd_;
            }

            set
            {
                S_GetMoneyEnd_ = value;
            }
        }

        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get
            {
                return S_LostMoneyEnd_;
            }

            set
            {
                S_LostMoneyEnd_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null) return new List<IPlanGroup>();
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        //开关
        private bool S_OpenState_ = false;
        public bool S_OpenState
        {
            get
            {
                return S_OpenState_;
            }

            set
            {
                S_OpenState_ = value;
            }
        }

        private bool WinningStop_;
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return WinningStop_;
            }

            set
            {
                WinningStop_ = value;
            }
        }

        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        //上次生产的数据内容
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return S_lastBetDataResult_;
            }

            set
            {
                S_lastBetDataResult_ = value;
            }
        }

        List<PlanGroup> ListGroup_;
        public List<PlanGroup> ListGroup
        {
            get
            {
                return ListGroup_;
            }

            set
            {
                ListGroup_ = value;
            }
        }

        private GameTools Tools_;
        [System.Xml.Serialization.XmlIgnore]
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

        private bool UseMoney1_;

        public bool UseMoney1
        {
            get
            {
                return UseMoney1_;
            }

            set
            {
                UseMoney1_ = value;
            }
        }

        /// <summary>
        /// Returns the template's bets keyed as the template keys them; when FanTou is on, each
        /// key's bet list may be swapped for its complement.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callback are created once, on the first call, and reused after
            // that.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }


            Dictionary<string, List<Struct_UserBet>> list = TemplatePlan.GetBetData(planItem, this);


            // For each key, the bets' positions and numbers are collected and made distinct to
            // decide which rewrite applies. Example: bets on positions A and B, both with number
            // 3, give hasNum {3}, so the result holds number 3 on every other position in the
            // game's scope.
            if (FanTou)
            {
                Dictionary<string, List<Struct_UserBet>> list1 = new Dictionary<string, List<Struct_UserBet>>();
                foreach (var item in list)
                {
                    List<int> hasLoation = new List<int>();
                    List<int> hasNum = new List<int>();
                    // Positions are read through LoationToInt, and numbers come from the digits
                    // matched just before the whitespace and '@'.
                    item.Value.ForEach(a =>
                    {
                        hasLoation.Add(GameTools.LoationToInt(this.S_GameType, a.BetContet.GetLeft_k(" ")));
                        hasNum.Add(Class_tools.Tu_string.TryParseInt(a.BetContet.GetBetween_K(@"([0-9]+)\s+@"), false));
                    });
                    hasLoation = hasLoation.Distinct().ToList();

                    hasNum = hasNum.Distinct().ToList();
                    // The number test runs first, so a key with a single bet always takes this
                    // branch and becomes that number on every other position. An empty bet list
                    // has no numbers and no positions and falls through to the unchanged case.
                    if (hasNum.Count == 1)//同号码
                    {
                        List<Struct_UserBet> newList = new List<Struct_UserBet>();
                        if (hasLoation.Count > 0)
                        {
                            // The shared number is reused, so each new bet carries the same
                            // number as the first bet.
                            string betNum = hasNum.First().ToString();

                            StaticTools.GetGameScopeLoation(S_GameType).ForEach(a =>
                            {
                                if (!hasLoation.Contains(a))
                                {
                                    // Each generated bet is a clone of the key's first bet with a
                                    // fresh BetNum from GetGuid and a rebuilt BetContet that ends
                                    // in the fixed " @ 1.99".
                                    Struct_UserBet itemBet = item.Value.First().Clone();
                                    itemBet.BetNum = Tu_string.GetGuid();
                                    itemBet.BetContet = GameTools.GetLocationChinese(this.S_GameType, a) + " " + betNum + " @ 1.99";
                                    newList.Add(itemBet);
                                }
                            });
                            // The key now maps only to the generated bets; the original bets are
                            // not kept.
                            list1.Add(item.Key, newList);
                        }
                    }
                    else if (hasLoation.Count == 1)//同位置
                    {
                        List<Struct_UserBet> newList = new List<Struct_UserBet>();
                        if (hasNum.Count > 0)
                        {
                            string betLoation = GameTools.GetLocationChinese(this.S_GameType, hasLoation.First());


                            StaticTools.GetGameScopeNum(S_GameType).ForEach(a =>
                            {
                                if (!hasNum.Contains(a))
                                {
                                    Struct_UserBet itemBet = item.Value.First().Clone();
                                    itemBet.BetNum = Tu_string.GetGuid();
                                    itemBet.BetContet = betLoation + " " + a + " @ 1.99";
                                    newList.Add(itemBet);
                                }
                            });
                            list1.Add(item.Key, newList);
                        }
                    }
                    else
                    {
                        // Bets that mix several positions and several numbers are passed through
                        // unchanged.
                        list1.Add(item.Key, item.Value);
                    }
                }
                return list1;
            }

            return list;
        }

        /// <summary>
        /// Returns one string per position and number pair, in the form "position number$money". It
        /// returns an empty list when the share budget cannot cover this round.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string tag = "生产内容";
            PlanGroup planGroup = (PlanGroup)group;
            List<string> list = new List<string>();
            List<int> locationNum = new List<int>(); //冷热号 號碼
            List<int> BetLoation = new List<int>();//位置
            // The last round's numbers and positions are repeated only when dotAddNew is on, the
            // last draw lost, the group has lost-bet content and its BetMoney is not cut-ended.
            // Otherwise a fresh selection is made and stored.
            if (dotAddNew && planItem.LastIsWin == false && planGroup.PlanInfo.O_LostBetContent != null && planGroup.PlanInfo.O_LostBetContent.Count > 0 && planGroup.PlanInfo.BetMoney.IsCutEnd == false)
            {
                locationNum = new List<int>(planGroup.lastNum);
                BetLoation = new List<int>(planGroup.lastLoation);
            }
            else
            {
                // lastNum keeps the same list that GetLocationWinningNums returned, while
                // lastLoation keeps the copy made from the group's BetLoation.
                locationNum = Tools.GetLocationWinningNums(planItem.WinningNums, planGroup.SelectIndex);//冷热号 號碼
                BetLoation = new List<int>(planGroup.BetLoation);//位置
                planGroup.lastNum = locationNum;
                planGroup.lastLoation = BetLoation;
            }
            double betMoney = 0.1;//投注金额
            if (UseMoney1)
            {
                // moneyNumK is the number of shares to spend this round, taken from MoneyNumCut
                // for the last result and the game index.
                int moneyNumK = Class_tools.Tu_string.TryParseInt(planGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin,planItem.GameIndex), false);
                // -1 marks a group whose remaining-share count has not been set up since it was
                // created or loaded, because the field is not saved.
                if (planGroup.MoneyNumAll_Update==-1)
                {
                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll;
                }

                // After a win, any amount collected in MarkMoneySum is added to the group's total
                // and cleared, and the remaining shares are refilled to MoneyNumAll.
                if (planItem.LastIsWin)
                {
                    if (planGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                    {
                        planGroup.MoneyAll += planGroup.PlanInfo.StatisticsInfo.MarkMoneySum;
                        planGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }

                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll;
                }
                // When too few shares remain, the switch on the group's own PlanInfo is turned
                // off, not this plan's S_OpenState, and no bets are produced for this group.
                if (planGroup.MoneyNumAll_Update < moneyNumK)
                {
                    Tu_System.log(LogRank.Complete, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", tag);
                    planGroup.PlanInfo.S_OpenState = false;

                    return list;
                }
                else
                {
                    planGroup.MoneyNumAll_Update -= moneyNumK;

                }
                // Worked example: MoneyAll 1000, MoneyNumAll 10, moneyNumK 2, 2 positions and 5
                // numbers give 1000/10*2 = 200, then 200/10 = 20 per bet. Math.Round rounds to a
                // whole number with midpoints to even. If either list is empty the divisor is
                // zero, but the loops below then add nothing.
                betMoney = Math.Round(planGroup.MoneyAll / planGroup.MoneyNumAll * moneyNumK / (BetLoation.Count * locationNum.Count));
            }
            else
            {
                // Without the share budget, the stake comes from the group's BetMoney setting and
                // is parsed to a double.
                betMoney = Tu_string.TryParseDouble(planGroup.PlanInfo.BetMoney.GetMoney(this, planGroup, planItem), false);//投注金额
            }
            // Every position is paired with every number, so 2 positions and 3 numbers give 6
            // strings.
            foreach (int loation in BetLoation)
            {
                string loationChinese = GameTools.GetLocationChinese(S_GameType, loation);
                foreach (int num in locationNum)
                {
                    list.Add(loationChinese + " " + num + "$" + betMoney);
                }
            }
            return list;
        }

        /// <summary>
        /// Resets every group's BetMoney content; the returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double money = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }
        /// <summary>
        /// Returns the deserialized object, not this. A null result is returned as it is. With
        /// Initialize set, or when the plan names differ (after a message box), nothing is copied
        /// into this instance; otherwise the settings are merged through SetConf(PlanInfo).
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            PlanInfo planInfo = new PlanInfo();
            // 类反序列化
            planInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planInfo);
            if (planInfo == null)
            {
                return planInfo;
            }
            if (Initialize)
            {
                return planInfo;
            }
            if (planInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return planInfo;
            }
            SetConf(planInfo);
            return planInfo;
        }
        /// <summary>
        /// ExpandInfo is merged through SetInfo, not replaced. Groups are matched by S_GroupName: a
        /// match is updated in place and keeps its run-time fields (MoneyNumAll_Update, lastNum,
        /// lastLoation), a new name is added as the incoming object, and groups missing from info
        /// are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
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
            UseMoney1 = info.UseMoney1;
            dotAddNew = info.dotAddNew;
            FanTou = info.FanTou;

            //小组控制UI官
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            foreach (var item in info.ListGroup)
            {
                var old = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (old != null)
                {
                    old.PlanInfo.SetConf(item.PlanInfo);
                    // SelectIndex is given a copy here and is then replaced by the incoming list
                    // itself, so after the merge the old group shares that list with item.
                    old.SelectIndex = new List<int>(item.SelectIndex);
                    old.BetLoation = new List<int>(item.BetLoation);
                    old.SelectIndex = item.SelectIndex;
                    old.MoneyAll = item.MoneyAll;
                    old.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                    old.MoneyNumAll = item.MoneyNumAll;

                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        bool m_dotAddNew;
        /// <summary>
        /// When true, CreateBetContent repeats a group's last positions and numbers after a losing
        /// draw, as long as the other conditions checked there hold.
        /// </summary>
        public bool dotAddNew
        {
            get
            {
                return m_dotAddNew;
            }

            set
            {
                m_dotAddNew = value;
            }
        }
        bool m_BackStye;
        /// <summary>
        /// Stored in m_BackStye; when true, GetBetData rewrites each key's bets into the positions
        /// or numbers that were not bet.
        /// </summary>
        public bool FanTou
        {
            get
            {
                return m_BackStye;
            }

            set
            {
                m_BackStye = value;
            }
        }

        /// <summary>
        /// A private field, so XmlSerializer does not save it; GetBetData creates it on first use.
        /// </summary>
        private Template_GroupAlone TemplatePlan;
    }

    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Per-group settings and state used by CreateBetContent, such as the lost-bet content,
        /// BetMoney, StatisticsInfo and the group switch.
        /// </summary>
        private Struct_PlanGroup PlanInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return PlanInfo_;
            }

            set
            {
                PlanInfo_ = value;
            }
        }
        //单投注内容构造参数
        List<int> SelectIndex_;
        /// <summary>
        /// Passed to GetLocationWinningNums to choose the numbers for a fresh round.
        /// </summary>
        public List<int> SelectIndex
        {
            get
            {
                return SelectIndex_;
            }

            set
            {
                SelectIndex_ = value;
            }
        }
        //投注位置
        List<int> BetLoation_;
        /// <summary>
        /// Positions to bet; CreateBetContent copies this list before using it.
        /// </summary>
        public List<int> BetLoation
        {
            get
            {
                return BetLoation_;
            }

            set
            {
                BetLoation_ = value;
            }
        }
        //小组 总金额
        double MoneyAll_;
        /// <summary>
        /// Budget shared across shares; winnings collected in MarkMoneySum are added to it after a
        /// win.
        /// </summary>
        public double MoneyAll
        {
            get
            {
                return MoneyAll_;
            }

            set
            {
                MoneyAll_ = value;
            }
        }
        //每等分金额总数
        Struct_InWinContentCutMode MoneyNumCut_;
        /// <summary>
        /// 每等分金额总数
        /// </summary>
        public Struct_InWinContentCutMode MoneyNumCut
        {
            get
            {
                return MoneyNumCut_;
            }

            set
            {
                MoneyNumCut_ = value;
            }
        }
        int MoneyNumAll_;
        /// <summary>
        /// 总等分 (用于计算分配金额)
        /// </summary>
        public int MoneyNumAll
        {
            get
            {
                return MoneyNumAll_;
            }

            set
            {
                MoneyNumAll_ = value;
            }
        }
        /// <summary>
        /// Shares still available before the next refill, which happens after a win; -1 until first
        /// use. Not saved, so it starts over after a reload.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int MoneyNumAll_Update = -1;


        List<int> lastNum_;
        List<int> lastLoation_;

        /// <summary>
        /// Numbers and positions of the last fresh selection, used by dotAddNew to repeat a round
        /// after a loss; they are not saved.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<int> lastNum
        {
            get
            {
                return lastNum_;
            }

            set
            {
                lastNum_ = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public List<int> lastLoation
        {
            get
            {
                return lastLoation_;
            }

            set
            {
                lastLoation_ = value;
            }
        }
    }

}
