/*
 * Picks digits to bet on for each group of a numbered-draw plan, from how recently and how closely
 * each digit has repeated at one draw position. GetBetData hands the work to a template object,
 * which calls back into CreateBetContent for a group. CreateBetContent reads that group's recent
 * draw history through GameTools and keeps both the history and the last accepted bet on the
 * PlanGroup. The configuration round-trips as XML through GetConf and the two SetConf overloads,
 * which merge groups by name into the live instance. Members marked XmlIgnore hold runtime or
 * fixed values that XmlSerializer leaves out of that XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;

namespace _200_最近冷热统计下注_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region 方法

        OpenForYouyi.I_UC_control UC_Control_;
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a fresh UC_PlanConf and overwrites UC_Control_,
                // so callers never share one control instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.ssc);
                return UC_Control_;
            }
        }
        string S_Index_ = "方案200";


        #endregion
        #region 全局变量
        [XmlIgnore]
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                // A new one-element list is built per call, so a caller that edits it changes
                // nothing here.
                List<OpenForYouyi.GameType> types = new List<OpenForYouyi.GameType>();
                types.Add(OpenForYouyi.GameType.ssc);
                return types;
            }
        }

        private OpenForYouyi.GameType gameType;
        public OpenForYouyi.GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{CB667B0F-B806-4F3A-B0A0-147194E41AAE}"; }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "最近冷热统计下注"; }
        }

        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return BetPlanType.Period; }
        }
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

        int MonitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return MonitorGameIndex; }
            set { MonitorGameIndex = value; }
        }
        private OpenForYouyi.PlanExpandInfo expandInfo_;
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get { return expandInfo_; }
            set { expandInfo_ = value; }
        }
        public string GetConf()
        {
          // Serializes the whole object, so any public read-write property not marked XmlIgnore,
          // including ListGroup, becomes part of the saved configuration.
          string conf=Class_Serialize.XmlSerializeObject(this);
          return conf;
        }
        BetPlanMode PlanMode;
        public BetPlanMode S_PlanMode
        {
            get { return PlanMode; }
            set { PlanMode = value; }
        }
        /// <summary>
        /// 启启滚方案配置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get;
            set;
        }
        double S_GetMoneyEnd_;
        /// <summary>
        /// 盈利结束,方案链使用
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }
        double S_LostMoneyEnd_;
        /// <summary>
        /// 亏损结束,方案链使用
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }
        [XmlIgnore]//数据挖掘方案特有的属性.
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Callers never get null: an empty list stands in for a missing ListGroup, and
                // otherwise the list is a fresh copy holding the same group objects.
                if (ListGroup == null)
                {
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }
        bool S_OpenState_;
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }
        bool WinningStop_;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }
        Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> _LastBETContent;
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return _LastBETContent;
            }
            set
            {
                _LastBETContent = value;
            }
        }

        List<_200_最近冷热统计下注_Plan.PlanGroup> ListGroup_;
        public List<_200_最近冷热统计下注_Plan.PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        OpenForYouyi.GameTools Tools_;
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Created on first use and cached for the life of this plan.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }

        OpenForYouyi.Template.Template_GroupAlone TemplatePlan;
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created and wired to CreateBetContent only once, so later calls
            // reuse the same callback hookup.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            // Returns null when the history lookup fails; otherwise returns either a fresh bet,
            // the previous bet, or an empty list.
            PlanGroup itemGroup = group as PlanGroup;
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> LogList = itemGroup.Winhistory;
            // Winhistory is passed by ref and only written back after a successful lookup, so a
            // failed lookup leaves the stored history untouched.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref  LogList, 40, true, System.Windows.Forms.SortOrder.Descending))
            {
                return null;
            }
            itemGroup.Winhistory = LogList;
            Dictionary<int, int> FrequencyStatistics = new Dictionary<int, int>();
            int indexcount = 0;
            foreach (OpenForYouyi.StructY.Struct_WinningLogInfo item in itemGroup.Winhistory)
            {
                // SelectIndex is 1-based, so the digit at that draw position is
                // GameNum[SelectIndex - 1]; every key starts with a placeholder count of 0.
                int gameNumIndex = item.GameNum[itemGroup.SelectIndex - 1];
                if (!FrequencyStatistics.ContainsKey(gameNumIndex))
                {
                    FrequencyStatistics.Add(gameNumIndex, 0);
                }
                // Scanning stops after 10 records or once 10 distinct digits are seen, whichever
                // comes first; so only digits that appear in the first 10 records become
                // candidates.
                if (FrequencyStatistics.Count >= 10)
                {
                    break;
                }
                indexcount++;
                if (indexcount >= 10)
                {
                    break;
                }
            }
            var List = (from a in FrequencyStatistics select a.Key ).ToList<int>();
           //搜索冷热
            foreach (var item in List)
            {
                // The value becomes the distance between a digit's first and second appearance,
                // e.g. a digit at indexes 0 and 2 gets 2.
                int indexSerch = itemGroup.Winhistory.FindIndex(a => a.GameNum[itemGroup.SelectIndex - 1] == item);
                // When the digit never appears again, FindIndex gives -1, so the value turns
                // negative (e.g. -1 - 1 = -2) and the filter below drops it.
                int endlocation = itemGroup.Winhistory.FindIndex(indexSerch+1, a => a.GameNum[itemGroup.SelectIndex - 1] == item);
                FrequencyStatistics[item] = endlocation - indexSerch;
            }
            List<string> bacontent = new List<string>();
            // Keeps digits whose repeat gap is 1 to 10 and takes the first BetNum of them in the
            // dictionary's enumeration order.
            var lastNum = (from a in FrequencyStatistics where a.Value > 0 && a.Value <= 10 select a).Take(itemGroup.BetNum);
            // A bet is only built when exactly BetNum digits qualify; otherwise the group's
            // previous bet is reused, and with none an empty list is returned.
            if (lastNum.Count() == itemGroup.BetNum)
            {
                string locationC = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex);
                foreach (var item in lastNum)
	            {
                    // Each entry is the position's Chinese label from GetLocationChinese, a space,
                    // and the digit.
                    bacontent.Add(locationC + " " + item.Key);
	            }
                // A copy is stored so that later changes to the returned list do not alter the
                // remembered bet.
                itemGroup.lastBet = new List<string>(bacontent);
            }
            else if(itemGroup.lastBet!=null)
            {
                bacontent = new List<string>(itemGroup.lastBet);
            }
            return bacontent;
        }
        /// <summary>
        /// 重置押注
        /// </summary>
        public double ResetBetMoney()
        {
            // Always returns 0; ListGroup must be non-null or the loop throws.
            double bacontent = 0;
            foreach (_200_最近冷热统计下注_Plan.PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return bacontent;
        }
        /// <summary>
        /// 从外面填充配置.
        /// </summary>
        public OpenForYouyi.IPlanBet SetConf(string confXml,bool Initialize)
        {
            // The method returns the deserialized object, not this instance, in every path.
            PlanInfo tc = new PlanInfo();
            tc = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, tc);
            if (tc == null)
            {
                return tc;
            }
            if (Initialize)//如果是初始化的话.
            {
                // On initialization the parsed copy is handed back without touching this
                // instance's settings.
                return tc;
            }
            if (tc.R_PlanName != R_PlanName)
            {
                // On a name mismatch the settings are not applied, but the parsed object is still
                // returned.
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return tc;
            }
            SetConf(tc);
            return tc;
        }
        public void SetConf(_200_最近冷热统计下注_Plan.PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null ExpandInfo on the source leaves the current one as it is; otherwise it is
            // created if needed and filled via SetInfo.
            if (info.ExpandInfo != null)
            {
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
            if (ListGroup==null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // info.ListGroup must be non-null; groups present here but absent from info are kept.
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName: a match is updated in place and keeps its
                // Winhistory and lastBet, while an unmatched group object is added by reference.
                var a = ListGroup.Find(a1 => a1.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.SelectIndex = item.SelectIndex;
                    a.BetNum = item.BetNum;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        #endregion
        #region 帮助
        public string Help()
        {
            // Shows a message box and always returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
    }

    /// <summary>
    /// Holds one group's saved settings plus its runtime history and last bet, which XmlIgnore
    /// keeps out of the saved XML.
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        OpenForYouyi.StructY.Struct_PlanGroup PlanInfo_;
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }
        int SelectIndex_;
        /// <summary>
        /// 1-based draw position read by CreateBetContent; 0 or a value past the end of GameNum
        /// would make the index lookup throw.
        /// </summary>
        public int SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }
        int BetNum_;
        /// <summary>
        /// Exact count of digits a bet must contain; fewer qualifying digits fall back to lastBet.
        /// </summary>
        public int BetNum
        {
            get { return BetNum_; }
            set { BetNum_ = value; }
        }
        List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory_;
        /// <summary>
        /// Replaced with the looked-up history on each successful CreateBetContent call.
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory
        {
            get { return Winhistory_; }
            set { Winhistory_ = value; }
        }
        List<string> _lastBet;
        [XmlIgnore]
        public List<string> lastBet
        {
            get { return _lastBet; }
            set { _lastBet = value; }
        }
    }

    /// <summary>
    /// 健值对
    /// </summary>
    public class ValueKey
    {
        /// <summary>
        /// 健
        /// </summary>
        int key_;
        public int key
        {
            get { return key_; }
            set { key_ = value; }
        }
        /// <summary>
        /// 值
        /// </summary>
        int value_;
        public int value
        {
            get { return value_; }
            set { value_ = value; }
        }
    }
}
