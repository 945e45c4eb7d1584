/*
 * Defines a PK10 betting plan that runs several groups, each stepping through an ordered list of
 * bet groups. GetBetData lazily builds a Template_GroupAlone executor and passes it
 * CreateBetContent and GetMoney as callbacks, along with this plan, so the executor can reach the
 * groups. CreateBetContent chooses the current bet group from its accumulated MarkMoney and how
 * far its content has been used. GetMoney prices that position from StartMoney and earlier
 * results, and both methods read and write each group's BetGroup_Index and
 * PlanInfo.O_LostBetMoney. Settings are saved with GetConf and loaded through SetConf, which
 * merges groups by name.
 */
using OpenForYouyi;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi.StructY;
using StructY = OpenForYouyi.StructY;

namespace _046_双面多组高级金额
{
    /// <summary>
    /// 必须以PlanInfo为类名,实现IPlanBet 接口
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region 接口属性重写

        /// <summary>
        /// Default plan ID, replaced through S_Index when a configuration is merged in.
        /// </summary>
        private string S_Index_ = "046";
        private I_UC_control UC_Control_;

        /// <summary>
        /// 自定义界面 插件用户控件
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a fresh UC_PlanConf, so a caller that needs one
                // instance should keep the returned control; UC_Control_ only holds the latest
                // one.
                UC_Control_ = new UC_PlanConf();
                //方案界面必来的初始化方法 参数为游戏选项
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持游戏
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { OpenForYouyi.GameType.PK10 };
            }
        }

        /// <summary>
        /// 方案游戏
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{292B4A75-1026-4CF4-80A8-AC351726E12C}";
            }
        }

        /// <summary>
        /// 方案名
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "双面多组高级金额";
            }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.IndividualBox;
            }
        }

        /// <summary>
        /// 方案ID
        /// </summary>
        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        /// <summary>
        /// 监视游戏 默认当前就好
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 方案扩展信息 
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取方案配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // BetGroup_Index and MarkMoney are marked XmlIgnore, so an XmlSerializer leaves
            // progress through the bet groups out of the saved text.
            string vu_rt = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return vu_rt;
        }

        /// <summary>
        /// 压单模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 止盈止损单元
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 止盈额
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 止损额
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 方案组列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // With no groups loaded an empty list is returned instead of null; otherwise the
                // result is a new list, so adding to it does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案开启状态
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 是否执行止盈止损的停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; } = false;

        #endregion

        #region 方案特性接口
        /// <summary>
        /// 最后一次投注结果
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 方案组列表,可以给方案加载组
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;

        /// <summary>
        /// 当前使用的工具
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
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

        #endregion

        /// <summary>
        /// 起始投注额
        /// </summary>
        public double StartMoney { get; set; }

        /// <summary>
        /// 最大投注额
        /// </summary>
        public double MaxMoney { get; set; }

        /// <summary>
        /// 计划批量执行器
        /// </summary>
        Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 获取投注列表
        /// </summary>
        /// <param name="planItem">当期状态</param>
        /// <returns>返回投注列表</returns>       
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The executor and its two callbacks are created on the first call and reused
            // afterwards.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 投注资金管理 由外部调试或组件调用
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns>投注金额</returns>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            double i_所需金额 = 0D;

            PlanGroup plangroup = (PlanGroup)group;

            // An index of 0 or below is the start of the sequence: the stake is StartMoney, and it
            // is recorded in O_LostBetMoney, which CreateBetContent compares with MaxMoney.
            if (plangroup.BetGroup_Index < 1)
            {
                plangroup.PlanInfo.O_LostBetMoney = StartMoney;
                return StartMoney;
            }

            // An index past the end wraps to the first bet group; with the index now 0, the
            // cumulative branch below cannot be taken.
            if (plangroup.BetGroup_Index >= plangroup.BetGroup.Count)
            {
                plangroup.BetGroup_Index = 0;

            }
            BetGroup item = plangroup.BetGroup[plangroup.BetGroup_Index];

            // A positive MarkMoney on the current bet group means it is ahead, so the stake falls
            // back to StartMoney.
            if (item.MarkMoney > 0)
            {
                i_所需金额 = StartMoney;
            }
            else if (plangroup.BetGroup_Index > 0 && plangroup.BetGroup[plangroup.BetGroup_Index - 1].MarkMoney < 1)
            {
                // Reached when the previous bet group ended below 1: the stake is StartMoney plus
                // the MarkMoney of every earlier bet group with any leading '-' stripped. Example:
                // StartMoney 10, index 2, earlier totals -10 and -20, giving 10 + 20 + 10 = 40.
                for (int i3 = 0; i3 < plangroup.BetGroup_Index; i3++)
                {

                    i_所需金额 += Class_tools.Tu_string.TryParseDouble(plangroup.BetGroup[i3].MarkMoney.ToString().TrimStart(new char[] { '-' }), false);
                }
                i_所需金额 += StartMoney;


            }
            else
            {
                // Otherwise the stake repeats the amount last recorded for this group.
                i_所需金额 = plangroup.PlanInfo.O_LostBetMoney;
            }
            // The chosen stake is stored so the next call and the MaxMoney check in
            // CreateBetContent can see it.
            plangroup.PlanInfo.O_LostBetMoney = i_所需金额;
            return i_所需金额;
        }

        /// <summary>
        /// 生成单组投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup PlanGroup = (PlanGroup)group;

            List<string> BetContentArr = new List<string>();
            // The current bet group is read before any range check, so BetGroup_Index must already
            // lie inside BetGroup here.
            var currindex = PlanGroup.BetGroup[PlanGroup.BetGroup_Index];

            // The result of the last bet is added to the current bet group's running total, and
            // the checks below and GetMoney decide on that total.
            currindex.MarkMoney += PlanGroup.PlanInfo.O_LastBetMarkMoney;

            // When the last recorded stake is above MaxMoney, the group restarts: the index goes
            // back to 0, every bet group's content is reset and every MarkMoney is cleared.
            if (PlanGroup.BetGroup_Index > PlanGroup.BetGroup.Count || PlanGroup.PlanInfo.O_LostBetMoney > this.MaxMoney)
            {

                PlanGroup.BetGroup_Index = 0;
                foreach (var data in PlanGroup.BetGroup)
                {
                    data.BetContent.ResetContent();
                    data.MarkMoney = 0;
                }
                currindex = PlanGroup.BetGroup[PlanGroup.BetGroup_Index];
            }

            // A positive total means the current bet group came out ahead, so the group returns to
            // the first bet group and resets the content of all bet groups; in that loop only the
            // first bet group's MarkMoney is set to 0.
            if (currindex.MarkMoney > 0)
            {
                if (currindex.MarkMoney > 0)
                {
                    PlanGroup.BetGroup_Index = 0;
                    currindex = PlanGroup.BetGroup[0];
                    foreach (var data in PlanGroup.BetGroup)
                    {
                        data.BetContent.ResetContent();
                        currindex.MarkMoney = 0;
                    }
                }
                currindex = PlanGroup.BetGroup[PlanGroup.BetGroup_Index];
            }

            // A bet group whose total is still below 1 and whose cut content is used up
            // (GetCutIndex equals the CutContent count) is reset, and the group moves to the next
            // bet group, wrapping to the first after the last; the new current one starts with
            // MarkMoney 0.
            if (currindex.MarkMoney < 1 && currindex.BetContent.GetCutIndex == currindex.BetContent.CutContent.Count)
            {
                currindex.BetContent.ResetContent();
                PlanGroup.BetGroup_Index++;
                if (PlanGroup.BetGroup_Index >= PlanGroup.BetGroup.Count)
                {
                    PlanGroup.BetGroup_Index = 0;
                }
                currindex = PlanGroup.BetGroup[PlanGroup.BetGroup_Index];
                currindex.MarkMoney = 0;
            }

            // Produces one bet line: the Chinese position name for SelectIndex, a space, then the
            // formatted numbers the current content gives for the last win state and this draw's
            // GameIndex.
            BetContentArr.Add(GameTools.GetLocationChinese(this.S_GameType, PlanGroup.SelectIndex) + " " + GameTools.FormatBallNum(this.S_GameType, currindex.BetContent.GetDisposeLoation(PlanGroup.PlanInfo.O_LastIsWin, planItem.GameIndex), false));

            return BetContentArr;
        }

        /// <summary>
        /// 结算投注完成 状态重置
        /// </summary>
        public double ResetBetMoney()
        {
            // Resets the BetMoney of every group; total is never added to, so the method returns
            // 0.
            double total = 0;
            foreach (PlanGroup group in ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }

            return total;
        }


        /// <summary>
        /// 设置配置文件
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            PlanInfo RT = new PlanInfo();
            RT = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, RT);
            // A null deserialization result is handed back unchanged.
            if (RT == null)
            {
                return RT;
            }
            else
            if (Initialize)
            {
                // When initializing, the deserialized plan is returned without changing this
                // instance.
                return RT;
            }
            else
            if (RT.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return RT;
            }
            else
            {
                // Otherwise its settings are merged into this instance, and the deserialized copy
                // is still what the caller gets back.
                SetConf(RT);
                return RT;
            }
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;

            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo instead of being replaced, and is left as it
            // was when the incoming plan has none.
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
            this.StartMoney = info.StartMoney;
            this.MaxMoney = info.MaxMoney;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName: a match is updated in place and keeps its
            // identity, an unmatched incoming group is added as that same object, and groups found
            // here but not in info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup planGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (planGroup != null)
                {
                    planGroup.PlanInfo.SetConf(item.PlanInfo);
                    planGroup.SelectIndex = item.SelectIndex;
                    // The bet group list is a new list holding the same BetGroup objects as the
                    // incoming group.
                    planGroup.BetGroup = new List<BetGroup>(item.BetGroup);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Blocks on a modal message box before returning an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }




    }

    #region 独立的组可以自行调整

    /// <summary>
    /// 组结构
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        //结构属性
        /// <summary>
        /// 该组信息 名称 监视窗口 状态
        /// </summary>
        public StructY.Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 选择需要监视的盘口
        /// </summary>
        public int SelectIndex { get; set; }

        /// <summary>
        /// 投注组
        /// </summary>
        public List<BetGroup> BetGroup { get; set; }

        /// <summary>
        /// 投注组执行序列号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int BetGroup_Index { get; set; }
    }

    /// <summary>
    /// 投注组
    /// </summary>
    public class BetGroup
    {
        /// <summary>
        /// 投注内容管理
        /// </summary>
        public StructY.Struct_InWinContentCutMode BetContent { get; set; }

        /// <summary>
        /// 輸贏金額
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double MarkMoney { get; set; }
    }

    #endregion
}
