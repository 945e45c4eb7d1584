/*
 * Defines a betting plan that the OpenForYouyi host loads, saves and asks for bets, along with the
 * per-group records it holds. PlanInfo saves its settings as XML through GetConf and reads them
 * back through the string SetConf, which deserializes, checks the plan name and merges the result
 * into the current instance group by group. GetBetData hands bet generation to one of two
 * templates, chosen by AllCut, and registers CreateBetContent as their content callback. That
 * callback loads recent winning history, uses a group's SelectIndex to pick a draw position, and
 * emits the Nth distinct number at that position for each rank in LastNums.
 */
using OpenForYouyi;
using OpenForYouyi.ClsSlideBets;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.Template;
using 号码追踪冷热排名;

/// <summary>
/// 投注方案处理
/// 方案代号:0081
/// 方案名称:号码追踪冷热排名
/// 版本:    1.0.0.0
/// </summary>
namespace 号码追踪冷热排名
{
    #region  方案编写转换
    /// <summary>
    /// 投注方案处理
    /// </summary>
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        private OpenForYouyi.I_UC_control UC_Control_;

        /// <summary>
        /// 用户控件,此控件用于编辑方案相关的内容
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf and overwrites the stored field, so a caller
                // that needs the same control instance must keep the returned reference.
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }
        }

        /// <summary>
        /// 方案GUID,这个GUID是唯一标识。
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            // Fixed identifier, the same for every instance and left out of the XML.
            get { return "{A434A0ED-1B47-4A65-AB61-26E2616A956B}"; }
        }

        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "号码追踪冷热排名"; }
        }

        /// <summary>
        /// 方案类型，普通方案（Common），或监控方案（Monitor）
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return BetPlanType.Common; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 监听游戏期号。
        /// 1.用户输入的起始期号
        /// 2.实时获取回来的最新期号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取当前投注方案的内容
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole instance with XmlSerializer, which skips XmlIgnore and private
            // members, so only the settings and groups are saved.
            return Class_Serialize.XmlSerializeObject(this);
        }

        /// <summary>
        /// 加载并设置为当前方案的内容
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are copied straight over. ExpandInfo is merged through SetInfo into
            // an object created on demand rather than replaced, and it is left untouched when the
            // source has none.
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
            this.AllCut = info.AllCut;
            // Groups are merged by S_GroupName. A match gets its settings, SelectIndex and a copy
            // of LastNums updated, while an unmatched source group is appended as the same object.
            // Groups that exist only in this instance are kept.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                PlanGroup exist = this.ListGroup.Find((g) => g.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (exist != null)
                {
                    exist.PlanInfo.SetConf(item.PlanInfo);
                    exist.SelectIndex = item.SelectIndex;
                    // Copies the list so that later edits to the source group's list do not change
                    // this group's ranks.
                    exist.LastNums = new List<int>(item.LastNums);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }


        }

        /// <summary>
        /// 设置指定的投注方案
        /// </summary>
        /// <param name="confXml">XML配置内容 </param>
        /// <param name="Initialize">是否初始化</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Returns null if deserialization yields null. With Initialize set, the new plan is
            // returned without touching this instance. Otherwise a plan whose R_PlanName differs
            // is rejected with a message box, and only a matching one is merged in. The
            // deserialized object is returned in every non-null case.
            var temp = new PlanInfo();
            temp = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, temp);
            if (temp == null) return temp;
            if (Initialize) return temp;
            if (temp.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return temp;
            }
            SetConf(temp);
            return temp;
        }

        private string S_Index_;
        /// <summary>
        /// 方案编号，可以使用用户的编号,允许重复编号
        /// </summary>
        public string S_Index
        {
            get
            {
                // A blank or whitespace number falls back to the default label, so this getter
                // never returns null or an empty string.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案081";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }
        #endregion

        #region 方案自己定义的参数
        /// <summary>
        /// 投注方式。倍投，不倍投，反倍投
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 起起滚方式
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 获利多少金额后停止 单位：元
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 到达亏损多少金额后停止 单位:元
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 方案组集合列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null) return new List<IPlanGroup>();
                // Returns a new list on each call, so adding or removing items on it does not
                // change ListGroup.
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案组基本数据
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        [XmlIgnore]
        private OpenForYouyi.GameTools Tools_ { get; set; }

        /// <summary>
        /// 方案用工具
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards; it is not serialized.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 标记现在赔了多少钱
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }

        /// <summary>
        /// 全部头上共用同一个选项
        /// </summary>
        public bool AllCut { get; set; }

        /// <summary>
        /// Template instances that drive bet generation; being private, neither is serialized.
        /// </summary>
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        private OpenForYouyi.Template.Template_AllCut TemplatePlan_allCut { get; set; }

        /// <summary>
        /// 获取指定期数的投注内容。
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // While AllCut is off, the per-group template is created once and reused. While AllCut
            // is on, a new shared-option template is built on every call. Both templates route
            // content creation to CreateBetContent.
            if (this.TemplatePlan == null && !AllCut)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            else
            {
                this.TemplatePlan_allCut = new Template_AllCut();
                this.TemplatePlan_allCut.OnCreateBetContent = CreateBetContent;
            }

            // AllCut decides which template produces the result, and the dictionary is returned
            // exactly as that template builds it.
            if (!AllCut)
            {
                return this.TemplatePlan.GetBetData(planItem, this);
            }
            else
            {
                return this.TemplatePlan_allCut.GetBetData(planItem, this);
            }
        }

        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            string log = "生产数据";
            List<string> item = new List<string>();
            List<Struct_WinningLogInfo> winLog = itemGroup.PlanInfo.HistoryWinLog;
            // Loads winning history before planItem's draw into the group's log, asking for 100
            // entries in descending order. If this fails, an error is logged and null is returned,
            // so the group yields no content.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winLog, 100, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", log);
                return null;
            }
            // Stores the loaded history back on the group, where it becomes the starting list for
            // the next call.
            itemGroup.PlanInfo.HistoryWinLog = winLog;
            int index = 0;
            // SelectIndex is matched against the values in planItem.WinningNums, and the 1-based
            // position of that match becomes the draw position to read. If SelectIndex is not
            // present, FindIndex gives -1, index becomes 0 and no content is built for this group.
            index = planItem.WinningNums.FindIndex((int num) => num == itemGroup.SelectIndex) + 1;
            if (index == 0) return null;
            // Chinese label for the chosen draw position, used as the prefix of every content
            // string.
            string location = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, index);
            // For each rank N in LastNums, walks the history and emits the Nth distinct number
            // seen at the chosen position. For example, digits 3,3,7,1,7,5 with N=3 collect 3, 7
            // and 1 and emit "location 1". A rank of 1 or less emits the first digit, and a rank
            // larger than the number of distinct digits emits nothing. Duplicate ranks emit
            // duplicate entries.
            foreach (int times in itemGroup.LastNums)
            {
                List<int> aItems = new List<int>();
                foreach (Struct_WinningLogInfo itemH in itemGroup.PlanInfo.HistoryWinLog)
                {
                    // index is 1-based, so index-1 reads the matching slot of each draw's numbers.
                    int ab = itemH.GameNum[index - 1];
                    if (!aItems.Contains(ab))
                    {
                        aItems.Add(ab);
                        if (aItems.Count < times)
                        {
                            continue;
                        }
                        item.Add(location + " " + ab);
                        break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// 方案说明,点击方案处理页面的方案介绍按钮时显示
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a fixed message and returns an empty description.
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 开启状态(向UI主界面传递是否同意开启执行投注的事件)。
        /// 当它是打开时,表示同意方案投注进行。
        /// 如果禁止，方案将不处理投注相关的事件
        /// true=允许投注
        /// false=禁止投注
        /// </summary>
        public bool S_OpenState { get; set; }



        /// <summary>
        /// 停止投注状态,当触发监听的时候,用此值表示是否需要停止后续投注
        /// true=停止
        /// false=继续投注
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// 上一个参与投注的号码追踪信息
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 上一个投注数据对应的期号
        /// </summary>
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// 重置投注数据
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Clears every group's BetMoney. The returned value stays 0 because nothing is added
            // to it.
            double re = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return re;
        }
        /// <summary>
        /// 方案支持的游戏类型
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // Builds a new list on each read that names the four game types this plan accepts.
                return new List<GameType>() { GameType.ssc, GameType.nc, GameType.pk10, GameType.klc };
            }
        }

        private GameType S_GameType_;
        /// <summary>
        /// 投注方案游戏类型。
        /// </summary>
        public OpenForYouyi.GameType S_GameType
        {
            get
            {
                return S_GameType_;
            }
            set
            {
                S_GameType_ = value;
            }
        }
    }
    #endregion

    /// <summary>
    /// 方案组处理
    /// </summary>
    [Serializable()]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        /// <summary>
        /// 投注详细
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 方案组下标
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// Value looked up in the current draw's WinningNums. Its 1-based position selects which
        /// draw position CreateBetContent reads.
        /// </summary>
        public int SelectIndex { get; set; }

        /// <summary>
        /// Ranks read by CreateBetContent. Each entry N asks for the Nth distinct number at the
        /// selected position in the recent history.
        /// </summary>
        public List<int> LastNums { get; set; }
    }
}
