using OpenForYouyi;
using OpenForYouyi.StructY;

using System;
using System.Collections.Generic;

namespace _069_对子连续翻倍_Plan
{
    /// <summary>
    /// 方案组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案基础信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }



        /// <summary>
        /// 选定的号码位置
        /// </summary>
        public List<int> SelectIndex { get; set; }

        /// <summary>
        /// 中奖历史
        /// </summary>
        public List<Struct_WinningLogInfo> Winhistory { get; set; }

        /// <summary>
        /// 重码集合
        /// </summary>
        public List<duiZiInfo> duiZiList { get; set; }
        /// <summary>
        /// 上次的重码集合
        /// </summary>
        public List<duiZiInfo> duiZiList_Last { get; set; }

        /// <summary>
        /// 上次是否已经检测出重码
        /// </summary>
        public bool LastIsCheckWin { get; set; }
    }
    /// <summary>
    /// 重码信息
    /// </summary>
    public class duiZiInfo
    {

        /// <summary>
        /// 号码
        /// </summary>
        public int Num { set; get; }
        /// <summary>
        /// 号码位置信息
        /// </summary>
        public int loation { set; get; }

    }
}
