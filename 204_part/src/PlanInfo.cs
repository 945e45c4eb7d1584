/*
 * Implements a betting plan that turns each configured group's selected number, bet content and
 * bet positions into bet strings. In simulation mode it builds them directly; in live-monitoring
 * mode it goes through a per-group AloneBet queue. GetBetData hands CreateBetContent to a lazily
 * built group template, which calls it with a draw and a group. Settings leave as XML through
 * GetConf and return through SetConf, which merges groups by name into ListGroup so that runtime
 * state on existing groups survives. A group's isOk flag is cleared by the win-check callback and
 * read by the queueing callback.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace 双面换位置正投反投
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default index used until SetConf copies one in from a loaded configuration.
        /// </summary>
        private string S_Index_ = "方案288";
        private I_UC_control UC_Control_;

        /// <summary>
        /// Working copy of the bet mode; CreateBetContent overwrites it from S_PlanMode at the
        /// start of every call, so this initial value is never what decides a draw.
        /// </summary>
        BetPlanMode planMode = BetPlanMode.模拟监控;
        #region 实现接口

        #region public I_UC_control UC_Control

        /// <summary>
        /// 返回方案窗体配置控件
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new control, so callers that need the same
                // instance must keep the returned reference.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车);
                return UC_Control_;
            }
        }

 
        #endregion 
        #region  public List<GameType> R_SupportGame

        /// <summary>
        /// 方案 支持游戏列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public List<GameType> R_SupportGame
        {
            get 
            {
                // A new single-entry list is returned on every read, so callers can change it
                // without affecting later reads.
                return new List<GameType>()
                {
                    GameType.北京赛车
                };
            }
        }

        #endregion
        #region GameType S_GameType { get; set; }

        /// <summary>
        /// 方案用户选中的游戏
        /// </summary>
        public GameType S_GameType { get; set; }

        #endregion
        #region string R_PlanGUID

        /// <summary>
        /// 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string R_PlanGUID
        {
            // Fixed identifier that does not depend on instance state and is never taken from
            // configuration.
            get { return "{1D1A4CE6-C5FA-4F40-86A2-AD57915ED5BF}"; }
        }

        #endregion
        #region string R_PlanName

        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string R_PlanName
        {
            get { return "双面换位置正投反投"; }
        }
        #endregion
        #region BetPlanType R_PlanType

        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.对玩法追号; }
        }
        #endregion
        #region string S_Index
        /// <summary>
        /// 方案 序号
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }
        #endregion
        #region string R_Versions
        /// <summary>
        /// 方案 版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        #endregion
        #region int S_MonitorGameIndex
        /// <summary>
        /// 方案 监控游戏期数
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        #endregion
        #region PlanExpandInfo ExpandInfo
        /// <summary>
        /// 方案扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        #endregion

        /// <summary>
        /// 方案 设置配置 字符串
        /// </summary>
        public string GetConf()
        {
            // Serializes the whole plan, including ListGroup; SetConf(string, bool) reads this
            // text back.
            string SS = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return SS;
        }
        #region BetPlanMode S_PlanMode 

        /// <summary>
        /// 方案 投注方式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        #endregion
        #region QiQiGunConf S_QQGconf

        /// <summary>
        /// 方案 投注止盈
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        #endregion
        #region double S_GetMoneyEnd

        /// <summary>
        ///方案盈利值
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        #endregion
        #region double S_LostMoneyEnd

        /// <summary>
        /// 方案 止损
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        #endregion

       
        #region public List<IPlanGroup> R_PlanGroupList

        /// <summary>
        /// 方案 用户自定义组
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A missing group list yields an empty list rather than null, so callers can
                // enumerate without checking.
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                // ToList builds a new list holding the same PlanGroup objects, so adding or
                // removing entries does not change ListGroup, but edits to a group do.
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        #endregion
        #region public bool S_OpenState

        /// <summary>
        /// 方案 开启状态
        /// </summary>
        public bool S_OpenState { get; set; }

        #endregion
        #region public bool WinningStop
        /// <summary>
        /// 方案盈利直接停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WinningStop { get; set; }
        #endregion
        #region public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult

        /// <summary>
        /// 方案 投注结果
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        #endregion ///用来返回上一次投注结果

        #endregion

        #region 游戏参数

        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_ { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public GameTools Tools 
        {
            get 
            {
                // Created on first use and reused afterwards; the win check in CreateBetContent
                // relies on it.
                if (Tools_ == null){ Tools_ = new GameTools(); }
                return Tools_;
            }
        }

        #endregion

        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once per plan, and CreateBetContent is attached to it only
            // then, so the callback is not registered twice.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
        {
            // The cast requires every group the template passes in to be a PlanGroup.
            PlanGroup itemGroup = (PlanGroup)group;

            // The mode is read from S_PlanMode on every call, so a change made through SetConf
            // takes effect on the next draw.
            if (S_PlanMode == BetPlanMode.监控中投注)
            {
                planMode = BetPlanMode.监控中投注;
            }
            else
            {
                planMode = BetPlanMode.模拟监控;
            }

            List<string> betList = new List<string>();
            if (planMode == BetPlanMode.模拟监控)
            {
                // With bomoStop set, a loss on the last money step ends the group: an empty list
                // means nothing is bet for this draw.
                if (itemGroup.bomoStop == true && itemGroup.PlanInfo.BetMoney.IsCutEnd == true && planItem.LastIsWin == false)//只投一次，输了且已经投到了最后一组
                {
                    return betList;
                }
                // Only the first entry of BetContent is used, so the list must not be empty.
                string betType = GameTools.FormatBallNum_ShuangMian(planItem, itemGroup.SelectLoa, itemGroup.BetContent.First());
                // The disposed location string is split on "-"; for example "1-3" gives [1, 3],
                // and each position then yields one bet string of the form "<location name>
                // <betType>".
                List<int> Locas = Class_tools.Tu_string.ObjectToListInt(itemGroup.BetLoation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), "-");
                Locas.ForEach(l => { betList.Add(GameTools.GetLocationChinese(S_GameType, l) + " " + betType); });
                return betList;
            }
            else if (planMode == BetPlanMode.监控中投注)
            {
                // The AloneBet and its three callbacks are wired only on the group's first live
                // draw; later draws reuse them and only call StartBet.
                if (itemGroup.Alone == null)
                {
                    itemGroup.Alone = new AloneBet();

                    itemGroup.Alone.OnNeedWaitBet = p => 
                    {
                        // Once the win check has set isOk to false, no more waiting bets are
                        // queued for this group.
                        if (itemGroup.isOk == true)
                        {
                            Dictionary<string, object> Parm = new Dictionary<string, object>();
                            Parm.Add("betType", GameTools.FormatBallNum_ShuangMian(p, itemGroup.SelectLoa, itemGroup.BetContent.First()));
                            Parm.Add("betLoa", itemGroup.BetLoation.CopyThisInfo(true));

                            // This reads as (empty queue and noAdd) or not noAdd: with noAdd false
                            // an entry is always added, and with noAdd true one is added only when
                            // the queue is empty.
                            if (itemGroup.Alone.WaitBetList.Count == 0 && itemGroup.noAdd == true || itemGroup.noAdd == false)//没有待投，并且上一期没有加待投的 才自动加！  否则 不加
                            {
                                // Each queued entry carries its own money settings and parameters,
                                // taken when it is queued.
                                itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet() { BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true), Parm = Parm });
                            } 
                        }
                    };

                    itemGroup.Alone.OnCheckWin = (a,p) => 
                    {
                        // The last content sent is rebuilt into bet structures and judged against
                        // the draw's winning numbers, with oddsValue -1 and odds syncing turned
                        // off.
                        List<Struct_UserBet> betContent = Tools.CreateUserBetStruct(S_GameType, p, itemGroup.PlanInfo, 10, a.LastBetContent);
                        bool Ret = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                        {
                            betContent = betContent,
                            gameType = S_GameType,
                            LostWinningNums = p.WinningNums,
                            oddsValue = -1,
                            trySyncOrdds = false
                        }).WinnResult;
                        // SetConf never copies isOk, so once this sets it to false it stays false
                        // for this group object.
                        if (Ret == false && a.BetMoney.IsCutEnd == true && itemGroup.bomoStop == true)//买光了 且没中，若 指投一次 则停止
                        {
                            itemGroup.isOk = false;
                        }
                        return Ret;
                    };

                    itemGroup.Alone.OnNeedCreate = (a,p) => 
                    {
                        List<string> res = new List<string>();
                        // The keys "betType" and "betLoa" must match those written when the entry
                        // was queued; a missing key or a different type makes these casts throw.
                        List<int> Locas = Class_tools.Tu_string.ObjectToListInt(((Struct_InWinContentCutMode)((Dictionary<string, object>)a.Parm)["betLoa"]).GetDisposeLoation(a.LastIsWin, p.GameIndex), "-");
                        // The entry's own LastIsWin drives the position choice here, not
                        // planItem.LastIsWin as in simulation mode.
                        string betType = Class_tools.Tu_string.TryParseString(((Dictionary<string, object>)a.Parm)["betType"]);
                        Locas.ForEach(l => { res.Add(GameTools.GetLocationChinese(S_GameType, l) + " " + betType); });
                        return res;
                    };
                }
                // StartBet gets the plan, the group and the draw, and returns the strings to bet.
                betList = itemGroup.Alone.StartBet(S_GameType, this, itemGroup, planItem);
                return betList;
            }
            return betList;
        }

        #region public double ResetBetMoney()
        /// <summary>
        /// 方案重置投注金额
        /// </summary>
        public double ResetBetMoney()
        {
            double Res = 0;
            // ListGroup must not be null here; each group's money progression is reset in place.
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            // The return value is always 0; no amount is summed.
            return Res;
        }
        #endregion

        #region public IPlanBet SetConf(string confXml)

        /// <summary>
        /// 方案 设置配置
        /// </summary>
        /// <param name="confXml">方案配置</param>
        /// <param name="Initialize">是否是在启动程序中初始化</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo sconf = new PlanInfo();
            // Deserializes into a fresh object, so this plan is untouched until the merge below.
            sconf = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, sconf);
            if (sconf == null) { return sconf; }
            // During start-up the parsed plan is returned as a separate object and is not merged
            // into this one.
            if (Initialize == true) { return sconf; }
            if (sconf.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return sconf;
            }
            // Only this path applies the loaded settings to the current instance.
            SetConf(sconf);
            return sconf;
        }


        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // An incoming null ExpandInfo leaves the existing one unchanged instead of clearing
            // it.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) { this.ExpandInfo = new PlanExpandInfo(); }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
 


            // info.ListGroup must not be null, or the loop below throws.
            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName; a match is updated in place, so its Alone
                // queue, isOk flag and Winhistory carry over.
                PlanGroup res1 = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (res1 != null)
                {
                    res1.PlanInfo.SetConf(item.PlanInfo);
                    res1.SelectLoa = item.SelectLoa;
                    res1.noAdd = item.noAdd;
                    // A group without bet locations gets new empty ones before SetConf is applied;
                    // its BetContent is replaced on the next line anyway.
                    if (res1.BetLoation == null){ res1.BetLoation = new Struct_InWinContentCutMode(); res1.BetContent = new List<string>(); }
                    res1.BetLoation.SetConf(item.BetLoation, false);
                    // A new list is built so this group does not share its BetContent list with
                    // the incoming object.
                    res1.BetContent = new List<string>(item.BetContent);
                    res1.bomoStop = item.bomoStop;
                }
                else { this.ListGroup.Add(item); }              
            }
        }

        #endregion
        #region public string Help()


        /// <summary>
        /// 方案 帮助
        /// </summary>
        public string Help()
        {
            // Shows a fixed message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
    }
}
