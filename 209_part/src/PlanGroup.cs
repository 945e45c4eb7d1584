/*
 * Holds one group's settings and the running stake state that PlanInfo.CreateBetContent reads and
 * updates between draws. SelectIndex, lookNum and Nperiod choose what is watched, while isFirst,
 * betCount, haveCount, sumBet, lastMoney and evevMoney carry the progression from one call to the
 * next.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using Class_tools;

namespace 号码监控金额模式叠加投注
{
     [Serializable]
    public class PlanGroup:OpenForYouyi.IPlanGroup
    {
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// One-based position in the draw; the draw number is read at SelectIndex - 1.
        /// </summary>
        public int SelectIndex { get; set; }

        /// <summary>
        /// 几个号码
        /// </summary>
        public int SelectNums { get; set; }

        //按投
        public BetLoationMode BetLotionMode { get; set; }
        
        /// <summary>
        /// 监控的期数
        /// </summary>
        public int lookPeriod { get; set; }

       
        /// <summary>
        /// 监控的位置
        /// </summary>
        public List<string> lookLoca { get; set; }
        
        /// <summary>
        /// 要投注的位置
        /// </summary>
        public List<int> betloca { get; set; }


        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.AloneBet Alone { get; set; }

       
        public List<int> lookNum { get; set; }
        public int Nperiod { get; set; }

        private List<string> ConvertNums { get; set; }
      
        
        
        
        
        private Dictionary<int, int> dic_ConvertNums { get; set; }
        
        /// <summary>
        /// Starts at 1 and rises once per emitted bet; while it is 1, a loss does not end
        /// first-round mode.
        /// </summary>
        public int betCount = 1;
        public bool isFirst = true;
        public int haveCount = 0;
        public int sumBet = 1;
        public double lastMoney = 0;
        public int nowCount = 1;
        public OpenForYouyi.StructY.Struct_InWinContentCutMode nowMoney { get; set; }
        public double evevMoney { get; set; }
    }
}
