/*
 * Defines a pk10 betting plan that picks a number from the draw when the issue number ends in a
 * group's chosen digit, then bets that number after a set wait. GetBetData goes through a
 * Template_GroupAlone that is built on first use and calls CreateBetContent with a group. Pending
 * state lives in each PlanGroup's WaitBet, which lasts across calls but is not serialized. GetConf
 * writes the plan as XML, and SetConf reads it back and merges settings and groups into the live
 * instance by group name. qqGunNum limits how many times a pending number is bet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System.Windows.Forms;

namespace _236_按期号尾数取号加减投注_Plan
{
    /// <summary>
    /// Plan object handed to the host through IPlanBet; the fixed R_ values are marked XmlIgnore,
    /// so they are left out of the XML written by GetConf.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        private GameType game;
        private int monitorGameIndex;
        private PlanExpandInfo expandInfo;
        private BetPlanMode planMode;
        private QiQiGunConf qqgconf;
        private double getMoneyEnd; private double lostMoneyEnd;


        private bool openState;

        private bool winning;
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get { return winning; } set { winning = value; } }
         

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get { return lastBetDataResult; } set { lastBetDataResult = value; } }

        /// <summary>
        /// 方案组
        /// </summary>
        private List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup { get { return listGroup; } set { listGroup = value; } }

        private bool useqqG;

        private int qqGun;

        /// <summary>
        /// A new UC_PlanConf is built and initialized for pk10 on every read, so each caller gets
        /// its own control rather than a shared one.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.pk10);
                return this.UC_Control_;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // Only pk10 is offered, the same game the control is initialized with.
            get { return new List<GameType>() { GameType.pk10 }; }
        }

        public GameType S_GameType
        {
            get
            {
                return this.game;
            }

            set
            {
                this.game = value;
                
            }
        }

         

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // Constant identifier for this plan, returned unchanged on every read.
                return "{83CF0429-BB22-4F27-9E7A-8FA3B4D910BF}";
            }
        }
         

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "按期号尾数取号加减投注"; }
        }
         

        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.方法2; }
        }

         /// <summary>
         /// Default label, kept until SetConf or the setter replaces it.
         /// </summary>
         private string S_Index_ = "方案236";
        public string S_Index
        {
            get { return this.S_Index_; }
            set { this.S_Index_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 监控的彩种
        /// </summary>
        public int S_MonitorGameIndex
        {
            get
            {
                return monitorGameIndex;
            }

            set
            {
                monitorGameIndex = value;
            }
        }
 

        /// <summary>
        /// 方案的附加信息，比如可以保存龙虎的开始投注位置那些用户设置的选项，平台将不做任何数据操作。
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return expandInfo;
            }

            set
            {
                expandInfo = value;
            }
        }

        public string GetConf() {
            // Properties marked XmlIgnore, including each group's waitBet, are left out, so
            // pending bets are not saved with the configuration.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// 游戏模式 轮训 顺投 等模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }

        /// <summary>
        /// 七期滚的配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get => qqgconf; set => qqgconf = value; }

        /// <summary>
        /// 是否启动点差赢了停止
        /// </summary>
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }

        /// <summary>
        /// 是否启动点差输了停止
        /// </summary>
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }


        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list instead of null when no groups are set; otherwise it
                // returns a new list, so callers that change it do not change ListGroup.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else return this.ListGroup.ToList<IPlanGroup>();

            }
        }

        /// <summary>
        /// 允许关闭，将完全由界面进行操作
        /// </summary>
        public bool S_OpenState
        {
            get => openState;
            set => openState = value;
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built on first use and given CreateBetContent as its callback, so
            // the per-group bet text comes from this class.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }

            var result = this.TemplatePlan.GetBetData(planItem, this);


            /*提示开这种盘口取消(最后面的盘口标记)
             * 先记录上次下注，判断开开的是否中奖，如果不种奖，然后判断哪个下注时候不为空，然后下注空了的盘口。*/
            if (this.S_PlanMode == BetPlanMode.提示开取消)
            {
                foreach (var item in this.ListGroup)
                {
                    if (item.PlanInfo.S_OpenState)
                    {
                        if (item.PlanInfo.O_GroupExpandInfo.NoWinnBetList != null)
                        {
                            //删除不启用
                            var betCutIndex = item.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Where(a => a.Value.BetMoney.GetCutIndex >= this.qqGunNum).Select(a => a.Key).ToList();
                            // The predicate always returns false, so Any visits every key and
                            // removes each one instead of stopping early.
                            betCutIndex.Any(a => { item.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Remove(a); return false; });
                        }


                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 单独方案组
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }
         
        /// <summary>
        /// Builds the bet lines for one group and one draw and advances the group's WaitBet. A
        /// matching issue digit starts a new pending number and hasWait counts the draws waited.
        /// Once WaitIndexNum draws have passed, each call bets the number on every chosen location
        /// and counts it in BetNum.
        /// </summary>
        private List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var itemGroup = (PlanGroup)group;
            // A pending number is dropped when it has been bet qqGunNum times, or when the last
            // draw won after it had been bet at least once. A cut-end bet money on its own enters
            // the block but clears nothing.
            if (planItem.LastIsWin||itemGroup.PlanInfo.BetMoney.IsCutEnd|| (itemGroup.waitBet != null && itemGroup.waitBet.BetNum >= this.qqGunNum))/*上次中奖、这期已经滚了、这期号盘已经滚了*/
            {
                if (itemGroup.waitBet != null && itemGroup.waitBet.BetNum >= this.qqGunNum)  /*这期号盘已经滚了，不够四次，用户没有退出，重新开始*/
                {
                    itemGroup.waitBet = null;
                }
                if (itemGroup.waitBet != null && itemGroup.waitBet.BetNum > 0 && planItem.LastIsWin ) { /*此盘口还没滚完，上次就中奖了，用户投入了金额，重新开始*/
                    itemGroup.waitBet = null;
                }
                
            }
            int minute = 0;

            // In statistics mode the next issue is used: GameIndex 734562 becomes 734563, and its
            // last digit 3 is compared with the group's Minute.
            if (planItem.IsStatistics) //统计模式，当前期数调整
            {
                minute = (Class_tools.Tu_string.TryParseInt(((Class_tools.Tu_string.TryParseLong(planItem.GameIndex) + 1).ToString().Last())));
            }
            else //单挑记录模式，使用原始期数
            {
                // Otherwise the last character of GameIndex is used as it stands.
                minute =Class_tools.Tu_string.TryParseInt( planItem.GameIndex.ToArray().Last());
            }

            // A match replaces any existing pending number, so BetNum and hasWait start again from
            // zero even if an earlier number was still being bet.
            if (minute == itemGroup.Minute)
            {
                //小于0不处理
                //20050 = 10
                var groupPan = Class_tools.Tu_string.TryParseInt((planItem.WinningNums[itemGroup.SelectIndex-1] + itemGroup.AddNum).ToString().ToCharArray().Last());
                // A last character of 0 is never bet; 10 is used in its place.
                if (groupPan == 0)
                {
                    groupPan = 10;
                }
                itemGroup.waitBet = new WaitBet { betNum = groupPan, hasWait = 0 };
            }

            List<string> betList = new List<string>();
            if (itemGroup.waitBet != null)
            {
                // hasWait counts calls since the number was picked, including the picking call
                // itself. With WaitIndexNum 2 the calls see 0, 1 and 2, so betting starts on the
                // third call and repeats on every later one.
                if(itemGroup.waitBet.hasWait >= itemGroup.WaitIndexNum) //期数已经够了，将数据发布出去
                {
                    // BetNum counts issued bets; once it reaches qqGunNum, the check at the top
                    // clears the pending number on the next call.
                    itemGroup.waitBet.BetNum += 1;
                    itemGroup.BetLoation.ForEach(a =>
                    {
                        var location = GameTools.GetLocationChinese(this.S_GameType, a);
                        // Each line is the Chinese location name, a space and the picked number.
                        betList.Add(location + " " + itemGroup.waitBet.betNum);
                    });
                }
                itemGroup.waitBet.hasWait += 1;
            }
            // An empty list is returned when nothing is pending or the wait is not over.
            return betList;
        }
    

    /// <summary>
    /// Resets the bet money of every group and always returns 0.
    /// </summary>
    public double ResetBetMoney()
        {
            var nQQGbackMoney = 0.0;
        foreach(var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return nQQGbackMoney;

        }

        private GameTools Tools_;

        

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first read and reused afterwards.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }

                return this.Tools_;
            }
        }


        

        /// <summary>
        /// Deserializes into a new PlanInfo and returns that new object in every case. Only when
        /// Initialize is false and the plan names match are its settings also merged into this
        /// instance through SetConf(PlanInfo).
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
             
            var nInfo = new PlanInfo();
            nInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, nInfo);
            if (nInfo == null)
            {
                // A null result is passed straight back to the caller.
                return nInfo; //没有反序列化成功
            }

            if (Initialize)
            {
                return nInfo; //初始化方案
            }

            if (nInfo.R_PlanName != this.R_PlanName)
            {
                // A configuration from another plan is refused with a message and not applied,
                // though the deserialized object is still returned.
                MessageBox.Show("不可以在不同方案之间保存!");
                return nInfo;
            }

            this.SetConf(nInfo);

            return nInfo;
        }

        /// <summary>
        /// Copies settings from info onto this instance and keeps existing groups and objects where
        /// it can.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo into the existing object, which is created if
            // needed; a null source leaves the current one untouched.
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

            this.qqGunNum = info.qqGunNum;
            this.openQQGun = info.openQQGun;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. A match has its settings overwritten in place and
            // BetLoation copied into a new list. An unmatched group is added as the same object,
            // and groups missing from info remain. waitBet is not copied, so pending bets on
            // matched groups carry on.
            foreach (var item in info.ListGroup)
            {
                var find = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (find != null)
                {
                    find.PlanInfo.SetConf(item.PlanInfo);
                    find.SelectIndex = item.SelectIndex;
                    find.BetLoation = new List<int>(item.BetLoation);
                    find.Minute = item.Minute;
                    find.WaitIndexNum = item.WaitIndexNum;
                    find.AddNum = item.AddNum;
                } else
                {
                    this.ListGroup.Add(item); //如果在当前方案中是空的则填补方案组
                }
            }
             

        }


        /// <summary>
        /// 七期滚
        /// </summary>
        public bool openQQGun { get => useqqG; set => useqqG = value; }

        /// <summary>
        /// How many times a pending number is bet before CreateBetContent drops it; GetBetData also
        /// uses it as the cut-index limit for its cleanup.
        /// </summary>
        public int qqGunNum { get => qqGun; set => qqGun = value; }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";

        }
    }

   

     
/// <summary>
/// Per-group settings read by CreateBetContent: which draw position to read, which digit to wait
/// for, how much to add, how long to wait and where to bet. waitBet holds the group's runtime
/// state.
/// </summary>
[Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup{


        private Struct_PlanGroup planInfo;

        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        /// <summary>
        /// 当前选择开的特码
        /// </summary>
        private int select;

        /// <summary>
        /// 当前选择开的特码
        /// </summary>
        public int SelectIndex { get => select; set => select = value; }

        /// <summary>
        /// 投注的位置，比如选择特码，1，12，14，15，完全由客户决定。单位为二级位置
        /// </summary>
        public List<int> BetLoation { get => betLoaction; set => betLoaction = value; }

        /// <summary>
        /// 取这期的尾数
        /// </summary>
        public int Minute { get => minute; set => minute = value; }

        /// <summary>
        /// 要等待的期数
        /// </summary>
        public int WaitIndexNum { get => waitIndex; set => waitIndex = value; }

        /// <summary>
        /// 特码加减数
        /// </summary>
        public int AddNum { get => addNumber; set => addNumber = value; }

        


        private List<int> betLoaction;

        private int minute;

        private int waitIndex;

        private int addNumber;


        /// <summary>
        /// 当前下注信息
        /// </summary>
        private WaitBet waitBet1;

        /// <summary>
        /// Runtime only: it is ignored in XML and is set to null or replaced by CreateBetContent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public WaitBet waitBet { get => waitBet1; set => waitBet1 = value; }


    }


    /// <summary>
    /// Pending bet for one group: betNum is the number picked from the draw, hasWait counts calls
    /// since it was picked, and BetNum counts how many times it has been bet.
    /// </summary>
    public class WaitBet
    {
        private int betNum1;

        private int hasWait1;

        private int urBetNum;
        public int betNum { get => betNum1; set => betNum1 = value; }
        public int hasWait { get => hasWait1; set => hasWait1 = value; }
        public int BetNum { get => urBetNum; set => urBetNum = value; }
    }
}
