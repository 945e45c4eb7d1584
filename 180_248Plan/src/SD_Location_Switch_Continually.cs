/*
 * Implements a betting plan plugin through IPlanBet. It holds plan settings and a list of
 * PlanGroup objects, and round-trips them through XML with GetConf and SetConf. GetBetData hands
 * each request to a lazily created Template_GroupAlone whose content hook is CreateBetContent. For
 * each group, that hook reads a "number=location" string from the group's KillNum and takes the
 * drawn number at that position as the number to exclude. It then returns a bet for every other
 * number in the game's range at the chosen location.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using Class_tools;
using System.Windows.Forms;
using OpenForYouyi.Template;
using System.Linq;


namespace _248_自定义位置切换杀号_Plan
{
    /// <summary>
    /// <para>方案的基本信息</para>
    /// </summary>
    public class PlanInfo : IPlanBet
    {

        #region Name: IPlanBet 需要提供的接口 UC_Control
        /// <summary>
        /// Backing field that UC_Control overwrites on every read, so it only ever holds the most
        /// recently built control.
        /// </summary>
        OpenForYouyi.I_UC_control UC_Control_ = null;
        /// <summary>
        /// 对应方案的配置 界面 接口
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a fresh UC_PlanConf, always with GameType.PK10
                // whatever S_GameType holds, so callers should keep the instance they receive.
                UC_Control_ = new UC_PlanConf();
            
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 R_SupportGame
        /// <summary>
        /// 返回 本期划支持的 游戏类型 
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each call, so changing it does not affect later calls.
                return new List<GameType>() { GameType.SD_11Y_ ,GameType.PK10 , GameType.XYFT,GameType.CQSSC};
            }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 GameType
        /// <summary>
        /// Read by CreateBetContent to pick both the location label and the range of numbers to
        /// bet.
        /// </summary>
        GameType gameType_;
        /// <summary>
        /// 游戏的 类型
        /// </summary>
        public GameType S_GameType
        {
            get { return gameType_; }
            set { gameType_ = value; }
        }
        #endregion
     
        #region Name: IPlanBet 需要提供的接口 R_PlanGUID
        /// <summary>
        /// 方案的 GUID 标识 不能与其他方案 相同
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get {return "{7F0131C8-51B0-442D-A97C-ECF7A3CE8BE6}"; } }
        #endregion

        #region Name: IPlanBet 需要提供的接口 R_PlanName
        /// <summary>
        /// 返回方案的 名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "自定义位置切换杀号"; } }
        #endregion

        #region Name: IPlanBet 需要提供的接口 R_PlanType
        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType { get {return BetPlanType.Type_1; } }
        #endregion

        #region Name: IPlanBet 需要提供的接口 S_Index
        /// <summary>
        /// Default index that SetConf replaces with the stored value.
        /// </summary>
        string S_Index_ = "方案248";
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        #endregion

        #region Name: IPlanBet 需要提供的接口 R_Versions
        /// <summary>
        /// 返回方案插件的版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        #endregion

        #region Name: IPlanBet 需要提供的接口 S_MonitorGameIndex
        int monitorGameIndex_;
        /// <summary>
        /// 游戏的 监控 开始期号
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex_; }
            set { monitorGameIndex_ = value; }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 ExpandInfo
        PlanExpandInfo expandInfo_;
        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo_; }
            set { expandInfo_ = value; }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 GetConf
        /// <summary>
        /// 获取方案的配置
        /// </summary>
        public string GetConf()
        {

            // XmlSerializer writes only public read-write members not marked XmlIgnore, so
            // ListGroup and the settings are saved while the fixed R_ values, Tools, WinningStop
            // and the last bet data are not; SetConf(string, bool) parses this text back.
            string ss = Class_Serialize.XmlSerializeObject(this);
            return ss;
        
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 S_PlanMode
        OpenForYouyi.BetPlanMode planMode_;
        /// <summary>
        /// 投注模式 
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get { return planMode_; }
            set { planMode_ = value; }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 S_QQGconf
        OpenForYouyi.QiQiGunConf qqgConf_;
        /// <summary>
        /// 盈亏接口
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get { return qqgConf_; }
            set { qqgConf_ = value; }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 S_GetMoneyEnd
        double getMoneyEnd_;
        /// <summary>
        /// 方案的 赢的钱 到达多少 停止
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd_; }
            set { getMoneyEnd_ = value; }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 S_LostMoneyEnd
        double lostMoneyEnd_;
        /// <summary>
        /// 方案 亏损 多少停止
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd_; }
            set { lostMoneyEnd_ = value; }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 R_PlanGroupList
        /// <summary>
        /// 返回方案的 组 列表
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get 
            {
                // A null ListGroup gives an empty list instead of null; ToList returns a copy, so
                // adding to the result does not change ListGroup.
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                return  ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 S_OpenState
        bool openState_ = false;
        /// <summary>
        /// 开关机 状态
        /// </summary>
        public bool S_OpenState
        {
            get { return openState_; }
            set { openState_ = value; }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 WinningStop
        bool winningStop_ = false;
        /// <summary>
        /// 中奖后停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop_; }
            set { winningStop_ = value; }
        }
        #endregion

        #region Name: IPlanBet 需要提供的接口 S_lastBetDataResult
        Dictionary<string, List<Struct_UserBet>> lastBetDataResult_;
        /// <summary>
        /// 最后一次投注内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult_; }
            set { lastBetDataResult_ = value; }
        }
        #endregion

        /// <summary>
        /// 方案的组列表
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return listGroup_; }
            set { listGroup_ = value; }
        }
        /// <summary>
        /// Stays null until SetConf or deserialization fills it; ResetBetMoney iterates it without
        /// a null check, so it must be set first.
        /// </summary>
        List<PlanGroup> listGroup_;

        #region Name: S_SetTime
        GameTools gameTools;
        /// <summary>
        /// 定时控制
        /// </summary>
        GameTools Tools_
        {
            get { return gameTools; }
            set { gameTools = value; }
        }
        /// <summary>
        /// 定时控制
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first access; the private Tools_ property is not serialized, so a
                // restored plan starts with a new GameTools.
                if (Tools_ == null) { Tools_ = new GameTools(); }
                return Tools_;
            }
        }
        #endregion

        #region Name 模板
        /// <summary>
        /// Not serialized (private); built on the first GetBetData call.
        /// </summary>
        Template_GroupAlone groupTemplate;
        /// <summary>
        /// 组模板相关的定义
        /// </summary>
        Template_GroupAlone TemplatePlan
        {
            get { return groupTemplate; }
            set { groupTemplate = value; }
        }
        #endregion

        #region Name: GetBetData 生成投注数据
        /// <summary>
        /// 生成投注数据
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {

            // Only the first call creates the template and wires CreateBetContent as its content
            // hook; later calls reuse the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            // The template receives this plan together with the draw data and builds the bet
            // dictionary, using OnCreateBetContent for the bet strings.
            return TemplatePlan.GetBetData(planItem, this);
        }
        #endregion

        #region Name: CreateBetContent 生成投注内容的 委托
        /// <summary>
        /// 生成投注内容的 委托
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast requires every group passed in to be a PlanGroup, which holds when groups
            // come from ListGroup.
            PlanGroup planGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            // The returned string is split at "=": the left side is a 1-based position in the draw
            // and the right side is the location to bet. For example, "3=5" takes WinningNums[2]
            // as the excluded number and bets on location 5.
            string locationNum = planGroup.KillNum.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
            int num = Tu_string.TryParseInt(Tu_string.GetLeft_k(locationNum, "=").Trim(), false);
            int loa = Tu_string.TryParseInt(Tu_string.GetRight_K(locationNum, "=", false).Trim(), false);
            // num must be between 1 and the count of WinningNums, otherwise the index throws.
            int killNum = planItem.WinningNums[num - 1];
            // Converts the location number into the label text used in each bet string for the
            // current game type.
            string loaStr = GameTools.GetLocationChinese(this.S_GameType, loa);
            // Adds "label number" for every number in the game's range except killNum. With a
            // range of 1 to 10 and killNum 4, nine bets are produced.
            StaticTools.GetGameScopeNum(S_GameType).ForEach(delegate(int a)
            {
                if (a != killNum) betList.Add(loaStr + " " + a);
            });

            return betList;
        }
        #endregion

        #region Name: ResetBetMoney 重置方案的投注金额
        /// <summary>
        /// 重置方案的投注金额
        /// </summary>
        public double ResetBetMoney()
        {
            // Stays 0, so the method always returns 0; its effect is resetting each group's
            // BetMoney.
            double BetMoney = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return BetMoney;
        }
        #endregion

        #region Name: SetConf 还原配置
        /// <summary>
        /// 还原配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        /// <returns></returns>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {

            // Deserializes into a new object, so this plan is untouched until SetConf(info) runs.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

            // A failed parse returns null to the caller.
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the parsed plan is returned as a separate object and nothing is
            // copied into this one.
            if (Initialize) { return info; }
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // Merges into this instance but returns the parsed object, not this.
            this.SetConf(info);
            return info;
        }
        #endregion

        #region Name: SetConf(PlanInfo info) 
        /// <summary>
        /// 设置 本方案的配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Plain settings are overwritten outright.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged into the existing object with SetInfo rather than replaced, so
            // other holders of this.ExpandInfo see the new values. When the incoming value is
            // null, the current one is kept.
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





            // Makes sure there is a list to merge into.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            // With no incoming groups, the existing groups stay as they are.
            if (info.ListGroup == null)
            {
                return;
            }

            // Groups are matched by S_GroupName: a match is updated in place and an unmatched
            // group is appended, while groups present only here are kept. If two incoming groups
            // share a new name, the first is added and the second then finds it and updates it.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup tmp = this.ListGroup.Find(delegate(PlanGroup a)
                {
                    return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName;
                });
                if (tmp != null)
                {
                    tmp.PlanInfo.SetConf(item.PlanInfo);
                    tmp.KillNum.SetConf(item.KillNum, false);
                }
                else
                {
                    // The incoming group object itself is added, not a copy.
                    this.ListGroup.Add(item);

                }
            }



        }
        #endregion


        #region Name: IPlanBet帮助
        /// <summary>
        /// Shows a message box and always returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion







    }

    /// <summary>
    /// 方案的 组配置
    /// </summary>
    [System.Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Holds the group name used as the merge key in SetConf and the BetMoney that
        /// ResetBetMoney clears.
        /// </summary>
        Struct_PlanGroup planInfo_;
        /// <summary>
        /// 组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo_; }
            set { planInfo_ = value; }
        }

        /// <summary>
        /// Supplies the "number=location" choice that CreateBetContent reads through
        /// GetDisposeLoation; it is merged through its own SetConf.
        /// </summary>
        Struct_InWinContentCutMode killNum_;
        /// <summary>
        /// 杀号方式
        /// </summary>
        public Struct_InWinContentCutMode KillNum
        {
            get { return killNum_; }
            set { killNum_ = value; }
        }
    }
}
