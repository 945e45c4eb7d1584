/*
 * Describes a PK10 number-tracking plan and builds its bet strings. GetBetData hands the work to a
 * lazily created Template_GroupAlone whose callback is CreateBetContent. That method refreshes a
 * group's draw history through GameTools, collects the numbers found at the tracked number's
 * position in the neighbouring draw, and pairs each with the target locations. Settings travel as
 * XML: GetConf serializes the instance, and SetConf deserializes text and merges it into the
 * current instance, matching groups by name. Members marked XmlIgnore, such as the fixed plan
 * identity, history and runtime tools, are left out of that XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using OpenForYouyi;
using System.Windows.Forms;
using OpenForYouyi.StructY;


namespace _056_我的号码追踪_Plan
{
    public class PlanInfo:IPlanBet
    {
        private string S_Index_ = "056";
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds a fresh UC_PlanConf initialized for PK10 and overwrites the field, so
        /// two reads give two different controls.
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// Only PK10 is listed, and a new list is built on each read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>()
                { 
                    GameType.PK10,
                
                };
            }
        }

        OpenForYouyi.GameType gameType;
        public OpenForYouyi.GameType S_GameType { get => gameType; set => gameType = value; }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{DE99BEDF-6A7D-493C-B7F5-C811703C9E63}";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "我的号码追踪";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.FindNumFollow;
            }
        }

        public string S_Index { get => S_Index_; set => S_Index_ = value; }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        int monitorGameIndex;
        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }

        OpenForYouyi.PlanExpandInfo expandInfo;
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }

        /// <summary>
        /// XmlIgnore members are not written, so they are not restored when this text is passed
        /// back to SetConf.
        /// </summary>
        public string GetConf()
        {
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        private BetPlanMode planMode;
        public OpenForYouyi.BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }

        private QiQiGunConf qqgConf;
        public OpenForYouyi.QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }

        private double getMoneyEnd;
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }

        private double lostMoneyEnd;
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list each time, so adding or removing items in the result does not
                // change ListGroup; a null ListGroup yields an empty list.
                if(ListGroup==null)
                {
                    return new List<OpenForYouyi.IPlanGroup>();
                }

                return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }

        private bool openState;
        public bool S_OpenState { get => openState; set => openState = value; }

        private bool winningStop;
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> lastBetDataResult;
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }

        List<PlanGroup> listGroup;
        /// <summary>
        /// Saved with the plan; SetConf merges incoming groups into it by S_GroupName.
        /// </summary>
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }

        OpenForYouyi.GameTools tools;
        OpenForYouyi.GameTools Tools_ { get => tools; set => tools = value; }
        /// <summary>
        /// Created on first read and kept in the private field, so later reads share one instance.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.GameTools Tools { get 
            { 
                if(Tools_==null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            } }


        OpenForYouyi.Template.Template_GroupAlone templatePlan;
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }

        /// <summary>
        /// The template is created once and wired to CreateBetContent, which it calls back to
        /// produce the bet content for a plan item and a group.
        /// </summary>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if(TemplatePlan==null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent =  new OpenForYouyi.Template.delegateCreateBetContent(CreateBetContent);
            }
            

            return TemplatePlan.GetBetData(planItem,this);
        }

        /// <summary>
        /// Returns null when the history cannot be loaded, otherwise strings of the form "location
        /// number". The group is cast directly, so it must be a PlanGroup.
        /// </summary>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem,OpenForYouyi.IPlanGroup group)
        {
            string tipString = "生产数据";//”生产数据“（完成工作）||”生产数据*“（需要继续投注）||”不需要投注“（结束工作）||”不可以投注“（不满足投注条件）||错误信息
            PlanGroup item = (PlanGroup)group;

            var betList = new List<string>();

            //必须刷新，否则和主界面冲突，会刷新停在最后开奖的地方
            var historysList = item.Winhistory;
            // Requests NeedNum + 20 records in descending order; the extra 20 leave room for
            // repeated values, which are skipped below. The refreshed list is stored back on the
            // group.
            if(!Tools.GetInGameIndexLastWinnLog(this.S_GameType,this.ExpandInfo.UserPort,planItem,item.PlanInfo,ref historysList, item.NeedNum + 20, true, System.Windows.Forms.SortOrder.Descending))
            {
                return null;
            }
            item.Winhistory = historysList;

            var findNum = 0;

            // A FindNum containing "=" is converted by TryParseInt with true and used as the
            // number itself; otherwise it is a 1-based position in the current draw, e.g. FindNum
            // "3" tracks WinningNums[2].
            if (item.FindNum.Contains("="))
            {
                findNum = Tu_string.TryParseInt(item.FindNum, true);
            }
            else
            {
                findNum = planItem.WinningNums[Tu_string.TryParseInt(item.FindNum, false) - 1];

            }

            //目标——除去相同的统计条数
            var resultCountList = new List<int>();
            //寻找指定的数字，然后记录它的下一个是多少，可以下注了
            for (int i = 0; i < item.Winhistory.Count; i++)
            {
                // Pairs each record with the one after it: the tracked number's position in record
                // i+1 selects the value at that same position in record i. E.g. if findNum sits at
                // the 4th place in record 1 and record 0 has 7 at its 4th place, 7 is collected.
                // Collection stops once NeedNum distinct values exist.
                if (i + 1 < item.Winhistory.Count)
                {
                    int findNumIndex = item.Winhistory[i + 1].GameNum.FindIndex(a => a == findNum) + 1;
                    var count = item.Winhistory[i + 0].GameNum[findNumIndex - 1];

                    if (!resultCountList.Contains(count))
                    {
                        resultCountList.Add(count);

                        if (resultCountList.Count >= item.NeedNum)
                        {
                            break;
                        }
                    }
                }
            }

            // The default target is the tracked number's 1-based position in the current draw; a
            // non-empty BetLoation replaces it with its own parsed entries.
            var tagretLoation = new List<int>() { planItem.WinningNums.FindIndex(a => a == findNum) + 1 };
            if(item.BetLoation!=null)
            {
                if(item.BetLoation.Count>0)
                {
                    tagretLoation.Clear();
                    item.BetLoation.ForEach(a=> 
                    {
                        tagretLoation.Add(Tu_string.TryParseInt(a, false));
                    });
                }
            }

            // Every location is paired with every collected value, so 2 locations and 3 values
            // give 6 bet strings.
            foreach(var tag in tagretLoation )
            {
                var loa = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, tag);

                resultCountList.ForEach(a =>
                {
                    betList.Add($"{loa} {a}");
                });
            }
            return betList;
        }

        /// <summary>
        /// Resets each group's BetMoney; the returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double betMoney = 0;
            foreach(var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return betMoney;
        }

        /// <summary>
        /// Returns the deserialized plan, or null if deserialization fails. With Initialize it
        /// returns the plan without touching this instance; a plan with a different name is
        /// reported in a message box and returned unapplied. Only otherwise is it merged into this
        /// instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            //数据还原
            PlanInfo plan = new PlanInfo();
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            if(plan==null)
            {
                return plan;
            }

            if(Initialize)
            {
                return plan;
            }

            if(plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }

            this.SetConf(plan);

            return plan;
        }

        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo only when the source has one, and the local
            // instance is created first if it is missing.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;

            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;

            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            if(this.ListGroup==null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match is updated in place, with BetLoation
            // given its own copy; an unmatched incoming group is appended as the same object;
            // local groups absent from info are kept.
            foreach (var item in info.ListGroup)
            {

                var  existItem = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (existItem != null)
                {
                    existItem.PlanInfo.SetConf(item.PlanInfo);
                    existItem.FindNum = item.FindNum;
                    existItem.NeedNum = item.NeedNum;
                    existItem.BetLoation = new List<string>(item.BetLoation);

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
    
}
