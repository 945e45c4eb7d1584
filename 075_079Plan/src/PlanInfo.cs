/*
 * Implements one betting plan that builds bet strings for each period and keeps its settings as
 * XML. GetConf serializes the whole instance, and SetConf reads XML back either as a new instance
 * or by merging it into this one. GetBetData passes each period to a Template_GroupAlone, with
 * CreateBetContent wired as its content callback. CreateBetContent gives each PlanGroup a lazily
 * built AloneBet. The AloneBet's two delegates queue waiting bets and turn a queued bet into
 * strings, using the group's betContent, S_GameType, QQGun and the period's winning numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _079_自由设定切换_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds only the most recent control, because the getter replaces it on every read.
        /// </summary>
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            //返回该方案的UC配置界面。方案配置时显示的用户控件。
            get
            {
                // Every read builds and initializes a new UC_PlanConf for 重庆欢乐生肖, whatever
                // S_GameType is, so two reads give two separate controls.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.重庆欢乐生肖);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 本方案支持哪些游戏
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read, so a caller's changes to it are not kept;
                // 重庆欢乐生肖 is its single entry.
                return new List<GameType>()
                {
                    GameType.重庆欢乐生肖,
                };
            }
        }
        private OpenForYouyi.GameType gameType1;
        /// <summary>
        /// 实际方案投注的游戏
        /// </summary>
        public OpenForYouyi.GameType S_GameType { get => gameType1; set => gameType1 = value; }     

        /// <summary>
        /// 方案的GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get { return "{E1D241ED-9044-4EFF-A6DD-A38861DC505F}"; } }
        /// <summary>
        /// 方案名字
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName { get { return "自由设定切换"; } }
        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType { get { return OpenForYouyi.BetPlanType.自由切换; } }

        /// <summary>
        /// 这个方案在所有方案中的唯一索引。不可为空
        /// </summary>
        private string S_Index_ = "方案079";
        /// <summary>
        /// Starts as "方案079" and is overwritten when SetConf(PlanInfo) copies another instance's
        /// S_Index.
        /// </summary>
        public string S_Index { get => S_Index_; set => S_Index_ = value; }

        /// <summary>
        /// 方案的版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.2"; } }

        /// <summary>
        /// 监控的游戏索引号
        /// </summary>
        private int MonitorGameIndex;
        public int S_MonitorGameIndex { get => MonitorGameIndex; set => MonitorGameIndex = value; }

        /// <summary>
        /// 扩展配置。实现IPlanBetExpand后，可以显示通讯框的。
        /// </summary>
        private OpenForYouyi.PlanExpandInfo _ExpandInfo;
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get => _ExpandInfo; set => _ExpandInfo = value; }
        /// <summary>
        /// 得到方案配置。如果没有配置。可以为null、空。
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The whole instance is serialized; members marked XmlIgnore, including Alone inside
            // each PlanGroup, are meant to stay out of this XML, while ListGroup, QQGun and the
            // money limits go in.
            string userConfXml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return userConfXml;
        }

        private OpenForYouyi.BetPlanMode PlanMode;
        public OpenForYouyi.BetPlanMode S_PlanMode { get => PlanMode; set => PlanMode = value; }

        private OpenForYouyi.QiQiGunConf mQQG;
        public OpenForYouyi.QiQiGunConf S_QQGconf { get => mQQG; set => mQQG = value; }

        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd { get => S_GetMoneyEnd_; set => S_GetMoneyEnd_ = value; }

        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd { get => S_LostMoneyEnd_; set => S_LostMoneyEnd_ = value; }

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null ListGroup yields an empty list instead of null; otherwise ToList builds a
                // new list, so adding to the result does not change ListGroup.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 方案是否开启
        /// </summary>       
        public bool S_OpenState { get => this.OpenState; set => this.OpenState = value; }

        private bool OpenState;


        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get => WinningStop_;
            set => WinningStop_ = value;
        }
        private bool WinningStop_;

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get => S_lastBetDataResult_;
            set => S_lastBetDataResult_ = value;
        }
        private Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult_;
       

        public List<PlanGroup> ListGroup { get => ListGroup_; set => ListGroup_ = value; }
        private List<PlanGroup> ListGroup_;

        /// <summary>
        /// Created on the first read of Tools and reused after that.
        /// </summary>
        GameTools Tools_;
        /// <summary>
        /// 有关游戏的工具方法。如果指定的GameType是游戏类型，可以通过这里得到数据统计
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

        public bool QQGun
        {
            get => QQGun1;
            set => QQGun1 = value;
        }
        private bool QQGun1;

        /// <summary>
        /// Created on the first GetBetData call and kept for the rest of this instance's life.
        /// </summary>
        private Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 执行计算投注内容。判断投注金额是否满足。不要有判断等待的情况。
        /// </summary>
        /// <param name="planItem">当前一期的内容</param>
        /// <returns>返回注单，如果没有注单，则不需要投注，或者数据不满足返回null</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                // The callback is set before the first GetBetData call on the template, so the
                // template can ask this class for each group's bet strings.
                TemplatePlan.OnCreateBetContent = new OpenForYouyi.Template.delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Assumes every group handed back by the template is a PlanGroup; any other IPlanGroup
            // makes this cast throw.
            PlanGroup itemGroup = (PlanGroup)group;

            List<string> results = new List<string>();
            // The AloneBet and both delegates are built once per group, on first use, and reused
            // in later periods, so its WaitBetList carries over between calls.
            if (itemGroup.Alone == null)
            {
                itemGroup.Alone = new AloneBet();
                itemGroup.Alone.OnNeedWaitBet = delegate
                {
                    // With QQGun off, a new waiting bet is added only when none is already listed,
                    // which keeps a single bet pending; with QQGun on, every call adds another.
                    if (QQGun == false)
                    {
                        if (itemGroup.Alone.WaitBetList != null && itemGroup.Alone.WaitBetList.Count >= 1)
                        {
                            return;
                        }
                    }
                    Dictionary<string, Object> parm = new Dictionary<string, object>();
                    // The group's current betContent, passed through CopyThisInfo(true), is stored
                    // under the key "betContent", which OnNeedCreate reads back.
                    parm.Add("betContent", itemGroup.betContent.CopyThisInfo(true));
                    itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet() { BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true), Parm = parm });
                };
                itemGroup.Alone.OnNeedCreate = delegate (AloneBetWaitBet a, Struct_PlanItem p)
                {
                    List<string> results_ = new List<string>();
                    // Casts the "betContent" entry back to its cut mode. The position then depends
                    // on whether the waiting bet's last result was a win and on the period's
                    // GameIndex, and is formatted against the period's winning numbers for
                    // S_GameType.
                    Struct_InWinContentCutMode mode = (Struct_InWinContentCutMode)a.Parm["betContent"];
                    string loation = mode.GetDisposeLoation(a.LastIsWin, p.GameIndex);
                    List<string> contents = OpenForYouyi.GameTools.FreedBetFomat(S_GameType, p.WinningNums, new string[] { loation });
                    results_.AddRange(contents);
                    return results_;
                };
            }
            // StartBet's list replaces the empty list made above and is what the template receives
            // for this group.
            results = itemGroup.Alone.StartBet(S_GameType, this, itemGroup, planItem);
            return results;
        }
        /// <summary>
        /// 恢复各投注组的投注金额为开始投注时。
        /// </summary>
        public double ResetBetMoney()
        {
            // Stayed is never changed, so the return value is 0 in every case; the work is calling
            // ResetContent on each group's BetMoney.
            double Stayed = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Stayed;
        }
        /// <summary>
        /// 设置配置到本实例。第二个参数，是否进行初始化。如果是进行初始化，值保存到本实例，并生成一个新的实例返回
        /// </summary>
        /// <param name="confXml">配置的XML字符串</param>
        /// <param name="Initialize">是否初始化。如果是初始化，则会生成一个新的方案类实例</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo thisInfo = new PlanInfo();
            // Deserializes into a fresh PlanInfo; a null result goes straight back to the caller.
            thisInfo = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, thisInfo);
            if (thisInfo == null)
            {
                return thisInfo;
            }
            //返回生成的一个新方案实例
            if (Initialize)
            {
                // With Initialize set, the new instance is returned and this instance's values are
                // left as they were.
                return thisInfo;
            }
            //防止方案不同混了
            if (thisInfo.R_PlanName != this.R_PlanName)
            {
                // When the names differ, only a message is shown, and nothing is copied into this
                // instance.
                MessageBox.Show("不可以在不同方案之间保存!");
                return thisInfo;
            }
            // Otherwise the values are merged into this instance, while the deserialized instance
            // is still returned.
            this.SetConf(thisInfo);
            return thisInfo;
        }
        /// <summary>
        /// 修改本方案的配置到另一个方案。值类型的数据。无确定指向方向之类的大量赋值。
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            //保存UC面板值
            /*
             *  基础部分的保存
            */
            this.S_GameType = info.S_GameType;
            // Basic values are copied directly, with no checks.
            this.S_OpenState = info.S_OpenState; this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged only when the source has one, creating the target first if
            // needed; a null source leaves this ExpandInfo unchanged.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            /*
           *  自定义部分的保存
          */
            this.S_Index = info.S_Index; this.S_PlanMode = info.S_PlanMode; this.S_QQGconf = info.S_QQGconf; this.S_GetMoneyEnd= info.S_GetMoneyEnd; this.S_LostMoneyEnd= info.S_LostMoneyEnd;
            // QQGun is copied with the other custom values, so it changes the queueing rule in
            // OnNeedWaitBet from the next period on.
            this.QQGun = info.QQGun;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. For example, with A and B here and B and C in
            // info, B's PlanInfo and betContent are merged in place and its Alone is kept, C is
            // added by reference, and A stays.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup findedItem = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (findedItem != null)
                {
                    findedItem.PlanInfo.SetConf(item.PlanInfo);
                    findedItem.betContent.SetConf(item.betContent, false);
                }
                else
                {
                    ListGroup.Add(item);
                }

            }
        }

        public string Help()
        {
            // Shows a message box and always returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// 方案里的每个投注组的信息
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Holds the group's settings, including S_GroupName used for matching in SetConf and
        /// BetMoney used when queueing bets.
        /// </summary>
        private OpenForYouyi.StructY.Struct_PlanGroup _PlanInfo;

        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get => _PlanInfo;
            set => _PlanInfo = value;
        }

        /// <summary>
        /// Supplies the bet position through GetDisposeLoation; a value passed through
        /// CopyThisInfo(true) is stored with each waiting bet.
        /// </summary>
        private Struct_InWinContentCutMode _betContent;
        public Struct_InWinContentCutMode betContent
        {
            get => _betContent;
            set => _betContent = value;
        }

        /// <summary>
        /// Marked XmlIgnore, so it is meant to stay out of the XML and be rebuilt by
        /// CreateBetContent when null, for example in a group that was just deserialized.
        /// </summary>
        private AloneBet _AloneBet_;

        [System.Xml.Serialization.XmlIgnore]
        public AloneBet Alone
        {
            get => _AloneBet_;
            set => _AloneBet_ = value;
        }
    }
}
