/*
 * Automatic betting plan that, for each group, counts two-sided outcomes (big/small, odd/even,
 * dragon/tiger, tail big/small, sum odd/even) over recent draw history at one position or a sum,
 * then bets the least or most frequent outcome depending on the group's cold/hot mode. GetBetData
 * creates a group template once and has it call CreateBetContent for each group. Settings go out
 * as XML through GetConf and come back through SetConf, which merges groups into this instance by
 * group name rather than replacing the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using Class_tools;
using System.Xml.Serialization;
using System.Windows.Forms;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;

namespace 双面位置遗漏切换
{
    public class PlanInfo : IPlanBet
    {
        //================================================
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds a new UC_PlanConf and overwrites the field, so callers get a
                // fresh control each time rather than a shared one.
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{BC3F37D5-35F6-4AE8-8303-6DA947802D93}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "双面位置遗漏切换"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.自动方案; }
        }

        private string S_Index_;
        public string S_Index
        {
            // A null, empty or whitespace value reads back as the default label, so assigning
            // whitespace restores the default.
            get { if (string.IsNullOrWhiteSpace(S_Index_)) { return "方案023"; } else { return S_Index_; } }
            set { S_Index_ = value; }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }


        public string GetConf()
        {
            // Members marked XmlIgnore, such as the plan name, GUID, version and the cached bet
            // result, are left out of the XML and come from code after loading.
            string xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// Copies scalar settings, then merges ExpandInfo into the existing instance, creating it
        /// if needed; a null ExpandInfo in the source leaves the current one untouched.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) { ExpandInfo = new PlanExpandInfo(); }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;

            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            // Groups are matched by S_GroupName: a match is updated in place, an unknown name is
            // appended, and groups present only here are kept.
            if (ListGroup == null) { ListGroup = new List<PlanGroup>(); }
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup finGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (finGroup != null)
                {
                    finGroup.PlanInfo.SetConf(item.PlanInfo);
                    finGroup.SelectIndex = item.SelectIndex;
                    // The cold/hot mode is merged through its own SetConf with false rather than
                    // replaced, while the pair type and history count are copied directly.
                    finGroup.ColdAndHotCut.SetConf(item.ColdAndHotCut, false);
                    finGroup.ShuangMianType = item.ShuangMianType;
                    finGroup.StatisticsGameIndexNum = item.StatisticsGameIndexNum;

                }
                else
                {
                    ListGroup.Add(item);
                }
            }

        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // Parses into a new instance; a failed parse returns null without touching this plan.
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null) { return info; }
            // With Initialize set, the parsed copy is returned as is and nothing is merged into
            // this instance.
            if (Initialize) { return info; }
            if (info.R_PlanName != R_PlanName) { MessageBox.Show("不可以在不同方案之间保存!"); return info; }
            SetConf(info);
            return info;
        }

        //----------------------------------自定义属性--------------------------

        //计划模式
        public BetPlanMode S_PlanMode { get; set; }

        //各计划的独特属性
        public QiQiGunConf S_QQGconf { get; set; }


        //成功完成进度
        public Double S_GetMoneyEnd { get; set; }

        //失败完结进度
        public Double S_LostMoneyEnd { get; set; }

        //所有组合的集合
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, so adding to or removing from it does not
                // change ListGroup.
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 本方案支持的彩种集合
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>()
                {
                    GameType.北京赛车,
                    GameType.重庆时时彩,
                    GameType.江苏快三,
                    GameType.幸运飞艇
                };
            }
        }

        /// <summary>
        /// 所有注数组合的集合
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// 游戏工具集
        /// </summary>
        [XmlIgnore]
        private GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first access and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        /// <summary>
        /// 标记方案开始进行时的金额
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }


        private Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 主入口,底层定时扫描到的对象;根据期号来计算各组合内返回的对应下注内容
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            //创建逻辑
            if (TemplatePlan == null)
            {
                // The template is built once and its content callback is wired before the first
                // GetBetData call, so later scans reuse the same template.
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }


        /// <summary>
        /// 创建下注的条件或内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast expects every group handed back by the template to be one of this plan's
            // PlanGroup instances.
            PlanGroup tmpGroup = (PlanGroup)group;
            string logPat = "创建内容";
            List<string> result = new List<string>();

            // The group's stored log is passed by ref as the starting point; only on success is
            // the refreshed log written back, so the next scan builds on it.
            List<Struct_WinningLogInfo> LogListData = group.PlanInfo.HistoryWinLog;
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem, tmpGroup.PlanInfo, ref LogListData, tmpGroup.StatisticsGameIndexNum, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.不提示框, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", logPat);
                // A failed history fetch logs a message and yields null instead of an empty list.
                return null;
            }
            group.PlanInfo.HistoryWinLog = LogListData;

            // Both labels of the chosen pair start at 0, so an outcome that never appeared still
            // takes part and can be picked as coldest; an unmatched type starts empty and labels
            // are added as they are seen.
            Dictionary<string, int> m_dictionary = new Dictionary<string, int>();
            if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.大小)
            {
                m_dictionary.Add("大", 0);
                m_dictionary.Add("小", 0);
            }
            else if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.单双)
            {
                m_dictionary.Add("單", 0);
                m_dictionary.Add("雙", 0);
            }
            else if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.龙虎)
            {
                m_dictionary.Add("龍", 0);
                m_dictionary.Add("虎", 0);
            }
            else if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.尾大小)
            {
                m_dictionary.Add("尾小", 0);
                m_dictionary.Add("尾大", 0);
            }
            else if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.合单双)
            {
                m_dictionary.Add("合數單", 0);
                m_dictionary.Add("合數雙", 0);
            }

            //计算冷热
            string disposeLoation = tmpGroup.ColdAndHotCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
            List<int> ScopeLoation = StaticTools.GetGameScopeLoation(this.S_GameType);
            foreach (Struct_WinningLogInfo win in tmpGroup.PlanInfo.HistoryWinLog)
            {
                int num = 0;

                //计算和值
                if (tmpGroup.SelectIndex > ScopeLoation.Count)
                {
                    if (StaticTools.ExceptGame(this.S_GameType, GameType.北京赛车))
                    {
                        num = win.GameNum[0] + win.GameNum[1];
                    }
                    else
                    {
                        num = win.GameNum.Sum();
                    }
                }
                else
                {
                    // Positions are 1-based, so SelectIndex 3 reads GameNum[2].
                    num = win.GameNum[tmpGroup.SelectIndex - 1];
                }

                string index = "";
                if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.大小)
                {
                    // The last argument tells the classifier whether num is a sum, since sums are
                    // split into big and small differently from single balls.
                    index = GameTools.GetBallNumDaXiao(this.S_GameType, num, false, tmpGroup.SelectIndex > ScopeLoation.Count);
                }
                else if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.单双)
                {
                    index = GameTools.GetBallNumDanShuang(num, false);
                }
                else if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.龙虎)
                {
                    // Dragon/tiger is decided from the whole draw and the position, not from num.
                    index = GameTools.GetBallNumLongHu(this.S_GameType, win.GameNum, tmpGroup.SelectIndex, false);
                }
                else if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.尾大小)
                {
                    index = GameTools.GetBallNumWeiDaXiao(this.S_GameType, num, false);
                }
                else if (tmpGroup.ShuangMianType == Struct_ShuangMianGroup.合单双)
                {
                    index = GameTools.GetBallNumHeShuDanShuang(num, false);
                }

                // Draws that give no label are skipped; a label outside the seeded pair is added
                // at 0 before counting.
                if (Tu_string.IsNullOrWhiteSpace(index)) { continue; }
                if (!m_dictionary.ContainsKey(index))
                {
                    m_dictionary.Add(index, 0);
                }
                m_dictionary[index]++;
            }

            // The bet text is this position's display name, a space, then the chosen label.
            string loactionChinese = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, tmpGroup.SelectIndex);

            if (Tu_string.Contains_K(disposeLoation, new string[] { "冷", "leng", "LENG" }))
            {
                // OrderBy is stable, so reversing first gives ties to the entry enumerated last;
                // with counts 大=2 and 小=5 the cold pick is 大, and only the first entry is taken.
                foreach (var item in m_dictionary.Reverse().OrderBy(a => a.Value))
                {
                    result.Add(loactionChinese + " " + item.Key);
                    break;
                }
            }
            else if (Tu_string.Contains_K(disposeLoation, new string[] { "热", "熱", "re", "RE" }))
            {
                // OrderByDescending is also stable, so ties go to the entry enumerated first; if
                // the mode text matches neither keyword set, the result stays empty.
                foreach (var item in m_dictionary.OrderByDescending(a => a.Value))
                {
                    result.Add(loactionChinese + " " + item.Key);
                    break;
                }
            }

            return result;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }


        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// 重置方案中所有下注基数
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double MaxMoney = 0;

            foreach (var group in ListGroup)
            {
                // Resets each group's bet base through its BetMoney content.
                group.PlanInfo.BetMoney.ResetContent();
            }
            return MaxMoney;
        }

        public GameType S_GameType { get; set; }
    }
}
