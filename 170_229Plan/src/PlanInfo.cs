/*
 * Builds bet lines for a number-chasing plan on pk10. It carries fixed plan metadata, a settings
 * control and a list of PlanGroup entries. GetBetData first applies a stop count across open
 * groups, then passes the plan to a group template whose OnCreateBetContent hook is
 * CreateBetContent. That method moves each group's position through the latest winning numbers and
 * bets the numbers of whichever group watches the number drawn there. Configuration travels as
 * XML: GetConf writes it, SetConf(string, bool) reads it, and SetConf(PlanInfo) copies the
 * settings and merges groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using OpenForYouyi;
using OpenForYouyi.StructY;

using Class_tools;

namespace _229_号码无限追踪_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region 界面
		OpenForYouyi.I_UC_control UC_Control_;
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // A new control is built and initialized on every read, replacing the stored one,
                // so callers never share an instance.
                UC_Control_ = new UC_PlanConf();

                // The control is initialized for GameType.jspk10 whatever S_GameType holds.
                UC_Control_.initialize(GameType.jspk10);
                return UC_Control_;
            }
        }
        #endregion

        #region 基本信息

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list on each read; pk10 is its only entry.
                return new List<GameType>()
                {
                    GameType.pk10,
                };
            }
        }

        //彩种
        GameType d;
        public GameType S_GameType { get => d; set => d = value; }

        [XmlIgnore]
        public string R_PlanGUID => "{B2402D31-6986-4E73-A7D2-6638419CF248}";
        [XmlIgnore]
        public string R_PlanName => "号码无限追踪";

        /// <summary>
        /// 计划类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType => BetPlanType.追号;

        string S_Index_ = "方案229";
        public string S_Index { get => S_Index_; set => S_Index_ = value; }

        [XmlIgnore]
        public string R_Versions => "1.1";

        /// <summary>
        /// 监听的游戏ID
        /// </summary>
        int f;
        public int S_MonitorGameIndex { get => f;  set => f = value; }

        /// <summary>
        /// 扩展信息
        /// </summary>
        PlanExpandInfo g;
        public PlanExpandInfo ExpandInfo { get => g; set => g = value; }



        public string GetConf()
        {
            // Produces the XML that SetConf(string, bool) reads back; XmlIgnore members are left
            // out.
            return Class_Serialize.XmlSerializeObject(this);
        }

        /// <summary>
        /// 计划模式
        /// </summary>
        BetPlanMode h;
        public BetPlanMode S_PlanMode { get => h; set => h = value; }


        /// <summary>
        /// 倍投
        /// </summary>
        QiQiGunConf i;
        public QiQiGunConf S_QQGconf { get => i; set => i = value; }
        #endregion

        #region 开始停止控制

        //连赢结束
        double j;
        public double S_GetMoneyEnd { get => j; set => j = value; }

        //连输结束
        double k;
        public double S_LostMoneyEnd { get => k; set => k = value; }

        /// <summary>
        /// 小组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list instead of null; otherwise a new list holding the same
                // group objects, so adding to it leaves ListGroup unchanged.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool l;
        public bool S_OpenState { get => l; set => l = value; }
        /// <summary>
        /// Excluded from XML and not copied by SetConf(PlanInfo).
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => m; set => m = value; }
        bool m;

        #endregion

        #region 执行及上次内容
        /// <summary>
        /// 最后一次下注结果 
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> n = null;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => n; set => n = value; }


        List<PlanGroup> o;
        /// <summary>
        /// 区间列表
        /// </summary>
        public List<PlanGroup> ListGroup { get => o; set => o = value; }
        GameTools p;
        /// <summary>
        /// Backing for Tools, which creates it on first read.
        /// </summary>
        GameTools Tools_ { get => p; set => p = value; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 炸人次数
        /// </summary>
        public int BombNumStop { get => q; set => q = value; }
        int q;


        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get => r; set => r = value; }
        OpenForYouyi.Template.Template_GroupAlone r;
        #endregion

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created on the first call and wired to CreateBetContent before use.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            if (this.BombNumStop > 0)
            {
                // Counts MoneyCutEndList entries over open groups only; ListGroup must be non-null
                // here. Example: BombNumStop 3, open groups with 1 and 2 entries give 3, so every
                // group is closed.
                int total = this.ListGroup.Where(a => a.PlanInfo.S_OpenState && a.PlanInfo.MoneyCutEndList != null).Select(a => a.PlanInfo.MoneyCutEndList.Count).Sum();
                if (total >= this.BombNumStop)
                {
                    Tu_System.log.Invoke(LogRank.Info, "[{0}] 有小组炸人次数太多了, 停止.., ", new object[] { "生产内容" });
                    // Closes every group, including those that added nothing to the total, before
                    // the template runs.
                    ListGroup.ForEach(a => a.PlanInfo.S_OpenState = false);
                }
            }

            return this.TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 格式化为投注的样子
        /// </summary>
        /// <returns></returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string outInfo = null;
            outInfo = "创建内容";
            var itemGroup = group as PlanGroup;
            List<string> betList = new List<string>();

            // Example: StartNum 3 and LastLoation 0 set the position to 3. On the next call, with
            // winning numbers 5,2,7,…, position 3 reads WinningNums[2], so the position becomes 7.
            if (itemGroup.LastLoation < 1)
            {
                itemGroup.LastLoation = itemGroup.StartNum;
            }
            else
            {
                // Winning numbers serve as positions, so each must lie between 1 and
                // WinningNums.Count.
                itemGroup.LastLoation = planItem.WinningNums[itemGroup.LastLoation - 1];
            }
            // Label of the new position, put in front of each bet number.
            string loaStr = GameTools.GetLocationChinese(this.S_GameType, itemGroup.LastLoation);
            // Searches all groups, not only this one, for one whose OpenNum equals the number at
            // the new position; the first match wins if several share it.
            var info = ListGroup.Find(a=>a.OpenNum == planItem.WinningNums[itemGroup.LastLoation-1]);
            if (info == null)
            {
                // LastLoation has already moved, so an empty result still advances the chase.
                Tu_System.log.Invoke(LogRank.Info, "[{0}] 没有开奖号码为:" + itemGroup.LastLoation + "的开某投某.. ", new object[] { outInfo });

                return betList;
            }

            // Each line reads "label number", one per entry in the matched group's BetNums.
            info.BetNums.ForEach(a => { betList.Add(loaStr + " " + a); });
            return betList;
        }

        /// <summary>
        /// 重置投注金额, 将倍投重置为0
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Stays 0; the work is resetting each group's BetMoney, and ListGroup must be
            // non-null.
            double outMoney = 0;

            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();

            }
            return outMoney;
        }


        /// <summary>
        /// 根据配置返回反序列化的方案, 反序列化失败返回 null
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"> 是否初始化 借助此方法可以返回新的类型示例, 并重置好配置</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo ss1 = new PlanInfo();
            // Deserializes into a new instance; a null result is handed straight back.
            ss1 = Class_Serialize.XmlDeserialization(confXml, ss1) as PlanInfo;
            // 序列化失败
            if (ss1 == null)
            {
                return ss1;
            }

            // 这是初始化 
            if (Initialize)
            {
                // With Initialize the fresh instance is returned and this object is left as it
                // was.
                return ss1;
            }

            // 如果这不是自己的类型
            if (ss1.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return ss1;
            }
            // 是自己的类型
            else
            {   // 设置自己的数据
                // Same plan, so its settings and groups are merged into this object.
                this.SetConf(ss1);
            }

            return ss1;
        }
        /// <summary>
        /// 用传递过来的配置文件设置自己
        /// 
        /// 因为序列化本身的原因, 不会序列化接口信息, 所以需要自己将它保存为具体的类型, 然后调用此方法
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // An incoming null ExpandInfo keeps the current one; otherwise it is created if needed
            // and filled.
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
            this.BombNumStop = info.BombNumStop;

            // 获取自身的数据 如果不存在,那么创建一个
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // info.ListGroup must be non-null. Groups are matched by S_GroupName; groups here that
            // are absent from info are kept.
            foreach (var item in info.ListGroup)
            {
                // 在自身的内容中查找组名相同的 如果有那么设置, 没有那么创建
                PlanGroup fing = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (fing != null)
                {
                    // An existing group is updated in place, so its LastLoation survives the
                    // reload.
                    fing.PlanInfo.SetConf(item.PlanInfo);
                    fing.StartNum = item.StartNum;
                    fing.OpenNum = item.OpenNum;
                    // A new list, so the two groups do not share bet numbers.
                    fing.BetNums = new List<int>(item.BetNums);
                }
                else
                {
                    // Unmatched groups are added as the same object held by info.
                    ListGroup.Add(item);
                }
            }

        }
        public string Help()
        {
            // No help text exists; it shows a message and returns an empty string.
            MessageBox.Show("没有帮助");

            return "";
        }

    }


}
