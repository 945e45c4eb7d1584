/*
 * Per group, this plan checks one draw position over recent history and strikes out each value
 * drawn there. When at least NoApperNum values are still unseen, it records a set of bets built
 * from them. The host calls GetBetData, which passes CreateBetContent to a reused template that
 * calls it for each group. CreateBetContent never returns bets: its return is null or an empty
 * list, and its results go to the group's O_LostBetContent and NoWinnBetList. For SSC, numbers are
 * first mapped through the "from=to" pairs in NumInNum, held in a cached dictionary that SetConf
 * clears. GetConf and SetConf save and restore settings as XML, merging groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.StructY;

namespace 尾数遗漏大于设定 {
	/// <summary>
	/// Plan object that holds the settings saved to XML and the per-group state used while
	/// generating bets; only serialized members survive a GetConf/SetConf round trip.
	/// </summary>
	public class PlanInfo : IPlanBet {


		#region 必须接口

		/// <summary>
		/// 计划配置界面
		/// </summary>
		private I_UC_control UC_Control_;

		/// <summary>
		/// 这个方案索引
		/// 如果为Null或者空字符时返回 042
		/// </summary>
		private string S_Index_;

		/// <summary>
		/// 计划配置界面
		/// </summary>
		public I_UC_control UC_Control { get { UC_Control_ = new UC_PlanConf(); return UC_Control_; } }

		/// <summary>
		/// 计划ID，不允许修改
		/// </summary>
		public string R_PlanGUID { get { return "{2E79D889-DD91-4B1E-8997-C02660AF6FF4}"; } }

		/// <summary>
		/// 计划名称描述（声明大小）
		/// </summary>
		public string R_PlanName { get { return "号码组合遗漏大于设定"; } }

		/// <summary>
		/// 计划版本
		/// </summary>
		public string R_Versions { get { return "1.0"; } }

		#endregion

		/// <summary>
		/// Each entry has the form "from=to". On the first CreateBetContent call the entries are
		/// parsed into dic_NumToNum, and only SSC uses them.
		/// </summary>
		List<string> numInNum;
        public List<string> NumInNum
        {
            get { return numInNum; }
            set { numInNum = value; }
        }

		int s_MonitorGameIndex;

		public int S_MonitorGameIndex
		{
			get { return s_MonitorGameIndex; }
			set { s_MonitorGameIndex = value; }
		}


		/// <summary>
		/// 通用计划信息扩展
		/// </summary>
		private PlanExpandInfo eXpand_PlanInfo;

		/// <summary>
		/// 通用计划信息扩展
		/// </summary>
		public PlanExpandInfo ExpandInfo
		{
			get { return eXpand_PlanInfo; }
			set { eXpand_PlanInfo = value; }
		}

		/// <summary>
		/// 获取计划配置
		/// </summary>
		/// <returns></returns>
		public string GetConf()
		{
			// Members marked XmlIgnore (R_PlanGroupList, Tools, S_lastBetDataResult) are not
			// written, so they come back empty after SetConf(string).
			string xml = Class_Serialize.XmlSerializeObject(this);
			return xml;
		}

		/// <summary>
		/// Merges a deserialized plan into this live instance. info.NumInNum and info.ListGroup
		/// must not be null: the List constructor throws on null and the foreach would throw on a
		/// null list.
		/// </summary>
		public void SetConf(PlanInfo info)
		{
			this.S_GameType = info.S_GameType;
			this.S_OpenState = info.S_OpenState;
			this.S_MonitorGameIndex = info.S_MonitorGameIndex;
			// ExpandInfo is merged with SetInfo into the existing object, or into a new one if
			// this plan has none, rather than having its reference replaced.
			if (info.ExpandInfo != null)
			{
				if (this.ExpandInfo == null)
				{
					this.ExpandInfo = new PlanExpandInfo();
				}
				ExpandInfo.SetInfo(info.ExpandInfo);
			}

			this.S_Index = info.S_Index;
			this.S_PlanMode = info.S_PlanMode;
			this.S_QQGconf = info.S_QQGconf;
			this.S_GetMoneyEnd = info.S_GetMoneyEnd;
			this.S_LostMoneyEnd = info.S_LostMoneyEnd;
			this.NumInNum = new List<string>(info.NumInNum);
			// Clearing the cache makes the next CreateBetContent rebuild the map from the new
			// NumInNum; without this the old pairs would keep being used.
			this.dic_NumToNum = null;

			if (this.ListGroup == null)
			{
				ListGroup = new List<PlanGroup>();
			}
			// Groups present here but absent from info are kept unchanged; this merge never
			// removes a group.
			foreach (PlanGroup item in info.ListGroup)
			{
				// Groups are matched by S_GroupName with Find, so only the first group with a
				// given name is updated. A matched group keeps its own history and no-win list.
				PlanGroup referencyeGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
				if (referencyeGroup != null)
				{
					referencyeGroup.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;

					referencyeGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
					referencyeGroup.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
					referencyeGroup.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;

					referencyeGroup.LoationIndex = item.LoationIndex;
					referencyeGroup.NoApperNum = item.NoApperNum;
					referencyeGroup.MinNoApperGameIndexNum = item.MinNoApperGameIndexNum;
					referencyeGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
					referencyeGroup.GroupIndex = item.GroupIndex;

				}
				else
				{
					// An unmatched group is added as the same object from info, not a copy.
					this.ListGroup.Add(item);
				}
			}
		}

		/// <summary>
		/// 获取配置（领取指定方案配置时，Initialize = true）
		/// 新方案第一次运行时，也会领取方案，这时，Initialize = false
		/// 
		/// 请严格区分方案名称，当方案改变名称时，运行中的方案将无法保存
		/// 修改名称时，新建方案
		/// </summary>
		/// <param name="confXml">配置XML，如果为NULL或者EMPTY，表示采用默认配置</param>
		public IPlanBet SetConf(string confXml, bool Initialize)
		{
			// Returns the deserialized object, never this. When Initialize is true that object is
			// handed back without changing this plan; otherwise its settings are merged into this
			// plan first. A null deserialization result is returned as null.
			PlanInfo info = new PlanInfo();
			info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
			if (info == null)
			{
				return info;
			}
			if (Initialize)
			{
				return info;
			}
			if (info.R_PlanName != this.R_PlanName)
			{
				MessageBox.Show("不可以在不同方案之间保存!");
				return info;
			}
			SetConf(info);
			return info;

		}

		/// <summary>
		/// 这个方案分类索引
		/// 不同分类的方案，索引不可以相同
		/// </summary>
		public string S_Index
		{
			get
			{
				// Null, empty and whitespace-only values all fall back to "042".
				if (string.IsNullOrWhiteSpace(S_Index_))
				{
					return "042";
				}
				return S_Index_;
			}
			set { S_Index_ = value; }
		}

		/// <summary>
		/// 当前方案投注模式
		/// </summary>
		private BetPlanMode s_PlanMode;

		/// <summary>
		/// 当前方案投注模式
		/// </summary>
		public BetPlanMode S_PlanMode
		{
			get { return s_PlanMode; }
			set { s_PlanMode = value; }
		}


		/// <summary>
		/// 指定号码取号方式
		/// </summary>
		private QiQiGunConf sQQGconf;

		/// <summary>
		/// 指定号码取号方式
		/// </summary>
		public QiQiGunConf S_QQGconf
		{
			get { return sQQGconf; }
			set { sQQGconf = value; }
		}

		/// <summary>
		/// 赢多少金额终止计划
		/// </summary>
		private double s_GetMoneyEnd;

		/// <summary>
		/// 赢多少金额终止计划
		/// </summary>
		public double S_GetMoneyEnd
		{
			get { return s_GetMoneyEnd; }
			set { s_GetMoneyEnd = value; }
		}

		/// <summary>
		/// 亏多少金额终止计划
		/// </summary>
		private double s_LostMoneyEnd;

		/// <summary>
		/// 亏多少金额终止计划
		/// </summary>
		public double S_LostMoneyEnd
		{
			get { return s_LostMoneyEnd; }
			set { s_LostMoneyEnd = value; }
		}

		/// <summary>
		/// 这个方案包含的全部组
		/// </summary>
		[XmlIgnore()]
		public List<IPlanGroup> R_PlanGroupList
		{
			get
			{
				// A new list is built on every read, so adding to or removing from it does not
				// change ListGroup, although its elements are the same group objects.
				if (ListGroup == null)
				{
					return new List<IPlanGroup>();
				}

				return ListGroup.ToList<IPlanGroup>();
			}
		}


		/// <summary>
		/// 各个方案组内容
		/// </summary>
		private List<PlanGroup> listGroup;

		/// <summary>
		/// 各个方案组内容
		/// </summary>
		public List<PlanGroup> ListGroup
		{
			get { return listGroup; }
			set { listGroup = value; }
		}

		/// <summary>
		/// 常用工具
		/// </summary>
		private GameTools Tools_ = null;

		/// <summary>
		/// 常用工具
		/// </summary>
		[XmlIgnore()]
		public GameTools Tools
		{
			get
			{
				// Created on first use and reused afterwards.
				if (this.Tools_ == null)
				{
					Tools_ = new GameTools();
				}
				return Tools_;
			}
		}




		#region 变量定义

		/// <summary>
		/// 标记金额（期望将要盈利金额）
		/// </summary>
		private double markMoney;

		/// <summary>
		/// 标记金额（期望将要盈利金额）
		/// </summary>
		public double MarkMoney
		{
			get { return markMoney; }
			set { markMoney = value; }
		}

		#endregion


		/// <summary>
		/// 内置的方案模板类
		/// 固定金额、固定盈利与固定金额盈利都用了，所以才这样设置
		/// </summary>
		private OpenForYouyi.Template.Template_GroupAlone TemplatePlan = null;

		/// <summary>
		/// 获取投注数据
		/// </summary>
		/// <param name="planItem">玩法</param>
		/// <returns></returns>
		public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
		{
			// The template is created once and wired to CreateBetContent; later calls reuse it.
			if (TemplatePlan == null)
			{
				TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
				TemplatePlan.OnCreateBetContent = this.CreateBetContent;
			}
			// Set on the item before each hand-off to the template.
			planItem.DotAddNoWinBet = true;
			return TemplatePlan.GetBetData(planItem, this);
		}

		/// <summary>
		/// Lazily built map from drawn number to grouped value for SSC. When a left side repeats,
		/// the first pair wins.
		/// </summary>
		Dictionary<int, int> dic_NumToNum = null;

		/// <summary>
		/// 根据条件创建需要投注的内容
		/// </summary>
		/// <param name="planItem">玩法条件</param>
		/// <param name="group">单个组</param>
		/// <returns>如果为null或者empty表示不需要投注</returns>
		private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
		{
			string queryKey = S_Index + "取指定位置号码";
			PlanGroup oneGroup = (PlanGroup)group;


			List<string> lisBetContent = new List<string>();

			#region 准备工作									
			// Example: entries "0=5" and "1=5" give {0→5, 1→5}.
			if (dic_NumToNum == null)
			{
				dic_NumToNum = new Dictionary<int, int>();
				foreach (string item in NumInNum)
				{
					int fNum = Tu_string.TryParseInt(Tu_string.GetLeft_k(item, "="));
					int tNum = Tu_string.TryParseInt(Tu_string.GetRight_K(item, "="));
					if (!dic_NumToNum.ContainsKey(fNum))
					{
						dic_NumToNum.Add(fNum, tNum);
					}
				}
			}

			List<Struct_WinningLogInfo> winLog = oneGroup.PlanInfo.HistoryWinLog;

			// Fills winLog by ref, using MinNoApperGameIndexNum as an argument. When the call
			// returns false, null is returned and nothing is recorded.
			if (Tools.GetInGameIndexLastWinnLog(
							S_GameType,
							ExpandInfo.UserPort,
							planItem,
							oneGroup.PlanInfo,
							ref winLog,
							oneGroup.MinNoApperGameIndexNum))
			{
				oneGroup.PlanInfo.HistoryWinLog = winLog;
			}
			else
			{
				return null;
			}


			List<int> gameNum = null;

			// Starts from every number the game type can draw, then shrinks this list as history
			// is read.
			gameNum = Tools.GetGameScopeNum(S_GameType);

			// For SSC, each number is replaced by its mapped value and duplicates are dropped.
			// Example: a scope of 0,1,2 with {0→5, 1→5} becomes 5,5,2 and then 5,2.
			if (S_GameType == GameType.SSC)
			{
				for (int i = 0; i < gameNum.Count; i++)
				{
					if (dic_NumToNum.ContainsKey(gameNum[i]))
					{
						gameNum[i] = dic_NumToNum[gameNum[i]];
					}
				}
				gameNum = gameNum.Distinct().ToList();
			}
			#endregion

			#region 首先算出MIN个数的盒子内存在多少可投注的号码
			// With no history there is nothing to strike out, so no bets are recorded.
			if (oneGroup.PlanInfo.HistoryWinLog.Count < 1)
			{
				return new List<string>();
			}

			foreach (Struct_WinningLogInfo item in oneGroup.PlanInfo.HistoryWinLog)
			{
				// LoationIndex is 1-based: position 1 reads GameNum[0].
				int gn = item.GameNum[oneGroup.LoationIndex - 1];
				// For SSC, removal happens only through the map. A value with no mapping, such as
				// 2 in the example above, stays in gameNum whatever is drawn.
				if (S_GameType == GameType.SSC)
				{
					// For SSC, a drawn number removes its mapped value. Draws whose number has
					// no mapping, or whose mapped value is already gone, change nothing.
					if (dic_NumToNum.ContainsKey(gn) && gameNum.Contains(dic_NumToNum[gn]))
					{
						gameNum.Remove(dic_NumToNum[gn]);
					}
					else
					{
						continue;
					}
				}
				else
				{
					// Other game types remove the raw drawn number.
					if (gameNum.Contains(gn))
					{
						gameNum.Remove(gn);
					}
				}
			}


			//提取出投注位置
			string nz = GameTools.GetLocationChinese(S_GameType, oneGroup.LoationIndex);

			// Bets are built only when the number of still-unseen values is at least NoApperNum.
			if (!(gameNum.Count < oneGroup.NoApperNum))
			{
				if (oneGroup.PlanInfo.O_GroupExpandInfo.NoWinnBetList == null)
				{
					oneGroup.PlanInfo.O_GroupExpandInfo.NoWinnBetList = new Dictionary<int, Struct_NoWinnInfo>();
				}
				// Each array in comBet is one candidate set drawn from the remaining values, with
				// NoApperNum as the size argument.
				List<int[]> comBet = PermutationAndCombination<int>.GetCombination(gameNum.ToArray(), oneGroup.NoApperNum);
				// Replaced on each qualifying call, so it holds only the bets built in this call.
				oneGroup.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
				foreach (int[] from in comBet)
				{
					List<int> lis = new List<int>(from);
					List<string> lisNn = new List<string>();
					foreach (int fm in lis)
					{
						// For SSC, a chosen value expands to every scope number that maps to it.
						// Example: 5 with {0→5, 1→5} yields "<position> 0" and "<position> 1". A
						// value nothing maps to adds no bet text.
						if (S_GameType == GameType.SSC)
						{
							foreach (int toBet in Tools.GetGameScopeNum(S_GameType))
							{
								if (dic_NumToNum.ContainsKey(toBet) && dic_NumToNum[toBet] == fm)
								{
									lisNn.Add(nz + " " + toBet);
								}
								else
								{
									continue;
								}
							}
						}
						else
						{
							lisNn.Add(nz + " " + fm);
						}

					}

					//开始记录不中奖号码
					bool ext = false;
					// Only in 继续执行 mode, a set whose comma-joined text equals an entry already in
					// NoWinnBetList is skipped. Because whole strings are compared, the same
					// numbers in a different order count as new.
					if (S_QQGconf == QiQiGunConf.继续执行)
					{
						string ststrlisNn = Tu_string.JoinList(lisNn, ",");
						foreach (KeyValuePair<int, Struct_NoWinnInfo> item in oneGroup.PlanInfo.O_GroupExpandInfo.NoWinnBetList)
						{
							string ststrItem = Tu_string.JoinList(item.Value.BetList, ",");
							if (ststrItem == ststrlisNn)
							{
								ext = true;
								break;
							}

						}



					}

					if (!ext)
					{
						// The stake is the first CutContent entry parsed as a double; a fresh
						// GameTools is used here instead of the cached Tools.
						List<Struct_UserBet> listOut = new GameTools().CreateUserBetStruct(S_GameType,
																				  "",
																				  planItem.GameIndex,
																				  oneGroup.PlanInfo,
																				  Tu_string.TryParseDouble(oneGroup.PlanInfo.BetMoney.CutContent.First()),
																				  lisNn,
																				  1
																				  );
						oneGroup.PlanInfo.O_LostBetContent.AddRange(listOut);

						// The key is the current entry count. If that key is taken, a random key
						// is tried, and Add throws if that key also exists.
						int fKey = oneGroup.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Count;
						if (oneGroup.PlanInfo.O_GroupExpandInfo.NoWinnBetList.ContainsKey(fKey))
						{
							fKey = Tu_string.TryParseInt(Tu_string.GetRandomScopeNum());
						}
						oneGroup.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Add(
							fKey,
							new Struct_NoWinnInfo()
							{
								UserPost = ExpandInfo.UserPort,
								BetList = new List<string>(lisNn),
								BetMoney = oneGroup.PlanInfo.BetMoney.CopyThisInfo(true),
								NoWinBetData = new List<Struct_UserBet>()
							}
						);

					}




				}

			}


			// Always empty: the bets for this group are carried in O_LostBetContent and
			// NoWinnBetList, not in the returned list.
			return new List<string>();
			#endregion
		}

		/// <summary>
		/// 帮助
		/// </summary>
		/// <returns></returns>
		public string Help()
		{
			// Shows a message box and returns an empty string.
			MessageBox.Show("没有帮助");
			return "";
		}

		#region 环境变量


		/// <summary>
		/// 方案是否进行
		/// </summary>
		private bool s_OpenState;

		/// <summary>
		/// 方案是否进行
		/// </summary>
		public bool S_OpenState
		{
			get { return s_OpenState; }
			set { s_OpenState = value; }
		}



		/// <summary>
		/// 是否全部获奖
		/// </summary>
		private bool winningStop;

		/// <summary>
		/// 是否全部获奖
		/// </summary>
		public bool WinningStop
		{
			get { return winningStop; }
			set { winningStop = value; }
		}

		/// <summary>
		/// Marked XmlIgnore, so it is not saved with the configuration.
		/// </summary>
		private Dictionary<string, List<Struct_UserBet>> s_lastBetDataResult;

		/// <summary>
		/// 上一期计划方案生成的投注（各个组的投注）
		/// （在GetBetData中生成）
		/// 按组名为键存放，多个则叉开存放
		/// 已中奖方式的组不作记录，已停用的方式不作记录
		/// </summary>
		[XmlIgnore()]
		public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
		{
			get { return s_lastBetDataResult; }
			set { s_lastBetDataResult = value; }
		}

		/// <summary>
		/// 上一次获取计划投注内容的玩法
		/// </summary>
		private string o_LastBetDataResultGameIndex;

		/// <summary>
		/// 上一次获取计划投注内容的玩法
		/// </summary>
		private string O_LastBetDataResultGameIndex
		{
			get { return o_LastBetDataResultGameIndex; }
			set { o_LastBetDataResultGameIndex = value; }
		}




		#endregion




		/// <summary>
		/// 复位所有组的投注措施
		/// </summary>
		/// <returns></returns>
		public double ResetBetMoney()
		{
			// Resets each group's BetMoney and returns 0, because allBetMoney is never added to.
			// Unlike R_PlanGroupList, this needs ListGroup to be non-null.
			double allBetMoney = 0;

			foreach (PlanGroup itemGroup in this.ListGroup)
			{
				itemGroup.PlanInfo.BetMoney.ResetContent();
			}
			return allBetMoney;
		}

		#region 系统信息（支持的方案模式）
		/// <summary>
		/// 这个方案的计划类型
		/// </summary>
		public OpenForYouyi.BetPlanType R_PlanType
		{
			get { return BetPlanType.追号; }
		}

		/// <summary>
		/// 支持的模式
		/// </summary>
		public List<GameType> R_SupportGame
		{
			// A new list is built on each read.
			get { return new List<GameType>() 
				{ 
					GameType.DD,
					GameType.PK10,
					GameType.SSC
				}; }
		}


		/// <summary>
		/// 游戏模式
		/// </summary>
		private GameType s_GameType;


		/// <summary>
		/// 选择的游戏模式，PK10 or 时时彩
		/// </summary>
		public GameType S_GameType
		{
			get { return s_GameType; }
			set { s_GameType = value; }
		}

		#endregion



	}


	#region 每一组的标记信息


	/// <summary>
	/// 每一组标记信息
	/// </summary>
	[Serializable()]
	public class PlanGroup : IPlanGroup
	{
		//固定位置，组顺序

		/// <summary>
		/// 这个组的顺序
		/// </summary>
		private int groupIndex;
		/// <summary>
		/// 这个组的顺序
		/// </summary>
		public int GroupIndex
		{
			get { return groupIndex; }
			set { groupIndex = value; }
		}


		/// <summary>
		/// 查询位置开奖记录
		/// </summary>
		private int loationIndex;
		/// <summary>
		/// 查询位置开奖记录
		/// </summary>
		public int LoationIndex
		{
			// 1-based draw position read from each history entry and used to name the bet
			// position.
			get { return loationIndex; }
			set { loationIndex = value; }
		}


		/// <summary>
		/// 不出现个数
		/// </summary>
		private int noApperNum;
		/// <summary>
		/// 不出现个数
		/// </summary>
		public int NoApperNum
		{
			// Threshold on the number of remaining unseen values, and the size argument for the
			// candidate sets.
			get { return noApperNum; }
			set { noApperNum = value; }
		}



		/// <summary>
		/// 封存最少期数
		/// </summary>
		private int minNoApperGameIndexNum;
		/// <summary>
		/// 封存最少期数
		/// </summary>
		public int MinNoApperGameIndexNum
		{
			// Passed to GetInGameIndexLastWinnLog when this group's history is loaded.
			get { return minNoApperGameIndexNum; }
			set { minNoApperGameIndexNum = value; }
		}





		/// <summary>
		/// 这个组信息包含
		/// </summary>
		private Struct_PlanGroup planInfo;

		/// <summary>
		/// 这个组信息包含
		/// </summary>
		public Struct_PlanGroup PlanInfo
		{
			// Holds this group's history, stake settings, no-win list and last generated bets, all
			// of which CreateBetContent updates.
			get { return planInfo; }
			set { planInfo = value; }
		}
	}
	#endregion
	/// <summary>
	/// 每一期的开奖记录信息
	/// </summary>
	public class LoationInfo
	{

		bool openState;

		public bool OpenState
		{
			get { return openState; }
			set { openState = value; }
		}

		int openNum_;

		/// <summary>
		/// The lower-case property name is what XmlSerializer writes as the element name.
		/// </summary>
		public int openNum
		{
			get { return openNum_; }
			set { openNum_ = value; }
		}

		List<string> betNums;

		public List<string> BetNums
		{
			get { return betNums; }
			set { betNums = value; }
		}





	}

}
