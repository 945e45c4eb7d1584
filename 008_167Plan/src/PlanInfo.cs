/*
 * Defines a pk10 betting plan that the host drives through IPlanBet: it reports fixed plan
 * metadata, turns its settings into XML and back, and builds bet text for each group. GetBetData
 * creates a Template_GroupAlone once and gives it CreateBetContent as a callback, so the template
 * calls back into this class for each PlanGroup. The callback keeps each group's recent winning
 * log and last-bet marker on the PlanGroup itself. That state lasts between calls on the same
 * object, but Winhistory is never written to XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.Template;
using Class_tools;
using System.Xml.Serialization;
using OpenForYouyi.StructY;

namespace _167_号码两个位置相同_Plan
{
    /// <summary>
    /// 方案需要继承的类
    /// </summary>
    public  class PlanInfo :IPlanBet
    {
        /// <summary>
        /// Default index name; it is serialized with the settings and replaced by SetConf.
        /// </summary>
        private string S_Index_ = "方案167";
        private  I_UC_control UC_Control_;
        public  I_UC_control UC_Control
        {
            // A new UC_PlanConf is created and initialized for pk10 on every read, so each access
            // returns a separate control and UC_Control_ holds only the latest one.
            get { UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize( GameType.pk10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the read-only metadata out of the XML from GetConf; the values are
        /// constants and need no restoring.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.pk10 };
                
            }
        }
        private  GameType gameType;
        public  GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }
        /// <summary>
        /// 方案GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{80B3B937-0DEC-4F77-A0FF-8FF2C94C4D81}"; }
            
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            // SetConf(string, bool) compares this name to refuse settings saved by a different
            // plan.
            get { return "号码两个位置相同"; }
        }
        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.独立; }
        }

        /// <summary>
        /// 方案的索引名称
        /// </summary>
       
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }


        /// <summary>
        /// 当前方案的版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        private  int monitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }
        /// <summary>
        /// CreateBetContent reads UserPort from ExpandInfo, so it must be set before bets are
        /// built.
        /// </summary>
        private  PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }

        /// <summary>
        /// Members marked XmlIgnore, such as the metadata, Tools, WinningStop and the last bet
        /// result, are left out of the XML.
        /// </summary>
        public string GetConf()
        {
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        private  BetPlanMode planMode;
        public  BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }

        private  QiQiGunConf qqgConf;
        public  QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }

        private  double getMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }

        private  double lostMoneyEnd;
        public  double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }


        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list on each read, or an empty one when ListGroup is null, so adding
            // to it does not change ListGroup.
            get { if (ListGroup == null) { return new List<IPlanGroup>(); } 
                return ListGroup.ToList<IPlanGroup>(); }
            
           }

        private bool openState;
        public  Boolean S_OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        private bool winningStop;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }


        private Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public  Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }
        /// <summary>
        /// ListGroup is the serialized group collection; SetConf merges into it by group name.
        /// </summary>
        private List<PlanGroup> listGroup;

        public  List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }

        /// <summary>
        /// 帮助接口
        /// </summary>
        private OpenForYouyi.GameTools tools;
        private GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first read and reused afterwards, so every group shares one GameTools.
            get { 
                if(Tools_==null){
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_; 
            }
            
        }



        private Template_GroupAlone templatePlan;
        private Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }
        /// <summary>
        /// 获取投注设置
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The callback is wired only when the template is created; later calls reuse the same
            // template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem,this);
        }


        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem,OpenForYouyi.IPlanGroup group)
        {
            // The cast assumes each group the template passes is a PlanGroup; any other type
            // throws InvalidCastException.
            PlanGroup group_ = (PlanGroup)group;
            List<Struct_WinningLogInfo> log = group_.Winhistory;
            // The log is passed by ref with a count of 3 and descending order; when the lookup
            // returns false, the template gets null rather than an empty list.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, group_.PlanInfo, ref log, 3, true, SortOrder.Descending) == false)
            {
                return null;
            }
            // The refreshed log is stored back so the group keeps it for the next call.
            group_.Winhistory = log;

            List<string> code = new List<string>();
            // GetLoation is 1-based: with GetLoation 3, element 2 of GameNum is read. lastNum
            // comes from the last log entry and historyNum from entry 1, so the log must hold at
            // least two entries.
            int lastNum=log.Last().GameNum[group_.GetLoation-1];
            int historyNum=log[1].GameNum[group_.GetLoation-1];

            // numList holds entry 1's numbers at the BirapLoation positions, and numList1 holds
            // entry 0's.
            List<int> numList=Tools.GetLocationWinningNums(log[1].GameNum,group_.BirapLoation);
            List<int> numList1=Tools.GetLocationWinningNums(log[0].GameNum,group_.BirapLoation);

            // Both tests must pass. Take GetLoation 1 and BirapLoation {2}: entry 0 has 4 at
            // position 2, entry 1 has 4 at position 1 and 7 at position 2, and the last entry has
            // 7 at position 1, so both lists contain the number sought.
            if (numList.Contains(lastNum) && numList1.Contains(historyNum))
            {
                // The marker check stops the same log from producing a bet twice; if it matches or
                // the pattern fails, an empty list is returned.
                if (group_.LastGameIndex != log.Last().GameIndex)
                {
                    // The number bet on comes from planItem's WinningNums at the same 1-based
                    // position, not from the log.
                    int num = planItem.WinningNums[group_.GetLoation - 1];
                    group_.LastGameIndex = log[1].GameIndex;
                    foreach(int loation in group_.BetLoation)
                    {
                        // Each line is the location's Chinese name, a space and the number, one
                        // line per BetLoation entry.
                        string loationChinese=GameTools.GetLocationChinese(this.S_GameType,loation);
                        code.Add(loationChinese + " " + num);
                    }
                }
            }
            return code;
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        public double ResetBetMoney()
        {
            // ocBetMoney is never changed, so the method returns 0 after resetting each group's
            // BetMoney.
            double ocBetMoney = 0;
            foreach (PlanGroup group in ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return ocBetMoney;
        }
        /// <summary>
        /// 设置初始化方案配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">初始化方案</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a new instance; this object changes only if the final branch runs.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null) return info;
            // With Initialize true, the deserialized plan is returned as a new plan, skipping the
            // name check and the merge.
            if (Initialize) return info;
            // Settings with a different plan name are refused with a message box, yet the
            // deserialized object is still returned.
            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!"); 
                return info;
            }
            // Copies into this instance; the caller gets the deserialized copy, not this.
            SetConf(info);
            return info;
        }
        public void SetConf(PlanInfo info)
        {

            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo only when the source has one; a null source
            // leaves the current value.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match is updated in place, and any other is
            // appended by reference. Groups here that are absent from info stay, and a matched
            // group keeps its LastGameIndex and Winhistory.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup a = ListGroup.Find(a_ => a_.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.GetLoation = item.GetLoation;
                    // Fresh lists mean later edits to the source group do not reach this one.
                    a.BirapLoation = new List<int>(item.BirapLoation);
                    a.BetLoation = new List<int>(item.BetLoation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }


        /// <summary>
        /// 显示方案使用方法
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Only shows a message box and returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// 组信息
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// ResetBetMoney uses BetMoney and SetConf uses S_GroupName from this group setting.
        /// </summary>
        private Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }

        /// <summary>
        /// 1-based position whose number is compared across draws and then bet on.
        /// </summary>
        private int getLoation;
        public int GetLoation
        {
            get { return getLoation; }
            set { getLoation = value; }
        }

        /// <summary>
        /// Positions searched for the number found at GetLoation.
        /// </summary>
        private List<int> birapLoation;
        public List<int> BirapLoation
        {
            get { return birapLoation; }
            set { birapLoation = value; }
        }

        /// <summary>
        /// Positions that each get one bet line.
        /// </summary>
        private List<int> betLoation;
        public List<int> BetLoation
        {
            get { return betLoation; }
            set { betLoation = value; }
        }

        /// <summary>
        /// Serialized, but SetConf does not copy it onto existing groups; CreateBetContent uses it
        /// to block repeat bets.
        /// </summary>
        private string lastGameIndex;
        public string LastGameIndex
        {
            get { return lastGameIndex; }
            set { lastGameIndex = value; }
        }

        private List<Struct_WinningLogInfo> winhistory;
        /// <summary>
        /// Not written to XML; CreateBetContent rebuilds it through the winning-log lookup.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return winhistory; }
            set { winhistory = value; }
        }
    }
}
