/*
 * Defines a betting plan that adds a number drawn at one position in one past result to a number
 * drawn at another position in the result before it. It reduces that sum to the game's number
 * range and bets the value on each chosen position. PlanInfo carries the plan's identity, settings
 * and XML save/load; GetBetData hands work to a Template_GroupAlone, which calls back into
 * CreateBetContent once per group. PlanGroup holds each group's settings: the two 1-based source
 * positions and the list of positions to bet on. Loading a saved configuration parses the XML into
 * a new PlanInfo and merges it into the live one, matching groups by S_GroupName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;

namespace _485_位置相加投注
{
    /// <summary>
    /// 方案：位置相加投注
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// 获取设置界面
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf for PK10, whatever S_GameType is,
            // and replaces the field; no earlier instance is reused.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);

                return UC_Control_;
            }
        }

        /// <summary>
        /// 获取本方案的GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{3DD09126-838F-4056-9FA3-8531EB9CB194}"; }
        }

        /// <summary>
        /// 获取本方案的中文名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "位置相加投注"; }
        }

        /// <summary>
        /// 获取本方案的类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.普通方案; }
        }

        /// <summary>
        /// 获取方案的版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole object, so every public property not marked XmlIgnore is
            // written, including ListGroup, S_GameType and DotAdd.
            string confxml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return confxml;
        }

        /// <summary>
        /// Copies top-level settings, then merges groups by name: a matched group gets its settings
        /// copied one by one, and an unmatched incoming group is added as the same object. Groups
        /// present only locally are kept. When info.ListGroup is null, the method returns once
        /// ListGroup is non-null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null incoming ExpandInfo leaves the current one untouched; otherwise it is created
            // if needed and filled through SetInfo.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            DotAdd = info.DotAdd;
            if (ListGroup == null)
                ListGroup = new List<PlanGroup>();
            if (info.ListGroup == null)
                return;
            foreach (PlanGroup item in info.ListGroup)
            {
                // Find returns the first group with that name, so if names repeat locally only the
                // first is updated.
                PlanGroup g = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (g != null)
                {
                    g.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    g.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    g.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    g.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    g.AddIndex = item.AddIndex;
                    g.SummandIndex = item.SummandIndex;
                    // Builds a new list so later edits to the incoming group don't reach this one;
                    // a null BetLocation makes the List constructor throw ArgumentNullException.
                    g.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Parses into a fresh PlanInfo and returns null if parsing yields null. With
            // Initialize set, it returns the parsed plan without touching this instance. Otherwise
            // it merges the parsed plan into this one when the names match.
            PlanInfo _plan = new PlanInfo();
            object obj = _plan;
            _plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, obj);
            if (_plan == null) return _plan;
            if (Initialize) return _plan;

            if (_plan.R_PlanName != this.R_PlanName)
            {
                // On a name mismatch it shows a message and returns the parsed plan without
                // merging.
                MessageBox.Show("不可以在不同方案之间保存!");
                return _plan;
            }

            SetConf(_plan);

            return _plan;
        }

        /// <summary>
        /// 方案的名称
        /// </summary>
        public string S_Index { get { if (string.IsNullOrWhiteSpace(S_Index_)) return "方案485"; else return S_Index_; } set { S_Index_ = value; } }

        /// <summary>
        /// 方案模式（统一为一,不对组模式）
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 当盈利达到某一金额则自动停止方案
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 亏损达到某一金额则自动结束
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 方案的组集合列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list each time, so adding to or removing from the result never
                // changes ListGroup.
                if (ListGroup == null) return new List<IPlanGroup>();
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { get; set; }
        #region 内部变量

        [XmlIgnore]
        GameTools Tools_ { get; set; }
        /// <summary>
        /// 游戏工具
        /// </summary>

        [XmlIgnore]
        public GameTools Tools { get { if (Tools_ == null) { Tools_ = new GameTools(); } return Tools_; } }


        [XmlIgnore]
        public double MarkMoney { get; set; }

        private string S_Index_;

        public bool DotAdd { get; set; }

        Template_GroupAlone TemplatePlan { get; set; }


        /// <summary>
        /// Creates the template only once and wires CreateBetContent as its callback; later calls
        /// reuse the same template.
        /// </summary>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast assumes every group passed in is a PlanGroup.
            PlanGroup g = (PlanGroup)group;
            List<string> result = new List<string>();

            List<Struct_WinningLogInfo> phmWinningLogs = g.PlanInfo.HistoryWinLog;
            // Fetches up to 100 history entries in descending order; on failure it returns null,
            // not an empty list, so the group gets no content.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem, g.PlanInfo, ref phmWinningLogs, 100, true,SortOrder.Descending))
                return null;

            // Saves the refreshed history back onto the group for the next round.
            g.PlanInfo.HistoryWinLog = phmWinningLogs;

            // AddIndex and SummandIndex are 1-based positions into GameNum; num1 comes from entry
            // 0 and num2 from entry 1, so at least two entries are needed.
            int num1 = g.PlanInfo.HistoryWinLog[0].GameNum[g.AddIndex - 1];
            int num2 = g.PlanInfo.HistoryWinLog[1].GameNum[g.SummandIndex - 1];
             int betNum=-1;
             // Examples: PK10 with 7+3=10 gives 10 % 10 = 0, which maps to 10; with 8+9=17 it
             // gives 7. 重庆时时彩 with 7+3 gives 0. 北京赛车 works modulo 20, with 0 mapped to 20.
             if (StaticTools.ExceptGame(S_GameType, GameType.PK10))
                    betNum = ((num1 + num2) % 10 == 0 ? 10 : (num1 + num2) % 10);
             else if (StaticTools.ExceptGame(S_GameType, GameType.重庆时时彩))
                    betNum = (num1 + num2) % 10;
             else if (StaticTools.ExceptGame(S_GameType, GameType.北京赛车))
                    betNum = ((num1 + num2) % 20 == 0 ? 20 : (num1 + num2) % 20);
            // For a game matching none of the branches, betNum stays -1 and an empty list is
            // returned.
            if (betNum == -1)
                return result;

            // Adds one entry per position, formatted as the position's Chinese name, a space and
            // the number, e.g. a position name followed by " 7".
            foreach (int item in g.BetLocation)
            {
                string sLocation = GameTools.GetLocationChinese(S_GameType, item);
                result.Add(sLocation + " " + betNum);
            }

            return result;
        }

        /// <summary>
        /// 帮助文件
        /// </summary>
        public string Help()
        {
            // Only shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 打开状态
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 胜利后终止此方案
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// 上一次投注结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }


        /// <summary>
        /// 上一次投注时的期号
        /// </summary>
        [XmlIgnore]
        string O_LastBetDataResultGameIndex { get; set; }

        #endregion


         /// <summary>
         /// Resets the BetMoney content of every group; the returned value is 0 on both paths.
         /// </summary>
         public double ResetBetMoney()
        {
            double reMoney = 0;
            if (this.ListGroup == null)
                return reMoney;
            foreach (PlanGroup g in this.ListGroup)
            {
                g.PlanInfo.BetMoney.ResetContent();
            }

            return reMoney;
        }
         /// <summary>
         /// 获取支持的游戏列表
         /// </summary>
         public List<GameType> R_SupportGame { get { return new List<GameType> { GameType.PK10, GameType.重庆时时彩,GameType.三分时时彩,GameType.北京赛车 }; } }
        /// <summary>
        /// 游戏类型
        /// </summary>
         public GameType S_GameType { get; set; }
    }

    /// <summary>
    /// 组信息
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组的额外信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 组的顺序号
        /// </summary>
        public int GroupIndex { get; set; }


        /// <summary>
        /// 1-based position read from the first history entry to get the first addend.
        /// </summary>
        public int AddIndex { get; set; }

        /// <summary>
        /// 1-based position read from the second history entry to get the second addend.
        /// </summary>
        public int SummandIndex { get; set; }

        /// <summary>
        /// 投注的位置
        /// </summary>
        public List<int> BetLocation { get; set; }
    }
}
