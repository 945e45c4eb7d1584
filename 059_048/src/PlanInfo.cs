/*
 * Runs a betting plan for one supported game type, made of groups that each step through a list of
 * bet branches. Each round, GetBetData wires CreateBetContent and GetMoney into a
 * Template_GroupAlone and takes its bet dictionary. It then asks every PlanGroup_Child of every
 * group for its own bets and adds them under the dictionary's first key. When a branch has lost
 * exactly one stake per content item, two children are spawned at the positions on either side of
 * the group's own. A child is dropped once its current branch shows a profit. Settings round-trip
 * through XML via GetConf and SetConf, while running counters are XmlIgnore and restart at zero
 * after a load.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using Class_tools;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;

namespace _046_双面多组高级金额
{
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        #region IPlanBet 成员

        /// <summary>
        /// Backing field for UC_Control; the getter overwrites it on every read.
        /// </summary>
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds and initializes a new UC_PlanConf for the one supported game type, so
        /// two reads return two different controls.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.重庆幸运农场_pk10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this and the other constant R_ properties out of GetConf's XML; their
        /// values come from code and are not restored from it.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // A new one-element list on every read, so a caller that changes it does not affect
            // the plan.
            get { return new List<GameType>() { GameType.重庆幸运农场_pk10 }; }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        GameType gameType_;
        public GameType S_GameType
        {
            get { return gameType_; }
            set { gameType_ = value; }
        }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{60CB1971-0039-4AF7-91C0-C5437744D6AC}"; }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "双面多组金字塔"; }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.关联方案; }
        }
        /// <summary>
        /// Defaults to "048" until SetConf or deserialization overwrites it.
        /// </summary>
        string S_Index_ = "048";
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

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// 监控的玩法Index编号
        /// </summary>
        int monitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get
            {
                return monitorGameIndex_;
            }
            set
            {
                monitorGameIndex_ = value;
            }
        }
        PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo_; }
            set { expandInfo_ = value; }
        }

        /// <summary>
        /// Serializes every member that is not XmlIgnore. This includes ListGroup with its children
        /// and branch contents, but not MarkMoney, WinNum or BetGroup_Index, so a restored plan
        /// puts each group on branch 0 with zero counters.
        /// </summary>
        public string GetConf()
        {
            string mystr = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return mystr;
        }
        BetPlanMode planMode_;
        public BetPlanMode S_PlanMode
        {
            get { return planMode_; }
            set { planMode_ = value; }
        }
        QiQiGunConf qqgConf_;
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf_; }
            set { qqgConf_ = value; }
        }

        double getMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd_; }
            set { getMoneyEnd_ = value; }
        }
        double lostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd_; }
            set { lostMoneyEnd_ = value; }
        }


        /// <summary>
        /// Returns a new list on every read, empty when ListGroup is null; it holds the same
        /// PlanGroup objects, so changes made to them reach the plan.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        bool openState_;
        /// <summary>
        /// 初始化State界面是否打开
        /// </summary>
        public bool S_OpenState
        {
            get { return openState_; }
            set { openState_ = value; }
        }

        /// <summary>
        /// WinningStop and the bet dictionary below are XmlIgnore, so they are not part of the
        /// saved configuration.
        /// </summary>
        bool winningStop_;
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return winningStop_;
            }
            set
            {
                winningStop_ = value;
            }
        }

        /// <summary>
        /// 方案投注内容
        /// </summary>
        Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult_; }
            set { lastBetDataResult_ = value; }
        }

        /// <summary>
        /// 方案分组
        /// </summary>
        List<PlanGroup> listGroup_;
        public List<PlanGroup> ListGroup
        {
            get
            {
                return listGroup_;
            }
            set
            {
                listGroup_ = value;
            }
        }

        /// <summary>
        /// 工具类
        /// </summary>
        OpenForYouyi.GameTools toolsField_;
        private OpenForYouyi.GameTools Tools_
        {
            get { return toolsField_; }
            set { toolsField_ = value; }
        }
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Created on first read and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// Stake for every bet. GetMoney returns it, children copy it, and the spawn checks
        /// multiply it by the branch's content count.
        /// </summary>
        double startMoney_;
        public double StartMoney
        {
            get { return startMoney_; }
            set { startMoney_ = value; }
        }
        OpenForYouyi.Template.Template_GroupAlone templatePlan_;

        /// <summary>
        /// Created on the first GetBetData call and kept, so its callbacks are wired only once.
        /// </summary>
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get { return templatePlan_; }
            set { templatePlan_ = value; }
        }


        /// <summary>
        /// Produces one round of bets: the template's dictionary for the groups, with every
        /// surviving child's bets appended under the first key.
        /// </summary>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                // The template receives these two methods as callbacks and decides when to call
                // them.
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> dic = new Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>>();
            dic = TemplatePlan.GetBetData(planItem, this);
            // Guarantees that a key exists for the child bets even when the template returns
            // nothing; for example, an empty result becomes {"分支1": []}.
            if (dic.Count < 1)
            {
                dic.Add("分支1", new List<OpenForYouyi.StructY.Struct_UserBet>());
            }
            // All child bets go under this first key; any other keys hold only the template's
            // bets.
            string firstkey = dic.First().Key;

            for (int i = 0; i < ListGroup.Count; i++)
            {
                var tempList = new List<PlanGroup_Child>();
                int j = 0;
                // The count is read before the loop, so any children that GetChildBetData appends
                // to this group's ChildList during the loop are not run until the next call.
                int num = ListGroup[i].ChildList.Count;
                for (int k = 0; k < num; k++)
                {
                    List<OpenForYouyi.StructY.Struct_UserBet> tempchildBetData = ListGroup[i].ChildList[k].GetChildBetData(planItem, ListGroup[i]);
                    // A null result means the child's current branch is in profit. The child is
                    // queued and removed after the loop, because removing it now would shift the
                    // indexes that k still has to visit.
                    if (tempchildBetData == null)
                    {
                        tempList.Add(ListGroup[i].ChildList[k]);
                        continue;
                    }
                    else
                        dic[firstkey].AddRange(tempchildBetData);
                }
                foreach (PlanGroup_Child item in tempList)
                {
                    // PlanGroup_Child overrides no equality, so Remove matches by reference; a
                    // failed removal is only written to the console.
                    if (!ListGroup[i].ChildList.Remove(item))
                        Console.WriteLine("删除失败");
                }
            }
            return dic;
        }

        /// <summary>
        /// The stake is the same for every group and round; neither argument is used.
        /// </summary>
        public double GetMoney(OpenForYouyi.StructY.Struct_PlanItem planItem,OpenForYouyi.IPlanGroup group)
        {
            return StartMoney;
        }

        /// <summary>
        /// Template callback that updates the group's current branch with the last result. It may
        /// spawn two children or move to the next branch, and it returns one bet line: a position
        /// name followed by numbers.
        /// </summary>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            if (itemGroup.ChildList == null)
                itemGroup.ChildList = new List<PlanGroup_Child>();
            List<string> result = new List<string>();
            BetGroup nowBetgroup = itemGroup.BetGroup[itemGroup.BetGroup_Index];
            // The group's last settled amount is added to the branch's running total before any
            // decision is made; a positive total means the branch is ahead.
            nowBetgroup.MarkMoney += itemGroup.PlanInfo.O_LastBetMarkMoney;
            if (itemGroup.BetGroup_Index > itemGroup.BetGroup.Count)
            {
                itemGroup.BetGroup_Index = 0;
                foreach (BetGroup item in itemGroup.BetGroup)
                {
                    BetGroup tchangbetgroup = item;
                    tchangbetgroup.BetContent.ResetContent();
                    tchangbetgroup.MarkMoney = 0;
                    tchangbetgroup.WinNum = 0;
                }

                nowBetgroup = itemGroup.BetGroup[itemGroup.BetGroup_Index];
            }
            // WinNum counts wins minus losses for the current branch; for example, a win followed
            // by two losses leaves -1.
            if (itemGroup.PlanInfo.O_LastIsWin)
            {
                nowBetgroup.WinNum++;
            }
            else
                nowBetgroup.WinNum--;
            // When the branch is ahead, the group goes back to branch 0 and every branch's content
            // is reset. The zeroing inside the loop acts on nowBetgroup, which is branch 0 at that
            // point, so only branch 0's MarkMoney and WinNum are cleared.
            if (nowBetgroup.MarkMoney > 0)
            {
                if (nowBetgroup.MarkMoney > 0)
                {
                    itemGroup.BetGroup_Index = 0;
                    nowBetgroup = itemGroup.BetGroup[0];
                    foreach (BetGroup item in itemGroup.BetGroup)
                    {
                        BetGroup tchangbetgroup = item;
                        tchangbetgroup.BetContent.ResetContent();
                        nowBetgroup.MarkMoney = 0;
                        nowBetgroup.WinNum = 0;
                    }
                }
                nowBetgroup = itemGroup.BetGroup[itemGroup.BetGroup_Index];
            }

            // Spawn rule: the branch has lost exactly one stake per content item. With 4 items and
            // StartMoney 2, a MarkMoney of -8 triggers it, while -6 or -10 does not; the double
            // comparison needs an exact match.
            if (-nowBetgroup.MarkMoney == nowBetgroup.BetContent.CutContent.Count * StartMoney)
            {
                // The children bet on the positions on either side of the group's own, wrapping at
                // the ends. SelectIndex 1 gives the scope's last position and 2; SelectIndex 10
                // gives 9 and the scope's first position.
                int changeLastlocation = itemGroup.SelectIndex - 1;
                int changeNextlocation = itemGroup.SelectIndex + 1;
                if (changeLastlocation < 1)
                {
                    changeLastlocation = OpenForYouyi.StaticTools.GetGameScopeLoation(S_GameType).Last();
                }
                if (changeNextlocation > 10)
                {
                    changeNextlocation = OpenForYouyi.StaticTools.GetGameScopeLoation(S_GameType).First();
                }

                PlanGroup_Child item1 = new PlanGroup_Child();
                item1.StartMoney = StartMoney;
                // Children start one branch ahead of the parent. Each gets fresh copies of the
                // parent's branches with zero counters, so their results never touch the parent's
                // branches.
                item1.BetGroup_Index = itemGroup.BetGroup_Index + 1;
                item1.BetGroup = new List<BetGroup>(_048_双面多组金字塔.Static_Tools.CopyBetGroup(itemGroup.BetGroup));
                item1.SelectIndex = changeLastlocation;
                PlanGroup_Child item2 = new PlanGroup_Child();
                item2.StartMoney = StartMoney;
                item2.BetGroup_Index = itemGroup.BetGroup_Index + 1;
                item2.BetGroup = new List<BetGroup>(_048_双面多组金字塔.Static_Tools.CopyBetGroup(itemGroup.BetGroup));
                item2.SelectIndex = changeNextlocation;

                itemGroup.ChildList.Add(item1);
                itemGroup.ChildList.Add(item2);

                // Only WinNum is cleared here; MarkMoney keeps the loss, unlike the matching step
                // in GetChildBetData.
                nowBetgroup.WinNum = 0;
            }

            // The branch is reset when it is not ahead (total below 1) and its content has been
            // fully stepped through (GetCutIndex equals the item count). The group then moves to
            // the next branch, wrapping from the last back to 0.
            if (nowBetgroup.MarkMoney < 1 && nowBetgroup.BetContent.GetCutIndex == nowBetgroup.BetContent.CutContent.Count)
            {
                nowBetgroup.BetContent.ResetContent();
                nowBetgroup.WinNum = 0;
                nowBetgroup.MarkMoney = 0;
                itemGroup.BetGroup_Index++;
                if (!(itemGroup.BetGroup_Index < itemGroup.BetGroup.Count))
                {
                    itemGroup.BetGroup_Index = 0;
                }
                nowBetgroup = itemGroup.BetGroup[itemGroup.BetGroup_Index];
                nowBetgroup.MarkMoney = 0;
            }
            // GetDisposeLoation picks the next numbers from the branch content, using the last win
            // flag and the game index.
            result.Add(
                OpenForYouyi.GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex) + " " +
                OpenForYouyi.GameTools.FormatBallNum(S_GameType, nowBetgroup.BetContent.GetDisposeLoation(itemGroup.PlanInfo.O_LastIsWin, planItem.GameIndex), false));

            return result;
        }

        /// <summary>
        /// Clears each group's BetMoney content; the return value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double rState = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return rState;
        }


        /// <summary>
        /// Deserializes confXml into a new PlanInfo and returns it. The settings are copied into
        /// this instance only when Initialize is false and the plan names match; a null result is
        /// returned unchanged.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo tempInfo = new PlanInfo();
            tempInfo = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, tempInfo);
            if (tempInfo == null)
            {
                return tempInfo;
            }
            if (Initialize)
            {
                // With Initialize set, the new object is handed back and this instance is left
                // unchanged.
                return tempInfo;
            }
            if (tempInfo.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return tempInfo;
            }
            SetConf(tempInfo);
            return tempInfo;
        }

        /// <summary>
        /// Copies settings from info into this instance. Groups are merged by S_GroupName rather
        /// than replaced, so groups that exist here but not in info are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // The existing ExpandInfo is merged through SetInfo and created first if needed; a
            // null source leaves the current one untouched.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;//模式
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            StartMoney = info.StartMoney;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Find returns the first group with a matching name, so any later duplicates in
                // ListGroup are never updated.
                PlanGroup tempitem = ListGroup.Find(delegate(PlanGroup a) { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });
                if (tempitem != null)
                {
                    tempitem.PlanInfo.SetConf(item.PlanInfo);
                    tempitem.BetGroup_Index = item.BetGroup_Index;
                    tempitem.SelectIndex = item.SelectIndex;
                    // The list is new, but it holds the BetGroup objects from info, so info and
                    // this plan share branch state afterwards.
                    tempitem.BetGroup = new List<BetGroup>(item.BetGroup);
                }
                else
                {
                    // Groups with no match are added by reference, not copied.
                    ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
    }
    /// <summary>
    /// 方案记录的详细信息
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        /// <summary>
        /// 方案计划名
        /// </summary>
        OpenForYouyi.StructY.Struct_PlanGroup planInfo_;
        /// <summary>
        /// Holds the group's settings and last-round data read by CreateBetContent:
        /// O_LastBetMarkMoney, O_LastIsWin, S_GroupName and BetMoney.
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get { return planInfo_; }
            set { planInfo_ = value; }
        }
        /// <summary>
        /// 投注注码坐标
        /// </summary>
        int selectIndex_;
        /// <summary>
        /// The position this group bets on; its children take the positions one below and one
        /// above.
        /// </summary>
        public int SelectIndex
        {
            get
            {
                return selectIndex_;
            }
            set
            {
                selectIndex_ = value;
            }
        }
        /// <summary>
        /// 投注注码的分支
        /// </summary>
        List<BetGroup> betGroup_;
        public List<BetGroup> BetGroup
        {
            get
            {
                return betGroup_;
            }
            set
            {
                betGroup_ = value;
            }
        }
        /// <summary>
        /// 投注注码分支编号
        /// </summary>
        int betGroupIndex_;
        /// <summary>
        /// XmlIgnore, so after a load from XML the group restarts on branch 0.
        /// </summary>
        [XmlIgnore]
        public int BetGroup_Index
        {
            get
            {
                return betGroupIndex_;
            }
            set
            {
                betGroupIndex_ = value;
            }
        }
        /// <summary>
        /// 下一期投注方案
        /// </summary>
        List<PlanGroup_Child> childList_;
        /// <summary>
        /// A flat list: children spawned by a child are added here next to their spawner, not
        /// nested under it.
        /// </summary>
        public List<PlanGroup_Child> ChildList
        {
            get
            {
                return childList_;
            }
            set
            {
                childList_ = value;
            }
        }
    }

    /// <summary>
    /// A spawned bet line with its own position, stake and copied branches. It bets every round
    /// until its current branch shows a profit; then GetChildBetData returns null and the owning
    /// loop drops it.
    /// </summary>
    public class PlanGroup_Child
    {
        int selectIndex_;
        public int SelectIndex
        {
            get
            {
                return selectIndex_;
            }
            set
            {
                selectIndex_ = value;
            }
        }
        double startMoney_;
        public double StartMoney
        {
            get { return startMoney_; }
            set { startMoney_ = value; }
        }
        List<BetGroup> betGroup_;
        /// <summary>
        /// 投注注码的分支
        /// </summary>
        public List<BetGroup> BetGroup
        {
            get
            {
                return betGroup_;
            }
            set
            {
                betGroup_ = value;
            }
        }
        /// <summary>
        /// 投注注码分支编号
        /// </summary>
        int betGroupIndex_;
        /// <summary>
        /// XmlIgnore like the parent's index, so it restarts at 0 after a load.
        /// </summary>
        [XmlIgnore]
        public int BetGroup_Index
        {
            get
            {
                return betGroupIndex_;
            }
            set
            {
                betGroupIndex_ = value;
            }
        }
        /// <summary>
        /// 一下期投注内容
        /// </summary>
        List<OpenForYouyi.StructY.Struct_UserBet> lastBetData_;
        /// <summary>
        /// The bets placed last round, kept so the next call can judge them against the new winning
        /// numbers.
        /// </summary>
        private List<OpenForYouyi.StructY.Struct_UserBet> LastBetData
        {
            get
            {
                return lastBetData_;
            }
            set
            {
                lastBetData_ = value;
            }
        }
        /// <summary>
        /// 工具类
        /// </summary>
        OpenForYouyi.GameTools tools_;
        private OpenForYouyi.GameTools Tools
        {
            get
            {
                return tools_;
            }
            set
            {
                tools_ = value;
            }
        }

        /// <summary>
        /// 创建子级下一期投注
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public List<OpenForYouyi.StructY.Struct_UserBet> GetChildBetData(OpenForYouyi.StructY.Struct_PlanItem planItem, PlanGroup itemGroup)
        {
            List<OpenForYouyi.StructY.Struct_UserBet> tempBetData = new List<OpenForYouyi.StructY.Struct_UserBet>();
            if (Tools == null)
            {
                Tools = new OpenForYouyi.GameTools();
            }

            List<OpenForYouyi.StructY.Struct_UserBet> lastBetData = LastBetData;
            // Judges last round's bets against this round's winning numbers; the report gives the
            // settled amount and a win flag.
            OpenForYouyi.StructY.Struct_WinningReport report = Tools.JudgeBetIsWinning(new OpenForYouyi.StructY.Struct_JudgeBetIsWinItem()
            {
                gameType = planItem.GameType,
                betContent = lastBetData,
                LostWinningNums = new List<int>(planItem.WinningNums)
            });
            // The modulo keeps the read in range when the index equals the count. This happens for
            // a child spawned from the parent's last branch: with 3 branches and parent index 2,
            // the child starts at 3 and reads branch 0.
            BetGroup nowBetgroup = BetGroup[BetGroup_Index % BetGroup.Count];
            nowBetgroup.MarkMoney += report.MarkMoneySum;
            // In that case every branch is reset and the index returns to 0, which also wipes the
            // amount just added above.
            if (!(BetGroup_Index < BetGroup.Count))
            {
                BetGroup_Index = 0;
                foreach (BetGroup item in BetGroup)
                {
                    BetGroup tchangbetgroup = item;
                    tchangbetgroup.BetContent.ResetContent();
                    tchangbetgroup.MarkMoney = 0;
                    tchangbetgroup.WinNum = 0;
                }

                nowBetgroup = BetGroup[BetGroup_Index];
            }
            // A profit ends the child; returning null tells GetBetData to remove it.
            if (nowBetgroup.MarkMoney > 0)
            {
                return null;
            }
            if (report.WinnResult)
            {
                nowBetgroup.WinNum++;
            }
            else
                nowBetgroup.WinNum--;
            // Same spawn rule as in CreateBetContent, a loss of exactly one stake per content
            // item, but here MarkMoney is zeroed as well as WinNum.
            if (-nowBetgroup.MarkMoney == nowBetgroup.BetContent.CutContent.Count * StartMoney)
            {
                double realLostMoney = Class_tools.Tu_string.TryParseDouble(nowBetgroup.MarkMoney.ToString().TrimStart('-'), false);//实亏损金额
                int currentLocationIndex = SelectIndex - 1;
                int currentLocationIndex1 = SelectIndex;
                int currentLocationIndex2 = SelectIndex + 1;
                if (currentLocationIndex < 1)
                {
                    currentLocationIndex = OpenForYouyi.StaticTools.GetGameScopeLoation(planItem.GameType).Last();
                }
                if (currentLocationIndex2 > 10)
                {
                    currentLocationIndex2 = OpenForYouyi.StaticTools.GetGameScopeLoation(planItem.GameType).First();
                }

                // New children copy the parent group's branches and branch index, not this
                // child's, and are added to the parent's ChildList; they run from the next
                // GetBetData call.
                PlanGroup_Child item1 = new PlanGroup_Child();
                item1.StartMoney = StartMoney;
                item1.BetGroup_Index = itemGroup.BetGroup_Index + 1;
                item1.BetGroup = new List<BetGroup>(_048_双面多组金字塔.Static_Tools.CopyBetGroup(itemGroup.BetGroup));
                item1.SelectIndex = currentLocationIndex;
                PlanGroup_Child item2 = new PlanGroup_Child();
                item2.StartMoney = StartMoney;
                item2.BetGroup_Index = itemGroup.BetGroup_Index + 1;
                item2.BetGroup = new List<BetGroup>(_048_双面多组金字塔.Static_Tools.CopyBetGroup(itemGroup.BetGroup));
                item2.SelectIndex = currentLocationIndex2;

                itemGroup.ChildList.Add(item1);
                itemGroup.ChildList.Add(item2);

                nowBetgroup.WinNum = 0;
                nowBetgroup.MarkMoney = 0;
            }

            // Same advance rule as for the group: wrap to branch 0 and start the new branch with
            // zero counters.
            if (nowBetgroup.MarkMoney < 1 && nowBetgroup.BetContent.GetCutIndex == nowBetgroup.BetContent.CutContent.Count)
            {
                nowBetgroup.BetContent.ResetContent();
                nowBetgroup.WinNum = 0;
                nowBetgroup.MarkMoney = 0;
                BetGroup_Index++;
                if (!(BetGroup_Index < BetGroup.Count))
                {
                    BetGroup_Index = 0;
                }
                nowBetgroup = BetGroup[BetGroup_Index];
                nowBetgroup.MarkMoney = 0;
                nowBetgroup.WinNum = 0;
            }

            List<string> slist = new List<string>();
            slist.Add(
                OpenForYouyi.GameTools.GetLocationChinese(planItem.GameType, SelectIndex) + " " +
                OpenForYouyi.GameTools.FormatBallNum(planItem.GameType, nowBetgroup.BetContent.GetDisposeLoation(report.WinnResult, planItem.GameIndex), false));
            // The stake is passed as the bet multiple.
            double tBetMultiple = StartMoney;
            // A process-wide counter: each call takes the current value and increments it. All
            // bets from one call therefore share a tag that differs from other calls', and the
            // first call gets 0.
            int tQQgunGroup = _048_双面多组金字塔.Static_Value.QQgunGroupIndex++;
            tempBetData.AddRange(Tools.CreateUserBetStruct(planItem.GameType, planItem, itemGroup.PlanInfo, tBetMultiple, slist));
          foreach (OpenForYouyi.StructY.Struct_UserBet item in tempBetData)
            {
                item.QQgunGroup = tQQgunGroup;
            }
            // A separate list is kept, so adding to or removing from the returned list does not
            // change what is judged next round.
            LastBetData = new List<OpenForYouyi.StructY.Struct_UserBet>(tempBetData);
            return tempBetData;
        }
    }
    /// <summary>
    /// One bet branch: its number content plus a running total and a win-minus-loss count, both
    /// XmlIgnore and so not saved.
    /// </summary>
    public class BetGroup
    {
        /// <summary>
        /// 投注注码
        /// </summary>
        OpenForYouyi.StructY.Struct_InWinContentCutMode betContent_;
        public OpenForYouyi.StructY.Struct_InWinContentCutMode BetContent
        {
            get { return betContent_; }
            set { betContent_ = value; }
        }
        /// <summary>
        /// 盈亏值
        /// </summary>
        double markMoney_;
        [XmlIgnore]
        public double MarkMoney
        {
            get { return markMoney_; }
            set { markMoney_ = value; }
        }
        /// <summary>
        /// 赢的次数
        /// </summary>
        int winNum_;
        [XmlIgnore]
        public int WinNum
        {
            get { return winNum_; }
            set { winNum_ = value; }
        }
    }
}
