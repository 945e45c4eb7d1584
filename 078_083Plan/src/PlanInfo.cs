/*
 * Builds a betting plan that follows one number per sub-group and "kills" numbers based on where
 * that number fell in recent draws. GetBetData hands the work to a group template and gets
 * CreateBetContent back as a callback for each PlanGroup in ListGroup. That callback refreshes the
 * group's 100-draw History and collects kill numbers from it. It then bets either those kill
 * numbers or the rest of the game's number range, at the followed number's position in the current
 * draw. GetConf and the two SetConf overloads move the settings through XML, and settings are
 * merged into the existing groups by group name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _083_号码追踪统计冷热_Plan
{
    /// <summary>
    /// 方案 083 号码追踪统计冷热
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region 从接口中移进来的成员

        private I_UC_control UC_Control_;

        /// <summary>
        /// 方案播种属性配置界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // The getter builds and initializes a fresh config control on every access, so
                // callers get a new instance each time rather than a cached one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 表示 [播种方案] 插件已支持的 [彩种] 类型, 且方案开发员要对本方案进行相应的兼容性设计
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each call, so changing the returned list does not change
                // the supported games.
                return new List<GameType>(new GameType[]{
                    GameType.PK10,
                    GameType.Cqssc,
                    GameType.Jxssc,
                    GameType.Klc,
                });
            }
        }

        /// <summary>
        /// (这个属性没用了,植树插件可以多彩种) 当前配置绑定的彩种
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// (只读) 表示 [播种方案] 的插件GUID值, 为保证每个播种插件的唯一唯一性,所以GUID不能重复
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{4BA66BB5-4E7A-4711-B910-6A4B9BEE501B}"; }
        }

        /// <summary>
        /// (只读) 表示 [种植方案] 的正式名称, 一般为方案开发员自定义方案文件夹的名字
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "号码追踪统计冷热"; }
        }

        /// <summary>
        /// (只读)方案属性类
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.继承; }
        }

        private string S_Index_ = "方案083";

        /// <summary>
        /// (可读写) 表示 [种植方案] 的编号
        /// </summary>
        public string S_Index
        {
            get { return this.S_Index_; }
            set { this.S_Index_ = value; }
        }

        /// <summary>
        /// (只读) 表示 [种植方案] 的方案版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// (可读写) 监控的彩种位置, 这个变量用于 [继承方案] 的 监控的玩法不在当前播种的玩法的时候, 指定监控方案所属的那个玩法号.
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 返回植树插件需要的扩展数据
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            // Members marked [XmlIgnore] hold fixed or runtime-only values and are left out of the
            // saved configuration.
            string confXml = Class_Serialize.XmlSerializeObject(this);
            return confXml;
        }

        #endregion 从接口中移进来的成员

        #region 接口重设成员

        /// <summary>
        /// 获取 [种植方案] 的中奖数据模式 (实现 [IPlanBet] 播种接口指定的属性)
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 获取 [种植方案]--[继承] 的奇奇购 的设置信息 (实现 [IPlanBet] 播种接口指定的属性)
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 控制检查到单期获取金额大于制定值,马上停止种植. 为0,表示不使用这个功能 (实现 [IPlanBet] 播种接口指定的属性)
        /// 中转变量
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 控制检查到单期盈利大于制定值,马上停止种植 为0,表示不使用这个功能 (实现 [IPlanBet] 播种接口指定的属性)
        /// 中转变量
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 返回方案组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Hands back an empty list rather than null when no groups are configured, so
                // callers can always iterate.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案是否打开
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 中了盈利目标后,终止种植. 在任意位置中了盈利目标,就停止所有方案的种植
        /// 所有信号组中的开关都会关闭
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// 上已押注内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// (自定义属性) 这个 继承方案 中的子方案集合
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;

        /// <summary>
        /// 提供游戏相关的工具箱
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (this.Tools_==null)
                {
                    // Created lazily on first use and reused after that.
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }

        #endregion 接口重设成员

        /// <summary>
        /// When true the bet is the kill numbers themselves; when false it is the numbers left in
        /// range after the kill numbers are removed.
        /// </summary>
        public bool NumHostilityKill { get; set; }

        #region [便利属性]

        /// <summary>
        /// 模板方案
        /// </summary>
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan;

        #endregion

        /// <summary>
        /// 返回需要的押注内容
        /// 内部会对子方案进行分组押注
        /// 返回的内容会平分在所有子方案上押注
        /// </summary>
        /// <param name="planItem">一个播种元素</param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            //实例化模板
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                // The template calls back into CreateBetContent for each group, so the bet logic
                // lives here and the grouping logic lives in the template.
                this.TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }

        //创建押注内容,由父类调用
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            //实例化返回值
            var listStr = new List<string>();

            //填写调试信息
            string msgTitle = "生产数据";

            // The cast assumes every group the template passes in is a PlanGroup from ListGroup.
            PlanGroup itemGroup = group as PlanGroup;

            // 获取最近的中奖结果,往前寻找100期的数据
            List<Struct_WinningLogInfo> logHistory = itemGroup.History;

            // The group's stored history is passed by ref so the tool can update it, asking for
            // 100 draws before this item in descending order. On failure the whole group yields
            // null instead of a partial bet.
            if (!Tools.GetInGameIndexLastWinnLog
                    (this.S_GameType, ExpandInfo.UserPort, planItem
                        , itemGroup.PlanInfo
                        , ref logHistory
                        , 100, true, SortOrder.Descending))
            {
                //进行通知
                Class_tools.Tu_System.log(LogRank.提示, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的100期失败! "
                    , new object[] { msgTitle });
                return null;
            }
            // Caching the refreshed history on the group lets the next round start from it.
            itemGroup.History = logHistory;

            #region 找出杀号

            //获取彩种的号码范围
            List<int> listScope = StaticTools.GetGameScopeNum(S_GameType);

            //处理个数
            List<int> killNums = new List<int>();

            //INDEX1 上一期被追踪的数字出现的位置
            for (int i = 0; i < itemGroup.History.Count; i++)
            {
                // Each step compares draw i+1 with draw i, so the last entry has no partner and
                // ends the scan.
                if ((i + 1) >= itemGroup.History.Count)
                {
                    //停止
                    break;
                }
                //获取 INDEX1
                int index1 = itemGroup.History[i + 1].GameNum.FindIndex(a => a == itemGroup.FollowNum) + 1;
                // Draws without the followed number are skipped.
                if (index1 == 0) continue;
                //向后找 告诉我被追踪的数字出现的当期的位置的下一期的同位的对应的号码
                int killnum = itemGroup.History[i].GameNum[index1 - 1];
                //在原始列表中删除这个数字
                if (listScope.Contains(killnum))
                {
                    listScope.Remove(killnum);
                    //加入到杀号列表中
                    killNums.Add(killnum);
                }

                //达到数量停止
                if (killNums.Count >= itemGroup.KillNum)
                {
                    break;
                }
            }

            #endregion

            #region 生成押注内容

            //获取杀号后的名次转译
            string index1Str = GameTools.GetLocationChinese(this.S_GameType, planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum) + 1);

            //获取本期的押注内容
            foreach (int itemInfo in NumHostilityKill ? killNums : listScope)
            {
                // Each bet line is the position label, a space and the number.
                listStr.Add(index1Str + " " + itemInfo);
            }

            #endregion

            return listStr;
        }

        /// <summary>
        /// 重置押注总金额的返回值
        /// 继承方案会返回重置后的押注总金额
        /// </summary>
        /// <returns>>返回0,表示执行失败</returns>
        public double ResetBetMoney()
        {
            // The loop never adds to this total, so the method returns 0 after resetting every
            // group's bet money.
            double totallMoney = 0;
            //继承方案
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return totallMoney;
        }

        /// <summary>
        /// 设置 [种植方案] 的配置信息 (实现 [IPlanBet] 播种接口指定的方法)
        /// 备注：原初设定数据不立即刷新控制显示
        /// </summary>
        /// <param name="confXml">种植方案的配置信息</param>
        /// <param name="Initialize">为真时只返回反序列化的结果</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            //反序列化
            PlanInfo info = new PlanInfo();
            // The result is a new PlanInfo built from the XML, and the current instance is left
            // unchanged until the final SetConf call.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            //判断类是否被创建
            if (info == null)
            {
                // A failed deserialization returns null to the caller.
                return info;
            }
            //如果初始化
            if (Initialize)
            {
                // In initialize mode the parsed copy is returned without being applied to this
                // instance.
                return info;
            }
            //判断是否是本类方案
            if (info.R_PlanName != this.R_PlanName)
            {
                // A configuration from another plan is shown as an error, returned, and not
                // applied.
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            this.SetConf(info);
            return info;
        }

        /// <summary>
        /// 转移设置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            //初始化必需设置
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // Expand info is merged into the existing object, or into a new one, only when the
            // source has it; a null source keeps the current value.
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
            this.NumHostilityKill = info.NumHostilityKill;

            // Makes sure there is a list to merge into when this instance has no groups yet.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            // The merge expects info.ListGroup to be non-null. Groups that exist here but not in
            // info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName, so two groups with the same name would map
                // onto the first match.
                PlanGroup a = this.ListGroup.Find(
                              delegate (PlanGroup x)
                              {
                                  return x.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName;
                              });

                if (a != null)
                {
                    // Only the plan info, followed number and kill count are copied, so the
                    // matched group keeps its cached History.
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.FollowNum = item.FollowNum;
                    a.KillNum = item.KillNum;
                }
                else
                {
                    // An unmatched incoming group is added as the same object, not as a copy.
                    this.ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            // Shows a message box and returns an empty string as the help text.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
