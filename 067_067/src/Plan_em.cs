/*
 * PlanInfo is one betting plan: its settings, which it saves and loads as XML, and a list of
 * PlanGroup entries that each hold a fund pool. GetConf serializes the public read-write
 * properties. SetConf(string, bool) deserializes a new PlanInfo and, unless it is only
 * initializing, copies it into this instance through SetConf(PlanInfo), which matches groups by
 * group name. GetBetData creates a Template_GroupAlone once, sets CreateBetContent as its
 * OnCreateBetContent handler and hands the work to it. CreateBetContent turns a group's Pond into
 * "entry$stake" strings. When InputServer is on, GetBetData also sends the result through the SOAP
 * client's AddBet.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;
using System.Xml.Serialization;
using _067_模拟不理智.EvvoRia;

namespace _067_模拟不理智
{
    public class PlanInfo : IPlanBet
    {
        #region   自定义变量
        /// <summary>
        /// Starts as "067". It is serialized through S_Index, so SetConf replaces it with the
        /// loaded value.
        /// </summary>
        private string S_Index_ = "067";

        /// <summary>
        ///  同步服务器客户端
        /// </summary>
        EvvoRia.DataBetServerSoapClient fy = new EvvoRia.DataBetServerSoapClient();
        #endregion

        /// <summary>
        /// UC_Control
        /// </summary>
        OpenForYouyi.I_UC_control UC_Control_;
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf for ssc and overwrites
                // UC_Control_, so two reads return two different controls.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.ssc);

                return UC_Control_;
            }
        }
        /// <summary>
        /// 投注方案所支持的游戏
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        { get { return new List<GameType>() {  GameType.ssc }; } }
        /// <summary>
        /// 纠错游戏
        /// </summary>
        GameType d;
        /// <summary>
        /// 纠错游戏
        /// </summary>
        public GameType S_GameType
        {
            // CreateBetContent passes this value to GameTools.FreedBetFomat, and SetConf copies it
            // from the loaded configuration.
            get
            {
                return this.d;
            }
            set
            {
                this.d = value;
            }
        }
        /// <summary>
        /// 方案唯一id
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        { get { return "{2DD66F13-6489-4677-B40E-DA106B5E2999}"; } }
        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        { get { return "模拟不理智"; }

        }
        /// <summary>
        /// 方案类别
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        { get { return BetPlanType.模拟; }

        }
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index {
            get
            {
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }
        /// <summary>
        /// 方案版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        { get { return "1.2"; } }
        /// <summary>
        /// 监控的游戏
        /// </summary>
        int f;
        /// <summary>
        /// 监控的游戏
        /// </summary>
        public  int S_MonitorGameIndex {
            get
            {
                return this.f;
            }
            set
            {
                this.f = value;
            }
        }

        PlanExpandInfo g;
        /// <summary>
        /// 方案扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return this.g;
            }
            set
            {
                this.g = value;
            }
        }

        /// <summary>
        /// 获取方案配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // XmlSerializer writes only public read-write members without [XmlIgnore]. The fixed
            // R_ values, WinningStop, S_lastBetDataResult and Tools are left out, while ListGroup,
            // ExpandInfo and the money settings are saved.
            string returnStr=Class_Serialize.XmlSerializeObject(this);

           
            return returnStr;
        }
        /// <summary>
        /// 投注模式
        /// </summary>
        BetPlanMode h;
        /// <summary>
        /// 投注模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get
            {
                return this.h;
            }
            set
            {
                this.h = value;
            }
        }
        /// <summary>
        /// 齐齐滚配置
        /// </summary>

        QiQiGunConf i;
        /// <summary>
        /// 齐齐滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return this.i;
            }
            set
            {
                this.i = value;
            }
        }
        /// <summary>
        /// 方案设置中赢取钱数后停止投注
        /// </summary>

        double j;
        /// <summary>
        /// 方案设置中赢取钱数后停止投注
        /// </summary>
        public double S_GetMoneyEnd
        {
            get
            {
                return this.j;
            }
            set
            {
                this.j = value;
            }
        }
        /// <summary>
        /// 方案设置中输掉金额后停止投注
        /// </summary>

        double k;
        /// <summary>
        /// 方案设置中输掉金额后停止投注
        /// </summary>
        public double S_LostMoneyEnd
        {
            get
            {
                return this.k;
            }
            set
            {
                this.k = value;
            }
        }
        /// <summary>
        /// 方案组
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        { get {
                // A null ListGroup yields an empty list, so callers can enumerate without a null
                // check. Otherwise ToList returns a new list that holds the same group objects.
                if (ListGroup == null)
                {
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                return  ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            } }
        /// <summary>
        /// 开奖记录
        /// </summary>

        bool l;
        /// <summary>
        /// 开奖记录
        /// </summary>
        public bool S_OpenState
        {
            get
            {
                return this.l;
            }
            set
            {
                this.l = value;
            }
        }


        /// <summary>
        /// 输赢平后停止投注  内存中用
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return this.m;
            }
            set
            {
                this.m = value;
            }
        }
        /// <summary>
        /// 上次方案投注序列
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return this.n;
            }
            set
            {
                this.n = value;
            }
        } private Dictionary<string, List<StructY.Struct_UserBet>> n;

        /// <summary>
        /// 输赢平后停止投注  内存中用
        /// </summary>

        bool m;
        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<StructY.Struct_UserBet>> GetBetData(StructY.Struct_PlanItem planItem)
        {
           
            // The template is created and its handler attached only on the first call. Later calls
            // reuse the same template.
            if (this.TemplatePlan== null)
            {
                this.TemplatePlan=new OpenForYouyi.Template.Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            Dictionary<string, List<StructY.Struct_UserBet>> returnDic = this.TemplatePlan.GetBetData(planItem, this);

            // Uploads happen only when InputServer is set and planItem.IsStatistics is false.
            // Statistics runs still return their data but send nothing.
            if (this.InputServer && !planItem.IsStatistics)
            {
                var inputSer = new List<string>();
                foreach (var r in returnDic)
                {
                    r.Value.ForEach(a =>
                    {
                        if (Tu_string.NotNullOrWhite(a.BetContet))
                        {
                            // Skips entries with empty or whitespace BetContet. For the rest it
                            // trims the result of Tu_string.GetLeft_k on the content with "@",
                            // then appends "$" and BetMoney.
                            string one = Tu_string.GetLeft_k(a.BetContet, "@").Trim() + "$" + a.BetMoney;
                            inputSer.Add(one);
                        }
                    });
                }
                // When nothing qualifies, the server is not called at all.
                if (inputSer.Count > 0)
                {
                    // serverUser is used only if it is neither empty nor whitespace.
                    string user = "demo_user";
                if (Tu_string.NotNullOrWhite(serverUser)) {
                   user = serverUser;
                }
                   // The arguments follow the field order of AddBetRequestBody: addkey, betUser,
                   // betKey, gameIndex, betContet_a. The last one is every collected entry joined
                   // with commas.
                   string a = this.fy.AddBet("YOUR_ADD_KEY", user, "YOUR_BET_KEY", planItem.GameIndex, Tu_string.JoinList(inputSer, ","));
                    Tu_System.log(LogRank.Warning, "[{0}] 上传结果:" + inputSer, "同步服务器");
                }
            }

            return returnDic;
        }
        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            // The group must be a PlanGroup. Any other IPlanGroup implementation makes this cast
            // throw InvalidCastException.
            PlanGroup item = (PlanGroup)group;
            List<string> returnStr = new List<string>();  
            // A pool below 1 counts as exhausted. It is set to 0 and the group returns no bets.
            if (item.Pond < 1)
            {
                item.Pond = 0;
                return returnStr;
            }
            // The group bets only if FreedBetFomat returns a non-empty list. Otherwise the empty
            // list is returned and Pond is left as it was.
            List<string> numArr = GameTools.FreedBetFomat(this.S_GameType, planItem.WinningNums, item.BetContent.ToArray());
                if (numArr != null && numArr.Count > 0)
                {
                    // The rounded MarkMoneySum from the winning report is added to the pool before
                    // it is split, so the result of the last round feeds this one.
                    item.Pond += Math.Round(planItem.WinningReport.MarkMoneySum);
                    List<string> arr = new List<string>();
                    // With MaxBetNum above 0, that many random picks are drawn, and the same entry
                    // can be drawn more than once. The Distinct below can then leave fewer: for
                    // example, 5 picks from 3 entries end as at most 3.
                    if (this.MaxBetNum > 0)
                    {
                        for (int j = 0; j < this.MaxBetNum; j++)
                        {
                            arr.Add(Tu_string.ListGetRandomOne(numArr));
                        }
                    }
                    else
                    {
                        arr = new List<string>(numArr);
                    }
               
                    arr = arr.Distinct().ToList();    //去重
                // The stake for each entry is the rounded pool divided evenly: Pond 100 over 4
                // entries gives 25.
                double oneMoney = Math.Round(item.Pond) / arr.Count;
                // When the even stake is below MinMoney, the list is rebuilt with
                // round(Pond/MinMoney) random picks so each stake comes close to MinMoney. Pond
                // 100, MinMoney 30 and 4 entries gives 25, so 3 picks are made and each gets
                // 33.33. There is no Distinct here, so an entry may repeat. Math.Round rounds
                // halves to even, so 2.5 becomes 2.
                if (oneMoney < item.MinMoney)  //格式化一下,让它投注效果好一点
                {
                    if (Math.Round(item.Pond / item.MinMoney) > 0)
                    {
                        arr = new List<string>();
                        for (int j = 0; j < Math.Round(item.Pond / item.MinMoney); j++)
                        {
                            arr.Add(Tu_string.ListGetRandomOne(numArr));
                        }
                        oneMoney = Math.Round(item.Pond) / arr.Count;
                    }
                }
                // If the stake is still too small and MaxGetMoneyCut is above 1, one cut is used
                // up, Pond goes back to Pond_Old, and the stake is worked out again without
                // rounding. For example, Pond_Old 200 over 3 entries gives 66.67.
                if (oneMoney < item.MinMoney && item.MaxGetMoneyCut > 1)
                {
                    item.MaxGetMoneyCut--;
                    item.Pond = item.Pond_Old;
                    oneMoney = item.Pond / arr.Count;
                }
                else if (item.Pond < 1)
                {
                    item.Pond = 0;
                    return returnStr;
                }

                // oneMoney does not change inside the loop, so the MinMoney check either fires on
                // the first entry or never.
                foreach (string a in arr)
                {
                    if (oneMoney < item.MinMoney) //放弃投注
                    {
                        // When MinMoneyGvieUp is off, the whole pool goes on one random entry.
                        // When it is on, the pool is zeroed and no bet is returned. The loop ends
                        // in both cases.
                        if (!this.MinMoneyGvieUp)
                        {
                            returnStr.Add(Tu_string.ListGetRandomOne(arr) + "$" + item.Pond);
                        }
                        else
                        {
                            item.Pond = 0;
                        }
                        break;
                    }
                    // Each line has the form "entry$stake", for example "3$25".
                    returnStr.Add(a + "$" + oneMoney);
                }
            }
            return returnStr;
        }
        /// <summary>
        /// Set lazily in GetBetData. It is not a public property, so it is never serialized.
        /// </summary>
        Template.Template_GroupAlone TemplatePlan;

        /// <summary>
        /// 重置各组投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // The result is always 0. The method only calls ResetContent on each group's BetMoney,
            // and it needs ListGroup to be non-null.
            double returnMoney = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return returnMoney;
        }

        /// <summary>
        /// 监控的方案组
        /// </summary>

        private List<PlanGroup> o;

        /// <summary>
        /// 监控的方案组
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get
            {
                return this.o;
            }
            set
            {
                this.o = value;
            }
        }

       
        GameTools p;

        /// <summary>
        /// This private property backs Tools. Being private, it is not serialized.
        /// </summary>
        GameTools Tools_
        {
            get
            {
                return this.p;
            }
            set
            {
                this.p = value;
            }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first read. Tools is [XmlIgnore], so the instance is never saved or
                // loaded.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        ///  有最低赔付金额时，所有组0投的组，放弃投注
        /// </summary>

        bool q;
        /// <summary>
        ///  有最低赔付金额时，所有组0投的组，放弃投注
        /// </summary>
        public bool MinMoneyGvieUp
        {
           
            get
            {
               
                return this.q;
            }
            set
            {
                this.q = value;
               
            }
        }
        /// <summary>
        /// 一次投几个数，为0时不限制
        /// </summary>

        int r;
        /// <summary>
        /// 一次投几个数，为0时不限制
        /// </summary>
        public int MaxBetNum
        {
            get
            {
                return this.r;
            }
            set
            {
                this.r = value;
            }
        }
        /// <summary>
        /// 记录上传到服务器
        /// </summary>

        bool s;
        /// <summary>
        /// 记录上传到服务器
        /// </summary>
        public bool InputServer
        {
            get
            {
                return this.s;
            }
            set
            {
                this.s = value;
            }
        }
        /// <summary>
        /// 服务器用户
        /// </summary>

        string t;
        /// <summary>
        /// 服务器用户
        /// </summary>
        public string serverUser
        {
            get
            {
                return this.t;
            }
            set
            {
                this.t = value;
            }
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
           
            // Scalar settings are copied directly from the loaded plan.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo into the existing instance, and one is created
            // first if none exists. A null ExpandInfo in the loaded plan leaves the current one as
            // it is.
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
            this.MinMoneyGvieUp = info.MinMoneyGvieUp;
            this.MaxBetNum= info.MaxBetNum;
            this.InputServer = info.InputServer;
            this.serverUser = info.serverUser;
            // The list is created before merging, so a first load starts with no groups.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            //固化方案参数
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName, and the first match wins. Groups only in this
                // instance stay; groups only in the loaded plan are added.
                var temp = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (temp != null)
                {
                    // A matched group is updated in place, keeping its object identity. BetContent
                    // gets a new list, so the loaded object's list is not shared.
                    temp.PlanInfo.SetConf(item.PlanInfo);
                    temp.BetContent = new List<string>(item.BetContent);
                    temp.MaxGetMoneyCut = item.MaxGetMoneyCut;
                    temp.Pond = item.Pond;
                    // Pond_Old stores the loaded pool. CreateBetContent restores Pond to this
                    // value when it uses up a cut.
                    temp.Pond_Old = item.Pond;
                    temp.MinMoney = item.MinMoney;
                }
                else
                {
                    // An unmatched loaded group is added as the same object, with its Pond_Old set
                    // to its Pond.
                    item.Pond_Old = item.Pond;
                    ListGroup.Add(item);
                }
            }
        }

      
        /// <summary>
        /// 帮助
        /// </summary>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml">目标结构</param>
       
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // The deserialized object replaces the fresh instance. The result can be null, and it
            // is returned unchanged in that case.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            { return info; }
            // When Initialize is true, the loaded plan is returned without touching this instance.
            if (Initialize)
            {
                return info;
            }

            // The loaded plan is applied only when its name matches. Otherwise a message is shown
            // and nothing is copied.
            if (info.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // The settings are copied into this instance, but the method returns the loaded
            // object, not this.
            this.SetConf(info);
            return info;
        }
    }
    /// <summary>
    /// 投注结构对象
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        /// <summary>
        /// 方案结果对象
        /// </summary>

        OpenForYouyi.StructY.Struct_PlanGroup v;

        /// <summary>
        /// 方案结果对象
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            // SetConf matches groups by this structure's S_GroupName, and ResetBetMoney resets its
            // BetMoney.
            get
            {
                return this.v;
            }
            set
            {
                this.v = value;
            }
        }
        /// <summary>
        /// 投注内容
        /// </summary>
        public List<string> BetContent { get; set; }
        /// <summary>
        /// 硬盘中所配置的让子
        /// </summary>
        public int MaxGetMoneyCut { get; set; }
        /// <summary>
        /// 资金池
        /// </summary>
        public double Pond { get; set; }
        /// <summary>
        /// 上次把注定内存里，计算让子后降低了，资金池被扣减了，可能会再次投注，保存上次扣减的值
        /// </summary>
        public double Pond_Old { get; set; }
        /// <summary>
        /// 最低赔付金额
        /// </summary>
        public double MinMoney { get; set; }
    }
}
