/*
 * Defines one betting plan and its groups: PlanInfo keeps the settings, writes them to XML and
 * reads them back, and builds each round's bet text and stake. SetConf(string, bool) deserializes
 * a saved plan and, unless initializing, merges it into the current instance group by group,
 * matching on S_GroupName. GetBetData hands the work to a lazily created Template_GroupAlone,
 * which calls back into CreateBetContent for the text and GetMoney for the amount of each group.
 * PlanGroup holds per-group choices plus runtime state such as lastMoney and HistoryWinLog, which
 * persists between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using Class_tools.Expand;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 总和大小双面投注
{
	public class PlanInfo : IPlanBet
	{
		/// <summary>
		/// 绑定界面接口
		/// </summary>
		I_UC_control UC_Control_ = null;
		
		public I_UC_control UC_Control {
			get {
				// Every read builds a new UC_PlanConf initialized for PK10 and overwrites the
				// field, so two reads return two different controls.
				UC_Control_ = new UC_PlanConf();
				UC_Control_.initialize(GameType.PK10);
				return UC_Control_;
			}
		}

		/// <summary>
		/// 方案guid
		/// 在外面用(class_plan.cs/class_planEntry) 用于区分相同方案的不同设置
		/// </summary>
		[XmlIgnore]
		public string R_PlanGUID {
			get { return "{C6AAF355-46B1-4FC1-9C38-8F5DB6BF277B}"; }
		}

		/// <summary>
		/// 方案名
		/// 用于区分方案的([各种方案的guid] + [方案名:用于区分(官网或pc蛋蛋等)])
		/// </summary>
		[XmlIgnore]
		public string R_PlanName {
			get { return "总和大小双面投注"; }
		}

		/// <summary>
		/// 方案类型: 后端方案, 算法方案, 监控方案...
		/// </summary>
		[XmlIgnore]
		public BetPlanType R_PlanType {
			get { return BetPlanType.RealPlan; }
		}

		/// <summary>
		/// 方案版本号
		/// </summary>
		[XmlIgnore]
		public string R_Versions {
			get { return "1.0"; }
		}


		/// <summary>
		/// 用于监控的玩法
		/// </summary>
		public int S_MonitorGameIndex { get; set; }

		/// <summary>
		/// 方案扩展信息
		/// </summary>
		public PlanExpandInfo ExpandInfo { get; set; }

		/// <summary>
		/// 获取方案配置
		/// </summary>
		/// <returns></returns>
		public string GetConf() {
			// Members marked XmlIgnore, such as the R_ properties, Tools and WinningStop, are left
			// out of the XML, and so are the private members.
			string plan = Class_Serialize.XmlSerializeObject(this);
			return plan;
		}
		/// <summary>
		/// Merges another instance into this one; info.ListGroup must not be null, or the foreach
		/// throws.
		/// </summary>
		public void SetConf(PlanInfo info) {
			this.S_GameType = info.S_GameType;
			this.S_OpenState = info.S_OpenState;
			this.S_MonitorGameIndex = info.S_MonitorGameIndex;//用于监控的玩法
			// A null ExpandInfo in the source leaves the current one untouched rather than
			// clearing it.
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
			this.noAdd = info.noAdd;
			if (ListGroup == null) {
				ListGroup = new List<PlanGroup>();
			}

			// Groups are matched by S_GroupName: a match gets the listed fields overwritten, an
			// unmatched source group is appended as the same object, and groups found only in this
			// instance are kept.
			foreach (PlanGroup item in info.ListGroup) {
				var res = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
				if (res != null) {
					res.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
					res.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
					res.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
					res.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
					res.BetLocation = item.BetLocation;
					// The lists are copied, so later edits to the source group do not reach this
					// one; a null bigNum or smallNum in the source makes the List constructor
					// throw.
					res.smallNum = new List<string>(item.smallNum);
					res.bigNum = new List<string>(item.bigNum);
					res.followPeriod = item.followPeriod;
				}
				else {
					ListGroup.Add(item);
				}
			}
		}
		/// <summary>
		/// With Initialize true, the freshly deserialized plan is returned and this instance is not
		/// changed. Otherwise its values are merged into this instance, but the deserialized object
		/// is still what gets returned. A failed deserialization yields null.
		/// </summary>
		public IPlanBet SetConf(string confXml, bool Initialize) {
			var plan = new PlanInfo();
			plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
			if (plan == null) {
				return plan;
			}
			if (Initialize) {//初始化不继承之前的选项
				return plan;
			}
			if (plan.R_PlanName != this.R_PlanName) {
				MessageBox.Show("不可以在不同方案之间保存!");
				return plan;
			}
			SetConf(plan);
			return plan;
		}

		/// <summary>
		/// 方案编号: 用于记录唯一
		/// </summary>
		string S_Index_;

		/// <summary>
		/// A null, empty or whitespace index falls back to the fixed default, so the getter never
		/// returns blank.
		/// </summary>
		public string S_Index {
			get {
				if (string.IsNullOrWhiteSpace(S_Index_)) {
					return "方案582_C";
				}
				return S_Index_;
			}
			set {
				S_Index_ = value;
			}
		}

		/// <summary>
		/// 方案模式: 倍投, 分层, 顺投
		/// </summary>
		public BetPlanMode S_PlanMode { get; set; }

		/// <summary>
		/// 斩杀线 斩杀收益
		/// </summary>
		public QiQiGunConf S_QQGconf { get; set; }

		/// <summary>
		/// 方案生效收益上限 3000
		/// </summary>
		public double S_GetMoneyEnd { get; set; }

		/// <summary>
		/// 方案生效盈亏下限 -800
		/// </summary>
		public double S_LostMoneyEnd { get; set; }

		/// <summary>
		/// 方案组列表
		/// </summary>
		[XmlIgnore]
		public List<IPlanGroup> R_PlanGroupList {
			// Each read builds a new list; adding or removing items there does not change
			// ListGroup, though the group objects are shared.
			get {
				if (ListGroup == null) {
					return new List<IPlanGroup>();
				}
				return ListGroup.ToList<IPlanGroup>();
			}
		}
		public List<PlanGroup> ListGroup { get; set; }

		[XmlIgnore]
		GameTools Tools_ { get; set; }

		[XmlIgnore]
		public GameTools Tools {
			// Created on first use and reused afterwards, so one GameTools serves each PlanInfo.
			get {
				if (Tools_ == null) {
					Tools_ = new GameTools();
				}
				return Tools_;

			}
		}

		/// <summary>
		/// Built on the first GetBetData call and not written to XML, because it is not public.
		/// </summary>
		Template_GroupAlone TemplatePlan { get; set; }

		/// <summary>
		/// 获取下注内容
		/// </summary>
		/// <param name="planItem">方案项</param>
		/// <returns>返回(编号/下注内容)</returns>
		public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem) {
			// The callbacks are attached only when the template is created, so repeated calls
			// never register them twice.
			if (TemplatePlan == null) {
				TemplatePlan = new Template_GroupAlone();
				TemplatePlan.OnCreateBetContent += new delegateCreateBetContent(CreateBetContent);
				TemplatePlan.OnGetMoney += new delegateGetBetMoney(GetMoney);
			}
			return TemplatePlan.GetBetData(planItem, this);
		}
		private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup itemGroup_) {
			PlanGroup itemGroup = (PlanGroup)itemGroup_;
			List<string> dataContent = new List<string>();
			string ls_Method = "创建投注内容";
			//获取五十期数据
			#region  检查是否能通过追中获取下注内容
			List<Struct_WinningLogInfo> tmp_CheckedGameIndex5_list = itemGroup.PlanInfo.HistoryWinLog;//历史上五十期数据
			// Fills the list by ref with the winning log before planItem.GameIndex, limited by the
			// group's followPeriod and sorted descending; on failure, null is returned instead of
			// an empty list.
			bool resGetGame = Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref tmp_CheckedGameIndex5_list, itemGroup.followPeriod, true, SortOrder.Descending);
			if (resGetGame == false) {
				Tu_System.log(LogRank.Info, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", ls_Method);
				return null;
			}
			// The refreshed log is stored back on the group so the next round starts from it.
			itemGroup.PlanInfo.HistoryWinLog = tmp_CheckedGameIndex5_list;
			// Sums the GameNum values of the final entry in the list; an empty list makes Last()
			// throw.
			int GameNum = tmp_CheckedGameIndex5_list.Last().GameNum.Sum();
			// The sum chooses the list: 23 or more bets the group's bigNum values, 22 or less bets
			// smallNum. For example, a sum of 23 takes the first branch and a sum of 22 the
			// second.
			if (GameNum > 22) {
				foreach (string itemLoca in itemGroup.BetLocation) {
					string tmp_locationName = "";
					// A numeric location is parsed and mapped to its SSC position name; any other
					// text is treated as the total, "總和".
					if (Tu_string.IsNumber_K(itemLoca)) {
						tmp_locationName = GameTools.GetLocationChinese(GameType.SSC, Tu_string.TryParseInt(itemLoca, false));
					}
					else {
						tmp_locationName = "總和";
					}
					foreach (string itemNum in itemGroup.bigNum) {
						// Numbers are kept as trimmed text, while words are converted to
						// traditional characters. For example, location "x" with bigNum entry " 11
						// " gives "總和 11".
						if (Tu_string.IsNumber_K(itemNum.Trim())) {
							dataContent.Add(tmp_locationName + " " + itemNum.Trim());
						}
						else {
							dataContent.Add(tmp_locationName + " " + Tu_string.ToTraditionalChinese(itemNum.Trim()));
						}
					}
				}
			}
			else {
				// Mirror of the branch above, using smallNum.
				foreach (string itemLoca in itemGroup.BetLocation) {
					string tmp_locationName = "";
					if (Tu_string.IsNumber_K(itemLoca)) {
						tmp_locationName = GameTools.GetLocationChinese(GameType.SSC, Tu_string.TryParseInt(itemLoca, false));
					}
					else {
						tmp_locationName = "總和";
					}
					foreach (string itemNum in itemGroup.smallNum) {
						if (Tu_string.IsNumber_K(itemNum.Trim())) {
							dataContent.Add(tmp_locationName + " " + itemNum.Trim());
						}
						else {
							dataContent.Add(tmp_locationName + " " + Tu_string.ToTraditionalChinese(itemNum.Trim()));
						}
					}
				}
			}
			#endregion
			return dataContent;
		}

		/// <summary>
		/// 按方案配置的内容[计算]获取金额
		/// </summary>
		/// <param name="planItem"></param>
		/// <returns></returns>
		public double GetMoney(Struct_PlanItem planItem, IPlanGroup group) {
			PlanGroup item = (PlanGroup)group;
			double res = 0;
			// When a stake has already been recorded and the report's MarkMoneySum is 0, the
			// previous stake is repeated. Otherwise the stake is recalculated from BetMoney using
			// the last win flag and game index.
			if (item.lastMoney != -1 && planItem.WinningReport.MarkMoneySum == 0) {
				res = item.lastMoney;
			}
			else {
				//获取金额
				res = Tu_string.TryParseDouble(item.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
			}
			// Recorded for the next call. For example, a first call computes 5, and a later call
			// with MarkMoneySum 0 returns 5 again.
			item.lastMoney = res;
			return res;
		}

		/// <summary>
		/// 方案帮助信息
		/// </summary>
		/// <returns></returns>
		public string Help()
		{
			// Shows a message box and returns an empty string.
			MessageBox.Show("没有帮助");
			return "";
		}

		/// <summary>
		/// 方案开关状态
		/// </summary>
		public bool S_OpenState { get; set; }

		/// <summary>
		/// 是否中奖而收方案
		/// </summary>
		[XmlIgnore]
		public bool WinningStop { get; set; }

		/// <summary>
		/// 用于监控玩法需要的上次下注内容 期号|key->guid, <下注内容:winTestResult 回归模式是使用>
		/// </summary>
		[XmlIgnore]
		public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

		/// <summary>
		/// 上次下注内容的期数
		/// </summary>
		[XmlIgnore]
		string O_LastBetDataResultGameIndex { get; set; }

		/// <summary>
		/// 重置内部下注金额:返回重置总和
		/// </summary>
		/// <returns></returns>
		public double ResetBetMoney() {
			double tmp = 0;
			// Resets each group's BetMoney; tmp is never added to, so the result is always 0. A
			// null ListGroup throws here.
			foreach (var item in ListGroup) {
				item.PlanInfo.BetMoney.ResetContent();
			}
			return tmp;
		}

		/// <summary>
		/// 该方案支持的玩法
		/// </summary>
		public List<GameType> R_SupportGame {
			get {
				// A new list holding only PK10 is built on each read.
				return new List<GameType>() { GameType.PK10 };
			}
		}

		/// <summary>
		/// Copied by SetConf and passed to the winning-log lookup in CreateBetContent.
		/// </summary>
		public GameType S_GameType { get; set; }
		/// <summary>
		/// 连续中奖多少期停止
		/// </summary>
		public int bomoStop { get; set; }
		/// <summary>
		/// 是否添加本金
		/// </summary>
		public bool noAdd { get; set; }

		/// <summary>
		/// 方案模式 默认是倍投
		/// </summary>
		BetPlanMode planMode = BetPlanMode.CMode;


		public PlanInfo() { }
	}

	/// <summary>
	/// Per-group settings and runtime counters; instances are matched by PlanInfo.S_GroupName when
	/// configurations are merged.
	/// </summary>
	[Serializable]
	public class PlanGroup : IPlanGroup
	{
		/// <summary>
		/// 方案组信息
		/// </summary>
		public Struct_PlanGroup PlanInfo { get; set; }

		/// <summary>
		/// 方案组序号
		/// </summary>
		public int GroupIndex { get; set; }

		/// <summary>
		/// 定位玩法全部的数量
		/// </summary>
		public int selLocation { get; set; }


		/// <summary>
		/// 下注位置
		/// </summary>
		public List<string> BetLocation { get; set; }

		/// <summary>
		/// 暂停该方案组的创建
		/// </summary>
		[XmlIgnore]
		public bool StopCreate {
			// Reads and writes go through PlanInfo.StopNewCreate. With no PlanInfo, reads give
			// false and writes are dropped.
			get {
				if (this.PlanInfo != null) {
					return this.PlanInfo.StopNewCreate;
				}
				return false;
			}
			set {
				if (this.PlanInfo != null) {
					this.PlanInfo.StopNewCreate = value;
				}
			}
		}

		/// <summary>
		/// 要附加下注的期数, 0为不附加
		/// </summary>
		public int betNperiod { get; set; }

		/// <summary>
		/// 小数字
		/// </summary>
		public List<string> smallNum { get; set; }
        /// <summary>
        /// 单次下注包含号码
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }

		/// <summary>
		/// 上次下注内容
		/// </summary>
		public List<string> lastBet { get; set; }

		/// <summary>
		/// 中奖后的金额修正模式信息
		/// </summary>
		public Struct_InWinContentCutMode cutMoney { get; set; }

		/// <summary>
		/// 现在下注的内容
		/// </summary>
		public string selContent { get; set; }//之前是方案的,这个不使用

		/// <summary>
		/// 该方案内的下注玩法
		/// </summary>
		public List<string> betContent { get; set; }

		/// <summary>
		/// 该方案内的下注玩法[显示用]
		/// </summary>
		public List<string> lookContent { get; set; }

		/// <summary>
		/// 配置下注的风格
		/// </summary>
		public string selStyle { get; set; }//倍投.分层.顺投

		/// <summary>
		/// 第一位置名
		/// </summary>
		public string frontLocation { get; set; }

		/// <summary>
		/// 最后位置名
		/// </summary>
		public string endLocation { get; set; }

		/// <summary>
		/// 斩杀选项
		/// </summary>
		public List<string> cutSel { get; set; }//斩杀

		/// <summary>
		/// 斩杀次数
		/// </summary>
		public int NtimeCut { get; set; }

		/// <summary>
		/// 顺投, 过N关重置模式下所在的分层
		/// </summary>
		public int modeLoca { get; set; }

		/// <summary>
		/// 中奖了要附加下注的期数, 0为不附加
		/// </summary>
		public int winNperiod { get; set; }

		/// <summary>
		/// 统计本组中奖了+1
		/// </summary>
		public int winCount { get; set; }

		/// <summary>
		/// 大数字
		/// </summary>
		public List<string> bigNum { get; set; }
		/// <summary>
		/// Passed to GetInGameIndexLastWinnLog to bound the history fetched for this group.
		/// </summary>
		public int followPeriod { get; set; }
		/// <summary>
		/// -1 means no stake has been recorded yet, which forces GetMoney to calculate one.
		/// </summary>
		public double lastMoney = -1;
		public int bomoCount = 0;
		public int betCount = 1;
	}
}
