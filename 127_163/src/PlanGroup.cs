/*
 * Holds one plan group's state for PlanInfo. It keeps the client configuration, the zero-based
 * group position, the lists of selected indexes and bet locations, and the game index that
 * PlanInfo.CreateBetContent stamps into LastIndex. The class is marked Serializable, and each
 * backing field has a plain read/write property.
 */
using System;
using System.Collections.Generic;

namespace _163_位置投注_百分比资金
{
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        private OpenForYouyi.StructY.Struct_PlanGroup aa;
        /// <summary>
        /// 客户端配置
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get => aa; set => aa = value; }
        /// <summary>
        ///  所在方案组的序号，从0开始
        /// </summary>
        private int ab;
        public int GroupIndex { get => ab; set => ab = value; }
        /// <summary>
        /// 所选择的位置.
        /// </summary>
        private List<int> ac;
        public List<int> SelectIndex { get => ac; set => ac = value; }

        /// <summary>
        /// 投注的位置.
        /// </summary>
        private List<int> ad;
        public List<int> BetLocation { get => ad; set => ad = value; }
        /// <summary>
        /// 时时彩用
        /// </summary>
        private string ae;
        public string LastIndex { get => ae; set => ae = value; }
    }
}
