/*
 * Builds bet content for each configured number group from recent draw history, and saves or loads
 * the plan's settings as XML. GetBetData hands the plan to a lazily created Template_GroupAlone,
 * which calls CreateBetContent back for each group. CreateBetContent counts how often each number
 * set of a group came up at the group's selected positions and bets on the sets whose count is
 * listed in ApperNum. TemPHave links the two methods: with DotAdd set, once content has been
 * produced, no new content is made until a round returns no content at all.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
namespace _102_号码分组统计下注
{
	public class PlanInfo  : IPlanBet
	{
		string S_Index_ = "102";
		I_UC_control UC_Control_;
		public I_UC_control UC_Control
		{
			get
			{
				// Every read builds and initializes a new control and replaces the stored one.
				UC_Control_ = new UC_PlanConf();
				UC_Control_.initialize(OpenForYouyi.GameType.重庆欢乐生肖);
				return UC_Control_;
			}
		}
		#region 必须有的接口信息
		[XmlIgnore]
		public List<OpenForYouyi.GameType> R_SupportGame
		{
			get
			{
				return new List<OpenForYouyi.GameType>() { OpenForYouyi.GameType.重庆欢乐生肖 };
			}
		}
		public OpenForYouyi.GameType S_GameType { get; set; }
		[XmlIgnore]
		public string R_PlanGUID
		{
			get
			{
				return "{C59F6821-EA14-4775-B2C7-3AD27353F274}";
			}
		}
		[XmlIgnore]
		public string R_PlanName
		{
			get
			{
				return "号码分组统计下注";
			}
		}
		[XmlIgnore]
		public BetPlanType R_PlanType
		{
			get
			{
				return BetPlanType.组计划;
			}
		}
		public string S_Index
		{
			get
			{
				return S_Index_;
			}

			set
			{
				S_Index_ = value;
			}
		}
		[XmlIgnore]
		/// <summary>
		/// 版本格式 主版本.次版本
		/// </summary>
		public string R_Versions
		{
			get
			{
				return "1.4";
			}
		}

		public int S_MonitorGameIndex { get; set; }
		public PlanExpandInfo ExpandInfo { get; set; }
		public string GetConf()
		{
			string str = Class_Serialize.XmlSerializeObject(this);

			return str;
		}
		public BetPlanMode S_PlanMode { get; set; }
		public QiQiGunConf S_QQGconf { get; set; }

		public double S_GetMoneyEnd { get; set; }
		public double S_LostMoneyEnd { get; set; }
		[XmlIgnore]
		public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
		{
			get
			{
				// A null ListGroup yields an empty list, so callers never get null here.
				if (ListGroup == null)
				{
					return new List<IPlanGroup>();
				}
				else
					return ListGroup.ToList<IPlanGroup>();
			}
		}

		public bool S_OpenState { get; set; }


		/// <summary>
		/// 中奖停止
		/// </summary>
		[XmlIgnore]
		public bool WinningStop { get; set; }
		#endregion

		#region 方案接口的实现
		/// <summary>
		/// 最后一次获取的投注数据
		/// </summary>
		[XmlIgnore]
		public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

		public List<PlanGroup> ListGroup { get; set; }

		GameTools Tools_;
		[XmlIgnore]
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
		public int statisticsNum { get; set; }
		public bool DotAdd { get; set; }

		private Template_GroupAlone TemplatePlan { get; set; }
		public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
		{
			// The template and its callback are set up on first use and then reused.
			if (TemplatePlan == null)
			{
				TemplatePlan = new Template_GroupAlone();
				TemplatePlan.OnCreateBetContent = CreateBetContent;
			}
			var dicy = TemplatePlan.GetBetData(planItem, this);

        

            // If no returned bet has non-blank content, TemPHave is cleared so the next call may
            // produce content again.
            bool temBool = true;
            foreach (var item in dicy)
            {
                var findCute = item.Value.Find(a=>a.BetContet.IsNullOrWhiteSpace()==false);

                if (findCute != null)
                {
                    temBool = false;
                    break;
                }
            }

            if (temBool)
            {
                TemPHave = false;
            }

            return dicy;
		}
		bool TemPHave = false;
		/// <summary>
		/// Returns the bet lines for one group, an empty list while suppressed by DotAdd, or null
		/// when the history lookup fails or an exception occurs.
		/// </summary>
		List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
		{
			try
			{
				if (TemPHave == true && DotAdd == true)
				{
					return new List<string>();
				}
				string str = "生产数据";
				var Group = group as PlanGroup;
				List<string> betList = new List<string>();
				//获取中奖期号
				var Winloginfo = Group.Winhistory;

				// Winloginfo is passed by ref and is written back to the group even when the call
				// returns false.
				bool Bret = Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem
					, Group.PlanInfo, ref Winloginfo, statisticsNum, false, SortOrder.Ascending);
				//中奖期号
				Group.Winhistory = Winloginfo;
				if (Bret == false)
				{
					return null;
				}

				// After a win, the group repeats its O_LostBetContent, each entry cut with
				// GetLeft_k on "@" and trimmed.
				if (planItem.LastIsWin == true)
				{
					Group.PlanInfo.O_LostBetContent.ForEach(a => betList.Add(a.BetContet.GetLeft_k("@").Trim()));
					return betList;
				}


				// List keys compare by reference, so two set instances with equal numbers are
				// separate keys; adding the same instance twice throws, and the catch below then
				// returns null.
				Dictionary<List<int>, int> apperNumCut = new Dictionary<List<int>, int>();
				Group.StatisticsNum.ForEach(a => apperNumCut.Add(a, 0));
				//统计出现次数
				foreach (var item in Group.Winhistory.OrderByDescending(a=>Tu_string.TryParseLong(a.GameIndex,false)))
				{
					//找当前开奖对号
					List<int> gameinNumLocationNums =
						Tools.GetLocationWinningNums(item.GameNum, Group.SelectIndex);
					//循环找号码对应的号码集合
					foreach (var itemInt in gameinNumLocationNums)
					{
						// A number that belongs to several sets counts toward each of them. For
						// example, with sets {1,2} and {2,3}, a drawn 2 adds one to both.
						foreach (var itemList in Group.StatisticsNum)
						{
							if (itemList.Contains(itemInt) == true)
							{
								apperNumCut[itemList] += 1;
							}
						}
					}
				}

				foreach (var item in apperNumCut)
				{
					//当这个号码次数存在
					if (Group.ApperNum.Contains(item.Value) == true)
					{
						Group.SelectIndex.ForEach(loation =>
						{
							string loationStr = GameTools.GetLocationChinese(S_GameType, loation);
							item.Key.ForEach(a =>
							{
								betList.Add(loationStr + " " + a);
								// TemPHave is set as soon as any line is added.
								TemPHave = true;
							});

						});
					}
				}

				return betList;
			}
			catch (Exception ex)
			{
				// The error is shown and null is returned instead of a partial list.
				showerr.ShowErr(ex);
				return null;
			}
		}

		/// <summary>
		/// Resets each group's BetMoney; the result is always 0 because sumMoney never changes.
		/// </summary>
		public double ResetBetMoney()
		{
			double sumMoney = 0;
			foreach (var item in ListGroup)
			{
				item.PlanInfo.BetMoney.ResetContent();
			}
			return sumMoney;
		}

		/// <summary>
		/// 数据需转换需要实现 
		/// </summary>
		/// <param name="confXml"></param>
		/// <param name="Initialize"></param>
		/// <returns></returns>
		public IPlanBet SetConf(string confXml, bool Initialize)
		{
			// Deserializes into a new instance; that instance, not this one, is returned in every
			// case, null if deserialization fails.
			PlanInfo item = new PlanInfo();
			item = Class_Serialize.XmlDeserialization(confXml, item) as PlanInfo;
			if (item == null)
			{
				return item;
			}
			//表示是初始化
			if (Initialize == true)
			{
				// During initialization the loaded instance is returned without merging into this
				// one.
				return item;
			}
			if (item.R_PlanName != R_PlanName)
			{
				MessageBox.Show("不可以在不同方案之间保存!");
				return item;
			}

			// Copies the loaded settings into this instance.
			SetConf(item);

			return item;
		}

		public void SetConf(PlanInfo info)
		{
			this.S_GameType = info.S_GameType;
			this.S_OpenState = info.S_OpenState;
			this.S_MonitorGameIndex = info.S_MonitorGameIndex;

			// An incoming null ExpandInfo leaves the current one unchanged.
			if (info.ExpandInfo != null)
			{
				if (ExpandInfo == null)
				{
					ExpandInfo = new PlanExpandInfo();
				}
				ExpandInfo.SetInfo(info.ExpandInfo);
			}
			this.S_Index = info.S_Index;
			this.S_PlanMode = info.S_PlanMode;

			this.S_QQGconf = info.S_QQGconf;

			this.S_GetMoneyEnd = info.S_GetMoneyEnd;
			this.S_LostMoneyEnd = info.S_LostMoneyEnd;
			this.statisticsNum = info.statisticsNum;
			this.DotAdd = info.DotAdd;
			if (ListGroup == null)
			{
				ListGroup = new List<PlanGroup>();
			}
			// Groups are matched by S_GroupName: matches get copied settings, unmatched incoming
			// groups are added as they are, and groups missing from info are kept.
			foreach (var item in info.ListGroup)
			{
				var tem = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
				if (tem != null)
				{
					tem.PlanInfo.SetConf(item.PlanInfo);
					tem.SelectIndex = new List<int>(item.SelectIndex);
					// Only the outer list is copied; the inner number sets are shared with the
					// incoming group.
					tem.StatisticsNum = new List<List<int>>(item.StatisticsNum);
					tem.ApperNum = new List<int>(item.ApperNum);
				}
				else
				{
					ListGroup.Add(item);
				}
			}
		}

		public string Help()
		{
			MessageBox.Show("没有帮助");
			return "";
		}
		#endregion


	}
	/// <summary>
	/// One group's settings: SelectIndex positions, StatisticsNum number sets and ApperNum counts;
	/// Winhistory is filled at run time and is not serialized to XML.
	/// </summary>
	[Serializable]
	public class PlanGroup: IPlanGroup
	{
		public Struct_PlanGroup PlanInfo { get; set; }

		public List<int> SelectIndex { get; set; }

		public List<List<int>> StatisticsNum { get; set; }

		public List<int> ApperNum { get; set; }

		/// <summary>
		/// 中奖历史纪录
		/// </summary>
		[XmlIgnore]
		public List<Struct_WinningLogInfo> Winhistory { get; set; }
	}

}
