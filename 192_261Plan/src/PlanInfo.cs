/*
 * Builds bet lines for pk10 groups from a per-group running total, and saves or loads its settings
 * as XML. GetBetData passes this object to a group template and registers CreateBetContent as the
 * template's content callback. That callback reads and updates each PlanGroup's StartBet and
 * CutRes, so this state carries over between draws. SetConf merges loaded settings into the live
 * groups by group name and leaves the running state of matched groups untouched.
 */
using System.Linq;

namespace _261_输赢独立加减循环_Plan
{
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        OpenForYouyi.I_UC_control UC_Control_ = null;
        public OpenForYouyi.I_UC_control UC_Control
        {
            // Each read builds and initializes a new control, so callers get a fresh instance
            // every time.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize((OpenForYouyi.GameType)3);
                return UC_Control_;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                return new System.Collections.Generic.List<OpenForYouyi.GameType>() { OpenForYouyi.GameType.pk10 };
            }
        }
        public OpenForYouyi.GameType S_GameType { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{49AAD3A8-0E7F-4D4B-9677-58D1317A5722}";
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "输赢独立加减循环";
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.mode1;
            }
        }
        string S_Index_ = "方案261";
        public string S_Index { get => S_Index_; set { S_Index_ = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        public int S_MonitorGameIndex { get; set; }
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }
        public string GetConf()
        {
            string RetStr = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return RetStr;
        }
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A list that was never loaded gives an empty list instead of null. Otherwise the
                // result is a new list, so adding to it or removing from it does not change
                // ListGroup.
                if (this.ListGroup == null)
                {
                    return new System.Collections.Generic.List<OpenForYouyi.IPlanGroup>();
                }
                return this.ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }
        public bool S_OpenState { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }

        public System.Collections.Generic.List<PlanGroup> ListGroup { get; set; }
        OpenForYouyi.GameTools Tools_ = null;
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                if (this.Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return this.Tools_;
            }
        }
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan = null;
        /// <summary>
        /// The template is created on first use, and the handler is attached only at that point, so
        /// CreateBetContent is subscribed once.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent += CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// While a group is idle, CutRes is reset to StartNum and the drawn numbers at the selected
        /// positions are checked for StartNum. On the draw that triggers, WinAdd is added. On later
        /// draws, WinAdd is added after a win and LastAdd after a loss. The last character of
        /// CutRes becomes the number bet at every selected position, with 0 mapped to 10. For
        /// example, StartNum 3 and WinAdd 4 give 7. A loss with LastAdd 5 then gives 12, so the bet
        /// is 2. A total of 20 gives 10.
        /// </summary>
        System.Collections.Generic.List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup item = (PlanGroup)group;
            System.Collections.Generic.List<string> betList = new System.Collections.Generic.List<string>();
            // This flag marks that the start happened on this same call, so the first step always
            // uses WinAdd, whatever the previous result was.
            bool F_StartBet = false;
            if (item.StartBet == false)
            {
                item.CutRes = item.StartNum;
                var DingNewList = Tools.GetLocationWinningNums(planItem.WinningNums, item.SelectIndex);
                item.StartBet = DingNewList.Contains(item.StartNum);
                if (item.StartBet == true)
                {
                    F_StartBet = true;
                }
            }
            if (item.StartBet == true)
            {
                if (F_StartBet == true)
                {

                    item.CutRes += item.WinAdd;
                }
                else
                {
                    item.CutRes += (planItem.LastIsWin ? item.WinAdd : item.LastAdd);
                }
                // Only the final character of the decimal text is parsed, so totals above 9 wrap
                // by their last digit. For a negative total such as -3, that character is 3.
                int targetNum = Class_tools.Tu_string.TryParseInt(item.CutRes.ToString().ToArray().Last(), false);
                if (targetNum == 0)
                {
                    targetNum = 10;
                }
                // One line is built per selected position, each made of the position's name and
                // the same target number.
                item.SelectIndex.ForEach(l =>
                {
                    betList.Add(OpenForYouyi.GameTools.GetLocationChinese(S_GameType, l) + " " + targetNum);
                });
            }
            return betList;
        }
        public double ResetBetMoney()
        {
            double RetBetMoney = 0;
            // Each group's BetMoney is reset. RetBetMoney is never changed, so 0 is returned.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return RetBetMoney;
        }
        /// <summary>
        /// A null result from deserializing is returned unchanged. With Initialize set, the freshly
        /// read object is returned without copying anything into this instance. Otherwise its
        /// values are merged into this instance by the overload below.
        /// </summary>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo p = new PlanInfo();
            p = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, p);
            if (p == null)
            {
                return p;
            }
            if (Initialize == true)
            {
                return p;
            }
            if (p.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return p;
            }
            SetConf(p);
            return p;
        }

        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                // ExpandInfo is created here only when the incoming settings carry one. It is
                // filled through SetInfo rather than replaced.
                if (this.ExpandInfo == null)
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

            if (this.ListGroup == null)
            {
                this.ListGroup = new System.Collections.Generic.List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. Groups in this instance that are missing from
            // info are kept as they are.
            foreach (var item in info.ListGroup)
            {
                PlanGroup group = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    // The list is copied so that the live group and the loaded object do not share
                    // one SelectIndex.
                    group.SelectIndex = new System.Collections.Generic.List<int>(item.SelectIndex);
                    // StartBet and CutRes are not copied, so a running cycle keeps its progress
                    // when its settings change.
                    group.StartNum = item.StartNum;
                    group.WinAdd = item.WinAdd;
                    group.LastAdd = item.LastAdd;
                }
                else
                {
                    // An unmatched group is added as the loaded object itself, with its StartBet
                    // at the default of false.
                    this.ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }
}
