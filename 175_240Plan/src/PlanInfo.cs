/*
 * Builds the bet list for a 时时彩 plan that bets each tracked number at every position, and keeps
 * the plan's settings. GetConf serializes the plan to XML, and SetConf(string, bool) deserializes
 * it and merges it into this instance. GetBetData creates one Template_GroupAlone and hands it
 * CreateBetContent as its OnCreateBetContent callback; the callback receives a draw and a group
 * and returns bet strings. Between draws, each PlanGroup's WaitBetList holds per-number progress:
 * entries that won or reached the cut end are dropped, and the remaining ones keep their place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.Template;
using System.Linq;
using Class_tools;
using System.Xml.Serialization;
using Struct_UserBet = OpenForYouyi.StructY.Struct_UserBet;
using Struct_PlanItem = OpenForYouyi.StructY.Struct_PlanItem;
using Struct_JudgeBetIsWinItem = OpenForYouyi.StructY.Struct_JudgeBetIsWinItem;
using Struct_InWinContentCutMode = OpenForYouyi.StructY.Struct_InWinContentCutMode;

namespace _240_时时彩全号下注_Plan
{
    /// <summary>
    /// Fields without XmlIgnore are written by GetConf. Those marked XmlIgnore, including each
    /// group's WaitBetList, are lost after a save and reload, so CreateBetContent starts again from
    /// an empty list.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 方案UI界面模块
        /// </summary>
        private I_UC_control UC_Control_;

        /// <summary>
        /// 当前投注的彩种
        /// </summary>
        private GameType gameType_;
        /// <summary>
        /// 监控游戏类型ID=指定哪一个游戏开奖进行中奖判断
        /// </summary>
        private int monitorGameIndex_;

        /// <summary>
        /// 方案持续保存的属性
        /// </summary>
        private PlanExpandInfo planExpandInfo_;

        /// <summary>
        /// 当前选择的方案模式0一键起0一倍比1练习模式2特训模式
        /// </summary>
        private BetPlanMode planModel_;

        /// <summary>
        /// 起起滚配置
        /// </summary>
        private QiQiGunConf QQGconf_;

        /// <summary>
        /// 获利结束
        /// </summary>
        private double getMoneyEnd_;

        /// <summary>
        /// 亏损结束
        /// </summary>
        private double lostMoneyEnd_;
        /// <summary>
        /// 是否开启方案
        /// </summary>
        private bool openState_;
        /// <summary>
        /// 是否在中奖后停止方案
        /// </summary>
        private bool WinningStop_;

        /// <summary>
        /// 方案管理器获取到的当前方案的信息
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> ManagerPlanInfoS_lastBetDataResult_;
        /// <summary>
        /// 方案包含的组数
        /// </summary>
        private List<PlanGroup> ListGroup_;

        private GameTools Tools_;

        /// <summary>
        /// 方案UI界面模块
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new UC_PlanConf and overwrites the field, so
                // two reads return two different controls.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.时时彩);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 获取方案支持的彩种
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // Returns a new list on each call, holding only 时时彩.
                return new List<GameType>() { GameType.时时彩 };
            }
        }

        /// <summary>
        /// 这是保存方案当前投注的彩种
        /// </summary>
        public GameType S_GameType { get => gameType_; set => gameType_ = value; }
        /// <summary>
        /// 获取方案对应的ID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{DCD1712F-879A-4F45-80D9-CB4C99E09177}"; }
        }

        /// <summary>
        /// 获取方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "时时彩全号下注"; }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.追号; }
        }
        /// <summary>
        /// 这是用来记录方案序列
        /// </summary>
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        /// <summary>
        /// 方案的版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get {
                return "1.0";
            }
        }

        /// <summary>
        /// 监控游戏类型ID=指定哪一个游戏开奖进行中奖判断
        /// </summary>
        public int S_MonitorGameIndex { get => monitorGameIndex_; set => monitorGameIndex_ = value; }


        /// <summary>
        /// 方案持续保存的属性
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => planExpandInfo_; set => planExpandInfo_ = value; }

        /// <summary>
        /// 返回方案配置的XML文档字符串
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {

            // Members marked XmlIgnore are left out of the XML, which drops the GUID, name, Tools
            // and the groups' WaitBetList. ListGroup, the modes and the end amounts are included.
            string XmlStr = Class_Serialize.XmlSerializeObject(this);// 将自身序列化为XML文档
            return XmlStr;
        }

        /// <summary>
        /// 这里用来记录方案的模式0一键起0一倍比1练习模式2特训模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => planModel_; set => planModel_ = value; }

        /// <summary>
        /// QQG配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get => QQGconf_; set => QQGconf_ = value; }

        /// <summary>
        /// 获利结束
        /// </summary>
        public double S_GetMoneyEnd { get => getMoneyEnd_; set => getMoneyEnd_ = value; }

        /// <summary>
        /// 亏损结束
        /// </summary>
        public double S_LostMoneyEnd { get => lostMoneyEnd_; set => lostMoneyEnd_ = value; }
        /// <summary>
        /// 获取方案中含有的组
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get {
                // If no groups are set, an empty list is returned so callers can loop without a
                // null check.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                {
                    // Returns a new list of the same group objects. Adding to or removing from the
                    // result does not change ListGroup, but changing a group does.
                    return ListGroup.ToList<IPlanGroup>();
                }
            }
        }

        /// <summary>
        /// 方案是否开启
        /// </summary>
        public bool S_OpenState { get => openState_; set => openState_ = value; }

        /// <summary>
        /// 在方案中奖后停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => WinningStop_; set => WinningStop_ = value; }

        /// <summary>
        /// 方案管理器获取到的当前方案的信息
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => ManagerPlanInfoS_lastBetDataResult_; set => ManagerPlanInfoS_lastBetDataResult_ = value; }
        /// <summary>
        /// /方案包含的组数
        /// 组1 - 组X
        /// </summary>
        public List<PlanGroup> ListGroup { get => ListGroup_; set => ListGroup_ = value; }
        /// <summary>
        /// 提供玩法等基础信息的类
        /// </summary>
        private GameTools Tools_temp
        {
            get => Tools_;

            set => Tools_ = value;
        }

        /// <summary>
        /// 提供玩法等基础信息的类
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            // Creates the GameTools on first use. The backing property is private and Tools is
            // XmlIgnore, so the instance is never serialized.
            get { if (this.Tools_temp == null) { Tools_temp = new GameTools(); } return Tools_temp; }
        }


        /// <summary>
        /// Default sequence label, overwritten by SetConf(PlanInfo) when a configuration is loaded.
        /// </summary>
        private string S_Index_ = "方案240";
        private Template_GroupAlone TemplatePlan_;

        private Template_GroupAlone TemplatePlan { get => TemplatePlan_; set => TemplatePlan_ = value; }

        /// <summary>
        /// 这是获取到方案投注内容到DataGidView的内容
        /// </summary>
        /// <param name="planItem">指定从哪版获得</param>
        /// <returns>返回携带状态信息的数组</returns>
        public Dictionary<string,List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and reused on later calls. Its callback is wired before
            // the first GetBetData call.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
           
            return TemplatePlan.GetBetData(planItem,this);
        }

        // 创建投注
        private List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
        {
           // The group must be a PlanGroup; any other IPlanGroup makes this cast throw
           // InvalidCastException.
           PlanGroup itemGroup =  (PlanGroup)group;
           List<string> betList = new List<string>();
           
           if (itemGroup.WaitBetList != null && itemGroup.WaitBetList.Count > 0)//这个方案在满足算法逻辑上 存在中奖号码为顺势一起中的情况，所以采用追加模式 ,如果不满足逻辑要求应该采用 += 号码；
            {
                List<WaitBet> waitBetNewList = new List<WaitBet>();
                foreach (WaitBet item in itemGroup.WaitBetList)
                {
                    // Entries whose BetMoney has reached the cut end are not copied to the new
                    // list, so they are dropped. The rest are checked against this draw using the
                    // "position number" strings stored at the previous pass.
                    if (!item.BetMoney.IsCutEnd)
                    {
                        List<Struct_UserBet> LastBetContent = Tools.CreateUserBetStruct(S_GameType, planItem, itemGroup.PlanInfo, 10, item.LastBetContent);
                        bool JudgeBetIsWinn = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem() { betContent = LastBetContent, gameType = S_GameType, LostWinningNums = planItem.WinningNums, oddsValue = -1, trySyncOrdds = false }).WinnResult;

                        // Entries that lost stay pending and keep their cut progress. Entries that
                        // won are marked LastIsWin and dropped; if their number comes up again
                        // below, it returns as a fresh entry. Example: pending 3 and 7, 3 wins, so
                        // only 7 remains.
                        if (!JudgeBetIsWinn)
                        {
                            waitBetNewList.Add(item);
                        }
                        else
                        {
                            item.LastIsWin = true;
                        }
                    }
                }
                itemGroup.WaitBetList = waitBetNewList;
           }

            // The list is null on the first draw, and again after a reload because WaitBetList is
            // XmlIgnore.
            if (itemGroup.WaitBetList == null)
            {
                itemGroup.WaitBetList = new List<WaitBet>();
            }
            //获取本期开出的号码
            var distinctNums = planItem.WinningNums.Distinct();
            // The delegate always returns false, so Any visits every distinct drawn number. For
            // each one, a cut mode is configured from the group's BetMoney, and the group's
            // BetMoney is then reset.
            distinctNums.Any(delegate (int num)
            {
                //获取方案介入前 同组不同号码的 投注状态信息
                Struct_InWinContentCutMode item = new Struct_InWinContentCutMode();
                item.SetConf( itemGroup.PlanInfo.BetMoney, false);
                itemGroup.PlanInfo.BetMoney.ResetContent();
                // The Find check keeps at most one WaitBet per number, so a pending number keeps
                // its progress and does not restart.
                if (itemGroup.WaitBetList.Find(ba => ba.BetNum == num) == null)
                {
                    itemGroup.WaitBetList.Add(new WaitBet() { BetMoney = item, BetNum = num });
                }
                return false;
            });
            //所有彩票 从0 - 9
            StaticTools.GetGameScopeNum( S_GameType).ForEach( delegate (int num)
            {
            
                // Numbers not drawn this time get the same setup but lose their first CutContent
                // entry, so they start one step further along than drawn numbers. Example: draw
                // 1,1,3,5,8 gives distinct 1,3,5,8 the full content, and 0,2,4,6,7,9 the shortened
                // one, if they are not already pending.
                if (!planItem.WinningNums.Contains(num))
                {
                    Struct_InWinContentCutMode item = new Struct_InWinContentCutMode();
                    item.SetConf(itemGroup.PlanInfo.BetMoney, false);
                    itemGroup.PlanInfo.BetMoney.ResetContent();
                    // RemoveAt(0) throws ArgumentOutOfRangeException if the group's cut content is
                    // empty.
                    item.CutContent.RemoveAt(0);
                    if (itemGroup.WaitBetList.Find(ba => ba.BetNum == num) == null)
                    {
                        itemGroup.WaitBetList.Add(new WaitBet() { BetMoney = item, BetNum = num });
                    }
                }
            });
           //按每个位置生成号码投注
           if (itemGroup.WaitBetList != null)
            {
                // A 1-based counter, one value per WaitBet, written into the braces of every
                // position string for that number.
                int index = 1;
                foreach ( WaitBet item in itemGroup.WaitBetList)
                {
                    item.LastBetContent = new List<string>();
                    // The amount is worked out once per WaitBet from the draw's GameIndex and
                    // reused for every position.
                    string betMoney = item.BetMoney.GetDisposeLoation(false,planItem.GameIndex);
                    StaticTools.GetGameScopeLoation(S_GameType).ForEach(delegate (int l)
                    {
                        string location = GameTools.GetLocationChinese( S_GameType, l);
                        // Format: location, space, number, then "$amount{index}[cutIndex]".
                        // Example: location L, number 4, amount 2, index 3, cut index 1 gives "L
                        // 4$2{3}[1]".
                        betList.Add(location + " " + item.BetNum + "$" + betMoney + "{" + index + "}[" + item.BetMoney.GetCutIndex + "]");
                        // Only "location number" is kept, without the amount. The win check at the
                        // next draw rebuilds bets from these strings.
                        item.LastBetContent.Add(location + " " + item.BetNum);
                    });
                    index++;
                }
            }
           
           
           return betList;
        }

        /// <summary>
        /// 重置方案模板下注内容，有些方案有自动状态不需要进行重置
        /// </summary>
        /// <returns>返回投入的金额</returns>
        public double ResetBetMoney()
        {
            // Nothing adds to this value, so the method returns 0 in every case.
            double Enigmatic = 0;//投入的金额

            // Resets only each group's BetMoney. The WaitBet entries and their cut progress are
            // left as they are.
            foreach (PlanGroup item in ListGroup)
            {
                 item.PlanInfo.BetMoney.ResetContent();
            }
            return Enigmatic;
        }
        /// <summary>
        /// 将XML文档的配置覆盖给方案
        /// </summary>
        /// <param name="confXml">方案XML文档的配置</param>
        /// <param name="Initialize">是否初始化不会检查并不会提示名称</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo planConfEntity = new PlanInfo();

            // The result of deserialization is passed back to the caller even when it is null.
            planConfEntity = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planConfEntity);// 将XML文档反序列化给方案
            if (planConfEntity == null)
            {
                return planConfEntity;
            }
            // 如果使用的是初始化程序错误的内容将被丢弃
            if (Initialize == true)
            {
                // During initialization the parsed plan is returned without the name check and
                // without being merged into this instance.
                return planConfEntity;
            }
            // 方案跨方案不能导入配置
            if (planConfEntity.R_PlanName != this.R_PlanName)
            {
                // On a name mismatch a message is shown and the parsed plan is returned without
                // being applied.
                MessageBox.Show("不可以在不同方案之间保存!");
                return planConfEntity;
            }
            // 执行导入配置
            this.SetConf(planConfEntity);
            return planConfEntity;
        }

        /// <summary>
        /// 这里用来进行配置等的初始化
        /// </summary>
        /// <param name="info">方案的对象信息</param>
        public void SetConf(PlanInfo info)
        {
            // Settings are assigned one by one. ExpandInfo is merged through SetInfo, created here
            // if missing, and left as it is when the incoming value is null.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            #region 生成方案持续保存属性
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            #endregion
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;


            

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            
            // Groups are matched by S_GroupName. A match is updated in place and keeps its
            // WaitBetList; a new name adds the incoming object itself. Groups missing from info
            // stay. If info repeats a new name, the first copy is added and the second is merged
            // into it.
            foreach (PlanGroup item in info.ListGroup)
            {
               PlanGroup temp = this.ListGroup.Find(existing=>existing.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (temp != null)
                {
                    temp.PlanInfo.SetConf(item.PlanInfo);
                    temp.BetNoApper = item.BetNoApper;
                }else
                {
                    this.ListGroup.Add(item);
                }
            }
            
        }

        /// <summary>
        /// 打开方案帮助页面
        /// </summary>
        public string Help()
        {
            // Only shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
