/*
 * Implements a betting plan that, for each group, bets one chosen ball on every position still
 * left in the group's position list, and shrinks that list as positions are excluded. GetBetData
 * hands the per-group work to a Template_GroupAlone whose content callback is CreateBetContent.
 * That callback can raise the shared AllGroupReset flag, after which GetBetData restores every
 * open group and runs the template a second time. Settings move as XML: GetConf serializes the
 * object, and SetConf deserializes a configuration and copies it into the live instance, matching
 * groups by name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using OpenForYouyi.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace _089_排除中奖位置投注_Plan
{
    public class PlanInfo : IPlanBet
    {

        private I_UC_control UC_Control_;
        /// <summary>
        /// 玩法参数设置界面UC
        /// </summary>
        public I_UC_control UC_Control
        {
            // Builds a fresh UC_PlanConf on every read, initialized for RACER10, and keeps only
            // the latest one in UC_Control_.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.RACER10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 获取当前方案支持的 游戏
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>{
                 GameType.RACER10
                 };
            }
        }

        GameType gameType;
        /// <summary>
        /// 获取 设置 方案玩法
        /// </summary>
        public GameType S_GameType { get => gameType; set => gameType = value; }

        /// <summary>
        /// 获取本方案使用的GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get { return "{D4DDFDBD-33AF-4351-A329-72D336612DE7}"; } }

        /// <summary>
        /// 获取方案名
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "排除中奖位置投注";
            }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.P17_PanDanosun;
            }
        }

        /// <summary>
        /// Default index label, replaced by the loaded value in SetConf.
        /// </summary>
        private string S_Index_ = "方案089";
        public string S_Index { get => S_Index_; set => S_Index_ = value; }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }

        int monitorGameIndex;
        /// <summary>
        /// 设置或获取 监控开奖的游戏期号关联的玩法号码
        /// </summary>
        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }

        PlanExpandInfo expandInfo;
        /// <summary>
        /// 默认预留的方案 方案操作过程名称等信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }


        /// <summary>
        /// 获取 设置 本方案所有配置,
        /// </summary>
        public string GetConf()
        {

            // Produces the XML text of the whole object, the counterpart of the deserialization
            // done in SetConf.
            string xx = Class_Serialize.XmlSerializeObject(this);
            return xx;
        }


        BetPlanMode planMode;
        /// <summary>
        /// 设置或获取 投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }

        QiQiGunConf qqgConf;
        /// <summary>
        /// 获取或设置 配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }

        double getMoneyEnd;
        /// <summary>
        /// 获取 或 设置 到达此金额终止方案运行
        /// </summary>
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }

        double lostMoneyEnd;
        /// <summary>
        /// 获取 或 设置 到达此金额终止方案运行
        /// </summary>
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        /// <summary>
        /// 每个方案可能由多个组构成,比如两面盘
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list typed as IPlanGroup, so adding to or removing from it does not
            // change ListGroup; an unset ListGroup yields an empty list.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }


        bool openState;

        /// <summary>
        /// 获取 设置 打开关闭状态
        /// </summary>
        public bool S_OpenState { get => openState; set => openState = value; }

        bool winningStop;
        /// <summary>
        /// 获取或设置 中奖停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }


        List<PlanGroup> listGroup;
        /// <summary>
        /// 获取或设置  方案本身 以及多个组的玩法
        /// </summary>
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }

        GameTools tools;
        private GameTools Tools_ { get => tools; set => tools = value; }
        /// <summary>
        /// 操作工具
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            // Created on first read and reused afterwards.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }



        Template_GroupAlone templatePlan;
        /// <summary>
        /// 基本玩法通用的制作方案 比如 ABCD四位 EFG三位 两面盘等等
        /// </summary>
        private Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }

        /// <summary>
        /// Shared by all groups within one GetBetData pass: CreateBetContent raises it, and
        /// GetBetData clears it before the second pass.
        /// </summary>
        bool AllGroupReset = false;

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callback are created once and reused on later draws.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            Dictionary<string, List<Struct_UserBet>> Result = TemplatePlan.GetBetData(planItem, this);
            // The first pass's result is dropped once a reset was requested, because groups
            // handled before the flag was raised may already have produced bets from their
            // shrunken lists.
            if (AllGroupReset)
            {
                AllGroupReset = false;
                ListGroup.ForEach(a =>
                {
                    // Closed groups keep their state; only open groups are restored.
                    if (a.PlanInfo.S_OpenState)
                    {
                        a.PlanInfo.O_IsDisposeGameIndex = "";
                        // Clears the markers kept for the current draw: the group's disposed game
                        // index, and the joined winning numbers in its processed-numbers record.
                        a.PlanInfo.O_GroupExpandInfo.IsDiseposeOpenNums.Remove(Tu_string.JoinList(planItem.WinningNums, ",", -1, '0'));
                        // Restores the full position list, so the second pass can bet on every
                        // position again.
                        a.BetLoation = StaticTools.GetGameScopeLoation(S_GameType);
                        a.PlanInfo.BetMoney.ResetContent();
                        a.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
                        a.PlanInfo.O_LastIsWin = false;
                    }

                });
                //重置 重新计算
                planItem.WinningReport = new Struct_WinningReport();
                // AllGroupReset is already false here, so CreateBetContent runs normally instead
                // of returning empty lists.
                return TemplatePlan.GetBetData(planItem, this);

            }
            else
                return Result;
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> betList = new List<string>();

            // Once a reset has been raised, every remaining group in this pass bets nothing.
            if (AllGroupReset)
            {
                return betList;
            }

            PlanGroup itemGroup = (PlanGroup)group;
            // A newly loaded group has no position list, because BetLoation is not read from XML,
            // so it starts from the whole game scope.
            if (itemGroup.BetLoation == null)
            {
                itemGroup.BetLoation = StaticTools.GetGameScopeLoation(S_GameType);
            }


            if (itemGroup.ExcludeSame)
            {
                List<Struct_WinningLogInfo> data = itemGroup.History;
                // Refreshes History with the StatisticsNum draws before planItem's game index,
                // newest first; a failed fetch makes the callback return null rather than an empty
                // list.
                if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref data, itemGroup.StatisticsNum, true, SortOrder.Descending))
                {
                    Tu_System.log(LogRank.Warning, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + itemGroup.StatisticsNum + "期失败! ", "获取前N期");
                    return null;
                }
                itemGroup.History = data;
            }
            // After a win of the group's bet on the draw just opened, the single winning position
            // is removed; it is taken from the report entry of this group's own winning bet.
            if (itemGroup.PlanInfo.O_LastIsWin && itemGroup.PlanInfo.O_LostBetContent.Count > 0)
            {
                //上次 赢了 排除中奖的位置
                BetContentWinnReport logInfo = planItem.WinningReport.WinnReport.Find(a => a.IsWinn && itemGroup.PlanInfo.O_LostBetContent.Exists(b => b.BetContet == a.BetContent));
                // Only a winning report entry whose content matches one of this group's recorded
                // bets counts; if none matches, no position is removed.
                if (logInfo != null)
                {
                    // Converts the bet text back to the position number used as a BetLoation
                    // entry.
                    int zu = GameTools.LoationToInt(S_GameType, logInfo.BetContent);
                    itemGroup.BetLoation.Remove(zu);
                }

            }

            // A reset is only considered when this group has reached its threshold and has
            // MinLoationReset on.
            if (itemGroup.BetLoation.Count <= itemGroup.MinLocationNum)
            {
                if (itemGroup.MinLoationReset)
                {
                    // Fires only when every open group is at or below its threshold; with three
                    // open groups and MinLocationNum 3, counts of 3, 2 and 3 trigger it, while 3,
                    // 2 and 5 do not.
                    if (ListGroup.FindAll(a => a.PlanInfo.S_OpenState && a.BetLoation.Count <= a.MinLocationNum).Count == ListGroup.FindAll(a => a.PlanInfo.S_OpenState).Count)

                    {
                        AllGroupReset = true;

                        return betList;
                    }
                }
            }


            if (itemGroup.ExcludeSame)
            {
                {//划线
                    // Counts how often SelectBall appeared at each position over History, with
                    // every position in the game scope starting at zero.
                    Dictionary<int, int> loationApper = new Dictionary<int, int>();
                    StaticTools.GetGameScopeLoation(S_GameType)    //添加 所有的
                        .ForEach(a => loationApper.Add(a, 0));


                    //统计选号出现的位置
                    foreach (Struct_WinningLogInfo item in itemGroup.History)
                    {
                        // FindIndex gives the zero-based slot of SelectBall in the draw, and
                        // adding one turns it into the key used in loationApper; for example, ball
                        // 3 in a draw of 5,3,… gives index 1 and key 2.
                        int appeatLoation = item.GameNum.FindIndex(a => a == itemGroup.SelectBall);
                        appeatLoation += 1;


                        loationApper[appeatLoation] = loationApper[appeatLoation] + 1;

                    }

                    // Every position where the ball appeared at least once in the fetched draws is
                    // dropped from BetLoation, and it stays dropped on later draws until a reset.
                    foreach (var item in loationApper)
                    {
                        if (item.Value > 0)
                        {
                            itemGroup.BetLoation.Remove(item.Key);
                        }
                    }
                }




            }
            //计算投注

            if (itemGroup.BetLoation.Count > itemGroup.MinLocationNum)
            {
                //投注
                itemGroup.BetLoation.ForEach(a =>
                {
                    // Each bet is the position's Chinese name, a space, then the ball. Bets are
                    // made only while more than MinLocationNum positions remain: with
                    // MinLocationNum 3, five positions give five bets, and three positions give
                    // none.
                    String cc = GameTools.GetLocationChinese(S_GameType, a);
                    betList.Add(cc + " " + itemGroup.SelectBall);
                });
            }
            // An empty list means this group places no bet on this draw.
            return betList;
        }


        /// <summary>
        /// Resets every group's BetMoney and always returns 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double ress = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return ress;
        }

        /// <summary>
        /// 使用xml文件设置方案设置
        /// </summary>
        /// <param name="confXml">文件路径</param>
        /// <param name="Initialize">true 为首次加载调用 false为玩家修改配置后调用</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo __info = new PlanInfo();
            // Reads the configuration into a new instance; this object stays unchanged unless the
            // last step is reached.
            __info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, __info);
            if (__info == null)
                return __info;
            // On first load the deserialized object itself is handed back for the caller to use,
            // and nothing is copied.
            if (Initialize)
            {
                return __info;
            }
            // A configuration from a plan with a different name is shown a message and not
            // applied, though the deserialized object is still returned.
            if (__info.R_PlanName != R_PlanName)//不允许不同的方案 之间导入参数
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return __info;
            }

            // Copies into this instance; the value returned is the deserialized object, not this.
            SetConf(__info);
            return __info;
        }


        /// <summary>
        /// 导入导出配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            //界面预览控件部分
            this.S_GameType = info.S_GameType;

            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo only when the source has one; otherwise the
            // current value is kept.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;




            //方案规则设置
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A matched group gets its settings copied
                // while its BetLoation and History are kept, an unmatched group is added as the
                // object itself, and groups that are missing from info stay in the list.
                PlanGroup groupItem = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (groupItem != null)
                {
                    groupItem.PlanInfo.SetConf(item.PlanInfo);
                    groupItem.MinLoationReset = item.MinLoationReset;
                    groupItem.SelectBall = item.SelectBall;
                    groupItem.MinLocationNum = item.MinLocationNum;
                    groupItem.ExcludeSame = item.ExcludeSame;
                    groupItem.StatisticsNum = item.StatisticsNum;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }


        }




        public string Help()
        {
            // MessageBox.Show blocks until the box is closed, and then an empty string is
            // returned.
            MessageBox.Show("没有帮助");

            return "";
        }

    }
}
