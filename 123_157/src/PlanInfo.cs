/*
 * Defines a number-mode betting plan for the PK10UFO game that bets on numbers which repeated at
 * the same position in two consecutive draws. GetBetData passes each request to a lazily built
 * Template_GroupAlone, which calls back into CreateBetContent with a group. That method keeps
 * runtime state on each PlanGroup across calls: recent draws, tracked numbers, and one
 * money-management object per number. A number is dropped once it appears at a bet location.
 * Settings round-trip as XML: GetConf serializes the instance, and SetConf deserializes a string
 * and merges the result into the live instance, matching groups by name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using OpenForYouyi.窗口;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace _157_对子投注位置_不新增
{
    public class PlanInfo : IPlanBet
    {

        /// <summary>方案界面</summary>
        I_UC_control UC_Control_;
        /// <summary>
        /// Default auto-number, kept until S_Index is assigned, for example by SetConf copying it
        /// from a loaded configuration.
        /// </summary>
        string S_Index_ = "方案157";
        /// <summary>
        /// Backing fields for the properties below; only the public, non-XmlIgnore properties take
        /// part in the XML configuration.
        /// </summary>
        GameType f;
        int g;
        PlanExpandInfo h;
        BetPlanMode i;
        QiQiGunConf j;
        double k;
        double l;
        bool m;
        bool o;
        Dictionary<string, List<Struct_UserBet>> p;
        List<PlanGroup> q;
        GameTools r;
        Template_GroupAlone s;

        /// <summary>方案界面</summary>
        public I_UC_control UC_Control { get { UC_Control_ = new UC_PlanConf(); UC_Control_.initialize(GameType.PK10UFO); return UC_Control_; } }
        /// <summary>支持游戏列表</summary>
        [System.Xml.Serialization.XmlIgnore] public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.PK10UFO }; } }
        /// <summary>游戏类型</summary>
        public GameType S_GameType { get => f; set => f = value; }
        /// <summary>方案ID</summary>
        [System.Xml.Serialization.XmlIgnore] public string R_PlanGUID { get { return "{D6C02A03-7F35-4375-8872-9BC5C5D85D13}"; } }
        /// <summary>方案名称ID</summary>
        [System.Xml.Serialization.XmlIgnore] public string R_PlanName { get { return "对子投注位置_不新增"; } }
        /// <summary>方案的类型</summary>
        [System.Xml.Serialization.XmlIgnore] public BetPlanType R_PlanType { get { return BetPlanType.NumberMode; } }
        /// <summary>自动编号</summary>
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        /// <summary>方案的版本号</summary>
        [System.Xml.Serialization.XmlIgnore] public string R_Versions { get { return "1.1"; } }
        /// <summary>监控游戏ID</summary>
        public int S_MonitorGameIndex { get => g; set => g = value; }
        /// <summary>扩展信息</summary>
        public PlanExpandInfo ExpandInfo { get => h; set => h = value; }

        /// <summary>得到界面配置</summary>
        public string GetConf()
        {
            // Properties marked XmlIgnore (constants, Tools, WinningStop, last bet data) are left
            // out, so the XML holds settings and groups but not runtime tracking.
            string Conf = Class_Serialize.XmlSerializeObject(this);
            return Conf;
        }
        /// <summary>点击方式</summary>
        public BetPlanMode S_PlanMode { get => i; set => i = value; }
        /// <summary>组合生成</summary>
        public QiQiGunConf S_QQGconf { get => j; set => j = value; }
        /// <summary>本方案盈利额度</summary>
        public double S_GetMoneyEnd { get => k; set => k = value; }
        /// <summary>方案止损额度</summary>
        public double S_LostMoneyEnd { get => l; set => l = value; }
        /// <summary>方案小组列表</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Hands out a copy, so adding or removing entries in the returned list does not
                // change ListGroup; a null ListGroup yields an empty list.
                if (ListGroup == null) { return new List<IPlanGroup>(); } else return new List<IPlanGroup>(ListGroup);
            }
        }
        /// <summary>点击LED开启方案</summary>
        public bool S_OpenState { get => m; set => m = value; }

        /// <summary>禁止因为中出现过而投注</summary>
        [System.Xml.Serialization.XmlIgnore] public bool WinningStop { get => o; set => o = value; }
        /// <summary>上一次的投注记录</summary>
        [System.Xml.Serialization.XmlIgnore] public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => p; set => p = value; }
        /// <summary>方案小组列表</summary>
        public List<PlanGroup> ListGroup { get => q; set => q = value; }
        /// <summary>工具类</summary>
        GameTools Tools_ { get => r; set => r = value; }
        /// <summary>工具类</summary>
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
        /// <summary>模板,获得投注内容</summary>
        Template_GroupAlone TemplatePlan { get => s; set => s = value; }
   
        /// <summary>获得投注内容</summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created on first use and wired to CreateBetContent, which it calls
            // to produce the bet lines for a group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        ///<summary>创建投注内容</summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var FunctionalName = "创建投注内容"; try
            {
                PlanGroup itemGroup = (PlanGroup)group;
                List<string> betList = new List<string>();
                List<Struct_WinningLogInfo> winhistory = itemGroup.Winhistory;
                // Loads recent draw records into the group's Winhistory, passing 3 and descending
                // order, so First() is the latest draw. On failure the group gets null, meaning no
                // content this time.
                if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winhistory, 3, true, SortOrder.Descending))
                {
                    return null;
                }
                itemGroup.Winhistory = winhistory;
                // ApperNum and Dic_Money are XmlIgnore, so they are null after loading a
                // configuration. They are created here and then carry state from one draw to the
                // next.
                if (itemGroup.ApperNum == null)
                {
                    itemGroup.ApperNum = new List<int>();
                }
                if (itemGroup.Dic_Money == null)
                {
                    itemGroup.Dic_Money = new Dictionary<int, Struct_InWinContentCutMode>();
                }
                //得到实际开奖号码的位置数字
                var loactionNums = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.BetLocation);
                //删除投注资金管理中已经存在KEY的位置
                loactionNums.ForEach(a => { itemGroup.ApperNum.Remove(a); itemGroup.Dic_Money.Remove(a); });
                // With WinningStop set, no new numbers are tracked, but numbers already in
                // ApperNum are still bet below.
                if (!WinningStop)
                {
                    //遍历需要开的位置
                    foreach (var item in itemGroup.SelectIndex)
                    {
                        //如果本次位置的号码是连出[比较第1期]
                        if (itemGroup.Winhistory.First().GameNum[item - 1] == itemGroup.Winhistory[1].GameNum[item - 1])
                        {
                            // Example: SelectIndex holds 2, and the latest and previous draws both
                            // have 5 at index 1, so 5 is tracked. Winhistory needs at least two
                            // records for this comparison.
                            int v = itemGroup.Winhistory[1].GameNum[item - 1];
                            //成功存储已经出现
                            if (!itemGroup.ApperNum.Contains(v))
                            {
                                itemGroup.ApperNum.Add(v);
                            }
                        }
                    }
                }
                if (itemGroup.ApperNum.Count > 0)
                {
                    //如果方案资金的字典中不存在出现的号码,则新增字典
                    itemGroup.ApperNum.ForEach(a =>
                    {
                        // Each tracked number gets its own Struct_InWinContentCutMode seeded from
                        // the group's BetMoney, so stake progressions run independently per
                        // number. An existing entry keeps its progression.
                        if (!itemGroup.Dic_Money.ContainsKey(a))
                        {
                            Struct_InWinContentCutMode itemCut = new Struct_InWinContentCutMode();
                            itemCut.SetConf(itemGroup.PlanInfo.BetMoney, true);
                            itemGroup.Dic_Money.Add(a, itemCut);
                        }
                    });
                    // moneyIndex is 1-based and counts tracked numbers, not lines, so all
                    // locations for one number share the same index.
                    int moneyIndex = 0;
                    itemGroup.ApperNum.ForEach(n =>
                    {
                        moneyIndex++;
                        //存储的有号码
                        double moneys = Tu_string.TryParseDouble(itemGroup.Dic_Money[n].GetDisposeLoation(false, planItem.GameIndex), false);
                        foreach (var itemLoacation in itemGroup.BetLocation)
                        {
                            var locationChn = GameTools.GetLocationChinese(this.S_GameType, itemLoacation);
                            // Example: BetLocation [1,2], ApperNum [3,7] gives four lines: number
                            // 3 at both locations tagged {1}, then number 7 tagged {2}. Each line
                            // reads location name, space, number, "$" stake, and the index in
                            // braces.
                            betList.Add(locationChn + " " + n + "$" + moneys + "{" + moneyIndex + "}");
                        }
                    });
                }
                return betList;
            }
            catch (Exception Err)
            {
                // Logs the error with the game, issue and group context, then rethrows, so the
                // caller still sees the failure.
                Log.SetError(Err,planItem.GameType, planItem.Issue, planItem.PlanItemIndex, this.S_Index, FunctionalName, group.PlanInfo.S_GroupGUID, group.PlanInfo.S_GroupName, group.PlanInfo.IssueAddMaxCount);
                throw Err;
            }
        }
        /// <summary>设置并且得到投注金额</summary>
        /// <returns>返回投注金额</returns>
        public double ResetBetMoney()
        {
            // num starts at 0.0 and the loop does not change it, so the returned value is 0.0; the
            // work is resetting each group's BetMoney content.
            double num = 0.0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return num;
        }
    
        /// <summary>设置配置</summary>
        /// <param name="confXml">配置XML</param>
        /// <param name="Initialize">是否仅初始化</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo conf = new PlanInfo();
            // Deserializes into a separate instance, leaving this one untouched until the checks
            // pass. A null result is returned as is.
            conf = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, conf);
            if (conf == null) { return conf; }
            // With Initialize set, the parsed object is returned without being merged into this
            // instance.
            if (Initialize) { return conf; }
            // On a plan-name mismatch, a message is shown and the parsed object is returned
            // unapplied.
            if (conf.R_PlanName != R_PlanName) { MessageBox.Show("不可以在不同方案之间保存!"); return conf; }
            // Merges the parsed settings into this instance. The method returns the parsed object,
            // not this.
            SetConf(conf);
            return conf;
        }
        /// <summary>设置配置</summary>
        /// <param name="info">方案配置信息</param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and only when the
            // incoming one is non-null.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) { ExpandInfo = new PlanExpandInfo(); }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;

            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            //恢复所有小组
            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. Matching groups keep their runtime
                // Winhistory, ApperNum and Dic_Money, while their settings are refreshed.
                var listGroupN = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (listGroupN != null)
                {
                    listGroupN.PlanInfo.SetConf(item.PlanInfo);
                    // Fresh lists are made so this group does not share its list instances with
                    // the incoming configuration.
                    listGroupN.SelectIndex = new List<int>(item.SelectIndex);
                    listGroupN.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    // An unmatched incoming group is added as the same object, not a copy.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>帮助信息</summary>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助"); return "";
        }
       
    }

    /// <summary>
    /// Holds one group's settings and the runtime state that CreateBetContent updates between
    /// draws.
    /// </summary>
    [System.Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Backing fields; w, x and y back XmlIgnore properties and so are not saved with the
        /// configuration.
        /// </summary>
        Struct_PlanGroup t;
        List<int> u;
        List<int> v;
        List<Struct_WinningLogInfo> w;
        List<int> x;
        Dictionary<int, Struct_InWinContentCutMode> y;

        /// <summary>小组界面</summary>
        public Struct_PlanGroup PlanInfo { get => t; set => t = value; }
        /// <summary>选择的位置（ 1,2,3,4,5）</summary>
        public List<int> SelectIndex { get => u; set => u = value; }
        /// <summary>投注的位置（ 1,2,3,4,5,6,7,8,9,10）</summary>
        public List<int> BetLocation { get => v; set => v = value; }
        /// <summary>中奖记录</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => w; set => w = value; }
        /// <summary>出现的中奖号码</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<int> ApperNum { get => x; set => x = value; }
        /// <summary>出现的中奖号码的投注方案</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<int, Struct_InWinContentCutMode> Dic_Money { get => y; set => y = value; }
    }
}
