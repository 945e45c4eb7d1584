/*
 * Holds the settings of a group-betting plan that supports only PK10 and turns them into bet
 * strings. GetConf writes the plan to XML and SetConf reads such text back, either returning it as
 * a new plan or merging it into this instance. GetBetData hands off to a Template_GroupAlone,
 * built once and wired to CreateBetContent, which it calls with a plan item and a group. Each
 * PlanGroup carries its positions, its required number sets and its bet numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;
using System.Windows.Forms;
namespace _259_位置包含号码下注_Plan
{
	/// <summary>
	/// 下注方案 方案 259 位置包含号码下注({CBD1ABFD-7082-4D9C-B93F-F229EEF31B90})pk10_Plan 下注方案
	/// </summary>
	public class PlanInfo : IPlanBet
	{
		#region IPlanBet 成员

		/// <summary>
		/// Holds the control most recently handed out by UC_Control.
		/// </summary>
		private I_UC_control UC_Control_;

		public I_UC_control UC_Control
		{
			get
			{
				// Each read builds a new UC_PlanConf, initializes it for PK10 and replaces the
				// stored one, so callers get a fresh control every time.
				this.UC_Control_ = new UC_PlanConf();
				this.UC_Control_.initialize(GameType.PK10);
				return this.UC_Control_;
			}
		}

		/// <summary>
		/// 支持彩种
		/// </summary>
		[XmlIgnore()]
		public List<GameType> R_SupportGame
		{
			get
			{
				// A new list is built on every read, so a caller changing it does not affect the
				// plan.
				return new List<GameType> { GameType.PK10 };
			}
		}
		private GameType gameType;

		public GameType S_GameType
		{
			get
			{
				return gameType;
			}

			set
			{
				gameType = value;
			}
		}


		/// <summary>
		/// 方案名ID
		/// </summary>
		[XmlIgnore()]
		public string	R_PlanGUID
		{
			get
			{
				return "{CBD1ABFD-7082-4D9C-B93F-F229EEF31B90}";
			}
		}

		/// <summary>
		/// 方案名
		/// </summary>
		[XmlIgnore()]
		public string R_PlanName
		{
			get
			{
				return "位置包含号码下注";
			}
		}

		/// <summary>
		/// 方案类型
		/// </summary>
		[XmlIgnore()]
		public BetPlanType R_PlanType
		{
			get
			{
				return BetPlanType.Group;
			}
		}

		private string S_Index_= "方案259";
		/// <summary>
		/// 方案期号索引号
		/// </summary>
		public string S_Index
		{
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
		/// 方案定义版本
		/// </summary>
		[XmlIgnore()]
		public string R_Versions
		{
			get
			{
				return "1.0";
			}
		}

		private int monitorGameIndex;
		/// <summary>
		/// 监控游戏局序号
		/// </summary>
		public int S_MonitorGameIndex
		{
			get
			{
				return this.monitorGameIndex;
			}

			set
			{
				this.monitorGameIndex = value;
			}
		}

		private PlanExpandInfo expandInfo;
		/// <summary>
		/// 方案扩展信息
		/// </summary>
		public PlanExpandInfo ExpandInfo
		{
			get
			{
				return this.expandInfo;
			}

			set
			{
				this.expandInfo = value;
			}
		}

		/// <summary>
		/// 获取方案配置
		/// </summary>
		/// <returns></returns>
		public string GetConf()
		{
			// SetConf reads this text back, so the two must stay in step.
			string str = Class_Serialize.XmlSerializeObject(this);
			return str;
		}

		private BetPlanMode planMode;

		/// <summary>
		/// 方案模式类型
		/// </summary>
		public BetPlanMode S_PlanMode
		{
			get
			{
				return this.planMode;
			}

			set
			{
				this.planMode = value;
			}
		}

		private QiQiGunConf qqgConf;
		/// <summary>
		/// 企企滚模式参数
		/// </summary>
		public QiQiGunConf S_QQGconf
		{
			get
			{
				return this.qqgConf;
			}

			set
			{
				this.qqgConf = value;
			}
		}

		private double getMoneyEnd;
		/// <summary>
		/// 结束方案奖金
		/// </summary>
		public double S_GetMoneyEnd
		{
			get
			{
				return this.getMoneyEnd;
			}

			set
			{
				this.getMoneyEnd = value;
			}
		}

		private double lostMoneyEnd;

		/// <summary>
		/// 结束方案输金
		/// </summary>
		public double S_LostMoneyEnd
		{
			get
			{
				return this.lostMoneyEnd;
			}

			set
			{
				this.lostMoneyEnd = value;
			}
		}

		/// <summary>
		/// 组合列表
		/// </summary>
		[XmlIgnore()]
		public List<IPlanGroup> R_PlanGroupList
		{
			get
			{
				// A missing group list gives an empty list rather than null. Otherwise a new list
				// viewing the groups as IPlanGroup is returned, so adding to it does not change
				// ListGroup.
				if (this.ListGroup == null)
				{
					return new List<IPlanGroup>();
				}
				else
					return this.ListGroup.ToList<IPlanGroup>();
			}
		}

		private bool openState;
		/// <summary>
		/// 投注状态
		/// </summary>
		public bool S_OpenState
		{
			get
			{
				return this.openState;
			}

			set
			{
				this.openState = value;
			}
		}



		private bool winningStop;

		/// <summary>
		/// 是否中奖停止
		/// </summary>
		[XmlIgnore()]
		public bool WinningStop
		{
			get
			{
				return this.winningStop;
			}

			set
			{
				this.winningStop = value;
			}
		}


		private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;

		/// <summary>
		/// 上次投注结果
		/// </summary>
		[XmlIgnore()]
		public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
		{
			get
			{
				return this.lastBetDataResult;
			}

			set
			{
				this.lastBetDataResult = value;
			}
		}

		private List<PlanGroup> listGroup;

		/// <summary>
		/// 方案组列表
		/// </summary>
		public List<PlanGroup> ListGroup
		{
			get
			{
				return this.listGroup;
			}

			set
			{
				this.listGroup = value;
			}
		}

		private GameTools tools;

		private GameTools Tools_
		{
			get
			{
				return this.tools;
			}

			set
			{
				this.tools = value;
			}
		}


		/// <summary>
		/// 方案辅助工具
		/// </summary>
		[XmlIgnore()]
		public GameTools Tools
		{
			get
			{
				// Created on first read and reused afterwards.
				if (this.Tools_ == null)
				{
					this.Tools_ = new GameTools();
				}
				return this.Tools_;
			}
		}

		private Template_GroupAlone templatePlan;

		/// <summary>
		/// 组合置只为模板
		/// </summary>
		private Template_GroupAlone TemplatePlan
		{
			get
			{
				return this.templatePlan;
			}

			set
			{
				this.templatePlan = value;
			}
		}


		/// <summary>
		/// 下注内容
		/// </summary>
		/// <param name="planItem">下注项目参数信息</param>
		public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
		{
			// The template is built once and wired to CreateBetContent, so later calls reuse it
			// with the same callback.
			if (this.TemplatePlan == null)
			{
				this.TemplatePlan = new Template_GroupAlone();
				this.TemplatePlan.OnCreateBetContent = this.CreateBetContent;
			}
			// This plan is passed along with the item so the template can reach its groups and
			// settings.
			return this.TemplatePlan.GetBetData(planItem,this);
		}

		/// <summary>
		/// 计算投注内容
		/// </summary>
		/// <param name="planItem"></param>
		/// <param name="group"></param>
		/// <returns></returns>
		private List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
		{
			// The cast assumes the group comes from ListGroup, which holds only PlanGroup.
			var itemGroup = (PlanGroup)group;
			List<string> betList = new List<string>();
			//位置类
			var targeNums = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.SelectIndex);
			//第三步：进行匹配，计算投注号码
			if (itemGroup.HaveNums.Any(a => a.All(n => targeNums.Contains(n))))
			{
				// Bets are made only when at least one inner list of HaveNums has all its numbers
				// in targeNums. For example, HaveNums [[3,5],[7]] with targeNums holding 7 but not
				// 5 matches through [7], and an empty inner list always matches. Output is grouped
				// by position: SelectIndex [1,2] with BetNums [4,9] gives four strings, position 1
				// with 4 and then 9, followed by position 2 with 4 and then 9.
				itemGroup.SelectIndex.ForEach(l =>
				{
					// The location text depends on S_GameType as well as the position.
					var loaStr = GameTools.GetLocationChinese(this.S_GameType, (int)l);
					itemGroup.BetNums.ForEach(n => betList.Add(loaStr + " " + n));
				});
			}

			// An empty list means no set matched, so this group places no bet.
			return betList;
		}

		/// <summary>
		/// 重置投注方案金额
		/// </summary>
		/// <returns>返回变更总金额</returns>
		public double ResetBetMoney()
		{
			double retMoney = 0;
			//重置所有方案组倍数。
			foreach (var item in this.ListGroup)
			{
				// Each group's bet money content is reset in turn, and ListGroup must already be
				// set.
				item.PlanInfo.BetMoney.ResetContent();
			}
			return retMoney;
		}


		///<summary>
		/// 设置方案配置
		/// </summary>
		/// <param name="confXml">配置</param>
		/// <param name="Initialize">是否初始化方案信息 true 只初始化基本的方案内容，不保留原有内容，false 保留原有内容，替换原有配置</param>
		/// <returns></returns>
		public IPlanBet SetConf(string confXml, bool Initialize)
		{
			PlanInfo InPlan = new PlanInfo();
			// The text is parsed into a fresh PlanInfo, and this instance stays untouched until
			// the merge below.
			InPlan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, InPlan);
			if (InPlan == null)
			{
				return InPlan;
			}
			// With Initialize set, the parsed plan is returned as is and nothing is copied into
			// this one.
			if (Initialize)
			{
				return InPlan;
			}
			if (InPlan.R_PlanName != this.R_PlanName)//方案名称不一样不可以通用
			{
				// A config carrying a different plan name shows a message box and is returned
				// without being merged.
				MessageBox.Show("不可以在不同方案之间保存!");
				return InPlan;
			}
			// The parsed settings are merged into this instance, but the parsed object is still
			// what the caller gets back.
			this.SetConf(InPlan);
			return InPlan;

		}

		public void SetConf(PlanInfo info)
		{
			this.S_GameType = info.S_GameType;
			this.S_OpenState = info.S_OpenState;
			this.S_MonitorGameIndex = info.S_MonitorGameIndex;

			// An incoming ExpandInfo is merged through SetInfo into the existing object, which is
			// created first if missing. A null incoming value leaves the current one as it is.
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
			// The QiQiGunConf reference is taken over as it is, not copied.
			this.S_QQGconf = info.S_QQGconf;
			this.S_GetMoneyEnd = info.S_GetMoneyEnd;
			this.S_LostMoneyEnd = info.S_LostMoneyEnd;

			if (this.ListGroup == null)
			{
				this.ListGroup = new List<PlanGroup>();
			}

			//进行组的配置的重新设置：只保留UI中的组，有的修改，没有的加进来。
			foreach (var item in info.ListGroup)
			{
				// Groups are matched by S_GroupName, and when names repeat, Find takes the first
				// match.
				var src = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
				if (src != null)
				{
					src.PlanInfo.SetConf(item.PlanInfo);//组设置

					// New lists are built so that later edits to the incoming lists do not reach
					// this group. The inner lists of HaveNums are still shared.
					src.SelectIndex = new List<int>(item.SelectIndex);
					src.HaveNums = new List<List<int>>(item.HaveNums);
					src.BetNums = new List<int>(item.BetNums);
				}
				else
				{
					// Incoming groups with no match are added by reference. Existing groups that
					// info lacks are kept.
					this.ListGroup.Add(item);
				}
			}
		}

		/// <summary>
		/// 方案帮助
		/// </summary>
		public string Help()
		{
			// Shows a message box and returns an empty string.
			MessageBox.Show("没有帮助");
			return "";
		}

		#endregion
	}

	/// <summary>
	/// 下注方案 组  位置包含号码下注({CBD1ABFD-7082-4D9C-B93F-F229EEF31B90})pk10_Plan 下注方案组
	/// </summary>
	[Serializable()]
	public class PlanGroup : IPlanGroup
	{

		private Struct_PlanGroup planInfo;
		/// <summary>
		/// 方案组内容
		/// </summary>
		public Struct_PlanGroup PlanInfo
		{
			get
			{
				return this.planInfo;
			}

			set
			{
				this.planInfo = value;
			}
		}

		/// <summary>
		/// Positions that are read through GetLocationWinningNums and bet on through
		/// GetLocationChinese.
		/// </summary>
		private List<int> selectIndex;
		/// <summary>
		/// 投注位置
		/// </summary>
		public List<int> SelectIndex
		{
			get
			{
				return this.selectIndex;
			}

			set
			{
				this.selectIndex = value;
			}
		}

		/// <summary>
		/// Each inner list is one required set, and all of its numbers must appear among the
		/// numbers at the selected positions.
		/// </summary>
		private List<List<int>> haveNums;
		/// <summary>
		/// 投注方案
		/// </summary>
		public List<List<int>> HaveNums
		{
			get
			{
				return this.haveNums;
			}

			set
			{
				this.haveNums = value;
			}
		}

		/// <summary>
		/// Numbers bet at every selected position once a set matches.
		/// </summary>
		private List<int> betNums;
		/// <summary>
		/// 投注号码
		/// </summary>
		public List<int> BetNums
		{
			get
			{
				return this.betNums;
			}

			set
			{
				this.betNums = value;
			}
		}

	}
}
