/*
 * Implements a betting plan that lists only PK10PK10 as supported. GetBetData builds a template
 * object once and gives it CreateBetContent as the callback that makes the bet strings for each
 * group. CreateBetContent fetches recent draws and checks whether the newest draw broke a run of
 * equal two-sided results. If the run is long enough, it looks up an amount for that run length in
 * MoneyCut and makes one "location ball$amount" string per bet content. MoneyCut is parsed from
 * the cut content of whichever group first needs it and is then shared by all groups until SetConf
 * clears it. GetConf and SetConf carry the settings through XML, and SetConf merges groups by
 * group name.
 */
using System;
using System.Collections.Generic; 
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Linq;

namespace _193_长龙断开次数决定金额_Plan
{
    /// <summary>
    /// 方案信息
    /// </summary>
    public class PlanInfo : IPlanBet
    {

        #region Info

        I_UC_control UC_Control_;

        /// <summary>
        /// 方案设置界面
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read creates and initializes a new UC_PlanConf and overwrites the field, so
            // callers get a fresh control every time.
            get
            {
                UC_Control_ = new UC_PlanConf();
                //方案设置界面初始化
                UC_Control_.initialize(GameType.PK10PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持的车种列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.PK10PK10 };
            }
        }

        GameType S_GameType_;

        /// <summary>
        /// 当前方案车种
        /// </summary>
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }

        /// <summary>
        /// 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{FB6AEF1A-52CF-49F9-8B0F-0F6C281A4E5E}"; }
        }

        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "长龙断开次数决定金额"; }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.QiQiGun; }
        }

        string S_Index_ = "方案193";

        /// <summary>
        /// 方案说明
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        /// <summary>
        /// 方案版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        int S_MonitorGameIndex_;

        /// <summary>
        /// 监控用的车种类型
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        PlanExpandInfo ExpandInfo_;

        public PlanExpandInfo ExpandInfo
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
        /// 当前的配置信息，xml字符串
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole object, but members marked XmlIgnore (identity strings,
            // history, caches, tools) are left out, so only the settings come back through
            // SetConf.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        BetPlanMode S_PlanMode_;

        /// <summary>
        /// 投注方案的投注模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get
            {
                return S_PlanMode_;
            }
            set
            {
                S_PlanMode_ = value;
            }
        }

        QiQiGunConf S_QQGconf_;

        /// <summary>
        /// 启启稳的配置如果不是，可以为null
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return S_QQGconf_;
            }
            set
            {
                S_QQGconf_ = value;
            }
        }

        double S_GetMoneyEnd_;

        /// <summary>
        /// 止盈
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        double S_LostMoneyEnd_;

        /// <summary>
        /// 止损
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }
        #endregion
        /// <summary>
        ////信任单跟投组注单列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list instead of null when no groups are loaded. Otherwise it
                // returns a new interface-typed list, so adding to it does not change ListGroup.
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool S_OpenState_;

        /// <summary>
        /// 该方案是否开启
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        bool WinningStop_;

        /// <summary>
        /// 可用标志位如果该标志位为false则该方案立即暂停;
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return WinningStop_;
            }
            set
            {
                WinningStop_ = value;
            }
        }

        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_ = null;

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }

        List<PlanGroup> ListGroup_ = null;

        /// <summary>
        /// 方案组件
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        /// <summary>
        /// 工具对象
        /// </summary>
        GameTools Tools_ = null;

        /// <summary>
        /// 工具对象
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first read and reused afterwards.
                if (Tools_ == null) { Tools_ = new GameTools(); }
                return Tools_;
            }
        }

        /// <summary>
        /// Maps a run length to a bet amount. It stays null until CreateBetContent parses it, and
        /// SetConf sets it back to null so it is parsed again.
        /// </summary>
        Dictionary<int, double> MoneyCut_;

        /// <summary>
        /// 投注金额剪切信息；投注剪切的时候*倍投数 默认为 1
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<int, double> MoneyCut
        {
            get { return MoneyCut_; }
            set { MoneyCut_ = value; }
        }

        /// <summary>
        /// 模板计划方法
        /// </summary>
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan = null;

        /// <param name="planItem">当前采集器列队</param>
        /// <returns>执行完之后不正确为null，用字典容器；Int32为组建ID；Struct_UserBet为下注内容</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and reused. The callback is set before the first call
            // so the template can ask CreateBetContent for each group's content.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            String LogText = "生产内容";
            PlanGroup Group = (PlanGroup)group;
            List<Struct_WinningLogInfo> loglist_ = Group.Winhistory;
            // History comes newest first because of Descending, so index 0 is the latest draw. If
            // the fetch fails, null is returned to the template and this group makes no content.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, Group.PlanInfo, ref loglist_, Group.MinNum + 20, true, SortOrder.Descending))
            {
                return null;
            }
            Group.Winhistory = loglist_;//赋回值
            if (MoneyCut == null)//金额
            {
                MoneyCut = new Dictionary<int, double>();
                // Each entry is split at '=': the left side becomes the run length and the right
                // side the amount, so "3=20" maps 3 to 20. If a run length appears twice, the
                // first amount is kept.
                foreach (string item in Group.PlanInfo.BetMoney.CutContent)
                {
                    string cut = item;
                    int LostNum_ = Tu_string.TryParseInt(Tu_string.GetLeft_k(cut, "="), false);
                    Double BetMoney_ = Tu_string.TryParseDouble(Tu_string.GetRight_K(cut, "=", false), false);
                    if (!MoneyCut.ContainsKey(LostNum_))
                    {
                        MoneyCut.Add(LostNum_, BetMoney_);
                    }
                }
            }
            //产生新内容
            List<String> betCont = new List<string>();
            var sum = Group.Winhistory.Count;
            // The two-sided result of the draw before the latest. The history must hold at least
            // two records, because index 1 is read here.
            String nan = GameTools.GetBallShuangMian(S_GameType, Group.Type, Group.Winhistory[1].GameNum, Group.SelectIndex, false);
            // A run counts as broken only when the latest draw differs from the one before it. If
            // they match, nothing is bet and the empty list is returned.
            if (GameTools.GetBallShuangMian(S_GameType, Group.Type, Group.Winhistory[0].GameNum, Group.SelectIndex, false) != nan)
            {
                Int32 Lostnum = 0;
                // Counts the draws from index 1 backward that equal nan and stops at the first one
                // that differs. Example, newest first: Big, Small, Small, Small, Big. Here nan is
                // Small, index 0 differs, indexes 1 to 3 match, and the count stops at index 4, so
                // Lostnum is 3.
                for (Int32 idx = 1; idx < sum; idx++)
                {
                    if (GameTools.GetBallShuangMian(S_GameType, Group.Type, Group.Winhistory[idx].GameNum, Group.SelectIndex, false) != nan) { break; }
                    Lostnum++;
                }
                // With MinNum 3 and Lostnum 3 the bet goes ahead. With MinNum 4 the empty list is
                // returned.
                if (Lostnum >= Group.MinNum)//数龙相反断开后再数出指定断开数后开始投注
                {
                    // If no amount is set for this exact run length, the gap is logged and the
                    // empty list is returned, so no bet is made this round.
                    if (!MoneyCut.ContainsKey(Lostnum))
                    {
                        Tu_System.log(LogRank.投注日志内容
                            , string.Concat("[{0}] 注意! 没有长龙期数为:", Lostnum, " 的金额,该事件发生在:", planItem.GameIndex, "期"), LogText);
                        return betCont;
                    }
                    String LocationCN = GameTools.GetLocationChinese(S_GameType, Group.SelectIndex);
                    foreach (string item in Group.BetContent)
                    {
                        string Cont = item;
                        String ball = GameTools.FormatBallNum_ShuangMian(planItem, Group.SelectIndex, Cont);
                        // Each string is the position name in Chinese, a space, the formatted
                        // ball, '$' and the amount. An amount of 20 gives a string ending in
                        // "$20".
                        betCont.Add(string.Concat(LocationCN, " ", ball, "$", MoneyCut[Lostnum]));
                    }
                }
            }
            return betCont;
        }

        /// <summary>
        /// 换新期号后该方法会被调用， 该函数返回当前计划总注密额；
        /// </summary>
        /// <returns>总注密额</returns>
        public Double ResetBetMoney()
        {
            Double sum = 0;
            foreach (var item in ListGroup)
            {
                // Resets each group's bet money content on a new period. ListGroup must be set
                // before this is called, since the loop reads it directly.
                item.PlanInfo.BetMoney.ResetContent();
            }
            return sum;
        }

        /// <summary>
        /// 设置配置信息
        /// </summary>
        /// <param name="confXml">xml</param>
        /// <param name="Initialize">是否初始化</param>
        /// <returns>返回Plan对象</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // Deserializes into a new PlanInfo, and a null result is returned as it is.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null) { return info; }
            // When Initialize is true, the loaded plan is returned without changing this instance.
            // Otherwise, a plan with a different name shows a message and is returned without
            // being merged.
            if (Initialize) { return info; }
            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            SetConf(info);
            return info;
        }

        /// <summary>
        /// Copies the plan-level settings onto this instance. ExpandInfo is merged through SetInfo
        /// into the existing object, or a new one, instead of being replaced. It is left alone when
        /// the source has none.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) { ExpandInfo = new PlanExpandInfo(); }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;


            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A matching group gets its settings copied, and
            // BetContent as a new list, so later edits to the source do not reach it. Its
            // Winhistory is kept. A group with no match is added as the same object. Groups that
            // exist here but not in info stay as they are.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup temp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (temp != null)
                {
                    temp.PlanInfo.SetConf(item.PlanInfo);
                    // Clears the shared amount table so the next CreateBetContent builds it again
                    // from the updated cut content.
                    MoneyCut = null;
                    temp.SelectIndex = item.SelectIndex;
                    temp.Type = item.Type;
                    temp.BetContent = new List<string>(item.BetContent);

                    temp.MinNum = item.MinNum;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 方案使用帮助
        /// </summary>
        public String Help()
        {

            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
