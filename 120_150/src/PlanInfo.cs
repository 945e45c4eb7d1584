/*
 * Implements a betting plan whose settings round-trip through XML and whose stake follows the
 * recent win/loss balance of its groups. SetConf(string) parses XML into a new PlanInfo and,
 * unless initializing or the plan names differ, merges it into this instance, matching groups by
 * group name. GetBetData lazily wires a Template_GroupAlone to CreateBetContent and GetMoney,
 * takes the per-group bets it returns, computes one stake from lastMoney and the multiplier table
 * dic_MoneyCut, and returns all non-empty bets under a single group. lastMoney, dic_MoneyCut and
 * startCutMoney carry state between calls, and SetConf clears dic_MoneyCut.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.StructY;

namespace _150_号码追踪指定_金额算法
{
	public class PlanInfo : IPlanBet
    {
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new control for PK拾 and overwrites the
                // stored one, so two reads never return the same instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK拾);
                return UC_Control_;
            }
        }

        private OpenForYouyi.I_UC_control UC_Control_;

        private string S_Index_;

        public bool S_OpenState
        {
            get
            {
                return openState;
            }
            set
            {
                openState = value;
            }
        }

        private bool openState;

        public string R_PlanGUID
        {
            get
            {
                return "{14CFA317-657F-4BAC-B1F4-563BE126EB7B}";
            }
        }

        public string R_PlanName
        {
            get
            {
                return "号码追踪指定_金额算法";
            }
        }

        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        public int S_MonitorGameIndex
        {
            get
            {
                return monitorGameIndex;
            }
            set
            {
                monitorGameIndex = value;
            }
        }

        private int monitorGameIndex;

        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return expandInfo;
            }
            set
            {
                expandInfo = value;
            }
        }

        private PlanExpandInfo expandInfo;

        public string GetConf()
        {
            string text = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return text;
        }

        /// <summary>
        /// Copies scalar and money settings, then merges ExpandInfo through SetInfo, creating it
        /// first if this instance has none. Groups are matched by S_GroupName: a matching group is
        /// updated in place, an unmatched one is appended by reference, and groups that exist only
        /// here are kept.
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
            // Dropping the cached multiplier table makes GetMoney rebuild it on its next call, so
            // edited CutContent lines take effect.
            dic_MoneyCut = null;
            this.StartMoney = info.StartMoney;
            this.MaxMoney = info.MaxMoney;

            if (this.PlanGroupInfo == null)
            {
                this.PlanGroupInfo = new List<PlanGroup>();
            }


            foreach (PlanGroup item in info.PlanGroupInfo)
            {
                // Find returns the first group with that name, so if names repeat, only the first
                // match is updated.
                PlanGroup plangroup = this.PlanGroupInfo.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (plangroup != null)
                {
                    // Updating the existing object rather than swapping in the incoming one keeps
                    // the group's identity for anything already holding it.
                    plangroup.PlanInfo.SetConf(item.PlanInfo);
                    plangroup.Betlocation = item.Betlocation;
                    plangroup.BetNums = item.BetNums;
                    plangroup.SelectNum = item.SelectNum;
                }
                else
                {
                    PlanGroupInfo.Add(item);
                }
            }


           
        }

        /// <summary>
        /// Returns the parsed copy in every case, never this instance. It returns early when
        /// parsing yields null or when Initialize is set. When the plan names differ, it shows a
        /// message and returns without merging.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info); ;
            if (info == null)
            {
                return info;
            }

            if (Initialize)
            {
                return info;
            }

            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }


            SetConf(info);

            return info;
        }


        public string S_Index
        {
            get
            {
                // An unset or whitespace-only index falls back to a fixed default name.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案116";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        public BetPlanMode S_PlanMode
        {
            get
            {
                return planMode;
            }
            set
            {
                planMode = value;
            }
        }

        private BetPlanMode planMode;

        public QiQiGunConf S_QQGconf
        {
            get
            {
                return qqgConf;
            }
            set
            {
                qqgConf = value;
            }
        }

        private QiQiGunConf qqgConf;

        public double S_GetMoneyEnd
        {
            get
            {
                return getMoneyEnd;
            }
            set
            {
                getMoneyEnd = value;
            }
        }

        private double getMoneyEnd;

        public double S_LostMoneyEnd
        {
            get
            {
                return lostMoneyEnd;
            }
            set
            {
                lostMoneyEnd = value;
            }
        }

        private double lostMoneyEnd;

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Builds a new list on every read, so adding to or removing from the result leaves
                // PlanGroupInfo unchanged.
                return PlanGroupInfo.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> PlanGroupInfo
        {
            get
            {
                return planGroupInfo;
            }
            set
            {
                planGroupInfo = value;
            }
        }

        private List<PlanGroup> planGroupInfo;

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first read and kept afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
            set
            {
                Tools_ = value;
            }
        }

        private GameTools Tools_;


        public double StartMoney
        {
            get
            {
                return startMoney;
            }
            set
            {
                startMoney = value;
            }
        }

        private double startMoney;

        public double MaxMoney
        {
            get
            {
                return maxMoney;
            }
            set
            {
                maxMoney = value;
            }
        }

        private double maxMoney;

        OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get
            {
                return templatePlan;
            }
            set
            {
                templatePlan = value;
            }
        }

        private OpenForYouyi.Template.Template_GroupAlone templatePlan;

        /// <summary>
        /// Stays false until the first GetBetData call, which uses it to force a zero balance once.
        /// </summary>
        bool startCutMoney
        {
            get
            {
                return startCutMoney_;
            }
            set
            {
                startCutMoney_ = value;
            }
        }

        private bool startCutMoney_;

        /// <summary>
        /// Computes a single stake for the round and stamps it on every bet that has content. All
        /// of the template's groups are merged into one entry keyed "第1组".
        /// </summary>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
                TemplatePlan.OnGetMoney = this.GetMoney;
            }

            List<OpenForYouyi.StructY.Struct_UserBet> usBetList = new List<Struct_UserBet>();
            Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> groupList = TemplatePlan.GetBetData(planItem, this);

            string nowStep_ = "算出金额";


            // A value of -1 means no stake has been placed yet, so the first round bases its stake
            // on StartMoney.
            if (lastMoney == -1)
            {
                lastMoney = StartMoney;
            }

           // Only open groups count, and the balance is wins minus losses. For example, with three
           // open groups of which two last won and one lost, cutindex is 2 - 1 = 1. If all three
           // lost, it is -3.
           int cutindex=R_PlanGroupList.Where(a => a.PlanInfo.O_LastIsWin && a.PlanInfo.S_OpenState).Count() - R_PlanGroupList.Where(a => !a.PlanInfo.O_LastIsWin && a.PlanInfo.S_OpenState).Count();



        // The first call ignores past results and uses balance 0.
        if (!startCutMoney)
            {
                cutindex = 0;
                startCutMoney = true;
            }

            double betMoney=0;

            IPlanGroup haveGroup = this.R_PlanGroupList.Find(a => a.PlanInfo.S_OpenState);
            // The multiplier table is used only once GetMoney has built it and the first open
            // group has non-empty O_LostBetContent. Otherwise the stake is StartMoney.
            if (dic_MoneyCut != null&&haveGroup!=null&&haveGroup.PlanInfo.O_LostBetContent!=null&& haveGroup.PlanInfo.O_LostBetContent.Count>0)
            {
                // A balance with no table entry is logged as an error and falls back to
                // StartMoney.
                if (!dic_MoneyCut.ContainsKey(cutindex))
                {
                   
                    Tu_System.log(LogRank.Error, "[{0}] 获取金额错误,因为没有包含输赢: "+cutindex+"的算法..", nowStep_);
                    betMoney = StartMoney;
                }
                else
                {
                    // Math.Round with 0 digits rounds midpoints to the nearest even number. For
                    // example, lastMoney 100 with multiplier 1.5 gives 150, and 2.5 would give 2.
                    betMoney = Math.Round(lastMoney * dic_MoneyCut[cutindex], 0);
                }
            }
            else
            {
                betMoney = StartMoney;
               
            }

            // Out-of-range stakes reset to StartMoney rather than being capped. For example, with
            // StartMoney 10 and MaxMoney 500, a computed 600 becomes 10. A MaxMoney of 0 or less
            // disables the upper bound.
            if (betMoney < StartMoney || (betMoney > MaxMoney&&MaxMoney>0))
            {
                betMoney = StartMoney;
            }

            foreach (var item in groupList)
            {
                foreach (var KuCun in item.Value)
                {
                    // Bets with blank content are dropped and receive no stake.
                    if (Tu_string.NotNullOrWhite(KuCun.BetContet))
                    {
                        KuCun.BetMoney = betMoney;
                        usBetList.Add(KuCun);
                    }
                }
            }

            // lastMoney advances only when something is actually bet, so an empty round keeps the
            // previous base. Either way, the result holds exactly one key.
            if (usBetList.Count > 0)
            {
                lastMoney = betMoney;

                groupList.Clear();
                groupList.Add("第1组", usBetList);
            }
            else
            {
                groupList.Clear();
                groupList.Add("第1组", new List<Struct_UserBet>());
            }

            return groupList;
        }

        /// <summary>
        /// Maps a win-minus-loss balance to the multiplier applied to the previous stake. Null
        /// means the table has not been built yet.
        /// </summary>
        [XmlIgnore]
        Dictionary<int, double> dic_MoneyCut = null;
        /// <summary>
        /// Builds dic_MoneyCut once from the CutContent lines of the group passed on the first
        /// call. Each line is split at "=" into an integer balance and a double multiplier; for
        /// example, "-2=1.5" maps -2 to 1.5. A repeated balance keeps its first multiplier. The
        /// method always returns 0.
        /// </summary>
        double GetMoney(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            if (this.dic_MoneyCut == null)
            {
                this.dic_MoneyCut = new Dictionary<int, double>();
                foreach (string item in group.PlanInfo.BetMoney.CutContent)
                {
                    int lost= Tu_string.TryParseInt(Tu_string.GetLeft_k(item, "=").Trim(), false);
                    double percent = Tu_string.TryParseDouble(Tu_string.GetRight_K(item, "=", false).Trim(), false);
                    if (!dic_MoneyCut.ContainsKey(lost))
                    {
                        this.dic_MoneyCut.Add(lost, percent);
                    }
                }
            }


            return 0;
        }

        /// <summary>
        /// Produces one "position number" string for each pair of a location from the selected
        /// group's Betlocation and a number from this group's BetNums. For example, locations [1,2]
        /// with BetNums [3,5] give four strings. Location names come from GetLocationChinese for
        /// S_GameType.
        /// </summary>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            string nowStep_ = "创建投注内容";

            List<string> betList = new List<string>();

            PlanGroup itemGroup = (PlanGroup)group;

            // FindIndex gives -1 when SelectNum is absent from the draw, making selectIndex 0; then,
            // or when no group sits at that position, nothing is bet. Otherwise the 1-based draw
            // position selects the group, by list order, whose Betlocation is used.
            int selectIndex = planItem.WinningNums.FindIndex(a => a == itemGroup.SelectNum) + 1;
            if (selectIndex < 1 || selectIndex > PlanGroupInfo.Count)
            {
                return betList;
            }


            // The locations are copied into a new list before the loop, so the loop runs over this
            // copy rather than the group's own list.
            List<int> locationList = new List<int>(PlanGroupInfo[selectIndex - 1].Betlocation);


            foreach (int location in locationList)
            {
                string loationStr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, location);
                itemGroup.BetNums.ForEach(a => betList.Add(loationStr + " " + a));
            }

          
            return betList;
        }

        /// <summary>
        /// Shows a fixed message and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";

        }

        public bool WinningStop
        {
            get
            {
                return winningStop;
            }
            set
            {
                winningStop = value;
            }
        }

        private bool winningStop;


        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return lastBetDataResult;
            }
            set
            {
                lastBetDataResult = value;
            }
        }

        private Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> lastBetDataResult;

        /// <summary>
        /// Holds the last stake actually placed; -1 until the first non-empty round.
        /// </summary>
        double lastMoney = -1;


        /// <summary>
        /// Resets every group's BetMoney content, then parses the first CutContent line of the
        /// first group as a double. This needs at least one group and one line, because First()
        /// throws on an empty sequence.
        /// </summary>
        public double ResetBetMoney()
        {
            foreach (PlanGroup temp in this.PlanGroupInfo)
            {
                temp.PlanInfo.BetMoney.ResetContent();
            }

            string nowItemGroup = PlanGroupInfo.First().PlanInfo.BetMoney.CutContent.First();
            
            return Tu_string.TryParseDouble(nowItemGroup, false);
        }


        public string O_LastBetDataResultGameIndex
        {
            get
            {
                return lastBetDataResultGameIndex;
            }
            set
            {
                lastBetDataResultGameIndex = value;
            }
        }

        private string lastBetDataResultGameIndex;

        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.旋转反投;
            }
        }

        /// <summary>
        /// Returns a new list on each read, so callers can change it without affecting the plan.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() 
                {
                  GameType.PK拾, GameType.时时彩如意123星, GameType.时时彩四星例如意1234, GameType.快乐十分
                };
            }
        }

        public GameType S_GameType
        {
            get
            {
                return gameType;
            }
            set
            {
                gameType = value;
            }
        }

        private GameType gameType;
    }
}
