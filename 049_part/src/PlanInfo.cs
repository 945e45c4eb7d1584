/*
 * Builds bet lines for a group-based betting plan by shifting winning numbers up or down by a
 * fixed amount, with a step counter that controls how long losing lines are reused. Configuration
 * round-trips through XML: GetConf serializes the public settings, and SetConf(string, bool)
 * deserializes them and merges them into the live instance, matching groups by name. GetBetData
 * lazily builds a Template_AloneWait, registers CreateBetContent as its content callback and, when
 * BombStop is set, a callback that stops all groups. CreateBetContent keeps per-group progress in
 * PlanGroup.InCutNewNum_Update between calls: after a loss it shifts the previous lines again
 * until the counter runs out, and otherwise it builds fresh lines from the selected winning
 * positions.
 */
using Class_tools;
using Class_tools.UI;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using static OpenForYouyi.YouYi_Delegate;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

/// <summary>
/// 方案的命名空间
/// </summary>
namespace 高级位置加减等待
{
    /// <summary>
    /// 方案的类
    /// </summary>
    public class PlanInfo : IPlanBet
    {

        /// <summary>
        ///方案设置面板
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// 对外属性<see cref="I_UC_control"/>
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read creates and initializes a new panel and overwrites the field, so
                // callers get a separate panel instance per access.
                UC_Control_ = new UC_PlanConf();
                //初始化配置面板
                UC_Control_.initialize(GameType.pk10_nc_ssc_klc);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 方案GUID号
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{F4905F5A-BA1D-4E03-BE87-83D2B1454E0E}"; } }
        /// <summary>
        /// 方案的名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "高级位置加减等待"; } }


        /// <summary>
        /// 方案的类型<see cref="BetPlanType"/>
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.gameNature; }
        }

        /// <summary>
        /// 当前方案的版本号,升级版本号并且公开的方案，方案的名字要后面加版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        /// <summary>
        /// 监控哪一个彩种的方案信息(发行版不显示此配置）
        /// 读取此彩种的中奖结果，然后计算出注单,红快3 为-1 表示监控自身
        /// </summary>
        public Int32 S_MonitorGameIndex { get; set; }



        /// <summary>
        /// 方案的特殊配置 
        /// </summary>
        private OpenForYouyi.PlanExpandInfo ExpandInfo_;
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get
            {
                return ExpandInfo_;
            }
            set
            {
                ExpandInfo_ = value;
            }
        }

        /// <summary>
        /// 返回需要保存的配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Only members without XmlIgnore are written, so runtime state such as the template,
            // tools, last results and MarkMoney is not saved.
            string XML1 = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return XML1;
        }

        /// <summary>
        /// 设置方案的配置信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are copied by assignment; the expand info is merged into the
            // existing object, which is created first if missing.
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
            this.BombStop = info.BombStop;


            // Groups are merged by S_GroupName: a matched group is updated in place, an unknown
            // group is appended by reference, and groups missing from info stay unchanged.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Find returns the first match, so if names repeat only the first group with that
                // name is updated.
                var t = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (t != null)
                {
                    t.PlanInfo.SetConf(item.PlanInfo);
                    // The index lists are copied into new lists, so later edits to the incoming
                    // group's lists do not reach this group; InCutNewNum_Update is not copied, so
                    // a matched group keeps its running step counter.
                    t.SelectIndex = new List<int>(item.SelectIndex);
                    t.BetLocation = new List<int>(item.BetLocation);
                    t.NumCut = item.NumCut;
                    t.InCutNewNum = item.InCutNewNum;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Deserializes confXml into a new PlanInfo and returns it; a null result is returned
        /// unchanged, Initialize returns the new instance without touching this one, and otherwise
        /// this instance also takes its settings.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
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
        /// 游戏序列号
        /// </summary>
        public string S_Index
        {
            get
            {
                //获取本方案属于方案类型中的序列号，后面可以用来识别是第几个方案
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    // An empty or whitespace value falls back to this fixed default label.
                    return "方案033";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        private string S_Index_;

        /// <summary>
        /// 投注的方式<see cref="BetPlanMode"/>
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 启起滚配置 <see cref="QiQiGunConf"/>
        /// <remarks>当方案选择了启起滚方式,参照此配置,可以在配置面板中关闭启起滚功能 </remarks>
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 目标盈利多少时开始计算厚本
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 计划止损,前提是：有厚本（即：经过赢取才能触发）
        /// 比如：止损100，则小于等于-100时停止投注
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    // A null ListGroup yields a new empty list rather than null; otherwise the
                    // result is a new list of the same group objects.
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup { get; set; }
        [XmlIgnore]
        private GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first access and reused for every later call.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 投注的金额,不一定就是实际的金额(不可赋值)
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }


        /// <summary>
        /// 炸停止(是否盈利了一个或多个小组后,全部停止
        /// </summary>
        public bool BombStop { get; set; }
        private OpenForYouyi.Template.Template_AloneWait TemplatePlan { get; set; }
        /// <summary>
        /// 获取所以要注入的注单
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callbacks are set up once per instance; BombStop is read only
            // here, so changing it later does not add or remove the stop callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_AloneWait();
                //初始化后的事件,InOE 
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
                if (BombStop)
                {
                    // When a callback-supplied plan has any group whose last result was a loss and
                    // whose BetMoney reports IsCutEnd, every group in that plan gets S_OpenState
                    // set to false.
                    this.ExpandInfo.CheckWinAndCallBack = new InIPlan((a) =>
                    {
                        bool hasStop = a.R_PlanGroupList.Any(r => r.PlanInfo.O_LastIsWin == false && r.PlanInfo.BetMoney.IsCutEnd);//至少有一个小组已经炸了,本小组所有方案停止投注!
                        if (hasStop)
                        {
                            Tu_System.log(LogRank.Debug, "[{0}]  因用户选择炸停止 ,且已经有小组炸了..", "开关控制");
                            a.R_PlanGroupList.ForEach(p => p.PlanInfo.S_OpenState = false);//小组方案停止投注
                        }
                        return;
                    });
                }
            }
            // The template decides which groups bet this round and calls CreateBetContent to
            // produce each group's lines.
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem">计算规则反手时,要参考上一期的结果</param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = (PlanGroup)group;
            List<string> BetContentList = new List<string>();
            //>>>>>>>是否启用加码机制输或赢<<<<<<<<<<
            if (!planItem.LastIsWin)
            {
                //越输步长越大，而赢钱后回到初始的状态。说白了跟马丁计划很像，不过马丁只是倍数增加
                if (item.PlanInfo.O_LostBetContent != null && item.PlanInfo.O_LostBetContent.Count > 0)                               //上期未赢！厚本模式
                {                                                                                   //变化的只是号码
                    // -1 marks a counter that has not started; the first loss loads it with the
                    // configured step InCutNewNum.
                    if (item.InCutNewNum_Update == -1)
                    {
                        item.InCutNewNum_Update = item.InCutNewNum;
                    }
                    // Worked example with InCutNewNum 3: the first loss takes the counter to 2 and
                    // the second to 1, and both shift the saved lines; the third loss takes it to
                    // 0, which clears the saved lines so fresh lines are built below.
                    item.InCutNewNum_Update--;
                    if (item.InCutNewNum_Update < 1)
                    {
                        item.PlanInfo.O_LostBetContent.Clear();
                    }
                    else
                    {
                        foreach (Struct_UserBet itembet in item.PlanInfo.O_LostBetContent)
                        {
                            // Only the text before "@" is used; the last space-separated token of
                            // that text is read as the current number and NumCut is added to it.
                            string pl = Tu_string.GetLeft_k(itembet.BetContet, "@").Trim();
                            int num = Tu_string.TryParseInt(Tu_string.GetRight_K(pl, " "), true) + item.NumCut;
                            //投注彩种的 号码位上的 球数
                            var sNums = Tools.GetGameScopeNum(S_GameType);
                            //处理带小数计划,并大于上限的情况...
                            if (num > sNums.Last())
                            {
                                // A value above the top of the game's number range is reduced to
                                // its last digit, e.g. 8 + 4 = 12 becomes 2.
                                num = Tu_string.TryParseInt(num.ToString().ToCharArray().Last(), false);
                            }
                            //要不小于>下限
                            if (num < 1) { num = sNums.First(); }
                            // Digit runs are removed from the line and the new number is appended,
                            // so the position text stays and only the number changes.
                            pl = Tu_string.ReplaceReg(pl, "([0-9]+)", "").Trim();
                            pl += " " + num;
                            BetContentList.Add(pl);
                        }
                        return BetContentList;
                    }
                }
            }
            // Fresh lines are built after a win, when there are no saved losing lines, or after
            // the step counter has just cleared them; the counter is reset to the full step here.
            if (planItem.LastIsWin || item.PlanInfo.O_LostBetContent == null || item.PlanInfo.O_LostBetContent.Count < 1)
            {
                //>>>>>>>>>>>>>>>>中部选号区<<<<<<<<<<<<<<<<<<<<<<<
                item.InCutNewNum_Update = item.InCutNewNum;
                List<int> newLocation = new List<int>(item.BetLocation);
                // The winning numbers at the selected positions feed every bet location, so the
                // number of lines equals the locations with a non-empty label times the winning
                // numbers returned.
                List<int> newWinNum = Tools.GetLocationWinningNums(planItem.WinningNums, item.SelectIndex);//如果选择的位置是多篮,可能会包新多个结果
                foreach (int item3 in newLocation)
                {
                    string numstr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, item3);
                    if (!string.IsNullOrWhiteSpace(numstr))
                    {

                        foreach (int num in newWinNum)
                        {
                            // Each winning number is shifted by NumCut, which may be negative.
                            int s = num + item.NumCut;
                            var nums = Tools.GetGameScopeNum(S_GameType);//投注彩种的 号码位上的 球数
                            if (s > nums.Last())//处理带小数计划,并大于上限的情况...
                            {
                                // Overflow keeps the last digit, e.g. 9 + 3 = 12 becomes 2.
                                s = Tu_string.TryParseInt(s.ToString().ToCharArray().Last(), false);
                            }
                            if (s < 1)
                            {
                                // A result ending in 0, such as 0 or -10, maps to 10.
                                if (s.ToString().ToCharArray().Last() == '0')
                                {
                                    s = 10;
                                }
                                else
                                {
                                    // Other negative results index the reversed range by their
                                    // last digit; with a range of 1 to 10, s = -3 reads index 3 of
                                    // 10, 9, 8, 7… and becomes 7, which equals -3 + 10.
                                    nums.Reverse();
                                    s = nums[Tu_string.TryParseInt(s.ToString().ToCharArray().Last(), false)];
                                }
                            }
                            // Each line is the Chinese position label, a space, and the shifted
                            // number.
                            BetContentList.Add(numstr + " " + s);
                        }

                    }
                }

            }

            // When the lost branch finds saved lines and the counter is still at least 1, the
            // method returns earlier; this return covers the fresh-line path.
            return BetContentList;
        }
        /// <summary>
        /// 方案帮助
        /// </summary>
        /// <returns></returns>
        public String Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 是否运行中(停止方案时触发一个事件)
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 价格方案已经盈利完成(可由用户判断后自动调用 S_OpenState=false)
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// 上期投注时的计划数据
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 最近计划的投注结果对应的游戏序列号
        /// </summary>
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }
        /// <summary>
        /// 重置无数据库下的游戏金额，用于程序周期式循环重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Each group's BetMoney content is reset; the returned value is always 0.
            double g = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return g;
        }
        /// <summary>
        /// 支持的游戏列表
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list of four supported games is built on every read.
                return new List<GameType>() { GameType.pk10_nc_ssc_klc, GameType.pk10_speedPK10, GameType.wfc_NC, GameType.wfc_NK };
            }
        }
        /// <summary>
        /// 执行方案的彩种
        /// <remarks>目前不处理此值</remarks>
        /// </summary>
        public OpenForYouyi.GameType S_GameType { get; set; }
    }

}

namespace 高级位置加减等待
{
    /// <summary>
    /// Holds one group's positions, add/subtract value and step setting, plus the step counter that
    /// CreateBetContent updates between rounds.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        #region 小组方案配置
        /// <summary>
        /// 选择要操作的位置(冠、亚 或..)
        /// <remarks>必填属性</remarks>
        /// </summary>
        public List<int> SelectIndex { get; set; }
        /// <summary>
        /// 选择要投注的位置
        /// </summary>
        public List<int> BetLocation { get; set; }
        /// <summary>
        /// 步长(投第几个期时加增),不可>10
        /// <remarks>必填属性</remarks>
        /// </summary>
        public int InCutNewNum { get; set; }

        /// <summary>
        /// 当前期(开始投注时初始化,然后当输时每期间隔INC,赢回到初始期)
        /// </summary>
        [XmlIgnore]
        public int InCutNewNum_Update = -1;

        /// <summary>
        /// 加减数
        /// </summary>
        public int NumCut { get; set; }
        #endregion
        #region 启用属性
        /// <summary>
        /// 方案信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        #endregion

    }

}
