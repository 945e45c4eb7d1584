/*
 * Defines a bet plan for the pk10 game whose bet content is derived from recent draw results.
 * GetBetData hands each plan item to a Template_GroupAlone object, which calls back into
 * CreateBetContent for each group. That callback fetches the group's recent winning logs through
 * GameTools, picks one number from each log and pairs every picked number with every bet location
 * of the group. Configuration travels as XML: GetConf serializes the plan, and SetConf
 * deserializes text and merges it into the current instance, matching groups by group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using System.Windows.Forms;
using OpenForYouyi.Template;
using Template = OpenForYouyi.Template;
namespace _245_斜向取五个号码_Plan
{
    public class PlanInfo:IPlanBet    {
        private I_UC_control UC_Control_;
        public   I_UC_control UC_Control
        {
            get
            {
                 // Each read builds and initializes a fresh UC_PlanConf for pk10, so callers get a
                 // new control every time and the field holds only the latest one.
                 UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize( GameType.pk10);
                return UC_Control_; 
            }
        }


        [XmlIgnore]
      public List<OpenForYouyi.GameType> R_SupportGame
        {
            get { return new List<OpenForYouyi.GameType>() { OpenForYouyi.GameType.pk10 }; }
        }
        private String  S_Index_ = "方案245";
      public GameType S_GameType { get; set; }
        
            [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{B383BD32-4AB0-4BBB-9123-213D724BB914}"; }
        }
          [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "斜向取五个号码"; }
        }

            [System.Xml.Serialization.XmlIgnore]
        public  BetPlanType R_PlanType
        {
            get  {return BetPlanType.withdraw;}
        }
        


      public string S_Index
      {
          get
          {
              return S_Index_ ;
          } 
          set 
          {
              S_Index_ = value;
          }
      }
             [System.Xml.Serialization.XmlIgnore]
      public string R_Versions
        {
            get { return "1.0"; }
        }


        public int S_MonitorGameIndex { get; set; }


         public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            // Properties marked XmlIgnore are left out, so runtime state such as the winning
            // history and the last bet data is not part of the saved configuration.
            string rs= Class_Serialize.XmlSerializeObject(this);
            return rs;
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // The getter returns a new list, so callers that add or remove entries do not
                // change ListGroup; a null ListGroup yields an empty list.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// Created on first use by the Tools getter and reused afterwards.
        /// </summary>
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        private Template.Template_GroupAlone TemplatePlan;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and its OnCreateBetContent event is wired to
            // CreateBetContent before first use; later calls reuse it, so the handler is attached
            // only once.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent +=CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
          

           
                PlanGroup planG = (PlanGroup)group;
                List<Struct_WinningLogInfo> winningLog = planG.Winhistory;
                // Asks for as many logs as there are entries in SelectIndex, newest first; if the
                // lookup fails, the method returns null instead of a bet list.
                if (!this.Tools.GetInGameIndexLastWinnLog(
                    this.S_GameType, this.ExpandInfo.UserPort,
                    planItem, 
                    planG.PlanInfo, ref winningLog, planG.SelectIndex.Count, true, SortOrder.Descending))
                {
                    return null;
                }
                planG.Winhistory = winningLog;
                List<int> targetNums = new List<int>();
                List<string> betList = new List<string>();
                // A copy, so consuming positions below does not alter the group's SelectIndex.
                List<int> tempLoation = new List<int>(planG.SelectIndex);
                // The n-th log, counting from the newest, is read at the n-th selected position,
                // which is 1-based. For example, SelectIndex [1,2,3] with three logs takes
                // position 1 of the newest draw, position 2 of the one before it and position 3 of
                // the oldest. Each log removes one position, so there must be no more logs than
                // positions.
                planG.Winhistory.ForEach(a =>
                {
                    int loc = tempLoation[0];
                    tempLoation.RemoveAt(0);
                    targetNums.Add(a.GameNum[loc - 1]);
                });
                // Every bet location is crossed with every picked number to give location-name,
                // space, number strings; two locations and five numbers give ten entries, and
                // repeated numbers give repeated entries.
                planG.BetLocation.ForEach(a =>
                {
                    string loaStr = GameTools.GetLocationChinese(this.S_GameType, a);
                    targetNums.ForEach(n =>
                    {
                        betList.Add(loaStr + " " + n);
                    });
                });
                return betList;

        }

        public double ResetBetMoney()
        {
            double allMoney=0;
            // Resets the stored bet-money content of each group; ListGroup must be set.
            foreach (PlanGroup item in this.ListGroup)
            {
              
                item.PlanInfo.BetMoney.ResetContent();
            }
            return allMoney;
        }

        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a new instance and returns it in every case, but copies it into
            // this instance only when it is non-null, Initialize is false and its plan name
            // matches this plan's.
            PlanInfo tempInfo=new PlanInfo();
          tempInfo=  (PlanInfo)Class_Serialize.XmlDeserialization(confXml,tempInfo);

          if (tempInfo == null)
          {
              return tempInfo;
          }
          if (Initialize)
          {
              return tempInfo;
          }
          if (tempInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return tempInfo;
            }
          this.SetConf(tempInfo);
            return tempInfo;
        }
        public void SetConf(PlanInfo info)
        {
          
            this.S_GameType = info.S_GameType;
        
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // Expand info is merged into the existing object through SetInfo rather than replaced,
            // and it is left unchanged when the source has none.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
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
                ListGroup =new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a matching group gets its settings applied and
            // copies of its two position lists, an unmatched group is added as the same object,
            // and groups absent from info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
               PlanGroup pl= this.ListGroup.Find(a=>a.PlanInfo.S_GroupName==item.PlanInfo.S_GroupName);
               if (pl != null)
               {
                  pl.PlanInfo.SetConf(item.PlanInfo);
                  pl.SelectIndex =new List<int>(item.SelectIndex);
                  pl.BetLocation =new List<int>( item.BetLocation);
               }
               else{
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

    /// <summary>
    /// One group of a plan: SelectIndex holds 1-based draw positions read from successive recent
    /// logs, BetLocation holds the locations to bet on, and Winhistory holds the logs last fetched
    /// by CreateBetContent, which are not written to XML.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public List<int> SelectIndex { get; set; }

        public List<int> BetLocation { get; set; }

        /// <summary>
        /// 投注历史记录
        /// </summary>
         [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }
    }
}
