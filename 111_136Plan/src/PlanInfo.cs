/*
 * Implements a PK10 betting plan that follows one number across the finishing positions. For each
 * group it reads the two newest draws and finds the 1-based position of the followed number in
 * each. When those positions are equal, adjacent, or at opposite ends of the 1–10 range, it bets
 * the number at the newest position and at its wrapped neighbours. GetBetData hands
 * CreateBetContent to a lazily built Template_GroupAlone, which calls it for each group. SetConf
 * and GetConf move settings through XML; members marked XmlIgnore are left out of that XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Windows.Forms;
using OpenForYouyi.BetControl;
using Class_tools;
using OpenForYouyi.Template;
using System.Xml.Serialization;
using OpenForYouyi.StructY;

namespace _136_号码摇摆_Plan
{
    /// <summary>
    /// pk10 大话抢龙 
    /// 方案136 号码摇摆
    /// 跟随相邻的号码 投注
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds the editor from the most recent UC_Control read; the getter replaces it on every
        /// access.
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// 动态生成换图案编辑器
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new PK10 editor, so callers do not share one
                // control instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 支持的彩种
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // Only PK10 is supported; a new list is returned on each read.
            get { return new List<GameType>() { GameType.pk10  }; }
        }

        /// <summary>
        /// 彩种
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// 自身的唯一标识
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{41B25F22-E8C9-462B-A89A-F9DF1152E341}"; } }

        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "号码摇摆"; } }

        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.progress; } }
        private string S_Index_ = "方案136";
        /// <summary>
        /// 方案索引
        /// </summary>
        public string S_Index { get { return this.S_Index_; } set { this.S_Index_ = value; } }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }


        private int monitorGameIndex = 0;
        /// <summary>
        /// 开始编辑时的索引
        /// 即 监控开奖信息的索引
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }

        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取当前方案的配置文件
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // XmlIgnore members such as Tools, WinningStop and the group win history are not part
            // of the returned XML.
            string xmlConf = Class_Serialize.XmlSerializeObject(this);
            return xmlConf;
        }

        /// <summary>
        /// 方案的类型
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 拉手配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 总获利回落值
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 总亏损额止损
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 方案的相关小组信息
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        { 
            get 
            {
                // When no groups exist, an empty list is returned rather than null; otherwise a
                // new list holding the same group objects is returned.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案状态 开启 or 关闭
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 中奖止损
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; } = false;
        /// <summary>
        /// 上一次投注时托管的 所有的号码信息
        /// 用于 检测开奖失败后，要 撤销 最后一期的
        ///       
        /// 开奖检测前的回退检测
        /// </summary>
        [XmlIgnore]//不保存该字段
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 小组
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        private GameTools Tools_;
        /// <summary>
        /// 工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first use and reused after that, so a plan keeps a single GameTools
            // instance.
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
        /// 投注号码数量
        /// </summary>
        public int BetNum { get; set; }

        /// <summary>
        /// 方案投注模板
        /// </summary>
        private Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 获取投注数据
        /// 投注引擎调用
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once per plan instance, and CreateBetContent is registered as
            // its content callback before the first GetBetData call.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem,this);
        }

        /// <summary>
        /// Returns null when the draw history cannot be loaded, and an empty list when the followed
        /// number did not stay near its earlier position. Otherwise it returns one "position
        /// number" entry for each chosen position.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
        {
            PlanGroup group_ = (PlanGroup)group;
            List<string> list = new List<string>();
            List<Struct_WinningLogInfo> winhistory = group_.Winhistory;
            // The call passes 2 and descending order, and the cached history goes in by reference.
            // The code below reads index 0 as the newer draw and index 1 as the older one.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem, group_.PlanInfo, ref winhistory, 2, true, SortOrder.Descending))
            {
                return null;
            }
            // Writes the refreshed history back so the group keeps it for the next call.
            group_.Winhistory = winhistory;
            // The group's FollowNum setting is resolved from the last win flag and the current
            // game index, then parsed into the number to follow.
            int followNum = group_.FollowNum.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).TryParseInt(false);

            // FindIndex gives the 0-based slot of the followed number in the draw, and +1 turns it
            // into a position from 1 to 10.
            int lastWinNum = group_.Winhistory[0].GameNum.FindIndex(a => a == followNum) + 1;
            int lastWinNext = group_.Winhistory[1].GameNum.FindIndex(a => a == followNum) + 1;
            // For example, position 4 in the newest draw and 5 in the older one gives a distance
            // of -1.
            int distance = lastWinNum - lastWinNext;

            // A distance of ±9 covers positions 1 and 10, which are treated as neighbours across
            // the wrap. Any other distance adds nothing, and an empty list is returned.
            if ((distance >= -1 && distance <= 1) || distance==9 || distance==-9)
            {
                
                // Integer division sets the number of positions added on each side. For example,
                // BetNum 4 and BetNum 5 both give 2, which yields 5 positions in total.
                int followCount = this.BetNum / 2;
                List<int> followNums = new List<int>();
                followNums.Add(lastWinNum);
                // Worked example: lastWinNum 10 with followCount 2 gives the positions 10, 9, 1,
                // 8, 2. Here 11 wraps to 1 and 12 wraps to 2.
                for (int i = 1; i <= followCount; i++)
                {
                    int left = lastWinNum - i;
                    int right = lastWinNum + i;

                    if (left<1)
                    {
                        // Wraps below 1 by adding 10, so 0 becomes 10 and -1 becomes 9.
                        left = 10-(-left);
                    }

                    if (right >10)
                    {
                        // Wraps above 10 by subtracting 10, so 11 becomes 1.
                        right = right - 10;
                    }

                    followNums.Add(left);
                    followNums.Add(right);
                }

                foreach (var item in followNums)
                {
                    // Each entry names the position in Chinese, followed by the followed number,
                    // separated by a space.
                    string locationName = GameTools.GetLocationChinese(S_GameType,item);
                    list.Add($"{locationName} {followNum}");
                }
            }
            return list;
        }

        
     

        /// <summary>
        /// 撤销并查看已投注金额
        /// 及 初始化所有的变量
        /// </summary>
        /// <returns>返回已投注的金额</returns>
        public double ResetBetMoney()
        {
            // Nothing is added to this total inside the method, so the value returned is the 0d
            // set here.
            double HasBetedMoney = 0d;

            foreach (PlanGroup item in ListGroup)
            {
                // Clears each group's bet money state.
                item.PlanInfo.BetMoney.ResetContent();
            }
            return HasBetedMoney;
        }

        /// <summary>
        /// 从xml字符串生成实例
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            //从文件中加载配置
            PlanInfo plan = new PlanInfo();
            // The deserialized object replaces the empty instance. A null result is returned to
            // the caller without any further step.
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);

            if (plan == null)
            {
                return plan;
            }
            // In initialize mode the loaded plan is returned as a separate object, and this
            // instance is not changed.
            if (Initialize)
            {
                return plan;
            }
            // A configuration whose plan name differs from this plan's name is shown to the user
            // and not copied. The loaded plan is still returned.
            if (plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }
            // Copies the loaded settings into this instance. The return value is still the loaded
            // object, not this one.
            this.SetConf(plan);
            return plan;
        }
        /// <summary>
        /// 从实例生成
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies the plan-level settings first. Groups are merged afterwards, matched by group
            // name.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // When the source has no ExpandInfo, the existing one is kept. Otherwise an ExpandInfo
            // is created if needed and filled through SetInfo.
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

            this.BetNum = info.BetNum;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            PlanGroup model;
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match is updated in place, and local groups
                // that have no counterpart in the source are kept.
                model = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (model != null)
                {
                    model.PlanInfo.SetConf(item.PlanInfo);
                    model.FollowNum.SetConf(item.FollowNum,false);
                }
                else
                {
                    // A group that has no local match is added as the source object itself, not as
                    // a copy.
                    this.ListGroup.Add(item);
                }
            }
        }


        /// <summary>
        /// 弹出窗体 关于方案的帮助
        /// 被调用的窗体名称
        /// </summary>
        public string Help()
        {
            // Shows a message saying no help is available, and returns an empty window name.
            MessageBox.Show("没有帮助");
            return "";
        }

    }

    /// <summary>
    /// 方案小组类
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 小组所属 方案
        /// </summary>
        private Struct_PlanGroup planInfo;//所属方案

        /// <summary>
        /// 方案小组
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get => planInfo;
            set => planInfo = value;
        }
        private Struct_InWinContentCutMode followNum;//选号号码

        /// <summary>
        /// 跟随号码
        /// </summary>
        public Struct_InWinContentCutMode FollowNum
        {
            get => followNum;
            set => followNum = value;
        }
        /// <summary>
        /// Filled by CreateBetContent with the latest draws and reused between calls. It is marked
        /// XmlIgnore, so it is not saved with the configuration.
        /// </summary>
        private List<Struct_WinningLogInfo> winhistory;//开奖玩法内容
        /// <summary>
        /// 最近开奖小组记录
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get => winhistory;
            set => winhistory = value;
        }
    }
    
}
