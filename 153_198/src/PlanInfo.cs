/*
 * Implements a group-type betting plan for pk10 and cqssc games: it holds the plan settings, saves
 * and loads them as XML, and turns each draw into bet text for every group. GetBetData lazily
 * builds a Template_GroupAlone and hands it CreateBetContent as a callback, so the template drives
 * each group while this class decides what that group bets. When AllWinAdd is on, GetBetData first
 * sets WinStop on all groups, and CreateBetContent reads that flag later. SetConf merges loaded
 * settings into the live instance, matching groups by S_GroupName so that existing group objects
 * are updated in place.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace _198_位置投注_小组赢才下
{
    public class PlanInfo : IPlanBet
    {
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf for pk10 and overwrites the
            // field, so callers get a fresh control every time rather than a cached one.
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// The read-only R_ properties are marked XmlIgnore, so they stay out of XML serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get{return "{526FE793-CA02-4370-95A5-AD14328EB5E3}";}
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get{return "位置投注_小组赢才下";}
        }

        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get{return BetPlanType.Group;}
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get{return "1.0";}
        }
 
        /// <summary>
        /// 监控游戏名称
        /// </summary>
        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        private PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }
        #region 方案配置 结果
        /// <summary>
        /// 返回配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            string sendstring = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return sendstring;
        }
        /// <summary>
        /// 设置方案从XML序列化
        /// </summary>
        /// <param name="confXml">方案XML数据</param>
        /// <param name="Initialize">是否初始化参数(开始挂机,初始化方案参数,true不初始化,false初始化.)</param>
        /// <returns>返回自己</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            // Deserializes into a new instance, so this object is untouched until the merge below.
            // The method returns that deserialized copy, not this, even after merging.
            PlanInfo t = new PlanInfo();
            t = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, t);
 
            if (t == null)
            {
                return t;
            }

            //如果重新挂机
            if (Initialize) return t;

            // Settings from a different plan are rejected: a message box is shown and the copy is
            // returned without merging.
            if (t.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return t;
            }


            SetConf(t);
            return t;
        }
        /// <summary>
        /// Copies the base settings across and merges groups. info.ListGroup must not be null,
        /// because the foreach below reads it directly. Groups that exist only in this instance are
        /// kept, and new ones are added by reference, not copied.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            //基础配置
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
 
            // ExpandInfo is created on demand and filled through SetInfo, so an existing instance
            // keeps its identity.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            this.AllWinAdd = info.AllWinAdd;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
     
            #region MyRegion
            foreach (var item in info.ListGroup)
            {
                //检查重名小组
                PlanGroup planG = ListGroup.Find((a) => { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });

                if (planG != null)
                {
                    planG.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    planG.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    planG.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    planG.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    // The index lists are copied, so later edits to the loaded group do not reach
                    // the live one.
                    planG.SelectIndex = new List<int>(item.SelectIndex);
                    planG.BetLocation = new List<int>(item.BetLocation);

                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
            #endregion
        }
        #endregion //方案配置 结束

        #region 基础属性
        private string S_Index_;
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace-only value reads as the default index, so the getter
                // never returns blank.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案001";
                }
                else return S_Index_;
            }
            set
            { S_Index_ = value; }
        }

        BetPlanMode S_PlanMode_;
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 启起滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }

        double S_GetMoneyEnd_;
        /// <summary>
        /// 赢结束，赢多少钱的时候这个方案需要暂停
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        double S_LostMoneyEnd_;
        /// <summary>
        /// 输结束，输钱多少则方案需要停止
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list of the same group objects on each call, or an empty list when
                // there are no groups. Adding to or removing from the result does not change
                // ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        List<PlanGroup> ListGroup_;//方案小组列表
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        GameTools Tools__;
        [System.Xml.Serialization.XmlIgnore]
        private GameTools Tools_
        {
            get { return Tools__; }
            set { Tools__ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // GameTools is created on first use and reused after that.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        double MarkMoney_;
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 标识用金额
        /// </summary>
        public double MarkMoney
        {
            get { return MarkMoney_; }
            set { MarkMoney_ = value; }
        }

        public bool AllWinAdd
        {
            get;
            set;
        }
        #endregion 配置项设置 结束

        Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, and CreateBetContent is wired in as the callback it
            // calls for each group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            // With AllWinAdd on, every group pauses while at least one open group still has lost
            // bets pending, is not at its cut end and did not win last time. Once no group meets
            // all of those conditions, every group resumes. ListGroup must not be null on this
            // path.
            if (AllWinAdd)
            {
                if (ListGroup.Find((a) => { return a.PlanInfo.S_OpenState && a.PlanInfo.O_LostBetContent != null && a.PlanInfo.O_LostBetContent.Count > 0 && !a.PlanInfo.BetMoney.IsCutEnd && !a.PlanInfo.O_LastIsWin; }) != null)
                {
                    ListGroup.ForEach((a) => { a.WinStop = true; });
                }
                else
                {
                    ListGroup.ForEach((a) => { a.WinStop = false; });

                }
            }
            
            // The template builds the result keyed by string, using this plan and the WinStop
            // flags set above.
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Builds the bet strings for one group and one draw. The callback's group is cast to
        /// PlanGroup, so it must be that type.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup Group = ((PlanGroup)group);
 
            List<string> betList = new List<string>();

            // A paused group bets nothing after a win or once its bet money has reached the cut
            // end, so the template gets an empty list.
            if (Group.WinStop && (planItem.LastIsWin || Group.PlanInfo.BetMoney.IsCutEnd))
            {
                return betList;
            }

            // The target numbers are taken from the drawn numbers at the group's SelectIndex
            // positions.
            List<int> targetNums = Tools.GetLocationWinningNums(planItem.WinningNums, Group.SelectIndex);

            // Produces one string per location and number, with locations in the outer loop. For
            // example, locations [1,3] and numbers [2,7] give four strings: location 1 with 2,
            // location 1 with 7, location 3 with 2, then location 3 with 7, each written as the
            // location text, a space and the number.
            Group.BetLocation.ForEach((aa) =>
            {
                string locationStr = GameTools.GetLocationChinese(this.S_GameType, aa);
                targetNums.ForEach((a) =>
                     {
                         betList.Add(locationStr + " " + a);
                     });

            });
            return betList;

        }
         
        #region 开发者帮助
        /// <summary>
        /// 帮助文件 HTML格式
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion

        bool S_OpenState_;
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        bool WinningStop_;
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }
        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }

        string O_LastBetDataResultGameIndex_;
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 上一次组合地区来源GameIndex
        /// </summary>
        private string O_LastBetDataResultGameIndex
        {
            get { return O_LastBetDataResultGameIndex_; }
            set { O_LastBetDataResultGameIndex_ = value; }
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double allMoney = 0;

            // Resets the bet money of each group. ListGroup must not be null.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return allMoney;
        }

        public List<GameType> R_SupportGame
        {
            // A new list with these four game types is built on each read.
            get { return new List<GameType>() { GameType.pk10, GameType.cqssc, GameType.nc_pk10, GameType.nc_cqssc }; }
        }

        GameType S_GameType_;
        public GameType S_GameType 
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }

        public PlanInfo()
        {

        }
    }
    /// <summary>
    /// One betting group inside the plan. PlanInfo holds its configuration and its bet-money state,
    /// SelectIndex chooses which drawn positions supply the numbers, and BetLocation lists the
    /// positions to bet on.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup S_PlanInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return S_PlanInfo_; }
            set { S_PlanInfo_ = value; }
        }

        int GroupIndex_;//当前小组编号
        public int GroupIndex
        {
            get { return GroupIndex_; }
            set { GroupIndex_ = value; }
        }
        List<int> SelectIndex_;//选择单式四码
        public List<int> SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }

        List<int> BetLocation_;//投注地区
        public List<int> BetLocation
        {
            get { return BetLocation_; }
            set { BetLocation_ = value; }
        }

        bool WinStop_;
        /// <summary>
        /// Written by PlanInfo.GetBetData when AllWinAdd is on and read by CreateBetContent to skip
        /// betting. It is not marked XmlIgnore, so it is saved with the configuration.
        /// </summary>
        public bool WinStop
        {
            get { return WinStop_; }
            set { WinStop_ = value; }
        }
    }
}
