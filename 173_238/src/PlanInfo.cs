/*
 * Implements a tracking-bet plan: it holds the plan's settings, turns them into XML and merges
 * settings read back from XML, and builds bet strings for each group. GetBetData creates a
 * Template_GroupAlone the first time it is called and registers CreateBetContent as its callback,
 * so the template drives the per-group work. CreateBetContent reads the group's win history
 * through GameTools, finds where the tracked number appeared, and maps the current draw's number
 * at that position to configured bet numbers. Properties marked XmlIgnore hold runtime state and
 * stay out of the serialized configuration.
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

namespace _238_普通号码追踪开位投某 {
    public class PlanInfo : IPlanBet {
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// Every read builds a new UC_PlanConf, initializes it for PK10 and overwrites the stored
        /// field, so callers never share a control instance.
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control {
            get {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);

                return UC_Control_;
            }
        }
        public string R_PlanGUID {
            get {
                return "{6F26B615-96B8-40B9-B3A1-89BD233476AC}";
            }
        }
        public string R_PlanName {
            get {
                return "普通号码追踪开位投某";
            }
        }
        public string R_Versions {
            get {
                return "1.0";
            }
        }
        public int S_MonitorGameIndex { get; set; }
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// Serializes this whole object, so only public members without XmlIgnore reach the XML
        /// that SetConf(string, bool) later reads.
        /// </summary>
        public string GetConf() {
            string S_ret = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return S_ret;
        }
        /// <summary>
        /// Copies the scalar settings from info and merges its groups by S_GroupName: a matching
        /// group is updated in place, and an unmatched one is appended as the same object held by
        /// info.
        /// </summary>
        public void SetConf(PlanInfo info) {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null) {
                if (ExpandInfo == null) {
                    ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (ExpandInfo == null) {
                ExpandInfo = new OpenForYouyi.PlanExpandInfo();
            }
            if (info.ExpandInfo != null) {
                ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }
            if (ListGroup == null) {
                ListGroup = new List<PlanGroup>();
            }
            // Example: existing groups "A" and "B" plus incoming "B" and "C" leave A untouched,
            // update B and add C.
            foreach (var item in info.ListGroup) {
                var getInfo = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (getInfo != null) {
                    getInfo.PlanInfo.SetConf(item.PlanInfo);
                    getInfo.FollowNum = item.FollowNum;
                    getInfo.OpenNumToBetNum = new List<LoationInfo>(item.OpenNumToBetNum);
                    getInfo.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    getInfo.GroupIndex = item.GroupIndex;
                } else {
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Returns the deserialized object in every case. It merges into this instance only when
        /// deserialization succeeds, Initialize is false and the plan names match.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize) {
            PlanInfo retInfo = new PlanInfo();
            retInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, retInfo);
            if (retInfo == null) {
                return retInfo;
            }
            if (Initialize) {
                return retInfo;
            }
            // A name mismatch shows a message and skips the merge, so settings from another plan
            // never overwrite this one.
            if (retInfo.R_PlanName != R_PlanName) {
                MessageBox.Show("不可以在不同方案之间保存!");
                return retInfo;
            }
            SetConf(retInfo);
            return retInfo;
        }
        string S_Index_;
        /// <summary>
        /// A null or whitespace-only stored value reads back as the fixed default label.
        /// </summary>
        public string S_Index {
            get {
                if (string.IsNullOrWhiteSpace(S_Index_)) {
                    return "方案328";
                }
                return S_Index_;
            }
            set {
                S_Index_ = value;
            }
        }
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// Built fresh on each read, so adding to the returned list does not change ListGroup. It
        /// is empty when ListGroup is null.
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList {
            get {
                if (ListGroup == null) {
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { get; set; }
        GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools {
            get {
                if (Tools_ == null) {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// The template is created only once, so the callback registration runs only on the first
        /// call.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem) {
            if (TemplatePlan == null) {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            var retData = TemplatePlan.GetBetData(planItem, this);
            return retData;
        }

        /// <summary>
        /// Returns null when the win log cannot be read and an empty list when the tracked number
        /// is absent from the last history entry. Otherwise it returns one string per mapped bet
        /// number.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group) {
            var itemGroup = group as PlanGroup;
            var winList = itemGroup.Winhistory;
            // The history list is passed by ref and stored back on the group only after a
            // successful read.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winList, 2, true, SortOrder.Descending)) {
                return null;
            }
            itemGroup.Winhistory = winList;
            List<string> betList = new List<string>();
            // One-based position of FollowNum in the current draw, used only for the location
            // label. Example: draw [3,7,1] with FollowNum 7 gives index 1 plus 1, which is
            // position 2. An absent number gives -1 plus 1, which is 0.
            int idx = planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum) + 1;
            string loationStr = GameTools.GetLocationChinese(S_GameType, idx);
            // Zero-based position of FollowNum in the last entry of the history list. This
            // position, not idx, selects the number that is looked up.
            int lastIdx = itemGroup.Winhistory.Last().GameNum.FindIndex(a => a == itemGroup.FollowNum);
            if (lastIdx < 0) {
                return betList;
            }
            // Example: a last history entry of [5,2,7] with FollowNum 7 gives lastIdx 2. A draw of
            // [3,7,1] then gives targetNum 1, which is matched against openLoation.
            var targetNum = planItem.WinningNums[lastIdx];
            var loacha = itemGroup.OpenNumToBetNum.Find(a => a.openLoation == targetNum);
            if (loacha != null) {
                loacha.BetNums.ForEach(n => betList.Add(loationStr + " " + GameTools.FormatBallNum(S_GameType, n, false)));
            }
            return betList;
        }
        public string Help() {
            return "";
        }
        public bool S_OpenState { get; set; }
        public bool WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// Resets each group's bet amount and always returns 0.0.
        /// </summary>
        public double ResetBetMoney() {
            double retMoney = 0.0;
            foreach (var item in ListGroup) {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return retMoney;
        }

        public BetPlanType R_PlanType {
            get {
                return BetPlanType.追号;
            }
        }

        public List<GameType> R_SupportGame {
            get {
                return new List<GameType> { GameType.PK10, GameType.CQSSC, GameType.free_pk10 };
            }
        }
        public GameType S_GameType { get; set; }
    }
    [Serializable]
    public class PlanGroup : IPlanGroup {
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        public int GroupIndex { get; set; }//组索引
        public int FollowNum { get; set; }//跟踪号码
        public List<LoationInfo> OpenNumToBetNum { get; set; }//跟踪号码对应要投注位置
        /// <summary>
        /// Runtime-only history filled in by CreateBetContent, and not persisted with the group.
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory { get; set; }
    }

    /// <summary>
    /// Maps one number read from the current draw (openLoation) to the bet numbers placed when that
    /// number is found.
    /// </summary>
    public class LoationInfo {
        public bool OpenState { get; set; }
        /// <summary>
        /// 开奖位置
        /// </summary>
        public int openLoation { get; set; }
        /// <summary>
        /// 投注号码
        /// </summary>
        public List<string> BetNums { get; set; }
    }
}
