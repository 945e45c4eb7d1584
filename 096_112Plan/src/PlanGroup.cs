using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;

namespace _112_位置追踪加减对位_Plan 
{
    //扩展到xml中
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        
        /// <summary>
        /// Group settings, written to XML with the plan.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 用户选择的数字选择
        /// </summary>
        public int SelectNum { get; set; }

        /// <summary>
        /// 遗漏珠列表
        /// </summary>
        [XmlIgnore()]
         public Dictionary<string,string> InLoation{get;set;}


        /// <summary>
        ///当前位置遗漏轨迹
        /// </summary>
         [XmlIgnore()]
        public List<Struct_WinningLogInfo> Winhistory{get;set;}
        /// <summary>
         /// 记录上次截关联数据..
        /// </summary>
        [XmlIgnore()]
         public List<int> LastNum { get; set; }

        /// <summary>
        /// 上次截取位置
        /// </summary>
         [XmlIgnore()]
         public int lastLoation { get; set; }
        /// <summary>
        /// //注码计划剧本，初始化全部的金额
        /// </summary>
        public double MoneyAll { get; set; }
        /// <summary>
        /// //注码计划剧本，初始化金额割值总会
        /// </summary>
        public Struct_InWinContentCutMode MoneyNumCut { get; set; }

        /// <summary>
        /// //鲑鱼值重置
        /// </summary>
        public int MoneyNumAll { get; set; }
        /// <summary>
        /// 鲑鱼重置临时存储变量..
        /// </summary>
        [XmlIgnore()]
        public int MoneyNumAll_Update = -1;
    }

}
