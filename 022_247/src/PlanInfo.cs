/*
 * Defines a follow-number betting plan: each group tracks one number, and the position where that
 * number was drawn decides which positions and numbers are bet next. Configuration travels as XML.
 * GetConf serializes the whole object. The string SetConf deserializes it and, unless a fresh
 * start is requested, merges it into the current instance through the PlanInfo overload.
 * GetBetData hands a lazily created group template the CreateBetContent callback, which builds the
 * bet strings. Properties marked XmlIgnore, such as the last bet result, are runtime state kept
 * out of the saved configuration.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace _247_号码追踪开位投某
{
    public class PlanInfo : IPlanBet
    {
        public I_UC_control UC_Control
        {
            get
            {
                // A new control is built on every access and is always initialized for 广东快乐十分,
                // whatever S_GameType holds; the field only keeps the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.广东快乐十分);
                return UC_Control_;
            }
        }
        private I_UC_control UC_Control_;

        public string R_PlanGUID
        {
            get { return "{CE9F501F-F26A-41E5-B6C4-51CFE3A430C7}"; }
        }

        public string R_PlanName
        {
            get { return "号码追踪开位投某"; }
        }

        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 监控游戏序号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }


        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 获取方案配置信息.
        /// </summary>
        /// <returns>返回配置信息字符.</returns>
        public string GetConf()
        {
            // Serializes the public read-write properties, so S_Index writes its default when
            // unset, and properties marked XmlIgnore are left out.
            return Class_tools.Class_Serialize.XmlSerializeObject(this);
        }

        /// <summary>
        /// Merges a deserialized configuration into this instance: scalar settings are overwritten,
        /// ExpandInfo is created when missing and, if the source has one, filled from it, and
        /// groups are matched by S_GroupName.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (ExpandInfo == null)
                ExpandInfo = new PlanExpandInfo();
            if (info.ExpandInfo != null)
                ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            if (ListGroup == null)
                ListGroup = new List<PlanGroup>();
            // Groups found by name are updated in place, and unknown names are added as the source
            // objects themselves; groups that exist only here are kept, not removed.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup tItem = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (tItem != null)
                {
                    tItem.PlanInfo.SetConf(item.PlanInfo);
                    tItem.FollowNum = item.FollowNum;
                    // A new list is made, but it holds the same LoationInfo objects as the source
                    // group.
                    tItem.OpenNumToBetNum = new List<LoationInfo>(item.OpenNumToBetNum);
                    tItem.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    tItem.GroupIndex = item.GroupIndex;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置方案配置信息.
        /// </summary>
        /// <param name="confXml">传入的方案XML配置信息.</param>
        /// <param name="Initialize">是否重新初始化.[false:继续下期; true: 重新初始化]</param>
        /// <returns>返回方案IPlanBet接口</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            // A null result from deserialization is returned as is, with nothing merged.
            if (info == null)
                return info;
            // With Initialize true, the caller gets the fresh deserialized plan and this instance
            // is left untouched.
            if (Initialize)
                return info;

            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // Only this path changes the current instance; the returned value is still the
            // deserialized copy, not this.
            SetConf(info);
            return info;
        }

        #region 方案配置

        /// <summary>
        /// 方案序号.
        /// </summary>
        public string S_Index
        {
            get
            {
                // An unset or blank index reads as 方案328, while the backing field keeps whatever
                // was assigned.
                if (string.IsNullOrWhiteSpace(S_Index_))
                    return "方案328";
                else
                    return S_Index_;
            }
            set { S_Index_ = value; }
        }
        private string S_Index_;
        /// <summary>
        /// 方案盈亏控制模式枚举.[继续下期,重新初始化,不追号,重置下一方案]
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 启禁枪配置信息.
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get;
            set;
        }

        /// <summary>
        /// 获得资金上限.
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 停止下注金额.
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        #endregion
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each call, so adding to or removing from it does not
                // change ListGroup; the list is empty when no groups exist.
                if (ListGroup == null)
                    return new List<IPlanGroup>();
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 投注组
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }


        private GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first access and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        private Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 获取用户投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns> 
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent, which it uses to build bet
            // content.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            var result = TemplatePlan.GetBetData(planItem, this);
            return result;
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var itemGroup = group as PlanGroup;
            var title = S_Index + "取指定位置号码";
            List<string> betList = new List<string>();
            // FindIndex is 0-based and gives -1 when FollowNum was not drawn, so the result is a
            // 1-based position or 0; e.g. WinningNums 5,12,3 with FollowNum 12 gives 2.
            int targetLoation = planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum) + 1;
            // Only the first mapping for that position is used; with none, an empty list is
            // returned.
            var betNum = itemGroup.OpenNumToBetNum.Find(a => a.openLoation == targetLoation);
            if (betNum != null)
            {
                // Produces one entry per bet position and bet number: positions 1 and 3 with
                // numbers 01 and 02 give four strings, each a position name, a space and the
                // formatted number.
                betNum.BetLoation.ForEach(l =>
                {
                    var loationStr = GameTools.GetLocationChinese(S_GameType, l);
                    betNum.BetNums.ForEach(n =>
                        betList.Add($"{loationStr} {GameTools.FormatBallNum(S_GameType, n, false)}"));
                });
            }
            return betList;
        }

        public string Help()
        {
            return "";
        }

        public bool S_OpenState { get; set; }

        public bool WinningStop { get; set; }

        /// <summary>
        /// 最后的投注结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// Clears each group's bet-money progression and always returns 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double t = 0;

            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return t;
        }

        public BetPlanType R_PlanType => BetPlanType.追号;

        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>()
                {
                    GameType.广东快乐十分,
                    GameType.北京赛车pk10,
                    GameType.幸运飞艇
                };
            }
        }

        public GameType S_GameType
        {
            get;
            set;
        }
    }
}
