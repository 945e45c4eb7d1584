/*
 * Serializable holder for one tracking group: its plan settings, the number to look for, how many
 * distinct follow-up numbers to collect, and the locations to bet on.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using Microsoft.CSharp;
using OpenForYouyi.StructY;

namespace _056_我的号码追踪_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        string findNum;
        public string FindNum { get => findNum; set => findNum = value; }

        int needNum;
        public int NeedNum { get => needNum; set => needNum = value; }

        List<string> betLoation;

        public List<string> BetLoation { get => betLoation; set => betLoation = value; }

        List<OpenForYouyi.StructY.Struct_WinningLogInfo> winhistory;
        /// <summary>
        /// XmlIgnore keeps this draw history cache out of XmlSerializer output, so it is not part
        /// of a saved configuration; PlanInfo.CreateBetContent refills it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory { get => winhistory; set => winhistory = value; }
    }
}
