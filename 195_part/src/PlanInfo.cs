/*
 * Implements a bet plan for PK10-type games. It reads the latest draw, sums the numbers at each
 * group's selected positions, and bets target numbers on the positions named by the matching rule.
 * GetConf and the two SetConf overloads move the plan through XML; unless Initialize is set, the
 * string overload deserializes and then merges the result into this instance. GetBetData lazily
 * builds a Template_GroupAlone and registers CreateBetContent as its content callback, while
 * GetMoney prices each group's bet from its BetMoney settings. Groups live in ListGroup, which
 * R_PlanGroupList exposes as a copied list of IPlanGroup.
 */
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 位置号码相加开某投某
{
    /// <summary>
    /// 方案类
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region 控件管理
        I_UC_control UC_Control_;
        /// <summary>
        /// 获取显示用操作控件对象
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // A new control is built and initialized for 北京PK10 on every read; the field only
                // keeps the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京PK10);
                return UC_Control_;
            }
        }
        #endregion

        /// <summary>
        /// 方案标识
        /// </summary>
        public string R_PlanGUID
        {
            get { return "{48881A24-AD0A-4472-AF9D-7DC47DFC5513}"; }
        }

        /// <summary>
        /// 获取方案名称
        /// </summary>
        public string R_PlanName
        {
            get { return "位置号码相加开某投某"; }
        }
        /// <summary>
        /// 获取方案版本
        /// </summary>
        public string R_Versions
        {
            get { return "1.0"; }
        }

        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 拓展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }


        #region 配置管理
        /// <summary>
        /// 获取 方案配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole plan, including ListGroup. Members marked XmlIgnore, such as
            // R_PlanGroupList and Tools, are left out.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        /// <summary>
        /// 将外部方案实列,复制到当前方案
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            #region 赋值基本数据
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // Expand info is merged only when the source has some. A target object is created
            // first so that SetInfo has something to fill.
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
            timeNum = info.timeNum;
            // Without this guard, a source with no expand info would leave ExpandInfo null here.
            // Line 101 reads info.ExpandInfo only when that source carries one.
            if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
            if (info.ExpandInfo != null) ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            #endregion

            // Groups are merged by S_GroupName rather than replaced, so groups present here but
            // absent from the source are kept.
            if (ListGroup == null) ListGroup = new List<PlanGroup>();



            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup t = ListGroup.Find(it => it.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (t != null)
                {
                    // For a matched group, only PlanInfo, selLocation, the rule list, BetMoney and
                    // GroupIndex are taken over. chaseNum, betType and the other fields keep their
                    // current values.
                    t.PlanInfo.SetConf(item.PlanInfo);

                    // selLocation is assigned by reference, while OpenNumToFindNum gets a new list
                    // holding the same LoationInfo objects.
                    t.selLocation = item.selLocation;
                    t.OpenNumToFindNum = new List<LoationInfo>(item.OpenNumToFindNum);
                    t.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    t.GroupIndex = item.GroupIndex;
                }
                else
                {
                    // An unmatched group is added as the very object from the source, so both
                    // plans then share it.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 将配置,复制到本实列中
        /// </summary>
        /// <param name="confXml">配置文件</param>
        /// <param name="Initialize">true则完全等同,否则只保留 I_Tools_Often.SetPlanConf 方法指定属性</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo object_ = new PlanInfo();
            object_ = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, object_);
            // A failed deserialization yields null, which is passed back to the caller unchanged.
            if (object_ == null)
            {
                return object_;
            }
            if (Initialize)
            {
                // With Initialize set, the freshly read object is returned and this instance is
                // left untouched.
                return object_;
            }
            else
            {
                if (object_.R_PlanName != R_PlanName)
                {
                    // On a name mismatch the user is warned and the parsed object is still
                    // returned, but nothing is copied into this plan.
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return object_;
                }
                else
                {
                    // Otherwise the parsed plan is merged into this one through the PlanInfo
                    // overload, and the parsed object is returned.
                    SetConf(object_);
                    return object_;
                }
            }
        }
        #endregion

        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index
        {
            // A null, empty or whitespace-only stored value falls back to the fixed default index.
            get { if (string.IsNullOrWhiteSpace(S_Index_)) return "方案567_A"; else return S_Index_; }
            set { S_Index_ = value; }
        }

        /// <summary>
        /// 方案编号
        /// </summary>
        string S_Index_;

        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 启期号配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 获取盈利金额
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 损失金额
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 获取方案组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each call, so adding or removing items on it does not
                // change ListGroup; the group objects themselves are shared.
                if (ListGroup == null) return new List<IPlanGroup>();
                else return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_
        {
            get;
            set;
        }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first access and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        public double MarkMoney { get; set; }

        #region 投注处理

        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and keeps CreateBetContent as its callback for producing
            // each group's bet strings.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }


            return TemplatePlan.GetBetData(planItem, this);

        }

        /// <summary>
        /// 创建投注字符
        /// </summary>
        /// <param name="planItem">方案收集</param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup group_ = (PlanGroup)group;
            string Tip = S_Index + "取指定位置号码";

            List<string> lastBetContent = new List<string>();

            List<Struct_WinningLogInfo> WinnowL_ = group_.PlanInfo.HistoryWinLog;
            // Requests one entry of winning history for the current game index in descending
            // order, and the result is written back through WinnowL_. If the request fails, an
            // error is logged and null is returned instead of a list.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem,
                group_.PlanInfo, ref WinnowL_, 1, true, SortOrder.Descending) == false)
            {
                Tu_System.log(LogRank.错误, "取期号" + planItem.GameIndex + "前的五十期失败！", new object[0]);
                return null;
            }
            else
            {
                // The refreshed log is stored on the group so that the indexing below reads it.
                group_.PlanInfo.HistoryWinLog = WinnowL_;
            }

            //获取选中位置的和
            int allNum = 0;
            // Positions are one-based, hence item - 1, and element 0 of the log is the draw used.
            // Example: positions {1, 3} with a draw of 10,1,2,... give 10 + 2 = 12.
            foreach (var item in group_.selLocation)
            {
                int num1 = group_.PlanInfo.HistoryWinLog[0].GameNum[item - 1];
                allNum += num1;
            }

            // Only the last digit counts, and 0 is mapped to 10 so the value lies in 1..10 like a
            // PK10 number. For example, 12 gives 2 and 20 gives 10.
            int LastNumS = allNum % 10;
            if (LastNumS == 0) LastNumS = 10;

            foreach (LoationInfo item in group_.OpenNumToFindNum)
            {
                // Every enabled rule whose openNum equals that digit contributes. Several matching
                // rules therefore add their bets together, and duplicates are not removed.
                if (item.OpenState && item.openNum == LastNumS)
                {
                    foreach (int location in item.betLocation)
                    {
                        // Each entry pairs the position's Chinese name with one target, giving one
                        // string per position and target. For example, two positions and three
                        // targets give six entries.
                        string locationChinese = GameTools.GetLocationChinese(S_GameType, location);
                        foreach (string findNum in item.FindNums)
                        {
                            // Numeric targets are used as written; any other text is converted
                            // with ToTraditionalChinese first.
                            if (Class_tools.Tu_string.IsNumber_K(findNum))
                            {
                                lastBetContent.Add(locationChinese + " " + findNum);
                            }
                            else
                            {
                                lastBetContent.Add(locationChinese + " " + Class_tools.Tu_string.ToTraditionalChinese(findNum));
                            }
                        }
                    }
                }
            }

            return lastBetContent;
        }

        /// <summary>
        /// 获取投注金额
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup group_ = (PlanGroup)group;
            List<IPlanGroup> groupList = R_PlanGroupList;

            List<PlanGroup> winGroup = new List<PlanGroup>();

            //查询双面是否中奖，请确保双面在前
            bool isWin = false;
            // Looks for enabled 双面 groups in the same chase as this one and takes their last win
            // flag. If several match, the last one in list order decides; if none match, isWin
            // stays false.
            foreach (IPlanGroup item in groupList)
            {
                PlanGroup planGroupInfo = (PlanGroup)item;
                if (planGroupInfo.PlanInfo.S_OpenState && planGroupInfo.chaseNum == group_.chaseNum)
                {
                    if (planGroupInfo.betType.Equals("双面"))
                    {
                        isWin = planGroupInfo.PlanInfo.O_LastIsWin;
                    }
                }
            }

            double returnVal = 0;
            // A group with no previous bet entries costs nothing this round.
            if (group_.lastBet.Count == 0) return 0;
            if (group_.betType.Equals("号码"))
            {
                // 号码 groups get their stake from BetMoney using the 双面 group's result, then scale
                // it by timeNum. For example, if BetMoney yields "2" and timeNum is 5, the stake
                // is 10.
                returnVal = Tu_string.TryParseDouble(group_.PlanInfo.BetMoney.GetDisposeLoation(isWin, planItem.GameIndex), false) * timeNum;
            }
            if (group_.betType.Equals("双面"))
            {
                // 双面 groups use the plan item's own last result and are not scaled by timeNum. Any
                // other betType returns 0.
                returnVal = Tu_string.TryParseDouble(group_.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
            }

            return returnVal;
        }
        #endregion

        /// <summary>
        /// 获取帮助信息
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows the help text in a dialog and returns an empty string.
            MessageBox.Show("指定一个名次,投注目标号码就是该名次出现的号码,然后设置条件出现某号码寻找指定号码出现的位置,然后将目标号码投注到该位置上..\r\n" +
               " 比如上期 开出10,1,2,8,3,7,5,9,4,6 设定条件 第一名 开出号码10 寻找2,8,4  哪么会投注:第三名10,第四名10,第九名10");
            return "";
        }

        public bool S_OpenState { get; set; }

        public bool WinningStop { get; set; }


        [XmlIgnore]
        /// <summary>
        /// 方案上次玩法
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        /// <summary>
        /// 投注内容期号
        /// </summary>
        private string O_LastBetDataResultGameIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 重设方案所有组内容为投注倍
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double returnVal = 0;
            // Resets the stake progression of every group; the value returned is always 0.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return returnVal;
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.按盘投注;
            }
        }
        /// <summary>
        /// 获取方案支持游戏-列表
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>{
                GameType.北京PK10,
                 GameType.北京赛车,
                 GameType.pk10
                         };
            }
        }

        #region 方案模式处理
        private OpenForYouyi.BetPlanMode planMode = BetPlanMode.马丁格尔盈利就停;

        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType { get; set; }
        #endregion

        public int noChange { get; set; }
        public int Reset { get; set; }

        /// <summary>
        /// A multiplier applied only to 号码 group stakes in GetMoney; SetConf copies it from the
        /// source plan.
        /// </summary>
        public double timeNum { get; set; }
    }
}
