/*
 * Implements a grouped betting plan in which one group in ListGroup is open at a time. GetBetData
 * finds the open group and skips draws that group has already handled. When a group's money
 * sequence has passed MaxMoneyIndex and has either ended or just won, control moves to the group
 * named by its 1-based ConverGroup. Bet building is then delegated to a Template_GroupAlone that
 * calls back into CreateBetContent and an OnGetMoney delegate. Settings round-trip as XML: GetConf
 * serializes this object, and SetConf deserializes a copy and merges it into this instance,
 * matching groups by name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace 双面组合路子_金额转换
{
    /// <summary>
    /// 双面组合路子_金额转换_方案信息
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region  方案信息
        I_UC_control UC_Control_;
        /// <summary>
        /// 生成方案UIM界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new control is built on every read and is always initialized for 三星彩_3,
                // whatever S_GameType holds; the private field keeps only the most recent one.
                UC_Control_ = new  UC_PlanConf();
                UC_Control_.initialize(GameType.三星彩_3);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 方案GUID
        /// </summary>
        public String R_PlanGUID { get { return "{7D8AC61B-1A51-4366-BC7F-DF85C7553AF3}"; } }
        /// <summary>
        /// 方案名称
        /// </summary>
        public String R_PlanName
        {
            get
            {

                return "双面组合路子_金额转换";
            }
        }
        /// <summary>
        /// 方案版本
        /// </summary>
        public String R_Versions { get { return "1.4"; } }
        /// <summary>
        /// 监控彩种游戏下标
        /// </summary>
        public System. Int32 S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 方案特有配置
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        public String GetConf()
        {
            // The [XmlIgnore] members are meant to stay out of the text, so runtime state such as
            // processed-draw history and the exceeded flag does not travel with the configuration.
            var Plan_text = Class_Serialize.XmlSerializeObject(this);
            return Plan_text;
        }
        /// <summary>
        /// 是否投入服务器
        /// </summary>
        public bool InputServer { get; set; }
        /// <summary>
        /// 设置配置文件方案
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            // Merges another instance into this one instead of replacing it, so references held to
            // this object and to its existing group objects stay valid.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;

            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null incoming ExpandInfo leaves the current one untouched; otherwise an instance
            // is created first so SetInfo always has a target.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            InputServer = info.InputServer;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by PlanInfo.S_GroupName. A match is updated field by field, and
            // an unmatched incoming group is appended as the same object. Groups that exist here
            // but not in info are kept. info.ListGroup must not be null, or the foreach throws.
            foreach (var item in info.ListGroup)
            {
                var group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);

                    if (group.BetContent == null)
                    {
                        group.BetContent = new Struct_InWinContentCutMode();
                    }
                    // BetContent can be null on a group that has never been configured, so it is
                    // created before SetConf copies into it.
                    group.BetContent.SetConf(item.BetContent);
                    // A new list is built so the two instances do not share one BetLocation list.
                    group.BetLocation = new List<int>(item.BetLocation);
                    group.ConverGroup = item.ConverGroup;
                    group.MaxMoneyIndex = item.MaxMoneyIndex;
                }
                else
                {
                    ListGroup.Add(item);
                }

            }

        }
        /// <summary>
        /// 设置配置文件方案
        /// </summary>
        /// <param name="confXml">方案配置XML</param>
        /// <returns></returns>
        public IPlanBet SetConf(String confXml, bool Initialize)
        {
            // Returns the deserialized copy in every case, or null when deserialization or the
            // cast fails. With Initialize true, the copy is only returned and this instance is not
            // changed.
            PlanInfo Plan_info = new PlanInfo();
            Plan_info = Class_tools.Class_Serialize.XmlDeserialization(confXml, Plan_info) as PlanInfo;
            if (Plan_info == null)
            {
                return Plan_info;
            }
            if (Initialize)
            {
                return Plan_info;
            }
            if (Plan_info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return Plan_info;
            }
            SetConf(Plan_info);
            return Plan_info;
        }
        private String S_Index_;
        /// <summary>
        /// 方案下标
        /// </summary>
        public String S_Index
        {
            get
            {
                // Null, empty or whitespace-only values fall back to the fixed label "方案073", so
                // the getter never returns an empty index.
                if (String.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案073";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案方式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 方案棋牌管配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 方案组执行列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Builds a new list on each read: adding to or removing from it does not change
                // ListGroup, though the group objects inside are shared.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { get; set; }
        private GameTools Tools_ { get; set; }
        /// <summary>
        /// 方案工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        private Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 获取执行号码数据包
        /// </summary>
        /// <param name="planItem">方案项</param>
        /// <returns>返回号码数据字典</returns>
        public Dictionary<String, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once per instance and keeps these two callbacks for its
            // lifetime.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                // Reads the bet amount from the group's BetMoney for the last win state and game
                // index. Once GetCutIndex reaches MaxMoneyIndex it raises IsExceedMoneyIndex. For
                // example, with MaxMoneyIndex 3 the flag is set when the cut index becomes 3, and
                // the next GetBetData call acts on it.
                TemplatePlan.OnGetMoney = delegate(Struct_PlanItem item, IPlanGroup group)
                {
                    var planGroup = group as PlanGroup;
                    var money = planGroup.PlanInfo.BetMoney.GetDisposeLoation(planGroup.PlanInfo.O_LastIsWin, item.GameIndex).TryParseDouble();
                    if (planGroup.PlanInfo.BetMoney.GetCutIndex >= planGroup.MaxMoneyIndex)
                    {
                        planGroup.IsExceedMoneyIndex = true;
                    }
                    return money;
                };
            }

            // When no group is open, the first group is opened. An empty ListGroup makes First
            // throw.
            var group1 = ListGroup.Find(a => a.PlanInfo.S_OpenState);
            if (group1 == null)
            {
                group1 = ListGroup.First();
                group1.PlanInfo.S_OpenState = true;
            }
            // Group switching is only considered on a draw this group has not seen. The call also
            // records the draw in the group's history.
            if (!InWinnNumsIsDispose(group1, planItem))
            {
                if (group1.IsExceedMoneyIndex)
                {
                    // Statistics are run for this item before BetMoney's end and win state are
                    // read below.
                    Template_GroupAlone.StatisticsPlan(planItem, this as IPlanBet, null);
                    // An exceeded group keeps betting until its money sequence ends or its last
                    // bet wins; only then is it closed and its lost bet content cleared.
                    if (group1.PlanInfo.BetMoney.IsCutEnd || group1.PlanInfo.O_LastIsWin)
                    {
                        group1.IsExceedMoneyIndex = false;
                        group1.PlanInfo.S_OpenState = false;
                        group1.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
                        // ConverGroup is 1-based: a value of 2 opens ListGroup[1]. A value above
                        // the group count skips the switch and leaves no group open, so the next
                        // call reopens the first group.
                        if (group1.ConverGroup <= this.ListGroup.Count)
                        {
                            ListGroup[(group1.ConverGroup - 1)].PlanInfo.S_OpenState = true;
                            ListGroup[(group1.ConverGroup - 1)].IsExceedMoneyIndex = false;
                            // The closed group no longer matches, so Find returns the newly opened
                            // target unless another group was already open.
                            group1 = ListGroup.Find(a => a.PlanInfo.S_OpenState);
                            // Records the current draw in the new group's history, so the draw
                            // counts as handled for that group too.
                            InWinnNumsIsDispose(group1, planItem);
                        }
                    }
                }
            }

            // The template produces the result dictionary, calling OnGetMoney and CreateBetContent
            // for the open group.
            var dic = TemplatePlan.GetBetData(planItem, this as IPlanBet);

            return dic;
        }
        /// <summary>
        /// 中奖号码是否被处理
        /// </summary>
        /// <param name="group"></param>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Boolean InWinnNumsIsDispose(PlanGroup group, Struct_PlanItem planItem)
        {
            // Reports whether this group has already processed the draw, and records the draw as a
            // side effect.
            string log_HeadText = "方案过滤";
            Boolean _InWinnNumsIsDispose = false;
            if (group.IsDiseposeOpenNums == null)
            {
                group.IsDiseposeOpenNums = new List<String>();
            }
            if (group.O_IsDisposeGameIndex == planItem.GameIndex)
            {
                _InWinnNumsIsDispose = true;
            }
            // The game index is stored on every call, whatever the result.
            group.O_IsDisposeGameIndex = planItem.GameIndex;
            // The winning numbers are joined into one string and used as the history key, so two
            // draws with the same numbers look alike.
            var WinnNums = Class_tools.Tu_string.JoinList(planItem.WinningNums);
            if (group.IsDiseposeOpenNums.Contains(WinnNums))
            {
                Tu_System.log.Invoke(Class_tools.LogRank.Warning, "[{0}] 开奖号码: " + WinnNums + "已处理过..", log_HeadText);
                _InWinnNumsIsDispose = true;
            } 
            else
            {
                // When the history holds more than 100 entries, the oldest is dropped before
                // adding. From 101 entries it drops to 100 and then returns to 101, so it never
                // grows past 101.
                if (group.IsDiseposeOpenNums.Count > 100)
                {
                    group.IsDiseposeOpenNums.RemoveAt(0);
                }
                group.IsDiseposeOpenNums.Add(WinnNums);
                _InWinnNumsIsDispose = false;
            }

            return _InWinnNumsIsDispose;
        }
        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem">方案项</param>
        /// <param name="group">方案组</param>
        /// <returns>返回投注内容列表</returns>
        List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup group1 = group as PlanGroup;
            string log_HeadText = "生产投注内容";
            // One number is collected per usable bet location; runIndex below pairs each number
            // with BetLocation in list order.
            List<int> winNums = GetLocationWinningNums(S_GameType, planItem.WinningNums, group1.BetLocation);
            List<String> _CreateBetContent = new List<String>();
            // The bet text is picked by last win state and game index. Text containing "正投" builds
            // bets with the reverse flag false, "反投" passes true, and any other text is formatted
            // directly as ball numbers.
            String disposeBetContent = group1.BetContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
            List<int> GameScopeLoation = StaticTools.GetGameScopeLoation(S_GameType);
            int runIndex = 0;
            if (!String.IsNullOrWhiteSpace(disposeBetContent))
            {

                foreach (var item in winNums)
                {
                    var Sc_dex = GameTools.GetLocationChinese(S_GameType, group1.BetLocation[runIndex]);
                    if (disposeBetContent.Contains_K("正投"))
                    {
                        // The tail and composite variants apply only to 幸运飞艇_13 and 北京赛车_11. They
                        // are tested before the plain 大/小 and 单/双 checks, whose characters also
                        // appear in these phrases.
                        if ((S_GameType == OpenForYouyi.GameType.幸运飞艇_13 || S_GameType == OpenForYouyi.GameType.北京赛车_11) && disposeBetContent.Contains_K("尾大小", "为大小", "伟大小"))
                        {
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumWeiDaXiao(S_GameType, item, false));
                        }
                        else if ((S_GameType == OpenForYouyi.GameType.幸运飞艇_13 || S_GameType == OpenForYouyi.GameType.北京赛车_11) && disposeBetContent.Contains_K("合數單双", "合数单双", "合數單", "合数单", "heshudan"))
                        {
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumHeShuDanShuang(item, false));
                        }
                        else if (disposeBetContent.Contains_K("大", "小"))
                        {
                            // A location past the game's ball count stands for the sum position,
                            // and big/small is judged on the sum scale.
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumDaXiao(S_GameType, item, false, group1.BetLocation[runIndex] > GameScopeLoation.Count));

                        }
                        else if (disposeBetContent.Contains_K("单", "双"))
                        {
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumDanShuang(item, false));
                        }
                        else if (disposeBetContent.Contains_K("龙", "虎"))
                        {
                            // Dragon/tiger compares positions, so it takes the whole draw and the
                            // location rather than the single number.
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumLongHu(S_GameType, planItem.WinningNums, group1.BetLocation[runIndex], false));
                        }
                        else
                        {

                            // Text that matches no category adds nothing for this location and
                            // only logs an error.
                            Tu_System.log.Invoke(LogRank.Error, "[{0}] 不能正确识别的字符串..  ", log_HeadText);
                        }
                    }
                    else if (disposeBetContent.Contains_K("反投"))
                    {
                        if ((S_GameType == OpenForYouyi.GameType.幸运飞艇_13 || S_GameType == OpenForYouyi.GameType.北京赛车_11) && disposeBetContent.Contains_K("尾大小", "为大小", "伟大小"))
                        {
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumWeiDaXiao(S_GameType, item, true));
                        }
                        else if ((S_GameType == OpenForYouyi.GameType.幸运飞艇_13 || S_GameType == OpenForYouyi.GameType.北京赛车_11) && disposeBetContent.Contains_K("合數單双", "合数单双", "合數單", "合数单", "heshudan"))
                        {
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumHeShuDanShuang(item, true));
                        }
                        else if (disposeBetContent.Contains_K("大", "小"))
                        {
                            // As in forward mode, a location past the game's position count is
                            // judged on the sum scale.
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumDaXiao(S_GameType, item, true, group1.BetLocation[runIndex] > GameScopeLoation.Count));
                        }
                        else if (disposeBetContent.Contains_K("单", "双"))
                        {
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumDanShuang(item, true));
                        }
                        else if (disposeBetContent.Contains_K("龙", "虎"))
                        {
                            _CreateBetContent.Add(Sc_dex + " " + GameTools.GetBallNumLongHu(S_GameType, planItem.WinningNums, group1.BetLocation[runIndex], true));
                        }
                        else
                        {

                            Tu_System.log.Invoke(LogRank.Error, "[{0}] 不能正确识别的字符串..  ", log_HeadText);
                        }
                    }
                    else
                    {
                        // Neither mode keyword is present, so the text itself is formatted as the
                        // ball numbers for this location.
                        _CreateBetContent.Add(Sc_dex + " " + GameTools.FormatBallNum(S_GameType, disposeBetContent, false));
                    }
                    runIndex++;
                }

            }
            else
            {
                // Empty text gives an empty bet list.
                Tu_System.log.Invoke(LogRank.Error, "[{0}] 错误! 生成投注内容失败,因为取到的投注内容为空! ", log_HeadText);
            }
            if (InputServer && !planItem.IsStatistics)
            {
            }
            return _CreateBetContent;
        }
        /// <summary>
        /// Locations are 1-based: location k reads winningNums[k-1]. The location one past the
        /// game's position count is the sum position; when ExceptGame(gameType, 三星彩_3) holds, it
        /// adds only the first two numbers, otherwise all of them (draw 3,5,7 gives 15). Any other
        /// location is skipped and produces no entry.
        /// </summary>
        private List<Int32> GetLocationWinningNums(GameType gameType, List<int> winningNums, List<int> betLocation)
        {
            List<Int32> locationWinningNums = new List<Int32>();
            var sLocation = OpenForYouyi.StaticTools.GetGameScopeLoation(gameType);
            foreach (var item in betLocation)
            {
                // This bound uses the draw length, while the sum location uses the game's position
                // count.
                if (item <= winningNums.Count)
                {
                    locationWinningNums.Add(winningNums[item - 1]);
                }
                else if (item == (sLocation.Count + 1))
                {
                    if (OpenForYouyi.StaticTools.ExceptGame(gameType, GameType.三星彩_3))
                    {

                        locationWinningNums.Add(winningNums[0] + winningNums[1]);
                    }
                    else
                    {
                        locationWinningNums.Add(winningNums.Sum());
                    }
                }
            }
            return locationWinningNums;
        }
        /// <summary>
        /// 方案说明文档
        /// </summary>
        /// <returns></returns>
        public String Help()
        {
            String string_ = "";
            return string_;
        }
        /// <summary>
        /// 是否启动方案
        /// </summary>
        public Boolean S_OpenState { get; set; }

        /// <summary>
        ///几个号码中过后停止方案
        /// </summary>
        public bool WinningStop { get; set; }

        /// <summary>
        /// 最后一次取得的值
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets every group's money sequence, then returns the first amount of the first
            // group as a double. An empty ListGroup makes First throw.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return ListGroup.First().PlanInfo.BetMoney.CutContent.First().TryParseDouble();
        }

        


        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.分组追号;
            }
        }
        /// <summary>
        /// 方案支持的彩种
        /// </summary>
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                // A new list is returned on each read, so callers cannot change the supported set.
                return new List<OpenForYouyi.GameType>() {  OpenForYouyi.GameType.三星彩_3 ,OpenForYouyi.GameType.幸运飞艇_13 , OpenForYouyi.GameType.重庆时时彩_1 };
            }
        }


        public GameType S_GameType { get; set; }
        #endregion


    }

}
