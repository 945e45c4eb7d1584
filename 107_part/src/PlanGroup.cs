/*
 * Serializable settings for one bet group: the 1-based position it watches, how many numbers to
 * bet, how many past draws to scan, and the number pool kept from the previous round.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
using System.Xml.Serialization;

namespace 尾数遗漏大于设定_不新增
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public int GroupIndex
        {
            get;
            set;
        }
        public int LoationIndex { get; set; }

        /// <summary>
        /// Count of numbers bet per round, taken from the pool of values absent at the position.
        /// </summary>
        public int NoApperNum {get;set;}

        public int MinNoApperGameIndexNum { get; set; }
        public StructY.Struct_PlanGroup PlanInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Pool left after the last bet; CreateBetContent reuses it while losing.
        /// </summary>
        public  List<int> LastNum
        {
            get;
            set;
        }
    }

    
}
