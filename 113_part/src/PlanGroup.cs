/*
 * Holds one betting group of a plan: its group settings, group index, bet positions and
 * bet-content setup, plus a stage index and a stage amount list that are skipped by XML
 * serialization and so start empty after reloading.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 双面组合路子_阶段
{
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        //方案配置信息
        public Struct_PlanGroup PlanInfo { get; set; }

        //关联列表索引，勾选的值索引
        //分组索引
        public int GroupIndex { get; set; }
        //所有投注位置,双面中投注都默认一个投注位置
        public List<string> BetLocation { get; set; }
        //投注内容配置
        public Struct_InWinContentCutMode BetContent { get; set; }
        //投注阶段的索引
        [XmlIgnore]
        public int StageIndex { get; set; }
        //投注阶段金额
        [XmlIgnore]
        public List<Struct_InWinContentCutMode> BetMoney { get; set; }
    }
}
