/*
 * Implements a pk10 betting plan. GetBetData lazily builds a Template_GroupAlone and sets
 * CreateBetContent as its OnCreateBetContent handler. For each PlanGroup, CreateBetContent fetches
 * draw history and keeps the numbers drawn at the group's chosen positions in the first history
 * entry that also appear at those positions in the last entry. It then stakes each kept number on
 * every BetLocation position. The stake comes from per-group state (LastBetNum, HasDouble,
 * MarkMoney, O_LostBetMoney) scaled by BetDouble and floored at StartMoney. GetConf and SetConf
 * move settings through XML, merging groups by S_GroupName.
 */
using System.Linq;

namespace _225_位置互补比对_Plan
{
    public class PlanInfo : OpenForYouyi.IPlanBet
    {

        #region 私有参数

        private OpenForYouyi.I_UC_control UC_Control_;

        private OpenForYouyi.GameType gameType_;

        private int monitorGameIndex_;

        private OpenForYouyi.PlanExpandInfo expandInfo_;

        private OpenForYouyi.BetPlanMode planMode_;

        private OpenForYouyi.QiQiGunConf qqgConf_;

        private double getMoneyEnd_;

        private double lostMoneyEnd_;

        private bool openState_;

        private bool winningStop_;

        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForYouyi.StructY.Struct_UserBet>> lastBetDataResult_;

        private System.Collections.Generic.List<PlanGroup> listGroup_;

        private OpenForYouyi.GameTools gameTools_;

        private double startMoney_;

        private double betDouble_;

        private int maxDouble_;

        private OpenForYouyi.Template.Template_GroupAlone templatePlan_;

        private string S_Index_ = "方案225";

        #endregion

        #region 实现接口

        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Builds and initializes a new control for pk10 on every read, replacing whatever
                // UC_Control_ held before.
                this.UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.pk10);
                return this.UC_Control_;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public System.Collections.Generic.List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                // Only pk10 is listed, matching the game the control above is initialized for.
                return new System.Collections.Generic.List<OpenForYouyi.GameType> {OpenForYouyi.GameType.pk10};
            }
        }

        public OpenForYouyi.GameType S_GameType
        {
            get
            {
                return this.gameType_;
            }
            set
            {
                this.gameType_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string R_PlanGUID
        {
            get
            {
                return "{46D28270-4607-4608-B761-A720C36C7826}";
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string R_PlanName
        {
            get
            {
                return "位置互补比对";
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.Bet;
            }
        }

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

        [System.Xml.Serialization.XmlIgnore()]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        public int S_MonitorGameIndex
        {
            get
            {
                return this.monitorGameIndex_;
            }
            set
            {
                this.monitorGameIndex_ = value;
            }
        }

        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get
            {
                return this.expandInfo_;
            }
            set
            {
                this.expandInfo_ = value;
            }
        }

        public string GetConf()
        {
            var con = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return con;
        }

        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get
            {
                return this.planMode_;
            }
            set
            {
                this.planMode_ = value;
            }
        }

        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get
            {
                return this.qqgConf_;
            }
            set
            {
                this.qqgConf_ = value;
            }
        }

        public double S_GetMoneyEnd
        {
            get
            {
                return this.getMoneyEnd_;
            }
            set
            {
                this.getMoneyEnd_ = value;
            }
        }

        public double S_LostMoneyEnd
        {
            get
            {
                return this.lostMoneyEnd_;
            }
            set
            {
                this.lostMoneyEnd_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public System.Collections.Generic.List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list, so adding to or removing from the result leaves ListGroup
                // unchanged. A null ListGroup gives an empty list.
                if (ListGroup == null)
                {
                    return new System.Collections.Generic.List<OpenForYouyi.IPlanGroup>();
                }
                else
                    return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }

        public bool S_OpenState
        {
            get
            {
                return openState_;
            }
            set
            {
                openState_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool WinningStop
        {
            get
            {
                return this.winningStop_;
            }
            set
            {
                this.winningStop_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return this.lastBetDataResult_;
            }
            set
            {
                this.lastBetDataResult_ = value;
            }
        }

        #endregion

        #region 其他参数

        public System.Collections.Generic.List<PlanGroup> ListGroup
        {
            get
            {
                return this.listGroup_;
            }
            set
            {
                this.listGroup_ = value;
            }
        }

        private OpenForYouyi.GameTools Tools_
        {
            get
            {
                return this.gameTools_;
            }
            set
            {
                this.gameTools_ = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Created on first read and reused afterwards.
                if ((Tools_ == null))
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }

        public double StartMoney
        {
            get
            {
                return this.startMoney_;
            }
            set
            {
                this.startMoney_ = value;
            }
        }

        public double BetDouble
        {
            get
            {
                return this.betDouble_;
            }
            set
            {
                this.betDouble_ = value;
            }
        }

        public int MaxDouble
        {
            get
            {
                return this.maxDouble_;
            }
            set
            {
                this.maxDouble_ = value;
            }
        }

        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get
            {
                return this.templatePlan_;
            }
            set
            {
                this.templatePlan_ = value;
            }
        }

        #endregion

        #region 实现

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // Built once on the first call, with OnCreateBetContent set to CreateBetContent so the
            // bet strings come from this class's group logic.
            if ((TemplatePlan == null))
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when the history lookup fails and an empty list when no number qualifies.
        /// Otherwise it returns one "position number$stake" string per BetLocation position and per
        /// number.
        /// </summary>
        private System.Collections.Generic.List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup plan_group = (PlanGroup)group;
            System.Collections.Generic.List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory = plan_group.Winhistory;
            // Winhistory is passed by ref and stored back on the group below. A false result ends
            // the round before any group state changes.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, plan_group.PlanInfo, ref Winhistory, 2, true, System.Windows.Forms.SortOrder.Descending))
            {
                return null;
            }
            plan_group.Winhistory = Winhistory;
            // Added before the no-bet check, so it accumulates even in rounds where nothing is
            // bet.
            plan_group.MarkMoney += plan_group.PlanInfo.O_LastBetMarkMoney;
            var betList = new System.Collections.Generic.List<string>();
            // nums come from the first history entry and last_nums from the last entry, each read
            // at both position sets.
            var nums1 = Tools.GetLocationWinningNums(Winhistory.First().GameNum, plan_group.SelectIndex_1);
            var nums2 = Tools.GetLocationWinningNums(Winhistory.First().GameNum, plan_group.SelectIndex_2);
            
            var last_nums1 = Tools.GetLocationWinningNums(Winhistory.Last().GameNum, plan_group.SelectIndex_1);
            var last_nums2 = Tools.GetLocationWinningNums(Winhistory.Last().GameNum, plan_group.SelectIndex_2);
            var betNums = new System.Collections.Generic.List<int>();
            // Keeps each number from the first entry's two position sets that also appears in
            // either set of the last entry. Example: nums1 {3}, nums2 {7}, last_nums1 {7},
            // last_nums2 {1} gives betNums {7}. A number found in both nums1 and nums2 is added
            // twice, which is why Distinct follows.
            nums1.ForEach(a =>
                          {
                              if (last_nums1.Contains(a) || last_nums2.Contains(a))
                              {
                                  betNums.Add(a);
                              }
                          });
            nums2.ForEach(a =>
                          {
                              if (last_nums1.Contains(a) || last_nums2.Contains(a))
                              {
                                  betNums.Add(a);
                              }
                          });
            // Returning here leaves HasDouble, LastBetNum and O_LostBetMoney untouched, so the
            // doubling sequence resumes on the next round that bets.
            if (betNums.Count < 1)
            {
                return betList;
            }
            betNums = betNums.Distinct().ToList();
            // 倍投操作
            if (plan_group.MarkMoney > 0 || plan_group.HasDouble >= this.MaxDouble)
            {
                // Reached when MarkMoney has turned positive or HasDouble has hit MaxDouble.
                // Zeroing O_LostBetMoney makes the stake computed below fall to StartMoney,
                // starting a new sequence with HasDouble back at 1.
                plan_group.PlanInfo.O_LostBetMoney = 0;
                plan_group.MarkMoney = 0;
                plan_group.HasDouble = 0;
            }
            plan_group.HasDouble += 1;

            // Per-number stake is the previous number count times the previous stake times
            // BetDouble. Example: LastBetNum 3, O_LostBetMoney 2 and BetDouble 2 give 12, which
            // stays 12 with StartMoney 5. After a reset the product is 0, so 5 is used.
            double betMoney = plan_group.LastBetNum * plan_group.PlanInfo.O_LostBetMoney * this.BetDouble;
            if (betMoney < StartMoney)
            {
                betMoney = StartMoney;
            }
            // Saved as this round's stake. LastBetNum is updated only after the product is
            // computed, so the product uses the previous count.
            plan_group.PlanInfo.O_LostBetMoney = betMoney;

            plan_group.LastBetNum = betNums.Count;
            // 组合投注数据
            plan_group.BetLocation.ForEach(a =>
            {
                // Each position is named through GetLocationChinese and paired with every number
                // at the same stake, so 2 positions and 3 numbers give 6 strings.
                var locationCN = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, a);
                foreach (var num in betNums)
                {
                    betList.Add(locationCN + " " + num + "$" + betMoney + "");
                }
            });
            return betList;
        }

        /// <summary>
        /// 重设投注方式
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Calls ResetContent on each group's BetMoney and always returns 0. ListGroup must not
            // be null.
            double num = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return num;
        }

        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            var config = new PlanInfo();
            // Deserializes into a fresh object, so this instance stays unchanged until the checks
            // below pass.
            config = ((PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, config));
            if (config == null)
            {
                return config;
            }
            // With Initialize set, the parsed object is returned as is and nothing is copied into
            // this instance.
            if (Initialize)
            {
                return config;
            }
            // 首先验证方案名
            if (config.R_PlanName != this.R_PlanName)
            {
                // On a name mismatch, shows a message and returns the parsed config without
                // applying it.
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return config;
            }
            SetConf(config);
            return config;
        }

        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo only when the source has one. A null source
            // leaves the current value in place.
            if (info.ExpandInfo != null)
            {
                if ((this.ExpandInfo == null))
                {
                    this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.StartMoney = info.StartMoney;
            this.BetDouble = info.BetDouble;
            this.MaxDouble=info.MaxDouble;
            // Created if missing so the merge below always has a list to search.
            if (this.ListGroup == null)
            {
                this.ListGroup = new System.Collections.Generic.List<PlanGroup>();
            }
            PlanGroup plan_group;
            // Groups are matched by S_GroupName. A match gets its PlanInfo settings and new copies
            // of the three index lists, while its runtime state such as MarkMoney and HasDouble is
            // kept. An unmatched group is added as the same object. Groups absent from info are
            // kept. A null info.ListGroup or a null index list throws.
            foreach (var item in info.ListGroup)
            {
                plan_group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (plan_group != null)
                {
                    plan_group.PlanInfo.SetConf(item.PlanInfo);
                    plan_group.SelectIndex_1 =new System.Collections.Generic.List<int>(item.SelectIndex_1);
                    plan_group.SelectIndex_2 = new System.Collections.Generic.List<int>(item.SelectIndex_2);
                    plan_group.BetLocation = new System.Collections.Generic.List<int>(item.BetLocation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            // Shows a fixed message box and returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }

        #endregion

    }
}
