/*
 * Builds bets for a follow-bet plan from the last draw. For each group, the numbers at its
 * selected positions are summed, or the two largest are subtracted; the last digit becomes the
 * target, and a 0 becomes 10. GetBetData hands CreateBetContent to a Template_GroupAlone, which
 * calls it back with this plan. Each group's previous bet is stored on its PlanGroup, so noAdd can
 * repeat that bet after a loss and DeleteSame can drop a bet that another open group already
 * holds. GetConf and SetConf move settings through XML, and SetConf merges groups by name.
 */
namespace 位置相加
{
    using DevComponents.DotNetBar;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using OpenForYouyi.Template;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class PlanInfo : IPlanBet
    {
        private string S_Index_ = "方案109_B";
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            // Builds a new UC_PlanConf on every read, initialized for 广东十分快三 only, and replaces
            // the control stored by the previous read.
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.广东十分快三);
                return this.UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> { GameType.广东十分快三, GameType.福彩3D, GameType.排列三, GameType.广东快乐十分 };
            }
        }

        public GameType S_GameType { get; set; }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{953D2048-E842-4435-835A-BF9D44C61376}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置相加";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.跟投方案;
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

        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            string str = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return str;
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a fresh list either way, so adding to or removing from it does not
                // change ListGroup; a null ListGroup gives an empty list.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_ { get; set; }

        [XmlIgnore]
        public GameTools Tools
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

        public bool UseSubtract { get; set; }

        public bool DeleteSame { get; set; }

        private Template_GroupAlone TemplatePlan { get; set; }

        public bool noAdd { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and keeps CreateBetContent as its callback for building
            // each group's bet strings.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
            }
            Dictionary<string, List<Struct_UserBet>> betData = this.TemplatePlan.GetBetData(planItem, this);
            if (this.DeleteSame)
            {
                return betData;
            }
            return betData;
        }

        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup myGroup = (PlanGroup) group;
            // Parses the amount BetMoney gives for the last win flag and game index into a double;
            // the cast above throws if group is not a PlanGroup.
            return Class_tools.Tu_string.TryParseDouble(group.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup myGroup = (PlanGroup) group;
            List<string> betList = new List<string>();
            // Values taken from planItem.WinningNums at the indexes in SelectIndex.
            List<int> loationNums = this.Tools.GetLocationWinningNums(planItem.WinningNums, myGroup.SelectIndex);
            // LastBet is cleared first, so every early return below leaves it empty for this
            // round.
            myGroup.LastBet = "";
            int targetNum = 0;
            if (this.UseSubtract)
            {
                // Subtraction needs two values; with fewer, the group gets no bet content.
                if (loationNums.Count < 2)
                {
                    return betList;
                }
                // Example: values 3, 9 and 5 sort to 9, 5, 3, and 9 - 5 = 4 gives a target of 4;
                // only the last character of the difference is used.
                List<int> sortedNums = loationNums.OrderByDescending(a => a).ToList();
                targetNum = Class_tools.Tu_string.TryParseInt((sortedNums[0] - sortedNums[1]).ToString().Last(), false);
            }
            else
            {
                // Example: 8 + 5 + 9 = 22, whose last digit gives a target of 2.
                targetNum = Class_tools.Tu_string.TryParseInt(loationNums.Sum().ToString().Last(), false);
            }
            // A last digit of 0 maps to 10, so a sum of 20 bets on 10.
            targetNum = (targetNum == 0) ? 10 : targetNum;
            // One entry per BetLocation: the position's Chinese name, a space, then the target.
            myGroup.BetLocation.ForEach(delegate (int a) {
                string local = GameTools.GetLocationChinese(this.S_GameType, a);
                betList.Add(local + " " + targetNum);
            });
            // With noAdd, the previous content is repeated when the last draw lost, BetMoney has
            // not reached its cut end and this is not the group's first bet; betCount is not
            // raised in this case and LastBet stays empty.
            if (this.noAdd && (!planItem.LastIsWin && (!myGroup.PlanInfo.BetMoney.IsCutEnd && (myGroup.betCount != 1))))
            {
                return myGroup.lastBetContent;
            }
            if (this.DeleteSame)
            {
                // The new bet is compared as a comma-joined string against other groups' LastBet.
                string jsonStr = Class_tools.Tu_string.JoinList(betList, ",");
                int groupIndex = Class_tools.Tu_string.TryParseInt(myGroup.PlanInfo.S_GroupName, true);
                // groupIndex is parsed from S_GroupName, and values of 0 or below skip every
                // DeleteSame check; GetRange needs groupIndex - 1 to be at most ListGroup.Count.
                if (groupIndex > 0)
                {
                    // Checks the first groupIndex - 1 entries of ListGroup, so a group named "3"
                    // checks indexes 0 and 1; any open one with the same LastBet leaves this group
                    // with no bet.
                    if (this.ListGroup.GetRange(0, groupIndex - 1).Find(a => a.PlanInfo.S_OpenState && (a.LastBet == jsonStr)) != null)
                    {
                        return new List<string>();
                    }
                    if (this.S_PlanMode == BetPlanMode.整体上期不中就不投)
                    {
                        // From index groupIndex - 1 to the end, an open group with the same
                        // LastBet that did not win last time also blocks this bet; a group named
                        // "3" in a list of 5 checks indexes 2 to 4.
                        if (this.ListGroup.GetRange(groupIndex - 1, (this.ListGroup.Count - groupIndex) + 1).Find(a => (a.PlanInfo.S_OpenState && (a.LastBet == jsonStr)) && !a.PlanInfo.O_LastIsWin) != null)
                        {
                            return new List<string>();
                        }
                        // An open group whose NoWinnBetList holds an entry with the same joined
                        // BetList blocks this bet as well.
                        if (this.ListGroup.Find(a => a.PlanInfo.S_OpenState && ((a.PlanInfo.O_GroupExpandInfo.NoWinnBetList != null) && a.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Where(n => (Class_tools.Tu_string.JoinList(n.Value.BetList, ",") == jsonStr)).Any())) != null)
                        {
                            return new List<string>();
                        }
                    }
                }
            }
            // Only a bet that passes every check raises betCount and becomes the group's
            // remembered content and LastBet.
            myGroup.betCount++;
            myGroup.lastBetContent = betList;
            myGroup.LastBet = Class_tools.Tu_string.JoinList(betList, ",");
            return betList;
        }

        public double ResetBetMoney()
        {
            // Always returns 0, since the work is resetting each group's BetMoney; ListGroup must
            // not be null here.
            double a = 0.0;
            foreach (PlanGroup group in this.ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return a;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // Deserializes into a new object; the current plan changes only on the final path,
            // through SetConf(info).
            info = (PlanInfo) Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            // With Initialize, the parsed plan is returned as a separate instance and this one is
            // left untouched.
            if (Initialize)
            {
                return info;
            }
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            this.SetConf(info);
            return info;
        }

        public void SetConf(PlanInfo info)
        {
            // Copies settings from info; WinningStop, TemplatePlan and Tools keep their current
            // values.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null ExpandInfo in info keeps the current one; otherwise info's values are merged
            // into the existing object or a new one.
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
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.UseSubtract = info.UseSubtract;
            this.DeleteSame = info.DeleteSame;
            this.noAdd = info.noAdd;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName, and info.ListGroup must not be null. Matched
            // groups get the new settings and copied index lists but keep LastBet, lastBetContent
            // and betCount. Unmatched groups are added as the same objects from info, and groups
            // missing from info stay in the list.
            foreach (PlanGroup group in info.ListGroup)
            {
                PlanGroup existingGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == group.PlanInfo.S_GroupName);
                if (existingGroup != null)
                {
                    existingGroup.PlanInfo.SetConf(group.PlanInfo);
                    existingGroup.SelectIndex = new List<int>(group.SelectIndex);
                    existingGroup.BetLocation = new List<int>(group.BetLocation);
                }
                else
                {
                    this.ListGroup.Add(group);
                }
            }
        }

        public string Help()
        {
            // Shows a message box and always returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
