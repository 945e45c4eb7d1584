/*
 * Defines a bet plan that saves its settings as XML and merges a loaded configuration into its own
 * fund groups, matching groups by name. GetBetData produces bet lines per group through a
 * Template_GroupAlone whose content callback is CreateBetContent. On the first call for each
 * group, CreateBetContent wires an AloneBet with callbacks that queue waiting bets, format bet
 * strings per location, supply money in regress mode and check wins. It then runs StartBet with
 * S_PlanMode forced to regress_fact and restores the configured mode afterwards. When FanTou is
 * set, GetBetData returns cloned bets whose content is replaced by its reversed form.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 号码追踪双面组合路子
{
    /// <summary>
    /// 玩法信息类只保存一个单子的信息和状态
    /// 只参与实际的投注
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a fresh UC_PlanConf initialised for xyft, whatever S_GameType
                // is, and overwrites the previously stored control.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.xyft);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 玩法编号
        /// </summary>
        public string R_PlanGUID
        {
            get
            {
                return "{B09B1EE5-6F52-497C-ABC4-1D22DF505B9D}";
            }
        }

        /// <summary>
        /// 玩法名称
        /// </summary>
        public string R_PlanName
        {
            // SetConf(string) compares this name against the loaded configuration's name to refuse
            // merging another plan's settings.
            get { return "双面组合路子"; }
        }

        /// <summary>
        /// 针对用户监控的玩法编号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        #region 这里的配置函数

        public string R_Versions
        {
            get { return "1.2"; }
        }

        /// <summary>
        /// 返回当前玩法的配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The XML returned here is what SetConf(string) accepts, so the two form a save/load
            // round trip.
            string xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// 设置玩法信息
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are overwritten outright, while ExpandInfo and the groups below are
            // merged into the existing objects instead of replaced.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;

            S_MonitorGameIndex = info.S_MonitorGameIndex;

            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    // ExpandInfo is created only when the incoming one is non-null, so a null
                    // incoming ExpandInfo leaves the current one untouched.
                    ExpandInfo = new PlanExpandInfo();
                }

                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            //玩法唯一标识编号
            S_Index = info.S_Index;
            // 投注方式
            S_PlanMode = info.S_PlanMode;
            //启动停止金额
            S_QQGconf = info.S_QQGconf;

            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            FanTou = info.FanTou;
           
            // Groups are merged by S_GroupName. For example, if this plan has groups A and B and
            // info has B and C, then B is updated in place, C is added and A is kept.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            foreach (var item in info.ListGroup)
            {
                // If several existing groups share a name, only the first one is updated.
                IEnumerable<PlanGroup> q = from a in ListGroup
                                           where a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName
                                           select a;

                if (q != null && q.Count() > 0)
                {
                    q.First().PlanInfo.SetConf(item.PlanInfo);
                   
                    if (q.First().BetContent == null)
                    {
                        q.First().BetContent = new Struct_InWinContentCutMode();
                    }
                    q.First().BetContent.SetConf(item.BetContent, false);

                    // The locations are copied into a new list so that the two plans do not share
                    // one list instance.
                    q.First().BetLocation = new List<string>(item.BetLocation);
                    q.First().planMode = item.planMode;
                }
                else
                {
                    // An unmatched group is added as the same object held by info, not as a copy.
                    ListGroup.Add(item);
                }
            }


        }

        /// <summary>
        /// 返回当前玩法的配置
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // A null result means the XML could not be read as a PlanInfo, and the caller receives
            // null.
            info = Class_Serialize.XmlDeserialization(confXml, info) as PlanInfo;
            if (info == null)
            {
                return info; //配置信息有误
            }

            // With Initialize set, the parsed instance is returned as is and nothing is merged
            // into this plan.
            if (Initialize)
            {
                return info;
                //允许进行初始化操作
                //玩法初始化操作要写在玩法外的地方调用
            }

            // On a name mismatch the user is warned and the parsed instance is still returned, but
            // this plan stays unchanged.
            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            else
            {
                SetConf(info);

                return info;
            }
        }

        /// <summary>
        /// 玩法的唯一标识编号
        /// </summary>
        public string S_Index
        {
            get
            {
                // An unset or whitespace-only index falls back to a fixed default label.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案006";
                }
                else
                {
                    return this.S_Index_;
                }
            }
            set { this.S_Index_ = value; }
        }
        private string S_Index_;

        /// <summary>
        /// 玩法的投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 记录启停
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        //最高盈利
        public double S_GetMoneyEnd { get; set; }
        //最低亏损
        public double S_LostMoneyEnd { get; set; }

        #endregion

        /// <summary>
        /// 参与运算的资金群
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // A new list is built on every read, so adding to or removing from it does not change
            // ListGroup, though its elements are the same group objects.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }

                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }

        private GameTools Tools_ { get; set; }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // The GameTools instance is created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        public bool FanTou { get; set; }

        private Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and given CreateBetContent as the callback that
            // produces each group's bet content.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            var q = TemplatePlan.GetBetData(planItem, this);
            // In FanTou mode the result keeps the same keys, but every bet is cloned so the
            // template's own results stay unmodified.
            if (FanTou)
            {
                Dictionary<string, List<Struct_UserBet>> fanlist = new Dictionary<string, List<Struct_UserBet>>();
                foreach (var item in q)
                {
                    fanlist.Add(item.Key, new List<Struct_UserBet>());
                    foreach (var _betitem in item.Value)
                    {
                        Struct_UserBet cloneStruct = _betitem.Clone();

                        // The captured text runs from the first whitespace up to any spaces before
                        // '@'. It is replaced by its reversed form from FormatBallNum(..., true),
                        // and every occurrence of it in the content is substituted.
                        string tempStr = cloneStruct.BetContet.GetBetween_K(@"\s+(.*?)\s{0,}@");
                        string fanStr = GameTools.FormatBallNum(S_GameType, tempStr, true);
                        cloneStruct.BetContet = cloneStruct.BetContet.Replace(tempStr, fanStr);
                        fanlist[item.Key].Add(cloneStruct);
                    }

                }
                return fanlist;
            }
            else
            {
                return q;
            }
        }

        /// <summary>
        /// 创建下注内容的函数
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            //获取资金群信息
            PlanGroup itemGroup = (PlanGroup)group;

            // Read before the override below, so it reflects the configured mode. The callbacks
            // capture this value and this call's indexNums, so they keep the values from the call
            // that first created Alone.
            bool bregress = S_PlanMode == BetPlanMode.regress_fact;

            // StartBet runs with regress_fact forced on. The finally block restores the saved mode
            // even if StartBet throws.
            tempPlanMode = S_PlanMode;
            S_PlanMode = BetPlanMode.regress_fact;

            // BetLocation is joined with commas and the 冠亚/冠亞 labels become 11 before parsing. For
            // example, ["1","冠亚"] becomes "1,冠亚", then "1,11", then [1, 11].
            List<int> indexNums = (Tu_string.ObjectToListInt(Tu_string.JoinList(itemGroup.BetLocation, ",").Replace_K("11", new string[] { "冠亚", "冠亞" })));  

            // Callbacks are attached only once per group, because later calls find Alone already
            // set.
            if (itemGroup.Alone == null)
            {
                itemGroup.Alone = new AloneBet();

                itemGroup.Alone.OnNeedWaitBet =
                    (p) =>
                    {
                        // In regress mode the pending list is emptied before queuing. Otherwise
                        // the content cycle is reset and the last result is marked as a loss, so
                        // GetDisposeLoation starts from the beginning.
                        if (bregress)
                        {
                            itemGroup.Alone.WaitBetList.Clear();
                        }
                        else
                        {
                            itemGroup.BetContent.ResetContent();
                            itemGroup.PlanInfo.O_LastIsWin = false;
                        }
                         string betContent = itemGroup.BetContent.GetDisposeLoation(itemGroup.PlanInfo.O_LastIsWin, p.GameIndex);

                         Dictionary<string, object> parm = new Dictionary<string, object>();
                         parm.Add("betLocation", indexNums);
                         parm.Add("betContent", betContent);
                         parm.Add("cutContent", itemGroup.BetContent);

                         // Content and its reversed form are both normalised by trimming and
                         // converting to simplified Chinese so that they can be compared with
                         // queued entries.
                         string betReverse = GameTools.FormatBallNum(S_GameType, betContent, true).Trim().ToSimplifiedChinese();
                         betContent = betContent.Trim().ToSimplifiedChinese();
                        //创建一个等待下注实体
                        bool isbool = itemGroup.Alone.WaitBetList.Exists(a =>
                            a.Parm["betContent"].ToString().Trim().ToSimplifiedChinese().Equals(betContent)
                            || a.Parm["betContent"].ToString().Trim().ToSimplifiedChinese().Equals(betReverse)
                            );

                        // A new waiting bet is queued only if no pending entry already holds the
                        // same content or its reverse, so a content and its opposite never queue
                        // together.
                        if (!isbool)
                        {
                            itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet() { BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true), Parm = parm });
                        }
                    };

                // Builds one "location content" line per bet location from the waiting bet's
                // stored parameters.
                itemGroup.Alone.OnNeedCreate =

                    (a, p) =>
                    {
                        List<string> BetList = new List<string>();

                        List<int> _indexNums = a.Parm["betLocation"] as List<int>;
                        string betContent = a.Parm["betContent"].ToString();

                        // Every location formats the original content on its own.
                        _indexNums.ForEach(b =>
                        {
                            string bstr = GameTools.GetLocationChinese(S_GameType, b);
                            // Each location formats the content through FormatBallNum_ShuangMian
                            // with the draw and the location index, then through FormatBallNum
                            // without reversal.
                            string locContent = GameTools.FormatBallNum(S_GameType, GameTools.FormatBallNum_ShuangMian(p, b, betContent), false);
                            BetList.Add(bstr + " " + locContent);
                        });

                        // When StaticTools.ExceptGame reports true for xyft, a "冠亚和"/"冠亞和" line
                        // followed by a big/small/odd/even character is rewritten to the shorter
                        // "冠亞" label.
                        if (StaticTools.ExceptGame(S_GameType, GameType.xyft))
                        {
                            for (int i = 0; i < BetList.Count; i++)
                            {
                                BetList[i] = Tu_string.ReplaceReg(BetList[i], @"冠亞和\s+([大小單雙])", "冠亞 $1");
                                BetList[i] = Tu_string.ReplaceReg(BetList[i], @"冠亚和\s+([大小单双])", "冠亞 $1");
                            }
                        }

                        return BetList;
                    };

                // OnGetMoney is installed only when the mode was regress_fact at creation. It
                // parses the amount from BetMoney's sequence using the group's last-win flag and
                // the game index.
                if (bregress)
                {
                    itemGroup.Alone.OnGetMoney = (a, p) =>
                    {
                        return Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(itemGroup.PlanInfo.O_LastIsWin, p.GameIndex), false);
                    };
                }


                itemGroup.Alone.OnCheckWin = (a, p) =>
                {

                    // The last placed content is turned back into user bets so that it can be
                    // judged against the draw's winning numbers.
                    List<Struct_UserBet> bet = Tools.CreateUserBetStruct(S_GameType, p, group.PlanInfo, 10, a.LastBetContent);
                    bool win = Tools.JudgeBetIsWinning(
                    new Struct_JudgeBetIsWinItem()
                    {
                        betContent = bet,
                        gameType = S_GameType,
                        LostWinningNums = p.WinningNums,
                        oddsValue = -1, // 这里赔率不要传
                        trySyncOrdds = false
                    }).WinnResult;

                    // After a loss, cutContent is copied into a fresh object, advanced with this
                    // bet's last result, and both the copy and its next content are stored back
                    // into Parm. The next OnNeedCreate then uses the new content, while the
                    // group's own BetContent is left unchanged.
                    if (!win)
                    {
                        Struct_InWinContentCutMode struct_InWinContentCutMode = new Struct_InWinContentCutMode();
                        struct_InWinContentCutMode.SetConf(a.Parm["cutContent"] as Struct_InWinContentCutMode, true);

                        string repque = struct_InWinContentCutMode.GetDisposeLoation(a.LastIsWin, p.GameIndex);

                        a.Parm["betContent"] = repque;

                        a.Parm["cutContent"] = struct_InWinContentCutMode;
                    }

                    return win;
                };



            }
            try
            {
                // The returned list of bet strings becomes the content the template uses for this
                // group.
                return itemGroup.Alone.StartBet(S_GameType, this, itemGroup, planItem);
            }
            finally
            {
                S_PlanMode = tempPlanMode;
            }
        }

        /// <summary>
        /// 获取最后开奖结果中的相关号码
        /// </summary>
        /// <param name="WinningNums"></param>
        /// <returns></returns>
        private List<int> GetLocationWinningNums(GameType gameType, List<int> WinningNums, List<int> BetLocation)
        {
            List<int> OutNums = new List<int>();

            List<int> scopList = StaticTools.GetGameScopeLoation(gameType);

            foreach (var item in BetLocation)
            {
                // Locations are 1-based: a location within the draw's length picks that number.
                if (item <= WinningNums.Count)
                {
                    OutNums.Add(WinningNums[item - 1]);
                }
                else
                {
                    // The location one past the game's scope count is a sum. For xyft it is the
                    // first two numbers, for example 3 and 7 give 10, and for other games it is
                    // all numbers. Any other out-of-range location is skipped.
                    if (item == scopList.Count + 1)
                    {
                        if (gameType == GameType.xyft)
                        {
                            OutNums.Add(WinningNums[0] + WinningNums[1]);
                        }
                        else
                        {
                            OutNums.Add(WinningNums.Sum());
                        }
                    }
                }
            }
            return OutNums;
        }

        /// <summary>
        /// 检测投注项是否有投中
        /// </summary>
        /// <param name="WinningNums"></param>
        /// <param name="itemGroup"></param>
        /// <returns></returns>
        private bool CheckLastIsWinning(List<int> WinningNums, double odds, IPlanGroup itemGroup)
        {
            bool isWin = false;
            // Without a recorded lost game index there is nothing to judge, and the result is
            // false.
            if (!String.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex))
            {
                List<Struct_UserBet> _userBet = itemGroup.PlanInfo.O_LostBetContent;

                // The stored lost bet content is judged against the given numbers and odds. It is
                // passed by ref, so JudgeBetIsWinning may replace it.
                isWin = Tools.JudgeBetIsWinning(S_GameType, ref _userBet, WinningNums, odds, false);
            }
            return isWin;
        }


        /// <summary>
        /// 玩法帮助信息
        /// </summary>
        public string Help()
        {
            MessageBox.Show(@"没有帮助");
            return "";
        }


        /// <summary>
        /// 方案打开状态
        /// </summary>
        public bool S_OpenState
        {
            get;
            set;
        }


        /// <summary>
        /// 中奖后自动关停
        /// </summary>
        public bool WinningStop { get; set; }

        /// <summary>
        /// Runtime-only data that XmlIgnore keeps out of the saved configuration.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        /// <summary>
        /// 玩法状态重置
        /// </summary>
        public double ResetBetMoney()
        {
            // Resets every group's money sequence to its start. The First() call below needs at
            // least one group and at least one CutContent entry, otherwise it throws.
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }


            // The returned value is the first amount of the first group's reset sequence.
            return Tu_string.TryParseDouble(ListGroup.First().PlanInfo.BetMoney.CutContent.First(), false);
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType { get { return BetPlanType.smart; } }

        /// <summary>
        /// 方案可以工作的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list of the five supported games is built on every read.
                return new List<GameType>() { GameType.xyft, GameType.cqssc, GameType.bjpk10, GameType.xync, GameType.klc };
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
        /// This holds the configured mode during a CreateBetContent call while S_PlanMode is
        /// temporarily overridden.
        /// </summary>
        private BetPlanMode tempPlanMode = BetPlanMode.regress_fact;
    }
}
