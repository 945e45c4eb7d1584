using System.Collections.Generic;

namespace _247_号码追踪开位投某
{
    /// <summary>
    /// 位置和号码关系配置
    /// </summary>
    public class LoationInfo
    {
        public bool OpenState { get; set; }
        /// <summary>
        /// 开出位置
        /// </summary>
        public int openLoation { get; set; }
        /// <summary>
        /// 投注位置
        /// </summary>
        public List<int> BetLoation { get; set; }
        /// <summary>
        /// 投注号码
        /// </summary>
        public List<string> BetNums { get; set; }
    }
}
