/*
 * Defines an extended betting plan for the PK10 game, along with its per-group settings. When a
 * group is asked for bet content, the plan fetches recent draw history for that group and finds
 * where the group's follow number sat in the latest entry. It takes the current draw's number at
 * that same position, then bets every other number in the game's range at the position where the
 * group's in-number appears in the current draw. Settings move in and out as XML; incoming groups
 * are merged by group name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;

namespace _051_号码追踪对应杀号_Plan
{
    /// <summary>
    /// Plan object exposed through IPlanBet; bet generation goes through a lazily built group
    /// template that calls back into CreateBetContent once per group.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is built and initialised for PK10 on every read, so callers
                // never share a control instance through this property.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持的玩法
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A fresh single-item list is returned on each read, so changes made by a caller
                // do not persist.
                return new List<GameType>(new GameType[] { GameType.PK10 });
            }
        }
        /// <summary>
        /// 当前玩法
        /// </summary> 
        GameType s_GameType;
        public GameType S_GameType { get => s_GameType; set => s_GameType = value; }

        /// <summary>
        /// 方案唯一标识GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // Constant identifier, identical for every instance; it is not read from the
                // configuration.
                return "{593F65EC-C181-4A4B-BB84-85B348330412}";
            }
        }

      
      
       
        /// <summary>
        /// 方案名字
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "号码追踪对应杀号";
            }
        }

        /// <summary>
        /// 预设方案唯19一索引
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Extend;
            }
        }

        /// <summary>
        /// Defaults to "051" but is writable, and SetConf overwrites it from the loaded settings.
        /// </summary>
        string S_Index_ = "051";
        /// <summary>
        /// 方案自定义唯一索引
        /// </summary>
        public string S_Index { get => S_Index_; set => S_Index_ = value; }

        /// <summary>
        /// 当前方案版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
       

        int s_MonitorGameIndex;
        /// <summary>
        /// 要监控的玩法期号
        /// </summary>
        public int S_MonitorGameIndex { get => s_MonitorGameIndex; set => s_MonitorGameIndex = value; }

        PlanExpandInfo expandInfo;
        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }

        /// <summary>
        /// 获得当前配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serialises the whole object, including the group list and its per-group follow and
            // in numbers.
            var conf = Class_Serialize.XmlSerializeObject(this);
            return (conf);
        }

        BetPlanMode s_PlanMode;
        /// <summary>
        /// 方案模式====模拟/实盘
        /// </summary>
        public BetPlanMode S_PlanMode { get => s_PlanMode; set => s_PlanMode = value; }

        QiQiGunConf s_QQGconf;
        /// <summary>
        /// 期期滚设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get => s_QQGconf; set => s_QQGconf = value; }

        double s_GetMoneyEnd;
        /// <summary>
        /// 止盈设置
        /// </summary>
        public double S_GetMoneyEnd { get => s_GetMoneyEnd; set => s_GetMoneyEnd = value; }

        double s_LostMoneyEnd;
        /// <summary>
        /// 止损设置
        /// </summary>
        public double S_LostMoneyEnd { get => s_LostMoneyEnd; set => s_LostMoneyEnd = value; }

        /// <summary>
        /// 分组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list when no groups are loaded; otherwise returns a new list,
                // so adding or removing items does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool s_OpenState;
        /// <summary>
        /// 方案是否开启运行
        /// </summary>
        public bool S_OpenState { get => s_OpenState ; set => s_OpenState = value; }
     
        bool winningStop;
        /// <summary>
        /// 方案中奖之后停止余下的下注项目
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        /// <summary>
        /// Held for the caller between draws; nothing in this class reads or fills it.
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> s_lastBetDataResult;
        /// <summary>
        /// 上一次下注的数据
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => s_lastBetDataResult; set => s_lastBetDataResult = value; }

        List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup
        {
            get => listGroup;
            set => listGroup = value;
        }

        GameTools tools_;
        GameTools Tools_ { get => tools_; set => tools_ = value; }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards, so every group shares one GameTools
                // instance.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
      
        /// <summary>
        /// 投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and keeps CreateBetContent as its content callback; later
            // calls reuse it with this plan as context.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        Template_GroupAlone templatePlan;
        private Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }
        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Builds one bet string per candidate number for a single group, and returns an empty
            // list when history cannot be fetched.
            string methodStart = "创建内容";

            var itemGroup = (PlanGroup)group;
            List<string> list = new List<string>();
            var temo = itemGroup.historyTwo;

            // The group's cached history goes in by reference, with a count of 2 in descending
            // order; a false result means this draw places no bets for the group.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref temo, 2, true, SortOrder.Descending))
            {
                return list;
            }

            // The cache is written back only after a successful fetch, so a failed fetch leaves
            // the previous history in place.
            itemGroup.historyTwo = temo;
            // The position is the 1-based index of InNum in the current winning numbers. For
            // example, InNum found at index 2 gives position 3 to GetLocationChinese.
            var str = GameTools.GetLocationChinese(S_GameType, planItem.WinningNums.FindIndex(a => a == itemGroup.InNum) + 1);

            // Looks up FollowNum in the last entry of the fetched history; a miss returns -1 and
            // skips betting.
            var index = temo.Last().GameNum.FindIndex(a => a == itemGroup.FollowNum);
            if (index!=-1)
            {
                // Uses the same index in the current draw. For example, FollowNum at index 4 in
                // history with WinningNums[4] = 6 removes 6 from the range, and every remaining
                // number becomes a string such as "<position> 1".
                var foll = planItem.WinningNums[index];
                var haom = OpenForYouyi.StaticTools.GetGameScopeNum(this.S_GameType);
                haom.Remove(foll);
                foreach (var item in haom)
                {
                    list.Add(str + " " + item);
                }
            }
            else
            {
                // A missing follow number is logged as an error, and the empty list is returned.
                Tu_System.log(LogRank.Error, "[{0}]注意! 没有从开奖号码中找到球号:  " + itemGroup.FollowNum, methodStart);
                
            }
            return list;
        }

        /// <summary>
        /// 重置下注金额归最低分
        /// </summary>
        /// <returns>返回需要的金币数额</returns>
        public double ResetBetMoney()
        {
            // Always returns 0; the only effect is resetting each group's bet-money progression.
            double money = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">是否初始化</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserialises into a new instance; the result, not this object, is what gets
            // returned.
            PlanInfo ret = new PlanInfo();
            ret = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, ret);
            if (ret == null)
            {
                return ret;
            }
            // In initialise mode, the loaded instance is handed back and this object is left
            // untouched.
            if (Initialize)
            {
                return ret;
            }
            else
            {
                // On a name mismatch, the user is warned and nothing is copied into this object.
                if (ret.R_PlanName != R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return ret;
                }

                // Otherwise the loaded values are merged into this object, while the loaded
                // instance is still returned.
                this.SetConf(ret);
                return ret;
            }
        }

        /// <summary>
        /// Copies the loaded settings onto this instance. WinningStop, S_lastBetDataResult, the
        /// tools and the template are not transferred.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            //基础配置
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and is created first if
            // this plan has none; a null source leaves it unchanged.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            //独有配置
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            // Groups are matched by S_GroupName. A matched group keeps its cached history and
            // takes the new bet settings and numbers, and groups missing from info are kept.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            foreach (var item in info.ListGroup)
            {
                var temp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (temp != null)
                {
                    temp.PlanInfo.SetConf(item.PlanInfo);
                    temp.FollowNum = item.FollowNum;
                    temp.InNum = item.InNum;
                    
                }
                else
                {
                    // An unmatched group is added as the incoming object itself.
                    ListGroup.Add(item);
                }
            }
            
        }

        public string Help()
        {
            // Shows a fixed "no help" message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";

        }
    }

    /// <summary>
    /// Settings for one bet group: its bet configuration, the number followed through history, and
    /// the number whose position receives the bets.
    /// </summary>
    [Serializable]
    public class PlanGroup: IPlanGroup
    {
        Struct_PlanGroup planInfo;
        /// <summary>
        /// 投注配置
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        /// <summary>
        /// Looked up in the latest fetched history entry; its index there selects the number to
        /// exclude from the current draw.
        /// </summary>
        int followNum;
        /// <summary>
        /// 跟随号码
        /// </summary>
        public int FollowNum { get => followNum; set => followNum = value; }

        /// <summary>
        /// Its 1-based position in the current winning numbers names the location that every bet
        /// string targets.
        /// </summary>
        int inNum;
        public int InNum { get => inNum; set => inNum = value; }
        /// <summary>
        /// Backs historyTwo, the per-group history cache that CreateBetContent passes by reference
        /// to the tools and replaces after a successful fetch.
        /// </summary>
        List<Struct_WinningLogInfo> history;

        /// <summary>
        /// 用来临时存储历史开奖，为了节省内存
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> historyTwo { get => history; set => history = value; }
    }
}
