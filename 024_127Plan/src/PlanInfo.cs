/*
 * Implements a PK10 betting plan that checks where one chosen number sits in the last two draws
 * and, when it has shifted by one place, bets on the next place in that direction. GetBetData
 * hands the work to a lazily created Template_GroupAlone, with CreateBetContent plugged in as its
 * content callback. Configuration round-trips through XML: GetConf serializes this object, and
 * SetConf parses XML and merges settings and groups into the live instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _127_追踪号码右左下注_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default index label, overwritten when SetConf merges a saved config.
        /// </summary>
        string S_Index_ = "方案127";
        I_UC_control UC_Control_=null;
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is built and initialized for PK10GAME on every read, so each
                // caller gets a fresh control rather than a shared one.
                UC_Control_=new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10GAME );

                return UC_Control_;
            }
        }

        GameType game_type_;
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // Only PK10GAME is listed, the same game the config control is initialized for.
            get { return new List<GameType> { GameType.PK10GAME }; }
        }
        public  GameType S_GameType
        {
            get { return game_type_; }
            set
            {
                game_type_ = value;
            }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{3670A855-BC30-438E-AAA1-1F6DF397B7DD}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "追踪号码右边下注"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Template_GroupAlone; }
        }

        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        int MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get
            {
                return MonitorGameIndex_;
            }
            set
            {
                MonitorGameIndex_ = value;
            }

        }

        PlanExpandInfo ExpandInfo_ = null;
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get
            {
                return ExpandInfo_;
            }
            set
            {
                ExpandInfo_ = value;
            }
        }

        public string GetConf()
        {
            // The resulting XML is what SetConf(string, bool) parses back.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        BetPlanMode S_PlanMode_BetPlanMode;
        public BetPlanMode S_PlanMode
        {
            get
            {
                return S_PlanMode_BetPlanMode;
            }
            set
            {
                S_PlanMode_BetPlanMode = value;
            }
        }

        QiQiGunConf s_QQGconf_;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return s_QQGconf_;
            }
            set
            {
                s_QQGconf_ = value;
            }
        }

        double GetMoneyEnd_ = 0;
        public double S_GetMoneyEnd
        {
            get { return GetMoneyEnd_; }
            set { GetMoneyEnd_ = value; }
        }

        double LostMoneyEnd_ = 0;
        public double S_LostMoneyEnd
        {
            get { return LostMoneyEnd_; }
            set { LostMoneyEnd_ = value; }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Builds a new list on each read, empty when no groups are loaded, so changing the
                // result does not change ListGroup.
                if (ListGroup == null)
                    return new List<IPlanGroup>();
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool S_OpenState_ = false;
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

        bool WinningStop_ = false;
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

        Dictionary<string, List<Struct_UserBet>> lastBetDataResult_ = null;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return lastBetDataResult_;
            }
            set
            {
                lastBetDataResult_ = value;
            }
        }


        List<PlanGroup> listGroup_ = null;
        public  List<PlanGroup> ListGroup
        {
            get
            {
                return listGroup_;
            }
            set
            {
                listGroup_ = value;
            }
        }

        GameTools Tools_ = null;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first access and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        Template_GroupAlone TemplatePlan = null;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and gets CreateBetContent as its callback before its
            // first use; later calls reuse the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            // Passes this plan along with the item, so the template receives the groups and
            // settings held here.
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = group as PlanGroup;
            List<string> betList = new List<string>();
            // Number of places the bet position is pushed past the number's current place.
            int moveRange = 1;
            List<Struct_WinningLogInfo> winningHistory = itemGroup.Winhistory;
            // Requests the 2 most recent draws for this group, newest first, into winningHistory;
            // if the lookup fails the method returns null instead of an empty list.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winningHistory, 2, true, SortOrder.Descending))
            {
                return null;
            }
            // The ref result is stored on the group, so the next call starts from this log.
            itemGroup.Winhistory = winningHistory;

            // index1 and index2 are the 1-based places of SelectNum in the newest and previous
            // draw; FindIndex gives -1 when the number is missing, which becomes 0.
            int index1 = itemGroup.Winhistory[0].GameNum.FindIndex(x => x == itemGroup.SelectNum) + 1;
            int index2 = itemGroup.Winhistory[1].GameNum.FindIndex(x => x == itemGroup.SelectNum) + 1;
            int move = 0;
            // Only a shift of at most one place counts: index1=5, index2=4 gives indexMove 1 and
            // move 6, continuing right; index1=3, index2=4 gives move 2; equal places leave move
            // at 0.
            int indexMove = index1 - index2;
            if (indexMove <= 1 && indexMove >= -1)
            {
                if (index1 > index2)
                {
                    move = index1 + moveRange;
                }
                else if (index1 < index2)
                {
                    move = index1 - moveRange;
                }

                // Places outside 1..10 are dropped: index1=10, index2=9 gives 11, and a missing
                // number (index1=0, index2=1) gives -1, both reset to 0.
                if (move < 1 || move > 10)
                    move = 0;
            }

            // With move 0 nothing is added and an empty list is returned, meaning no bet this
            // round.
            if (move > 0)
            {

                // Each entry is the place's text from GetLocationChinese, a space, then one bet
                // number; place 6 with BetNums {1, 2} yields two entries.
                string leftLoation = GameTools.GetLocationChinese(S_GameType, move);
                if (itemGroup.BetNums != null && itemGroup.BetNums.Count > 0)
                    itemGroup.BetNums.ForEach(a => { betList.Add(leftLoation + " " + a); });
            }

            return betList;
        }

        public double ResetBetMoney()
        {
            // Temp_Bet is never changed, so the method returns 0 after resetting each group's
            // BetMoney.
            double Temp_Bet = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return Temp_Bet;
        }

        public IPlanBet SetConf(string confXml,bool  Initialize)
        {
            PlanInfo info = new PlanInfo();
            // Parses into a fresh object; this instance is untouched until the checks below pass.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if(info==null)
            {
                return info;
            }
            // With Initialize set, the parsed plan is returned as is and nothing is merged into
            // this instance.
            if (Initialize)
            {
                return info;
            }
            // On a name mismatch a message is shown and the parsed plan is returned without being
            // applied.
            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            SetConf(info);
            return info;
        }

        public void SetConf(PlanInfo info)
        {
    
            // Scalar settings are copied over; ExpandInfo is merged through SetInfo into the
            // existing object, or a new one if none exists, rather than replaced.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match is updated in place, keeping its object
            // and Winhistory, with BetNums copied into a new list; an unmatched group is added as
            // the same object from info. Groups here that info lacks are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup planGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (planGroup != null)
                {
                    planGroup.PlanInfo.SetConf(item.PlanInfo);
                    planGroup.SelectNum = item.SelectNum;
                    planGroup.BetNums = new List<int>(item.BetNums);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        

        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }





    }

}
