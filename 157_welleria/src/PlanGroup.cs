/*
 * Holds one betting group: its shared settings in PlanInfo, the position index whose winning
 * number is checked, and the rules in BetContent that map that number to bets. StopCreate stores
 * nothing itself; it reads and writes through to PlanInfo, returning false and dropping writes
 * while PlanInfo is null.
 */
namespace welleria {
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;
  using OpenForYouyi;
  using OpenForYouyi.StructY;
  using Class_tools;

  /// <summary>
  /// 方案的组信息
  /// </summary>
  [Serializable]
  public class PlanGroup : IPlanGroup
  {


    /// <summary>
    /// 投注信息
    /// </summary>
    public Struct_PlanGroup PlanInfo { get; set; }



    public int GroupIndex { get; set; }
    public int LoationIndex { get; set; }
    /// <summary>
    /// 投注内容
    /// </summary>
    public List<LoationInfo> BetContent { get; set; }

    /// <summary>
    /// Ignored by XmlSerializer because its value already travels inside PlanInfo, which is
    /// serialized with the group.
    /// </summary>
    [XmlIgnore]
    public bool StopCreate
    {
      get
      {
        if (this.PlanInfo != null)
        {
          return this.PlanInfo.StopNewCreate;
        }
        return false;
      }

      set {
        if (this.PlanInfo != null)
        {
          this.PlanInfo.StopNewCreate = value;
        }
      }
    }


    /// <summary>
    /// 扩展组功能的开关
    /// </summary>
    [XmlIgnore]
    public Dictionary<GroupExpandBoolType, bool> O_ExpandBool { get; set; }
    /// <summary>
    /// 保存这一组上次运行中投的信息
    /// </summary>
    public List<String> LastBetList { get; set; }

    /// <summary>
    /// 没有中的号码时保存来这里
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, Struct_NoWinnInfo> NoWinnBetList { get; set; }
  
  }
}
