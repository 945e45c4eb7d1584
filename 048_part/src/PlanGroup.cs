/*
 * Holds one bet group's settings, which go into XML, and runtime state marked XmlIgnore: how many
 * rounds the current numbers and locations have been used and the lists last drawn, which
 * PlanInfo.CreateBetContent reads to decide whether to reuse them.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;

namespace 号码位置切换投注
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public int GroupIndex { get; set; }

       
        public Struct_InWinContentCutMode GroupBetNums { get; set; }

      
        public Struct_InWinContentCutMode BetLocation { get; set; }

      
        public Struct_PlanGroup PlanInfo { get; set; }

        //数据
        [System.Xml.Serialization.XmlIgnore]
        public int HasBetNum { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<int> LastBetNum { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public int HasBetLoa { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<int> LastBetLoa { get; set; }
    }
}
