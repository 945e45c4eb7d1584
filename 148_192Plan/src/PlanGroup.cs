/*
 * Holds one bet group's settings and its per-draw state. The serialized part is the group info,
 * the 1-based location, the bet content and the countdown length. The XML-ignored part is the
 * runtime state that PlanInfo.CreateBetContent updates each draw, including the chase entries it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace _192_跟上期双面不中追踪_Plan
{
    using Class_tools;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public int SelectIndex { get; set; }
        public List<string> BetContent { get; set; }
        public int CheckNum { get; set; }


        /// <summary>
        /// -1 marks a countdown that has not started yet; CreateBetContent then loads it from
        /// CheckNum.
        /// </summary>
        [XmlIgnoreAttribute]
        public int CheckNum_ = -1;
        [XmlIgnoreAttribute]
        public List<string> lastBetContent { get; set; }
        [XmlIgnoreAttribute]
        public int LastCheckNum { get; set; }
        [XmlIgnoreAttribute]
        public List<ChageLoaBet> ChagenLoaList { get; set; }
    }

    public class ChageLoaBet
    {
        public Struct_InWinContentCutMode BetMoney { get; set; }
        public int SelectLoation { get; set; }
        public int CheckNum_ { get; set; }
        public int LastChekNum { get; set; }
        public List<string> LastBetContent { get; set; }
    }
}
