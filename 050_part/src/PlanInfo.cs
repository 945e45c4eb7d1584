/*
 * Defines a betting plan that, for each configured group, finds the numbers absent from one draw
 * position across a recent window of draws and bets on every combination of a set size of them.
 * For 北京赛车 it works on the numbers' last digits instead. PlanInfo holds the plan settings and its
 * list of PlanGroup entries. It round-trips them through XML with GetConf and SetConf, and merges
 * an incoming configuration into the existing groups by group name. GetBetData hands the work to a
 * lazily built Template_GroupAlone, which is given CreateBetContent as the callback that builds a
 * group's content; that callback writes its bets into the group's O_LostBetContent and
 * NoWinnBetList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;

namespace 尾数遗漏大于设定
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds the last control handed out; the getter replaces it on every read.
        /// </summary>
        private I_UC_control UC_Control_ = null;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf, so two reads return two different control
                // instances.
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }
        }

        public string R_PlanGUID
        {
            get { return "{0C21BF04-D02F-4CCA-9B98-1D7C6EEEBF6C}"; }
        }

        public string R_PlanName
        {
            get { return "尾数遗漏大于设定"; }
        }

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
        private PlanExpandInfo ExpandInfo_ = null;

        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }
      

        public string GetConf()
        {
            // Serializes the whole plan, groups included; properties marked XmlIgnore
            // (R_PlanGroupList, Tools, S_lastBetDataResult) are left out of the text.
            string ConfStr = Class_Serialize.XmlSerializeObject(this);

            return ConfStr;
        }



        /// <summary>
        /// Merges another plan's settings into this one in place. Scalar settings are overwritten,
        /// and ExpandInfo is created if absent, then filled through SetInfo. Groups are matched by
        /// S_GroupName: a match gets the incoming state, money settings, follow and monitor counts,
        /// position, combination size, window and GroupIndex. An unmatched incoming group is added
        /// as the same object, and groups present here but absent from info are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null incoming ExpandInfo leaves the current one untouched rather than clearing it.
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
            // ListGroup is null until first assigned, so it is created before the merge loop adds
            // to it.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Group names act as the matching key; if two existing groups share a name, Find
                // returns the first.
                var existing = ListGroup.Find(u => u.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (existing != null)
                {
                    existing.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    existing.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    existing.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    existing.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    existing.LoationIndex = item.LoationIndex;
                    existing.NoApperNum = item.NoApperNum;
                    existing.MinNoApperGameIndexNum = item.MinNoApperGameIndexNum;
                    existing.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    existing.GroupIndex = item.GroupIndex;
                }
                else
                {
                    ListGroup.Add(item);
                }

            }

        }
        /// <summary>
        /// Deserializes confXml into a fresh PlanInfo and returns it. With Initialize set, or when
        /// deserialization yields null, the result is returned without touching this instance.
        /// Otherwise, when the plan names agree, it is merged into this instance via
        /// SetConf(PlanInfo). The returned object is the deserialized one, not this.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo newData = new PlanInfo();

            newData = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newData);

            if (newData == null)
            {
                return newData;
            }
            if (Initialize)
            {
                return newData;
            }
            // On a name mismatch the user is warned and the parsed object is still returned, but
            // nothing is merged.
            if (newData.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return newData;
            }

            SetConf(newData);
            return newData;
        }


        private string S_Index_ = null;
        /// <summary>
        /// 方案序号
        /// </summary>
        public string S_Index
        {
            get
            {
                // A blank or whitespace index falls back to the default label, so the getter never
                // returns null or empty.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案034";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }
        private BetPlanMode S_PlanMode_;
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        /// <summary>
        /// 期期滚配置
        /// </summary>
        private QiQiGunConf S_QQGconf_;

        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }

        private double S_GetMoneyEnd_ = 0;
        /// <summary>
        /// 赢止盈值
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        private double S_LostMoneyEnd_ = 0;
        /// <summary>
        /// 输止损值
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }

        /// <summary>
        /// Built fresh on each read: an empty list when ListGroup is null, otherwise a new list
        /// holding the same group objects typed as IPlanGroup.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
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
        private List<PlanGroup> ListGroup_ = null;

        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        private GameTools Tools_ = null;
        /// <summary>
        /// 通用工具服务
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            // Created on first use and reused afterwards; excluded from XML, so it is never
            // restored from configuration.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }

        }

        private double MarkMoney_ = 0;
        /// <summary>
        /// 标记金额，用于运算控制
        /// </summary>
        public double MarkMoney
        {
            get { return MarkMoney_; }
            set { MarkMoney_ = value; }
        }


        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan_ = null;

        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get { return TemplatePlan_; }
            set { TemplatePlan_ = value; }
        }

        /// <summary>
        /// Builds the template once and wires CreateBetContent as its content callback, so later
        /// calls reuse it. DotAddNoWinBet is set on every call before delegating, and the template
        /// then produces the bet dictionary from planItem and this plan.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            planItem.DotAddNoWinBet = true;

            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Computes the bets for one group and stores them on the group. It returns an empty list
        /// on success, or null when the draw history cannot be fetched.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string strFunName = S_Index + "取指定位置号码";
            PlanGroup Group = group as PlanGroup;
            List<string> BetContentList = new List<string>();

            // The current history is passed by reference so the tool can update it; it is written
            // back only when the fetch succeeds.
            var WinnLog = Group.PlanInfo.HistoryWinLog;

            // Fetches draws for the group covering MinNoApperGameIndexNum issues, newest first. A
            // false result aborts with null and leaves the group's stored history as it was.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, Group.PlanInfo, ref WinnLog,
               Group.MinNoApperGameIndexNum, true, SortOrder.Descending))
            {
                Group.PlanInfo.HistoryWinLog = WinnLog;
            }
            else
            {
                return null;
            }  //获取开奖记录
            List<int> GlistAllNum = null;
            GlistAllNum = Tools.GetGameScopeNum(S_GameType);//获取一共可以开出号码范围

            // For 北京赛车 the candidates are reduced to distinct last digits, so later matching and
            // combining work on last digits rather than on full numbers.
            if (S_GameType == GameType.北京赛车)
            {
                for (int i = 0; i < GlistAllNum.Count; i++)
                {
                    GlistAllNum[i] = GlistAllNum[i] % 10;
                }
                GlistAllNum = GlistAllNum.Distinct().ToList();
            }



            // Every number seen at the chosen position in the window is removed, leaving only
            // those that did not appear. Example: with candidates 0 to 9 and position values 3, 5,
            // 3, 8 in the window, the list left is 0, 1, 2, 4, 6, 7, 9. Draws with an empty
            // GameNum are skipped.
            foreach (var Log in Group.PlanInfo.HistoryWinLog)
            {
                if (Log.GameNum.Count > 0)
                {
                    // LoationIndex is 1-based, so position 1 reads GameNum[0].
                    int index = Log.GameNum[Group.LoationIndex - 1];
                    if (S_GameType == GameType.北京赛车)
                    {
                        // Matching uses the last digit here, so 北京赛车 numbers ending in the same
                        // digit remove the same candidate.
                        if (GlistAllNum.Contains(index % 10))
                        {
                            GlistAllNum.Remove(index % 10);
                        }
                    }
                    else
                    {
                        if (GlistAllNum.Contains(index))
                        {
                            GlistAllNum.Remove(index);
                        }
                    }
                }
            }



            string Loation = GameTools.GetLocationChinese(S_GameType, Group.LoationIndex);//获取位置
            // Bets are built only when at least NoApperNum numbers remain. Otherwise nothing is
            // added, O_LostBetContent keeps whatever it held before, and the method still returns
            // an empty list.
            if (GlistAllNum.Count >= Group.NoApperNum)
            {

                if (Group.PlanInfo.O_GroupExpandInfo.NoWinnBetList == null)
                {
                    Group.PlanInfo.O_GroupExpandInfo.NoWinnBetList = new Dictionary<int, Struct_NoWinnInfo>();
                }
                // Each combination holds NoApperNum of the remaining numbers; in the example
                // above, seven candidates taken two at a time would give 21 combinations, each
                // becoming its own bet.
                List<int[]> PZlist = PermutationAndCombination<int>.GetCombination(GlistAllNum.ToArray(), Group.NoApperNum);//开始计算长度的个数
                // The group's bet content is replaced on each run that reaches this point, not
                // appended to across calls.
                Group.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
                foreach (int[] temp in PZlist)
                {
                    List<string> UserBetList = new List<string>();



                    foreach (int num in temp)
                    {
                        if (S_GameType == GameType.北京赛车)
                        {
                            // A digit is expanded back to every number in the game's range ending
                            // in that digit, each written as location text, a space and the
                            // number.
                            foreach (var pk10Numindex in Tools.GetGameScopeNum(S_GameType))
                            {
                                if (pk10Numindex % 10 == num)
                                {
                                    UserBetList.Add(Loation + " " + pk10Numindex);
                                }
                            }
                        }
                        else
                        {
                            UserBetList.Add(Loation + " " + num);
                        }

                    }

                    // Under 特投, a combination whose comma-joined bet text equals one already
                    // recorded in NoWinnBetList is skipped, so the same numbers are not recorded
                    // twice; other modes record every combination.
                    bool IsNext = false;

                    //特投判断重复计算
                    if (S_QQGconf == QiQiGunConf.特投)
                    {
                        string betContent = Tu_string.JoinList(UserBetList, ",");
                        foreach (var WinnItem in Group.PlanInfo.O_GroupExpandInfo.NoWinnBetList)
                        {
                            string betContentNo = Tu_string.JoinList(WinnItem.Value.BetList, ",");
                            if (betContentNo == betContent)
                            {
                                IsNext = true;
                                break;
                            }
                        }
                    }
                    if (IsNext == false)
                    {
                        // The stake is the first entry of the group's CutContent, parsed as a
                        // double, and the bet targets the current issue with the combination's
                        // strings.
                        var BetStructuserBetList = new GameTools().CreateUserBetStruct(S_GameType, "", planItem.GameIndex, Group.PlanInfo,
                     Tu_string.TryParseDouble(Group.PlanInfo.BetMoney.CutContent.First()), UserBetList, 1);



                        //组合计算号码
                        Group.PlanInfo.O_LostBetContent.AddRange(BetStructuserBetList);

                        // The next key is the current entry count. If entries have been removed,
                        // that count can already be in use (keys 0 and 2 give a count of 2), so a
                        // random key from Tu_string is drawn instead.
                        int addwinssnum = Group.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Count;
                        if (Group.PlanInfo.O_GroupExpandInfo.NoWinnBetList.ContainsKey(addwinssnum))
                        {
                            addwinssnum = Tu_string.TryParseInt(Tu_string.GetRandomScopeNum());
                        }
                        // The record stores a new list of the bet strings, so later changes to
                        // UserBetList do not reach it, along with the CopyThisInfo result of the
                        // group's money settings.
                        Group.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Add(addwinssnum, new Struct_NoWinnInfo()
                        {
                            UserPost = ExpandInfo.UserPort,
                            BetList = new List<string>(UserBetList),
                            BetMoney = Group.PlanInfo.BetMoney.CopyThisInfo(true),
                            NoWinBetData = new List<Struct_UserBet>()
                        });


                    }


                }
            }
            // The return value carries no bets; they are left on the group's O_LostBetContent and
            // NoWinnBetList.
            return new List<string>();
        }
        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }



        private bool S_OpenState_ = false;
        /// <summary>
        /// 方案状态,控制是否禁用
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }



        private bool WinningStop_ = false;
        /// <summary>
        /// 是否停止其他方案运算
        /// </summary>
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_ = null;
        /// <summary>
        /// 保存上次投注结果数据
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }

        private string O_LastBetDataResultGameIndex_ = null;

        private string O_LastBetDataResultGameIndex
        {
            get { return O_LastBetDataResultGameIndex_; }
            set { O_LastBetDataResultGameIndex_ = value; }
        }


        /// <summary>
        /// 重置下注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double BetMoney = 0; //下注金额的总额
            // Calls ResetContent on every group's money settings; the total is never added to, so
            // the method returns 0.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return BetMoney;
        }



        public BetPlanType R_PlanType
        {
            get { return BetPlanType.多组方案_独立定投; }
        }

        /// <summary>
        /// 支持的玩法列表
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built per read, so edits to it do not change the supported set.
                return new List<GameType>() { 
                GameType.分分彩,
                GameType.重庆时时彩,
                GameType.北京赛车,
                GameType.快乐彩
                
                };
            }
        }

        private GameType S_GameType_;

        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }




    }


    /// <summary>
    /// One independent group of the plan. Its position, window and combination size drive
    /// CreateBetContent, and PlanInfo holds its runtime state, money settings and draw history.
    /// SetConf(PlanInfo) matches groups by PlanInfo.S_GroupName.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private int GroupIndex_ = 0;
        /// <summary>
        /// 组合ID标记
        /// </summary>
        public int GroupIndex
        {
            get { return GroupIndex_; }
            set { GroupIndex_ = value; }
        }

        #region 独立方案
        /// <summary>
        /// Read as a 1-based index into each draw's GameNum, and passed to GetLocationChinese to
        /// label bets.
        /// </summary>
        private int LoationIndex_ = 0;
        /// <summary>
        /// 指定位置
        /// </summary>
        public int LoationIndex
        {
            get { return LoationIndex_; }
            set { LoationIndex_ = value; }
        }
        /// <summary>
        /// Size of each bet combination, and the fewest absent numbers needed before any bets are
        /// made.
        /// </summary>
        private int NoApperNum_ = 0;
        /// <summary>
        /// 指定不出现的次数
        /// </summary>
        public int NoApperNum
        {
            get { return NoApperNum_; }
            set { NoApperNum_ = value; }
        }
        /// <summary>
        /// Passed to GetInGameIndexLastWinnLog as the span of draws to inspect for absent numbers.
        /// </summary>
        private int MinNoApperGameIndexNum_ = 0;
        /// <summary>
        /// 指定在多少期内不出现
        /// </summary>
        public int MinNoApperGameIndexNum
        {
            get { return MinNoApperGameIndexNum_; }
            set { MinNoApperGameIndexNum_ = value; }
        }

        #endregion

        /// <summary>
        /// 组合方案信息
        /// </summary>
        private Struct_PlanGroup PlanInfo_ = null;

        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }
    }



    /// <summary>
    /// Plain holder of an enabled flag, a number and a list of bet strings, with no behavior of its
    /// own.
    /// </summary>
    public class LoationInfo
    {
        private bool OpenState_ = false;

        public bool OpenState
        {
            get { return OpenState_; }
            set { OpenState_ = value; }
        }
        private int openNum_ = 0;

        public int openNum
        {
            get { return openNum_; }
            set { openNum_ = value; }
        }
        private List<string> BetNums_ = null;

        public List<string> BetNums
        {
            get { return BetNums_; }
            set { BetNums_ = value; }
        }
    }
}
