/*
 * Holds one betting group's settings and its running state for the win/loss add cycle. StartNum,
 * WinAdd and LastAdd set how the running total CutRes moves. StartBet records whether the cycle
 * has started.
 */
namespace _261_输赢独立加减循环_Plan
{
    [System.Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 选号对应下标
        /// </summary>
        public System.Collections.Generic.List<int> SelectIndex { get; set; }
        /// <summary>
        /// 开始数
        /// </summary>
        public int StartNum { get; set; }
        /// <summary>
        /// 赢的额外加数
        /// </summary>
        public int WinAdd { get; set; }
        /// <summary>
        /// 输的额外加数
        /// </summary>
        public int LastAdd { get; set; }
        /// <summary>
        /// 截取结果
        /// </summary>
        public int CutRes { get; set; }
        /// <summary>
        /// StartBet is left out of the XML, so a group read back from saved settings starts out
        /// waiting for its trigger again.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool StartBet { get; set; }
    }
}
