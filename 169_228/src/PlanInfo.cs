/*
 * Holds the settings of a staged-amount betting plan, turns them into XML through Class_Serialize,
 * and restores them either as a fresh instance or by merging them into the current one. GetBetData
 * creates a Template_GroupAlone on first use and gives it CreateBetContent as the callback that
 * builds each group's bets. CreateBetContent reloads the group's recent draw history and moves
 * through the amount stages, advancing after a loss and resetting on overflow or after a win. It
 * then picks numbers from the history by how many distinct values have appeared at the chosen
 * position. PlanGroup holds each group's position, target counts and stage state.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace _228_冷热排名_阶段金额 {
	/// <summary>
	/// 方案当中要用的数据部份。最后会转成XML字串。
	/// </summary>
	public class PlanInfo : IPlanBet{

		/// <summary>
		/// 设置面板对象指针。
		/// </summary>
		private I_UC_control UC_Control_ = null;
		/// <summary>
		/// 方案设置窗体。
		/// </summary>
		public I_UC_control UC_Control {
			get {
				// Each read creates a new UC_PlanConf and overwrites the stored field, so every
				// caller gets a fresh panel.
				UC_Control_ = new UC_PlanConf();
				return UC_Control_;
			}
		}

		/// <summary>
		/// 这个方案的唯一ID。
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string R_PlanGUID {
			get {
				return "{41A253C8-9C98-4AEC-A3EB-CFB46E9F1DE9}";
			}
		}

		/// <summary>
		/// 方案名称。
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string R_PlanName {
			get {
				return "冷热排名_阶段金额";
			}
		}

		/// <summary>
		/// 方案溢型。
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BetPlanType R_PlanType {
			get {
				return BetPlanType.由第2名到第n名;
			}
		}

		/// <summary>
		/// 方案版本号。
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string R_Versions {
			get {
				return "1.0";
			}
		}
		private int S_MonitorGameIndex_;
		/// <summary>
		/// 这个方案组要监视开奖数据的游戏玩法。
		/// </summary>
		public int S_MonitorGameIndex {
			get { return S_MonitorGameIndex_; }
			set { S_MonitorGameIndex_ = value; }
		}

		/// <summary>
		/// 可以扩充的信息 长虹投注使用。
		/// </summary>
		public PlanExpandInfo ExpandInfo { get; set; }

		/// <summary>
		/// 离开窗体后自动执行取配置。存盘。方案器不可以自已使用。
		/// </summary>
		/// <returns></returns>
		public string GetConf() {
			// Serializes this whole instance, so members marked XmlIgnore, such as the read-only
			// identity properties, Tools and WinningStop, are not saved.
			string xmlstr = Class_Serialize.XmlSerializeObject(this);
			return xmlstr;
		}

		/// <summary>
		/// 重设配置。
		/// </summary>
		/// <param name="info">这个是外部查出来的值。</param>
		public void SetConf(PlanInfo info) {
			S_GameType = info.S_GameType;
			S_OpenState = info.S_OpenState;
			S_MonitorGameIndex = info.S_MonitorGameIndex;
			// ExpandInfo is merged only when the source has one, so a null source leaves the
			// current value unchanged.
			if (info.ExpandInfo != null) {
				if (this.ExpandInfo == null) {
					this.ExpandInfo = new PlanExpandInfo();
				}
				this.ExpandInfo.SetInfo(info.ExpandInfo);
			}
			this.S_Index = info.S_Index;
			// StageMoney and S_QQGconf are assigned by reference, so both instances share the same
			// list and object afterwards.
			this.StageMoney = info.StageMoney;
			this.S_PlanMode = info.S_PlanMode;
			this.S_QQGconf = info.S_QQGconf;
			this.S_GetMoneyEnd = info.S_GetMoneyEnd;
			this.S_LostMoneyEnd = info.S_LostMoneyEnd;
			if (ListGroup == null) {
				ListGroup = new List<PlanGroup>();
			}
			// Groups are matched by S_GroupName. A match takes the new config, position and a copy
			// of LastNums, and its BetMoney is cleared so CreateBetContent rebuilds the stages
			// from StageMoney. A source group with no match is added as the same object. Groups
			// that exist only in this instance are kept.
			foreach (PlanGroup item in info.ListGroup) {
				var a = ListGroup.Find((m) => {
					return m.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName;
				});
				if (a != null) {
					a.PlanInfo.SetConf(item.PlanInfo);
					a.SelectIndex = item.SelectIndex;
					a.LastNums = new List<int>(item.LastNums);
					a.BetMoney = null;
				}
				else {
					ListGroup.Add(item);
				}
			}

		}

		/// <summary>
		/// 设置配置信息。由系统方案器自动读取配置后调用。
		/// </summary>
		/// <param name="confXml">XML格式的配置文件主体字串。</param>
		/// <param name="Initialize">是否要全新初使化。就是全部一切都是新的。否则只是变更配置。</param>
		/// <returns></returns>
		public IPlanBet SetConf(string confXml, Boolean Initialize) {
			PlanInfo info = new PlanInfo();
			info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
			// A failed parse yields null, which is passed back to the caller.
			if (info == null) {
				return info;
			}
			// A full initialization returns the parsed instance and leaves this instance
			// untouched.
			if (Initialize == true) {
				return info;
			}
			if (info.R_PlanName != this.R_PlanName) {
				MessageBox.Show("不可以在不同方案之间保存!");
				return info;
			}
			// Merges the parsed values into this instance but returns the parsed instance, not
			// this one.
			this.SetConf(info);
			return info;
		}



		/// <summary>
		/// 方案编号。
		/// </summary>
		private string S_Index_;

		public string S_Index {
			get {
				// An empty or whitespace number falls back to a fixed default label.
				if(string.IsNullOrWhiteSpace(S_Index_)) {
					return "方案017";
				}
				return S_Index_;
			}
			set {
				S_Index_ = value;
			}
		}


		/// <summary>
		/// 投注模式 常规还是jc。
		/// </summary>
		private BetPlanMode S_PlanMode_;
		/// <summary>
		/// 投注模式 常规还是jc。
		/// </summary>
		public BetPlanMode S_PlanMode {
			get { return S_PlanMode_; }
			set { S_PlanMode_ = value; }
		}
		/// <summary>
		/// 起起归设置。
		/// </summary>
		private QiQiGunConf S_QQGconf_;
		/// <summary>
		/// 起起归设置。
		/// </summary>
		public QiQiGunConf S_QQGconf {
			get { return S_QQGconf_; }
			set { S_QQGconf_ = value; }
		}

		/// <summary>
		/// 赢了多少钱后停止。
		/// </summary>
		private double S_GetMoneyEnd_;
		/// <summary>
		/// 赢了多少钱后停止。
		/// </summary>
		public double S_GetMoneyEnd {
			get { return S_GetMoneyEnd_; }
			set { S_GetMoneyEnd_ = value; }
		}

		/// <summary>
		/// 输了多少钱后停止。
		/// </summary>
		private double S_LostMoneyEnd_;
		/// <summary>
		/// 输了多少钱后停止。
		/// </summary>
		public double S_LostMoneyEnd {
			get { return S_LostMoneyEnd_; }
			set { S_LostMoneyEnd_ = value; }
		}

		/// <summary>
		/// 运行中的方案的所有分方案列表。
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public List<IPlanGroup> R_PlanGroupList {
			get {
				// Builds a new list on each read, so adding to or removing from it does not change
				// ListGroup.
				if (this.ListGroup == null) {
					return new List<IPlanGroup>();
				}
				return this.ListGroup.ToList<IPlanGroup>();
			}
		}


		/// <summary>
		/// 分方案的集合。
		/// </summary>
		private List<PlanGroup> ListGroup_;
	

		/// <summary>
		/// 分方案的集合。
		/// </summary>
		public List<PlanGroup> ListGroup {
			get { return ListGroup_; }
			set { ListGroup_ = value; }
		}

		/// <summary>
		/// 游戏工具
		/// </summary>
		private GameTools Tools_ = null;
		/// <summary>
		/// 游戏工具
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public GameTools Tools {
			get {
				if (Tools_ == null) {
					Tools_ = new GameTools();
				}
				return Tools_;
			}
		}
		private List<string> StageMoney_ = null;
	

		/// <summary>
		/// Each string is one stage's amount content. CreateBetContent turns each one into a
		/// Struct_InWinContentCutMode with Tu_string.ObjectToListString.
		/// </summary>
		public List<string> StageMoney {
			get { return StageMoney_; }
			set { StageMoney_ = value; }
		}

		private Template_GroupAlone TemplatePlan { get; set; }
		public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem) {
			// The template is created and wired to CreateBetContent only once, and later calls
			// reuse it.
			if (this.TemplatePlan == null) {
				TemplatePlan = new Template_GroupAlone();
				this.TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
			}
			return TemplatePlan.GetBetData(planItem, this);
		}

		private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group) {
			string str_DataName = "生产数据";
			List<string> betInfo = new List<string>();
			var logs =(group as PlanGroup).PlanInfo.HistoryWinLog;
			// Asks for 100 history entries in descending order for this group and stores them back
			// in the group's HistoryWinLog. On failure it logs a message and returns null, so no
			// bets are made for this group.
			if(Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort,
				planItem, (group as PlanGroup).PlanInfo, ref logs, 100,true, SortOrder.Descending) == false) {
				Tu_System.log(LogRank.Normal, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ",str_DataName);
				return null;
			}
			(group as PlanGroup).PlanInfo.HistoryWinLog = logs;
			// Stages are built from StageMoney only when BetMoney is missing or empty, one per
			// string, each cut by column.
			if(((PlanGroup)group).BetMoney == null || ((PlanGroup)group).BetMoney.Count <1) {
				((PlanGroup)group).BetMoney = new List<Struct_InWinContentCutMode>();
				StageMoney.ForEach(a => ((PlanGroup)group).BetMoney.Add(new Struct_InWinContentCutMode() { CutContent = Tu_string.ObjectToListString(a), CutMode = GroupCutMode.Column}));
			}
			// The stage advances only when the last draw lost and the group actually had lost bet
			// content.
			if (planItem.LastIsWin == false && ((PlanGroup)group).PlanInfo.O_LostBetContent != null && ((PlanGroup)group).PlanInfo.O_LostBetContent .Count > 0) {
				((PlanGroup)group).StageIndex += 1;
			}
			// Moving past the last stage wraps around. With 3 stages and StageIndex 2, a loss
			// makes it 3, so it resets to 0 and every stage's content is reset.
			if(((PlanGroup)group).StageIndex >= ((PlanGroup)group).BetMoney.Count) {
				((PlanGroup)group).StageIndex = 0;
				((PlanGroup)group).BetMoney.ForEach(a => a.ResetContent());
			}
			// A win while the current stage reports IsCutEnd also restarts from stage 0 with all
			// stages reset.
			if (((PlanGroup)group).BetMoney[((PlanGroup)group).StageIndex].IsCutEnd && planItem.LastIsWin == true) {
				((PlanGroup)group).StageIndex = 0;
				((PlanGroup)group).BetMoney.ForEach(a => a.ResetContent());
			}
			// The amount for the current stage, parsed to a number, is appended to every bet line.
			var m = Tu_string.TryParseDouble(((PlanGroup)group).BetMoney[((PlanGroup)group).StageIndex].GetMoney(this,(PlanGroup)group, planItem), false); 
			var l = GameTools.GetLocationChinese(S_GameType, ((PlanGroup)group).SelectIndex);
			// For each n, the history is scanned in its stored order and the distinct numbers at
			// the 1-based SelectIndex are collected. The n-th distinct value becomes a bet. For
			// example, values 5, 5, 3, 8 with n = 3 collect 5, 3, 8 and produce "position
			// 8$amount". If fewer than n distinct values appear, that n adds no bet, and draws
			// with no numbers are skipped.
			foreach(var n in ((PlanGroup)group).LastNums) {
				List<int> donehhjg = new List<int>();
				foreach(var h in (((PlanGroup)group).PlanInfo.HistoryWinLog)) {
					if(h.GameNum.Count > 0) {
						var nn = h.GameNum[((PlanGroup)group).SelectIndex - 1];
						if (donehhjg.Contains(nn)) {
							continue;
						} else {
							donehhjg.Add(nn);

							if (donehhjg.Count >=n ) {
								betInfo.Add(l + " " +  nn+"$"+m);
								break;
							}
						}
					}
				}
			}
			return betInfo;
		}

		public string Help() {
			// Shows a fixed message and returns an empty string.
			MessageBox.Show("没有帮助");			
			return "";
		}

		private bool S_OpenState_;
	
		/// <summary>
		/// 是否已打开方案。
		/// </summary>
		public Boolean S_OpenState {
			get { return S_OpenState_; }
			set { S_OpenState_ = value; }
		}

		/// <summary>
		/// 是否获胜过一次。
		/// </summary>
		bool WinningStop_ = false;
		/// <summary>
		/// Runtime flag that is not saved to XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool WinningStop {
			get { return WinningStop_; }
			set { WinningStop_ = value; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		private string O_LastBetDataResultGameIndex { get; set; }

		/// <summary>
		/// 重置投注金额 重新计算设定。
		/// </summary>
		/// <returns></returns>
		public double ResetBetMoney() {
			double ret_allMoney = 0;
			// Resets each group's configured PlanInfo.BetMoney, not the PlanGroup.BetMoney stage
			// list, and always returns 0.
			foreach (var item in ListGroup) {
				item.PlanInfo.BetMoney.ResetContent();
			}
			return ret_allMoney;
		}

		/// <summary>
		/// Returns a new list of the four supported games on every read.
		/// </summary>
		public List<GameType> R_SupportGame {
			get {
				return new List<GameType> {
							GameType.北京赛车, GameType.幸运飞艇, GameType.欢乐生肖,GameType.弹珠游戏
				};
			}
		}

		private GameType S_GameType_;
	
		/// <summary>
		///  支持游戏
		/// </summary>
		public GameType S_GameType {
			get { return S_GameType_; }
			set { S_GameType_ = value; }
		}
	}

	/// <summary>
	///  方案组
	/// </summary>
	[Serializable]
	public class PlanGroup : IPlanGroup {
		/// <summary>
		/// 原始配置信息。
		/// </summary>
		public Struct_PlanGroup PlanInfo { get; set; }

		/// <summary>
		/// 层号 
		/// </summary>
		public int GroupIndex { get; set; }
		/// <summary>
		/// 下注位置 
		/// </summary>
		public int SelectIndex { get; set; }
		/// <summary>
		/// 按上一次中奖玩法最近开奖取号 取得倒数第几位是某一个数字 
		/// </summary>
		public List<int> LastNums { get; set; }
		
		/// <summary>
		/// 当前金额处在第几档 
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public int StageIndex { get; set; }
		/// <summary>
		/// 阶段投注金额 
		/// </summary>
		public List<Struct_InWinContentCutMode> BetMoney { get; set; }
	}
}
