/*
 * Implements a betting plan that derives each group's bet from recent draw history. For every
 * selected position, the last draws are scanned for the distinct values seen there. The values at
 * the configured ranks are summed, and the last digit of that sum becomes the bet number. The plan
 * hands CreateBetContent to a Template_GroupAlone as its callback and lets the template build the
 * bets. When FanTou is set, GetBetData replaces those bets with every other number in the game's
 * scope. Settings round-trip through XML via GetConf and SetConf, and SetConf merges groups by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _069_和值排名
{
  /// <summary>
  /// Fields marked XmlIgnore are left out of the XML written by GetConf, so only the plain settings
  /// and ListGroup persist.
  /// </summary>
  public class PlanInfo : IPlanBet
  {
    private I_UC_control _UC_Control;

    [XmlIgnore]
    private string _S_Index;

    public I_UC_control UC_Control
    {
      get
      {
        // Each read builds a new UC_PlanConf, so callers never get the same control instance
        // twice.
        _UC_Control = new UC_PlanConf();
        return this._UC_Control;
      }
    }


    private PlanExpandInfo _ExpandInfo;
    private GameType _GameType;
    private Dictionary<string, List<Struct_UserBet>> _LastBetDataResult;
    private bool _OpenState;
    private BetPlanMode _PlanMode;
    private QiQiGunConf _QQGconf;
    private bool _WinningStop;
    private Template_GroupAlone _TemplatePlan;
    private GameTools _GameTools;
    private bool _BombStop;
    private bool _FanTou;
    private bool _DotChckRepeat;
    private double _GetMoneyEnd;
    private double _LostMoneyEnd;
    private int _MonitorGameIndex;
    private List<PlanGroup> _ListGroup;

    public PlanExpandInfo ExpandInfo
    {
      get => this._ExpandInfo;
      set => this._ExpandInfo = value;
    }

    [XmlIgnore]
    public List<IPlanGroup> R_PlanGroupList => ListGroup == null ? new List<IPlanGroup>() : ListGroup.ToList<IPlanGroup>();

    [XmlIgnore]
    public string R_PlanGUID => "{A481681D-8A09-4B91-963C-69D481BF6ADD}";

    [XmlIgnore]
    public string R_PlanName => "和值排名";

    [XmlIgnore]
    public BetPlanType R_PlanType => BetPlanType.BetCS;

    public List<GameType> R_SupportGame => new List<GameType>
    {
      GameType.BJPK10,
      GameType.XYFT,
      GameType.SSC,
      GameType.CQSSC
    };

    [XmlIgnore]
    public string R_Versions => "1.5";

    public GameType S_GameType
    {
      get => this._GameType;
      set => this._GameType = value;
    }

    public string S_Index
    {
      // Falls back to a built-in label when the stored index is null, empty or whitespace.
      get => string.IsNullOrWhiteSpace(_S_Index) ? "方案069" : _S_Index;
      set => _S_Index = value;
    }

    [XmlIgnore]
    public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
    {
      get => this._LastBetDataResult;
      set => this._LastBetDataResult = value;
    }

    public bool S_OpenState
    {
      get => this._OpenState;
      set => this._OpenState = value;
    }

    public BetPlanMode S_PlanMode
    {
      get => this._PlanMode;
      set => this._PlanMode = value;
    }

    public QiQiGunConf S_QQGconf
    {
      get => this._QQGconf;
      set => this._QQGconf = value;
    }

    public bool WinningStop
    {
      get => this._WinningStop;
      set => this._WinningStop = value;
    }

    [XmlIgnore]
    private Template_GroupAlone TemplatePlan
    {
      get => this._TemplatePlan;
      set => this._TemplatePlan = value;
    }

    [XmlIgnore]
    private GameTools _Tools
    {
      get => this._GameTools;
      set => this._GameTools = value;
    }

    [XmlIgnore]
    public GameTools Tools
    {
      get
      {
        // Created lazily on first use, because the backing property is excluded from serialization
        // and is null after deserializing.
        if (_Tools == null) _Tools = new GameTools();
        return _Tools;
      }
    }



    public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
    {
      // The template is created once and wired to CreateBetContent, so later calls reuse the same
      // template and its state.
      if (TemplatePlan == null)
      {
        TemplatePlan = new Template_GroupAlone();
        TemplatePlan.OnCreateBetContent = CreateBetContent;
      }
      var res = TemplatePlan.GetBetData(planItem, this);
      // Without FanTou the template's bets are returned untouched.
      if (!FanTou) return res;
      // 翻投
      var newRes = new Dictionary<string, List<Struct_UserBet>>();
      foreach (var item in res)
      {
        int index = 1;
        // Bets sharing a stake form one group, and each group gets its own QQgunGroup number.
        // Since index is incremented before use, the first group gets 2, the next 3, and so on.
        var group = item.Value.GroupBy(a => a.BetMoney);
        newRes.Add(item.Key, new List<Struct_UserBet>());
        foreach (var g in group)
        {
          index++;
          string[] pWei;
          string loaStr = "";
          var HasNum = new List<int>();
          foreach (Struct_UserBet ub in g)
          {
            // The content left of "@" is split on spaces. Token 0 is the position name and token 1
            // is the number; loaStr keeps the last bet's position name.
            pWei = Tu_string.GetLeft_k(ub.BetContet, "@").Split(' ');
            loaStr = pWei[0].Trim();
            if (!HasNum.Contains(Tu_string.TryParseInt(pWei[1])))
            {
              HasNum.Add(Tu_string.TryParseInt(pWei[1]));
            }
          }

          // Every scope number not already bet on gets a clone of the group's first bet. For
          // example, if the scope is 1 to 10 and the group holds 3 and 7, eight clones are added.
          // The original bets are not copied into newRes, so only the complementary bets are
          // returned.
          StaticTools.GetGameScopeNum(this.S_GameType).ForEach(a =>
          {
            if (!HasNum.Contains(a))
            {
              var abc = g.First().Clone();
              abc.BetContet = loaStr + " " + a + " @10";
              abc.QQgunGroup = index;
              abc.BetNum = Tu_string.GetGuid();
              newRes[item.Key].Add(abc);
            }
          });
        }
      }
      return newRes;
    }

    /// <summary>
    /// Callback for Template_GroupAlone that returns one "position number" string per selected
    /// position. It returns null when history cannot be loaded, and an empty list when LastNums is
    /// empty.
    /// </summary>
    private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
    {
      var gInfo = (PlanGroup)group;

      string mess = "产生数据";
      var res = new List<string>();

      List<Struct_WinningLogInfo> hist = gInfo.PlanInfo.HistoryWinLog;
      // Loads up to 50 draws before planItem.GameIndex, newest first, into the group's
      // HistoryWinLog through the ref argument. The result is stored back so the next call starts
      // from it.
      if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort,
        planItem, gInfo.PlanInfo, ref hist, 50, true, SortOrder.Descending))
      {
        Tu_System.log(LogRank.错误, "取期号" + planItem.GameIndex + "前的五十期失败！");
        return null;
      }
      gInfo.PlanInfo.HistoryWinLog = hist;

      int pos;
      List<int> nums;
      List<int> sNums;
      foreach (int index in gInfo.SelectIndex)
      {
        string pName = GameTools.GetLocationChinese(this.S_GameType, index);
        nums = new List<int>();

        // Collects distinct values at this position in draw order, newest first. The scan stops
        // once it holds more values than the largest LastNums rank, because no later value can be
        // picked.
        foreach (var hi in gInfo.PlanInfo.HistoryWinLog)
        {
          sNums = hi.GameNum;
          if (sNums.Count > 0 && !nums.Contains(sNums[index - 1]))
            nums.Add(sNums[index - 1]); // 位数，从1开始计算
          if (gInfo.LastNums.Count > 0 && nums.Count > gInfo.LastNums.Max())
            break;
        }

        sNums = new List<int>();
        // Each LastNums entry is a 1-based rank into the distinct list. For example, LastNums
        // {1,3} with distinct values 5, 8, 2 picks 5 and 2; their sum 7 gives "pName 7".
        foreach (var nidx in gInfo.LastNums)
        {
          sNums.Add(nums[nidx - 1]);
        }
        if (sNums.Count == 0)
        {
          // 没有可用数字
          return res;
        }



        int sum = 0;
        // Only the last digit of the sum is kept below. For example, 6+9=15 gives 5.
        sNums.ForEach(a=> sum +=a);
        // A sum ending in 0 maps to 10 for BJPK10 and XYFT and 0 for SSC and CQSSC. Example:
        // 7+8+5=20 gives 10 on BJPK10.
        if (sum % 10 == 0)
        {
          if (this.S_GameType == GameType.BJPK10 || this.S_GameType == GameType.XYFT)
          {
            res.Add(pName + " " + 10);
          }
          else if (this.S_GameType == GameType.SSC || this.S_GameType == GameType.CQSSC)
          {
            res.Add(pName + " " + 0);
          }
        }
        else
        {
          res.Add(pName + " " + (sum % 10).ToString());
        }
      }

      return res;
    }
    
    public bool BombStop
    {
      get => this._BombStop;
      set => this._BombStop = value;
    }

    public bool FanTou
    {
      get => this._FanTou;
      set => this._FanTou = value;
    }

    public bool DotChckRepeat
    {
      get => this._DotChckRepeat;
      set => this._DotChckRepeat = value;
    }

    public double S_GetMoneyEnd
    {
      get => this._GetMoneyEnd;
      set => this._GetMoneyEnd = value;
    }

    public double S_LostMoneyEnd
    {
      get => this._LostMoneyEnd;
      set => this._LostMoneyEnd = value;
    }

    public int S_MonitorGameIndex
    {
      get => this._MonitorGameIndex;
      set => this._MonitorGameIndex = value;
    }

    public List<PlanGroup> ListGroup
    {
      get => this._ListGroup;
      set => this._ListGroup = value;
    }

    /// <summary>
    /// Serializes this whole object, minus XmlIgnore members, into the string that SetConf(string,
    /// bool) reads back.
    /// </summary>
    public string GetConf()
    {
      return Class_Serialize.XmlSerializeObject(this);
    }

    public string Help()
    {
      // Shows a message box and returns an empty string.
      MessageBox.Show("没有帮助");
      return "";
    }

    /// <summary>
    /// Clears each group's BetMoney content. The total returned is always 0, since nothing adds to
    /// it.
    /// </summary>
    public double ResetBetMoney()
    {
      double resTotalMonye = 0;

      foreach (var item in ListGroup)
      {
        item.PlanInfo.BetMoney.ResetContent();
      }

      return resTotalMonye;
    }

    /// <summary>
    /// Copies scalar settings from info into this instance and merges ExpandInfo through SetInfo,
    /// creating it first when needed.
    /// </summary>
    public void SetConf(PlanInfo info)
    {
      this.S_GameType = info.S_GameType;
      this.S_OpenState = info.S_OpenState;
      this.S_MonitorGameIndex = info.S_MonitorGameIndex;
      if (info.ExpandInfo != null)
      {
        if (this.ExpandInfo == null) this.ExpandInfo = new PlanExpandInfo();
        this.ExpandInfo.SetInfo(info.ExpandInfo);
      }
      this.S_Index = info.S_Index;
      this.S_PlanMode = info.S_PlanMode;
      this.S_QQGconf = info.S_QQGconf;
      this.S_GetMoneyEnd = info.S_GetMoneyEnd;
      this.S_LostMoneyEnd = info.S_LostMoneyEnd;
      this.FanTou = info.FanTou;
      this.DotChckRepeat = info.DotChckRepeat;

      if (this.ListGroup == null) this.ListGroup = new List<PlanGroup>();
      PlanGroup saveItem;
      // Groups are matched by S_GroupName. A match is updated in place: SelectIndex takes info's
      // list reference, while LastNums gets a copy. Unmatched groups from info are appended, and
      // groups only in this instance are kept.
      foreach (var item in info.ListGroup)
      {
        saveItem = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
        if (saveItem != null)
        {
          saveItem.PlanInfo.SetConf(item.PlanInfo);
          saveItem.SelectIndex = item.SelectIndex;
          saveItem.LastNums = new List<int>(item.LastNums);
        }
        else
        {
          this.ListGroup.Add(item);
        }
      }

    }

    /// <summary>
    /// Deserializes confXml into a new PlanInfo. A null result comes back as is. With Initialize
    /// set, the new object is returned without touching this instance. Otherwise its settings are
    /// merged into this one, and the deserialized object, not this one, is returned.
    /// </summary>
    public IPlanBet SetConf(string confXml, bool Initialize)
    {
      PlanInfo Conf = new PlanInfo();
      Conf = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, Conf);
      if (Conf == null) return Conf;
      if (Initialize) return Conf;
      SetConf(Conf);
      return Conf;
    }
  }

  /// <summary>
  /// Group settings read by CreateBetContent. SelectIndex holds 1-based draw positions, and
  /// LastNums holds 1-based ranks into the distinct values seen at each position.
  /// </summary>
  [Serializable]
  public class PlanGroup : IPlanGroup
  {
    /// <summary>
    /// 配置信息
    /// </summary>
    Struct_PlanGroup _PlanInfo;
    /// <summary>
    /// 序号
    /// </summary>
    int _GroupIndex;
    /// <summary>
    /// 选择的位数
    /// </summary>
    List<int> selectIndex;
    /// <summary>
    /// 取值列表
    /// 倒数第几期的数
    /// </summary>
    List<int> lastNums;

    /// <summary>
    ///  配置信息
    /// </summary>
    public Struct_PlanGroup PlanInfo
    {
      get { return _PlanInfo; }
      set { _PlanInfo = value; }
    }

    /// <summary>
    ///  序号
    /// </summary>
    public int GroupIndex
    {
      get { return _GroupIndex; }
      set { _GroupIndex = value; }
    }

    /// <summary>
    ///  选择的位数
    /// </summary>
    public List<int> SelectIndex
    {
      get { return selectIndex; }
      set { selectIndex = value; }
    }

    /// <summary>
    ///  取值列表，倒数第几期的数
    /// </summary>
    public List<int> LastNums
    {
      get { return lastNums; }
      set { lastNums = value; }
    }
  }
}
