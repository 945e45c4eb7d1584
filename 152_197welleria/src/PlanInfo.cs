/*
 * Builds the per-draw bet lines for a chase-betting plan and keeps its settings, which are saved
 * and restored as XML. GetBetData hands each draw to a Template_GroupAlone, which calls back into
 * CreateBetContent with a PlanGroup. That method reads the number drawn at the group's position
 * and checks last round's pending WaitBet lines against the draw, dropping finished or winning
 * ones. It then opens a new WaitBet for every enabled LoationInfo whose openNum matches the draw,
 * and emits one line per started WaitBet. State is carried between draws only through each group's
 * WaitBetList, which is left out of the saved XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.Windows.Forms;

using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;

/// <summary>
/// welleria_期期滚_PK10_SSC_NC_KLC
/// </summary>
namespace _197_welleria_期期滚
{
    #region Info信息类
    /// <summary>
    /// 方案信息类
    /// </summary>
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        private OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// Backing value for S_Index; when it is blank the getter substitutes a default label.
        /// </summary>
        private string S_Index_;
        private int S_MonitorGameIndex_;
        private OpenForYouyi.PlanExpandInfo ExpandInfo_;
        private OpenForYouyi.BetPlanMode S_PlanMode_;
        private OpenForYouyi.QiQiGunConf S_QQGconf_;
        private double S_GetMoneyEnd_;
        private double S_LostMoneyEnd_;
        private List<PlanGroup> ListGroup_;
        private OpenForYouyi.GameTools Tools_;
        private double MarkMoney_;
        private Template_GroupAlone TemplatePlan_;
        private bool S_OpenState_;
        private bool WinningStop_;
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        private OpenForYouyi.GameType S_GameType_;

        #region 方案界面和识别标识
        /// <summary>
        /// Each read creates and returns a new UC_PlanConf initialised for PK10, whatever
        /// S_GameType holds; the field only keeps the most recent instance.
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.PK10);
                return this.UC_Control_;
            }
        }
        public string R_PlanGUID
        {
            get
            {
                return "{2FBD6F8A-AD2E-4FFA-8284-859F60322914}";
            }
        }

        public string R_PlanName
        {
            get
            {
                return "welleria_期期滚";
            }
        }

        public string R_Versions
        {
            get
            {
                return "1.2";
            }
        }
        #endregion

        #region 方案配置的“保存和读取”方法 及 对象引用
        /// <summary>
        /// 保存方案配置项信息
        /// </summary>
        /// <returns>返回保存状态</returns>
        public string GetConf()
        {
            string dataStr;
            // Serialises the whole plan, including ListGroup. Members marked XmlIgnore, such as
            // each group's WaitBetList, are not stored, so pending chases are not saved.
            dataStr = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return dataStr;
        }
        /// <summary>
        /// 方案的配置将发语句
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public void SetConf(PlanInfo info)
        {
            // Merges another plan's settings into this instance rather than replacing it, so
            // groups already in ListGroup keep their runtime WaitBetList across a reload.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            // Ensures ExpandInfo is non-null after the merge even when the incoming plan had none;
            // SameCutMoney is copied only when it did.
            if (this.ExpandInfo == null)
            {
                ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
            {
                ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }

            if (this.ListGroup == null) ListGroup = new List<PlanGroup>();
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A matched group is updated in place; groups
                // here with no match in info are left untouched.
                PlanGroup existing = this.ListGroup.Find(m => m.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (existing != null)
                {
                    existing.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    existing.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    existing.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    existing.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;

                    existing.LoationIndex = item.LoationIndex;
                    // Builds a new list, but the LoationInfo objects inside are the same instances
                    // as in info, so later edits through either plan affect both.
                    existing.BetContent = new List<LoationInfo>(item.BetContent);
                    existing.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    existing.GroupIndex = item.GroupIndex;
                }
                else
                {
                    // Unmatched incoming groups are added as the same objects, not as copies.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 提供方案的配置信息导入
        /// </summary>
        /// <param name="confXml">配置内容</param>
        /// <returns>返回导入状态</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The deserialiser fills and returns a fresh PlanInfo; a null result is handed back to
            // the caller unchanged.
            PlanInfo obj = new PlanInfo();
            obj = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, obj);

            if (obj == null)
            {
                return obj;
            }

            // In initialise mode the parsed plan is returned as is, and this instance is not
            // modified.
            if (Initialize)
            {
                return obj;
            }
            if (obj.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return obj;
            }

            ///重设置方案
            SetConf(obj);

            return obj;
        }
        #endregion

        #region  ->属性
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace-only value reads as "方案197". That label also
                // prefixes the log message in CreateBetContent.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案197";
                }
                return S_Index_;
            }

            set
            {
                S_Index_ = value;
            }
        }

        public int S_MonitorGameIndex
        {
            get { return this.S_MonitorGameIndex_; }
            set { this.S_MonitorGameIndex_ = value; }
        }

        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get { return this.ExpandInfo_; }
            set { this.ExpandInfo_ = value; }
        }
        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get { return this.S_PlanMode_; }
            set { this.S_PlanMode_ = value; }
        }



        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get { return this.S_QQGconf_; }
            set { this.S_QQGconf_ = value; }
        }
        /// <summary>
        /// 盈利目标值
        /// </summary>
        public double S_GetMoneyEnd
        {
            get
            {
                return this.S_GetMoneyEnd_;
            }
            set
            {
                this.S_GetMoneyEnd_ = value;

            }
        }

        /// <summary>
        /// 亏损目标值
        /// </summary>
        public double S_LostMoneyEnd
        {
            get
            {
                return this.S_LostMoneyEnd_;
            }
            set
            {
                this.S_LostMoneyEnd_ = value;
            }
        }
        /// <summary>
        /// Returns a new list typed to the interface, so adding to or removing from it does not
        /// change ListGroup; a null ListGroup yields an empty list.
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                return this.ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }

        /// <summary>
        /// Serialised list of bet groups. Each group carries its drawn-position index, trigger
        /// rules and money settings.
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return this.ListGroup_; }
            set { this.ListGroup_ = value; }
        }


        private OpenForYouyi.GameTools Tools_1
        {
            get { return Tools_; }
            set { Tools_ = value; }
        }
        /// <summary>
        /// GameTools instance created on first use and excluded from XML.
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                if (this.Tools_1 == null)
                {
                    this.Tools_1 = new OpenForYouyi.GameTools();
                }
                return this.Tools_1;
            }
        }

        public double MarkMoney
        {
            get { return this.MarkMoney_; }
            set { this.MarkMoney_ = value; }
        }

        /// <summary>
        /// Template created lazily in GetBetData and reused on later draws.
        /// </summary>
        private Template_GroupAlone TemplatePlan
        {
            get { return TemplatePlan_; }
            set { TemplatePlan_ = value; }
        }
        #endregion

        #region***方案的投注数据从这里出来*********
        public Dictionary<string, List<Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The template is built once and given CreateBetContent as its content callback, so
            // every later draw reuses the same template and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);

        }

        /// <summary>
        ///创建 并返回用户下注内容
        ///此示例,第一复式组属性为定返回用户所下注的数字号码
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // The callback expects the PlanGroup type from this file; any other IPlanGroup
            // implementation fails the cast.
            PlanGroup group1 = (PlanGroup)group;
            string DisposeName = this.S_Index + "取指定位置号码";
            List<string> RList = new List<string>();

            // Takes the number drawn at the group's LoationIndex; only the first returned value is
            // used below.
            List<int> list = Tools.GetLocationWinningNums(planItem.WinningNums, new List<int>() { group1.LoationIndex });
            // With no number available, the method logs an error and returns no lines, and it
            // leaves WaitBetList untouched for this draw.
            if (list.Count < 1)
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.Error, "[{0}]  注意!取到的位置号码为0个.可能因为期期滚选项和重复过滤没有得到开奖号码.", DisposeName);
                return RList;
            }

            // First phase: judges the lines emitted on the previous draw against this draw's
            // result. It must run before the third phase, because that phase clears
            // LastBetContent.
            if (group1.WaitBetList != null && group1.WaitBetList.Count > 0)
            {
                #region 开启高倍追投检测
                // Survivors are collected in a separate list, so removals do not disturb the
                // foreach over WaitBetList. Each entry is added and then removed again if it is
                // finished.
                List<WaitBet> tt = new List<WaitBet>();
                foreach (WaitBet item in group1.WaitBetList)
                {
                    WaitBet wb1 = (WaitBet)item;
                    tt.Add(wb1);
                    // A wait bet whose money sequence reports IsCutEnd is dropped without being
                    // judged, at the else branch below.
                    if (!wb1.BetMoney.IsCutEnd)
                    {  //还没有截止
                        // Rebuilds the bets from the text lines stored last round so they can be
                        // passed to the win check.
                        List<Struct_UserBet> userBets = Tools.CreateUserBetStruct(this.S_GameType, planItem, group1.PlanInfo, 10, wb1.LastBetContent);



                        #region 验证中奖情况
                        ///1-1 验证注单是否中奖
                        bool ReuslstWin = Tools.JudgeBetIsWinning(new OpenForYouyi.StructY.Struct_JudgeBetIsWinItem()
                        {
                            betContent = userBets,
                            gameType = this.S_GameType,
                            LostWinningNums = planItem.WinningNums,
                            oddsValue = -1,
                            trySyncOrdds = false
                        }).WinnResult;
                        #endregion
                        // LastIsWin feeds the money step in the third phase, while HsWin is only
                        // ever set to true here.
                        wb1.LastIsWin = ReuslstWin;
                        if (ReuslstWin)
                        {
                            wb1.HsWin = true;
                        }
                        // Drops the entry once GroupIndex has passed the last stage; otherwise it
                        // is dropped on a win. With three stages, GroupIndex 3 gives 4 > 3 and the
                        // entry is removed, while GroupIndex 2 gives 3 > 3, false, so it is kept
                        // unless it won.
                        if ((wb1.GroupIndex + 1) > wb1.BetGroup.Count)
                        {
                            tt.Remove(wb1);

                        }
                        else if (ReuslstWin)
                        {
                            bool rr = tt.Remove(wb1);
                        }
                    }
                    else
                    {
                        tt.Remove(wb1);
                    }
                }
                // Replaces the pending list with the survivors.
                group1.WaitBetList = tt;
                #endregion
            }

            // Second phase: k is the drawn number that triggers new wait bets.
            int k = list.First();
            string locat = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, group1.LoationIndex);
            foreach (var item in group1.BetContent)
            {
                // A rule opens a new chase only when it is enabled and its openNum equals the
                // number drawn at this position.
                if (item.OpenState && item.openNum == k)
                {
                    List<Struct_InWinContentCutMode> betGroup = new List<Struct_InWinContentCutMode>();
                    var tt2 = new Struct_InWinContentCutMode();
                    // The new wait bet gets a copy of the group's money settings, and then the
                    // group's own money content is reset.
                    tt2.SetConf(group1.PlanInfo.BetMoney, false);
                    group1.PlanInfo.BetMoney.ResetContent();
                    if (group1.WaitBetList == null)
                    {
                        group1.WaitBetList = new List<WaitBet>();
                    }
                    /////拆分字符串
                    string tt = item.BetContet;
                    // BetContet is split on "-" into ordered stages, each turned into a CutContent
                    // list with CutMode One. For example, "A-B-C" yields three stages played in
                    // that order, and the new WaitBet records k as its CheckNum.
                    Class_tools.Tu_string.ObjectToListString(tt, "-").ForEach(part =>
                    {
                        betGroup.Add(new Struct_InWinContentCutMode() { CutContent = Class_tools.Tu_string.ObjectToListString(part), CutMode = GroupCutMode.One });
                    });
                    ///创建追投对象
                    group1.WaitBetList.Add(new WaitBet() { BetMoney = tt2, BetGroup = betGroup, CheckNum = k });
                }
            }

            //////处理再投数据
            if (group1.WaitBetList != null)
            {
                // Third phase: x is the 1-based position in WaitBetList and goes up for every
                // entry, including ones that emit nothing. With three entries where the second has
                // not started, the rows are tagged {1} and {3}.
                int x = 1;
                string locationName = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, group1.LoationIndex);
                foreach (var item in group1.WaitBetList)
                {
                    WaitBet wb = (WaitBet)item;
                    // Cleared each draw, so the next draw's first phase judges only what is
                    // emitted now.
                    wb.LastBetContent = new List<string>();
                    // 截止了
                    if (wb.BetGroup[wb.GroupIndex].IsCutEnd)
                    {
                        // When the current stage reports IsCutEnd, the chase moves to the next
                        // stage and waits again for its CheckNum to be drawn before betting.
                        wb.GroupIndex += 1;
                        wb.StartBet = false;
                    }
                    ///验证注单是不是当前期的开出号码是不是与当前等待投注项目相等.
                    if (!wb.StartBet)
                    {
                        // LoationIndex is 1-based here; it indexes WinningNums with the value
                        // minus 1.
                        if (wb.CheckNum == planItem.WinningNums[group1.LoationIndex - 1])
                        {
                            wb.StartBet = true;
                        }
                    }
                    
                    if (wb.StartBet)
                    {  //开始投注

                        // The money part follows this wait bet's own sequence and is driven by the
                        // win flag set in the first phase. That flag is false for a newly created
                        // entry.
                        string jingeString = wb.BetMoney.GetDisposeLoation(wb.LastIsWin, planItem.GameIndex);
                        //注单内容
                        if (wb.GroupIndex < wb.BetGroup.Count)
                        {
                            // Takes the current stage's content and formats it for the group's
                            // position.
                            string str2 = wb.BetGroup[wb.GroupIndex].GetDisposeLoation(false, planItem.GameIndex);
                            string content = OpenForYouyi.GameTools.FormatBallNum_ShuangMian(planItem, group1.LoationIndex, str2);

                            wb.LastBetContent.Add(locationName + " " + content);
                            // Each row has the form "position content$money{x}"; the same text
                            // without the money and tag is kept in LastBetContent for next draw's
                            // check.
                            RList.Add(locationName + " " + content + "$" + jingeString + "{" + x + "}");
                        }
                    }
                    x++;
                }

            }

            // Holds one row per started wait bet that still has a stage left; the list is empty
            // when none qualify.
            return RList;

        }
        #endregion


        #region  预留方法
        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState
        {
            get
            {
                return this.S_OpenState_;

            }
            set { this.S_OpenState_ = value; }
        }

        public bool WinningStop
        {
            get { return this.WinningStop_; }
            set { this.WinningStop_ = value; }
        }

        /// <summary>
        /// 方案投注内容字典
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return this.S_lastBetDataResult_;
            }
            set
            {
                this.S_lastBetDataResult_ = value;
            }

        }

        /// <summary>
        /// 重设投注金额,将注单里的投注金额清零
        /// </summary>
        public double ResetBetMoney()
        {
            // Resets the BetMoney content of every group and returns 0.
            double tt = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return tt;
        }

        /// <summary>
        /// Reports the plan as the Complex plan type.
        /// </summary>
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Complex;
            }
        }

        /// <summary>
        /// Games this plan declares it supports.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.PK10, GameType.SSC, GameType.NC, GameType.KLC };
            }
        }
        #endregion


        /// <summary>
        /// The game type used in CreateBetContent for position names, building user bets and
        /// judging wins.
        /// </summary>
        public GameType S_GameType
        {
            get
            {
                return this.S_GameType_;
            }
            set
            {
                this.S_GameType_ = value;
            }
        }





    }
    #endregion


    /// <summary>
    /// One bet group: its shared plan settings, the drawn position it watches, its trigger rules
    /// and the chases it is running.
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup PlanInfo_;

        private int GroupIndex_;
        private int LoationIndex_;
        private List<LoationInfo> BetContent_;
        private List<WaitBet> WaitBetList_;
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get
            {
                return this.PlanInfo_;
            }
            set
            {
                this.PlanInfo_ = value;
            }
        }


        public int GroupIndex
        {
            get { return this.GroupIndex_; }
            set { this.GroupIndex_ = value; }
        }

        /// <summary>
        /// Position of the watched number in the draw, 1-based, as used against WinningNums.
        /// </summary>
        public int LoationIndex
        {
            get { return this.LoationIndex_; }
            set { this.LoationIndex_ = value; }
        }

        public List<LoationInfo> BetContent
        {
            get { return this.BetContent_; }
            set { this.BetContent_ = value; }
        }


        /// <summary>
        /// Runtime chase state. It is excluded from XML, so it starts empty after loading and only
        /// lasts while the instance lives.
        /// </summary>
        [XmlIgnore()]
        public List<WaitBet> WaitBetList
        {
            get { return this.WaitBetList_; }
            set { this.WaitBetList_ = value; }
        }


    }

    /// <summary>
    /// Trigger rule: when it is enabled and openNum is drawn, BetContet supplies the "-"-separated
    /// stages of a new chase.
    /// </summary>
    public class LoationInfo
    {
        private bool OpenState_;
        private int openNum_;
        private string BetContet_;

        public bool OpenState
        {
            get { return this.OpenState_; }
            set { this.OpenState_ = value; }
        }

        public int openNum
        {
            get { return this.openNum_; }
            set { this.openNum_ = value; }
        }

        public string BetContet
        {
            get { return this.BetContet_; }
            set { this.BetContet_ = value; }
        }
    }

    /// <summary>
    /// One pending chase opened by a trigger, with its own money sequence and stage list, and it
    /// advances across draws.
    /// </summary>
    public class WaitBet
    {
        private Struct_InWinContentCutMode BetMoney_;
        private List<Struct_InWinContentCutMode> BetGroup_;

        /// <summary>
        /// Index into BetGroup of the stage being bet.
        /// </summary>
        private int GroupIndex_;
        /// <summary>
        /// Becomes true after any judged win and is not cleared in this file.
        /// </summary>
        private bool HsWin_;
        /// <summary>
        /// Result of the most recent win check.
        /// </summary>
        private bool LastIsWin_;
        /// <summary>
        /// False until CheckNum is drawn at the group's position; it is set back to false whenever
        /// the chase moves to a new stage.
        /// </summary>
        private bool StartBet_;
        /// <summary>
        /// The drawn number that opened this chase and must be drawn again to start betting.
        /// </summary>
        private int CheckNum_;

        /// <summary>
        /// Bet lines emitted on the last draw, judged at the start of the next draw.
        /// </summary>
        private List<string> LastBetContent_;
        public Struct_InWinContentCutMode BetMoney
        {
            get
            {
                return this.BetMoney_;
            }
            set
            {
                this.BetMoney_ = value;
            }
        }

        public List<Struct_InWinContentCutMode> BetGroup
        {
            get { return this.BetGroup_; }
            set { this.BetGroup_ = value; }
        }

        public int GroupIndex
        {
            get { return this.GroupIndex_; }
            set { this.GroupIndex_ = value; }
        }

        public bool HsWin
        {
            get { return this.HsWin_; }
            set { this.HsWin_ = value; }
        }

        public bool LastIsWin
        {
            get { return this.LastIsWin_; }
            set { this.LastIsWin_ = value; }
        }


        public bool StartBet
        {
            get { return this.StartBet_; }
            set { this.StartBet_ = value; }
        }

        public int CheckNum
        {
            get { return this.CheckNum_; }
            set { this.CheckNum_ = value; }
        }

        public List<string> LastBetContent
        {
            get { return this.LastBetContent_; }
            set { this.LastBetContent_ = value; }
        }
    }
}
