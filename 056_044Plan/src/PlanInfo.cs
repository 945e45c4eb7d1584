/*
 * Builds bets for one lottery game by adding the winning numbers at each group's chosen positions
 * and betting the numbers configured for the last digit of that result. GetBetData hands each
 * group to a shared Template_GroupAlone, which calls back into CreateBetContent once per group.
 * BetNum entries are parsed lazily into Dic_CutBetNum on the first bet build. Settings round-trip
 * as XML through GetConf and SetConf. SetConf merges groups by name and clears the parsed cache,
 * so the next build re-reads BetNum.
 */
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _044_位置相加指定投注_Plan
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // Each read creates and initializes a new control, replacing the one held before.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.北京赛车 }; }
        }

        public GameType S_GameType { get; set; }

        public List<string> BetNum { get; set; }
        [XmlIgnore]
        public Dictionary<int, List<string>> Dic_CutBetNum { get; set; }

        [XmlIgnore]
        public string R_PlanGUID { get { return "{3E7B5256-75B6-4336-997F-2204B6CEF319}"; } }

        [XmlIgnore]
        public string R_PlanName { get { return "位置相加指定投注"; } }

        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.Select; } }

        private string S_Index_ = "方案044";
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            string Conf = Class_Serialize.XmlSerializeObject(this);
            return Conf;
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
                // Returns a new list in both cases, so adding to the result never changes
                // ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]  //最后一次的下注数据 - 限于 GroupAlone 模板
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }


        public List<PlanGroup> ListGroup { get; set; }
        [XmlIgnore]
        private GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused by later reads.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        public bool UseJian { get; set; }

        Template_GroupAlone TemplatePlan { get; set; }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and bound to CreateBetContent. Later calls reuse it, so
            // the callback is never rebound.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }


        /// <summary>
        /// 为每组投注,创建 独立的投注内容
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup g = (PlanGroup)group;
            List<string> ListDanZu = new List<string>();

            // Each BetNum item is split at "=". The left part becomes the int key and the right
            // part becomes the list of numbers to bet, so "3=…" files its numbers under key 3.
            // When a key repeats, only its first entry is kept.
            if (Dic_CutBetNum == null)
            {//处理投注数据
                Dic_CutBetNum = new Dictionary<int, List<string>>();
                foreach (string item in BetNum)
                {
                    int info_k = Tu_string.TryParseInt(Tu_string.GetLeft_k(item, "="), false);
                    List<string> info_v = Tu_string.ObjectToListString(Tu_string.GetRight_K(item, "=", false), new string[] { });
                    if (!Dic_CutBetNum.ContainsKey(info_k))
                    {
                        Dic_CutBetNum.Add(info_k, info_v);
                    }
                }
            }

            // Takes the draw's numbers at the positions this group selected.
            List<int> seleNums = Tools.GetLocationWinningNums(planItem.WinningNums, g.SelectIndex);

            int Sum = seleNums.Sum();
            // The selected numbers are joined with "-" and the text is evaluated. Numbers 7 and 2
            // then give 7-2 = 5 instead of the sum 9.
            if (UseJian)
            {
                Sum = Tu_string.TryParseInt(Tu_System.ExecuteJSEval(Tu_string.JoinList(seleNums, "-", -1, '0'), Tu_string.JoinList(seleNums, "-", -1, '0')), false);
            }

            // Keeps only the last character of the result. For example, 15 gives 5, 10 gives 0,
            // and a negative -5 gives 5 because the sign is dropped.
            Sum = Tu_string.TryParseInt(Sum.ToString().ToCharArray().Last(), false);

            // When ExceptGame is true for the game type, a last digit of 0 is treated as 10.
            if (Sum == 0 && StaticTools.ExceptGame(S_GameType, GameType.北京赛车))
            {
                Sum = 10;
            }


            // A digit with no configured numbers yields an empty list, so the group bets nothing
            // that round. Each entry is prefixed with the location label for the same digit.
            if (Dic_CutBetNum.ContainsKey(Sum))
            {
                string LocationCh = GameTools.GetLocationChinese(S_GameType, Sum);
                foreach (string item in Dic_CutBetNum[Sum])
                {
                    ListDanZu.Add(LocationCh + " " + GameTools.FormatBallNum(S_GameType, item, false));
                }
            }

            return ListDanZu;
        }


        public double ResetBetMoney()
        {
            double BetSum = 0;
            // Resets the bet money of every group. BetSum is never added to, so the method returns
            // 0.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return BetSum;
        }

        #region 协议
        /// <summary>
        /// Deserializes a new instance. A null result, or Initialize set to true, returns the new
        /// instance without touching this one. A different plan name shows a message and also
        /// leaves this one unchanged. Otherwise the settings are copied into this instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo NewInfo = new PlanInfo();
            NewInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, NewInfo);

            if (NewInfo == null)
            {
                return NewInfo;
            }

            if (Initialize)
            {//初始化
                return NewInfo;
            }

            if (NewInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return NewInfo;
            }
            SetConf(NewInfo);
            return NewInfo;
        }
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
            UseJian = info.UseJian;
            // The list is copied rather than shared. Clearing the parsed cache forces
            // CreateBetContent to rebuild it from the new BetNum.
            BetNum = new List<string>(info.BetNum);
            Dic_CutBetNum = null;

            #region 组
            {
                if (ListGroup == null)
                {
                    ListGroup = new List<PlanGroup>();
                }
                foreach (var item in info.ListGroup)
                {
                    // Groups are matched by S_GroupName. A match is updated in place and gets a
                    // copy of SelectIndex. An unmatched group from info is added as the same
                    // object. Groups only present here are kept.
                    var find = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                    if (find != null)
                    {
                        find.PlanInfo.SetConf(item.PlanInfo);

                        find.SelectIndex = new List<int>(item.SelectIndex);
                    }
                    else
                    {
                        ListGroup.Add(item);
                    }

                }
            }
            #endregion

        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
    }


    /// <summary>
    /// One betting group: its settings plus the draw positions whose numbers are combined into the
    /// digit that chooses the bet.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        public Struct_PlanGroup PlanInfo { get; set; }

        public List<int> SelectIndex { get; set; }



    }
}
