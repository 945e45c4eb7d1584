/*
 * Builds bet lists for a number-following plan: each group watches one number, and when that
 * number is drawn at some position, it bets the numbers mapped to it at that same position.
 * GetBetData registers CreateBetContent as the template's content callback and runs the template.
 * It then replays every position parked in a group's NoWinList against the new draw.
 * CreateBetContent parks a position when the plan's previous bet lost, and GetBetData keeps
 * re-betting it until its bet wins. Settings round-trip as XML through GetConf and SetConf, while
 * the per-group tracking state is marked XmlIgnore and is not saved.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace 号码追踪开某投某
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_ = null;
        public I_UC_control UC_Control
        {
            get
            {
                // The field is overwritten on every read, so each read returns a new UC_PlanConf
                // initialized for Pk10 rather than a cached control.
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.Pk10);
                return UC_Control_;
            }
        }
        public string R_PlanGUID
        {
            get
            {
                return "{EE658FFC-32DB-4FE7-9A83-07220B85ABAB}";
            }
        }
        public string R_PlanName
        {
            get
            {
                return "号码追踪开某投某";
            }

        }
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        #region IPlanBet Members

        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }

        #endregion

        /// <summary>
        /// XmlIgnore members are left out of the XML, including PlanGroup.LastFindLoation and
        /// PlanGroup.NoWinList, so tracking state does not survive a GetConf/SetConf round trip.
        /// </summary>
        public string GetConf()
        {
            string ret = Class_Serialize.XmlSerializeObject(this);
            return ret;

        }
        /// <summary>
        /// Merges settings into this instance instead of replacing it, so groups that already exist
        /// keep their runtime state. Incoming groups are matched by PlanInfo.S_GroupName. A match
        /// is updated in place, an unmatched group is added as the same object, and groups that
        /// exist only here are kept.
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
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            // After this point ExpandInfo is non-null even when info carries none; SameCutMoney is
            // copied again on its own after SetInfo.
            if (ExpandInfo == null)
            {
                ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
            {
                ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                PlanGroup ss = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (ss != null)
                {
                    ss.PlanInfo.SetConf(item.PlanInfo);
                    ss.FollowNum = item.FollowNum;
                    // A new list, so later changes to the source list do not reach this group,
                    // although the LoationInfo items themselves are shared.
                    ss.OpenNumToBetNum = new List<LoationInfo>(item.OpenNumToBetNum);
                    ss.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    ss.GroupIndex = item.GroupIndex;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }

        }
        /// <summary>
        /// The deserialized object is returned on every path. It is applied to this instance only
        /// when deserialization produced a PlanInfo, Initialize is false and the plan names match.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo ret = new PlanInfo();
            ret = Class_Serialize.XmlDeserialization(confXml, ret) as PlanInfo;
            if (ret == null)
            {
                return ret;
            }
            // With Initialize true the caller gets a separate instance and this object is left
            // unchanged.
            if (Initialize)
            {
                return ret;
            }
            if (ret.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return ret;
            }
            SetConf(ret);
            return ret;
        }
        string S_Index_;
        /// <summary>
        /// A null, empty or whitespace-only stored value reads back as "方案050", so the getter never
        /// returns a blank index.
        /// </summary>
        public string S_Index { get { if (string.IsNullOrWhiteSpace(this.S_Index_)) { return "方案050"; } else return this.S_Index_; } set { this.S_Index_ = value; } }
        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// Built on each read, and a null ListGroup gives an empty list rather than null; adding to
        /// the returned list does not change ListGroup.
        /// </summary>
        [XmlIgnoreAttribute]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 投注组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        /// <summary>
        /// Created on the first read of Tools and reused afterwards.
        /// </summary>
        private GameTools Tools_ { get; set; }
        [XmlIgnoreAttribute]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }
        public double MarkMoney
        {
            get;
            set;
        }
        /// <summary>
        /// Created on the first GetBetData call and kept for later calls.
        /// </summary>
        Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }
        /// <summary>
        /// 获取投注数据 key表示 游戏id，投注内容（10个数）
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<String, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            #region 创建公式编译工厂
            if (TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            #endregion
            //每个小组单独创建投注内容
            var ret_all = this.TemplatePlan.GetBetData(planItem,this);

            #region 表示上次投注的号码已经中奖,取出已经中奖的号码,如果有要重新投注的，再创建内容
            // Runs after the template, so positions that CreateBetContent parked during this call
            // are judged too. Every re-bet is appended under the first key of ret_all, so nothing
            // is re-bet when ret_all is empty.
            for (int i = 0; i < ListGroup.Count; i++)
            {
                PlanGroup item = ListGroup[i];
                if (item.NoWinList != null)
                {
                    List<NoWinLoation> del = new List<NoWinLoation>();
                    // Numbers the entries by their place in NoWinList starting at 1, counting won
                    // entries as well; with three entries, the bets of the third always get 3.
                    int qqgroup = 1;
                    if (ret_all.Count > 0)
                    {
                        var key = ret_all.First().Key;
                        foreach (var item2 in item.NoWinList)
                        {
                            // Checks the entry's previous bet against this draw; a win marks the
                            // entry for removal.
                            Struct_WinningReport reWinningReport = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                            {
                                betContent = item2.LastBet,
                                gameType = this.S_GameType,
                                LostWinningNums = planItem.WinningNums
                            });
                            if (!reWinningReport.WinnResult)
                            {
                                // Loation is 1-based, hence the -1. For Loation 3 and WinningNums
                                // [5,2,8,...], index 2 holds 8, so the bets come from the entry
                                // whose openNum is 8. With no such entry nothing is re-bet, but
                                // the parked entry stays.
                                LoationInfo win = item.OpenNumToBetNum.Find(a => a.openNum == planItem.WinningNums[item2.Loation - 1]);
                                if (win != null)
                                {
                                    string locationStr = GameTools.GetLocationChinese(S_GameType, item2.Loation);
                                    List<string> repet = new List<string>();
                                    foreach (var item3 in win.BetNums)
                                    {
                                        repet.Add(locationStr + " " + GameTools.FormatBallNum(this.S_GameType, item3));
                                    }
                                    if (repet.Count > 0)
                                    {
                                        // The amount comes from the money copy saved when the
                                        // entry was parked, evaluated for this GameIndex and
                                        // parsed from text.
                                        double tmpUserMoney = Tu_string.TryParseDouble(item2.Money.GetDisposeLoation(false, planItem.GameIndex));
                                        List<Struct_UserBet> bet = Tools.CreateUserBetStruct(this.S_GameType, planItem, item.PlanInfo, tmpUserMoney, repet);
                                        for (int i3 = 0; i3 < bet.Count; i3++)
                                        {
                                            bet[i3].QQgunGroup = qqgroup;
                                        }
                                        // Kept as the entry's last bet, so the next draw judges
                                        // this bet.
                                        item2.LastBet = new List<Struct_UserBet>(bet);
                                        ret_all[key].AddRange(bet);
                                    }
                                }
                            }
                            else
                            {
                                // Won entries are collected and removed after the loop, because
                                // removing them inside the foreach would break the enumeration.
                                del.Add(item2);
                            }
                            qqgroup++;
                        }
                        foreach (var item3 in del)
                        {
                            if (!item.NoWinList.Remove(item3))
                            {
                                Console.WriteLine("删除元素失败..rgr545665885");
                            }
                        }
                    }
                }

            }
            #endregion
            return ret_all;
        }


        //投注方法
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Template callback for one group. It builds bet strings at the position where the
            // group's FollowNum appears in this draw and updates the group's tracking state.
            PlanGroup itemGroup = group as PlanGroup;

            List<string> repet = new List<string>();
            // A zero-based position. For FollowNum 7 and WinningNums [3,7,1,...], index is 1, so
            // the bets go to position 2 using the BetNums mapped to openNum 7. A draw without 7
            // gives -1 and an empty list.
            int index = planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum);
            if (index != -1)
            {
                LoationInfo win = itemGroup.OpenNumToBetNum.Find(a => a.openNum == itemGroup.FollowNum);
                if (win != null)
                {
                    string locationStr = GameTools.GetLocationChinese(S_GameType, index + 1);
                    foreach (var item3 in win.BetNums)
                    {
                        repet.Add(locationStr + " " + GameTools.FormatBallNum(this.S_GameType, item3));
                    }
                }
            }

            #region 记录上次没有中出的位置
            // Created on demand, because NoWinList is not restored from XML.
            if (itemGroup.NoWinList == null)
            {
                itemGroup.NoWinList = new List<NoWinLoation>();
            }
            // A LastFindLoation above 0 means the previous call found the number. After a lost
            // bet, that position is parked with a copy of the current money setting and the
            // group's BetMoney is reset. The parked entry starts with an empty LastBet, which
            // GetBetData fills on later draws.
            if (itemGroup.LastFindLoation > 0 && !itemGroup.PlanInfo.O_LastIsWin)//表示上次投注的号码没有中出，则暂不投注
            {
                NoWinLoation nl = new NoWinLoation();
                nl.LastBet = new List<Struct_UserBet>();
                nl.Loation = itemGroup.LastFindLoation;
                nl.Money = new Struct_InWinContentCutMode();
                nl.Money.SetConf(itemGroup.PlanInfo.BetMoney, true);
                itemGroup.PlanInfo.BetMoney.ResetContent();
                itemGroup.NoWinList.Add(nl);
            }
            #endregion
            // Stored 1-based, so a miss gives 0 and no position is parked on the next call.
            itemGroup.LastFindLoation = index + 1;

            return repet;

        }

        //投注方法结束


        public string Help()
        {
            return "";
        }
        #region IPlanBet Members

        public bool S_OpenState { get; set; }
        [XmlIgnoreAttribute]
        public Dictionary<String, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 是否赢后停止
        /// </summary>
        public bool WinningStop { get; set; }

        /// <summary>
        /// Resets each group's money setting; the returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double ret = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return ret;
        }

        #endregion
        #region IPlanBet Members
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.ComputerRun;
            }
        }

        /// <summary>
        /// A new list is built on each read.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                List<GameType> ret = new List<GameType>();
                ret.Add(GameType.Pk10);
                ret.Add(GameType.SscType);
                ret.Add(GameType.LhcType);
                return ret;
            }
        }
        #endregion

        #region IPlanBet Members
        public GameType S_GameType
        {
            get;
            set;
        }

        #endregion
    }
    /// <summary>
    /// 组信息
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {


        #region IPlanGroup Members

        /// <summary>
        /// Group settings, including the BetMoney and O_LastIsWin that CreateBetContent reads and
        /// resets.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 组索引,对相同的玩法组ID相同
        /// </summary>
        public int GroupIndex { get; set; }
        /// <summary>
        /// 跟踪的号码
        /// </summary>
        public int FollowNum { get; set; }


        #endregion
        /// <summary>
        /// 对应于开出的号码要投注的号码,该位置0到9
        /// </summary>
        public List<LoationInfo> OpenNumToBetNum { get; set; }

        /// <summary>
        /// 上次找到开的号码,1-10对应于相应的位置
        /// </summary>
        [XmlIgnoreAttribute]
        public int LastFindLoation { get; set; }


        /// <summary>
        /// 记录上次没有赢的位置
        /// </summary>
        [XmlIgnoreAttribute]
        public List<NoWinLoation> NoWinList { get; set; }
    }

    /// <summary>
    /// A parked position, created by CreateBetContent after a loss and replayed by GetBetData each
    /// draw until the bet placed on it wins.
    /// </summary>
    public class NoWinLoation
    {
        /// <summary>
        /// 开出的位置
        /// </summary>
        public int Loation { get; set; }

        /// <summary>
        /// 上次的投注
        /// </summary>
        public List<Struct_UserBet> LastBet { get; set; }
        /// <summary>
        /// 计算后下次投注金额
        /// </summary>
        public Struct_InWinContentCutMode Money { get; set; }
    }
    /// <summary>
    /// One mapping entry from a drawn number to the numbers to bet; lookups use List.Find on
    /// openNum, so the first matching entry is used.
    /// </summary>
    public class LoationInfo
    {
        public bool OpenState { get; set; }
        /// <summary>
        /// 开出来的号码
        /// </summary>
        public int openNum { get; set; }
        /// <summary>
        /// 要投注的号码
        /// </summary>
        public List<string> BetNums { get; set; }
    }
}
