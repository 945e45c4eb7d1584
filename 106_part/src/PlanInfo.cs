/*
 * A PK10 betting plan that bets each group's numbers at the position where the group's followed
 * number landed in the current draw. Settings round-trip as XML: GetConf serializes the object,
 * and SetConf(string, bool) deserializes it and, unless initializing, merges it into this instance
 * through SetConf(PlanInfo). GetBetData hands CreateBetContent to a Template_GroupAlone as a
 * callback, so the template decides when each group's content is built. CreateBetContent loads
 * recent winning logs into the group's Winhistory through the lazily created Tools and formats one
 * bet string per BetNum entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
namespace 号码追踪跟上期
{
    public class PlanInfo : IPlanBet
    {
        #region 用于界面设计
        private I_UC_control UC_Control_;

        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new UC_PlanConf and overwrites the field, so
                // two reads return two different controls.
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(OpenForYouyi.GameType.PK10);
                return this.UC_Control_;
            }
        }
        #endregion
        #region 方案信息
        [XmlIgnore]
        /**
         * 方案唯一id
         */
        public String R_PlanGUID
        {
            get { return "{D5A63344-7C61-4594-B617-11BC5C8E75D7}" ; }
        }

        [XmlIgnore]
        /**
         * 方案名称
         */
        public String R_PlanName
        {
            get { return "号码追踪跟上期"; }
        }

        [XmlIgnore]
        /**
         * 方案类型
         */
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.双面盘; }
        }

        [XmlIgnore]
        /**
         * 方案版本
         */
        public String R_Versions
        {
            get { return "1.1"; }
        }
        #endregion
        #region 基础设定
        /// <summary>
        /// 监控游戏序号
        /// </summary>
        public Int32 S_MonitorGameIndex{get;set;}
        /// <summary>
        /// 用于标识定制的扩展配置信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 用于获得对象此时的配置信息，返回一个序列化字符串
        /// </summary>
        /// <returns></returns>
        public String GetConf()
        {
            // Members marked XmlIgnore, such as the fixed identity properties, Tools, MarkMoney
            // and each group's Winhistory, are left out of this string and so are never restored
            // by SetConf.
            String s_return = Class_Serialize.XmlSerializeObject(this);
            return s_return;
        }
        /// <summary>
        /// 用于反序列化获得序列化信息的赋值让某个对象与之同步
        /// </summary>
        /// <param name="info">序列化信息</param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is copied into an existing or newly created object only when the source
            // has one; a null source leaves this ExpandInfo as it was rather than clearing it.
            if (info.ExpandInfo!=null)
            {
                if (this.ExpandInfo==null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            this.FollowIndexNum = info.FollowIndexNum;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by PlanInfo.S_GroupName; a match takes the source's state, money,
            // follow settings, FollowNum and BetNum, while an unmatched group is added as the same
            // object from info. Groups here that are missing from info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                // When several existing groups share a name, only the first one is updated.
                var v = from a in ListGroup where a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName select a;
                if (v != null && v.Count() > 0)
                {
                    v.First().PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    v.First().PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney,false);
                    v.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    v.First().PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;


                    v.First().FollowNum = item.FollowNum;
                    // A new list is built so that this group and the source group do not share one
                    // BetNum list.
                    v.First().BetNum = new List<string>(item.BetNum);
                }
                else
                {
                    this.ListGroup.Add(item);
                }

            }
        }
        /// <summary>
        /// 用于获得xml保存信息并同步到对像中的功能(方案UI中已经实现此方法)
        /// </summary>
        /// <param name="confXml">xml信息</param>
        /// <param name="Initialize">是否初始化方案的工具</param>
        /// <returns></returns>
        public OpenForYouyi.IPlanBet SetConf(String confXml, Boolean Initialize)
        {
            PlanInfo info = new PlanInfo();
            // A null result is returned to the caller unchanged.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml,info);
            if (info ==null)
            {
                return info;
            }
            // With Initialize true, the deserialized object is returned without merging anything
            // into this instance.
            if (Initialize)
            {
                return info;
            }
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // The merge runs only after the null and Initialize checks have passed.
            SetConf(info);
            return info;
        }
        /// <summary>
        /// 状态
        /// </summary>
        public Boolean S_OpenState { get; set; }
        /// <summary>
        /// 方案序号
        /// </summary>
        String S_Index_;
        public String S_Index
        {
            get
            {
                // A null, empty or whitespace-only stored index reads back as the default name,
                // while the field itself keeps the stored value.
                if (String.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案128";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get;set;}
        /// <summary>
        /// 奇偶滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 获利结束
        /// </summary>
        public Double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 止损结束
        /// </summary>
        public Double S_LostMoneyEnd { get; set; }


        /// <summary>
        /// 方案分组信息
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                // ToList makes a new list on each read, so adding to or removing from
                // R_PlanGroupList does not change ListGroup, though the group objects themselves
                // are shared.
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { get; set; }
        #endregion
        #region 变量
        GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // One GameTools is created on first use and reused for the life of the plan.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 标明此期的方案应杀的资金,将会根据此进度决定补齐各组的资金情况
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }
        /// <summary>
        /// 跟踪几期的中奖记录
        /// </summary>
        public int FollowIndexNum { get; set; }
        #endregion

        #region 模版插入(单组打一码(默认不可中重码))
         Template_GroupAlone TemplatePlan;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callback are set up once, on the first call, and reused for
            // later draws.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem,this);
        }
        /// <summary>
        /// 回传一让模板创建投注内容
        /// </summary>
        /// <param name="planItem">方案基础数据</param>
        /// <param name="group">投注分组</param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;


            List<string> list_BetContent = new List<string>();


            String s_LogDescription = "创建投注内容";
            List<Struct_WinningLogInfo> list = itemGroup.Winhistory;
            // The group's existing Winhistory is passed by ref together with FollowIndexNum and
            // descending order; if the call fails, null is returned instead of a list, and
            // Winhistory is not reassigned.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref list, this.FollowIndexNum, true, SortOrder.Descending))
            {
                return null; 
            }
            itemGroup.Winhistory = list;
            
            //名次
            int numberPost = itemGroup.Winhistory.Last().GameNum.FindIndex(a=>a==itemGroup.FollowNum)+1;
            // numberPost above is the 1-based position of FollowNum in the last Winhistory entry,
            // or 0 if it is absent. The log to follow is entry 0 when FollowIndexNum is 1 and
            // otherwise entry FollowIndexNum - 2; for example, FollowIndexNum 3 selects
            // Winhistory[1].
            Struct_WinningLogInfo followerLog = null;
            if (this.FollowIndexNum==1)
            {
                followerLog = itemGroup.Winhistory[0];
            }
            else
            {
                followerLog = itemGroup.Winhistory[this.FollowIndexNum - 2];
            }
            //名次
            String locationChinese = GameTools.GetLocationChinese(this.S_GameType, planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum) + 1);
            foreach (String item in itemGroup.BetNum)
            {
                // Numeric entries are formatted as ball bets at the position; any other entry is
                // treated as a two-sided bet and formatted against followerLog's numbers using
                // numberPost.
                if (Tu_string.IsNumber_K(item))
                {
                    list_BetContent.Add(locationChinese + " " + GameTools.FormatBallNum(this.S_GameType, item, false));
                }
                else
                {
                    Struct_PlanItem info = new Struct_PlanItem();
                    // The numbers are swapped on a separate Struct_PlanItem, so WinningNums on the
                    // caller's planItem is not replaced.
                    info.SetConf(planItem);
                    //应该是因为两面所以这里需要将上期投注号码装入
                    info.WinningNums = new List<int>(followerLog.GameNum);
                    list_BetContent.Add(locationChinese + " " + GameTools.FormatBallNum_ShuangMian(info, numberPost, item));
                }
            }
            return list_BetContent;
        }
        #endregion
        /// <summary>
        /// 方案说明
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        
        /// <summary>
        /// 方案停止
        /// </summary>
        [XmlIgnore]
        public Boolean WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<String, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        [XmlIgnore]
        private String O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// 重置当前方案投注金额配置信息,由方案组提供金额配置
        /// </summary>
        /// <returns>余留金额</returns>
        public double ResetBetMoney()
        {
            // Every group's bet money is reset, and the returned residual stays 0.
            double residualMoney = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return residualMoney;
        }
        /// <summary>
        /// 获得当前方案支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            // Builds a new list on each read; PK10 is the only game listed.
            get { return new List<GameType>() { GameType.PK10 }; }
        }
        public GameType S_GameType { get; set; }
    }
}
