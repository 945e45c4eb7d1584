/*
 * Defines a betting plan that the host drives through IPlanBet: it serializes itself to XML for
 * saving, merges a deserialized copy back into the live instance, and builds bet lines for each
 * group. GetBetData lazily creates a Template_GroupAlone and gives it CreateBetContent as a
 * callback, so the template calls back for a group with the current draw data. CreateBetContent
 * keeps stage state for each group (StageIndex, and BetMoney built from StageMoney) across calls.
 * It can advance the stage after a loss or reset all stages after a win, then pairs each bet
 * position with its content and amount. Members marked XmlIgnore hold runtime state; SetConf
 * clears a merged group's BetMoney so it is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 双面组合路子_阶段
{
    //【重要】类名不修改，将Plan扩展成一个个方案！
    public class PlanInfo : IPlanBet
    {
        //方案页面
        private I_UC_control UC_Control_ = null;
        //方案索引
        private string S_Index_ = null;

        /// <summary>
        /// 方案控件页面
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf for GameType.CQ; the backing
            // field only keeps the most recent one.
            get
            {
                //每次必须新创建一个控件再返回，否则会发生奇特现象。
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.CQ);
                return UC_Control_;
            }
        }

        #region 构造函数设置
        /// <summary>
        /// 方案GUID
        /// </summary>
        public string R_PlanGUID
        {
            get
            {
                return "{CF36BC7C-45D9-4B09-B7B0-3BC575A430B0}";
            }
        }

        /// <summary>
        /// 方案名
        /// </summary>
        public string R_PlanName
        {
            get
            {
                // SetConf(string, bool) compares this name with the deserialized one to refuse
                // loading another plan's configuration.
                return "双面组合路子_阶段";
            }
        }
        /// <summary>
        /// 方案监视的游戏索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 方案版本号
        /// </summary>
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }
        /// <summary>
        /// 方案扩展信息数据
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        #endregion


        #region 保存配置
        /// <summary>
        /// Members marked XmlIgnore, such as group stage state, Tools and the last bet result, are
        /// not written.
        /// </summary>
        public string GetConf()
        {
            var xmlData = Class_Serialize.XmlSerializeObject(this);
            return xmlData;
        }

        /// <summary>
        /// Copies settings from a deserialized instance into this live one: plain settings are
        /// overwritten, while groups are merged by name so existing PlanGroup objects stay the same
        /// objects.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            //游戏类型
            this.S_GameType = info.S_GameType;
            //方案开关状态
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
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
            // info.StageMoney must not be null here, because the List constructor rejects a null
            // source; the copy keeps later edits to info from reaching this list.
            this.StageMoney = new List<string>(info.StageMoney);
            if (this.ListGroup == null)
                this.ListGroup = new List<PlanGroup>();
            //组信息，覆盖型
            foreach (var item in info.ListGroup)
            {
                // Groups match on S_GroupName; groups absent from info are left unchanged, and a
                // new name adds info's own PlanGroup object rather than a copy.
                var findItem = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                //群组已经存在，更新配置
                if (findItem != null)
                {
                    findItem.PlanInfo.SetConf(item.PlanInfo);
                    if (findItem.BetContent == null)
                        findItem.BetContent = new Struct_InWinContentCutMode();
                    findItem.BetContent.SetConf(item.BetContent);
                    findItem.BetLocation = new List<string>(item.BetLocation);
                    // Clearing BetMoney makes CreateBetContent rebuild the stage amounts from the
                    // new StageMoney on its next call; StageIndex keeps its value.
                    findItem.BetMoney = null;
                }
                //否则直接加载
                else
                    this.ListGroup.Add(item);
            }
        }


        /// <summary>
        /// With Initialize true, or when the plan name differs, the deserialized object is returned
        /// without changing this instance; otherwise it is merged in through SetConf(PlanInfo) and
        /// still returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo Pinfo = new PlanInfo();
            //反序列化
            Pinfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, Pinfo);
            if (Pinfo == null)
                return Pinfo;
            //初始化，原样返回
            if (Initialize)
                return Pinfo;
            //检查方案名
            if (Pinfo.R_PlanName != this.R_PlanName)
            {
                // The message box blocks until dismissed, and the foreign configuration is then
                // returned unmerged.
                MessageBox.Show("不可以在不同方案之间保存!");
                return Pinfo;
            }
            //复制数据
            SetConf(Pinfo);
            return Pinfo;
        }

        #endregion


        /// <summary>
        /// 方案索引
        /// </summary>
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace index falls back to a fixed default name.
                if (string.IsNullOrWhiteSpace(S_Index_))
                    return "方案138";
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 盈利目标、止损设置、自动停止设置
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 奇奇怪怪设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 滚动盈利金额设置
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 滚动亏损金额设置
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 列表组设置
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A new list is built on each read, so changes to the returned list do not alter
                // ListGroup.
                if (this.ListGroup == null) return new List<IPlanGroup>();

                var queries = from i in this.ListGroup
                              select i;
                return queries.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 列表组设置
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        //游戏工具，用于获取游戏相关信息。
        private GameTools Tools_ { get; set; }
        /// <summary>
        /// 游戏工具，用于获取游戏相关信息。
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and then reused for the life of this instance.
                if (this.Tools_ == null)
                    this.Tools_ = new GameTools();
                return this.Tools_;
            }
        }

        public List<string> StageMoney { get; set; }
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 盈利或报警时获得投注数据(同时有盈利与报警时，盈利优先)
        /// 返回值：GroupName,
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and the callback is wired before its first GetBetData
            // call.
            if (this.TemplatePlan == null)
            {
                //初始化生成投注内容函数
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast requires the template to pass back groups taken from this plan's ListGroup.
            var itemGroup = (PlanGroup)group;
            //投注内容
            string BetContent = "生产投注内容";
            //中奖号码转换成用户选择的内容
            List<int> currentWinningNums = GetLocationWinningNums(this.S_GameType, planItem.WinningNums, Tu_string.ObjectToListInt(Tu_string.Replace_K(Tu_string.JoinList(itemGroup.BetLocation, ","), "11", "冠亚", "冠亞")));

            //初始化投注金额对象，设置成就够了
            if (itemGroup.BetMoney == null || itemGroup.BetMoney.Count < 4)
            {
                // When StageMoney has fewer than four entries, this rebuild runs on every call and
                // resets stage progress; each StageMoney string becomes one stage set to 左边剪切.
                itemGroup.BetMoney = new List<Struct_InWinContentCutMode>();
                StageMoney.ForEach(a =>
                {
                    itemGroup.BetMoney.Add(new Struct_InWinContentCutMode()
                    {
                        CutContent = Tu_string.ObjectToListString(a),
                        CutMode = GroupCutMode.左边剪切
                    });
                });

            }

            //检查StageIndex指向的cut项是否不存在了或者该cut项切过来的数据已经用完，只确认出现盈利情况下的
            int currentCutIndex = 0;
            List<string> cutContent = new List<string>();
            //无盈利处理
            if (!planItem.LastIsWin && itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0)
            {
                //上把是盈利方案的报警整体投注内容
                currentCutIndex = itemGroup.BetMoney[itemGroup.StageIndex].GetCutIndex;
                cutContent = itemGroup.BetMoney[itemGroup.StageIndex].CutContent;
                //加法中的加或是剪切完
                if (currentCutIndex == 1 || (cutContent.Contains("=") && cutContent[currentCutIndex - 2] == "="))
                {
                    itemGroup.StageIndex++;
                }
            }

            // Moving past the last stage wraps to stage 0 and resets every stage; for example with
            // four stages, an index of 3 incremented to 4 becomes 0.
            if (itemGroup.StageIndex >= itemGroup.BetMoney.Count)
            {
                itemGroup.StageIndex = 0;
                itemGroup.BetMoney.ForEach(a => a.ResetContent());
            }


            // Re-read after a possible advance or wrap so the win check below looks at the stage
            // now in use.
            currentCutIndex = itemGroup.BetMoney[itemGroup.StageIndex].GetCutIndex;
            cutContent = itemGroup.BetMoney[itemGroup.StageIndex].CutContent;
            //检查是否有内容了，有内容时就重置数据。
            if ((currentCutIndex > 1 || cutContent.Count == 1) &&
                (planItem.LastIsWin && !(cutContent.Contains("=") && cutContent[currentCutIndex - 2] == "=")))
            {
                itemGroup.StageIndex = 0;
                itemGroup.BetMoney.ForEach(a => a.ResetContent());
            }

            //指向的切换方案是否是上次就赢了的切换过来的,上次赢了的时候才判断是不是赢了的方案
            double betMoney = 0;
            var cutCurrent = itemGroup.BetMoney[itemGroup.StageIndex];

            //盈利后中的投注到盈利的时候,或是在盈利后的报警后恢复
            if ((planItem.LastIsWin && cutCurrent.GetCutIndex == 1 && cutCurrent.CutContent.Count > 0) ||
               (planItem.LastIsWin && cutCurrent.CutContent.Contains("=") && cutCurrent.CutContent[cutCurrent.GetCutIndex - 2] == "="))
            {
                //中的投注只会出现 =左剪切
                string targetLoaction = cutCurrent.GetDisposeLoation(false, planItem.GameIndex);
                // If the first read returns "=", a second read is taken and that value is used
                // instead.
                if (targetLoaction == "=")
                    targetLoaction = cutCurrent.GetDisposeLoation(false, planItem.GameIndex);
                betMoney = Tu_string.TryParseDouble(targetLoaction);
            }
            else
            {
                //无盈利中，获取剪切后的位置字符串
                string targetLoaction = cutCurrent.GetMoney(this, itemGroup, planItem);
                // As above, a "=" result causes one more GetMoney call.
                if (targetLoaction == "=")
                    targetLoaction = cutCurrent.GetMoney(this, itemGroup, planItem);
                betMoney = Tu_string.TryParseDouble(targetLoaction);
            }




            List<string> BetList = new List<string>();
            //向前处理投注内容失败的话，依然使用本期投注内容
            //处理了直接中的情况出现 = 号
            string betContent = itemGroup.BetContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);

            itemGroup.BetLocation.ForEach(a =>
            {
                string loationChines = GameTools.GetLocationChinese(this.S_GameType, Tu_string.TryParseInt(a));
                //追加到投注待选择列表中，位置内容，位置正确的情况下不应该出现null，为空也有可能是投注设置错误，那么方案应该出现问题
                //位置内容可能有多个，此时分成附加一样的位置列表。
                if (betMoney != -1)
                {
                    Tu_string.ObjectToListString(betContent, "-").ForEach(b =>
                            BetList.Add(loationChines + " " + GameTools.FormatBallNum(this.S_GameType, GameTools.FormatBallNum_ShuangMian(planItem, Tu_string.TryParseInt(a), b)) + "$" + betMoney));
                }
                else
                    Tu_string.ObjectToListString(betContent, "-").ForEach(b =>
                            BetList.Add(loationChines + " " + GameTools.FormatBallNum(this.S_GameType, GameTools.FormatBallNum_ShuangMian(planItem, Tu_string.TryParseInt(a), b))));
            }
            );
            return BetList;
        }

        //获取状态变量位置的中奖号码
        private List<int> GetLocationWinningNums(GameType gameType, List<int> WinningNums, List<int> BetLocation)
        {
            // Positions are 1-based: positions up to the ball count map to that ball, the scope
            // count plus one maps to a sum, and any other position is skipped. For example, balls
            // [3,7,1] with positions [1,3] give [3,1].
            List<int> List = new List<int>();
            var ScopeLocation = StaticTools.GetGameScopeLoation(gameType);
            foreach (var a in BetLocation)
            {
                //最大投注位置，与开奖球数量相同，直接获取开奖球数的投注号码
                if (a <= WinningNums.Count)
                {
                    List.Add(WinningNums[a - 1]);
                }
                else if (a == ScopeLocation.Count + 1)
                {
                    //11位置是和值
                    if (!StaticTools.ExceptGame(gameType, GameType.CQ))
                    {
                        List.Add(WinningNums.Sum());
                    }
                    else
                    {
                        //11位置是前两球的和值
                        List.Add(WinningNums[0] + WinningNums[1]);
                    }
                }
            }
            return List;
        }

        /// <summary>
        /// Returns false unless O_LostGameIndex is set; betData is a local copy of the reference,
        /// so anything JudgeBetIsWinning assigns through ref stays local.
        /// </summary>
        private bool CheckLastIsWinning(List<int> WinningNums, double odds, IPlanGroup itemGroup)
        {
            bool IsWinning = false;
            //方案模式为目标模式的情况处理
            if (!string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex)) //目标模式
            {
                var betData = itemGroup.PlanInfo.O_LostBetContent;
                IsWinning = Tools.JudgeBetIsWinning(this.S_GameType, ref betData, WinningNums, odds, false);
            }
            return IsWinning;
        }

        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 方案开关状态
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 盈利后本轮是否投注控制
        /// </summary>
        public bool WinningStop { get; set; }
        /// <summary>
        /// 上次的投注数据结果(正常为投注，但可以被方案某个条件影响造成投注数据结果与正常投注数据结果不符合)
        /// 内部投注内容字符串格式为：位置,投注内容,投注金额。
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public double ResetBetMoney()
        {
            // This resets each group's PlanInfo.BetMoney, not the stage list in
            // PlanGroup.BetMoney; ListGroup must be non-empty, since First throws on an empty
            // list.
            this.ListGroup.ForEach(a => a.PlanInfo.BetMoney.ResetContent());
            return Tu_string.TryParseDouble(this.ListGroup.First().PlanInfo.BetMoney.CutContent.First());
        }

        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.组合型;
            }
        }


        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is returned on each read.
                return new List<GameType> { GameType.CQ, GameType.PK10, GameType.BJ28, GameType.JND28 };
            }
        }

        public GameType S_GameType { get; set; }

    }
}
