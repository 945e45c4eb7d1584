/*
 * Implements one betting plan for position-based games that bets once a watched position has shown
 * a set number of distinct values. Settings round-trip through XML: GetConf serializes the object,
 * and SetConf(string) deserializes a copy and merges it into this instance group by group.
 * GetBetData lazily builds a Template_GroupAlone and wires CreateBetContent as its callback, so
 * the template calls back once per group. Each callback refreshes that group's winning history and
 * turns the numbers seen at its position into bet strings.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi.Template;

namespace _161_位置号码不重复下注
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf and overwrites the field, so callers never
                // share a control instance.
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }
        }



        //----------------接口参数开始---------------

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            // The identity values below are constants marked XmlIgnore, so they are never written
            // to or read from the saved XML.
            get { return "{E073948C-AF2A-4897-9DD2-0C99EBA59AC2}"; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "位置号码不重复下注"; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.QiQi; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        //----------------接口参数结束---------------

        /// <summary>
        /// 监控游戏编号
        /// </summary>
        private int S_MonitorGameIndex_;

        /// <summary>
        /// 监控游戏编号
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        /// <summary>
        /// 扩展信息
        /// </summary>
        private PlanExpandInfo ExpandInfo_;

        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        /// <summary>
        /// 序列化对象到XML
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Members marked XmlIgnore, such as MarkMoney, WinningStop and the last bet result,
            // are left out, so only configuration survives a save.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }


        /// <summary>
        /// 设置组包配置
        /// </summary>
        /// <param name="info">计划方案</param>
        public void SetConf(PlanInfo info)
        {
            // Merges rather than replaces. Scalars are copied, and ExpandInfo is merged through
            // SetInfo only when the source has one, so a null source keeps the current value. A
            // null info.ListGroup makes the foreach below throw.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) { ExpandInfo = new PlanExpandInfo(); }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            leng = info.leng;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match keeps its own Winhistory while taking
                // the new settings. New names are added by reference, and groups missing from info
                // are kept. If names repeat, Find returns the first match, so every duplicate
                // updates that same group.
                PlanGroup a = ListGroup.Find(b => b.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.SelectIndex = item.SelectIndex;
                    a.LoationNum = item.LoationNum;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }


        /// <summary>
        /// 设置组包配置,返回 IPlanBet,就可以得到最新的接口
        /// </summary>
        /// <param name="confXml">配置信息XML</param>
        /// <param name="Initialize">是否是初始化</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Returns the deserialized copy, not this. A null copy or an initializing call returns
            // before any merge, and a differing plan name shows a message and skips the merge.
            PlanInfo p = new PlanInfo();
            p = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, p);
            if (p == null)
            {
                return p;
            }
            if (Initialize)
            {
                return p;
            }
            if (p.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return p;
            }
            this.SetConf(p);
            return p;
        }

        private string S_Index_;

        /// <summary>
        /// 方案 序号名称
        /// </summary>
        public string S_Index
        {
            get
            {
                // An empty or whitespace name falls back to the default label, so the getter never
                // returns blank text.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案081";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }

        private BetPlanMode S_PlanMode_;

        /// <summary>
        /// 计划模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        /// <summary>
        /// 启起滚 类型方法
        /// </summary>
        private QiQiGunConf S_QQGconf_;

        /// <summary>
        /// 启起滚 类型方法
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }

        /// <summary>
        /// 赢利金额大于该值，自动关闭当前玩法
        /// </summary>
        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        /// <summary>
        /// 损失金额大于该值，自动关闭当前玩法
        /// </summary>
        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }

        /// <summary>
        /// 方案组
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Builds a new list on every read, so adding to or removing from the result does
                // not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }


        private List<PlanGroup> ListGroup_ = null;

        /// <summary>
        /// 分组列表
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        private GameTools GameTools_;

        [System.Xml.Serialization.XmlIgnore]
        private GameTools Tools_
        {
            get { return GameTools_; }
            set { GameTools_ = value; }
        }


        /// <summary>
        /// 游戏工具
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // GameTools is created on first use and then reused. It is not serialized, so a
                // deserialized plan starts with none.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 标记金额
        /// </summary>
        private double MarkMoney_;

        /// <summary>
        /// 标记金额
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double MarkMoney { get { return MarkMoney_; } set { MarkMoney_ = value; } }



        private bool leng_=false;
        public bool leng
        {
            get { return leng_; }
            set { leng_ = value; }
        }

        Template_GroupAlone TemplatePlan_=null;

        Template_GroupAlone TemplatePlan
        {
            get { return TemplatePlan_; }
            set { TemplatePlan_ = value; }
        }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The callback is wired once, when the template is first built, and later calls reuse
            // the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan=new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建下注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast assumes the template passes back one of this plan's PlanGroup items; any
            // other IPlanGroup would throw.
            PlanGroup itemGroup = (PlanGroup)group;
            string strMothodLog = "生产数据";

            List<string> betList = new List<string>();
            List<Struct_WinningLogInfo> winHistory = itemGroup.Winhistory;
            // ExpandInfo must be set here for UserPort to be read. When the log lookup fails, the
            // method returns null, not an empty list, so no content is made for this group.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winHistory, itemGroup.LoationNum, true, SortOrder.Descending))
            {
                return null;
            }
            // The refreshed history is stored on the group so the next pass starts from it.
            itemGroup.Winhistory = winHistory;

            // 开启 不允许重复 处理
            List<int> numList = new List<int>(); //号码列表
            // Takes the number each logged draw showed at the watched position, using the 1-based
            // SelectIndex.
            itemGroup.Winhistory.ForEach(a =>
            {
                numList.Add(a.GameNum[itemGroup.SelectIndex - 1]);
            });
            numList = numList.Distinct().ToList();
            // Bets only when the distinct count equals LoationNum exactly. Example with LoationNum
            // 3: values 3, 7, 3 give {3, 7}, a count of 2, so the list stays empty. Values 3, 7, 1
            // give 3 and bets are made.
            if (numList.Count == itemGroup.LoationNum)
            {
                string loaStr = GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex);
                if (leng)
                {//胆温模式
                    // When leng is true, bets go on every number in the game's range that did not
                    // appear. For a range of 0 to 9 with {3, 7, 1}, that is 0, 2, 4, 5, 6, 8 and
                    // 9.
                    StaticTools.GetGameScopeNum(S_GameType).ForEach(b =>
                    {
                        if (!numList.Contains(b))
                        {
                            betList.Add(loaStr +" "+ b);
                        }
                    });
                }
                else
                {//胆杀模式
                    // Otherwise the bets go on the numbers that did appear. Each entry is the
                    // position label, a space, then the number.
                    numList.ForEach(b =>
                    {
                        betList.Add(loaStr + " " + b);
                    });
                }
            }

            // An empty list means the trigger count was not reached, which differs from the null
            // returned when the lookup fails.
            return betList;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 是否开启当前方案
        /// </summary>
        private bool S_OpenState_;
        /// <summary>
        /// 是否开启当前方案
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        private bool WinningStop_;

        /// <summary>
        /// 是否触发中奖停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }

        /// <summary>
        /// 最后一次的下注结果数据
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> s_lastBetDataResult;

        /// <summary>
        /// 最后一次的下注结果数据
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return s_lastBetDataResult; }
            set { s_lastBetDataResult = value; }
        }

        private string O_LastBetDataResultGameIndex_;

        [System.Xml.Serialization.XmlIgnore]
        private string O_LastBetDataResultGameIndex
        {
            get { return O_LastBetDataResultGameIndex_; }
            set { O_LastBetDataResultGameIndex_ = value; }
        }


        /// <summary>
        /// 重置下注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Clears each group's BetMoney content and always returns 0, since the total is never
            // added to. A null ListGroup throws.
            double allBetMoney = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return allBetMoney;
        }


        //----------------接口参数开始---------------
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list of the four supported game types is built on each read.
                return new List<GameType>()
                {
                    GameType.CQSSC,
                    GameType.PK10,
                    GameType.XYFT,
                    GameType.KLC
                };
            }
        }

        private GameType S_GameType_;

        /// <summary>
        /// 游戏玩法
        /// </summary>
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }
        //----------------接口参数结束---------------
    }
}
