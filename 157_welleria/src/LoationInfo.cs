namespace welleria
{
  using System.Collections.Generic;
  using OpenForYouyi;
  using System.Xml.Serialization;

  /// <summary>
  /// One trigger rule: when openNum is drawn at the group's watched position and OpenState is on,
  /// BetNums are bet there or on BetLoation.
  /// </summary>
  public class LoationInfo
  {
    /// <summary>
    /// 开关状态
    /// </summary>
    public bool OpenState { get; set; }

    /// <summary>
    /// 第这个位置将开这个位置的号码时下注
    /// </summary>
    public int openNum { get; set; }

    /// <summary>
    /// 在那个号码上下注
    /// </summary>
    public List<string> BetNums { get; set; }


    /// <summary>
    /// 指定跟此位置遗漏
    /// </summary>

    public List<int> BetLoation { get; set; }
  }
}
