/*
 * Holds a number-betting plan's settings and a list of PlanGroup entries, each pairing a
 * Struct_PlanGroup with bet locations and bet numbers. GetConf writes the whole object to XML.
 * SetConf(string, bool) reads XML back and, unless initializing or the plan names differ, merges
 * it into this instance through SetConf(PlanInfo), which matches groups by group name. GetBetData
 * creates a Template_GroupAlone on first use and gives it CreateBetContent as a callback that
 * turns each group into bet strings. Members marked XmlIgnore stay out of the XML.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Xml.Serialization;

#endregion using

namespace 号码投注
{
    public class PlanInfo : IPlanBet
    {
        #region 接口实现

        I_UC_control UC_Control_;

        /// <summary>
        /// Each read builds a new UC_PlanConf set up for PK10 and overwrites the field, so an
        /// earlier control is never handed out again.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        bool openstate;

		public bool S_OpenState {
			get {
			    return openstate;
			} 
			set  { 
			    openstate = value;
			}
		}

		public string R_PlanGUID {
			get {
				return "{FDA9EBF9-4147-40FC-AD28-B1B016BAA9F0}";
			}
		}

		public string R_PlanName {
			get {
			    return "号码投注";
			}
		}

		public string R_Versions {
			get {
				return "1.0";
			}
		}

		int s_monitorgameindex;

		public int S_MonitorGameIndex {
			get {
				return s_monitorgameindex;
			}
			set {
				s_monitorgameindex = value;
			}
		}

		PlanExpandInfo expandinfo;

		public PlanExpandInfo ExpandInfo {
			get {
				return expandinfo;
			}
			set {
				expandinfo = value;
			}
		}

		public string GetConf()
		{
		    string strout = Class_Serialize.XmlSerializeObject(this);
		    return strout;
		}

		/// <summary>
		/// Merges rather than replaces. ExpandInfo is copied through SetInfo into the existing or a
		/// newly created object, and only when the source has one, so a source without ExpandInfo
		/// keeps the current one.
		/// </summary>
		public void SetConf(PlanInfo info)
		{
		    this.S_GameType =  info.S_GameType;
			this.S_OpenState =  info.S_OpenState;
			this.S_MonitorGameIndex = info.S_MonitorGameIndex;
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
			if (this.PlanGroupInfo == null)
			    this.PlanGroupInfo = new List<PlanGroup>();
			// Groups are matched by S_GroupName. A match has its open state, money, follow and
			// monitor indexes, locations, numbers and wait info updated in place. A source group
			// with no match is added as the same object, not a copy.
			foreach (var item in info.PlanGroupInfo)
			{
				// If several groups share a name, only the first one is updated.
				var t = from a in this.PlanGroupInfo where a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName select a;
				if (t != null && t.Count() > 0)
				{
					t.First().PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
					t.First().PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
					t.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
					t.First().PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
					t.First().Betlocation = item.Betlocation;
					t.First().BetNums = item.BetNums;
					if (t.First().PlanInfo.WaitInfo == null)
					    t.First().PlanInfo.WaitInfo = new Struct_WaitInfo();
					t.First().PlanInfo.WaitInfo.SetConf(item.PlanInfo.WaitInfo);
				}
				else 
				{
					this.PlanGroupInfo.Add(item);
				}
			}
		}

		/// <summary>
		/// Always returns the deserialized object, or null if deserialization gives null. With
		/// Initialize set, or when the plan names differ (a message is shown), nothing is merged
		/// into this instance.
		/// </summary>
		public IPlanBet SetConf(string confXml,bool Initialize)
		{
		    PlanInfo info = new PlanInfo();
		    info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml,info);
		    
		    if(info == null)
		        return info;
		    
			if(Initialize)
		        return info;
		    
		    if(info.R_PlanName != this.R_PlanName)
		    {
		        MessageBox.Show("不可以在不同方案之间保存!");
		        return info;
		    }
		    
		   	SetConf(info);
			return info;
		}

		string planindex;
		/// <summary>
		/// A null or blank index reads as "方案007".
		/// </summary>
		public string S_Index {
			get {
			    if(string.IsNullOrWhiteSpace(planindex))
					return "方案007";
			  return planindex;
			}
			set {
			    planindex = value;
			}
		}

		BetPlanMode planmode;

		public BetPlanMode S_PlanMode {
			get {
				return planmode;
			}
			set {
				planmode = value;
			}
		}

		QiQiGunConf gunconf;

		public QiQiGunConf S_QQGconf {
			get {
				return gunconf;
			}
			set {
				gunconf = value;
			}
		}

		double getmoneyend;
			
		public double S_GetMoneyEnd {
			get {
				return getmoneyend;
			}
			set {
				getmoneyend = value;
			}
		}

		double lostmoneyend;

		public double S_LostMoneyEnd {
			get {
				return lostmoneyend;
			}
			set {
				lostmoneyend = value;
			}
		}

		/// <summary>
		/// Builds a new list on each read. It throws if PlanGroupInfo is null, because ToList
		/// rejects a null source.
		/// </summary>
		[XmlIgnore]
		public List<IPlanGroup> R_PlanGroupList {
			get {
			    return PlanGroupInfo.ToList<IPlanGroup>();
			}
		}

		List<PlanGroup> plangroupinfo;
		public List<PlanGroup> PlanGroupInfo {
			get {
				return plangroupinfo;
			}
			set {
				plangroupinfo = value;
			}
		}

		GameTools tools;

		/// <summary>
		/// Created on first read when unset.
		/// </summary>
		[XmlIgnore]
		public GameTools Tools {
			get {
			    if(tools == null)
			    {
			        tools = new GameTools();
			    }
				return tools;
			}
			set {
				tools = value;
			}
		}
		
		Template_GroupAlone templateplan;
		
		Template_GroupAlone TemplatePlan
		{
			get {
				return templateplan;
			}
			set {
				templateplan = value;
			}
		}

		/// <summary>
		/// The template and its callback are set once; later calls reuse them.
		/// </summary>
		public Dictionary<string, List<Struct_UserBet>> GetBetData (Struct_PlanItem planItem)
		{
		    if(TemplatePlan == null)
		    {
		        TemplatePlan = new Template_GroupAlone();
				TemplatePlan.OnCreateBetContent = CreateBetContent;
		    }
		    
		    return TemplatePlan.GetBetData(planItem,this);
		}

		/// <summary>
		/// Produces the cross product of locations and numbers. For example, 2 locations and 3
		/// numbers give 6 strings of the form "location number". Each location string is parsed to
		/// an int and named for the current game type. A name containing 冠亚 or 冠亞 gets "和"
		/// appended.
		/// </summary>
		private List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
		{
			PlanGroup _group =  ((PlanGroup)group);
			List<string> list = new List<string>();
			string location;
			foreach (var item in _group.Betlocation)
			{
				location = GameTools.GetLocationChinese(this.S_GameType,item.TryParseInt(false));
				if (location.ExistsString("冠亚","冠亞"))
				{
				    location += "和";
				}
				foreach (var item2 in _group.BetNums)
				{
					list.Add(location + " " + item2);
				}
			}
			return list;
		}
		
		public string Help () 
		{
		    MessageBox.Show("没有帮助");
		    return "";
		}

		bool winningstop;

		public bool WinningStop {
			get {
				return winningstop;
			}
			set {
				winningstop = value;
			}
		}

		Dictionary<string, List<Struct_UserBet>> s_LastBetDataResult;

		[XmlIgnore]
		public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult {
			get {
				return s_LastBetDataResult;
			}
			set {
				s_LastBetDataResult = value;
			}
		}

		/// <summary>
		/// Resets every group's BetMoney, then returns the first CutContent entry of the first
		/// group as a double. First() throws if there are no groups or no entries.
		/// </summary>
		public double ResetBetMoney()
		{
		    foreach (var item in PlanGroupInfo)
		    {
		        item.PlanInfo.BetMoney.ResetContent();
		    }
		    
		    return PlanGroupInfo.First().PlanInfo.BetMoney.CutContent.First().TryParseDouble(false);
		}

		string o_LastBetDataResultGameIndex;

		public string O_LastBetDataResultGameIndex {
			get {
				return o_LastBetDataResultGameIndex;
			}
			set {
				o_LastBetDataResultGameIndex = value;
			}
		}

		public BetPlanType R_PlanType {
			get {
				return BetPlanType.方案;
			}
		}

		/// <summary>
		/// Returns a new list of four game types on each read.
		/// </summary>
		public List<GameType> R_SupportGame {
			get {
				var collection = new List<GameType>(){ GameType.PK10 
					,GameType.SSC
					,GameType.NC,GameType.KLC};
				return collection;
			}
		}

		GameType o_Gametype;

		public GameType S_GameType {
			get {
				return o_Gametype;
			}
			set {
				o_Gametype = value;
			}
		}
		#endregion
		
		/// <summary>
		/// The parameterless constructor, which XmlSerializer needs, leaves PlanGroupInfo and the
		/// other reference fields null until they are set or SetConf creates the group list.
		/// </summary>
		public PlanInfo()
		{
		}
	}

	/// <summary>
	/// One bet group. Its locations are kept as strings and only parsed to ints in
	/// CreateBetContent, and its numbers are paired with every location.
	/// </summary>
	public class PlanGroup : IPlanGroup
	{
		Struct_PlanGroup Plan_PlanGroup;

		public Struct_PlanGroup PlanInfo {
			get {
				return Plan_PlanGroup;
			}
			set {
				Plan_PlanGroup = value;
			}
		}
		
		List<string>  plan_location;

		public List<string> Betlocation {
			get {
				return plan_location;
			}
			set {
				plan_location = value;
			}
		}

		List<int> plan_nums;

		public List<int> BetNums {
			get {
				return plan_nums;
			}
			set {
				plan_nums = value;
			}
		}
		
		public PlanGroup()
		{
		} 
	}
}
