/*
 * Defines a betting plan for the JSSC game that builds bets from the latest draw and sizes the
 * stake for each group. GetBetData hands the work to a lazily created Template_GroupAlone, which
 * gets CreateBetContent as its callback for choosing bet labels. GetMoney then computes each
 * group's stake from state kept on the PlanGroup (betCount, lastMoney). Settings are saved as XML
 * through GetConf and come back through SetConf, which merges a deserialized copy into this
 * instance and matches groups by name. Members marked XmlIgnore are left out of that XML.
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

namespace 双面规则前五条件投注
{
    public class PlanInfo : IPlanBet
    {
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf, initializes it for JSSC and overwrites the
                // cached field, so two reads return different control instances.
                UC_Control_ = new UC_PlanConf();
                //基初始化
                UC_Control_.initialize(GameType.JSSC);

                return UC_Control_;
            }
        }
        /// <summary>
        /// 获取方案的GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{4BFABB87-D184-48BF-B2A7-C1E3300414E8}";
            }
        }

        /// <summary>
        /// 获取方案的名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "双面规则前五条件投注";
            }
        }

        /// <summary>
        /// 获取方案的类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Count;
            }
        }

        /// <summary>
        /// 获取方案的版本号(例如：1.0.0.0)
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        
        /// <summary>
        /// 监控开奖的方案索引号
        /// </summary>
        public Int32 S_MonitorGameIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get;
            set;
        }

        private I_UC_control UC_Control_;

        /// <summary>
        /// 获取方案的配置(序列化)
        /// </summary>
        /// <returns>XML</returns>
        public string GetConf()
        {
            // Class_Serialize turns this object into an XML string, and SetConf(string, bool)
            // reads that string back through XmlDeserialization.
            string str = Class_Serialize.XmlSerializeObject(this);

            return str;
        }

        /// <summary>
        /// 设置方案的配置(跟当前方案进行合并)
        /// </summary>
        /// <param name="info">方案</param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged only when the source has one. A missing local instance is
            // created first so SetInfo has a target, and a null source leaves the current
            // ExpandInfo untouched.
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
            this.lowMoney = info.lowMoney;
            this.highMoney = info.highMoney;
            this.startMoney = info.startMoney;
            this.NNum = info.NNum;
            this.betTime = info.betTime;
            this.muti = info.muti;
            // ListGroup can be null on a fresh instance, so it is created before groups are merged
            // into it.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            
            // Groups are matched by PlanInfo.S_GroupName, and Find returns only the first local
            // group with that name. A match keeps its own object, so counters such as betCount,
            // lastMoney and lostCount survive and only the settings below are copied onto it. A
            // group with no match is added as the same object held by info.
            foreach (PlanGroup one in info.ListGroup)
            {
                PlanGroup find = this.ListGroup.Find(a =>
                {
                    return (a.PlanInfo.S_GroupName == one.PlanInfo.S_GroupName);
                });

                if (find != null)
                {
                    find.PlanInfo.SetConf(find.PlanInfo);
                    find.PlanInfo.S_OpenState = one.PlanInfo.S_OpenState;
                    find.PlanInfo.BetMoney.SetConf(one.PlanInfo.BetMoney, false);
                    find.PlanInfo.S_MonitorGameIndex = one.PlanInfo.S_MonitorGameIndex;
                    find.PlanInfo.S_FollowGameIndexNum = one.PlanInfo.S_FollowGameIndexNum;
                  
                    find.selStyle = one.selStyle;
                    find.back = one.back;
                 


                }
                else
                {
                    this.ListGroup.Add(one);

                }
            }
       
        }

        /// <summary>
        /// 设置方案的配置(跟当前方案进行合并)
        /// </summary>
        /// <param name="confXml">XML</param>
        /// <param name="Initialize">初始化标志</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Every branch returns the deserialized object, never this instance, so callers must
            // not expect the return value to reflect the merged state.
            PlanInfo planinfo = new PlanInfo();

            planinfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planinfo);

            if (planinfo == null)
            {
                return planinfo;
            }

            // With Initialize set, the caller gets the new object unmerged and this instance is
            // left unchanged.
            if (Initialize)
            {
                return planinfo;
            }

            // When the names differ, a message is shown and nothing is merged into this instance.
            if (planinfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return planinfo;
            }

            this.SetConf(planinfo);

            return planinfo;
        }

      

        string S_Index_;
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index
        {
            get
            {
                // A blank or whitespace-only stored value reads back as a fixed default, so the
                // getter never returns null or an empty string.
                if (String.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案744_H";
                }

                return this.S_Index_;

            }
            set
            {
                this.S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案模式 () 正投 / 翻投
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get;
            set;
        }

        /// <summary>
        /// 旗旗滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get;
            set;
        }

        /// <summary>
        /// 方案获利结束金额
        /// </summary>
        public Double S_GetMoneyEnd
        {
            get;
            set;
        }

        /// <summary>
        /// 方案亏损结束金额
        /// </summary>
        public Double S_LostMoneyEnd
        {
            get;
            set;
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, or an empty one when ListGroup is null. Adding
                // or removing entries on the result does not change ListGroup, though the group
                // objects themselves are shared.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }

                return this.ListGroup.ToList<IPlanGroup>();

            }

        }

        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }

       
        [XmlIgnore]
        GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and then kept, and XmlIgnore keeps it out of the saved
                // configuration.
                if (this.Tools_==null)
                {
                    Tools_=new GameTools();
                }
                return Tools_;
            }
        }
        [XmlIgnore]
        public Double MarkMoney { get; set; }
        private OpenForYouyi.BetPlanMode planMode = OpenForYouyi.BetPlanMode.BEISHU;

        Template_GroupAlone TemplatePlan { get; set; }
        public Dictionary<String, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and wired to CreateBetContent before its first use, so
            // later calls reuse it with the same callback.
            if (TemplatePlan==null)
            {
                TemplatePlan = new Template_GroupAlone();

                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem,this);
        }
        private List<String> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
        {
            // Expects group to be a PlanGroup, and the cast throws InvalidCastException for any
            // other IPlanGroup.
            PlanGroup group_ = (PlanGroup)group;

            List<String> ballNumberCutList = new List<string>();

            string strErr = "创建投注内容";

            // The group's cached history is passed by ref. After a successful fetch, the updated
            // list is stored back on the group and its entry 0 is read as the draw to test.
            List<Struct_WinningLogInfo> historyWinLog = group_.PlanInfo.HistoryWinLog;

            //获取指定期号的前(指定期数)开奖记录
            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem,
                group_.PlanInfo, ref historyWinLog, 1, true, SortOrder.Descending))
            {
                group_.PlanInfo.HistoryWinLog = historyWinLog;

                // i1 and i2 are running tallies over the first five positions, each +1 for an odd
                // (单) or dragon (龙) result and -1 otherwise. With five votes neither tally can end
                // at zero, so each gives a majority sign: three odd and two even gives i1 = 1.
                int i1 = 0;
                int i2 = 0;
                for (int g = 1; g <= 5; g++)
                {
                    int num = group_.PlanInfo.HistoryWinLog[0].GameNum[g - 1];
                    string strChange1 = GameTools.GetBallNumDanShuang(num, false);
                    string strChange2 = GameTools.GetBallNumLongHu(S_GameType, group_.PlanInfo.HistoryWinLog[0].GameNum, g, false);
                    // GameTools' labels are compared with the ToTraditionalChinese form of 单 and
                    // 龙, so any label that does not equal that form counts as -1.
                    if(strChange1.Equals(Class_tools.Tu_string.ToTraditionalChinese("单")))
                    {
                        i1 = i1 + 1;
                    }
                    else
                    {
                        i1 = i1 - 1;
                    }
                    if(strChange2.Equals(Class_tools.Tu_string.ToTraditionalChinese("龙")))
                    {
                        i2 = i2 + 1;
                    }
                    else
                    {
                        i2 = i2 - 1;
                    }
                }

                // 单龙 bets only when odd and dragon both hold the majority. A mixed draw or another
                // selStyle leaves the list empty, which differs from the null returned when the
                // history fetch fails.
                if ((i1 > 0) && (group_.selStyle.Equals("单龙")) && (i2 > 0))
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        string strLocate = GameTools.GetLocationChinese(S_GameType, i);
                        // Either way, each of the five positions adds two entries of the form
                        // location, space, label, so a matching draw yields ten strings.
                        if (group_.back)
                        {
                            ballNumberCutList.Add(strLocate + " " + Tu_string.ToTraditionalChinese("虎"));
                            ballNumberCutList.Add(strLocate + " " + Tu_string.ToTraditionalChinese("双"));
                        }
                        else
                        {
                            ballNumberCutList.Add(strLocate + " " + Tu_string.ToTraditionalChinese("龙"));
                            ballNumberCutList.Add(strLocate + " " + Tu_string.ToTraditionalChinese("单"));
                        }
                    }
                }
                // 双虎 needs both tallies negative, meaning even and tiger majorities, and mirrors
                // the 单龙 branch with the labels swapped.
                if ((i1 < 0) && (group_.selStyle.Equals("双虎")) && (i2 < 0))
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        string strLocate = GameTools.GetLocationChinese(S_GameType, i);
                        if (group_.back)
                        {
                            ballNumberCutList.Add(strLocate + " " + Tu_string.ToTraditionalChinese("龙"));
                            ballNumberCutList.Add(strLocate + " " + Tu_string.ToTraditionalChinese("单"));
                        }
                        else
                        {
                            ballNumberCutList.Add(strLocate + " " + Tu_string.ToTraditionalChinese("虎"));
                            ballNumberCutList.Add(strLocate + " " + Tu_string.ToTraditionalChinese("双"));
                        }
                    }
                }


            }
            else
            {
                // A failed fetch is logged as a warning and reported to the caller as null rather
                // than an empty list.
                Tu_System.log(LogRank.WARN, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", strErr);
                return null;
            }
            return ballNumberCutList;
        }

       
        private List<int[]> Permutations(int[] numberArray, int sortCount)
        {
            // Returns GetCombination's result for the array and count, or null when the array is
            // null or empty.
            if (numberArray != null && numberArray.Length > 0)
            {
                List<int[]> listPermutations = PermutationAndCombination<int>.GetCombination(numberArray, sortCount);

                return listPermutations;
            }

            return null;

        }

        public Double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup group_ = (PlanGroup)group;

            double money = 0;
            // The first call for a group stakes startMoney. Later calls read WinnNumSum and look
            // for a CutContent entry whose text before "=" equals it, then multiply lastMoney by
            // the number after "=". For example, entry 2=1.5 with a sum of 2 and lastMoney 10
            // gives 15, and with no matching entry money stays 0.
            if (group_.betCount == 1)
                money = startMoney;
            else
            {

                int num = planItem.WinningReport.WinnNumSum;


                foreach (string strNum in group_.PlanInfo.BetMoney.CutContent)
                {
                    int countNum = Tu_string.TryParseInt(Tu_string.GetLeft_k(strNum, "="), false);

                    if (num == countNum)
                    {
                        money = group_.lastMoney * Tu_string.TryParseDouble(Tu_string.GetRight_K(strNum, "=", false), false);

                        break;
                    }

                }




            }



            // Any result outside lowMoney to highMoney falls back to startMoney. This includes the
            // 0 left by an unmatched sum when lowMoney is positive.
            if (money < lowMoney || money > highMoney)
            {
                money = startMoney;
            }

            // The chosen stake becomes the base for the next call and betCount advances. Calling
            // GetMoney twice for one bet would therefore apply the multiplier twice.
            group_.lastMoney = money;
            group_.betCount += 1;
            return money;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 进入开奖流程时该方案是否启用
        /// </summary>
        public Boolean S_OpenState
        {
            get;
            set;
        }
        [XmlIgnore]
        public Boolean WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<String, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        public Double ResetBetMoney()
        {
            double num = 0;

            // Calls ResetContent on the BetMoney of each group in ListGroup.
            foreach (PlanGroup one in this.ListGroup)
            {
                one.PlanInfo.BetMoney.ResetContent();
            }

            return num;
        }

        public List<GameType> R_SupportGame
        {
            get
            {
                // Builds a fresh single-entry list on each read, so callers can change it without
                // affecting this plan.
                List<GameType> list = new List<GameType>();
                list.Add(GameType.JSSC);
                return list;

            }
        }
        /// <summary>
        /// 所属的游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get;
            set;
        }


        public Double timeNum { get; set; }
        public bool backbet { get; set; }

        /// <summary>
        /// Stake settings read by GetMoney: startMoney is the first stake and the fallback, and
        /// lowMoney and highMoney bound each computed stake. SetConf copies these along with NNum,
        /// muti and betTime.
        /// </summary>
        public Double startMoney { get; set; }
        public Double lowMoney { get; set; }
        public Double highMoney { get; set; }
        public int NNum { get; set; }
        public Double muti { get; set; }
        public int betTime { get; set; }
       

    }
}
