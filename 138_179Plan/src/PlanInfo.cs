/*
 * Plugs a custom PK10 plan into the host through IPlanBet. It exposes fixed identity values, saves
 * its settings to XML with GetConf and applies them with SetConf. GetBetData hands the work to a
 * Template_GroupAlone, which calls CreateBetContent back for each group. CreateBetContent formats
 * the bet entries and, when UseMoney1 is set, prices them from the group's money pool. It changes
 * the group's counters and budget on every call, so each group must be fed its draws one at a time
 * and in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using System.Xml.Serialization;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _179_自定义路子_老婆本_Plan
{
    /// <summary>
    /// 方案的包装类
    /// </summary>
    public class PlanInfo: OpenForYouyi.IPlanBet
    {
        #region IPlanBet 成员
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案配置界面（界面名称被写死）
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new configuration control, so callers get a
                // fresh instance every time.
                UC_Control_ = new UC_PlanConf();                
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 当前方案支持游戏类型
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // Each read returns a new list, so changes by a caller do not stick.
                return new List<GameType>() { GameType.PK10 };
            }
        }
        private GameType S_GameType_;
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }

        /// <summary>
        /// 返回当前方案GUI
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{83DCD877-F42A-4A5E-BAAB-EC75FDC45DA3}"; }
        }

        /// <summary>
        /// 获取当前方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "自定义路子_老婆本"; }
        }

        /// <summary>
        /// 获取当前方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.自定义; }
        }

        private string S_Index_ = "方案179";
        /// <summary>
        /// 方案索引值
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        /// <summary>
        /// 当前版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        private int S_MonitorGameIndex_;
        /// <summary>
        /// 监视投注分析索引
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        private PlanExpandInfo ExpandInfo_;
        /// <summary>
        /// 过滤器设置
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        /// <summary>
        /// 获取当前配置的XML值
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            string Str = Class_Serialize.XmlSerializeObject(this);
            return Str;
        }
        /// <summary>
        /// 方案资金投注类型
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 奇奇倍投配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 获利止盈
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 止损额度
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 获取当前方案分组列表
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get {
                // A null group list gives an empty list rather than null. Otherwise ToList makes a
                // new list of the same PlanGroup objects.
                if (ListGroup == null)
                {
                    //返回一个空的List
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                else
                    return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }

        private bool S_OpenState_;
        /// <summary>
        /// 方案开启状态(全局开关)
        /// </summary>
        public bool S_OpenState { get { return S_OpenState_; } set { S_OpenState_ = value; } }

        private bool WinningStop_ = false;
        [XmlIgnore]
        public bool WinningStop { get { return WinningStop_; } set { WinningStop_ = value; } }



        /// <summary>
        /// 获取最后投注数据，参数为游戏期数
        /// </summary>

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        //需要独立保存的属性--接口系统忽略

        /// <summary>
        /// 方案分组集合
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_=null;
        [XmlIgnore]
        public GameTools Tools { get {
            // Created lazily on first access and reused after that.
            if (Tools_ == null) { Tools_ = new GameTools(); }
            return Tools_;
        } }


        public bool UseMoney1 { get; set; }

        public bool dotAddNew { get; set; }
        public int WinBetNum { get; set; }




        Template_GroupAlone TemplatePlan { get; set; }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callback are set up only once, so CreateBetContent is never
            // subscribed twice.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent += CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            var dbgTAG = "生产内容";

            PlanGroup item = (PlanGroup)group;
            #region 获取资金

            List<string> betList = new List<string>();

            #region 算法
            // Picks the bet-content entry from the last win flag and the game index, splits it on
            // "-" and formats it for the game type and winning numbers.
            List<string> betData = GameTools.FreedBetFomat(S_GameType, planItem.WinningNums,
                item.BetContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).ObjectToListString("-").ToArray());




            // When UseMoney1 is set, each entry gets "$amount". Otherwise the formatted entries
            // are returned without amounts.
            if (UseMoney1)
            {
                double betMoney = 0;
                #region 指定金额投注
                bool moneyNumCut_flag = false;
                int moneyNum = 0;
                //部分追击并且中奖则更改该期为追击期.
                if (
                    item.WinBetNum_update > 0 &&
                    planItem.LastIsWin &&
                    item.MoneyNumCut.tempTag != null &&
                    item.MoneyNumCut.tempTag.ToString() == "true"
                    )
                {
                    moneyNum = item.last_targetMoneyNum;
                    item.WinBetNum_update--;
                    if (item.WinBetNum_update < 1)
                        item.MoneyNumCut.tempTag = "false";
                    moneyNumCut_flag = true;
                }
                else
                {
                    // Normal branch: reads the tier from the money cut mode, refills the chase
                    // counter and arms the tag.
                    moneyNum = item.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).TryParseInt();
                    item.WinBetNum_update = WinBetNum;
                    item.MoneyNumCut.tempTag = "true";
                }
                // Remembered so that later chase calls can repeat this tier.
                item.last_targetMoneyNum = moneyNum;

                // Fills the remaining budget from the configured total the first time it is used.
                if (item.MoneyNumAll_Update == -1)
                {
                    item.MoneyNumAll_Update = item.MoneyNumAll;
                }
                //判断是否是中奖并且不是追击，则清空回本数值
                if (planItem.LastIsWin == true && moneyNumCut_flag == false)
                {

                    if (item.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                    {
                        item.MoneyAll = item.MoneyAll + item.PlanInfo.StatisticsInfo.MarkMoneySum;
                        item.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }

                    //重置
                    item.MoneyNumAll_Update = item.MoneyNumAll;

                }



                // After a loss, if the remaining units cannot cover the tier, the group's switch
                // is turned off and an empty list is returned, so nothing is bet.
                if (item.MoneyNumAll_Update < moneyNum && planItem.LastIsWin == false)
                {
                    Tu_System.log(LogRank.Error, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", dbgTAG);
                    item.PlanInfo.S_OpenState = false;
                    return betList;
                }

                // Only normal bets use up units; chase bets do not.
                if (moneyNumCut_flag == false)
                {
                    item.MoneyNumAll_Update = item.MoneyNumAll_Update - moneyNum;
                }

                if (moneyNumCut_flag)
                {
                    // Chase amount is the last per-entry amount plus the marked money spread over
                    // the entries. For example, an amount of 10 with 3 entries and 6 marked gives
                    // (30+6)/3 = 12.
                    double softMoney = item.PlanInfo.O_LostBetMoney * betData.Count;
                    betMoney = Math.Round((softMoney + item.PlanInfo.O_LastBetMarkMoney) / betData.Count);
                }
                else
                {
                    // Normal amount is the value of one unit times the tier, split over the
                    // entries. For example, 1000/100*5/2 = 25. MoneyAll is a double, so the
                    // division is not integer division. Math.Round rounds half to even by default,
                    // so 12.5 becomes 12.
                    betMoney = Math.Round((item.MoneyAll / item.MoneyNumAll * moneyNum / betData.Count));
                }
                // Stored so that the next chase call can build its amount from it.
                item.PlanInfo.O_LostBetMoney = betMoney;

                betData.ForEach((a) =>
                {
                    // Each entry becomes "content$amount".
                    betList.Add(a + "$" + betMoney);
                });


                #endregion
            }
            else
                betData.ForEach(a => betList.Add(a));


            #endregion

            #endregion
            return betList;
        }
        public double ResetBetMoney()
        {
            double rtn = 0;
            // Resets each group's bet money. The return value stays 0.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return rtn;
        }

        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml">字符串配置</param>
        /// <param name="Initialize">是否只初始化设置界面</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo par = new PlanInfo();
            // A null result means the XML could not be read as a PlanInfo.
            par = Class_Serialize.XmlDeserialization(confXml, par) as PlanInfo;

            //反序列化失败，返回
            if (par == null)
            {
                return par;
            }
            //只是想初始化该设置界面，退出
            if (Initialize)
                return par;



            //不是同一方案类型
            if (par.R_PlanName != R_PlanName)
            {
                // A name mismatch shows a message and returns the parsed object without applying
                // it.
                MessageBox.Show("不可以在不同方案之间保存!");
                return par;
            }

            // Copies the parsed settings onto this live instance, so existing groups keep their
            // runtime state.
            SetConf(par);

            return par;
        }

        /// <summary>
        /// Copies the plan-level settings and merges the groups. ExpandInfo is updated in place,
        /// and is created first if it is missing.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();

                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            this.UseMoney1 = info.UseMoney1;
            this.dotAddNew = info.dotAddNew;
            this.WinBetNum = info.WinBetNum;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();

            }
            PlanGroup obj;
            // Groups are matched by S_GroupName. Groups found in info update the first match, new
            // names are added, and groups missing from info are kept.
            foreach (var item in info.ListGroup)
            {
                obj = ListGroup.Find((a) => { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });
                if (obj != null)
                {
                    //重设因为方案替换.

                    obj.PlanInfo.SetConf(item.PlanInfo);
                    // Only the configured values are copied. Runtime counters such as
                    // MoneyNumAll_Update, WinBetNum_update and last_targetMoneyNum keep their
                    // current values.
                    obj.MoneyAll = item.MoneyAll;
                    obj.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                    obj.MoneyNumAll = item.MoneyNumAll;
                    obj.BetContent.SetConf(item.BetContent, false);
                }
                else
                    //新的方案分组
                    ListGroup.Add(item);
            }

        }


        /// <summary>
        /// 提供帮助：当插件存在需要特殊说明情况时，通过该函数提供信息
        /// </summary>
        public string Help()
        {
            // Shows a message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion
    }
}
