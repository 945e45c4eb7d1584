/*
 * Defines a betting plan that keeps its settings and a list of bet groups, saves them as XML and
 * merges a saved copy back into itself. To build bets, GetBetData passes the plan to a
 * Template_GroupAlone, which calls CreateBetContent back for each group, and the result is keyed
 * by group name. Each PlanGroup carries its own selections and a runtime countdown, MaxBet_update,
 * that CreateBetContent reads and changes between draws. When DeleteSame is on, GetBetData then
 * empties the bets of a group whose pending losing content repeats another open group's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 位置投注_取指定期
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_ = null;
        public I_UC_control UC_Control
        {
            // A new UC_PlanConf is built and initialized for pk10 on every read, replacing the
            // stored field, so each caller gets a fresh control whatever S_GameType holds.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// XmlIgnore keeps these fixed identity values out of the XML that GetConf writes.
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{774C46C4-3B3D-4B11-9897-5008931E43C7}";
            }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get 
            {
                return "位置投注_取指定期";
            }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.blank10; } 
        }
        [XmlIgnore]
        public string R_Versions
        {
            get
            { return "1.1"; }
        }
        private GameType S_GameType_;

        private string S_Index_;

        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get {
                return S_MonitorGameIndex_;
            }
            set {
                S_MonitorGameIndex_ = value;
            }
        }

        PlanExpandInfo Expand_Info_;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return Expand_Info_;
            }
            set
            {
                Expand_Info_ = value;
            }
        }


        #region 接口方法
        #region 保存配置
        /// <summary>
        /// Serializes the whole object through Class_Serialize, so every public read/write member
        /// without XmlIgnore (game type, index, modes, thresholds, flags and ListGroup) goes into
        /// the string.
        /// </summary>
        public string GetConf()
        {
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        /// <summary>
        /// Merges another plan into this one rather than replacing it: scalar settings are
        /// overwritten, and ExpandInfo is updated in place through SetInfo (one is created first if
        /// this plan has none), while a null source ExpandInfo leaves the current one untouched.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            DotAdd = info.DotAdd;
            DeleteSame = info.DeleteSame;

            // Groups are matched by S_GroupName: a match gets its PlanInfo merged and fresh copies
            // of its lists, and an unmatched incoming group is added by reference. Groups found
            // only here stay. Example: current A,B and incoming B,C give A, updated B and C.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup m=ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (m != null)
                {
                    m.PlanInfo.SetConf(item.PlanInfo);
                    m.SelectIndex = new List<int>(item.SelectIndex);
                    m.BetLocation = new List<int>(item.BetLocation);
                    m.SelectGameIndex = new List<string>(item.SelectGameIndex);
                    m.MaxBet = item.MaxBet;

                }
                else
                {
                    ListGroup.Add(item);
                }
            }


            return;
        }
        /// <summary>
        /// The XML is read into a fresh PlanInfo. A failed parse gives null, and with Initialize
        /// set the parsed plan is returned without touching this instance. Otherwise a name
        /// mismatch shows a message and skips the merge.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = Class_Serialize.XmlDeserialization(confXml, info) as PlanInfo;
            if (info == null)
            {
                return info;
            }
            if (Initialize)
            {
                return info;
            }
            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            SetConf(info);
            return info;
        }
        #endregion

        public string S_Index
        {
            get {
                // A blank stored value reads as a fixed default, so GetConf writes that default
                // even when nothing was set.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案115";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        private BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode
        {
            get
            {
                return S_PlanMode_;
            }
            set
            {
                S_PlanMode_ = value;
            }
        }

        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return S_QQGconf_;
            }
            set
            {
                S_QQGconf_ = value;

            }
        }
        private double S_GetMoneyEnd_ = 0;
        public double S_GetMoneyEnd
        {
            get
            {
                return S_GetMoneyEnd_;
            }
            set
            {
                S_GetMoneyEnd_ = value;
            }
        }
        private double S_LostMoneyEnd_ = 0;
        public double S_LostMoneyEnd
        {
            get
            {
                return S_LostMoneyEnd_;
            }
            set
            {
                S_LostMoneyEnd_ = value;
            }
        }





        /// <summary>
        /// 获取组信息
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a copy of the list, or an empty one when ListGroup is null, so changes to
            // the returned list never reach ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private List<PlanGroup> ListGroup_;
        public List<PlanGroup> ListGroup
        {
            get
            {
                return ListGroup_;
            }
            set
            {
                ListGroup_ = value;
            }
        }

        private GameTools Tools_ = null;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use; CreateBetContent uses it to read the winning numbers at
                // chosen positions.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        private double MarkMoney_;
        [XmlIgnore]
        public double MarkMoney
        {
            get { return MarkMoney_; }
            set { MarkMoney_ = value; }
        }

        private bool DotAdd_;
        public bool DotAdd
        {
            get { return DotAdd_; }
            set { DotAdd_ = value; }
        }


        private bool DeleteSame_ = false;
        public bool DeleteSame
        {
            get { return DeleteSame_; }
            set { DeleteSame_ = value; }
        }



        /// <summary>
        /// Built on the first GetBetData call and wired to CreateBetContent once; later calls reuse
        /// the same template.
        /// </summary>
        Template_GroupAlone TemplatePlan = null;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {

            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            var result = TemplatePlan.GetBetData(planItem, this);

            // For each open group at cut index 1 with pending losing content, its bets are joined
            // with commas and compared with every other open group. Where is lazy, so the
            // comparison runs inside Count(). Example: X and Y both hold "a,b". X is handled
            // first, matches Y and is cleared. When Y is handled, X's content is now empty, so Y
            // no longer matches and keeps its bets.
            if (DeleteSame)
            {
                foreach (var item in ListGroup)
                {
                    if (item.PlanInfo.S_OpenState == true
                        && item.PlanInfo.BetMoney.GetCutIndex == 1
                        && item.PlanInfo.O_LostBetContent != null
                        && item.PlanInfo.O_LostBetContent.Count > 0)
                    {
                        string betStr = Class_tools.Tu_string.JoinList(item.PlanInfo.O_LostBetContent.Select(a => a.BetContet),",");

                        var finditems = ListGroup.Where(a => {
                            if (a.PlanInfo.S_OpenState == true
                                && a.PlanInfo.S_GroupName != item.PlanInfo.S_GroupName)
                            {
                                if (betStr == Class_tools.Tu_string.JoinList(a.PlanInfo.O_LostBetContent.Select(b => b.BetContet), ","))
                                {
                                    return true;
                                }   
                            }
                            return false;
                        });
                        if(finditems!=null&& finditems.Count()>0)
                        {
                            // The group's entry is emptied in place rather than removed, and its
                            // losing content and money progression are reset, so the next draw
                            // starts this group afresh.
                            if (result.ContainsKey(item.PlanInfo.S_GroupName))
                            {
                                item.PlanInfo.O_LastCreateIsCheckWin = true;
                                item.PlanInfo.IsCutWinMoney = true;
                                result[item.PlanInfo.S_GroupName].Clear();
                                item.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
                                item.PlanInfo.BetMoney.ResetContent();
                            }
                        }

                        
                    }
                }
            }

            return result;            
        }
        /// <summary>
        /// Called by the template once per group, which must be a PlanGroup. It returns one string
        /// per location and number pair, and returns an empty list when the group does not bet this
        /// draw.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = group as PlanGroup;
            List<string> betList = new List<string>();
            // MaxBet_update starts at -1, so the first call and any call after a win or an
            // exhausted countdown reload it from MaxBet and drop the losing content. Without that
            // losing content the continuation branch below cannot fire.
            if(item.MaxBet_update<1 || planItem.LastIsWin)
            {
                item.MaxBet_update = item.MaxBet;
                item.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
            }
            // A group bets when the draw's GameIndex matches one of SelectGameIndex through
            // EndsWith_K, or when it is in a losing run that still has countdown left.
            if (Tu_string.EndsWith_K(planItem.GameIndex, item.SelectGameIndex.ToArray())
                || (item.PlanInfo.O_LostBetContent != null
                && item.PlanInfo.O_LostBetContent.Count > 0
                && item.MaxBet_update > 0
                && planItem.LastIsWin == false))
            {

                List<int> targetNums = new List<int>();
                // Example with MaxBet 3: a match sets the count to 3 and bets, leaving 2. Two more
                // losses bet the same numbers again, leaving 0. On the next call the count is
                // under 1, so it is reset and the losing content cleared, and only a new index
                // match can start another run.
                item.MaxBet_update--;
                // While the run continues the previous numbers are reused; otherwise new ones are
                // read from the winning numbers at SelectIndex positions.
                if (item.PlanInfo.O_LostBetContent.Count > 0 && planItem.LastIsWin == false)
                {
                    targetNums = new List<int>(item.LastNum);
                }
                else
                {
                    targetNums = Tools.GetLocationWinningNums(planItem.WinningNums, item.SelectIndex);
                }
                item.LastNum = new List<int>(targetNums);

                // Builds the cross product of locations and numbers. Example: BetLocation [1,3]
                // and numbers [5,8] give four strings, each a location name, a space and a number.
                item.BetLocation.ForEach(a => {
                    string locationStr = GameTools.GetLocationChinese(this.S_GameType, a);
                    targetNums.ForEach(b =>
                    {
                        betList.Add(locationStr + " " + b);
                    });
                });

            }

            return betList;
        }


        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        private bool S_OpenState_ = false;
        public bool S_OpenState
        {
            get
            {
                return S_OpenState_;
            }
            set
            {
                S_OpenState_ = value;

            }
        }
        /// <summary>
        /// 是否中奖后暂停了
        /// </summary>

        private bool WinningStop_ = false;
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return WinningStop_;
            }
            set
            {
                WinningStop_ = value;
            }
        }



        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return S_lastBetDataResult_;
            }
            set
            {
                S_lastBetDataResult_ = value;
            }
        }
        private string O_LastBetDataResultGameIndex_;
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex
        {
            get
            {
                return O_LastBetDataResultGameIndex_;
            }
            set
            {
                O_LastBetDataResultGameIndex_ = value;
            }
        }




        /// <summary>
        /// Resets every group's money progression; moneyTotal is never added to, so the result is
        /// 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double moneyTotal = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return moneyTotal;
        }



        /// <summary>
        /// A new list is built on each read, so callers may change it freely.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> { 
                GameType.pk10,
                GameType.ssc,
                GameType.nc,
                GameType.klc
                };
            }
        }
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value;  }
        }
        #endregion

    }
    /// <summary>
    /// Per-group settings persisted inside ListGroup, plus MaxBet_update, a runtime counter
    /// excluded from XML.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup PlanInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }
        int GroupIndex_;
        public int GroupIndex
        {
            get
            {
                return GroupIndex_;
            }
            set
            {
                GroupIndex_ = value;
            }
        }

        /// <summary>
        /// Positions handed to GetLocationWinningNums to choose which winning numbers become the
        /// bet numbers.
        /// </summary>
        List<int> SelectIndex_;
        public List<int> SelectIndex
        {
            get
            {
                return SelectIndex_;
            }
            set
            {
                SelectIndex_ = value;
            }
        }
        /// <summary>
        /// Positions each bet number is placed on, turned into names by
        /// GameTools.GetLocationChinese for the plan's game type.
        /// </summary>
        List<int> BetLocation_;
        public List<int> BetLocation
        {
            get
            {
                return BetLocation_;
            }
            set
            {
                BetLocation_ = value;
            }
        }

        /// <summary>
        /// Numbers of the latest bet, kept so a losing run can repeat them.
        /// </summary>
        List<int> LastNum_;
        public List<int> LastNum
        {
            get
            {
                return LastNum_;
            }
            set
            {
                LastNum_ = value;
            }
        }



        /// <summary>
        /// Values tested against the draw's GameIndex through EndsWith_K to start a new run.
        /// </summary>
        List<string> SelectGameIndex_;
        public List<string> SelectGameIndex
        {
            get
            {
                return SelectGameIndex_;
            }
            set
            {
                SelectGameIndex_ = value;
            }
        }
        /// <summary>
        /// Number of bets one run may place, loaded into MaxBet_update whenever the countdown
        /// resets.
        /// </summary>
        int MaxBet_;
        public int MaxBet
        {
            get
            {
                return MaxBet_;
            }
            set
            {
                MaxBet_ = value;
            }
        }
        /// <summary>
        /// The -1 start value is below 1, so the first CreateBetContent call always loads MaxBet.
        /// </summary>
        [XmlIgnore]
        public int MaxBet_update = -1;
    }
}
