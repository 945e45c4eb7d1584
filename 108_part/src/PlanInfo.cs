/*
 * Defines a betting plan that turns configured positions and numbers into bet lines, with a stake
 * that changes per group from round to round. GetBetData hands each call to a cached
 * Template_GroupAlone, which is wired to call back into CreateBetContent for per-group content.
 * CreateBetContent keeps per-group state across calls in PlanGroup (WinCount, BetCount) and in
 * each group's PlanInfo.O_LostBetMoney. That state decides whether a group keeps its stake,
 * multiplies it by a MoneyCut factor, or falls back to StartMoney. Settings are saved through
 * GetConf and restored through either SetConf overload, which merges them into an existing
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Xml.Serialization;
using System.Windows.Forms;

using Class_tools;
using System.Media;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;

namespace 号码投注_分组金额
{
    //方案内容 , 绝对方案请保留类名为PlanInfo , 实现接口 IPlanBet
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds the control from the latest UC_Control read; each read replaces it.
        /// </summary>
        private I_UC_control UC_Control_;

        /// <summary>
        /// 方案用户界面
        /// </summary>
        public I_UC_control UC_Control
        {
            // A new UC_PlanConf is created and initialized for pk10 on every read, so callers
            // should keep the instance they get rather than read the property twice.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        private string S_Index_;

        /// <summary>
        /// Created on first read of Tools, so it is never null when read through the property.
        /// </summary>
        private GameTools Tools_;

        //是否开启
        private bool S_OpenState_;

        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        private int S_MonitorGameIndex_;

        /// <summary>
        /// Fixed identity of this plan type; it has no setter, so it is the same for every
        /// instance.
        /// </summary>
        public string R_PlanGUID
        {
            get { return "{BB03604A-1C9A-458F-B8A4-CC2E41180CEE}"; }
        }

        public string R_PlanName
        {
            get { return "号码投注_分组金额"; }
        }

        public string R_Versions
        {
            get { return "1.0"; }
        }

        public int S_MonitorGameIndex
        {
            get
            {
                return S_MonitorGameIndex_;
            }
            set
            {
                S_MonitorGameIndex_ = value;
            }
        }

        private PlanExpandInfo ExpandInfo_;

        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        /// <summary>
        /// Serializes the whole instance through Class_Serialize. Members marked XmlIgnore (runtime
        /// lists, tools and the parsed dic_cut) are meant to stay out of the saved text.
        /// </summary>
        public string GetConf()
        {
            string R_str = Class_Serialize.XmlSerializeObject(this);

            return R_str;
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {

            // Copies settings from another instance into this one, keeping this object and its
            // existing groups alive so their runtime counters survive.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced; when the source has none,
            // the current value is left as it is.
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
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            StartMoney = info.StartMoney;
            BetDoubelNum = info.BetDoubelNum;
            // A new list is made, so later edits to the source's MoneyCut do not reach this plan.
            MoneyCut = new List<string>(info.MoneyCut);
            ResetNum = info.ResetNum;
            // Clearing the parsed table makes CreateBetContent rebuild it from the new MoneyCut on
            // its next call.
            dic_cut = null;
            MaxMoney = info.MaxMoney;

            if (PlanGroupInfo == null)
            {
                PlanGroupInfo = new List<PlanGroup>();
            }

            // Groups are merged by S_GroupName. Matching groups are updated in place; unmatched
            // ones are appended; groups missing from info stay in the list.
            foreach (var item in info.PlanGroupInfo)
            {
                var find = PlanGroupInfo.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (find != null)
                {
                    //新规则,相对方案时
                    find.PlanInfo.SetConf(item.PlanInfo);
                    // Betlocation and BetNums are assigned by reference, so both plans share these
                    // lists after the merge. WinCount and BetCount of the existing group are not
                    // touched.
                    find.Betlocation = item.Betlocation;
                    find.BetNums = item.BetNums;
                    continue;
                }
                PlanGroupInfo.Add(item);
            }
        }

        /// <summary>
        /// 恢复方案内容
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a fresh PlanInfo; a null result is returned straight away without
            // changing this instance.
            PlanInfo val = new PlanInfo();
            val = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, val);

            if (val == null)
            {
                return val;
            }

            // When Initialize is true, the parsed object is returned as a standalone plan and this
            // instance is left unchanged.
            if (Initialize)
            {
                return val;
            }

            if (val.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return val;
            }


            // The caller gets the parsed copy back, while the settings are also merged into this
            // instance.
            this.SetConf(val);

            return val;
        }

        /// <summary>
        /// 方案用了游戏哪种玩法
        /// </summary>
        public string S_Index
        {
            get
            {
                // Null, empty or whitespace-only values read back as the fixed default "方案007".
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案007";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// 方案检测方式
        /// </summary>
        private BetPlanMode S_PlanMode_;

        /// <summary>
        /// 方案检测方式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        /// <summary>
        /// 旗旗棍敢死条件
        /// </summary>
        private QiQiGunConf S_QQGconf_;

        /// <summary>
        /// 旗旗棍应用条件
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }

        //时间到 , 赢钱金额 终止投注
        private double S_GetMoneyEnd_ = 0;

        //赢钱金额 终止投注
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        //时间到 , 亏钱金额 终止投注
        private double S_LostMoneyEnd_ = 0;

        //亏钱金额 终止投注
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }

        //监测条件
        [XmlIgnoreAttribute]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Builds a new list on each read, so adding to or removing from the result does
                // not change PlanGroupInfo.
                return PlanGroupInfo.ToList<IPlanGroup>();
            }
        }

        //监测位置
        private List<PlanGroup> PlanGroupInfo_;

        public List<PlanGroup> PlanGroupInfo
        {
            get { return PlanGroupInfo_; }
            set { PlanGroupInfo_ = value; }
        }

        /// <summary>
        /// 游戏支持的工具
        /// </summary>
        [XmlIgnoreAttribute]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
            set
            {
                Tools_ = value;
            }
        }

        //方案属性

        private double StartMoney_;
        public double StartMoney
        {
            get { return StartMoney_; }
            set { StartMoney_ = value; }
        }

        private int BetDoubelNum_;
        /// <summary>
        /// 双算几期
        /// </summary>
        public int BetDoubelNum
        {
            get { return BetDoubelNum_; }
            set { BetDoubelNum_ = value; }
        }

        private List<string> MoneyCut_;
        /// <summary>
        /// 追号列表
        /// </summary>
        public List<string> MoneyCut
        {
            get { return MoneyCut_; }
            set { MoneyCut_ = value; }
        }


        /// <summary>
        /// Parsed form of MoneyCut, mapping a win count to a stake multiplier; it is built lazily
        /// by CreateBetContent and is not saved.
        /// </summary>
        private Dictionary<int, int> dic_cut_;

        [XmlIgnoreAttribute]
        public Dictionary<int, int> dic_cut
        {
            get { return dic_cut_; }
            set { dic_cut_ = value; }
        }


        private int ResetNum_;
        /// <summary>
        /// 中几次重置
        /// </summary>
        public int ResetNum
        {
            get { return ResetNum_; }
            set { ResetNum_ = value; }
        }

        private double MaxMoney_;
        /// <summary>
        /// 最大投注额
        /// </summary>
        public double MaxMoney
        {
            get { return MaxMoney_; }
            set { MaxMoney_ = value; }
        }

        #region 一组检测一组投注模板
        /// <summary>
        ///一组计算,一组投注模板
        /// </summary>
        private Template_GroupAlone TemplatePlan_;

        Template_GroupAlone TemplatePlan
        {
            get { return TemplatePlan_; }
            set { TemplatePlan_ = value; }
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            //一组检测一组投注模板
            if (TemplatePlan == null)
            {
                // The template is created once and kept in a non-public member, so later calls
                // reuse it. The delegate lets the template ask this plan for each group's bet
                // lines.
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 分组获得分组金额
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup group2 = (PlanGroup)group;

            int index = 0;

            return index;
        }

        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string 记录 = @"生成内容";
            PlanGroup group2 = (PlanGroup)group;

            // Runs when the table is null or empty, which covers the first call and every call
            // after SetConf. Each MoneyCut entry is read as "winCount*multiplier".
            if (dic_cut == null || dic_cut.Count < 1)
            {
                dic_cut = new Dictionary<int, int>();

                foreach (var item in MoneyCut)
                {
                    string e = item;
                    var b = e.Split('*');

                    var h1 = Tu_string.TryParseInt(b[0], false);
                    var h2 = Tu_string.TryParseInt(b[1], false);
                    // When a win count repeats, the later entry wins. For example, "1*3" followed
                    // by "1*4" leaves 1 mapped to 4.
                    if (!dic_cut.ContainsKey(h1))
                    {
                        dic_cut.Add(h1, h2);
                    }
                    else
                    {
                        dic_cut[h1] = h2;
                    }
                }
            }



            //投注内容
            List<string> list = new List<string>();

            //中奖总数
            group2.WinCount += planItem.WinningReport.WinnNumSum;

            // -1 marks a group that has never had a stake, so it starts from StartMoney.
            if (group2.PlanInfo.O_LostBetMoney == -1)
            {
                group2.PlanInfo.O_LostBetMoney = this.StartMoney;
            }

            //算法1 惩罚算法
            double startmoney = 0;
            // This branch runs only when a started round has used up its bets (BetCount 0 or
            // below, but not the -1 never-started value). A fresh group or one still mid-round
            // keeps its current stake.
            if (group2.BetCount != -1 && group2.BetCount < 1)
            {
                //已经到达重置次数
                if (group2.WinCount >= ResetNum)
                {
                    startmoney = this.StartMoney;
                }
                else
                {
                    if (dic_cut.ContainsKey(group2.WinCount))
                    {
                        // Example: with StartMoney 10, MoneyCut ["0*2","1*3"] and ResetNum 2, a
                        // round ending with 0 wins stakes 10*2=20, and a later round ending with 1
                        // win stakes 20*3=60. Any win count of 2 or more returns to 10, so keys at
                        // or above ResetNum are never used.
                        startmoney = group2.PlanInfo.O_LostBetMoney * dic_cut[group2.WinCount];

                        //中奖一次后重置
                        group2.WinCount = 0;

                        // A multiplied stake above MaxMoney drops back to StartMoney, not to
                        // MaxMoney. With MaxMoney 50, the 60 above becomes 10.
                        if (startmoney > this.MaxMoney)
                        {
                            //超越最大投注
                            startmoney = this.StartMoney;
                        }
                    }
                    else
                    {
                        // With no multiplier for this win count, startmoney falls back to the
                        // starting stake; WinCount is not cleared here, but the round restart
                        // below clears it.
                        Tu_System.log(LogRank.Debug, "[{0}]  注意,没有:"+group2.WinCount+" 个的算法..",记录);
                        startmoney = this.StartMoney;
                    }
                }
            }
            else
            {
                // Mid-round, or for a group that has never run, the stake carried from the
                // previous call is used unchanged, so every bet in one round has the same amount.
                startmoney = group2.PlanInfo.O_LostBetMoney;
            }






            // Stored so the next round's multiplier applies to this stake.
            group2.PlanInfo.O_LostBetMoney = startmoney;

            //重新进入期数判断
            if (group2.BetCount < 1)
            {
                // Runs for a finished round and for a new group (-1). It starts a round of
                // BetDoubelNum bets and clears the wins counted before it. With BetDoubelNum 3, a
                // round covers this call and the next two.
                group2.WinCount = 0;
                group2.BetCount = BetDoubelNum;
            }

            

            //基础位置
            foreach (var l in group2.Betlocation)
            {
                //直选 单式 形态
                string location = l;
                // Location strings are parsed as integers and turned into display names for the
                // current S_GameType.
                var s_location = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, Tu_string.TryParseInt(location, false));


                // Names containing 冠亚 or 冠亞 get 和 appended, so such a location is written as its
                // sum form.
                if (Tu_string.ExistsString(s_location, "冠亚", "冠亞"))
                {
                    s_location += "和";
                }

                foreach (var item in group2.BetNums)
                {
                    // Each line has the form "<location> <number> $<stake>". Every location is
                    // crossed with every number, so 2 locations and 3 numbers give 6 lines.
                    list.Add(s_location + " " + item + " $" + startmoney);
                }
            }
            // One call counts as one bet of the round; when this reaches 0, the next call takes
            // the multiplier branch.
            group2.BetCount--;

            return list;
        }
        #endregion

        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns>返回帮助路径</returns>
        public string Help()
        {
            // Shows a message box and returns an empty path.
            MessageBox.Show("没有帮助");
            return "";
        }


        //已经设置某一条件止盈时 , 是否继续当前方案 , 合适用在开奖
        private bool WinningStop_;

        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }

        /// <summary>
        /// 上一次投注的数据
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;

        [XmlIgnoreAttribute]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }


        /// <summary>
        /// 返还上一次投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets every group's BetMoney. It then returns the value parsed from the first entry
            // of the first group's CutContent.
            foreach (var item in this.PlanGroupInfo)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            //绝对方案
            return Tu_string.TryParseDouble( this.PlanGroupInfo.First().PlanInfo.BetMoney.CutContent.First() , false);
        }

        string O_LastBetDataResultGameIndex_;
    
        /// <summary>
        /// 上一次投注数据的选号
        /// </summary>
        public string O_LastBetDataResultGameIndex
        {
            get { return O_LastBetDataResultGameIndex_; }
            set { O_LastBetDataResultGameIndex_ = value; }
        }

        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.号码;
            }
        }

        public List<GameType> R_SupportGame
        {
            // Builds a new list on each read, naming the four game types this plan accepts.
            get { return new List<GameType>() { GameType.pk10, GameType.cqssc, GameType.xyft, GameType.bjk8 }; }
        }

        private GameType S_GameType_;

        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }
    }

    /// <summary>
    /// Per-group state kept between CreateBetContent calls. BetCount starts at -1 to mark a group
    /// that has not started a round; after that it counts the bets left in the current round.
    /// </summary>
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup PlanInfo_;

        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }


        List<string> Betlocation_;

        /// <summary>
        /// 玩法当前投注位置
        /// </summary>
        public List<string> Betlocation
        {
            get { return Betlocation_; }
            set { Betlocation_ = value; }
        }


        List<int> BetNums_;

        /// <summary>
        /// 玩法投注号码
        /// </summary>
        public List<int> BetNums
        {
            get { return BetNums_; }
            set { BetNums_ = value; }
        }


        /// <summary>
        /// Sum of WinnNumSum values added on each CreateBetContent call since the last reset. It is
        /// compared with ResetNum and used as the key into dic_cut.
        /// </summary>
        int WinCount_;

        /// <summary>
        /// 目前期数获得是几中几
        /// </summary>
        public int WinCount
        {
            get { return WinCount_; }
            set { WinCount_ = value; }
        }


        /// <summary>
        /// 这一轮要投注的次数,有些,中几几注就得投几次,这是一轮
        /// </summary>
        public int BetCount = -1;
    }
}
