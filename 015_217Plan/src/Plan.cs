/*
 * PlanInfo holds a betting plan's settings and builds, for each group, a list of bets and a stake.
 * GetBetData creates a Template_GroupAlone the first time it is called, gives it CreateBetContent
 * and GetMoney as callbacks, and passes this plan to it. CreateBetContent adds up the drawn
 * numbers at a group's SelectIndex positions and bets the last digit of that sum on each of the
 * group's BetLocation positions. GetMoney moves the group's previous stake up or down by WinAdd or
 * NoWinAdd and stores the result back on the group. Settings are written to XML by GetConf and
 * read back by SetConf, which merges groups by S_GroupName.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _217_位置相加_金额加减_Plan
{
    /// <summary>
    /// 方案主体
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        string S_Index_ = "方案217";

        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read makes and initializes a new control with PK10, whatever S_GameType is,
                // and replaces the stored one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// Computed values are marked XmlIgnore, so the XML from GetConf carries only the settable
        /// configuration and the groups.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every call, so callers cannot change the plan's supported
                // set.
                return new List<GameType>()
                {
                      GameType.CQ,
                      GameType.PK10,
                      GameType.XJP ,
                      GameType.TJKP
                };
            }
        }

        /// <summary>
        /// CreateBetContent uses this to turn position indexes into position names.
        /// </summary>
        public GameType S_GameType { get;  set; }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{375C80E9-391E-43FD-B256-4ACD301066D5}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置相加_金额加减";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Alone;
            }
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
            get
            {
                return "1.1";
            }
        }

        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            // SetConf(string, bool) reads this XML back in.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    // With no groups loaded, callers get an empty list instead of null.
                    return new List<IPlanGroup>();
                }
                // The list is a copy, so adding or removing entries leaves ListGroup unchanged,
                // but the group objects in it are shared.
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public List<PlanGroup> ListGroup { get; set; }
        GameTools Tools_ { get; set; }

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

        /// <summary>
        /// StartMoney is the first stake, and the fallback whenever an adjusted stake drops below
        /// 1.
        /// </summary>
        public double StartMoney { get; set; }
        public double MinMoney { get; set; }
        public double MaxMoney { get; set; }
        /// <summary>
        /// 赢了金额加减
        /// </summary>
        public double WinAdd { get; set; }
        /// <summary>
        /// 没中加减
        /// </summary>
        public double NoWinAdd { get; set; }

        /// <summary>
        /// This is created on the first GetBetData call and reused, so the callbacks are bound only
        /// once.
        /// </summary>
        Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// This stake replaces any adjusted amount that exceeds MaxMoney.
        /// </summary>
        public double reSeMoney { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {

            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }



        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            double thisMoney = 0;
            PlanGroup group1 = group as PlanGroup;

            {


                // A value of -1 makes the group start at StartMoney, and the Min/Max checks below
                // are skipped.
                if (group1.PlanInfo.O_LostBetMoney == -1)
                {
                    thisMoney = StartMoney;
                }
                else
                {

                    if (planItem.LastIsWin)
                    {
                        // Example: previous stake 10 with WinAdd -2 gives 8, but previous stake 2
                        // gives 0, which is below 1 and so falls back to StartMoney.
                        thisMoney = group1.PlanInfo.O_LostBetMoney + WinAdd;
                        if (thisMoney < 1)
                        {
                            thisMoney = StartMoney;
                        }
                    }
                    else
                    {
                        thisMoney = group1.PlanInfo.O_LostBetMoney + NoWinAdd;
                        if (thisMoney < 1 )
                        {
                            thisMoney = StartMoney;
                        }
                    }
                    // This check runs after the step. Example with MinMoney 5, MaxMoney 50 and
                    // reSeMoney 10: a stake of 3 becomes 5, and 55 becomes 10, not 50.
                    if (thisMoney < MinMoney)
                    {
                        thisMoney = MinMoney;
                    }
                    else if (thisMoney > MaxMoney)
                    {
                        thisMoney = reSeMoney;
                    }
                }
            }

            // Storing the stake means the next call adjusts from the amount actually used,
            // including the first StartMoney bet.
            group1.PlanInfo.O_LostBetMoney = thisMoney;

            return thisMoney;
        }



        /// <summary>
        /// 生成投注内容
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup group1 = group as PlanGroup;
            List<string> betList = new List<string>();
            // Example: drawn numbers 3, 8 and 9 at the selected positions sum to 20, whose last
            // character is '0'. A sum of 17 gives 7.
            int targetNum = (Tools.GetLocationWinningNums(planItem.WinningNums, group1.SelectIndex).Sum()).ToString().ToCharArray().Last().TryParseInt(false);

            if (targetNum == 0)
            {
                // A last digit of 0 is bet as 10.
                targetNum = 10;
            }

            // There is one entry per BetLocation, in list order, formatted as the position name, a
            // space and the target number. Every position gets the same number.
            group1.BetLocation.ForEach(a =>
            {
                string location = GameTools.GetLocationChinese(S_GameType, a);
                betList.Add(location + " " + targetNum);
            });

            return betList;
        }

        /// <summary>
        /// Each group's BetMoney content is reset. The returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double money = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }

        /// <summary>
        /// The XML is deserialized into a new PlanInfo, which is returned in every case. If the
        /// result is not a PlanInfo, null is returned. This instance is updated only when
        /// Initialize is false and the plan names match.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo tempConf = new PlanInfo();
            tempConf = Class_Serialize.XmlDeserialization(confXml, tempConf) as PlanInfo;

            if (tempConf == null)
            {
                return tempConf;
            }

            if (Initialize)
            {
                return tempConf;
            }

            if (tempConf.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return tempConf;
            }

            SetConf(tempConf);


            return tempConf;
        }

        /// <summary>
        /// Scalar settings are overwritten, ExpandInfo is merged through SetInfo, and groups are
        /// merged by name.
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
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            StartMoney = info.StartMoney;
            MaxMoney = info.MaxMoney;
            WinAdd = info.WinAdd;
            NoWinAdd = info.NoWinAdd;

            MinMoney = info.MinMoney;
            reSeMoney = info.reSeMoney;

            // If a plan has no groups yet, it takes all incoming groups as new entries.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            foreach (PlanGroup item in info.ListGroup)
            {
                // A group whose name matches takes its settings through PlanInfo.SetConf and gets
                // copies of the index lists, so later edits to info's lists do not carry over. A
                // group with no match is added as the same object. Groups present only in this
                // plan are kept. With duplicate names, Find updates only the first match.
                PlanGroup tempPlanInfo = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (tempPlanInfo != null)
                {
                    tempPlanInfo.PlanInfo.SetConf(item.PlanInfo);
                    tempPlanInfo.SelectIndex = new List<int>(item.SelectIndex);

                    tempPlanInfo.BetLocation = new List<int>(item.BetLocation);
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


    /// <summary>
    /// 方案组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// This holds the O_LostBetMoney, BetMoney and S_GroupName values that GetMoney,
        /// ResetBetMoney and SetConf read and write.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 路数
        /// </summary>
        public List<int> SelectIndex { get; set; }

        /// <summary>
        /// These are the positions bet on by CreateBetContent. SelectIndex gives the positions
        /// whose drawn numbers are added up to get the target number.
        /// </summary>
        public List<int> BetLocation { get; set; }
    }
}
