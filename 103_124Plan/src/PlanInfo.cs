/*
 * Builds PK10 bets by taking one number from the latest draw and spreading a money budget over
 * chosen positions. It also defines the per-group settings and running counters this needs.
 * GetBetData lazily builds a Template_GroupAlone, binds CreateBetContent as its content callback
 * and hands the work over. CreateBetContent reads a PlanGroup's cut modes to choose the bet number
 * and positions, and, when UseMoney1 is set, a multiplier and an amount. Groups carry state
 * between rounds: remaining shares, a win-streak counter, the last multiplier and the last
 * per-position amount. GetConf writes the plan to XML, and SetConf(string, bool) reads it back and
 * merges groups by name into the live plan.
 */
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using OpenForYouyi.Template;
using Class_tools;
using System.Xml.Serialization;

namespace _124_位置加减金额分配_Plan
{
    /// <summary>
    /// Properties marked XmlIgnore are fixed identity values or runtime state kept out of the
    /// configuration XML; the others are the settings that SetConf copies between instances.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region S_ZH_EN 【输入中文功能】
        #region S_UC_control
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Each read builds and initialises a fresh UC_PlanConf and overwrites the field, so an
            // instance obtained earlier is not the one returned later.
            get
            {
                {
                   UC_Control_ = new UC_PlanConf();
                   UC_Control_.initialize(GameType.PK10);//此处的游戏类型要和属性GameType一致
                }
                return UC_Control_;
            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.PK10 }; } }//此处的游戏类型要和接口的游戏类型一致
        #endregion
         #region PlanHelper.GameType 【游戏类型】 
        private GameType gameType;
        /// <summary>
        ///【必须实现的属性】游戏的类型,那个游戏,重庆时时彩,还是北京赛车,北京赛车是pk10
        /// </summary>
        public GameType S_GameType
       {
           get
           {
               return gameType;
           }
           set
           {
               gameType = value;
           }
       }


	 #endregion
        #region S_PlanGUID  【必须的属性】
        [XmlIgnore]
        public string R_PlanGUID { get { return "{66C16546-AF76-4253-BEFF-FE0E1CBE5377}"; } }
        #endregion
        #region S_PlanName【方案名称】
        [XmlIgnore]
        public string R_PlanName { get { return "位置加减金额分配"; } }
        #endregion
        #region S_PlanType 【方案类型】
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.InWinBetMoney; } }
        #endregion
        #region S_Index 【方案的索引】
        /// <summary>
        /// Default label; unlike the fixed identity properties it is not XmlIgnore and is copied by
        /// SetConf, so a loaded configuration can replace it.
        /// </summary>
        string S_Index_ = "方案124";
        public string S_Index 
        {
            get
            {
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        #endregion
        #region S_VersionInfo 【方案的版本信息】
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        #endregion
        #region S_MonitorGameIndex【方案监控的局数】 
        //这局不中，看多少局，决定马上用方案。
        private int monitorGameIndex;
	    public int S_MonitorGameIndex
	    {
		    get{return monitorGameIndex;}
		    set{monitorGameIndex = value;}
	    }
        #endregion
        #region S_ExpandInfo【方案扩展信息】 
        /// <summary>
        /// SetConf merges into this object with SetInfo rather than replacing it, creating it only
        /// when the source has one and this is still null.
        /// </summary>
        PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
         {
             get { return expandInfo; }
             set { expandInfo = value; }
         }
        #endregion
        #region public string GetConf(){return "";}        【得到当前配置】
        public string GetConf()
        {
            string result = Class_Serialize.XmlSerializeObject(this);
            return result;
        }
        #endregion
        #region S_PlanMode【方案模式】
        private BetPlanMode planMode;
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get
            {
                return planMode;
            }
            set
            {
                planMode = value;
            }
        }
        #endregion
        #region S_QQGconf【奇数枪设置】
        private QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return qqgConf;
            }
            set
            {
                qqgConf = value;
            }
        }
        #endregion
        #region S_GetMoneyEnd 止盈金额
        private double getMoneyEnd;
        public double S_GetMoneyEnd
        {
            get 
            { 
                return getMoneyEnd; 
            }
        
            set
            {
                getMoneyEnd = value;
            }
        }
        #endregion
        #region S_LostMoneyEnd  止损金额
        private double lostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get
            {
                return lostMoneyEnd;
            }

            set
            {
                lostMoneyEnd = value;
            }
        }
        #endregion
        #region S_PlanGroupList 方案分组集合
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get 
            {

                // An unloaded group list yields a new empty list, so callers can iterate without a
                // null check; otherwise the result is a new list, so adding to it leaves ListGroup
                // unchanged.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        #endregion
        #region S_OpenState 启动或停止
	    private bool openState;
	    public bool S_OpenState
	    {
		    get{return openState;}
		    set{openState = value;}
	    }
        #endregion
        #region S_WinningStop 中奖也停止
        private bool winningStop;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }
        #endregion
        #region S_lastBetDataResult 记录每一期投注的方案
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return lastBetDataResult;
            }
            set
            {
                lastBetDataResult = value;
            }
        }
        #endregion
       #region ListGroup 小组的方案
        private List<PlanGroup> listGroup;
        /// <summary>
        /// 不同方案不同看法
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get
            {
                return listGroup;
            }
            set
            {
                listGroup = value;
            }
        }
        #endregion
        #region Tools 计算工具
        private GameTools tools;
        /// <summary>
        /// 计算工具
        /// </summary>
        private GameTools Tools_
        {
            get
            {
                return tools;
            }
            set
            {
                tools = value;
            }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first read and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
             
        }
        #endregion
        #region UseMoney1 第1种方案，1个号码为1个小组的。
        private bool useMoney1;
        public bool UseMoney1
        {
            get { return useMoney1; }
            set { useMoney1 = value; }
        }
        #endregion
        #region WinBetNum 连续中几期，不换倍。
        private int winBetNum;
        public int WinBetNum
        {
            get { return winBetNum; }
            set { winBetNum = value; }
        }
        #endregion
        #region TemplatePlan 模板方案
        private Template_GroupAlone templatePlan;
        /// <summary>
        /// 模板方案
        /// </summary>
        private Template_GroupAlone TemplatePlan
        {
            get
            {
                return templatePlan;
            }
            set
            {
                templatePlan = value;
            }
        }
        #endregion
        #region 产生内容
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and reused; binding OnCreateBetContent lets it call back
            // into CreateBetContent for a group's bet lines.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        #endregion
        #region 创建投注内容
        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string LogTitle="生产内容";
            PlanGroup mGroup = group as PlanGroup;
            //--------------------------------------
            if (mGroup.SouMoneyAll == -1)//给值
                mGroup.SouMoneyAll = mGroup.MoneyAll;//总钱数量
            
          #region 0、准备 产生内容
            List<string> betList = new List<string>();
            // The selection text is either a plain 1-based position such as "3" or a position with
            // an offset such as "3=4"; which one comes back is decided from the last win flag and
            // the round index.
            string targetloation = mGroup.SelectLoation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);//要投注的位置
          #region 加减号码计算
            int addNum = 0;
            int target = 0;
            //如果达到条件就加号码
            if (targetloation.Contains("="))
            {
                // Right of '=' is the offset added to the drawn number; left of it is the 1-based
                // position whose drawn number is used.
                addNum = Tu_string.TryParseInt(Tu_string.GetRight_K(targetloation, "=").TrimEnd(), false);
               target = Tu_string.TryParseInt(Tu_string.GetLeft_k(targetloation, "=").TrimEnd(), false);

            }
              else//直接读出一个组合号码
            {
                // Without '=' the offset stays 0 and the whole text is the position.
                target =Tu_string.TryParseInt(targetloation,false);
            }
            //开出的号码加上规定的号码(不改动开奖号码)
            int addResult = planItem.WinningNums[target - 1]+addNum;
          #endregion
            //targetNum 就是最终结果的要投注的号码，数值型
            //targetloation 就是最终投注的位置
            int targetNum = Tu_string.TryParseInt( addResult.ToString().Last(),false);
             
            //不会为0起始为0点，所以起始第10位上值应该为10。
            if (targetNum == 0)
                targetNum =10;
           #endregion
             
          #region 4金额计算。
            //要投注的选择位置
            List<int> searchLoations = Tu_string.ObjectToListInt(mGroup.BetLoation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));

            // The positions parsed from BetLoation get one line each, and their count divides the
            // amount. With UseMoney1 each line carries a money amount from the group's budget;
            // otherwise lines hold only position and number.
            if (UseMoney1)
            {
                #region 小组为时时彩
                //如果投注金额方案等于1 号码一个组，有无的话，就不累加。 
                double betMoney = 0;
                 //投注倍数
                bool winnum = false;
                int targetMoneyNum;
                //最后投注的倍数
                //它的倍数，到了连续赢和加倍赢局数内，就不等于最后出的倍数了。表现为：最后试出的倍数等于0倍。
                //只要输了，一直等于最后的。
                if (mGroup.WinBetNum_update > 0 && planItem.LastIsWin && mGroup.MoneyNumCut.tempTag != null && mGroup.MoneyNumCut.tempTag.ToString() == "true")
                {
                    // Hold branch: a fresh pick sets the tag to "true" and the counter to
                    // WinBetNum, so that many consecutive wins reuse the same multiplier. E.g.
                    // WinBetNum 2 and a pick of 3 give 3 on the next two wins; the counter drops
                    // 2→1→0, the tag turns "false", and a third win picks anew.
                    targetMoneyNum = mGroup.last_targetMoneyNum;
                    mGroup.WinBetNum_update--;       
                    if(mGroup.WinBetNum_update <1)
                        mGroup.MoneyNumCut.tempTag ="false";
                    winnum = true;
                }
                else
                {
                   
                    // A loss, a first round, a used-up streak or a WinBetNum of 0 ends up here: a
                    // new multiplier is read from MoneyNumCut, and the streak counter and tag are
                    // rearmed.
                    targetMoneyNum = Tu_string.TryParseInt(mGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
                    mGroup.WinBetNum_update = this.WinBetNum;
                    mGroup.MoneyNumCut.tempTag = "true";
                }
                // Saved every round so the hold branch has a multiplier to reuse.
                mGroup.last_targetMoneyNum = targetMoneyNum;
                // -1 means the remaining shares are not yet set, so the first round starts from
                // the full MoneyNumAll; the field is XmlIgnore, so it is -1 again on every object
                // read from XML.
                if (mGroup.MoneyNumAll_Update == -1)
                    mGroup.MoneyNumAll_Update = mGroup.MoneyNumAll;
                
                #region 中奖时的金额累加，如果中奖时清零
                if (planItem.LastIsWin && !winnum)
                {
                       //中奖清零金额
                    //这是一个组，记录上一局投注的总金额。
                    
                        if (mGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                        {
                            // On a win that is not a held round, the recorded MarkMoneySum is
                            // folded into the budget and zeroed so it is added only once, and the
                            // share count is refilled to MoneyNumAll.
                            mGroup.MoneyAll += mGroup.PlanInfo.StatisticsInfo.MarkMoneySum;
                            mGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                            
                        }
                        mGroup.MoneyNumAll_Update = mGroup.MoneyNumAll;
                }
                #endregion
                #region 金额不足停止下注
                // Checked only after a loss: if the remaining shares cannot cover the new
                // multiplier, the group's open state is switched off and the empty list is
                // returned, so this group bets nothing. After a win the shares were either just
                // refilled or, in a held round, are not reduced.
                if (mGroup.MoneyNumAll_Update < targetMoneyNum && !planItem.LastIsWin)
                {
                    
                    Tu_System.log(LogRank.ERROR, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", LogTitle);
                    mGroup.PlanInfo.S_OpenState = false;
                    return betList;
                }
                #endregion
                //如果是连续中奖就不累计下注数量
                if(!winnum)
                mGroup.MoneyNumAll_Update -= targetMoneyNum;
                //全部金额分为几分,按这个数量减相关的
                //最后投注的钱用几份平分。
                #region 投注金额的计算
                if (winnum)
                {
                    // Held round: the amount is last round's per-position amount plus an even
                    // share of O_LastBetMarkMoney, e.g. 15 per position, 2 positions and 10 marked
                    // gives (30 + 10) / 2 = 20.
                    double fMoney = mGroup.PlanInfo.O_LostBetMoney * searchLoations.Count;
                    betMoney = Math.Round((fMoney+mGroup.PlanInfo.O_LastBetMarkMoney)/searchLoations.Count);
                }
                else
                    betMoney = Math.Round(mGroup.MoneyAll / mGroup.MoneyNumAll * (targetMoneyNum) / searchLoations.Count);
                #endregion
                // A fresh round uses MoneyAll / MoneyNumAll per share, times the multiplier, split
                // over positions: 1000 / 100 × 3 / 2 = 15. Math.Round sends halves to the even
                // neighbour, so 2.5 becomes 2. Whichever amount results is saved as the base for a
                // following held round.
                mGroup.PlanInfo.O_LostBetMoney = betMoney;
                #region 投注信息
                searchLoations.ForEach(
                   delegate(int a)
                   {
                       string str = GameTools.GetLocationChinese(S_GameType, a);
                       // Each line is the position's Chinese name, a space, the bet number, then
                       // '$' and the amount, e.g. the name followed by " 2$15".
                       betList.Add(str + " " + targetNum + "$" + betMoney);
                   }
               );
                #endregion
                #endregion
            }
            else
            {
               #region 固定倍数
                searchLoations.ForEach(
                     delegate(int a)
                     {
                         string str = GameTools.GetLocationChinese(S_GameType, a);
                         // Same layout as the money branch without the '$' amount part.
                         betList.Add( str + " " + targetNum);
                     }
                 );
              
                #endregion
            }
          #endregion
            // Holds one line per position parsed from BetLoation.
            return betList;
        }
        #endregion
        #region 重置金额
        /// <summary>
        /// 重置金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Nothing adds to result, so the method returns 0 after asking each group's BetMoney
            // to reset its content.
            double result = 0;
            //下注数量
            foreach (PlanGroup itemMoney in this.ListGroup)
            {
               itemMoney.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }
        #endregion
        #region SetConf(string confXml)【赋值接口】
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="info"></param>
        public IPlanBet SetConf(string confXml,bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            //方案本身赋值
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml,info);
            // A null result is handed back as is, and this plan is left unchanged.
            if (info == null)
                return info;

            // With Initialize the deserialised plan is returned on its own and this instance is
            // not touched; otherwise its settings are merged into this one. Either way the caller
            // receives the deserialised object, not this.
            if (Initialize)
            {
                return info;
            }
            else
            {
            if (info.R_PlanName != this.R_PlanName)
            {
                // On a name mismatch the user is told and the loaded plan is returned without
                // merging anything.
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            SetConf(info);
           
            return info;
           }
        }
        #endregion



        /// <summary>
        /// 方案赋值
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            //方案本身赋值
            this.S_GameType = info.S_GameType;
            
            //基础信息
            this.S_OpenState = info.S_OpenState;
            // Plain settings are overwritten one by one; WinningStop and S_lastBetDataResult are
            // not touched here.
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // When the source has no ExpandInfo, the current one is kept as is.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
          
            this.S_PlanMode = info.S_PlanMode;
            //奇数枪设置;
            this.S_QQGconf = info.S_QQGconf;
            //止盈金额
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            //止损金额
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            // A changed WinBetNum takes effect the next time a fresh multiplier rearms a group's
            // counter, since running counters are not reset here.
            this.UseMoney1 = info.UseMoney1;
            this.WinBetNum = info.WinBetNum;
            //小组
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match has its settings and cut modes copied
                // in place and keeps its running counters. An unmatched source group is appended
                // as that same object, and groups missing from the source stay in the list.
                PlanGroup data = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (data != null)
                {
                    data.PlanInfo.SetConf(item.PlanInfo);
                    //金额
                    data.MoneyAll = item.MoneyAll;
                    // Cut modes are created when missing and then filled through SetConf with
                    // false as the second argument.
                    if (data.MoneyNumCut == null)
                    {
                        data.MoneyNumCut = new Struct_InWinContentCutMode();
                    }
                    data.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                    //金额和数小计
                    data.MoneyNumAll = item.MoneyNumAll;
                    //选择位置
                    data.SelectLoation.SetConf(item.SelectLoation, false);
                    //投注位置
                    if (data.BetLoation == null)
                    {
                        data.BetLoation = new Struct_InWinContentCutMode();
                    }
                    data.BetLoation.SetConf(item.BetLoation, false);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }


        /// <summary>
        /// Shows a fixed message box and returns an empty string.
        /// </summary>
        public String Help()
        {
          
          
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
    }
    /// <summary>
    /// One betting group holds its Struct_PlanGroup settings, three cut modes (bet number's source
    /// position, bet positions, multiplier) and a money budget split into MoneyNumAll shares. It
    /// also keeps runtime counters that CreateBetContent updates each round.
    /// </summary>
    [Serializable]
     public class PlanGroup:IPlanGroup
     {
         #region PlanInfo 方案信息
         /// <summary>
         /// 方案信息
         /// </summary>
         private Struct_PlanGroup planInfo;

         /// <summary>
         /// Besides its settings, CreateBetContent reads and writes its open state, its statistics'
         /// MarkMoneySum, O_LostBetMoney and O_LastBetMarkMoney here.
         /// </summary>
         public Struct_PlanGroup PlanInfo
         {
             get { return planInfo; }
             set { planInfo = value; }
         }
         #endregion
       
         #region SelectLoation 选择位置
         /// <summary>
         /// Its text is either a 1-based position or "position=offset", which CreateBetContent
         /// splits on '='.
         /// </summary>
         private Struct_InWinContentCutMode selectLoation;
       
         /// <summary>
         /// 选择位置
         /// </summary>
         public Struct_InWinContentCutMode SelectLoation
         {
             get
             {
                 return selectLoation;
             }
             set
             {
                 selectLoation = value;
             }
         }
         #endregion
       
         #region BetLoation  投注位置
         /// <summary>
         /// 投注位置
         /// </summary>
         private Struct_InWinContentCutMode betLoation;

         /// <summary>
         /// 投注位置
         /// </summary>
         public Struct_InWinContentCutMode BetLoation
         {
             get
             {
                 return betLoation;
             }
             set
             {
                 betLoation = value;
             }
         }

         #endregion
         #region MoneyAll 总金额数量
         /// <summary>
         /// The per-share amount is drawn from this budget, and CreateBetContent raises it by
         /// MarkMoneySum on wins. SouMoneyAll below keeps the first MoneyAll seen, with -1 meaning
         /// not yet set.
         /// </summary>
         private double moneyAll;
         /// <summary>
         /// 总金额数量
         /// </summary>
         public double MoneyAll
         {
             get
             {
                 return moneyAll;
             }
             set
             {
                 moneyAll = value;
             }
         }
         /// <summary>
         /// 总金额数量
         /// </summary>
         public double SouMoneyAll = -1;
         #endregion
         #region MoneyNumCut   投注倍数位置
         //每次减的数量
         private Struct_InWinContentCutMode moneyNumCut;
         /// <summary>
         /// 每次投注的数量
         /// </summary>
         public Struct_InWinContentCutMode MoneyNumCut
         {
             get
             {
                 return moneyNumCut;
             }
             set
             {
                 moneyNumCut = value;
             }
         }
         #endregion

         #region last_targetMoneyNum 用来存储上一次投注的倍数
         /// <summary>
         /// Not serialised, so on an object read from XML it is 0 until a fresh multiplier is
         /// picked.
         /// </summary>
         private int lastTargetMoneyNum;
         /// <summary>
         /// 中奖多次，如果换倍的局数，后面就不变了。
         /// </summary>
         [XmlIgnore]
         public int last_targetMoneyNum
         {
             get { return lastTargetMoneyNum; }
             set { lastTargetMoneyNum = value; }
         }

         #endregion
         #region MoneyNumAll该方案下的小组的数量 
         //这个组总共占用数量
         private int moneyNumAll;
         /// <summary>
         /// 这个组总共占用数量，也就是下注数量
         /// </summary>
         public int MoneyNumAll
         {
             // Number of shares MoneyAll is split into, and the value MoneyNumAll_Update is
             // refilled to.
             get
             {
                 return moneyNumAll;
             }
             set
             {
                 moneyNumAll = value;
             }
         }
         #endregion
          #region MoneyNumAll_Update 修改后的小组的数量 [XmlIgnore]
         /// <summary>
         /// 修改后的小组的数量，也就是下注数量
         /// </summary>
         [XmlIgnore]
        public int MoneyNumAll_Update = -1;
         #endregion
         #region WinBetNum_update 更改后的连续中奖局数，不换倍投注
         /// <summary>
         /// Counts down the wins left that reuse last_targetMoneyNum. It is reset to WinBetNum at
         /// each fresh pick and is 0 on an object read from XML, because it is not serialised.
         /// </summary>
         private int winBetNumUpdate;
         /// <summary>
         /// 更改后的连续中奖局数，不换倍投注
         /// </summary>
        [XmlIgnore]
         public int WinBetNum_update
         {
             get { return winBetNumUpdate; }
             set { winBetNumUpdate = value; }
         }
         #endregion
     }
}
