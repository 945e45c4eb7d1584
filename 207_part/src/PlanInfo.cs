/*
 * Defines a betting plan that picks one side from the last draw and sizes each group's stake from
 * the group's previous stake. Settings round-trip through XML: GetConf serializes the plan, and
 * SetConf(string, bool) deserializes a copy and merges it into this instance group by group.
 * GetBetData hands CreateBetContent and GetMoney to a lazily built Template_GroupAlone.
 * CreateBetContent tallies the selected positions to choose a side. GetMoney derives the amount
 * from the group's last stake and writes it back onto the group, so each call depends on the one
 * before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
namespace 双面取多自动资金轮回加强
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new control for 北京赛車, replacing the one held in
            // UC_Control_, so callers never share an instance.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车);
                return UC_Control_;
            }
        }

        public string R_PlanGUID
        {
            get { return "{7C79176B-2B74-41BB-98F1-FD095605EB7D}"; }
        }

        public string R_PlanName
        {
            get
            {
                return "双面取多自动资金轮回加强";
            }
        }

        public string R_Versions
        {
            get { return "1.5"; }
        }

        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }
        public string GetConf()
        {
           // Only public read/write members not marked XmlIgnore are written, which includes
           // ListGroup and both money-cut tables.
           string confxml= Class_Serialize.XmlSerializeObject(this);
            return confxml;
        }
        /// <summary>
        /// Merges rather than replaces: plain settings are overwritten, and groups are matched by
        /// PlanInfo.S_GroupName and updated field by field. Unmatched incoming groups are added as
        /// the same objects, and groups missing from info are kept; info.ListGroup must not be null
        /// or the loop throws.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex =info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                // The target is created before SetInfo copies into it; a null incoming ExpandInfo
                // leaves the current one untouched.
                if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo .SetInfo( info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            
            this.MoneyCut_NoWin = info.MoneyCut_NoWin;
            this.MoneyCut_Win = info.MoneyCut_Win;
            this.ConReset = info.ConReset;
            if (this.ListGroup == null) this.ListGroup = new List<PlanGroup>();
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup g = this.ListGroup.Find(a => a.PlanInfo.S_GroupName ==item.PlanInfo .S_GroupName);
                if (g != null)
                {
                    g.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    g.StartMoney = item.StartMoney;
                    g.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    g.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    if (g.BetContent == null) g.BetContent = new Struct_InWinContentCutMode();
                    g.BetContent.SetConf(item .BetContent,false);
                    // BetLocation gets its own copy, while selLcoation below is shared by
                    // reference with the incoming group.
                    g.BetLocation = new List<string>(item.BetLocation);
                    g.MinMoney = item.MinMoney;
                    g.MaxMoney = item.MaxMoney;
                    g.ResetMoney = item.ResetMoney;
                    g.highMoney = item.highMoney;
                               g.DoCheckWin = item .DoCheckWin;
g.selLcoation = item .selLcoation;
g.judgeStyle = item .judgeStyle;
g.selStyle = item .selStyle;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns null when deserialization fails, and returns the unapplied copy when Initialize
        /// is true or the plan names differ. Only in the remaining case is the copy merged into
        /// this instance before it is returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo p = new PlanInfo();
            p = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, p);
            if (p == null) return p;
            if (Initialize) return p;
            if (p.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return p;
            }
            SetConf(p);
            return p;

        }
        private string S_Index_;
        /// <summary>
        /// A null or whitespace index reads back as a fixed default, so the getter never returns an
        /// empty value.
        /// </summary>
        public string S_Index { get { if (string.IsNullOrWhiteSpace(S_Index_)) return "方案824_A"; return S_Index_; } set { S_Index_ = value; } }
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// Ignored by XML so groups are written only through ListGroup; each read returns a new
        /// list, so adding to it does not change the plan.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null) return new List<IPlanGroup>();
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// Keyed by the count n from GetMoney and used after a loss, with MoneyCut_Win used after a
        /// win. Each value must read "rate+plus", for example "2+1", because GetMoney splits on '+'
        /// and reads both parts.
        /// </summary>
        public Tu_Dictionary<int, string> MoneyCut_NoWin
        {

            get;
            set;
        }
        public Tu_Dictionary<int, string> MoneyCut_Win
        {

            get;
            set;
        }
        
        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }
           GameTools Tools_
        {
            get;
            set;
        }
           [XmlIgnore]
           public GameTools Tools
           {
               get
               {
                   // Created on first read and reused afterwards; it is never serialized.
                   if (Tools_ == null)
                   {
                       Tools_ = new GameTools();
                   }
                   return Tools_;
               }
           }
        public int ConReset { get; set; }
        Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once per instance, with this plan's content and money
            // callbacks, and is then given the plan on every call.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Builds the bet strings for one group from planItem's winning numbers. Every position in
        /// selLcoation votes on size, parity and dragon/tiger; the tally chosen by judgeStyle picks
        /// a side, which is paired with every entry in BetLocation.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup planGroup = (PlanGroup)group;

            List<string> rsNeedBetsContent = new List<string>();

            int l = 0, d = 0, lh = 0;
            foreach (string item in planGroup .selLcoation )
            {
                    int l1 = 0;
                    int temp = 0;
                    // A numeric entry is a 1-based position, so "3" reads WinningNums[2].
                    if (Tu_string.IsNumber_K(item))
                    {
                        l1 = Tu_string.TryParseInt(item,false);
                        temp = planItem.WinningNums[l1 - 1];
                    }
                    else
                    {
                        // A non-numeric entry stands for the combined value, placed one past the
                        // game's last position. It is the first two numbers summed for 北京赛車 and
                        // 幸运飞艇, and all numbers summed otherwise.
                        l1 = StaticTools.GetGameScopeLoation(this.S_GameType).Count + 1;
                        if (this.S_GameType == GameType.北京赛车||this.S_GameType ==GameType.幸运飞艇)
                        {
                            temp = planItem.WinningNums[0] + planItem.WinningNums[1];
                        }
                        else
                        {
                            temp = planItem.WinningNums.Sum();
                        }
                    }
                    // Each tally moves by one per position, so its sign shows which side had the
                    // majority.
                    if (GameTools.GetBallNumDaXiao(this.S_GameType, temp, false, false) == "大") l++;
                    else l--;
                    if (GameTools.GetBallNumDanShuang(temp, false) == "單") d++;
                    else d--;
                    if (GameTools.GetBallNumLongHu(this.S_GameType, planItem.WinningNums, l1, false) == "龍") lh++;
                    else lh--;
                
            }
            string write = "";
            // A zero tally counts as 大, 單 or 龍. For example, positions reading 大, 大, 小 give l = 1,
            // so 正投 writes 大 and any other selStyle writes 小. judgeStyle and selStyle must not be
            // null.
            if (planGroup.judgeStyle .Equals("大小"))
            {
                if (l >= 0)
                {
                    if (planGroup.selStyle.Equals("正投"))
                    {
                        write = "大";
                    }
                    else
                    {
                        write = "小";
                    }
                }
                else
                {
                    if (planGroup.selStyle.Equals("正投"))
                    {
                        write = "小";
                    }
                    else
                    {
                        write = "大";
                    }
                }
            }
            if (planGroup.judgeStyle .Equals("单双"))
            {
                if (d >= 0)
                {
                    if (planGroup.selStyle.Equals("正投"))
                    {
                        write = "單";
                    }
                    else
                    {
                        write = "雙";
                    }
                }
                else
                {
                    if (planGroup.selStyle.Equals("正投"))
                    {
                        write = "雙";
                    }
                    else
                    {
                        write = "單";
                    }
                }
            }
            if (planGroup.judgeStyle.Equals("龙虎"))
            {
                if (lh >= 0)
                {
                    if (planGroup.selStyle.Equals("正投"))
                    {
                        write = "龍";
                    }
                    else
                    {
                        write = "虎";
                    }
                }
                else
                {
                    if (planGroup.selStyle.Equals("正投"))
                    {
                        write = "虎";
                    }
                    else
                    {
                        write = "龍";
                    }
                }
            }

            // An unrecognized judgeStyle leaves write empty, and the group then gets an empty
            // list.
            if (!write.Equals(""))
            {
                foreach (string s in planGroup.BetLocation)
                {
                    string dw = "";
                    // Numeric locations become the game's Chinese position name and others are
                    // converted to traditional characters; each entry reads "position side".
                    if (Tu_string.IsNumber_K(s))
                    {
                        dw = GameTools.GetLocationChinese(this.S_GameType,Tu_string.TryParseInt(s, false));
                    }
                    else
                    {
                        dw = Tu_string.ToTraditionalChinese(s);
                    }
                    rsNeedBetsContent.Add(dw + " " + write);
                }

            }
            return rsNeedBetsContent;
        }
        /// <summary>
        /// Starts from the group's last stake, O_LostBetMoney, and applies the loss or win table
        /// entry for n, clamped by the group's limits. The result is stored back on the group
        /// before it is returned.
        /// </summary>
        double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            string Explain = "获取投注金额";
            PlanGroup planGroup = (PlanGroup)group;
            double betMoney = planGroup.PlanInfo.O_LostBetMoney;

            // n is the rounded absolute ratio of MarkMoneySum to the last stake; the minus sign is
            // stripped from the text. For example, -30 / 10 gives n = 3.
            int n = Tu_string.TryParseInt(
                Math.Round(planItem.WinningReport.MarkMoneySum / betMoney).ToString().Replace("-", ""),
                false);
            // Loss branch: the stake is recalculated only while the rounded last stake is at most
            // MaxMoney; above that, the last stake is reused.
            if (!planItem.LastIsWin && planGroup.PlanInfo.O_LostBetMoney > 0)
            {
                if (Math.Round(planGroup.PlanInfo.O_LostBetMoney,0) <= planGroup.MaxMoney)
                {
                    if (MoneyCut_NoWin.ContainsKey(n))
                    {
                        double rate = Tu_string.TryParseDouble(MoneyCut_NoWin[n].Split('+')[0].Trim(), false);
                        double plus = Tu_string.TryParseDouble(MoneyCut_NoWin[n].Split('+')[1].Trim(), false);
                        // With a last stake of 10 and an entry of "2+1", the stake is 21; if
                        // MaxMoney is 20, highMoney is used instead.
                        betMoney = planGroup.PlanInfo.O_LostBetMoney * rate + plus;
                        if (betMoney > planGroup.MaxMoney)
                        {
                            betMoney = planGroup.highMoney;//最高金额

                        }
                    }
                    else
                    {
                        // A missing key is only logged, so the previous stake is bet again.
                        Tu_System.log(LogRank.系统日志, "[{0}] 注意! 上期没有被吃个数:  " + n + "的资金计算....", Explain);
                    }
                }
            }
            else
            {
                // Win branch, also taken when the last stake is zero or less. It starts from
                // StartMoney, which stands whenever no later rule applies, including a missing
                // table key.
                betMoney = planGroup.StartMoney;
                if (Math.Round(planGroup.PlanInfo.O_LostBetMoney,0) > planGroup.MinMoney)
                {
                    if (MoneyCut_Win.ContainsKey(n))
                    {
                        double rate = Tu_string.TryParseDouble(MoneyCut_Win[n].Split('+')[0].Trim(), false);
                        double plus = Tu_string.TryParseDouble(MoneyCut_Win[n].Split('+')[1].Trim(), false);
                        betMoney = planGroup.PlanInfo.O_LostBetMoney * rate + plus;
                        if (betMoney < planGroup.MinMoney)
                        {
                            // A win-table result below MinMoney drops to ResetMoney.
                            betMoney = planGroup.ResetMoney;//最低金额

                        }
                    }
                    else
                    {
                        Tu_System.log(LogRank.系统日志, "[{0}] 注意! 上期没有被吃个数:  " + n + "的资金计算....", Explain);
                    }
                }
                else if (planGroup.PlanInfo.O_LostBetMoney != -1 && planGroup.ResetMoney > 0)
                {
                    // Reached when the rounded last stake is at most MinMoney. The value -1 is
                    // excluded, and a ResetMoney of zero or less keeps StartMoney.
                    betMoney = planGroup.ResetMoney;//最低金额
                }
            }


            // DoCheckWin overrides the result from either branch. A last stake below MinMoney
            // restarts at ResetMoney, and one above MaxMoney uses highMoney; if MinMoney exceeds
            // MaxMoney, the second check wins.
            if (planGroup.DoCheckWin  && planGroup.PlanInfo.O_LostBetMoney != -1)
            {
                if (planGroup.PlanInfo.O_LostBetMoney < planGroup.MinMoney && planGroup.ResetMoney > 0)
                {
                    betMoney = planGroup.ResetMoney;//适配赢钱在最低一下从最低开始
                }
                if (planGroup.PlanInfo.O_LostBetMoney > planGroup.MaxMoney && planGroup.highMoney > 0)
                {
                    betMoney = planGroup.highMoney;
                }
            
            
            }
            // Persisting the stake here gives the next call its starting value.
            planGroup.PlanInfo.O_LostBetMoney = betMoney;
            return betMoney;
        }
        /// <summary>
        /// Maps 1-based positions to drawn numbers; the position one past the game's last gives the
        /// combined value, and any other out-of-range position is skipped.
        /// </summary>
        private  List<int> GetLocationWinningNums(GameType gameType, List<int> WinningNums, List<int> BetLocation)
        {
            List<int> rs = new List<int>();
            List<int> gsl = StaticTools.GetGameScopeLoation(gameType);
            foreach (int index in BetLocation)
            {
                if (index <= WinningNums.Count)
                {
                    rs.Add(WinningNums[index - 1]);
                    continue;
                }
                if (index == gsl.Count + 1)
                {
                    if (gameType == GameType.北京赛车)
                    {
                        rs.Add(WinningNums[0] + WinningNums[1]);
                    }
                    else
                    {
                        rs.Add(WinningNums.Sum());
                    }
                }
            }
            return rs;
        }
        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState { get; set; }

        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        string O_LastBetDataResultGameIndex { get; set; }


        public double ResetBetMoney()
        {

            // Resets each group's BetMoney, then returns the first group's first cut amount; an
            // empty ListGroup makes First throw.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Tu_string.TryParseDouble(ListGroup.First ().PlanInfo.BetMoney.CutContent.First (), false);
        }

        public BetPlanType R_PlanType
        {
            get { return BetPlanType.定位; }
        }

        public List<GameType> R_SupportGame
        {
            // Only these four games are reported as supported, though the combined-value rules
            // above also check 幸运飞艇.
            get { return new List<GameType>() { GameType.北京赛车, GameType.重庆时时彩, GameType.北京快乐8, GameType.PC蛋蛋 }; }
        }

        public OpenForYouyi.GameType S_GameType { get; set; }
    }
}
