/*
 * Implements a betting plan whose configuration round-trips through XML. GetConf serializes the
 * whole object, and SetConf(string) deserializes it and, unless initializing, merges it into this
 * instance by matching groups on their name. GetBetData picks a template on its first call and
 * hands it CreateBetContent as a callback. CreateBetContent reads each group's position from the
 * winning numbers and emits bets for the matching rules.
 */
namespace welleria {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Schema;
  using System.Xml.Serialization;

  using System.Windows.Forms;

  using OpenForYouyi;
  using Class_tools;
  using OpenForYouyi.StructY;

  public class PlanInfo :IPlanBet
  {
    
    private I_UC_control UC_Control_;
    /// <summary>
    /// A new control is created and initialized on every read, so each caller gets a fresh instance
    /// and the field only keeps the last one.
    /// </summary>
    public I_UC_control UC_Control {
      get {
        UC_Control_ = new UC_PlanConf();
        UC_Control_.initialize(GameType.Jsft  );
        return UC_Control_;
      }
    }

    public string R_PlanGUID
    {
      get { return "{FAF1A2FB-2667-459E-AF1B-999A7AEF0D8D}"; }
    }

    public string R_PlanName
    {
      get { return "welleria_指定位置"; }
    }

    public string R_Versions
    {
      get
      {
        return "1.1";
      }
    }

    public int S_MonitorGameIndex { get; set; }

    /// <summary>
    /// 扩展方案信息
    /// </summary>
    public PlanExpandInfo ExpandInfo { get; set; }

    #region IPlanBet 成员

    /// <summary>
    /// XmlSerializer writes only public members, so the private Tools_, templates and
    /// O_LastBetDataResultGameIndex, plus the XmlIgnore members, are left out.
    /// </summary>
    public string GetConf()
    {
      string Rexml=Class_Serialize.XmlSerializeObject(this);
      return Rexml;
    }

    /// <summary>
    /// Groups are merged by S_GroupName. Find returns the first match, so with duplicate names only
    /// one existing group is updated. Unmatched incoming groups are added by reference, and
    /// existing groups absent from info are kept unchanged.
    /// </summary>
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
      // From here on ExpandInfo is non-null even when info carries none.
      if (this.ExpandInfo == null) {
        this.ExpandInfo = new PlanExpandInfo();
      }
      if (info.ExpandInfo != null) {
        this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
      }


      if (ListGroup == null) {
        ListGroup = new List<PlanGroup>();
      }
      foreach (PlanGroup item in info.ListGroup) {
        PlanGroup sit = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
        if (sit != null) {
          sit.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
          sit.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney);
          sit.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
          sit.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;

          //同时要更新结构运行时的信息
          sit.LoationIndex = item.LoationIndex;
          // Only the list is new; its LoationInfo objects are shared with the incoming group.
          sit.BetContent = new List<LoationInfo>(item.BetContent);     
          sit.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney);
          sit.GroupIndex = item.GroupIndex;
        }
        else {
          ListGroup.Add(item);
        }
      }
    }

    /// <summary>
    /// With Initialize true, the parsed plan is returned without touching this instance. On a
    /// plan-name mismatch, a message is shown and the parsed plan is still returned unmerged. The
    /// return value is the parsed object, not this instance.
    /// </summary>
    public IPlanBet SetConf(string confXml, bool Initialize)
    {
      PlanInfo info = new PlanInfo();
        info= (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
      PlanInfo RePlanInfo = info;
      if (RePlanInfo == null)
      {
        return RePlanInfo;
      }
      else
      {
        if (Initialize == true)
        {
          return RePlanInfo;
        }
        if (RePlanInfo.R_PlanName != this.R_PlanName)
        {
          MessageBox.Show("不可以在不同方案之间保存!");
          return RePlanInfo;
        }
        else
        {

          SetConf(info);
          return RePlanInfo;
        }
      }
    }

    string S_Index_;
    public string S_Index
    {
      get
      {
        // A blank index falls back to a default label, so log prefixes built in CreateBetContent
        // are never empty.
        if (string.IsNullOrWhiteSpace(S_Index_))
        {
          return "方案008";
        }
        else
        {
          return S_Index_;
        }
      }
      set
      {
        S_Index_ = value;
      }
    }

    /// <summary>
    /// 方案的类型
    /// </summary>
    public BetPlanMode S_PlanMode{ get; set; }

    public QiQiGunConf S_QQGconf { get; set; }

    /// <summary>
    /// 盈利到这个降低投注 否则继续
    /// </summary>
    public double S_GetMoneyEnd { get; set; }

    /// <summary>
    /// 输到这个高峰投注 结束
    /// </summary>
    public double S_LostMoneyEnd { get; set; }

    /// <summary>
    /// 方案组中的信息
    /// </summary>
    [XmlIgnore]
    public List<IPlanGroup> R_PlanGroupList
    {
      // Each read builds a new list, so adding to it does not change ListGroup.
      get {
        if (ListGroup == null)
        {
          return new List<IPlanGroup>();
        }
        else
        { 
          return ListGroup.ToList<IPlanGroup>();
        }
      }
    }

    public List<PlanGroup> ListGroup { get; set; }
    GameTools Tools_ { get; set; }
    [XmlIgnore]
    public GameTools Tools
    {
      get {
        if (Tools_ == null)
        {
          Tools_ = new GameTools();
        }
        return Tools_;
      }
    }

    public double MarkMoney { get; set; }

    #region 每组合并的号码模板
    OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
    OpenForYouyi.Template.Template_AllCut TemplateAll { get; set; }
    #endregion
    /// <summary>
    /// The template is chosen once, because later calls skip this block after one exists. Only the
    /// first group's rules are inspected. If all their BetLoation lists join to the same string, Vi
    /// is 1 and the all-cut template is used; two different lists give Vi 2 and the per-group
    /// template.
    /// </summary>
    public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
    {
       if (this.TemplateAll == null&&this.TemplatePlan==null)
       {
         int Vi = ListGroup.First().BetContent.Select(a => Tu_string.JoinList(a.BetLoation,",",-1,'0')).Distinct().ToList().Count;
         if (Vi == 1)
         {
           if (this.TemplateAll == null)
          {
            this.TemplateAll = new OpenForYouyi.Template.Template_AllCut();
            this.TemplateAll.OnCreateBetContent = CreateBetContent;
          }
         }
         else
         {
           if (this.TemplatePlan == null)
           {
             this.TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
             this.TemplatePlan.OnCreateBetContent = CreateBetContent;
           }
         }
       }
       // A null result from the all-cut template becomes an empty dictionary, while the per-group
       // template's result is passed through as is.
       if (this.TemplateAll!=null)
       {
         Dictionary<string, List<Struct_UserBet>> ReVi = TemplateAll.GetBetData(planItem, this);
         if (ReVi == null)
         {
           ReVi = new Dictionary<string, List<Struct_UserBet>>();
         }
         return ReVi;
       }
       return TemplatePlan.GetBetData(planItem, this);
    }


    /// <summary>
    /// Example: the group's position yields 5, and a rule with OpenState true, openNum 5, BetNums
    /// ["3","7"] and BetLoation [2,4] adds four bets: 3 and 7 at position 2, then 3 and 7 at
    /// position 4. Rules that are switched off or have another openNum add nothing, and several
    /// matching rules all add, without removing duplicates.
    /// </summary>
    List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
    {
      PlanGroup groupUp = (PlanGroup)group;
      string testName = S_Index+"取指定位置号码";
      List<string> betList = new List<string>();
      List<int> WinLocationNumList = Tools.GetLocationWinningNums(planItem.WinningNums, new List<int>() { groupUp.LoationIndex });
      // An empty list means no bets for this group this round; the log notes it instead of
      // failing.
      if (WinLocationNumList.Count < 1) { Tu_System.log(LogRank.Error, "[{0}]  注意!取到的位置号码为0个.可能因为期期滚选项和重复过滤没有得到开奖号码.", testName); return betList; }
      // Only the first number is used, since a single position was requested.
      int winLocationNumber = WinLocationNumList.First();
      string loationStr = GameTools.GetLocationChinese(S_GameType, groupUp.LoationIndex);
      foreach (LoationInfo item in groupUp.BetContent)
      {
        if (item.OpenState && item.openNum == winLocationNumber)
        {
          if (item.BetLoation != null && item.BetLoation.Count > 0)
          {//确定跟了指定位置
            item.BetLoation.ForEach(a =>
            {
              string betLoationStr = GameTools.GetLocationChinese(S_GameType, a);
              foreach (string SNoe in item.BetNums)
              {
                betList.Add(betLoationStr + " " + GameTools.FormatBallNum(S_GameType, SNoe));
              }
            });
            // Rules with follow positions bet only there, skipping the group's own position.
            continue;
          }
          foreach (string SNoe in item.BetNums)
          {
            betList.Add(loationStr + " " + GameTools.FormatBallNum(S_GameType, SNoe));
          }
        }
      }
      return betList;
    }
    #endregion
  
    /// <summary>
    /// Shows a message box and returns an empty string.
    /// </summary>
    public string Help()
    {
      MessageBox.Show("没有帮助");
      return "";
    }
    #region 方案运行期间的状态

    /// <summary>
    /// 按投注方案投注,采集开奖号码对比得到结果.直到命中结束.
    /// </summary>
    public bool S_OpenState { get; set; }


    public bool WinningStop { get; set; }

    [XmlIgnore]
    public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
    string O_LastBetDataResultGameIndex { get; set; }

    /// <summary>
    /// Resets each group's money progression; the result is always 0 because uBetMoney is never
    /// changed.
    /// </summary>
    public double ResetBetMoney()
    {
      double uBetMoney = 0;

      foreach (var item in this.ListGroup)
      {
        item.PlanInfo.BetMoney.ResetContent();
      }
      return uBetMoney;
    }
    #endregion

    public BetPlanType R_PlanType
    {
      get { return BetPlanType.Bet ; }
    }

    /// <summary>
    ///支持游戏列表
    /// </summary>
    public List<GameType> R_SupportGame
    {
      get {
        // A new list is built on every read.
        return new List<GameType>() { 
        GameType.Jsft,GameType.FFC,GameType.Klsf,GameType.Bjlh
        };
      }
    }

    public GameType S_GameType { get; set; }


  }
}
