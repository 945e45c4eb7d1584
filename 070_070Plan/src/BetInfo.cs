/*
 * Plain data holders for a plan: PlanGroup holds its Struct_PlanGroup settings, a list of selected
 * indices and a list of BetInfo entries, and each BetInfo keeps running state for one entry.
 * Fields have no initializers, so every list and the dictionary stays null until a caller assigns
 * it. Members marked XmlIgnore are left out of XML output.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi.StructY;
using OpenForYouyi;
using Class_tools;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _070_双面两期滚投_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        private Struct_PlanGroup _PlanInfo;

        public Struct_PlanGroup PlanInfo
        {
            get { return _PlanInfo; }
            set { _PlanInfo = value; }
        }

        private List<int> _SelectIndex;

        public List<int> SelectIndex
        {
            get { return _SelectIndex; }
            set { _SelectIndex = value; }
        }

        private List<BetInfo> _BetInfoList;

        public List<BetInfo> BetInfoList
        {
            get { return _BetInfoList; }
            set { _BetInfoList = value; }
        }

        private List<Struct_WinningLogInfo> _Winhistory;

        /// <summary>
        /// Left out of XML, so a PlanGroup read back from XML has this list null until it is
        /// reassigned.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return _Winhistory; }
            set { _Winhistory = value; }
        }
    }


    public class BetInfo
    {
        /// <summary>
        /// Keyed by Struct_ShuangMianGroup, and marked XmlIgnore, so it is not stored with the
        /// plan.
        /// </summary>
        private Dictionary<Struct_ShuangMianGroup, List<int>> _changLongLoation;

        [XmlIgnore]
        public Dictionary<Struct_ShuangMianGroup, List<int>> changLongLoation
        {
            get { return _changLongLoation; }
            set { _changLongLoation = value; }
        }

        private List<Struct_UserBet> _LastBetContent;

        [XmlIgnore]//不序列化
        public List<Struct_UserBet> LastBetContent
        {
            get { return _LastBetContent; }
            set { _LastBetContent = value; }
        }

        private double _MarkMoney;

        /// <summary>
        /// MarkMoney and GunDongNum are the only BetInfo properties written to XML, and both start
        /// at 0 on a new instance.
        /// </summary>
        public double MarkMoney
        {
            get { return _MarkMoney; }
            set { _MarkMoney = value; }
        }

        private int _GunDongNum;

        public int GunDongNum
        {
            get { return _GunDongNum; }
            set { _GunDongNum = value; }
        }

    }
}
