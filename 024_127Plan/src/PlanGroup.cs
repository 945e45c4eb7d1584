/*
 * Holds one bet group's state: its Struct_PlanGroup settings, the number it follows (SelectNum),
 * the numbers placed on each bet (BetNums) and a draw log (Winhistory) marked XmlIgnore, so only
 * settings and numbers go into the XML config.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace _127_追踪号码右左下注_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup planInfo_=null;
        public Struct_PlanGroup PlanInfo 
        { 
            get => planInfo_; 
            set => planInfo_ = value; 
        }

        int SelectNum_;
        public int SelectNum
        {
            get { return SelectNum_; }
            set { SelectNum_ = value; }
        }

        List<int> BetNums_ = null;
        public List<int> BetNums
        {
            get { return BetNums_; }
            set { BetNums_ = value; }
        }

        /// <summary>
        /// Written back by PlanInfo.CreateBetContent after each lookup, so it keeps the latest
        /// fetched log.
        /// </summary>
        List<Struct_WinningLogInfo> Winhistory_ = null;
        //盈亏记录
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return Winhistory_; }
            set { Winhistory_ = value; }
        }

    }
}
