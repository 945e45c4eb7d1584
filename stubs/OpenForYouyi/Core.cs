// Stand-in for the host program's shared state (OpenForYouyi.dll, not in this repository): the plan's
// expand info that the host fills, and the host's static parameters, among them the draws it holds.
using System.Collections.Generic;
using System.Xml.Serialization;
using OpenForYouyi.Interface;
using OpenForYouyi.StructY;

namespace OpenForYouyi
{
    /// <summary>
    /// 方案的扩展信息(宿主设置)
    /// </summary>
    public class PlanExpandInfo
    {
        /// <summary>
        /// 方案投注所用的会员盘口(宿主设置,不保存)
        /// </summary>
        [XmlIgnore]
        public Interface_GameUserPort UserPort { get; set; }

        /// <summary>
        /// 复制保存的设置(宿主设置的 UserPort 保留)
        /// </summary>
        public void SetInfo(PlanExpandInfo info)
        {
        }
    }

    /// <summary>
    /// 宿主的全局参数
    /// </summary>
    public static class Static_parms
    {
        /// <summary>
        /// 宿主持有的各彩种开奖记录(GameTools.GetInGameIndexLastWinnLog 从这里取)
        /// </summary>
        public static Dictionary<GameType, List<Struct_WinningLogInfo>> HistoryWinLog = new Dictionary<GameType, List<Struct_WinningLogInfo>>();
    }
}
