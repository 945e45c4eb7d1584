/*
 * Keeps a PK10 number-holding plan's settings, saved to XML by GetConf and applied by SetConf. On
 * the first GetBetData it builds a Template_GroupAlone and wires CreateBetContent, plus GetMoney
 * when StartMoney is positive, as its callbacks. Each PlanGroup keeps state across rounds.
 * CreateBetContent drops held numbers that were just drawn or have missed too often. It then
 * counts how often each number appeared at SelectIndex positions over recent draws, holds numbers
 * whose count is listed in ApperNum, and emits one bet line per held number per bet position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForBrinobex;
using OpenForBrinobex.StructY;
using OpenForBrinobex.Template;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _057_统计号码指定数量 {
	/// <summary>
	/// 方案用于保存信息
	/// </summary>
	public class PlanInfo : IPlanBet {
		/// <summary>
		/// A new control is created and initialized for PK10 on every read of this property.
		/// </summary>
		public OpenForBrinobex.I_UC_control UC_Control {
			get {
				this.UC_Control_ = new UC_PlanConf();
				this.UC_Control_.initialize(GameType.Gm_pk10);
				return this.UC_Control_;
			}
		}

		private I_UC_control UC_Control_ = null;

		[XmlIgnore]
		public List<GameType> R_SupportGame {
			get {
				return new List<GameType>() { OpenForBrinobex.GameType.Gm_pk10 };
			}
		}

		/// <summary>读/写，方案的游戏类型</summary>
		public GameType S_GameType {
			get { return this.GameType_; }
			set { this.GameType_ = value; }
		}

		private GameType GameType_;

		/// <summary>只读，方案的唯一识别符</summary>
		[XmlIgnore]
		public string R_PlanGUID {
			get { return "{0968E64F-5263-49E2-AD03-D46D0BBBC352}"; }
		}

		/// <summary>只读，方案的名称</summary>
		[XmlIgnore]
		public string R_PlanName {
			get { return "统计号码指定数量"; }
		}

		/// <summary>只读，方案的类型</summary>
		[XmlIgnore]
		public BetPlanType R_PlanType {
			get { return OpenForBrinobex.BetPlanType.BetNumber; }
		}

		/// <summary>读/写，方案的序列号</summary>
		public string S_Index { get; set; } = "057";

		/// <summary>只读，方案的版本</summary>
		[XmlIgnore]
		public string R_Versions {
			get { return "1.1"; }
		}

		/// <summary>读/写，方案的盯盘游戏index</summary>
		public int S_MonitorGameIndex {
			get { return this.MonitorGameIndex_; }
			set { this.MonitorGameIndex_ = value; }
		}

		private int MonitorGameIndex_ = 0;
		/// <summary>方案扩展信息</summary>
		public PlanExpandInfo ExpandInfo {
			get { return this.ExpandInfo_; }
			set { this.ExpandInfo_ = value; }
		}
		private PlanExpandInfo ExpandInfo_ = null;

		/// <summary>
		/// 获取此方案配置
		/// </summary>
		/// <returns>string::可以保存到任意地方的文本</returns>
		public string GetConf() {
			string result = Class_tools.Class_Serialize.XmlSerializeObject(this);
			return result;
		}

		/// <summary>方案下注过程类型</summary>
		public BetPlanMode S_PlanMode { get; set; }

		/// <summary>方案启用七七赌设置</summary>
		public QiQiGunConf S_QQGconf { get; set; }

		/// <summary>余额止盈最低额度；余额止盈设置金额以下停止方案下注</summary>
		public double S_GetMoneyEnd { get; set; }

		/// <summary>余额止损最低额度；余额低于此金额停止方案下注</summary>
		public double S_LostMoneyEnd { get; set; }

		/// <summary>方案的独家数据</summary>
		[XmlIgnore]
		public List<IPlanGroup> R_PlanGroupList {
			// Returns a fresh copy each time, or an empty list when no groups are loaded.
			get {
				if (this.ListGroup == null) {
					return new List<IPlanGroup>();
				}
				return this.ListGroup.ToList<IPlanGroup>();
			}
		}
		public bool S_OpenState { get; set; } = false;

		[XmlIgnore]
		public bool WinningStop { get; set; } = false;

		[XmlIgnore]
		public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult {
			get;
			set;
		}

		public List<PlanGroup> ListGroup {
			get;
			set;
		}

		private GameTools Tools_ = null;
		[XmlIgnore]
		public GameTools Tools {
			get {
				if (this.Tools_ == null) {
					this.Tools_ = new GameTools();
				}
				return this.Tools_;
			}
		}/// <summary>统计的近期开奖期数</summary>
		public int statisticsNum { get; set; }

		/// <summary>囤号不中放弃天数</summary>
		public int NoWinGiveUp { get; set; }

		Template_GroupAlone TemplatePlan = null;

		/// <summary>
		/// 获取下注数据
		/// </summary>
		/// <param name="planItem">方案控制信息</param>
		/// <returns>下注号码数据</returns>
		public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem) {
			// The template is built once, so StartMoney is only checked on the first call; a later
			// StartMoney change does not add or remove the GetMoney callback.
			if (TemplatePlan == null) {
				TemplatePlan = new Template_GroupAlone();
				TemplatePlan.OnCreateBetContent = CreateBetContent;
				if (this.StartMoney > 0) {
					TemplatePlan.OnGetMoney = GetMoney;
				}
			}
			return TemplatePlan.GetBetData(planItem, this);
		}

		/// <summary>计算下注的金额</summary>
		/// <param name="planItem">方案数据</param>
		/// <param name="group">组数据</param>
		/// <returns>下注金额</returns>
		private double GetMoney(Struct_PlanItem planItem, IPlanGroup group) {
			// Pools the stake of every held number, plus the stake left by given-up numbers, and
			// spreads it evenly. Example: two numbers with MoneySum 5 and 7 and lastMoneySum 3
			// give (24 + 6) / 2 = 15 each. An empty list returns 0 and leaves lastMoneySum
			// unchanged.
			PlanGroup itemGroup = group as PlanGroup;
			double newMoney = 0;
			if (itemGroup.BetNumList.Count > 0) {
				double tSum = 0;
				foreach (BetNumInfo item in itemGroup.BetNumList) {
					tSum += item.MoneySum * 2;
				}
				newMoney = (tSum + itemGroup.lastMoneySum * 2D) / itemGroup.BetNumList.Count;
				itemGroup.lastMoneySum = 0;
				foreach (BetNumInfo item in itemGroup.BetNumList) {
					item.MoneySum = newMoney;
				}
			}
			return newMoney;
		}

		/// <summary>
		/// 用于创建下注列表过程中的数据，如赢取数据等
		/// </summary>
		private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group) {
			string MethodName_ = "生产数据";
			PlanGroup itemGroup = group as PlanGroup;
			if (itemGroup.BetNumList == null) {
				itemGroup.BetNumList = new List<BetNumInfo>();
			}
			if (itemGroup.GiveUpNum == null) {
				itemGroup.GiveUpNum = new List<int>();
			}
			// Numbers drawn this round at the bet positions; any held number among them has won.
			List<int> newNum = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.BetLoation);
			// A number that has just been drawn leaves the give-up list, so it can be picked again
			// later.
			newNum.ForEach(a => itemGroup.GiveUpNum.Remove(a));
			List<BetNumInfo> newList = new List<BetNumInfo>();
			// Rebuilds the held list. A number that was not drawn is kept with NoWin raised by one
			// while NoWin is below NoWinGiveUp. Otherwise it is given up. A drawn number is simply
			// dropped. Example: with NoWinGiveUp 3, a number at NoWin 3 that misses again is given
			// up.
			foreach (BetNumInfo item in itemGroup.BetNumList) {
				if (!newNum.Contains(item.BetNum) && item.NoWin < this.NoWinGiveUp) {
					newList.Add(new BetNumInfo() {
						BetMoney = item.BetMoney,
						BetNum = item.BetNum,
						MoneySum = item.MoneySum,
						NoWin = item.NoWin + 1
					});
				}
				else if (!newNum.Contains(item.BetNum)) {
					// A given-up stake is carried into lastMoneySum for GetMoney only when it is
					// below MaxMoney.
					if (item.MoneySum < this.MaxMoney) {
						itemGroup.lastMoneySum += item.MoneySum;
					}
					itemGroup.GiveUpNum.Add(item.BetNum);
				}
			}
			itemGroup.BetNumList = newList;
			List<string> result = new List<string>();
			List<Struct_WinningLogInfo> LogHistory = itemGroup.Winhistory;
			// Loads up to statisticsNum recent draws, newest first. On failure, null is returned
			// with no bets, but the pruning above is already stored on the group.
			if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref LogHistory, this.statisticsNum, true, SortOrder.Descending)) {
				return null;
			}
			itemGroup.Winhistory = LogHistory;
			// Every number in the game's range starts at zero, so the counts below can be
			// incremented directly.
			Dictionary<int, int> apperNumCut = new Dictionary<int, int>();
			foreach (int item in StaticTools.GetGameScopeNum(this.S_GameType)) {
				apperNumCut.Add(item, 0);
			}
			foreach (Struct_WinningLogInfo item in itemGroup.Winhistory) {
				List<int> tNums = Tools.GetLocationWinningNums(item.GameNum, itemGroup.SelectIndex);
				tNums.ForEach(a => apperNumCut[a] += 1);
			}
			foreach (var item in apperNumCut) {
				// A number is added only if its exact appearance count is one of the ApperNum
				// values and it is neither already held nor given up. Example: with ApperNum [0],
				// a number that never appeared in the window is picked.
				if (itemGroup.ApperNum.Contains(item.Value) && !(itemGroup.BetNumList.Find(a => a.BetNum == item.Key) != null || itemGroup.GiveUpNum.Contains(item.Key))) {
					// Below 1, each new number gets its own money progression copied from the
					// group's BetMoney. Otherwise BetMoney stays null and the stake comes from
					// GetMoney.
					if (StartMoney < 1) {
						Struct_InWinContentCutMode tBetMoney = new Struct_InWinContentCutMode();
						tBetMoney.SetConf(itemGroup.PlanInfo.BetMoney, false);
						itemGroup.BetNumList.Add(new BetNumInfo() {
							BetNum = item.Key,
							NoWin = 1,
							BetMoney = tBetMoney,
							MoneySum = StartMoney / 2,
						});
					}
					else {
						itemGroup.BetNumList.Add(new BetNumInfo() {
							BetNum = item.Key,
							NoWin = 1,
							BetMoney = null,
							MoneySum = StartMoney / 2,
						});
					}
				}
			}
			// All lines for the same number share one {line} tag, so a number bet at several
			// positions forms one item.
			int line = 0;
			foreach (BetNumInfo item in itemGroup.BetNumList) {
				line++;
				string BetMoneyString = "";
				if (StartMoney < 1) {
					BetMoneyString = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
				}
				foreach (int loaction in itemGroup.BetLoation) {
					string tLoaction = GameTools.GetLocationChinese(this.S_GameType, loaction);
					if (StartMoney < 1) {
						// Line format is position, space, number, then "$" and the money text when
						// the per-number progression is used.
						result.Add(tLoaction + " " + item.BetNum + "$" + BetMoneyString + "{" + line + "}");
					}
					else {
						result.Add(tLoaction + " " + item.BetNum + "{" + line + "}");
					}
				}
			}
			return result;
		}

		/// <summary>重設方案下注金額</summary>
		public double ResetBetMoney() {
			double resultMoney = 0;
			// Resets each group's configured money progression. The returned value is always 0.
			foreach (PlanGroup item in this.ListGroup) {
				item.PlanInfo.BetMoney.ResetContent();
			}
			return resultMoney;
		}

		/// <summary>
		/// 设置方案配置
		/// </summary>
		/// <param name="confXml">方案配置</param>
		/// <param name="Initialize">是否进行初始化</param>
		/// <returns>IPlanBet::失败为null</returns>
		public IPlanBet SetConf(string confXml, bool Initialize) {
			// Returns null if parsing fails. With Initialize set, it returns the parsed plan
			// without touching this one. A plan with another name triggers a message and is
			// returned without being applied.
			PlanInfo tempInfo = new PlanInfo();
			tempInfo = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, tempInfo);
			if (tempInfo == null) {
				return tempInfo;
			}
			if (Initialize) {
				return tempInfo;
			}
			if (tempInfo.R_PlanName != this.R_PlanName) {
				MessageBox.Show("不可以在不同方案之间保存!");
				return tempInfo;
			}
			this.SetConf(tempInfo);
			return tempInfo;
		}

		public void SetConf(PlanInfo info) {
			this.S_GameType = info.S_GameType;
			this.S_OpenState = info.S_OpenState;
			this.S_MonitorGameIndex = info.S_MonitorGameIndex;
			if (info.ExpandInfo != null) {
				if (this.ExpandInfo == null) {
					this.ExpandInfo = new PlanExpandInfo();
				}
				this.ExpandInfo.SetInfo(info.ExpandInfo);
			}
			this.S_Index = info.S_Index;
			this.S_PlanMode = info.S_PlanMode;
			this.S_QQGconf = info.S_QQGconf;
			this.S_GetMoneyEnd = info.S_GetMoneyEnd;
			this.S_LostMoneyEnd = info.S_LostMoneyEnd;
			this.statisticsNum = info.statisticsNum;
			this.StartMoney = info.StartMoney;
			this.MaxMoney = info.MaxMoney;
			this.NoWinGiveUp = info.NoWinGiveUp;
			// Groups are matched by S_GroupName. A match gets copies of the new settings lists but
			// keeps its runtime state (held numbers, give-ups, lastMoneySum). Unmatched incoming
			// groups are added, and existing groups not in info remain.
			if (ListGroup == null) {
				ListGroup = new List<PlanGroup>();
			}
			PlanGroup tGroup = null;
			foreach (var item in info.ListGroup) {
				tGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
				if (tGroup != null) {
					tGroup.PlanInfo.SetConf(item.PlanInfo);
					tGroup.SelectIndex = new List<int>(item.SelectIndex);
					tGroup.BetLoation = new List<int>(item.BetLoation);
					tGroup.ApperNum = new List<int>(item.ApperNum);
				}
				else {
					this.ListGroup.Add(item);
				}
			}
		}

		/// <summary>方案帮助</summary>
		public string Help() {
			MessageBox.Show("没有帮助");
			return "";
		}

		/// <summary>
		/// Below 1, per-number money progressions are used. At 1 or more, each new number starts
		/// with StartMoney / 2, and GetMoney sets the stakes.
		/// </summary>
		public double StartMoney { get; set; } = 0;

		public double MaxMoney { get; set; } = 0;
	}
}
