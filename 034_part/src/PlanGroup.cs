using System;
using System.Collections.Generic;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;

namespace 双面组合路子
{
    /// <summary>
    /// 路子分组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案开始投注金额
        /// </summary>
        public double StartMoney { get; set; }

        /// <summary>
        /// 分组方案实例..里面的对像可能共享,PlanInfo.listGroup内的PlanInfo.PlanGroup信息一样
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 投注的位置
        /// </summary>
        public List<int> BetLocation { get; set; }

        //投注的内容
        public Struct_InWinContentCutMode BetContent { get; set; }

        /// <summary>
        /// 多少就停止...
        /// </summary>
        public int MinMoney { get; set; }

        /// <summary>
        /// 重置金额
        /// </summary>
        public double ResetMoney { get; set; }

        /// <summary>
        /// 标记是不是要检查金额达到要求的赢..进入重新..？
        /// </summary>
        public bool DoCheckWin { get; set; }
    }
}
