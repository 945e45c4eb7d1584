/*
 * Defines a bet plan for one game type. The plan picks bets by counting how often a chosen number
 * appeared at chosen positions. GetBetData hands CreateBetContent to a Template_GroupAlone as its
 * content callback. For each PlanGroup, that callback refreshes the group's recent winning history
 * through GameTools, counts hits per position and turns the positions that reach the group's
 * threshold into bet strings. GetConf writes the plan to XML, and SetConf reads it back and merges
 * groups into the live instance by group name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _111_位置相同数量_Plan
{
    public class PlanInfo : IPlanBet 
    {
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new control and replaces the one held in the
                // field, so callers should keep the instance they get.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.南非幸运十);

                return UC_Control_;
            }
        }

         [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.南非幸运十 };
            }
        }

        private GameType gameType_;
        public GameType S_GameType { get { return gameType_; } set { gameType_ = value; } }

        [XmlIgnore]
        public string R_PlanGUID { get { return "{3E462DF8-1500-475D-9448-4C4686B244EA}"; } }
        [XmlIgnore]
        public string R_PlanName { get { return "位置相同数量"; } }
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.组合出号; } }
        

        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }


        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }
        public string GetConf()
        {
            // Properties marked XmlIgnore, such as the fixed plan identity values and run-time
            // state, are left out of the XML.
            string strData = Class_Serialize.XmlSerializeObject(this);

            return strData;
        }
        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }


        public double S_LostMoneyEnd { get; set; }

        private List<PlanGroup> listGroup_;
        public List<PlanGroup> ListGroup { get { return listGroup_; } set { listGroup_ = value; } }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList 
        {
            get 
            { 
                // Returns a new list on each read, or an empty one when no groups are set, so
                // adding to it does not change ListGroup.
                if(ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            } 
        }

      
        private string S_Index_ = "方案111";

        public bool S_OpenState { get; set; }



        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }



        GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools { 
            get
            {
                // Created on first use and reused afterwards.
                if(Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        private Template_GroupAlone TemplatePlan;


        #region IPlanMonitor接口实现

        public Dictionary<string,List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built on the first call and its content callback is wired once;
            // later calls reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;           
            }

            return TemplatePlan.GetBetData(planItem, this);

        }
        /// <summary>
        /// Returns null when the winning history cannot be read, an empty list when too few
        /// positions qualify, and otherwise BetNum entries made of the position name, a space and
        /// SelectNum.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> Content = new List<string>();
            PlanGroup itemGroup = (PlanGroup)group;
            var winningsInfoAll = itemGroup.Winhistory;  //计算统计数量范围内的中将信息
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winningsInfoAll, itemGroup.StatisticNum, false, SortOrder.Descending))
            {
                return null;
            }

            Dictionary<int, int> apperNum = new Dictionary<int, int>();
            // One counter per configured position; a position listed twice makes Add throw.
            itemGroup.Loation.ForEach(a => apperNum.Add(a, 0));
            // The fetched history is kept on the group and passed back by ref on the next call.
            itemGroup.Winhistory = winningsInfoAll;
            //---------开始读取统计区域
            for (int i = 0; i < itemGroup.Winhistory.Count; i++)
            {
                itemGroup.Loation.ForEach(a =>
                {
                    // Positions are 1-based, so position a reads GameNum[a - 1].
                    if (itemGroup.Winhistory[i].GameNum[a - 1] == itemGroup.SelectNum)
                    {
                        apperNum[a]++;
                    }
                });
            }
            // Example: positions {1, 3, 5}, SelectNum 7, counts {1:4, 3:1, 5:3} and apperNum 3
            // give qualifying positions 1 and 5, so BetNum 2 yields two bets and BetNum 3 yields
            // none.
            var sizeKview = apperNum.Where(a => a.Value >= itemGroup.apperNum);

            if (sizeKview.Count() >= itemGroup.BetNum)
            {
                int betnum = 0;
                foreach (var item in sizeKview)
                {
                    string locationName = GameTools.GetLocationChinese(S_GameType, item.Key);
                    // Stops once BetNum entries are added, taking qualifying positions in the
                    // dictionary's enumeration order.
                    if (betnum >= itemGroup.BetNum)
                        break;
                    Content.Add(locationName + " " + itemGroup.SelectNum);
                    betnum++;
                }
            }
            return Content;
        }
        public double ResetBetMoney()
        {
            double WinMoneyCount = 0;
           
            // Clears each group's bet money state; ListGroup must not be null here.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return WinMoneyCount;
        }
        #endregion
        /// <summary>
        /// Deserializes the XML into a new instance, and a null result is passed straight back.
        /// With Initialize set, or when the plan names differ, that instance is returned without
        /// touching this one. Otherwise its settings are merged into this plan, and the
        /// deserialized instance, not this one, is returned.
        /// </summary>
        public IPlanBet SetConf(String confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return (IPlanBet)info;
            }
            if (Initialize)
            {
                return (IPlanBet)info;
            }
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return (IPlanBet)info;
            }
            SetConf(info);
            return info;
        }
        /// <summary>
        /// Copies the scalar settings and merges ExpandInfo only when the source has one. It then
        /// matches groups by S_GroupName: matched groups are updated in place with a copied
        /// position list, unmatched ones are appended as the same objects, and groups missing from
        /// the source stay. info.ListGroup must not be null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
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
            foreach (var item in info.ListGroup)
            {
                var area = this.ListGroup.Find((PlanGroup a) => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (area != null)
                {
                    area.PlanInfo.SetConf(item.PlanInfo);
                    area.Loation = new List<int>(item.Loation);
                    area.SelectNum = item.SelectNum;
                    area.StatisticNum = item.StatisticNum;
                    area.BetNum = item.BetNum;
                    area.apperNum = item.apperNum;

                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        public String Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

    }
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }


        /// <summary>
        /// Positions to watch, used as 1-based indexes into each draw's GameNum.
        /// </summary>
        public List<int> Loation { get; set; }

        public int SelectNum { get; set; }

        /// <summary>
        /// 统计次数
        /// </summary>
        public int StatisticNum { get; set; }

        /// <summary>
        /// 开出相同的数量
        /// </summary>
        public int apperNum { get; set; }
        /// <summary>
        /// 查找成功后打几码
        /// </summary>
        public int BetNum { get; set; }

        /// <summary>
        /// Not serialized; filled and replaced at run time by CreateBetContent.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }

    }
  
}
