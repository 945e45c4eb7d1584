/*
 * Implements a betting plan for GameType.Pk10. For each group, it bets the chosen number on the
 * chosen positions when that number is in the first fetched draw record and is not in the next
 * SpaceNum records. GetBetData hands the plan to a lazily created Template_GroupAlone whose
 * callback is CreateBetContent. That callback fetches recent draw records through GameTools and
 * turns them into bet strings. The configuration travels as XML: GetConf serializes the plan, and
 * SetConf parses a string and merges it into the existing plan and its groups, updating group
 * objects in place rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using Class_tools;
/*玩法：当前位置开出指定号码后，在与当前位置间隔指定期数的位置上买入选择的点数,若有中奖则马上停止投注.*/
namespace _221_指定号码间距_Plan
{
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PlanInfo()
        { 
           
        }
        
        /// <summary>
        /// SetConf copies this from the incoming configuration, so a loaded plan keeps the
        /// identifier it was saved with.
        /// </summary>
        private string S_Index_ = "方案221";//方案的唯一标识

        private I_UC_control UC_Control_;//方案用户界面
        /// <summary>
        /// 方案用户界面
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf for Pk10, so callers get a fresh
            // control every time and the field only remembers the last one built.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.Pk10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 当前支持的游戏集合
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every read, and Pk10 is its one entry, the same game the
                // configuration control is initialized with.
                return new List<GameType>() { GameType.Pk10 };
            }
        }
        private GameType gameType;//所属游戏
        /// <summary>
        /// 当前选择的玩法所属游戏
        /// </summary>
        public GameType S_GameType
        {
            set { gameType = value; }
            get { return gameType; }
        }
        /// <summary>
        /// 方案的唯一标识ID
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public string R_PlanGUID
        {
            // Fixed per plan type, so every instance reports the same identifier.
            get { return "{10885F1D-E946-4E05-B7B6-BFF87FDBBDA9}"; }
        }
        /// <summary>
        /// 获取方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public string R_PlanName
        {
            get { return "指定号码间距"; }
        }
        /// <summary>
        /// 当前方案类型 只读属性
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public BetPlanType R_PlanType
        {
            get 
            {
                // GroupAlone matches the Template_GroupAlone that GetBetData uses to produce the
                // bets.
                return BetPlanType.GroupAlone;
            }
        }
        /// <summary>
        /// 方案的唯一标识.
        /// </summary>
        public string S_Index
        {
            set { S_Index_ = value; }
            get { return S_Index_; }
        }
        /// <summary>
        /// 方案版本.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        private int monitorGameIndex;//所监视的游戏的序号
        /// <summary>
        /// 当前方案所监视的游戏的序号.
        /// </summary>
        public int S_MonitorGameIndex
        {
            set { monitorGameIndex = value; }
            get { return monitorGameIndex; }
        }
        private PlanExpandInfo expandInfo;
        /// <summary>
        /// 扩展信息.
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }
        /// <summary>
        /// 得到当前方案的配置信息.
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The resulting XML is the format that SetConf(string, bool) parses back into a
            // PlanInfo.
            string Conf = Class_Serialize.XmlSerializeObject(this);
            return Conf;
        }
        private BetPlanMode planMode;//方案运行模式
        /// <summary>
        /// 方案当前运行模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            set { planMode = value; }
            get { return planMode; }
        }
        private QiQiGunConf qqgConf;//起起滚专用设置
        /// <summary>
        /// 起起滚专用设置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return qqgConf;
            }
            set {
                qqgConf = value;
            }
        }
        private double getMoneyEnd;//当前方案设置盈利结束投注金额数
        /// <summary>
        /// 当前方案设置盈利结束投注金额数
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }
        private double lostMoneyEnd;//当前方案设置亏损结束投注金额数
        /// <summary>
        /// 当前方案设置亏损结束投注金额数
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }
        /// <summary>
        /// 需要下载的号码集合
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get 
            {
                // With no groups this returns an empty list instead of null.
                if (ListGroup == null)
                {
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                // Each call returns a new list, so adding or removing items on the result leaves
                // ListGroup unchanged, although the group objects themselves are shared.
                return ListGroup.ToList<OpenForYouyi.IPlanGroup>();   
            }
        }
        private bool openState;//开启执行
        /// <summary>
        /// 当前方案的开启状态
        /// </summary>
        public bool S_OpenState
        {
            get 
            {
                return openState;
            }
            set
            {
                openState = value;
            }
        }
        /// <summary>
        /// SetConf(PlanInfo) does not copy this flag, so it keeps its current value when a
        /// configuration is merged.
        /// </summary>
        private bool winningStop;
        /// <summary>
        /// 当前方案所监视的游戏中奖即刻停止投注
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public bool WinningStop
        {
            get 
            {
                return winningStop;
            }
            set
            {
                winningStop = value;
            }
        }
        private Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> lastBetDataResult;//投注历史信息，起起滚方案用，子方案暂时可不用
        /// <summary>
        /// 投注历史信息，起起滚方案用，子方案暂时可不用
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }

        /// <summary>
        /// CreateBetContent casts the group it is handed back to PlanGroup, so every group in the
        /// plan must be of this type.
        /// </summary>
        private List<PlanGroup> listGroup;//方案规则集
        /// <summary>
        /// 构造一个方案附加信息
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }
        private GameTools tools;
        private GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }
        /// <summary>
        /// 数据工具
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public GameTools Tools
        {
            get
            {
                // Created on first use and then reused; it is excluded from XML, so a deserialized
                // plan builds its own.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        private Template_GroupAlone templatePlan;
        private Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }
        /// <summary>
        /// 计算并得到投注数据
        /// </summary>
        /// <param name="planItem">当前玩法数据</param>
        /// <returns>返回投注的字典号码数据集</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once per plan and wired to CreateBetContent before its first
            // use; later calls reuse it with the same callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent=new delegateCreateBetContent (CreateBetContent);
            }
            //执行模板的投注数据获取。
            return TemplatePlan.GetBetData(planItem, this);
        }

        #region 投注内容创建
        /// <summary>
        /// Builds the bet strings for one group: null when the draw records cannot be fetched, an
        /// empty list when no bet is due, and otherwise one entry per bet position.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            // The group's earlier records go in by ref with a request for SpaceNum+2 records in
            // descending order, for example five records (indexes 0 to 4) when SpaceNum is 3. If
            // the fetch fails, the method returns null without reassigning Winhistory.
            List<Struct_WinningLogInfo> WinRecord = itemGroup.Winhistory;
            //得到当前记录及之后的记录
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType,ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref WinRecord,
                itemGroup.SpaceNum+2, true, SortOrder.Descending))//获取指定期数的开奖记录
            {
                return null;
            }
            itemGroup.Winhistory = WinRecord;

            List<string> betList = new List<string>();
            // A bet is only considered when the first record contains SelectNum; otherwise the
            // returned list stays empty.
            if (WinRecord.First().GameNum.Contains(itemGroup.SelectNum))
            {
                // Searches from index 1 for the next record containing SelectNum. With SpaceNum 3,
                // a hit at index 2 means no bet, while a hit at index 4 or no hit at all (-1)
                // places one bet per position.
                int index = WinRecord.FindIndex(1, a => a.GameNum.Contains(itemGroup.SelectNum));
                //选择号码后的第选择间隔格往后即为筛选出的号码数字
                if (index == -1 || index > itemGroup.SpaceNum)
                {
                    // Each entry is the position name from GameTools.GetLocationChinese, then a
                    // space, then SelectNum, so SelectNum 7 gives the position name followed by "
                    // 7".
                    itemGroup.BetLoation.ForEach(a =>
                    {
                        string ChineseLocation = GameTools.GetLocationChinese(S_GameType, a);
                        betList.Add(ChineseLocation + " " + itemGroup.SelectNum);
                });
                }
            }
            return betList;

        }
        #endregion
        #region 重置投注金额(无作用)
        /// <summary>
        /// Calls ResetContent on each group's BetMoney and returns 0 whatever the groups hold.
        /// </summary>
        public double ResetBetMoney()
        {
            double BetMoney = 0;

            foreach (PlanGroup itemGroup in ListGroup)
            {
                itemGroup.PlanInfo.BetMoney.ResetContent();
            }
            return BetMoney;
        }
        #endregion
        #region 设置方案的配置(异常返回null)
        /// <summary>
        /// 设置方案的配置
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Parses into a fresh PlanInfo; this instance is changed only on the last path,
            // through SetConf(PlanInfo).
            PlanInfo PlanConfData = new PlanInfo();
            PlanConfData = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, PlanConfData);
            // A failed parse hands null back to the caller.
            if (PlanConfData == null)
            {
                return PlanConfData;
            }
            if (Initialize)
            {
                // With Initialize set, the parsed plan is returned as a separate instance and
                // nothing is merged into this one.
                return PlanConfData;
            }
            if (PlanConfData.R_PlanName != R_PlanName)
            {
                // On a name mismatch the user is told, and the parsed plan is still returned
                // without being merged.
                MessageBox.Show("不可以在不同方案之间保存!");
                return PlanConfData;
            }
            // Otherwise the parsed settings are merged into this object, and the parsed instance
            // is returned as well.
            SetConf(PlanConfData);
            return PlanConfData;
        }
        /// <summary>
        /// 设置方案的配置
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are copied straight across; WinningStop, S_lastBetDataResult, Tools
            // and the template are left untouched.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                // ExpandInfo is updated through SetInfo rather than replaced, and a null incoming
                // value leaves the current one as it is.
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;//这个不能改，否则在方案窗体上点击拷贝时会变的
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            // Lets the merge below add groups when this plan has none yet.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }


            //不可以直接赋值要不然绑定的数据会丢失
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName, taking the first match. A matched group is
                // updated in place, so existing references to it stay valid, and groups that are
                // absent from info are kept.
                PlanGroup listItem = ListGroup.Find(a => { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });//找到相同的类型的数据
                if (listItem != null)
                {
                    listItem.PlanInfo.SetConf(item.PlanInfo);
                    listItem.SelectNum = item.SelectNum;
                    listItem.SpaceNum = item.SpaceNum;
                    // A copy, so the two plans do not share one position list.
                    listItem.BetLoation = new List<int>(item.BetLoation);
                }
                else
                {
                    // An unmatched group is added as the same object that info holds, so both
                    // plans then reference it.
                    ListGroup.Add(item);
                }
            }
        }
        #endregion
        /// <summary>
        /// 得到当前方案的帮助信息
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns no help text.
            MessageBox.Show("没有帮助");

            return "";
        }

    }
}
