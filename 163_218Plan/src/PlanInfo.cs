/*
 * Defines a betting plan for the 北京PK10 game type, plus the PlanGroup type that holds each group's
 * settings. The plan's settings are saved to XML with GetConf and read back with SetConf, which
 * merges them into the live instance group by group. GetBetData hands the work to a lazily created
 * Template_GroupAlone, which calls back into CreateBetContent with a group. That callback
 * refreshes the group's winning history and uses the group's FollowNum and KillDir to pick one
 * number to exclude. It then bets every other number in the game's range at the position next to
 * FollowNum.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _218_号码斜向杀码_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 玩法界面
        /// </summary>
        I_UC_control UC_Control_;
        /// <summary>
        /// 玩法界面
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read builds a new UC_PlanConf, initializes it for 北京PK10 and overwrites the
            // field, so every caller gets a fresh control.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京PK10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 支持的彩种
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read, and 北京PK10 is its only entry.
                return new List<GameType>() { GameType.北京PK10 };
            }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        GameType S_GameType_;
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }
        /// <summary>
        /// 方案名字(ID)唯一的
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{287F6C0B-4060-4F1E-A6DE-2D2AF66BC7F4}"; }
        }
        /// <summary>
        ///方案名 可以重复
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "号码斜向杀码"; }
        }
        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Full; }
        }
        /// <summary>
        /// 搜索编号 以便查找 唯一值
        /// </summary>
        public string S_Index
        {
            set
            {
                S_Index_ = value;
            }
            get
            {
                return S_Index_;
            }
        }
        /// <summary>
        /// 方案版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// 监视大厅
        /// </summary>
        int S_MonitorGameIndex_;
        /// <summary>
        /// 监视大厅
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }
        PlanExpandInfo ExpandInfo_;
        /// <summary>
        /// Its UserPort is passed to the winning-history lookup in CreateBetContent, so it must be
        /// set before bets are generated.
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }
        /// <summary>
        /// 获得方案配置 XML格式
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Members marked XmlIgnore, such as the GUID, the name and Tools, are left out of the
            // XML. ListGroup, ExpandInfo and the mode and stop settings are written.
            string Xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return Xml;
        }
        /// <summary>
        /// 方案投注模式
        /// </summary>
        BetPlanMode S_PlanMode_;
        /// <summary>
        /// 方案投注模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }
        /// <summary>
        /// 回本比例
        /// </summary>
        double S_GetMoneyEnd_;
        /// <summary>
        /// 回本比例
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }
        /// <summary>
        /// 止损比例
        /// </summary>
        double S_LostMoneyEnd_;
        /// <summary>
        /// 止损比例
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }
        /// <summary>
        /// 方案组数量
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // With no groups this returns an empty list. Otherwise it returns a new list, so
                // adding to or removing from the result leaves ListGroup unchanged.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 计划开关状态
        /// </summary>
        bool S_OpenState_;
        /// <summary>
        /// 计划开关状态
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }
        /// <summary>
        /// 停止标记
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }
        bool WinningStop_;

        /// <summary>
        /// 上期投注结果(可用于多单冲击时回退)
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }
        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        List<PlanGroup> ListGroup_;
        /// <summary>
        /// This is the serialized group list. SetConf merges into it by group name rather than
        /// replacing it.
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }
        
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        Template_GroupAlone TemplatePlan_;
        /// <summary>
        /// As a private property it is not written by XmlSerializer, so a deserialized instance
        /// starts without a template and builds one on its first GetBetData call.
        /// </summary>
        Template_GroupAlone TemplatePlan
        {
            get { return TemplatePlan_; }
            set { TemplatePlan_ = value; }
        }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once per instance and wired to CreateBetContent before this
            // instance is passed to it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// This default is replaced whenever SetConf copies S_Index from a loaded configuration.
        /// </summary>
        string S_Index_ = "方案218";
        /// <summary>
        /// 号码斜向杀码
        /// </summary>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast assumes the template passes PlanGroup instances; any other IPlanGroup
            // throws InvalidCastException.
            PlanGroup itemGroup = (PlanGroup)group;
            var Winhistory = itemGroup.Winhistory;

            //投注记录中包含已投注未开奖的数据，用于统计数据滚动和投注内容.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref Winhistory, 2, true, SortOrder.Descending))
            {
                //系统故障。
                return null;
            }
            // Winhistory was passed by ref through a local, so the refreshed list has to be stored
            // back on the group. A failed lookup has already returned null before this point.
            itemGroup.Winhistory = Winhistory;

            List<string> betList = new List<string>();

            //获取当前跟单的位置
            int followPos = Winhistory.Last().GameNum.FindIndex(a => a == itemGroup.FollowNum) + 1;//最后一期第N名开出的数字

            //排位

            int killPos = followPos;
            // followPos is the 1-based position of FollowNum in the last history entry, or 0 if
            // FindIndex finds nothing. The step wraps around the range 1–10. For example,
            // followPos 10 moving right becomes 11 and wraps to 1, and followPos 1 moving left
            // becomes 0 and wraps to 10.
            if (itemGroup.KillDir == KillDirection.向右)
            {
                killPos++;
                if (killPos > 10)
                {
                    killPos = 1;
                }
            }
            else
            {
                killPos--;
                if (killPos < 1)
                {
                    killPos = 10;
                }
            }

            //当前要杀号码
            int killNum = planItem.WinningNums[killPos - 1];
            // killNum is read from planItem.WinningNums at killPos, converted to a 0-based index.
            // If it equals FollowNum, nothing is bet and an empty list is returned. Callers can
            // tell this case from a history failure, which returns null.
            if (killNum != itemGroup.FollowNum)
            {
                // The bet position is found the same way, but from planItem.WinningNums instead of
                // the history entry. It can therefore differ from killPos when FollowNum sits at
                // different positions in the two lists.
                int pos = planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum) + 1;
                if (itemGroup.KillDir == KillDirection.向右)
                {
                    pos++;
                    if (pos > 10)
                    {
                        pos = 1;
                    }
                }
                else
                {
                    pos--;
                    if (pos < 1)
                    {
                        pos = 10;
                    }
                }
                // Turns the 1-based position into the game's text label, which prefixes every bet
                // string.
                string loaStr = GameTools.GetLocationChinese(S_GameType, pos);
                //生成投注
                StaticTools.GetGameScopeNum(S_GameType).ForEach(a =>
                {
                    // Each number in the game's range except killNum becomes one entry of the form
                    // "label number". For example, if the range holds ten numbers, nine entries
                    // are produced.
                    if (a != killNum)
                    {
                        betList.Add(loaStr + " " + a);
                    }
                });
            }

            return betList;

        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // The loop only resets each group's BetMoney state. Result is never changed, so 0 is
            // always returned.
            double Result = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Result;
        }
        /// <summary>
        /// 设置方案配置 XML格式
        /// </summary>
        /// <param name="confXml"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo PlanInfo_temp = new PlanInfo();
            // The XML is deserialized into a fresh object. A null result is passed straight back,
            // and this instance is not touched.
            PlanInfo_temp = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, PlanInfo_temp);
            if (PlanInfo_temp == null)
            {
                return PlanInfo_temp;
            }
            // When Initialize is true, the deserialized object is returned as a standalone plan
            // without being merged into this instance.
            if (Initialize)
            {
                return PlanInfo_temp;
            }
            // A name mismatch shows a message and returns the parsed object without copying
            // anything into this instance.
            if (PlanInfo_temp.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return PlanInfo_temp;
            }
            // The parsed values are merged into this instance, but the separate parsed object is
            // what gets returned.
            SetConf(PlanInfo_temp);
            return PlanInfo_temp;
        }

        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo into the existing object, or into a new one if
            // there is none. A null source leaves the current ExpandInfo as it is.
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
            // The QiQiGunConf object is shared by reference with the source, not copied.
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match gets its settings, FollowNum and KillDir
            // updated but keeps its own Winhistory. An unmatched source group is added as the same
            // object. Existing groups missing from info are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup findResult = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (findResult != null)
                {
                    findResult.PlanInfo.SetConf(item.PlanInfo);
                    findResult.FollowNum = item.FollowNum;
                    findResult.KillDir = item.KillDir;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 获得方案帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a fixed message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// Holds one group's settings. FollowNum and KillDir are serialized with the plan's XML, while
    /// Winhistory is ignored and refilled on each CreateBetContent call.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        /// <summary>
        /// 组唯一标记S_GroupGUID
        /// </summary>
        Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 组唯一标记S_GroupGUID
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        /// <summary>
        /// 跟踪号码
        /// </summary>
        int FollowNum_;
        /// <summary>
        /// 跟踪号码
        /// </summary>
        public int FollowNum
        {
            // The number whose position in the latest result picks the kill and bet positions. It
            // is expected to appear among the drawn numbers.
            get { return FollowNum_; }
            set { FollowNum_ = value; }
        }
        /// <summary>
        /// 方向
        /// </summary>
        KillDirection KillDir_;
        /// <summary>
        /// 方向
        /// </summary>
        public KillDirection KillDir
        {
            // Sets whether CreateBetContent steps one position right or left from FollowNum's
            // position, wrapping within 1–10.
            get { return KillDir_; }
            set { KillDir_ = value; }
        }
        /// <summary>
        /// 每组中投注记录
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return Winhistory_; }
            set { Winhistory_ = value; }
        }
        List<Struct_WinningLogInfo> Winhistory_;
    }
}
