/*
 * Implements one task-type betting plan for 北京PK10 that bets on neighbours of a repeated number.
 * GetBetData hands each call to a lazily created group template, which calls back CreateBetContent
 * for each PlanGroup. That callback loads recent winning logs into the group's Winhistory. When
 * the two latest draws share the number at the group's position, it turns distinct numbers from
 * the adjacent position into bet strings. Settings round-trip through XML: GetConf serializes this
 * object, and SetConf deserializes text and merges it into the live instance, matching groups by
 * name.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;

#endregion

namespace _233_对子左右取号下注2_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 方案设置界面
        /// </summary>
        private I_UC_control UC_Control_;

        /// <summary>
        /// 方案设置界面
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read builds a new settings control, initializes it for 北京PK10 and overwrites
            // the stored field, so callers never share one control across reads.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京PK10);

                return UC_Control_;
            }
        }

        #region 方案设置

        /// <summary>
        /// 返回方案支持游戏列表
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> { GameType.北京PK10 };
            }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// 方案GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{78CA08C5-7843-4DD0-A9B9-7E3AF4D5A59A}";
            }
        }

        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "对子左右取号下注2";
            }
        }

        /// <summary>
        /// 方案类型,任务下注,超值下注
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.任务;
            }
        } 
        #endregion

        /// <summary>
        /// 方案指数,用于超值判断,值越大下注的金额越大
        /// </summary>
        public string S_Index
        {
            get
            {
                return _xmlIndex;
            }

            set
            {
                _xmlIndex = value;
            }
        }

        /// <summary>
        /// Default index text, replaced whenever SetConf or XML deserialization assigns S_Index.
        /// </summary>
        private string _xmlIndex = "方案233";

        /// <summary>
        /// 版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        /// <summary>
        /// 监控索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 取得该方案的配置信息,外部方案文件会调用
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Only public members without XmlIgnore are written, so ListGroup, DuiZiLoation and
            // selectNums persist, while Winhistory, the constant R_ properties and the runtime bet
            // data do not.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 启启滚设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 止盈
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 止损
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 方案组
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list each time, empty when no groups are loaded, so callers adding
                // to it do not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案开启状态
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 赢取后是否停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// 用户上一期下注的数据
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public List<PlanGroup> ListGroup { get; set; }

        GameTools Tools_;

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // GameTools is created on first use and then reused for every later bet
                // calculation.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 对子的位置
        /// </summary>
        public bool DuiZiLoation { get; set; }

        /// <summary>
        /// 只操作最近几期
        /// </summary>
        public int selectNums { get; set; }

        private Template.Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and keeps CreateBetContent as its content callback, so
            // later calls reuse the same template and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
              
            }
            return    TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Assumes the template passes this plan's own PlanGroup objects; the cast yields null
            // for any other IPlanGroup.
            PlanGroup PlanGroup = group as PlanGroup;

            List<Struct_WinningLogInfo> logs = PlanGroup.Winhistory;


            // Raises the setting to at least 2 and writes it back to the field, so the clamped
            // value is also what GetConf serializes afterwards.
            if (this.selectNums < 2)
            {
                this.selectNums = 2;
            }

           // Requests twice selectNums plus 20 logs in descending order, e.g. 2 + 2 + 20 = 24 for
           // selectNums 2. The extra depth leaves room to find enough distinct neighbour numbers.
           // A false result yields null rather than an empty list.
           if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort
                   , planItem, PlanGroup.PlanInfo, ref logs, selectNums + selectNums + 20, true, SortOrder.Descending))
            {
                return null;
            }

           // The filled list is stored on the group, so the next call passes it back to the tool
           // by ref.
           PlanGroup.Winhistory = logs;

            {
                List<string> betList = new List<string>();

                // SelectIndex is one-based, so position 1 reads GameNum[0]; entries 0 and 1 are
                // the first two logs in the descending order.
                int lastLocation = PlanGroup.Winhistory[0].GameNum[PlanGroup.SelectIndex - 1];
                int lastLocation2 = PlanGroup.Winhistory[1].GameNum[PlanGroup.SelectIndex - 1];

                // Only a repeated number at the chosen position in both logs produces bets;
                // otherwise the empty list is returned.
                if (lastLocation == lastLocation2)
                {
                    int index = PlanGroup.SelectIndex;

                    List<int> LocationList = new List<int>();

                    int selint = 0;

                    // The neighbour position is one to the right or left of SelectIndex, e.g.
                    // SelectIndex 3 to the right reads position 4, GameNum[3].
                    if (PlanGroup.FangXiang == Class_tools.FangXiang.向右)
                    {
                        selint = PlanGroup.SelectIndex + 1;
                    }
                    else
                    {
                        selint = PlanGroup.SelectIndex - 1;
                    }

                    foreach (Struct_WinningLogInfo item in PlanGroup.Winhistory)
                    {
                        int num = item.GameNum[selint - 1];
                       
                        // Collects first-seen neighbour numbers in log order and stops once
                        // selectNums distinct values exist. Example with selectNums 2 and
                        // neighbour numbers 5, 5, 8, 1: the list becomes [5, 8].
                        if (!LocationList.Contains(num))
                        {
                            LocationList.Add(num);
                            if (LocationList.Count >= this.selectNums)
                            {
                                break;
                            }
                        }
                    }

                    // 去重复统计编号，如果有重复，则取最新记录
                    LocationList = LocationList.Distinct().ToList();
                    // A single distinct number across the scanned logs produces no bets.
                    if (LocationList.Count == 1)
                    {
                        return betList;
                    }

                    string loaStr = "";
                   
                    // The label comes either from the chosen position or from the repeated number
                    // itself, passed to GetLocationChinese as a position.
                    if (DuiZiLoation)
                    {
                        loaStr = GameTools.GetLocationChinese(this.S_GameType, PlanGroup.SelectIndex);
                    }
                    else
                    {
                        loaStr = GameTools.GetLocationChinese(this.S_GameType, lastLocation);
                    }

                    // Each bet string is the label, a space and one neighbour number, one string
                    // per collected number.
                    LocationList.ForEach(n =>betList.Add(loaStr + " " + n));
                }

                return betList;
            }
        }

        public double ResetBetMoney()
        {
            double upResetNum = 0;//上次重置数量
            // Clears each group's bet money state; the method returns 0 in every case.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return upResetNum;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a fresh instance; that instance, not this one, is what every path
            // returns.
            PlanInfo info = new PlanInfo(); 
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            {
                return info;
            }

            // During initialization the deserialized plan is returned as is, without merging
            // anything into this instance.
            if (Initialize)
            {
                return info;
            }

            // A name mismatch shows a message and skips the merge, leaving this instance
            // unchanged.
            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            SetConf(info);
            return info;
        }
        public  void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged only when the source has one, creating the target first if
            // needed; a null source keeps the current value.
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

            this.DuiZiLoation = info.DuiZiLoation;
            this.selectNums = info.selectNums;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. A match gets its structure, position and
            // direction updated but keeps its Winhistory. An unmatched source group is added as
            // the same object. Groups missing from info are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup a = ListGroup.Find(n => n.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (a != null)
                {

                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.SelectIndex = item.SelectIndex;
                    a.FangXiang = item.FangXiang;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 鼠标查看提示语的时候调用
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a fixed message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
