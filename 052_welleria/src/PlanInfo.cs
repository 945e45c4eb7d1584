/*
 * Defines a lottery betting plan that watches one finishing position per group. When the number
 * drawn there matches a configured trigger, it bets that same number on the positions where a
 * chosen set of other numbers came up. PlanInfo holds the settings and is saved and restored as
 * XML through GetConf and the SetConf overloads. It builds bets through a lazily created
 * Template_GroupAlone, which calls back into CreateBetContent for bet text and, when
 * ExpandInfo.SameCutMoney is on, into GetMoney for stakes.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;



namespace welleria
{
    public class PlanInfo : IPlanBet
    {
        #region  IPlan 成员
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Each read builds a new UC_PlanConf initialized for PK10 and replaces the one held in
            // UC_Control_, so callers get a fresh control rather than a shared one.
            get {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        public string R_PlanGUID { get { return "{24214B0C-C8F5-423B-9768-6AC440E19B5C}"; } }
        public string R_PlanName { get { return "开某投某寻号码"; } }
        public string R_Versions { get { return "1.0"; } }
        public Int32 S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// Serializes the whole plan to XML. Members marked XmlIgnore, such as the group list view,
        /// the tools and the per-rule money state, are left out.
        /// </summary>
        public string GetConf()
        {
            string Conf = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return Conf;

        }
        /// <summary>
        /// Merges another plan's settings into this one. Scalar settings are overwritten, while
        /// groups are matched by S_GroupName and updated in place, so runtime-only group state such
        /// as SameCutMoney and LastBetListStr survives. Groups found only in the incoming plan are
        /// appended, and groups found only here are kept.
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




            //-----------------此处是扩展
            if (ExpandInfo == null)
            {
                // This guarantees ExpandInfo is non-null after the call, even when neither plan
                // had one.
                ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
            {
                ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }

            //设置组信息 不覆盖注单内容
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.LoationIndex = item.LoationIndex;
                    // A new list is built, but its LoationInfo entries are the same objects as in
                    // the incoming group.
                    group.OpenNumToFindNum = new List<LoationInfo>(item.OpenNumToFindNum);

                    group.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    group.GroupIndex = item.GroupIndex;
                }
                else
                {
                    ListGroup.Add(item);
                }

            }

        }
        /// <summary>
        /// Deserializes into a fresh PlanInfo. With Initialize true, that object is returned as is
        /// and this instance is untouched. Otherwise its settings are merged into this instance,
        /// and the deserialized object is still what is returned. A null from deserialization is
        /// passed straight back.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            {
                return info;
            }

            //如果为 true 则为初始化加载 应用上次对象
            if (Initialize)
            {
                return info;
            }
            else
            {
                //是否是选择应用 则检查信息
                if (info.R_PlanName != this.R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return info;
                }
                SetConf(info);

            }

            return info;



        }
        #endregion



        string S_Index_;

        /// <summary>
        /// 方案ID 可以用方案名称做基础
        /// </summary>
        public string S_Index
        {
            get
            {
                // A blank or whitespace id falls back to a fixed default name, so the getter never
                // returns null, even when nothing was set or loaded.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案039";
                }
                else
                    return S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }
        /// <summary>
        /// 方案投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 投注方法 奇偶冠
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 赢了指定金额停止
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 输了制定金额停止
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {

            // Returns a new list on each read, empty when ListGroup is null, so adding to it does
            // not change the plan's groups. ListGroup is the member that gets serialized.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 方案组的组分配
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        GameTools Tools_;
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
        public double MarkMoney { get; set; }

        Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 获取出注注单
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callbacks are wired only on the first call. Whether GetMoney is
            // hooked depends on SameCutMoney at that moment, so toggling the option later does not
            // change an existing template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();

                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);

                if (ExpandInfo != null && ExpandInfo.SameCutMoney)
                {
                    TemplatePlan.OnGetMoney = new delegateGetBetMoney(GetMoney);
                }

            }

            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 获取分组金额
        /// </summary>
        /// <param name="planItem">游戏结果对象</param>
        /// <param name="group">组对象</param>
        /// <returns></returns>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast throws for any IPlanGroup that is not a PlanGroup.
            PlanGroup g = (PlanGroup)group;
            string Mothor = "获取金额";


            if (ExpandInfo != null && ExpandInfo.SameCutMoney)
            {
                if (g.SameCutMoney == null)
                {
                    g.SameCutMoney= new Dictionary<string, Struct_InWinContentCutMode>();
                }
                //----按输赢状态分割金额---------
                //获取开奖号码指定位置的号码
                int openNum = planItem.WinningNums[g.LoationIndex - 1];
                //遍历位置信息组
                var location = g.OpenNumToFindNum.Find(a => a.openNum == openNum);

                // WinningNums is indexed from zero, while LoationIndex counts from one. With
                // LoationIndex 1 and a draw of 10,1,2,8,3,7,5,9,4,6, openNum is 10. Only the first
                // rule with openNum 10 is taken, and if it is disabled or absent the stake is 0.
                if (location !=null && location.OpenState)
                {

                    // Each distinct FindNums set gets its own money progression, keyed by its
                    // numbers joined with commas (for example 2,8,4). On first use it is seeded
                    // from the group's BetMoney settings.
                    string key= Class_tools.Tu_string.JoinList(location.FindNums, ",", -1);
                    if (!g.SameCutMoney.ContainsKey(key))
                    {
                        var betmoney = new Struct_InWinContentCutMode();
                        betmoney.SetConf(g.PlanInfo.BetMoney, false);
                        g.SameCutMoney.Add(key, betmoney);
                    }

               
                    // The previous draw's outcome belongs to the progression that placed the last
                    // bet, not to the current key, so it is recorded there. LastGetIsSetWin stops
                    // it being recorded twice before that progression bets again.
                    if (!string.IsNullOrWhiteSpace(g.LastBetListStr)&& !g.SameCutMoney[g.LastBetListStr].LastGetIsSetWin)
                    {
                        g.SameCutMoney[g.LastBetListStr].LastIsWin = planItem.LastIsWin;
                        g.SameCutMoney[g.LastBetListStr].LastGetIsSetWin = true;
                    }



                    // The stake calculation reads O_LastIsWin from the group, so it is temporarily
                    // set to this key's own last result and restored afterwards.
                    bool originalOpenState= g.PlanInfo.O_LastIsWin;


                    g.PlanInfo.O_LastIsWin = g.SameCutMoney[key].LastIsWin;
                    double GeMoney = Class_tools.Tu_string.TryParseDouble(g.SameCutMoney[key].GetMoney(this, g, planItem));
                    g.PlanInfo.O_LastIsWin = originalOpenState;
                    // The key's progression becomes the group's BetMoney, and the key is
                    // remembered so the next draw's outcome is credited to it.
                    g.PlanInfo.BetMoney = g.SameCutMoney[key];
                    g.SameCutMoney[key].LastGetIsSetWin = false;
                    g.LastBetListStr = key;
                    return GeMoney;
                }
                return 0;
            }
            else
            {
                // Without per-rule splitting, the group's single progression computes the stake
                // from the overall last result and the game index.
                return Class_tools.Tu_string.TryParseDouble(g.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));

            }
        }
        /// <summary>
        /// Builds bet texts made of a position name, a space, then the trigger number. Per the help
        /// text, a draw of 10,1,2,8,3,7,5,9,4,6 with a rule of 10 finding 2,8,4 yields bets on
        /// third, fourth and ninth place with 10. Unlike GetMoney, every enabled matching rule
        /// contributes.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup g = (PlanGroup)group;
            string Mothor = S_Index + "取指定位置号码";

            List<string> listexwin = new List<string>();

            int openNum = planItem.WinningNums[g.LoationIndex - 1];
            //遍历位置信息组
            foreach (var location in g.OpenNumToFindNum)
            {//设置条件 开出指定号码 寻找指定号码 对指定位置进行投注
                if (location.OpenState && location.openNum == openNum)
                {
                  List<int> locations=  GameTools.GetNumsApperLocation(planItem.WinningNums, location.FindNums);
                    foreach (int item2 in locations)
                    {
                        string chinese = GameTools.GetLocationChinese(S_GameType, item2);
                        listexwin.Add(chinese + " " + openNum);
                    }
                 
                }
            }

            return listexwin;
        }

        /// <summary>
        /// 系统帮助
        /// </summary>
        public string Help()
        {
            // Shows the usage text in a message box and returns an empty string.
            MessageBox.Show("指定一个名次,投注目标号码就是该名次出现的号码,然后设置条件出现某号码寻找指定号码出现的位置,然后将目标号码投注到该位置上..\r\n" +
                            " 比如上期 开出10,1,2,8,3,7,5,9,4,6 设定条件 第一名 开出号码10 寻找2,8,4  哪么会投注:第三名10,第四名10,第九名10");
            return "";
        }

        /// <summary>
        /// 是否开启
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 方案盈利金额是否停止
        /// </summary>
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        private string O_LastBetDataResultGameIndex { get; set; }
        /// <summary>
        /// 重置组投注金额 返回重置之前的总投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {

            double ToMoney = 0;
            // Only the progression each group currently holds as BetMoney is reset. Other entries
            // in SameCutMoney keep their state.
            foreach (var g in ListGroup)
            {
                g.PlanInfo.BetMoney.ResetContent();
            }
            return ToMoney;
        }

        public BetPlanType R_PlanType { get { return BetPlanType.组合投注方案; } }

		public List<GameType> R_SupportGame
		{
			// A new list is returned on each read.
			get{ return new List<GameType>() { GameType.PK10, GameType.FTPK10, GameType.JSC };}
		}

		GameType S_GameType_;
		public GameType S_GameType
		{
			get{ return S_GameType_;}
			set{ S_GameType_= value; }
		}
    }










    /// <summary>
    /// One watched position with its trigger rules. PlanInfo, GroupIndex, LoationIndex and
    /// OpenNumToFindNum are saved, while SameCutMoney and LastBetListStr are runtime state that
    /// GetMoney rebuilds after loading.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {


        public Struct_PlanGroup PlanInfo { get; set; }

        public Int32 GroupIndex { get; set; }
        //查找位置
        public Int32 LoationIndex { get; set; }
        // 开出号码 查找号码
        public List<LoationInfo> OpenNumToFindNum { get; set; }

        /// <summary>
        /// 根据当局彩果开出的哪个位置的号码 作为覆盖金额依据
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, Struct_InWinContentCutMode> SameCutMoney { get; set; }

        [XmlIgnore]
        public string LastBetListStr { get; set; }



    }





/// <summary>
/// One trigger rule. When openNum is drawn at the group's position and OpenState is on, the
/// positions of FindNums in the same draw become bet targets.
/// </summary>
public class LoationInfo
    {
        public bool OpenState { get; set; }

        public Int32 openNum { get; set; }

        public List<int> FindNums { get; set; }
    }
}
