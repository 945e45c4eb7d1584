/*
 * Holds one betting group: its plan settings, and the position indexes whose winning numbers
 * PlanInfo adds together to choose which positions to bet.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 位置相加投注位置
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup _PlanGroup;
        public Struct_PlanGroup PlanInfo
        {
            get { return _PlanGroup; }
            set { _PlanGroup = value; }
        }

        private List<int> _SelectIndex;
        public List<int> SelectIndex
        {
            get { return _SelectIndex; }
            set { _SelectIndex = value; }
        }



    }
}
