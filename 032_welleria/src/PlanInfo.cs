/*
 * Builds a betting plan that bets, for each group, the numbers set up for the winning number found
 * at that group's draw position. PlanInfo holds the plan settings and a list of PlanGroup objects.
 * GetConf writes the whole object to XML. SetConf(string, bool) reads that XML back and, unless it
 * is only initializing, merges the values into the live instance through SetConf(PlanInfo), which
 * matches groups by name. GetBetData lazily builds a shared group template that holds
 * CreateBetContent as its content callback. Each LoationInfo ties one drawn number to the list of
 * numbers to bet when that number appears.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.ToolsX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace welleria
{
    /// <summary>
    /// Most private fields have one- or two-letter names and are reached only through the
    /// properties below. SetConf copies those properties, not the fields.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案自定义名称
        /// </summary>
        private string S_Index_ = null;
        
        /// <summary>
        /// 监控游戏
        /// </summary>
        private int c;
        /// <summary>
        /// 额外配置
        /// </summary>
        private PlanExpandInfo d;
        /// <summary>
        /// 投注模式
        /// </summary>
        private BetPlanMode f;
        /// <summary>
        /// 奇奇滚配置
        /// </summary>
        private QiQiGunConf g;
        /// <summary>
        /// 达到盈利金额停止
        /// </summary>
        private double h;
        /// <summary>
        /// 达到亏损金额停止
        /// </summary>
        private double i;

        /// <summary>
        /// 方案分组列表
        /// </summary>
        private List<PlanGroup> j;
        /// <summary>
        /// 游戏工具 仅生成时有效 保存时丢失
        /// </summary>
        private GameTools k;
        /// <summary>
        /// 标志金额
        /// </summary>
        private double l;
        /// <summary>
        /// 通用组合
        /// </summary>
        private OpenForYouyi.Template.Template_GroupAlone m;

        #region IPlanConf 成员
        /// <summary>
        /// Every read builds a new UC_PlanConf, initializes it for 重庆时时彩 and overwrites
        /// UC_Control_. A caller holding a control from an earlier read keeps a separate instance.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {

                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.重庆时时彩);

                return UC_Control_;
            }
        }
        public string R_PlanGUID
        {
            get
            {
                return "{43BA49A3-1846-40D0-A642-4E856E0CEAA2}";
            }
        }
        /// <summary>
        /// SetConf(string, bool) compares this name with the deserialized plan's name before it
        /// merges anything.
        /// </summary>
        public string R_PlanName
        {
            get
            {

                return "welleria";
            }
        }





        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }









        public int S_MonitorGameIndex
        {
            get { return this.c; }
            set { this.c = value; }
        }




        /// <summary>
        /// SetConf never replaces this reference with the incoming one. It creates an instance when
        /// this is null and then copies values into it through SetInfo.
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return this.d; }
            set { this.d = value; }
        }




        /// <summary>
        /// 获取此方案此刻的所有配置
        /// </summary>
        public string GetConf()
        {
            // SetConf(string, bool) reads this text back through XmlDeserialization.
            string confXml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return confXml;
        }
        /// <summary>
        /// Merges another plan into this one. Scalar settings are overwritten. Groups are matched
        /// by S_GroupName, and groups that exist here but not in info are kept. info.ListGroup must
        /// be non-null because the loop enumerates it directly.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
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
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;


            #region 处理分组信息
            // ExpandInfo is recreated here because the copy of ExpandInfo above runs only when the
            // incoming value is non-null. SameCutMoney is copied only when the incoming plan
            // has ExpandInfo.
            if (ExpandInfo == null)
            {
                ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
            {
                this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            PlanGroup currGroup;
            foreach (var item in info.ListGroup)
            {
                // Find returns the first group with the same name, so if this list holds duplicate
                // names only the first one is updated. Every group on both sides needs a non-null
                // PlanInfo for the lambda to read the name.
                currGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (currGroup != null)
                {
                    currGroup.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    currGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    currGroup.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    currGroup.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;

                    currGroup.LoationIndex = item.LoationIndex;
                    // A new list is built so that later adds or removes on this group's list leave
                    // info's list alone. The LoationInfo objects inside it are still shared.
                    currGroup.BetContent = new List<LoationInfo>(item.BetContent);
                    currGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    currGroup.GroupIndex = item.GroupIndex;
                }
                else
                {
                    // The group is added by reference, so info and this plan then hold the same
                    // PlanGroup object.
                    this.ListGroup.Add(item);
                }
            }
            #endregion
        }
        /// <summary>
        /// Returns the deserialized plan in every case. A null result or Initialize true returns
        /// before any merge. A name mismatch shows a message box and skips the merge. Otherwise the
        /// values are merged into this instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The new instance is passed to XmlDeserialization as the target type. A null result
            // goes straight back to the caller.
            PlanInfo info = new PlanInfo();

            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }

            if (Initialize)
            {

                return info;
            }
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            this.SetConf(info);
            return info;
        }
        /// <summary>
        /// A null, empty or whitespace-only name reads back as a fixed default, so the log prefix
        /// in CreateBetContent is never blank. The setter stores the raw value, so a blank name can
        /// still be assigned.
        /// </summary>
        public string S_Index
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案008";
                }
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }


        public BetPlanMode S_PlanMode
        {
            get { return this.f; }
            set { this.f = value; }
        }


        public QiQiGunConf S_QQGconf
        {
            get { return this.g; }
            set { this.g = value; }
        }


        public double S_GetMoneyEnd
        {
            get { return this.h; }
            set { this.h = value; }
        }


        public double S_LostMoneyEnd
        {
            get { return this.i; }
            set { this.i = value; }
        }


        /// <summary>
        /// Builds a new list on each read, or an empty one when ListGroup is null. Adding to or
        /// removing from the result does not change ListGroup, but the group objects are the same.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        #endregion

        public List<PlanGroup> ListGroup
        {
            get { return this.j; }
            set { this.j = value; }
        }


        private GameTools Tools_
        {
            get { return this.k; }
            set { this.k = value; }
        }
        /// <summary>
        /// Created on the first read and cached in Tools_, so callers never receive null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        /// <summary>
        /// 标志金额
        /// </summary>
        public double MarkMoney
        {
            get { return l; }
            set { l = value; }
        }
        /// <summary>
        /// The template is created and given CreateBetContent as its content callback only on the
        /// first call. Later calls reuse it. Each call passes the draw item and this plan to the
        /// template.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }

        #region 特殊方案参数
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get { return m; }
            set { m = value; }
        }

        /// <summary>
        /// Reads the winning number at the group's LoationIndex and returns one string for each bet
        /// number of every enabled LoationInfo whose openNum equals that number. Example:
        /// LoationIndex 2, the number at that position is 7, and an enabled entry has openNum 7 and
        /// BetNums ["1","3"]. The result is two strings, each the position's name, a space and a
        /// formatted number. group must be a PlanGroup for the cast.
        /// </summary>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup curr_group = (PlanGroup)group;
            string Log_name = this.S_Index + "取指定位置号码";

            List<string> getS = new List<string>();
            List<int> openNums = this.Tools.GetLocationWinningNums(planItem.WinningNums, new List<int> { curr_group.LoationIndex });

            // When no number comes back, an error is logged with the plan name and an empty list
            // is returned, so this group bets nothing.
            if (openNums.Count < 1)
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.ERROR, "[{0}]  注意!取到的位置号码为0个.可能因为期期滚选项和重复过滤没有得到开奖号码.", Log_name);
                return getS;
            }

            // Only one location index was requested, so the first element is the winning number
            // for this group.
            int openNum = openNums.First();
            string loatName = GameTools.GetLocationChinese(this.S_GameType, curr_group.LoationIndex);

            // BetContent must be non-null. Disabled entries and entries for other numbers are
            // skipped. Several enabled entries for the same number all add their bet numbers, so
            // duplicates can appear.
            foreach (var item in curr_group.BetContent)
            {
                if (item.OpenState && item.openNum == openNum)
                {
                    foreach (var nba in item.BetNums)
                    {
                        getS.Add(loatName + " " + GameTools.FormatBallNum(this.S_GameType, nba, false));
                    }
                }

            }


            return getS;
        }

        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");


            return "";
        }
        #endregion 特殊方案参数

        #region 运行时临时参数

        private bool n;

        public bool S_OpenState
        {
            get { return this.n; }
            set { this.n = value; }
        }

        /// <summary>
        /// 触发过中奖停止方案
        /// </summary>
        private bool o;

        public bool WinningStop
        {
            get { return this.o; }
            set { this.o = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return this.p; }
            set { this.p = value; }
        }
        private Dictionary<string, List<Struct_UserBet>> p;
        private string q;

        private string O_LastBetDataResultGameIndex
        {
            get { return this.q; }
            set { this.q = value; }
        }
        #endregion 运行时临时参数

        /// <summary>
        /// 重置投注额和倍投
        /// </summary>
        public double ResetBetMoney()
        {
            double getMoney = 0;
            // Calls ResetContent on each group's bet money. Unlike R_PlanGroupList, this needs
            // ListGroup to be non-null.
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();

            }
            return getMoney;
        }

        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.通用投注方案;
            }
        }

        /// <summary>
        /// Returns a new list on every read, so changes a caller makes do not affect later reads.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> { GameType.重庆时时彩, GameType.北京PK拾, GameType.江苏快三, GameType.重庆幸运农场 };
            }
        }

        private GameType r;

        /// <summary>
        /// CreateBetContent uses this value to choose both the location name and the ball number
        /// format.
        /// </summary>
        public GameType S_GameType
        {
            get { return this.r; }
            set { this.r = value; }
        }
    }






    /// <summary>
    /// 方案分组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup s;
        private int t;
        private int u;
        private List<LoationInfo> v;
        private Dictionary<GroupExpandBoolType, bool> w;
        private List<string> x;
        private Dictionary<int, Struct_NoWinnInfo> y;
        /// <summary>
        /// Holds the group's name, which SetConf matches on, and the per-group settings that
        /// SetConf copies.
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return this.s; }
            set { this.s = value; }
        }

        public int GroupIndex
        {
            get { return this.t; }
            set { this.t = value; }
        }

        /// <summary>
        /// The draw position CreateBetContent reads for this group. SetConf overwrites it on a name
        /// match.
        /// </summary>
        public int LoationIndex
        {
            get { return this.u; }
            set { this.u = value; }
        }

        /// <summary>
        /// The rules for this group, each mapping one drawn number to the numbers to bet.
        /// </summary>
        public List<LoationInfo> BetContent
        {
            get { return this.v; }
            set { this.v = value; }
        }


        /// <summary>
        /// Passes through to PlanInfo.StopNewCreate. With no PlanInfo it reads false and writes are
        /// ignored.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean StopCreate
        {
            get
            {
                if (this.PlanInfo != null)
                {
                    return this.PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                if (this.PlanInfo != null)
                {
                    this.PlanInfo.StopNewCreate = value;
                }
            }
        }




        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<GroupExpandBoolType, bool> O_ExpandBool
        {
            get { return this.w; }
            set { this.w = value; }
        }

        public List<string> LastBetList
        {
            get { return this.x; }
            set { this.x = value; }
        }
        /// <summary>
        /// 连续没有中过的期数列表;
        /// key,期号,value,号码
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<int, Struct_NoWinnInfo> NoWinnBetList
        {
            get { return this.y; }
            set { this.y = value; }
        }
    }
    /// <summary>
    /// One rule: when OpenState is true and the drawn number equals openNum, CreateBetContent bets
    /// every entry in BetNums.
    /// </summary>
    public class LoationInfo
    {
        private Boolean z;
        private int aa;
        private List<string> ab;


        public Boolean OpenState
        {
            get { return this.z; }
            set { this.z = value; }
        }
        public int openNum
        {
            get { return this.aa; }
            set { this.aa = value; }
        }
        /// <summary>
        /// Each entry is passed through GameTools.FormatBallNum, using the plan's game type, before
        /// it is prefixed with the location name.
        /// </summary>
        public List<string> BetNums
        {
            get { return this.ab; }
            set { this.ab = value; }
        }
    }
}
