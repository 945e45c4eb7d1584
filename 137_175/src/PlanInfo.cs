/*
 * Runs a betting plan that bets chosen numbers on chosen positions and sets each stake by
 * multiplying the previous stake by a factor. The factor is looked up from the net win/loss count
 * of the plan's groups. PlanInfo holds the settings, serialises them to XML and merges saved
 * settings back in, while each PlanGroup carries one group's settings, numbers and positions. On
 * each round GetBetData gives a lazily created Template_GroupAlone two callbacks: CreateBetContent
 * builds the bet strings and GetMoney fills the factor table. GetBetData then puts one computed
 * amount on all non-empty bets. The factor table, the last stake and the first-round flag carry
 * over between rounds.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _175_号码投注_金额算法
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        /// <summary>
        /// Builds a fresh UC_PlanConf on every read, initialised for SSC, and replaces the backing
        /// field, so two reads never return the same control.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.SSC);
                return UC_Control_;
            }
        }


        private bool S_OpenState_;
        public bool S_OpenState { get => S_OpenState_; set => S_OpenState_ = value; }
        /// <summary>
        /// Fixed identifier of this plan type, returned unchanged by every instance.
        /// </summary>
        public  string R_PlanGUID
        {
            get
            {
                return "{826B96B2-A9C8-4AD6-AA5B-7A16044BCBC1}";
            }
        }

        public string R_PlanName
        {
            get
            {
                return "号码投注_金额算法";
            }
        }

        public string R_Versions
        {
            get
            {
                return "1.1"; ;
            }
        }
        // 监控彩种选哪个
        private int S_MonitorGameIndex_ = 0;
        public int S_MonitorGameIndex { get => S_MonitorGameIndex_; set => S_MonitorGameIndex_ = value; }
        private PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo { get => ExpandInfo_; set => ExpandInfo_ = value; }


        /// <summary>
        /// 获取本类的配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // XmlSerializer writes only public read/write members, so private state such as
            // lastMoney, startCutMoney and the factor table is not saved.
            var text = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return text;
        }

        /// <summary>
        /// Copies the scalar settings from info and merges ExpandInfo into the existing object. It
        /// clears dic_MoneyCut so the factor table is rebuilt from the new cut lines on the next
        /// GetMoney call.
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
            dic_MoneyCut = null;
            StartMoney = info.StartMoney;
            MaxMoney = info.MaxMoney;
            if (PlanGroupInfo == null)
            {
                PlanGroupInfo = new List<PlanGroup>();
            }
            PlanGroup group;
            // Groups are matched by S_GroupName. A match is updated in place and keeps its object
            // identity, an unmatched group from info is added as that same object, and existing
            // groups absent from info are kept.
            foreach (var item in info.PlanGroupInfo)
            {
                group = PlanGroupInfo.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.Betlocation = item.Betlocation;
                    group.BetNums = item.BetNums;
                }
                else
                {
                    PlanGroupInfo.Add(item);
                }
            }

        }

        /// <summary>
        /// Deserialises confXml into a new PlanInfo and returns it as is, leaving this instance
        /// untouched, when parsing yields null, when Initialize is true, or after the message box
        /// for a name mismatch. Otherwise the parsed settings are merged in through
        /// SetConf(PlanInfo), and the parsed plan is still returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo plan = new PlanInfo();
            plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }
            if (Initialize)
            {
                return plan;
            }
            if (plan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }
            SetConf(plan);
            return plan;

        }

        /// <summary>
        /// 方案ID
        /// </summary>
        private string S_Index_;
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace id reads back as the default plan id.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案159";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }




        private BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode { get => S_PlanMode_; set => S_PlanMode_ = value; }

        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf { get => S_QQGconf_; set => S_QQGconf_ = value; }

        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd { get => S_GetMoneyEnd_; set => S_GetMoneyEnd_ = value; }

        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd { get => S_LostMoneyEnd_; set => S_LostMoneyEnd_ = value; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read that holds the same PlanGroup objects. XmlIgnore
                // keeps it out of the XML because PlanGroupInfo is saved instead.
                return PlanGroupInfo.ToList<IPlanGroup>();
            }
        }



        private List<PlanGroup> PlanGroupInfo_;
        public List<PlanGroup> PlanGroupInfo { get => PlanGroupInfo_; set => PlanGroupInfo_ = value; }


        /// <summary>
        /// 方案工具类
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

            set
            {
                Tools_ = value;
            }
        }

        private double StartMoney_;
        public double StartMoney { get => StartMoney_; set => StartMoney_ = value; }
        private double MaxMoney_;
        public double MaxMoney { get => MaxMoney_; set => MaxMoney_ = value; }


        /// <summary>
        /// Maps a net result (wins minus losses) to a stake multiplier; null until GetMoney builds
        /// it.
        /// </summary>
        [XmlIgnore]
        Dictionary<int, double> dic_MoneyCut = null;
        /// <summary>
        /// -1 means no stake has been placed yet; GetBetData replaces it with StartMoney on its
        /// first run.
        /// </summary>
        double lastMoney = -1;

        private Template_GroupAlone TemplatePlan_;
        Template_GroupAlone TemplatePlan
        {
            get => TemplatePlan_;
            set => TemplatePlan_ = value;
        }


        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and wired to this plan's callbacks, so later rounds
            // reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            List<Struct_UserBet> betData = new List<Struct_UserBet>();
            var tempData = TemplatePlan.GetBetData(planItem, this);

            string title = "算出金额";
            if (this.lastMoney == -1)
            {
                this.lastMoney = StartMoney;
            }
            // Only open groups count. For example, three open groups where two last won and one
            // lost give 2 - 1 = 1.
            int netResult = R_PlanGroupList.Where(a => a.PlanInfo.O_LastIsWin && a.PlanInfo.S_OpenState).Count() - R_PlanGroupList.Where(a => !a.PlanInfo.O_LastIsWin && a.PlanInfo.S_OpenState).Count();
            // On the first call per instance the net result is forced to 0. The flag then stays
            // set, and SetConf does not reset it.
            if (!startCutMoney)
            {
                netResult = 0;
                startCutMoney = true;
            }
            double returnMoney = 0;

            var tempPlan = R_PlanGroupList.Find(a => a.PlanInfo.S_OpenState);
            // The multiplier applies only once the table exists and the first open group has
            // non-empty lost content; otherwise the stake is StartMoney.
            if (dic_MoneyCut != null && tempPlan != null && tempPlan.PlanInfo.O_LostBetContent != null && tempPlan.PlanInfo.O_LostBetContent.Count > 0)
            {
                if (!dic_MoneyCut.ContainsKey(netResult))
                {
                    Class_tools.Tu_System.log(Class_tools.LogRank.错误, "[{0}] 获取金额错误,因为没有包含输赢: " + netResult + "的算法..", title);
                    returnMoney = StartMoney;
                }
                else
                {
                    // Rounded to a whole amount with midpoint-to-even rounding. For example, a
                    // last stake of 10 with factor 1.5 gives 15, and 12.5 becomes 12.
                    returnMoney = Math.Round(lastMoney * dic_MoneyCut[netResult], 0);
                }
            }
            else
            {
                returnMoney = StartMoney;
            }
            // An out-of-range stake falls back to StartMoney rather than being capped. With
            // StartMoney 10 and MaxMoney 100, a computed 120 becomes 10, and 5 also becomes 10. A
            // MaxMoney of 0 or less means there is no ceiling.
            if (returnMoney < StartMoney || (returnMoney > MaxMoney && MaxMoney > 0))
            {
                returnMoney = StartMoney;
            }

            // Entries with blank bet content are dropped, and every kept entry gets the same
            // stake.
            foreach (var item in tempData)
            {
                foreach (var acount in item.Value)
                {
                    if (Class_tools.Tu_string.NotNullOrWhite(acount.BetContet))
                    {
                        acount.BetMoney = returnMoney;
                        betData.Add(acount);
                    }
                }
            }
            // The bets of all groups are merged under the single key "第1组", so callers always get
            // exactly one key. lastMoney moves only when at least one bet exists, so a round
            // without bets keeps the previous base.
            if (betData.Count > 0)
            {
                this.lastMoney = returnMoney;
                tempData.Clear();
                tempData.Add("第1组", betData);
            }
            else
            {
                tempData.Clear();
                tempData.Add("第1组", new List<Struct_UserBet>());
            }
            return tempData;
        }

        /// <summary>
        /// Builds the factor table once, from the cut lines of whichever group first reaches this
        /// callback. The text left of "=" is the net result and the text right of it is the
        /// multiplier, and for a repeated key the first line wins. It returns 0 because GetBetData
        /// overwrites each stake afterwards.
        /// </summary>
        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            if (this.dic_MoneyCut == null)
            {
                this.dic_MoneyCut = new Dictionary<int, double>();
                int netResult;
                double factor;
                foreach (string cutLine in group.PlanInfo.BetMoney.CutContent)
                {
                    netResult = Class_tools.Tu_string.TryParseInt(Class_tools.Tu_string.GetLeft_k(cutLine, "=").Trim(), false);
                    factor = Class_tools.Tu_string.TryParseDouble(Class_tools.Tu_string.GetRight_K(cutLine, "=", false).Trim(), false);
                    if (!this.dic_MoneyCut.ContainsKey(netResult))
                    {
                        this.dic_MoneyCut.Add(netResult, factor);
                    }
                }
            }
            return 0d;
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string title = "创建投注内容";
            List<string> betList = new List<string>();
            // The cast assumes the group is a PlanGroup, the only group type this plan stores.
            var temp_group = (PlanGroup)group;
            // Yields one string per position and number, in position order. For example, 2
            // positions with 3 numbers give 6 strings.
            foreach (var loation in temp_group.Betlocation)
            {
                string loationStr = GameTools.GetLocationChinese(this.S_GameType, loation);
                temp_group.BetNums.ForEach(a =>
                {
                    // For PK10, position 6 is labelled "總和" and formatted with FormatBallNum.
                    // Every other position uses the two-sided formatter, which also receives
                    // planItem.
                    if (this.S_GameType == GameType.PK10 && loation == 6)
                    {
                        loationStr = "總和";
                        betList.Add(loationStr + " " + GameTools.FormatBallNum(this.S_GameType, a, false));
                    }
                    else
                    {
                        betList.Add(loationStr + " " + GameTools.FormatBallNum_ShuangMian(planItem, loation, a));
                    }

                });
            }
            return betList;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        // 是否赢了一次，退出方案
        private bool WinningStop_;
        public bool WinningStop { get => WinningStop_; set => WinningStop_ = value; }

        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        private bool startCutMoney;

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => S_lastBetDataResult_; set => S_lastBetDataResult_ = value; }

        /// <summary>
        /// Resets each group's cut content, then returns the first cut line of the first group
        /// parsed as a number. This needs at least one group with at least one line, since First
        /// throws on an empty sequence.
        /// </summary>
        public double ResetBetMoney()
        {
            foreach (PlanGroup item in PlanGroupInfo)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return Class_tools.Tu_string.TryParseDouble(PlanGroupInfo.First().PlanInfo.BetMoney.CutContent.First(), false);
        }


        private string O_LastBetDataResultGameIndex_;
        //上一次的玩法的index
        public string O_LastBetDataResultGameIndex
        {
            get => O_LastBetDataResultGameIndex_;
            set => O_LastBetDataResultGameIndex_ = value;
        }
        public BetPlanType R_PlanType => BetPlanType.PlanOnly;
        private GameType GameType_;

        /// <summary>
        /// Builds a new list on each read, listing SSC, PK10, Nc178 and LHC.
        /// </summary>
        public List<GameType> R_SupportGame => new List<GameType>() { GameType.SSC, GameType.PK10, GameType.Nc178, GameType.LHC };


        public GameType S_GameType { get => GameType_; set => GameType_ = value; }
    }

    /// <summary>
    /// Holds one bet group: its shared group settings, the numbers to bet and the position indices.
    /// CreateBetContent reads it, and SetConf merges it by group name.
    /// </summary>
    public class PlanGroup : IPlanGroup
    {
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get => PlanInfo_; set => PlanInfo_ = value; }
        public List<string> BetNums { get => BetNums_; set => BetNums_ = value; }
        public List<int> Betlocation { get => Betlocation_; set => Betlocation_ = value; }

        private Struct_PlanGroup PlanInfo_;

        private List<string> BetNums_;


        private List<int> Betlocation_;

    }




}
