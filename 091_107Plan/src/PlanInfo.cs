/*
 * Defines a PK10 betting plan that keeps its settings as XML and builds bet lines per group from
 * recent draw history. GetBetData hands the work to a group template, which calls back into
 * CreateBetContent once for each PlanGroup. CreateBetContent keeps a streak count and a bet count
 * on each group between calls. A bet is placed when the number found at a tracked position keeps
 * falling in ApperNums across the fetched draws. GetConf and the two SetConf overloads move
 * settings out of and into an instance, and members marked XmlIgnore stay out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;


namespace _107_随码长龙_Plan
{
    public class PlanInfo : IPlanBet
    {
        private OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds and initializes a new control for PK10, so callers do not share one
        /// instance between reads.
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.PK10);
                return UC_Control_;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<GameType> R_SupportGame
        {
            get { return new System.Collections.Generic.List<GameType>() { GameType.PK10 }; }
        }


        private GameType S_GameType_;
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{CB75BEBA-4904-4868-BD30-D9096AD1DD43}"; }
        }
        

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "随码长龙"; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return OpenForYouyi.BetPlanType.LonghuMark; }
        }
        

        /// <summary>
        /// This default holds until SetConf copies in a stored index.
        /// </summary>
        private string S_Index_="方案107";
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        private OpenForYouyi.PlanExpandInfo ExpandInfo_;
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        /// <summary>
        /// Serializes the whole instance, so only members without XmlIgnore reach the XML,
        /// ListGroup among them.
        /// </summary>
        public string GetConf(){ return Class_tools.Class_Serialize.XmlSerializeObject(this); }

        private OpenForYouyi.BetPlanMode S_PlanMode_;
        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        private OpenForYouyi.QiQiGunConf S_QQGconf_;
        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }

        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get {
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool S_OpenState_;
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<String, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }
        
        
     
        
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get 
            {
                if (Tools_ == null) { Tools_ = new GameTools(); }
                return Tools_; 
            }
        }

        private Template_GroupAlone TemplatePlan;
        /// <summary>
        /// The template is built once, when it is first needed, and wired to CreateBetContent, so
        /// every later call uses the same callback.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem,this);
        }

        /// <summary>
        /// Returns null when history cannot be fetched and an empty list when no bet is due.
        /// Otherwise it returns one entry per ApperNums value, each as the location name, a space
        /// and the number.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
        {
            PlanGroup itemGroup=(PlanGroup)group;
            List<string> result = new List<string>();
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> wh = itemGroup.Winhistory;


            // Requests FolwLine + 1 draw records, which gives FolwLine adjacent pairs to compare
            // below.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref wh, itemGroup.FolwLine + 1, false, System.Windows.Forms.SortOrder.Descending))
            {
                return null;
            }
            itemGroup.Winhistory = wh;
            // A run of bets ends when it reaches StopBuyLine or when the last result was not a
            // win, and the streak is then counted again.
            if ((itemGroup.lastBetNum >= itemGroup.StopBuyLine) || (planItem.LastIsWin==false))
            {
                itemGroup.lastBetNum = 0;
            }
        // The streak is counted again only when no run is active. During a run hasApper keeps its
        // value, so the bet condition stays true until the reset above.
        if (itemGroup.lastBetNum  <1 )
        {
            itemGroup.hasApper = 0;

            // Because a miss sets hasApper back to zero, only the matches at the end of the list
            // count. With FolwLine 2 the list has 3 records and 2 pairs, and hasApper reaches 2
            // only when both pairs match.
            for (int i = 0; i < itemGroup.Winhistory.Count; i++)
            {
                if ((i + 1) < itemGroup.Winhistory.Count)
                {
                    // Finds the 1-based position of SelectNum in the draw at i + 1. The number at
                    // that same position in draw i is then checked.
                    int index = itemGroup.Winhistory[i + 1].GameNum.FindIndex(a => a == itemGroup.SelectNum)+1;
                    int num = itemGroup.Winhistory[i].GameNum[index - 1];
                    if (itemGroup.ApperNums.Contains(num))
                    {
                        itemGroup.hasApper++;
                    }
                    else
                    {
                        itemGroup.hasApper = 0;
                    }
                }
            }
        }

            // Bets only when every compared pair matched, that is, when the streak equals
            // FolwLine.
            if (itemGroup.hasApper== itemGroup.FolwLine ) 
            {
                itemGroup.lastBetNum +=1 ;
                // The location is where SelectNum sits in the current draw's winning numbers,
                // passed in 1-based form.
                string loc = GameTools.GetLocationChinese(S_GameType, planItem.WinningNums.FindIndex(a => a == itemGroup.SelectNum)+1);
                foreach (int num in itemGroup.ApperNums)
                {
                    result.Add(loc+" "+num);
                }
            }

            return result;
        }

        /// <summary>
        /// Clears the bet-money state of every group. The return value is always 0, since Money is
        /// never changed.
        /// </summary>
        public double ResetBetMoney()
        {
            double Money = 0;
            foreach (PlanGroup pg in ListGroup)
            {
                pg.PlanInfo.BetMoney.ResetContent();
            }

            return Money;
        }

       public OpenForYouyi.IPlanBet SetConf(string confXml,bool Initialize)
        {
            PlanInfo srcConf = new PlanInfo();
            srcConf = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, srcConf);
            if (srcConf == null)
            {
                return srcConf;
            }
            if (Initialize)
            {
                return srcConf;
            }
            if (srcConf.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return srcConf;
            }
            this.SetConf(srcConf);
            return srcConf;
        }

        public void SetConf(PlanInfo info) 
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) { ExpandInfo = new PlanExpandInfo(); }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
          
            

            this.S_Index = info.S_Index;

            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. A matched group takes the stored settings and
            // keeps its streak, bet count and history. An unmatched group is added as the stored
            // object itself. Groups missing from info stay as they are.
            foreach (var item in info.ListGroup)
            {
                var a = ListGroup.Find(a1 => a1.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.SelectNum = item.SelectNum;
                    // A new list is made so the two groups do not share one ApperNums list.
                    a.ApperNums = new List<int>(item.ApperNums);
                    a.FolwLine = item.FolwLine ;
                    a.StopBuyLine = item.StopBuyLine; 

                }
                else
                {
                    ListGroup.Add(item);
                }
                
            }
            
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        public int SelectNum { get; set; }

        public List<int> ApperNums { get; set; }
        public int FolwLine { get; set; }
        public int StopBuyLine { get; set; }
        /// <summary>
        /// The streak count, bet count and fetched history are set while bets are made. They are
        /// not saved.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int hasApper { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public int lastBetNum { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory { get; set; }

        
       
    }
}
