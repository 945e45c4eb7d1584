/*
 * Defines one betting plan that picks numbers at a chosen draw position by how often they appeared
 * in recent draws. The plan keeps its settings and a list of PlanGroup entries, saves itself to an
 * XML string through GetConf and takes settings back through SetConf, which merges groups by name.
 * When bets are needed, GetBetData hands a lazily built group template this plan and
 * CreateBetContent as a callback. For each group, that callback counts recent results at the
 * position, picks the coldest or hottest numbers and returns them as text lines. ResetBetMoney
 * resets each group's bet money sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;
using System.Xml.Serialization;

namespace _22_号码位置遗漏切换
{
    public class PlanInfo : IPlanBet
    {
         I_UC_control UC_Control_;
        /// <summary>
        /// UC_Control方案配置
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new configuration control is built and initialized for GameType.akl on every
                // read, so each caller gets a fresh instance and the field only holds the latest
                // one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.akl);

                return UC_Control_;
            }
        }
        /// <summary>
        /// 方案GUID
        /// </summary>
        [XmlIgnore]
        public  string R_PlanGUID
        {
            get { return "{E374C75C-3A43-4313-8B3D-E16A067C6C73}"; }
        }




        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public  string R_PlanName
        {
            get { return "号码位置遗漏切换"; }
        }
        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public  BetPlanType R_PlanType
        {
            get { return BetPlanType.自定义; }
        }
        /// <summary>
        /// 方案索引号
        /// </summary>
        string S_Index_;
        /// <summary>
        /// 方案索引号[用于排序] 必须不能为空
        /// </summary>
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace index falls back to "方案022", so sorting always sees
                // a non-empty key; the setter stores whatever it is given.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案022";
                }
                return S_Index_;

            }
            set { S_Index_ = value; }
        }
        /// <summary>
        /// 方案版本
        /// </summary>
        [XmlIgnore]
        public  string R_Versions
        {
            get { return "1.1"; }
        }


        /// <summary>
        /// 计划监控种类索引 (0,1,2,3) (大,小,单,双)
        /// </summary>
        int s_MonitorGameIndex;
        public int S_MonitorGameIndex
        {
            get
            {
                return s_MonitorGameIndex;
            }
            set
            {
                s_MonitorGameIndex = value;
            }
        }
        /// <summary>
        /// 方案扩展信息
        /// </summary>
        PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return ExpandInfo_;
            }
            set
            {
                ExpandInfo_ = value;
            }
        }
        /// <summary>
        /// 取得方案配置 序列
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The whole plan object is serialized, and the result is the string that
            // SetConf(string, bool) later deserializes.
            string s = Class_Serialize.XmlSerializeObject(this);
            return s;
        }
        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies the incoming settings onto this instance field by field rather than replacing
            // it, so references already held to this plan see the new values.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex; //计划索引监控
            // ExpandInfo is only touched when the source has one: a null source keeps the current
            // value, and an existing target is updated through SetInfo rather than replaced.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) this.ExpandInfo = new PlanExpandInfo();
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match is updated in place, an unmatched group
            // object is appended as is, and groups here that are absent from info are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup nowGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (nowGroup != null)
                {
                    //替换
                    nowGroup.PlanInfo.SetConf(item.PlanInfo);

                    nowGroup.SelectIndex = item.SelectIndex;
                    nowGroup.ColdAndHotCut.SetConf(item.ColdAndHotCut, false);

                    nowGroup.StatisticsGameIndexNum = item.StatisticsGameIndexNum;
                    // SelectNum gets a new instance when missing so the SetConf call below has a
                    // target; ColdAndHotCut is used as it stands.
                    if (nowGroup.SelectNum == null)
                    {
                        nowGroup.SelectNum = new Struct_InWinContentCutMode();
                    }
                    nowGroup.SelectNum.SetConf(item.SelectNum, false);
                }
                else
                {
                    //添加
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">初始化第一组数据</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a fresh PlanInfo; every return path hands back this parsed object,
            // not this instance.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            // A failed parse returns null and changes nothing on this instance.
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the parsed plan is returned as a new plan and this instance is
            // left unchanged.
            if (Initialize)
            {
                return info;
            }
            // Only a matching plan name leads to the merge below; otherwise a message box is shown
            // and the parsed plan is still returned unmerged.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            this.SetConf(info);
            return info;
        }
        /// <summary>
        /// 方案倍投模式
        /// </summary>
        BetPlanMode s_PlanMode;
        public BetPlanMode S_PlanMode
        {
            get { return s_PlanMode; }
            set { s_PlanMode = value; }
        }
        /// <summary>
        /// 启起勾模式
        /// </summary>
        QiQiGunConf s_QQGconf;
        public QiQiGunConf S_QQGconf
        {
            get { return s_QQGconf; }
            set { s_QQGconf = value; }
        }
        /// <summary>
        /// 止盈点
        /// </summary>
        double s_GetMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return s_GetMoneyEnd; }
            set { s_GetMoneyEnd = value; }
        }
        /// <summary>
        /// 止亏点
        /// </summary>
        double s_LostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return s_LostMoneyEnd; }
            set { s_LostMoneyEnd = value; }
        }
        /// <summary>
        /// 取得方案组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // With no groups an empty list is returned; otherwise a new list of the same group
                // objects is built on each read, so adding to it does not change ListGroup.
                if (this.ListGroup == null) return new List<IPlanGroup>();
               
                    return this.ListGroup.ToList<IPlanGroup>();
              
            }
        }
        /// <summary>
        /// 方案分组列表
        /// </summary>
        List<PlanGroup> s_ListGroup;
        public List<PlanGroup> ListGroup
        {
            get { return s_ListGroup; }
            set { s_ListGroup = value; }
        }
        /// <summary>
        /// 游戏工具类
        /// </summary>
        GameTools gameTools_;
        [XmlIgnore]
        private GameTools Tools_
        {
            get { return gameTools_; }
            set { gameTools_ = value; }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 当前标记金额
        /// </summary>
        double s_MarkMoney;
        [XmlIgnore]
        public double MarkMoney
        {
            get { return s_MarkMoney; }
            set { s_MarkMoney = value; }
        }
   

        #region 格式化投注
        Template.Template_GroupAlone templatePlan_;
        private Template.Template_GroupAlone TemplatePlan
        {
            get { return templatePlan_; }
            set { templatePlan_ = value; }
        }

        /// <summary>
        /// 通用的插值投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and its content callback is wired to CreateBetContent;
            // later calls reuse it with the callback still attached.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new Template.delegateCreateBetContent(CreateBetContent);
            }

            return TemplatePlan.GetBetData(planItem,this );
        }

        //创建投注内容
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup  group)
        {
            // The cast requires the group to be a PlanGroup, since SelectIndex, the switch
            // sequences and StatisticsGameIndexNum are read from it.
            PlanGroup planGroup = (PlanGroup)group;

            string planName = "创建内容";

            List<string> result = new List<string>();

            // Starts from the group's cached history, which is passed by ref to the tool that
            // fetches StatisticsGameIndexNum draws before planItem.GameIndex in descending order;
            // whatever list it leaves replaces the cache on success.
            List<Struct_WinningLogInfo> lastWinLog = group.PlanInfo.HistoryWinLog;

            //获取第n位号码前若干期的 统计
             if (Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem,
                            planGroup.PlanInfo, ref lastWinLog, planGroup.StatisticsGameIndexNum, true, SortOrder.Descending))
            {
                group.PlanInfo.HistoryWinLog = lastWinLog;
            }
            else
            {
                // On failure no content is made: the method logs and returns null.
                Tu_System.log(LogRank.Info, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", planName);
                return null;
            }

            //开始执行统计
            Dictionary<int, int> winLogStatistics = new Dictionary<int,int>();
            //取得冷热投注位置
            string cutType = planGroup.ColdAndHotCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
            //统计
            foreach (var item in planGroup.PlanInfo.HistoryWinLog)
            {
                // Each drawn number at the chosen position adds one to its count; with SelectIndex
                // 3 and history values 5, 2, 5 at GameNum[2], the counts become {5:2, 2:1}.
                int n = item.GameNum[planGroup.SelectIndex - 1];
                if (!winLogStatistics.ContainsKey(n))
                {
                    winLogStatistics.Add(n, 0);
                }
                winLogStatistics[n]++;
            }

            //补0
            foreach (var item in Tools.GetGameScopeNum(S_GameType))
            {
                // Numbers in the game's range that never appeared get a count of 0 so they can be
                // chosen as coldest; if the range also holds 7, it is added as {7:0}.
                if (!winLogStatistics.ContainsKey(item))
                {
                    winLogStatistics.Add(item, 0);
                }
            }

            //取得组合数
            if (planGroup.PlanInfo.BetMoney.IsCutEnd && planItem.LastIsWin == false)
            {
                // When the group's money sequence has reached its end and the last bet lost, the
                // number-count sequence restarts as well.
                planGroup.SelectNum.ResetContent();
            }
            int sucessNum = 0;
            // If the count sequence is itself at its end after a loss, its last entry is reused;
            // otherwise the sequence picks its entry from the win/loss result and draw index. The
            // entry text is parsed as how many numbers to bet.
            if (planGroup.SelectNum.IsCutEnd && planItem.LastIsWin == false)
            {
                sucessNum = planGroup.SelectNum.CutContent.Last().TryParseInt();
            }
            else
            {
                sucessNum = planGroup.SelectNum.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).TryParseInt();
            }

            //取得位置号码
            string locationZH = GameTools.GetLocationChinese(this.S_GameType, planGroup.SelectIndex);

            if (Tu_string.Contains_K(cutType, new string[] { "冷", "leng", "LENG" }))
            {
                // Reversing before the stable OrderBy makes numbers with equal counts come out in
                // reversed dictionary enumeration order, with the lowest counts first.
                var wlKey = winLogStatistics.Reverse();

                var ss = wlKey.OrderBy(a => a.Value);
                foreach (var item in ss)
                {
                    //取出
                    var A = item;

                    result.Add(locationZH + " " + A.Key);
                    // The count is checked after each add, so one line is still added when
                    // sucessNum is 0 or below, and every number is returned when it exceeds the
                    // range. Example: counts {7:0, 2:1, 5:2} with sucessNum 2 give the position
                    // text followed by 7, then by 2.
                    if (result.Count >= sucessNum) break;
                }
            }
            else if (Tu_string.Contains_K(cutType, new string[] { "热", "熱", "re", "RE" }))
            {
                // Hot mode takes the highest counts first, and ties keep dictionary order; a
                // cutType matching neither word set leaves the result empty.
                var ss = winLogStatistics.OrderByDescending(a => a.Value);
                foreach (var item in ss)
                {
                    //取出
                    var A = item;

                    result.Add(locationZH + " " + A.Key);
                    if (result.Count >= sucessNum) break;
                }
            }

            //格式信息
            return result;
        }
        #endregion

        /// <summary>
        /// 帮助文本
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Only shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        bool s_OpenState;
        /// <summary>
        /// 亏损平仓后是否继续标记 或者中奖
        /// </summary>
        public bool S_OpenState
        {
            get { return s_OpenState; }
            set { s_OpenState = value; }
        }


        bool o_WinningStop;
        /// <summary>
        /// 计划中奖
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return o_WinningStop; }
            set { o_WinningStop = value; }
        }
        /// <summary>
        /// 方案的一次性投注内容[可用]
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> s_lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return s_lastBetDataResult; }
            set { s_lastBetDataResult = value; }
        }

        string s_lastBetDataResultGameIndex;
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex
        {
            get { return s_lastBetDataResultGameIndex; }
            set { s_lastBetDataResultGameIndex = value; }
        }
        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Each group's bet money sequence is reset; the returned total stays 0.0 because
            // nothing is added to it.
            double planBetMoney = 0.0;
            foreach (PlanGroup planGroup in ListGroup)
            {
                //计划分组投注金额
                planGroup.PlanInfo.BetMoney.ResetContent();
            }
            return planBetMoney;
        }
        /// <summary>
        /// 支持的游戏列表
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                //支持的游戏列表
                List<GameType> suppostList = new List<GameType>();
                // A new list of these four games is built on each read.
                suppostList.Add(GameType.akl);
                suppostList.Add(GameType.jnd28);
                suppostList.Add(GameType.gdklsf);
                suppostList.Add(GameType.bjpk10);
                return suppostList;
            }
        }
        GameType s_GameType;
        /// <summary>
        /// 游戏种类
        /// </summary>
        public GameType S_GameType
        {
            get { return s_GameType; }
            set { s_GameType = value; }
        }
    }
}
