/*
 * Defines a betting plan for the pk10国际 game that builds bets by tracking where the number at a
 * chosen position turned up in the neighbouring draw. PlanInfo holds the settings and saves itself
 * as XML, leaving out members marked XmlIgnore. SetConf reads that text back and merges the groups
 * by name. GetBetData hands the work to a lazily created Template_GroupAlone, which calls back
 * into CreateBetContent with a group. Each PlanGroup carries its tracked position, how many
 * positions to bet and a draw history cache that CreateBetContent refreshes.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _160_位置追踪投位置_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Backing field that every read of UC_Control replaces with a new control.
        /// </summary>
        OpenForYouyi.I_UC_control UC_Control_;
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a fresh UC_PlanConf for pk10国际, so callers that
                // need the same control instance must keep the returned reference.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.pk10国际);
                return UC_Control_;
            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // Returns a new list on each call, holding only pk10国际.
                return new List<GameType>() { GameType.pk10国际 };
            }
        }

        OpenForYouyi.GameType gameType_;
        public OpenForYouyi.GameType S_GameType
        {
            get { return gameType_; }
            set { gameType_ = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{01E1E3C9-2577-4F0E-B059-6954B2ECEE03}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "位置追踪投位置"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.普通方案; }
        }

        /// <summary>
        /// Default index, kept until SetConf copies one from a loaded configuration.
        /// </summary>
        string S_Index_ = "方案160";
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

        int monitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex_; }
            set { monitorGameIndex_ = value; }
        }

        PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo_; }
            set { expandInfo_ = value; }
        }

        public string GetConf()
        {
            // Serializes the whole object, so ListGroup with each group's SelectIndex and
            // LocationNum ends up in the text that SetConf(string, bool) reads back.
            string str = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return str;

        }

        #region 开始方案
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
        #endregion

        #region 方案组
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Callers get an empty list rather than null before any groups are loaded;
                // otherwise they get a new copy, so adding to it does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool openState_;
        public bool S_OpenState
        {
            get { return openState_; }
            set { openState_ = value; }
        }

        bool winningStop_;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop_; }
            set { winningStop_ = value; }
        }

        Dictionary<string, List<Struct_UserBet>> lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult_; }
            set { lastBetDataResult_ = value; }
        }

        List<PlanGroup> listGroup_;
        public List<PlanGroup> ListGroup
        {
            get { return listGroup_; }
            set { listGroup_ = value; }
        }
        #endregion

        GameTools tools_;
        GameTools Tools_
        {
            get { return tools_; }
            set { tools_ = value; }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Creates the GameTools helper on first use; it stays out of the saved
                // configuration.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        Template_GroupAlone templatePlan_;
        Template_GroupAlone TemplatePlan
        {
            get
            {
                return templatePlan_;
            }
            set
            {
                templatePlan_ = value;
            }
        }

        #region 获取投注数据接口
        /// <summary>
        /// 获取投注数据接口,返回玩法注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent, which it calls to produce
            // a group's bet lines; later calls reuse the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            Dictionary<string, List<Struct_UserBet>> newBetData = TemplatePlan.GetBetData(planItem, this);
            return newBetData;
        }


        /// <summary>
        /// 获取投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast throws if the template passes a group that is not a PlanGroup.
            PlanGroup G = (PlanGroup)group;
            List<string> betList = new List<string>();
            List<Struct_WinningLogInfo> copyHistory = G.Winhistory;
            // Requests LocationNum + 30 past draws in descending order, for example 33 when
            // LocationNum is 3, and replaces the group's cached history on success; on failure the
            // method returns null and this group gets no bet lines.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, G.PlanInfo, ref copyHistory, G.LocationNum + 30, true, SortOrder.Descending))
            {
                G.Winhistory = copyHistory;

                // SelectIndex is 1-based: with SelectIndex 3 the target is the third winning
                // number of the current plan item, and every bet line carries this number.
                int targetNum = planItem.WinningNums[G.SelectIndex - 1];
                List<int> locaList = new List<int>();
                int count = G.Winhistory.Count;
                // Each entry is compared with the one after it: the number at the selected
                // position in entry i+1 is looked up in entry i, and its 1-based place there is
                // recorded. Example: SelectIndex 3, entry i+1 has 7 third, entry i is 5,2,9,7,… so
                // position 4 is added. A number absent from entry i makes FindIndex return -1,
                // giving position 0. Repeats are skipped and the loop stops at LocationNum
                // distinct positions, so short history yields fewer.
                for (int i = 0; i < count; i++)
                {
                    // The last entry has no following entry to compare with, so it adds nothing.
                    if (i + 1 < count)
                    {
                        int loaNum = G.Winhistory[i + 1].GameNum[G.SelectIndex - 1];
                        int index = G.Winhistory[i].GameNum.FindIndex(a => a == loaNum) + 1;
                        if (!locaList.Contains(index))
                        {
                            locaList.Add(index);
                            if (locaList.Count >= G.LocationNum)
                            {
                                break;
                            }
                        }
                    }
                }
                // Each position becomes one line: its Chinese location name, a space and the
                // target number.
                locaList.ForEach(a =>
                {
                    string betValue = GameTools.GetLocationChinese(S_GameType, a);
                    betList.Add(betValue + " " + targetNum);

                });
                return betList;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// 方案重置接口
        /// </summary>
        /// <returns>返回计划终止金额</returns>
        public double ResetBetMoney()
        {
            // The returned amount is always 0; the real effect is resetting each group's BetMoney
            // content.
            double endValue = 0;

            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return endValue;
        }

        /// <summary>
        /// 设置当前方案配置
        /// </summary>
        /// <param name="confXml">方案配置序列化文本</param>
        /// <param name="Initialize">是否初始化</param>
        /// <returns>失败返回null</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo plan = new PlanInfo();

            // A failed parse gives null, which is passed straight back to the caller.
            plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }

            // When initializing, the caller receives the parsed plan as a separate object and this
            // instance is left unchanged.
            if (Initialize)
            {
                return plan;
            }
            //检测是否同种方案
            if (plan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }

            // Copies the parsed settings into this instance; the return value is still the parsed
            // copy, not this.
            SetConf(plan);

            return plan;
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Settings are copied field by field; WinningStop, S_lastBetDataResult and the
            // template are not copied, so this instance keeps its runtime state.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;


            // ExpandInfo is merged through SetInfo into the existing object, created if absent,
            // rather than replaced; a null source leaves the current one untouched.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: matched ones are updated in place and keep their
            // cached Winhistory, new ones are added by reference, and groups missing from info
            // stay in the list.
            foreach (var item in info.ListGroup)
            {
                PlanGroup g = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (g != null)
                {
                    g.PlanInfo.SetConf(item.PlanInfo);
                    g.SelectIndex = item.SelectIndex;
                    g.LocationNum = item.LocationNum;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 方案帮助信息
        /// </summary>
        /// <returns>返回方案帮助信息</returns>
        public string Help()
        {
            // Shows a modal message box and returns an empty string once it is closed.
            MessageBox.Show("没有帮助");

            return "";
        }
    }

    /// <summary>
    /// One bet group: shared group settings plus the position to track and how many positions to
    /// bet; only the history cache is left out of XML.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        #region 方案信息
        Struct_PlanGroup planInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo_; }
            set { planInfo_ = value; }
        }

        
        /// <summary>
        /// 1-based position in a draw; CreateBetContent subtracts 1 to index WinningNums and
        /// GameNum, so 0 or a value past the draw length throws.
        /// </summary>
        int selectIndex_;
        public int SelectIndex
        {
            get { return selectIndex_; }
            set { selectIndex_ = value; }
        }

        /// <summary>
        /// Number of distinct positions CreateBetContent bets on; it also sizes the history request
        /// as LocationNum + 30.
        /// </summary>
        int locationNum_;
        public int LocationNum
        {
            get { return locationNum_; }
            set { locationNum_ = value; }
        }

        /// <summary>
        /// Runtime cache of recent draws, overwritten by CreateBetContent on each successful
        /// lookup.
        /// </summary>
        List<Struct_WinningLogInfo> winhistory_;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return winhistory_; }
            set { winhistory_ = value; }
        }
        #endregion


    }
}
