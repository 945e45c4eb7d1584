/*
 * Builds bet lines for GameType.pk10 rounds. Each round picks a number from the last digit of the
 * issue index and a set of positions from the group's position table, then prices and formats one
 * line per position. GetBetData passes work to a group template, which gets CreateBetContent as
 * its content callback. The optional FanTou pass then swaps each group's bets for the positions it
 * did not cover. Per-group runtime state lives on PlanGroup and is not serialized. Settings
 * round-trip through XML via GetConf and SetConf, and SetConf(PlanInfo) merges groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.Template;
using Class_tools;
using OpenForYouyi.StructY;

using System.Windows.Forms;

namespace _134_期号尾数号码追踪对位_Plan
{
    public class PlanInfo : IPlanBet
    {
        string S_Index_ = "方案135";
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new control for pk10 and overwrites the
                // field, so callers get a fresh instance every time.
                UC_Control_ = new UC_PlanConf(); 
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {

               // Only pk10 is offered, matching the game type used to initialize the control
               // above.
               return new List<GameType> { GameType.pk10 };
            }
        }
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType{ get;set; }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{52A3C6D0-8797-4D3B-949B-62BB6B266047}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "期号尾数号码追踪对位";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return  BetPlanType.Specilt; }
        }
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
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.2"; }
        }
        /// <summary>
        /// 监控游戏序号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 方案扩展对象/除方案公用设置以外的用来监控或策略或其他的方案设定
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            string Conf_Xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return Conf_Xml;
        }
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 分段设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 下注金额上限
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 亏损金额下限
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get 
            {
                // A null group list gives an empty list rather than null; otherwise a new list
                // holding the same group objects, so adding to it does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>(); 
                }
                else
                return ListGroup.ToList<IPlanGroup>() ;
            }
        }
        /// <summary>
        /// 当前方案开关状态
        /// </summary>
        public bool S_OpenState { get; set; }
        [XmlIgnore]
        public bool WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        /// <summary>
        /// Created on the first Tools read and reused afterwards.
        /// </summary>
        GameTools Tools_;

        [XmlIgnore]
        public GameTools Tools {
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// Entries of the form "key=value". CreateBetContent splits each on '=' into a group's
        /// position table: the key is a 1-based place in the winning numbers and the value is
        /// turned into the positions to bet.
        /// </summary>
        public List<string> listInLotion { get; set; }
        public bool UseMoney1 { get; set; }
        public bool dotAddNew { get; set; }
        public bool FanTou { get; set; }
        /// <summary>
        /// Created on the first GetBetData call, with CreateBetContent wired as its content
        /// callback.
        /// </summary>
        Template_GroupAlone TemplatePlan { get; set; }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            Dictionary<string, List<Struct_UserBet>> planingDic = TemplatePlan.GetBetData(planItem, this);

            // For each group, reads the positions already bet from each BetContet and takes the
            // number from the first bet. It then clones the first bet once for every game position
            // not already covered, each with a new BetNum and a fixed "@ 1.99" suffix. For
            // example, with ten positions and two already bet, eight bets result. Groups with no
            // bets are left out of the returned dictionary.
            if (FanTou)
            {
                Dictionary<string, List<Struct_UserBet>> un = new Dictionary<string, List<Struct_UserBet>>();
                foreach (var item in planingDic)
                {
                    List<int> hasLoation = new List<int>();
                    item.Value.ForEach(a => { hasLoation.Add(GameTools.LoationToInt(this.S_GameType, Tu_string.GetLeft_k(a.BetContet, " ")));  });
                    var newList=new List<Struct_UserBet>();
                    if (hasLoation.Count>0)
                    {
                        string betNum=Tu_string.GetRight_K(item.Value.First().BetContet, " ", false);
                        StaticTools.GetGameScopeLoation(S_GameType).ForEach(a => 
                        {
                            if (!hasLoation.Contains(a))
                            {
                                var s = item.Value.First().Clone();
                                s.BetNum = Tu_string.GetGuid();
                                s.BetContet = GameTools.GetLocationChinese(this.S_GameType, a)+" "+betNum+" @ 1.99";
                                newList.Add(s);
                            }
                        });
                        un.Add(item.Key, newList);
                    }
                }


                return un;
            }
            else
            return planingDic;
        }
        /// <summary>
        /// 创建新的投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {

            string contentName = "生产内容";
            // The cast assumes every group handed in is a PlanGroup.
            PlanGroup itemGroup = group as PlanGroup;

            List<string> result = new List<string>();
            // The table is built once per group from listInLotion, and duplicate keys keep their
            // first entry. SetConf clears InLoation so the table is rebuilt from new settings.
            if (itemGroup.InLoation == null)
            {
                itemGroup.InLoation = new Dictionary<string, string>();
                this.listInLotion.ForEach(a => 
                {
                    string[] SS = a.Split('=');
                    if (!itemGroup.InLoation.ContainsKey(SS[0]))
                    {
                        itemGroup.InLoation.Add(SS[0], SS[1]);
                    }
                });

            }
            int followNum = 0;
            List<int> followLoation = new List<int>();

           

            // With dotAddNew set, after a loss with lost content recorded and the money sequence
            // not at its cut end, the previous number and positions are reused instead of picking
            // new ones.
            if (dotAddNew && !planItem.LastIsWin && (itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0) && !itemGroup.PlanInfo.BetMoney.IsCutEnd)
            {
                followNum = itemGroup.lastNum;
                followLoation = new List<int>(itemGroup.lastLoation);
            }
            else
            {
                // Statistics runs take the digit from the next issue: GameIndex 1234567 becomes
                // 1234568, giving 8. Otherwise the last character of the current index is used.
                if (planItem.IsStatistics)
                {
                    followNum = Tu_string.TryParseInt((Tu_string.TryParseLong(planItem.GameIndex) + 1).ToString().Last());
                }
                else
                {
                    followNum = Tu_string.TryParseInt(planItem.GameIndex.Last());
                }
                // Digit 0 maps to 10, so the number stays in 1..10.
                if (followNum == 0)
                {
                    followNum = 10;
                }

                // The group's cut mode yields a number, and its 1-based place among the winning
                // numbers becomes the table key. With winning numbers 3,7,10,… and FollowNum 7 the
                // key is "2". A number not found gives -1 from FindIndex, so the key is "0".
                int FollowNum = Tu_string.TryParseInt(itemGroup.FollowNum.GetDisposeLoation(planItem.LastIsWin,planItem.GameIndex) );
                string findNum = (planItem.WinningNums.FindIndex(a=>a==FollowNum) + 1).ToString();
                // A missing key logs an error and returns an empty list, so the group bets nothing
                // this round.
                if (!itemGroup.InLoation.ContainsKey(findNum))
                {
                    Tu_System.log(LogRank.Error, "[{0}] 注意!没有: " + findNum + " 的对应位置..", contentName);
                    return result;
                }
                followLoation = Tu_string.ObjectToListInt(itemGroup.InLoation[findNum]);
                // Remembered for the dotAddNew follow-up branch above.
                itemGroup.lastNum = followNum;
                itemGroup.lastLoation = followLoation;

            }
            double moneyOne = 0.1;
            //金额分配
            if (UseMoney1)
            {
                // Money is split into units here. MoneyNumAll is the unit budget,
                // MoneyNumAll_Update the units left (-1 until first use), and moneyNumCut the
                // units spent this round.
                int moneyNumCut = Tu_string.TryParseInt( itemGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin,planItem.GameIndex));
                if (itemGroup.MoneyNumAll_Update == -1)
                {
                    itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                }
                // A win folds any positive MarkMoneySum into MoneyAll, clears it and refills the
                // unit budget.
                if (planItem.LastIsWin)
                {
                    if (itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum >0)
                    {
                        itemGroup.MoneyAll += itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum;
                        itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }
                    itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                }
                // When the units left cannot cover this round, the plan's open state is switched
                // off and nothing is bet.
                if (itemGroup.MoneyNumAll_Update < moneyNumCut)
                {
                    Tu_System.log(LogRank.Error, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", contentName);
                    itemGroup.PlanInfo.S_OpenState = false;
                    return result;
                }
                itemGroup.MoneyNumAll_Update -= moneyNumCut;
                // Amount per position is MoneyAll / MoneyNumAll × moneyNumCut / position count,
                // rounded to a whole number. For example, 1000 / 50 × 2 / 4 = 10.
                moneyOne = Math.Round((itemGroup.MoneyAll / itemGroup.MoneyNumAll) * moneyNumCut / followLoation.Count);
            }
            else
            {
                // Without UseMoney1 the amount comes from the group's bet-money sequence.
                moneyOne = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetMoney(this, itemGroup, planItem));
            }

            // Each line is "<location name> <number>$<amount>".
            foreach (var item in followLoation)
            {
                string location = GameTools.GetLocationChinese(S_GameType, item);
                result.Add(location +" "+followNum+"$"+moneyOne );
            }
          

            //返回数据列表
            return result;

        }
        /// <summary>
        /// 重置下注上下文
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets every group's bet-money context; the returned total stays 0. ListGroup must
            // be non-null.
            double back_moneyAll = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return back_moneyAll;
        }
        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        { 
            // Deserializes into a fresh PlanInfo, and a null result is returned as is. When
            // Initialize is false, a config with a different plan name is refused with a message
            // box and left unapplied. Otherwise it is merged into this instance. The deserialized
            // object is returned either way.
            PlanInfo info = new PlanInfo();
            info =(PlanInfo) Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            if (!Initialize)
            {
               
                if (info.R_PlanName != this.R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return info;
                }
                this.SetConf(info);
            }

            return info;
        }
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are copied directly. ExpandInfo is merged through SetInfo rather
            // than replaced, and listInLotion is copied into a new list, so info.listInLotion must
            // be non-null.
            this.S_GameType = info.S_GameType;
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
            this.S_QQGconf =info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd =info.S_LostMoneyEnd;
            this.listInLotion = new List<string>(info.listInLotion);
            this.UseMoney1 = info.UseMoney1;
            this.dotAddNew = info.dotAddNew;
            FanTou = info.FanTou;
            if (ListGroup == null)
            {
                ListGroup =new  List<PlanGroup>();
            }
            // Incoming groups are matched by S_GroupName. A matched group gets its settings
            // updated and InLoation cleared, while its runtime fields such as lastNum and
            // MoneyNumAll_Update stay as they were. Unmatched incoming objects are added, and
            // groups missing from info are kept.
            foreach (var item in info.ListGroup)
            {
                var find=this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (find != null)
                {
                    find.PlanInfo.SetConf(item.PlanInfo);
                    if (find.FollowNum == null)
                    {
                        find.FollowNum = new Struct_InWinContentCutMode();
                    }
                    find.FollowNum.SetConf(item.FollowNum, false);
                    find.FollowNum = item.FollowNum;
                    find.MoneyAll = item.MoneyAll;
                    find.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                    find.MoneyNumAll = item.MoneyNumAll;
                    find.InLoation = null;
                }
                else
                {
                    ListGroup.Add(item); 
                }
            }
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// Serialized group settings plus XmlIgnore runtime state that CreateBetContent reads and
    /// updates between rounds.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public Struct_InWinContentCutMode FollowNum{ get; set; }
        public double MoneyAll{ get; set; }
        public Struct_InWinContentCutMode MoneyNumCut{ get; set; }
        public int MoneyNumAll{ get; set; }
        [XmlIgnore]
        public int MoneyNumAll_Update = -1;
        [XmlIgnore]
        public Dictionary<string, string> InLoation { get; set; }
        [XmlIgnore]
        public int lastNum { get; set; }
        [XmlIgnore]
        public List<int> lastLoation { get; set; }
    }
}
