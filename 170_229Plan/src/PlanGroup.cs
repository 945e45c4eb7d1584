/*
 * Holds one serializable group record for the chasing plan: a watched opening number and the
 * numbers to bet when it appears, plus where to start and the last position used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;

namespace _229_号码无限追踪_Plan
{
    /// <summary>
    /// 创建一个小组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup y;
        public Struct_PlanGroup PlanInfo { get => y; set => y = value; }

        int z;
        // 起始值
        public int StartNum { get => z; set => z = value; }
        /// <summary>
        /// One-based position into the winning numbers; below 1 means the next draw starts from
        /// StartNum.
        /// </summary>
        int aa;
        // 开奖
        public int LastLoation { get => aa; set => aa = value; }
        int ab;
        // 监听为这个的时候
        public int OpenNum { get => ab; set => ab = value; }
        List<int> ac;
        // 投注为
        public List<int> BetNums { get => ac; set => ac = value; }
    }

}
