/*
 * Builds bets for a rule-based plan that follows runs of identical outcomes in recent draws.
 * GetBetData hands the plan to a group template that calls back CreateBetContent. That callback
 * refreshes a group's last 50 draws, gets the qualifying runs from GetCl, orders them, and bets
 * the run at the group's TopIndex rank or its opposite. Settings round-trip as XML through GetConf
 * and SetConf, and SetConf merges groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi.Template;
using Class_tools;

namespace 长龙规则投注_Plan
{
	/// <summary>
	/// 包含一个方案的所有公共信息
	/// </summary>
	public class PlanInfo : IPlanBet
    {
        private string S_Index_ = "方案086";
		
		//页面
		I_UC_control UC_Control_;
		/// <summary>
		/// Each read builds and initializes a new control for 极速赛车, whatever S_GameType holds, and
		/// replaces the stored field.
		/// </summary>
		public I_UC_control UC_Control
		{
			get
			{
				UC_Control_ = new UC_PlanConf();
				UC_Control_.initialize(GameType.极速赛车);
				return UC_Control_;
			}
		}

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.万分赛车, GameType.极速赛车, GameType.万分时时彩, GameType.北京赛车 };
            }
        }
        public GameType S_GameType { get; set; }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{1FBE4D45-38B1-4FA2-9AA4-B4571081320C}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "长龙下注";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get 
            {
                return BetPlanType.规则;
            }
        }

        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }
        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// Properties marked XmlIgnore are not written, including each group's LastBet and
        /// Winhistory, so that runtime state does not survive a save and load.
        /// </summary>
        public string GetConf()
        {
            string s = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return s;
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// Builds a new list on each read, and returns an empty list rather than null when
        /// ListGroup is null.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                {
                    return ListGroup.Select(p => p as IPlanGroup).ToList();
                }
            }
        }
        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public List<PlanGroup> ListGroup { get; set; }

        #region  字段 属性
        //赠送的这个工具类
        GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null) { Tools_ = new GameTools(); }
                return Tools_;
            }
        }

        /// <summary>
        /// 反向下注
        /// </summary>
        public bool Reverse { get; set; }

        /// <summary>
        /// Shortest run that GetCl keeps; a run of 3 draws is a candidate only when MinNum is 3 or
        /// less.
        /// </summary>
        public int MinNum { get; set; }
        public bool RemoveGuanYa { get; set; }
        /// <summary>
        /// 是否在盈利的时候继续增加投注
        /// </summary>
        public bool WinAdd { get; set; }

        Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 下注长龙反盘
        /// </summary>
        public bool backBet { get; set; }
        #endregion

        #region  创建投注内容

        /// <summary>
        /// 获取1组投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns>null=当前组不符合投注条件;empty=没有获取到投注内容;</returns>
        /// <remarks>尽量不要在方案中直接返回null;</remarks>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created and wired to CreateBetContent once per plan; later calls
            // reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string FullName = "创建内容";
            PlanGroup plan = group as PlanGroup;


            //获取游戏最近N期开奖记录 
            List<Struct_WinningLogInfo> win = plan.Winhistory;
            // Fetches the 50 newest draws, newest first, into the group's cached history by ref.
            // On failure null is returned, which the GetBetData contract reads as the group not
            // meeting betting conditions.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, plan.PlanInfo, ref win, 50, true, SortOrder.Descending))
            {
                return null;
            }
            plan.Winhistory = win;

            List<string> content = new List<string>();

            // With WinAdd on and a win last time, a copy of the stored bet is repeated unless
            // BetMoney.IsCutEnd is set. This runs after the refresh, so Winhistory stays current
            // either way.
            if (WinAdd && planItem.LastIsWin && plan.LastBet != null && !plan.PlanInfo.BetMoney.IsCutEnd)
            {
                //沿用上一次的投注内容
                return new List<string>(plan.LastBet);
            }

            //计算 长龙
            Dictionary<string, int> CL = GetCl(S_GameType, plan.Winhistory, MinNum);
            // Empty rather than null here means no content was found, not that the group is
            // ineligible.
            if (CL == null || CL.Count < 1)
            {
                Tu_System.log.Invoke(LogRank.Normal, "[{0}] 获取到的长龙数量为0", FullName);
                return content;
            }
            //排序 长龙
            List<KeyValuePair<string, int>> clOrder = CL.OrderByDescending(a => a.Value).ToList();
            // Keys are converted to simplified Chinese only for the match, so both script forms
            // are removed while the stored keys stay unchanged.
            if (RemoveGuanYa)//如果移除冠亚
            {
                //移除所有包含 冠亚 的
                clOrder.RemoveAll(a => Tu_string.ToSimplifiedChinese(a.Key).Contains("冠亚"));
            }
            // Runs are ordered longest first, and Reverse flips that order. Example: A=5, B=8, C=6
            // sort to B, C, A, so TopIndex 1 picks B, or A when reversed.
            if (this.Reverse)//如果反向下注
            {
                clOrder.Reverse();
            }

            //判断 长龙的数量
            if (plan.TopIndex > clOrder.Count)
            {
                Tu_System.log.Invoke(LogRank.Normal, "[{0}] 选择的名次大于 长龙数量.. ", FullName);
                return content;
            }
            // TopIndex is 1-based and maps to clOrder[TopIndex - 1]. With backBet the key is split
            // at its space into position label and outcome, and the opposite outcome is bet. Only
            // the six traditional-character outcomes below are mapped, so any other outcome leaves
            // content empty.
            if (backBet)
            {
                //添加反盘
                string leftStr = Tu_string.GetLeft_k(clOrder[plan.TopIndex - 1].Key, " ");
                string rightStr = Tu_string.GetRight_K(clOrder[plan.TopIndex - 1].Key, " ", false);
                //大小
                if (rightStr.Equals("大")) { content.Add(leftStr + " 小"); }
                if (rightStr.Equals("小")) { content.Add(leftStr + " 大"); }
                //单双
                if (rightStr.Equals("單")) { content.Add(leftStr + " 雙"); }
                if (rightStr.Equals("雙")) { content.Add(leftStr + " 單"); }
                //龙虎
                if (rightStr.Equals("龍")) { content.Add(leftStr + " 虎"); }
                if (rightStr.Equals("虎")) { content.Add(leftStr + " 龍"); }
            }
            else
            {
                //添加长龙
                content.Add(clOrder[plan.TopIndex - 1].Key);
            }
            // A copy is kept so the WinAdd branch can repeat this exact bet next time.
            plan.LastBet = new List<string>(content);//最近的投注内容
            return content;
        }


        #endregion
        #region 

        /// <summary>
        /// 获取长龙
        /// </summary>
        /// <param name="game"></param>
        /// <param name="winLog"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetCl(GameType game, List<Struct_WinningLogInfo> winLog, int min)
        {
            // For each position and outcome category, counts how many of the newest draws in
            // winLog share one outcome, assuming newest-first order. Runs of at least min draws
            // are kept, keyed by position label and outcome.
            Dictionary<string, int> CL = new Dictionary<string, int>();

            List<int> ListBallIndex = OpenForYouyi.StaticTools.GetGameScopeLoation(game);

            //加入冠亚和
            if (OpenForYouyi.StaticTools.ExceptGame(game, OpenForYouyi.GameType.极速赛车))
            {
                // Position 11 is added when ExceptGame matches 极速赛车; its key has 和 stripped below.
                ListBallIndex.Add(11);
            }

            foreach (int ball in ListBallIndex)
            {
                List<Struct_ShuangMianGroup> listgroup = new List<Struct_ShuangMianGroup>();
                // DX and DS apply to every position. The else-if chain adds more categories from
                // at most one game branch, and only for low position numbers.
                listgroup.Add(Struct_ShuangMianGroup.DX);
                listgroup.Add(Struct_ShuangMianGroup.DS);

                //前五名带有龙虎
                if (OpenForYouyi.StaticTools.ExceptGame(game, OpenForYouyi.GameType.极速赛车) && ball <= 5)
                {
                    listgroup.Add(Struct_ShuangMianGroup.LH);
                }
                else if (OpenForYouyi.StaticTools.ExceptGame(game, OpenForYouyi.GameType.万分赛车) && ball <= 1)
                {
                    listgroup.Add(Struct_ShuangMianGroup.LH);
                }
                else if (OpenForYouyi.StaticTools.ExceptGame(game, OpenForYouyi.GameType.万分时时彩) && ball <= 4)
                {
                    listgroup.Add(Struct_ShuangMianGroup.LH);
                    listgroup.Add(Struct_ShuangMianGroup.ZH);
                    listgroup.Add(Struct_ShuangMianGroup.WDX);
                }

                foreach (Struct_ShuangMianGroup shuangmian in listgroup)
                {
                    string lastgroup = "";
                    int Count = 0;
                    // Counts the run from the newest draw and stops at the first differing
                    // outcome. Example: 大, 大, 大, 小 gives Count 3 and lastgroup 大. While lastgroup
                    // is blank no comparison is made, so the next draw is counted regardless.
                    foreach (Struct_WinningLogInfo log in winLog)
                    {
                        string newgroup = OpenForYouyi.GameTools.GetBallShuangMian(game, shuangmian, log.GameNum, ball, false);
                        if (Tu_string.NotNullOrWhite(lastgroup))
                        {
                            if (lastgroup != newgroup)
                            {
                                break;//结束此次循环
                            }
                        }
                        Count++;
                        lastgroup = newgroup;
                    }

                    // The key is the position label, a space, then the outcome, which is the
                    // format the backBet branch splits on.
                    string str = OpenForYouyi.GameTools.GetLocationChinese(game, ball) + " " + lastgroup;
                    if (ball == 11)
                    {
                        str = str.Replace("和","");
                    }
                    // An empty winLog leaves Count at 0, so its key is kept only when min is 0 or
                    // less.
                    if (Count >= min)
                    {
                        CL.Add(str, Count);
                    }
                }

            }

            return CL;
        }



        #endregion



		//对自己的方案 的属性进行初始化
		public double ResetBetMoney()
		{
			double val = 0;
			// Resets each group's money sequence; the result is always 0.
			foreach (PlanGroup pan in ListGroup)
			{
				pan.PlanInfo.BetMoney.ResetContent();
			}
			
			return val;
		}

        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            // Returns the deserialized object, not this one. Its settings are copied into this
            // plan only when it is not null, Initialize is false and the plan names match.
            PlanInfo plan = new PlanInfo();
            plan = Class_tools.Class_Serialize.XmlDeserialization(confXml, plan) as PlanInfo;

            if (plan == null)
            {
                return plan;
            }
            else if (Initialize)//如果需要初始化 不需要进行设置
            {
                return plan;
            }
            else if (plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }

            SetConf(plan);
            return plan;

        }

        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // Merged through SetInfo into the existing object, which is created if missing; a null
            // incoming ExpandInfo leaves the current one as it is.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) { this.ExpandInfo = new PlanExpandInfo(); }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.MinNum = info.MinNum;
            this.Reverse = info.Reverse;
            this.RemoveGuanYa = info.RemoveGuanYa;
            this.WinAdd = info.WinAdd;
            this.backBet = info.backBet;

            //如果 方案组为空
            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }

            // Groups match by S_GroupName. A match is updated in place and keeps its runtime
            // LastBet and Winhistory, an unmatched group is added as the same object, and groups
            // absent from info stay.
            foreach (PlanGroup item in info.ListGroup)
            {
                var find = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (find != null)
                {
                    find.PlanInfo.SetConf(item.PlanInfo);
                    find.TopIndex = item.TopIndex;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        
        public string Help()
        {
            // Shows a message box, then returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
	}
}
