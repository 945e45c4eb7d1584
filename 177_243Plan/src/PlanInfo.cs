/*
 * Implements a betting plan that builds each group's bet from a remote text reply and saves its
 * settings as XML. GetBetData creates a Template_GroupAlone once, sets CreateBetContent as its
 * callback and passes each request on to it. CreateBetContent calls the SOAP client's GetCl,
 * writes the reply to a log file for the issue and reads "key=number" lines. It bets on the one
 * key with the highest number, unless that number is tied or the key equals the group's last bet.
 * SetConf loads a serialized copy and merges it into this instance, matching groups by
 * S_GroupName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Security.Cryptography;
using OpenForYouyi.BetLog;
using OpenForYouyi.Template;
namespace _243_最长的长龙下注_Plan
{
    public class PlanInfo : IPlanBet
    {

        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new control with 幸运飞艇, whatever S_GameType
                // holds; the field keeps only the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.幸运飞艇);
                return UC_Control_;
            }
        }
        I_UC_control UC_Control_;

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // Returns a new list each time, holding only PK10.
                return new List<GameType>(new[] { GameType.PK10 });
            }
        }

        public GameType S_GameType { get; set; }

        string S_Index_= "方案243";
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return @"{FD04AA3B-192E-4BDE-912A-AA41558EDDE7}";
            }
        }
        public string S_Index
        {
            set
            {
                S_Index_ = value;
            }
            get
            {
                return S_Index_;
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "最长的长龙下注";
            }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.追号;
            }
        }
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.2";
            }
        }

        public int S_MonitorGameIndex { set; get; }
        public PlanExpandInfo ExpandInfo { set; get; }

        public string GetConf()
        {
            // Serializes the whole instance, so members marked [XmlIgnore], such as the tools and
            // each group's LastBetContent, are not saved.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        public BetPlanMode S_PlanMode { set; get; }

        public QiQiGunConf S_QQGconf { set; get; }

        public double S_GetMoneyEnd { set; get; }

        public double S_LostMoneyEnd { set; get; }
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null ListGroup gives an empty list; otherwise the caller gets a new list of
                // the same groups.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        #region 命令模式
        public bool S_OpenState { set; get; }

        [XmlIgnore]
        public bool WinningStop { set; get; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { set; get; }

        public List<PlanGroup> ListGroup { set; get; }

        GameTools Tools_;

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

        Template_GroupAlone TemplatePlan;

        /// <summary>
        /// Each PlanInfo gets its own client, including the instances created while deserializing
        /// in SetConf.
        /// </summary>
        private ElveNix.ServerDataSoapClient youyi = new ElveNix.ServerDataSoapClient();

        bool IsShowMsg = false;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            
            // The template is created once and reused; it calls CreateBetContent for each group to
            // get the bet text.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            // In statistics mode the message box shows only once per instance, and every such call
            // returns an empty result.
            if (!IsShowMsg && planItem.IsStatistics)
            {
                MessageBox.Show("此方案不支持统计");
                IsShowMsg = true;
                return new Dictionary<string, List<Struct_UserBet>>();
            }

            if (planItem.IsStatistics)
            {
                return new Dictionary<string, List<Struct_UserBet>>();
            }

            return TemplatePlan.GetBetData(planItem, this);
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            #region 结构差异
            string ShowName = "生产数据";//识别失败时用到
            PlanGroup item = (PlanGroup)group;
            #endregion

            #region 构建投注内容
            List<string> betContent = new List<string>();
            var str = youyi.GetCl((int)S_GameType, Static_parms.EyInfo.UserName, Static_parms.EyInfo.PassWord);
            Class_File.CheckDirectory("_243方案处理");

            // The file for an issue is overwritten if the same issue runs again, so it holds only
            // the last reply.
            string strPath = Tu_System.GetSoftPath() + "_243方案处理\\" + planItem.GameIndex + "方案243处理记录.txt";
            File.WriteAllText(strPath, planItem.GameIndex+"\r\n"+str);

            // On a blank reply the group's handled issue is cleared, its entry for these winning
            // numbers is removed, and no bet is made.
            if (Tu_string.IsNullOrWhiteSpace(str))
            {
                item.PlanInfo.O_IsDisposeGameIndex = "";
                item.PlanInfo.O_GroupExpandInfo.IsDiseposeOpenNums.Remove(Tu_string.JoinList(planItem.WinningNums, ","));
                return betContent;
            }

            Dictionary<string, int> dic = new Dictionary<string, int> { };

            // Each line containing "=" yields a key (the left side, trimmed, with spaces removed
            // and passed through Replace_K) and a number (the right side via TryParseInt). If a
            // key appears twice, only its first value is kept.
            foreach (var item1 in str.ObjectToListString("\r", "\n"))
            {
                if (item1.Contains("="))
                {
                    string str1 = item1.GetLeft_k("=").Trim().Replace(" ", "").Replace_K("", "大小", "单双", "龙虎");
                    string noe = item1.GetRight_K("=", false);
                    if (!dic.ContainsKey(str1))
                    {
                        dic.Add(str1, noe.TryParseInt(false));
                    }
                }
            }

            if (dic.Count == 0)
            {
                return betContent;
            }

            // Example: {A:5, B:7, C:7} gives max 7 twice, so no bet is made; {A:5, B:7} picks B.
            int maxLengh = dic.Values.Max();//获取最大的结果
            if (dic.Count(a => a.Value == maxLengh) > 1)//如果去重后发现有重复的最大数则不处理
            {
                return betContent;
            }

            var betInfo = dic.Where(a => a.Value == maxLengh).First();
            // If the longest key is the one this group last bet on, nothing is bet. Example: the
            // last bet was B and B is still longest, so the result is empty.
            if (betInfo.Key == item.LastBetContent)
            {
                return betContent;
            }
            else
            {
                // This is stored before formatting, so a key that then fails to format still
                // counts as the last bet and is skipped next time.
                item.LastBetContent = betInfo.Key;
            }

            // Turns the key into a bet string for the game type and winning numbers; only the
            // first entry is used, and an empty result is logged as a failure.
            List<string> info = GameTools.FreedBetFomat(S_GameType, planItem.WinningNums, betInfo.Key);
            if (info.Count<1 || info.First().IsNullOrWhiteSpace())
            {
                Tu_System.log(LogRank.一般, "[{0}] 识别:  " + betInfo.Key + "失败..", ShowName);
                return betContent;
            }
            betContent.Add(info.First());
            return betContent;
            #endregion
        }

        public double ResetBetMoney()
        {
            // Nothing changes this value, so the method always returns 0 after resetting every
            // group's BetMoney; ListGroup must not be null.
            double lostMoney = 0;
            #region 获取各段亏损金额
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            #endregion
            return lostMoney;
        }
        /// <summary>
        /// Returns null if deserializing fails. With Initialize it returns the new instance without
        /// merging. Otherwise the new instance is merged into this one, and the new instance, not
        /// this, is returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo newInfo = new PlanInfo();
            newInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newInfo);
            if (newInfo == null)
            {
                return newInfo;
            }

            if (Initialize)
            {
                return newInfo;
            }

            if (newInfo.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return newInfo;
            }

            SetConf(newInfo);
            return newInfo;
        }
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// Copies the scalar settings and merges ExpandInfo into an existing or new object. Each
        /// incoming group is matched by S_GroupName: a match gets its PlanInfo updated and copies
        /// of both index lists, and an unmatched group is added as the same object. Groups missing
        /// from info are kept, and so is their LastBetContent.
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
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }


            foreach (var item in info.ListGroup)
            {
                PlanGroup a = ListGroup.Find(b => b.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.SelectIndex = new List<int>(item.SelectIndex);
                    a.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Holds one group's settings and selections. LastBetContent is not serialized, so it is empty
    /// after a reload and the first longest key is bet again.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案内容
        /// </summary>
        public Struct_PlanGroup PlanInfo { set; get; }
        /// <summary>
        /// 选择的投注项
        /// </summary>
        public List<int> SelectIndex { get; set; }
        /// <summary>
        /// 选择的位置
        /// </summary>
        public List<int> BetLocation { get; set; }
        /// <summary>
        /// 最后一次投注的内容
        /// </summary>
        [XmlIgnore]
        public string LastBetContent { get; set; }
    }
}
