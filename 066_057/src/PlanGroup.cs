/*
 * Holds each group's configuration: positions to count, positions to bet, and which appearance
 * counts to pick. It also holds the held-number list and give-up data that
 * PlanInfo.CreateBetContent and GetMoney update on each round.
 */
using OpenForBrinobex;
using OpenForBrinobex.StructY;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace _057_统计号码指定数量 {
	[Serializable()]
	public class PlanGroup : IPlanGroup {
		/// <summary>基础组数据</summary>
		public Struct_PlanGroup PlanInfo { get; set; }
		/// <summary>统计的位置</summary>
		public List<int> SelectIndex { get; set; }
		/// <summary>下注的位置</summary>
		public List<int> BetLoation { get; set; }
		/// <summary>指定的出现次数</summary>
		public List<int> ApperNum { get; set; }
		/// <summary>
		/// Winhistory and BetNumList are not written to XML, so held numbers start empty after a
		/// reload, while lastMoneySum and GiveUpNum are saved.
		/// </summary>
		[XmlIgnore]
		public List<Struct_WinningLogInfo> Winhistory { get; set; }
		[XmlIgnore]
		public List<BetNumInfo> BetNumList { get; set; }
		/// <summary>囤号下注的总金额</summary>
		public double lastMoneySum { get; set; }
		/// <summary>囤号放弃</summary>
		public List<int> GiveUpNum { get; set; }
	}

	public class BetNumInfo {
		public int BetNum { get; set; }
		public Struct_InWinContentCutMode BetMoney { get; set; }
		public int NoWin { get; set; }
		/// <summary>用于囤号-統計此組目前下注總金額</summary>
		public double MoneySum { get; set; }
	}
}
