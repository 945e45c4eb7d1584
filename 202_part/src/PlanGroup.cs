/*
 * Holds the state of one monitored group: its shared plan settings, the rule list that
 * PlanInfo.CreateBetContent checks, and the stake state that PlanInfo.getMoney reads and updates
 * between rounds. Members marked XmlIgnore are left out of XML serialization.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi.StructY;
using OpenForYouyi;
using OpenForYouyi.Template;
using System.Xml.Serialization;

namespace 位置号码上下期监控开某投某
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }

        public int GroupIndex { get; set; }

        /// <summary>
        /// One-based position in the drawn numbers; CreateBetContent reads GameNum at LoationIndex
        /// - 1, so 3 reads the third number.
        /// </summary>
        public int LoationIndex { get; set; }

        public List<LoationInfo> BetContent { get; set; }

        /// <summary>
        /// Forwards to PlanInfo.StopNewCreate; with no PlanInfo it reads false and ignores writes.
        /// </summary>
        [XmlIgnore ]
        public bool StopCreate
        {
            get
            {
                if (this.PlanInfo != null)
                {
                    return this.PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                if (this.PlanInfo != null)
                {
                    this.PlanInfo.StopNewCreate = value;
                }
            }
        }
        public bool isOk = true;
        public int Count = 1;
        [XmlIgnore]
        public Dictionary<GroupExpandBoolType, bool> O_ExpandBool { get; set; }

        public List<string> LastBetList { get; set; }
        [XmlIgnore]
        public Dictionary<int, Struct_NoWinnInfo> NoWinnBetList { get; set; }

        [XmlIgnore]
       public AloneBet Alone { get; set; }
        public List<string> lastBetContent { get; set; }
        public double lastBetMoney { get; set; }
        /// <summary>
        /// Starts at 1 so getMoney's first call takes the single-group path; each getMoney call
        /// that passes the empty-content check increments it.
        /// </summary>
        public int betCount = 1;
    }
}
