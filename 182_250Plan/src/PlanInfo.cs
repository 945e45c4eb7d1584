/*
 * Implements the 全部位置相同斜号 betting plan for pk10: it saves its settings as XML, merges loaded
 * settings into the live instance, and produces bet lines for each group on every draw. GetBetData
 * passes this plan to a Template_GroupAlone whose OnCreateBetContent callback is CreateBetContent.
 * That callback keeps per-group state between draws. It refreshes the group's recent draw history
 * and drops pending bets that won or whose money sequence has ended. It then queues a new pending
 * bet for each diagonal run of exactly SameNum draws and emits one line per position of every
 * pending bet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.Template;
using System.Xml.Serialization;
using OpenForYouyi.StructY;

namespace _250_全部位置相同斜号_Plan
{
    /// <summary>
    /// 方案
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 实现接口 返回方案的控制ui界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get 
            {
                // A fresh control is created and initialised for pk10 on every read, and the field
                // keeps only the last one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;  
            }
        }
        /// <summary>
        /// UC控制
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案支持的游戏列表
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.pk10 }; }
        }

        /// <summary>
        /// 目标游戏
        /// </summary>
        private   GameType S_GameType_;
        /// <summary>
        /// 目标游戏
        /// </summary>
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }
        
        /// <summary>
        /// 方案的GUID,这个是固定不变的,用以区分不同方案,为了避免重复,所以使用guid,在这个字符串请特别注意'{' '-' ,'}' 注意避免复制时丢失
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{9A96B259-AACF-493E-A18A-454EE4F55BB0}";} }

       
      

        /// <summary>
        /// 方案名,建议不要超过5个字,因为名字需要占用界面空间
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "全部位置相同斜号"; } }

        [XmlIgnore]
        public BetPlanType R_PlanType {get{ return BetPlanType.加入方案型;}}

        /// <summary>
        /// 方案的惟一索引,每一个都必须惟一
        /// </summary>
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        /// <summary>
        /// Default index, replaced by SetConf when a saved configuration is loaded.
        /// </summary>
        private string S_Index_ = "方案250";
        /// <summary>
        /// 方案的版本号,不建议使用小数点后有三位数字,因为对比判断是否大版本更新的过程中使用的是对比字符串大小,64位用户可以忽略这个,但是为了防止方案在32运行而引起的bug,还是请遵循此建议.
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        /// <summary>
        /// 监控的游戏索引,为-1表示监控所有游戏,
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        ///额外配置条件
        /// </summary>
        public PlanExpandInfo ExpandInfo { set; get; }
        /// <summary>
        /// 获得方案配置信息
        /// </summary>
        /// <returns>方案配置字符,一般使用个xml进行配置信息保存,这个字符串需要包含这个方案的完整信息</returns>
        public string GetConf()
        {
            // Members marked XmlIgnore, such as the fixed name, GUID, version, group view,
            // WinningStop and last bet data, are left out, so the XML holds the editable settings
            // and ListGroup.
            string strInfo = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return strInfo; 
        }
        /// <summary>
        /// 方案的投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        ///  在启用奇奇怪怪方式下投注停止的配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 是否开启方案
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 获利结束
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 亏损结束
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 小组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list when no groups are configured; otherwise a new list
                // holding the same group objects, so adding to it does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 赢的时候停止当前方案代码
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }
        /// <summary>
        /// 获得上次已投注的数据,key是玩法,value是内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        #region 方案专有数据

        /// <summary>
        /// 小组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

      
        private GameTools Tools_;
        /// <summary>
        /// 游戏工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        private Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 演算返回投注注单
        /// </summary>
        /// <param name="planItem">插入方案时需要的项目信息</param>
        /// <returns>返回一张投注单</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and bound to CreateBetContent, so later calls reuse it
            // with the same callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 对小组的创建注单回调
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast throws unless the group is a PlanGroup; R_PlanGroupList only hands out
            // PlanGroup objects.
            PlanGroup itemGroup = (PlanGroup)group;
            List<Struct_WinningLogInfo> tempWithLog = itemGroup.Winhistory;
            // Asks for SameNum + 1 past draws in descending order: SameNum to match the run and
            // one more so that a longer run can be told apart from an exact one. If the lookup
            // fails, null is returned and this group bets nothing.
            if (!(Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref tempWithLog, itemGroup.SameNum + 1, true, SortOrder.Descending)))
            {
                return null;
            }
            else
            {
                // The ref call may have replaced the history list, so it is stored back on the
                // group.
                itemGroup.Winhistory = tempWithLog;
            }
            if (itemGroup.WaitBetList != null && itemGroup.WaitBetList.Count > 0)
            {
                // Pending bets are filtered into a new list: entries whose money sequence is
                // finished are dropped, as are entries whose last bet content won this draw, so
                // only losing ones carry over.
                List<WaitBet> waitbets = new List<WaitBet>();
                foreach (var item in itemGroup.WaitBetList)
                {
                    if (item.BetMoney.IsCutEnd)
                    {
                        continue;
                    }
                    else
                    {
                       // Rebuilds the bets placed last time from their saved text so they can be
                       // judged against the current winning numbers.
                       List<Struct_UserBet> userBets = Tools.CreateUserBetStruct(this.S_GameType, planItem, itemGroup.PlanInfo, 10, item.LastBetContent);
                       // Judged with oddsValue -1 and without odds sync; only the win flag is
                       // used.
                       var winlose = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem() { betContent = userBets, gameType = this.S_GameType, LostWinningNums = planItem.WinningNums, oddsValue = -1, trySyncOrdds = false });
                       if (!winlose.WinnResult)
                       {
                           waitbets.Add(item); 
                       }
                    }
                }
                itemGroup.WaitBetList = waitbets; 
            }
            // Covers a group that had no pending list yet, so the adds below never hit null.
            if (itemGroup.WaitBetList == null)
            {
                itemGroup.WaitBetList = new List<WaitBet>(); 
            }
            List<string> betList = new List<string>();
            
            // WinningStop only blocks new pending bets; existing ones are still emitted below.
            if (!WinningStop)
            {
                // Each position of the game is tried as the start of a diagonal run.
                foreach (var item in StaticTools.GetGameScopeLoation(S_GameType))
                {
                    int sameNum = 0;
                    // Positions are 1-based, so the winning number for position item is at index
                    // item - 1.
                    int num = planItem.WinningNums[item - 1];
                    int fistLoation = item;
                    // Walks back through the history one draw per step, moving one position right
                    // or left each time. It counts how many draws in a row had num at the moving
                    // position and stops at the first mismatch or when the position leaves 1 to
                    // 10.
                    foreach (var history in itemGroup.Winhistory)
                    {
                        if (history.GameNum[fistLoation - 1] == num)
                        {
                            sameNum++;
                        }
                        else
                        {
                            break;
                        }
                        if (itemGroup.Xie == Xie.右斜)
                        {
                            fistLoation++;
                        }
                        else
                        {
                            fistLoation--;
                        }
                        if (fistLoation > 10 || fistLoation < 1)
                        {
                            break;
                        }
                    }
                    // Only an exact run qualifies. Example with SameNum 2, 右斜 and item 3: draws
                    // match at positions 3 and 4, and the third draw misses at 5. That leaves
                    // sameNum 2 and fistLoation 5, so positions 3 and 4 are bet on num. Had the
                    // third draw also matched, sameNum would be 3 and nothing would be queued.
                    if (sameNum == itemGroup.SameNum)
                    {
                        List<int> betLoation = new List<int>();
                        StaticTools.GetGameScopeLoation(S_GameType).ForEach(a =>
                        {
                            // && binds tighter than ||, so this picks positions from item up to
                            // fistLoation exclusive for 右斜, or from just above fistLoation up to
                            // item for 左斜.
                            if (a >= item && a < fistLoation && itemGroup.Xie == Xie.右斜 || a > fistLoation && a <= item && itemGroup.Xie == Xie.左斜)
                            {
                                betLoation.Add(a); 
                            }
                        });
                        
                        // The new pending bet gets its own money object, configured from the
                        // group's setting before the group's money state is reset.
                        Struct_InWinContentCutMode waitBetMoney = new Struct_InWinContentCutMode(); 
                        waitBetMoney.SetConf(itemGroup.PlanInfo.BetMoney,false);
                        itemGroup.PlanInfo.BetMoney.ResetContent();
                        itemGroup.WaitBetList.Add(new WaitBet() { BetMoney =waitBetMoney, BetLoation = betLoation, BetNum = num });
                    }

                }
            }
            if (itemGroup.WaitBetList != null)
            {
                // index numbers the pending bets from 1 in list order, survivors first and then
                // new ones; all lines of one pending bet share its index.
                int index = 1;
                foreach (WaitBet subItem in itemGroup.WaitBetList)
                {
                    // LastBetContent is rebuilt on every draw so that the next call judges exactly
                    // what was bet now.
                    subItem.LastBetContent = new List<string>();
                    // Amount and cut index are read once per pending bet and shared by all of its
                    // positions.
                    string betMoney = subItem.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    int indexCut = subItem.BetMoney.GetCutIndex;
                    subItem.BetLoation.ForEach(a =>
                    {
                        string locatioN = GameTools.GetLocationChinese(this.S_GameType, a);
                        // Line format: position name, a space, the number, then $amount, {index}
                        // and [cut index].
                        betList.Add(locatioN + " " + subItem.BetNum + "$" + betMoney + "{" + index + "}[" + indexCut + "]");
                        // Saved without amount or tags, in the form CreateUserBetStruct receives
                        // on the next draw.
                        subItem.LastBetContent.Add(locatioN + " " + subItem.BetNum);
                    });
                    index++;
                }
            }
            // May be empty when nothing is pending.
            return betList;
        }
        #endregion

        /// <summary>
        /// 方案重置所有投注注单
        /// </summary>
        public double ResetBetMoney()
        {
            // Always returns 0, after resetting the money state of every group.
            double back = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return back;
        }
        /// <summary>
        /// 反序列化,初始化方案
        /// </summary>
        /// <param name="confXml">序列化的配置,当为空时,需要初始化出一个默认的</param>
        /// <param name="Initialize">是否初始化</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a new instance; the object returned is that instance, not this
            // one.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            // A null result is returned as is, leaving this plan unchanged.
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the loaded object is returned without touching this plan.
            if (Initialize)
            {
                return info;
            }
            else
            {
                // Otherwise the loaded name must match this plan's; on a mismatch a message is
                // shown and nothing is merged.
                if (info.R_PlanName != this.R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return info;
                }
            }
            // Merges the loaded settings into this live plan, which keeps its runtime state.
            SetConf(info);
           
            return info;
        }
        /// <summary>
        /// 设置方案配置,以供保存
        /// </summary>
        /// <param name="info">方案</param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged with SetInfo and created first if this plan has none; a null
            // source leaves it untouched.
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
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            PlanGroup item;
            foreach (PlanGroup subItem in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match has its settings, direction and run
                // length updated while its history and pending bets stay. An unmatched loaded
                // group object is added as is, and groups found only in this plan are kept.
                item = ListGroup.Find(a => a.PlanInfo.S_GroupName == subItem.PlanInfo.S_GroupName);
                if (item != null)
                {
                    item.PlanInfo.SetConf(subItem.PlanInfo);
                    item.Xie = subItem.Xie;
                    item.SameNum = subItem.SameNum;
                }
                else
                {
                    this.ListGroup.Add(subItem);
                }
            }
        }
        /// <summary>
        /// 方案帮助
        /// </summary>
        /// <returns>方案帮助字符</returns>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
