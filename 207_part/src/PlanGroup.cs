/*
 * Holds one group's settings: the staking limits GetMoney reads, and the positions and styles
 * CreateBetContent reads. PlanInfo.SetConf copies each property from a loaded group onto the group
 * with the same name.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 双面取多自动资金轮回加强
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public double StartMoney
        {
            get;
            set;
        }
        public Struct_PlanGroup PlanInfo
        {
            get;
            set;
        }
        public List<string> BetLocation
        {
            get;
            set;
        }
        public Struct_InWinContentCutMode BetContent
        {
            get;
            set;
        }
        public int MinMoney
        {
            get;
            set;
        }
        public int MaxMoney
        {
            get;
            set;
        }
        public double ResetMoney
        {
            get;
            set;
        }
        public bool DoCheckWin
        {
            get;
            set;
        }
        

        /// <summary>
        /// selLcoation lists the positions whose drawn numbers are tallied. judgeStyle must equal
        /// one of three fixed strings or no bet is made, and any selStyle other than 正投 bets the
        /// opposite side.
        /// </summary>
        public List<string > selLcoation { get; set; }
        public string judgeStyle { get; set; }
        public string selStyle { get; set; }
        public double highMoney { get; set; }
    }
}
