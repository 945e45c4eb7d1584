/*
 * Defines a betting plan whose R_PlanType reports 统计; it picks numbers from past draw results per
 * group and can turn them into bets on the remaining numbers. Configuration round-trips as XML:
 * GetConf serializes the non-ignored properties, and SetConf parses such XML and merges it into
 * this instance, matching groups by name. GetBetData creates a Template_GroupAlone on first use
 * and gives it CreateBetContent as its content callback, which loads each group's win history and
 * turns LastNums into bet strings. When FanTou is set, the template's output is replaced by the
 * complement numbers. Tools and TemplatePlan are created once and kept.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StaticUse_Class;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 冷热排名
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        /// <summary>
        /// 方案设置界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new settings control is built on every read and replaces the stored one, so
                // each caller gets a fresh instance.
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }

        }
        /// <summary>
        /// 方案唯一编号
        /// </summary>
        [XmlIgnore()]
        public string R_PlanGUID
        {
            get
            {
                return "{8184757B-97D4-454A-AF97-6E500237FF86}";
            }
        }
        /// <summary>
        /// 方案名字
        /// </summary>
        [XmlIgnore()]
        public string R_PlanName
        {
            get
            {
                return "冷热排名";
            }

        }
        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore()]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.统计;
            }
        }
        /// <summary>
        /// 当前版本
        /// </summary>
        [XmlIgnore()]
        public string R_Versions
        {
            get
            {
                return "1.2";
            }
        }
        /// <summary>
        /// 监视游戏编号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 方案扩展设置
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 获取字符串型配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Properties marked XmlIgnore, such as the fixed R_ values, Tools, MarkMoney and the
            // last bet results, are left out of the XML.
            string res = Class_Serialize.XmlSerializeObject(this);
            return res;
        }
        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {

            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is only updated when the source has one, so a null source keeps the
            // current value; a missing target is created first so SetInfo has something to copy
            // into.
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
            this.FanTou = info.FanTou;
            this.DotChckRepeat = info.DotChckRepeat;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are merged by S_GroupName. Matches are updated in place and keep their object
            // identity, unknown names are appended as the source object itself, and groups absent
            // from info stay in the list.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup exist = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (exist != null)
                {
                    exist.PlanInfo.SetConf(item.PlanInfo);
                    exist.SelectIndex = item.SelectIndex;
                    // LastNums gets a new list, so later edits to the source list do not change
                    // this group.
                    exist.LastNums = new List<int>(item.LastNums);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            PlanInfo item = new PlanInfo();
            item = Class_Serialize.XmlDeserialization(confXml, item) as PlanInfo;
            // A failed parse returns null with nothing applied.
            if (item == null)
            {
                return item;
            }
            // With Initialize set, the parsed plan is returned as a separate object and this
            // instance is left untouched.
            if (Initialize)
            {
                return item;
            }
            // On a name mismatch the user is warned and the parsed plan is returned without being
            // applied.
            if (item.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return item;
            }
            this.SetConf(item);
            return item;
        }
        /// <summary>
        /// 方案编号
        /// </summary>
        private string S_Index_;

        public string S_Index
        {
            get
            {
                // Empty or whitespace values fall back to a fixed default label, so S_Index never
                // reads as blank.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案017";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// 方案下注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 奇奇固
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 方案止盈点
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 方案止损点
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// 获取组信息
        /// </summary>
        [XmlIgnore()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A copy is returned on each read, so adding to or removing from it does not
                // change ListGroup; a null list yields an empty one.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }

        }
        /// <summary>
        /// 组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        /// <summary>
        /// 工具集
        /// </summary>
        [XmlIgnore()]
        private GameTools Tools_
        {
            get;
            set;
        }
        /// <summary>
        /// 工具集
        /// </summary>
        [XmlIgnore()]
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
        /// 必须继承的
        /// </summary>
        [XmlIgnore()]
        public double MarkMoney
        {
            get;
            set;
        }
        /// <summary>
        /// 反投 
        /// </summary>
        public bool FanTou { get; set; }
        /// <summary>
        /// 中奖期号去重
        /// </summary>
        public bool DotChckRepeat { get; set; }
        /// <summary>
        /// 炸了
        /// </summary>
        public bool BombStop { get; set; }
        /// <summary>
        /// 独立下注模版
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The template is created once and told to call CreateBetContent for each group's bet
            // strings; it stays cached for later calls.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            var Res = TemplatePlan.GetBetData(planItem, this);
            // Without FanTou the template's result is returned as is.
            if (!this.FanTou)
            {
                return Res;
            }
            // With FanTou, each key's bets are grouped by BetMoney, and every group is replaced by
            // bets on the numbers in the game's scope that it did not cover. Example: if a group
            // bets on 3 and 7 and the scope is 1 to 10, eight bets on 1, 2, 4, 5, 6, 8, 9 and 10
            // are produced, and the bets on 3 and 7 are dropped.
            Dictionary<string, List<Struct_UserBet>> newRes = new Dictionary<string, List<Struct_UserBet>>();
            foreach (var item in Res)
            {
                // index starts at 1 and is raised before use, so the first money group gets
                // QQgunGroup 2, the next 3, and so on.
                int index = 1;
                var pp = item.Value.GroupBy(a => a.BetMoney);
                newRes.Add(item.Key, new List<Struct_UserBet>());
                foreach (var g in pp)
                {
                    index++;
                    List<int> HasNum = new List<int>();
                    string loaStr = "";
                    foreach (var ae in g)
                    {
                        // BetContet is read as the text before "@", split on spaces: the first
                        // part is the position label and the second is the number. The label kept
                        // is the one from the group's last bet.
                        var p = Tu_string.GetLeft_k(ae.BetContet, "@").Split(' ');
                        loaStr = p[0].Trim();
                        if (!HasNum.Contains(Tu_string.TryParseInt(p[1], false)))
                        {
                            HasNum.Add(Tu_string.TryParseInt(p[1], false));
                        }
                    }
                    StaticTools.GetGameScopeNum(this.S_GameType).ForEach(a =>
                    {
                        if (!HasNum.Contains(a))
                        {
                            // Each new bet is cloned from the group's first bet and keeps its
                            // other fields, then gets its own content, group number and a new GUID
                            // as BetNum.
                            var omg = g.First().Clone();
                            omg.BetContet = loaStr + " " + a + " @10";
                            omg.QQgunGroup = index;
                            omg.BetNum = Tu_string.GetGuid();
                            newRes[item.Key].Add(omg);
                        }
                    });
                }
            }
            return newRes;
        }
        /// <summary>
        /// 创建下注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup g = (PlanGroup)group;
            string loaString = "生产数据";
            List<string> res = new List<string>();
            List<Struct_WinningLogInfo> h = g.PlanInfo.HistoryWinLog;
            // Up to 500 history records are loaded into h through ref. On failure the error is
            // logged and null is returned, and the group's stored history is left as it was.
            if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType
                , this.ExpandInfo.UserPort, planItem, g.PlanInfo, ref h, 500))
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.错误, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", loaString);
                return null;
            }
            // The refreshed history is stored back on the group's settings, so the loop below and
            // later calls read the same list.
            g.PlanInfo.HistoryWinLog = h;
            // The position label for SelectIndex, used as the prefix of every bet string.
            string r = GameTools.GetLocationChinese(S_GameType, g.SelectIndex);
            // Each LastNums value N yields at most one bet. The history is walked in list order,
            // and the number at the selected position is taken once N numbers have been counted;
            // if fewer are counted, nothing is added for that N.
            foreach (var item in g.LastNums)
            {
                List<int> isRepeat = new List<int>();
                foreach (var h2 in g.PlanInfo.HistoryWinLog)
                {
                    // Draws with no numbers are skipped and do not count.
                    if (h2.GameNum.Count > 0)
                    {
                        // SelectIndex is 1-based, hence the minus one.
                        int xu = h2.GameNum[g.SelectIndex - 1];
                        // With DotChckRepeat on, every draw counts, repeats included; with it off,
                        // only numbers not seen earlier count. Example for N = 3 and position
                        // values 5, 5, 2, 8: off counts 5, 2, 8 and bets on 8; on counts 5, 5, 2
                        // and bets on 2.
                        if (this.DotChckRepeat || (!isRepeat.Contains(xu)))
                        {
                            isRepeat.Add(xu);
                            // An N of 0 or less is met by the first counted number.
                            if (isRepeat.Count >= item)
                            {
                                res.Add(r + " " + xu);
                                break;
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 帮助
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 启动状态
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 中奖停止
        /// </summary>
        [XmlIgnore()]
        public bool WinningStop { get; set; }
        /// <summary>
        /// 支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every read.
                return new List<GameType>() { GameType.北京PK拾, GameType.重庆时时彩, GameType.幸运飞艇, GameType.快乐彩 };
            }
        }
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get;
            set;
        }
        /// <summary>
        /// 上次下注结果
        /// </summary>
        [XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        [XmlIgnore()]
        private string O_LastBetDataResultGameIndex { get; set; }
        /// <summary>
        /// 重设注码
        /// </summary>
        public double ResetBetMoney()
        {
            double res = 0;
            // Each group's BetMoney content is reset; the returned value stays 0 in every case.
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return res;
        }
    }
}
