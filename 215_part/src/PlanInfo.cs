/*
 * Turns the latest draw into bet strings. The number drawn at a configured position picks out
 * enabled rules, and each matching rule produces location-plus-number strings. GetBetData hands a
 * template object a callback to CreateBetContent. That method first loads the latest draw into the
 * group's HistoryWinLog, then builds bets either directly (方案模式) or through a per-group AloneBet
 * that holds a trigger number for Nperiod rounds (重新开始模式). Settings round-trip as XML: GetConf
 * serializes this object, and SetConf deserializes it and merges it group by group by group name.
 * The planMode field is state shared by CreateBetContent, GetConf and SetConf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Windows.Forms;
using Class_tools;
using System.Xml.Serialization;
namespace 位置号码开某投某指定规则投注
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds the last control built by UC_Control. The getter replaces it on every read, so
        /// each caller gets a freshly initialized control for 北京赛车_PK拾.
        /// </summary>
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车_PK拾);
                return UC_Control_;
            }
        }


        /// <summary>
        /// Fixed identifier of this plan type.
        /// </summary>
        public string R_PlanGUID
        {
            get { return "{FEABC140-DDAB-4312-A7BA-64A7B43E7DAB}"; }
        }

        /// <summary>
        /// SetConf(string, bool) compares this name to refuse settings saved by a different plan.
        /// </summary>
        public string R_PlanName
        {
            get
            {
                return "位置号码开某投某金额规则投注";
            }
        }

        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        public int S_MonitorGameIndex { get; set; }
       
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// CreateBetContent forces S_PlanMode back to 方案模式 after latching a restart into planMode,
        /// so plain serialization would lose the restart. This writes planMode into S_PlanMode only
        /// for the serialization and then restores the live value.
        /// </summary>
        public string GetConf()
        {
            var mode = S_PlanMode;
            if (planMode == BetPlanMode.重新开始模式)
            {
                S_PlanMode = planMode;
            }
            string xml = Class_Serialize.XmlSerializeObject(this);
            S_PlanMode = mode;
            return xml;
        }

        /// <summary>
        /// Merges a deserialized configuration into this instance. Scalars are copied, and planMode
        /// is reset to 方案模式, so a restart must be requested again through S_PlanMode. Groups are
        /// matched by S_GroupName: a match has its settings copied in place and keeps its AloneBet,
        /// while an unmatched incoming group object is added as it is. Groups missing from info
        /// stay. info.ListGroup is enumerated directly, so it must not be null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                    this.ExpandInfo = new PlanExpandInfo();
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }



            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.planMode = BetPlanMode.方案模式;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            timeNum = info.timeNum;


            if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
            // SameCutMoney is copied only when the incoming configuration carries an ExpandInfo,
            // as in the block above.
            if (info.ExpandInfo != null) ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;


            if (ListGroup == null)
                ListGroup = new List<PlanGroup>();
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup model = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (model != null)
                {
                    model.PlanInfo.SetConf(item.PlanInfo);

                    model.selLocation = item.selLocation;
                    model.selGet = item.selGet;
                    model.betStyle = item.betStyle;
                    model.Nperiod = item.Nperiod;
                    // A new list is built, so this group does not share the list object with the
                    // incoming group, though the LoationInfo items are the same objects.
                    model.OpenNumToFindNum = new List<LoationInfo>(item.OpenNumToFindNum);
                    model.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney,false);
                    model.GroupIndex = item.GroupIndex;
                }
                else
                {


                    ListGroup.Add(item);
                }
            }





        }

        /// <summary>
        /// Returns the deserialized object, not this. If deserialization yields null, null is
        /// returned. With Initialize true, the new instance is returned without touching this. With
        /// a different plan name, a message is shown and the instance is returned unapplied. Only
        /// otherwise are its settings merged into this through SetConf(PlanInfo).
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
                return info;
            if(Initialize)
                return info; 
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
         

            SetConf(info);
            return info;
        }






        #region IPlanBet 成员
        /// <summary>
        /// A blank or whitespace value reads back as 方案968_B, while the stored field keeps whatever
        /// was set.
        /// </summary>
        public string S_Index
        {
            get
            {
                if (string.IsNullOrWhiteSpace(S_Index_))
                    return "方案968_B";
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// Not serialized. Each read returns a new list of ListGroup's items, or an empty list when
        /// ListGroup is null, so adding to the result leaves ListGroup unchanged.
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                    return new List<IPlanGroup>();
            
                return ListGroup.ToList<IPlanGroup>();

            }
        }

        public List<PlanGroup> ListGroup { get; set; }
        GameTools Tools_
        {
            get;
            set;
        }

        /// <summary>
        /// Created on first read and kept; excluded from XML.
        /// </summary>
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

        public double MarkMoney { get; set; }


        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        string S_Index_;

        /// <summary>
        /// The mode CreateBetContent actually runs in. It defaults to 方案模式 and is reset to that
        /// only by SetConf(PlanInfo).
        /// </summary>
        BetPlanMode planMode = BetPlanMode.方案模式;


        /// <summary>
        /// The template is created once and given CreateBetContent as its content callback; later
        /// calls reuse the same template.
        /// </summary>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new OpenForYouyi.Template.delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        ///  此方法由GetBetData事件调用回来
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            // The cast requires the template to pass back one of this plan's PlanGroup objects.
            PlanGroup itemGroup = (PlanGroup)group;
            string parse = S_Index + "取指定位置号码";
            List<string> betList = new List<string>();
            if (S_PlanMode == OpenForYouyi.BetPlanMode.重新开始模式)
            {
                this.planMode = OpenForYouyi.BetPlanMode.重新开始模式;
            }
            // The requested mode is latched into planMode before S_PlanMode is forced back to
            // 方案模式. Once 重新开始模式 has been seen, planMode stays there for every later call until
            // SetConf applies settings again.
            this.S_PlanMode = BetPlanMode.方案模式;


            // The group's history list is passed by ref and written back, requested with a count
            // of 1 and descending order. After success, HistoryWinLog[0] is the draw used below.
            // On failure an error is logged and null is returned without building bets.
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> list = itemGroup.PlanInfo.HistoryWinLog;
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref list, 1, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.Error, "取期号" + planItem.GameIndex + "前的五十期失败！");
                return null;
            }
            itemGroup.PlanInfo.HistoryWinLog = list;

            //方案模式 
            if (this.planMode == OpenForYouyi.BetPlanMode.方案模式)
            {

                // GameNum is 0-based while selLocation is 1-based, so position 1 reads GameNum[0].
                // This number is matched against each rule's openNum.
                int aa = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[itemGroup.selLocation - 1];

                // Every enabled rule whose openNum matches adds its strings to the same list, so
                // several matching rules give a combined bet list.
                foreach (LoationInfo item in itemGroup.OpenNumToFindNum)
                {
                    if (item.openNum == aa && item.OpenState == true)
                    {
                        // 依据位置 bets at the group's own selLocation. With selGet true, FindNums are
                        // 1-based positions, and the numbers bet are what the latest draw shows
                        // there. Otherwise FindNums are bet as numbers directly. Example:
                        // selLocation 1, FindNums {3, 4} and latest draw 10,1,2,8,… give the
                        // location text for position 1 followed by 2, then by 8.
                        if (itemGroup.betStyle.Equals("依据位置"))
                        {
                            string locationStr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, itemGroup.selLocation);
                            if (itemGroup.selGet)
                            {
                                foreach (int i in item.FindNums)
                                {
                                    int aa1 = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[i - 1];
                                    betList.Add(locationStr + " " + aa1);
                                }

                            }
                            else
                            {
                                item.FindNums.ForEach(a => betList.Add(locationStr + " " + a));
                            }

                        }
                        // 依据号码 uses the same numbers but repeats them at each position listed in
                        // the rule's betLocation instead of at selLocation.
                        if (itemGroup.betStyle.Equals("依据号码"))
                        {
                            foreach (int j in item.betLocation)
                            {
                                string locationStr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, j);
                                if (itemGroup.selGet)
                                {
                                    foreach (int i in item.FindNums)
                                    {
                                        int aa1 = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[i - 1];
                                        betList.Add(locationStr + " " + aa1);
                                    }

                                }
                                else
                                {
                                    item.FindNums.ForEach(a => betList.Add(locationStr + " " + a));
                                }
                            }
                        }
                    }

                }
            }
            //重新开始模式
            if (this.planMode == OpenForYouyi.BetPlanMode.重新开始模式)
            {
                // The AloneBet and its two callbacks are made once per group and reused on later
                // calls. Alone is not serialized, so a group restored from XML starts without one.
                if (itemGroup.Alone == null)
                {
                    itemGroup.Alone = new OpenForYouyi.AloneBet();

                    itemGroup.Alone = new OpenForYouyi.AloneBet();
                    // Queues a waiting bet. It stores the current trigger number at selLocation
                    // and betCount 0 in a parameter dictionary, with the result of CopyThisInfo on
                    // the group's BetMoney as its money.
                    itemGroup.Alone.OnNeedWaitBet = new AloneBet.DelegateOnNeedWaitBet((p) =>
                    {
                        int startOpenNum = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[itemGroup.selLocation - 1];
                        Dictionary<string, object> parm = new Dictionary<string, object>();
                        parm.Add("openNum", startOpenNum);
                        parm.Add("betCount", 0);
                        itemGroup.Alone.WaitBetList.Add(new OpenForYouyi.AloneBetWaitBet
                        {
                            BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true),
                            Parm = parm
                        });
                    });


                    // Builds one round of bets for a waiting bet from the trigger kept in its
                    // Parm, using the same rule matching as 方案模式. It then stores the trigger and
                    // the incremented count back, so the next round continues from them.
                    itemGroup.Alone.OnNeedCreate = new AloneBet.DelegateOnNeedCreate((a, p) =>
                    {
                        List<string> res = new List<string>();

                        int betCount = Tu_string.TryParseInt(((Dictionary<string, object>)a.Parm)["betCount"]);
                        int openNum = Tu_string.TryParseInt(((Dictionary<string, object>)a.Parm)["openNum"]);
                        // Once Nperiod periods have been bet on one trigger, the trigger is reset
                        // to the newest drawn number. Until then, the original trigger number is
                        // reused. Example: with Nperiod 3, counts 0, 1 and 2 reuse the trigger and
                        // count 3 takes a new one, which is then held in the same way.
                        if (betCount >= itemGroup.Nperiod)
                        {
                            openNum = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[itemGroup.selLocation - 1];
                            betCount = 0;
                        }


                        foreach (LoationInfo item in itemGroup.OpenNumToFindNum)
                        {
                            if (item.openNum == openNum && item.OpenState == true)
                            {
                                if (itemGroup.betStyle.Equals("依据位置"))
                                {
                                    string locationStr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, itemGroup.selLocation);
                                    if (itemGroup.selGet)
                                    {
                                        foreach (int i in item.FindNums)
                                        {
                                            int aa1 = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[i - 1];
                                            res.Add(locationStr + " " + aa1);
                                        }

                                    }
                                    else
                                    {
                                        item.FindNums.ForEach(b => res.Add(locationStr + " " + b));
                                    }

                                }
                                if (itemGroup.betStyle.Equals("依据号码"))
                                {
                                    foreach (int j in item.betLocation)
                                    {
                                        string locationStr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, j);
                                        if (itemGroup.selGet)
                                        {
                                            foreach (int i in item.FindNums)
                                            {
                                                int aa1 = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[i - 1];
                                                res.Add(locationStr + " " + aa1);
                                            }

                                        }
                                        else
                                        {
                                            item.FindNums.ForEach(b => res.Add(locationStr + " " + b));
                                        }
                                    }
                                }
                            }

                        }

                        ((Dictionary<string, object>)a.Parm)["openNum"] = openNum;
                        ((Dictionary<string, object>)a.Parm)["betCount"] = betCount + 1;
                        return res;
                    });
                }
                // In this mode the whole bet list comes from StartBet.
                betList = itemGroup.Alone.StartBet(this.S_GameType, this, itemGroup, planItem);
            }

            return betList;
        }
        #endregion
        /// <summary>
        /// Shows the rule description in a message box and always returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("指定一个名次,投注目标号码就是该名次出现的号码,然后设置条件出现某号码寻找指定号码出现的位置,然后将目标号码投注到该位置上..\r\n 比如上期 开出10,1,2,8,3,7,5,9,4,6 设定条件 第一名 开出号码10 寻找2,8,4  哪么会投注:第三名10,第四名10,第九名10");
            return "";

        }

        public bool S_OpenState { get; set; }
        public bool WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }
        string O_LastBetDataResultGameIndex
        {
            get;
            set;
        }
        /// <summary>
        /// Resets the BetMoney content of each group in ListGroup, which must not be null. The
        /// returned amount is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double resMoney = 0;

            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return resMoney;
        }

        /// <summary>
        /// Fixed plan type 和值.
        /// </summary>
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return OpenForYouyi.BetPlanType.和值; }
        }




        /// <summary>
        /// A new list of the three supported games is built on each read.
        /// </summary>
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                return new List<OpenForYouyi.GameType>
                {
                    GameType.北京赛车_PK拾,//北京赛车
                    GameType.三分快3,//3分快3
                    GameType.香港六合彩,
                };
            }
        }

        public OpenForYouyi.GameType S_GameType
        {
            get;
            set;
        }

        public int noChange { get; set; }

        public int Reset { get; set; }

        public double timeNum { get; set; }
    }


    /// <summary>
    /// 每个方案拥有多少组  
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        public int betCount = 1;


        /// <summary>
        /// Carries the group name that SetConf matches on, the bet money, and HistoryWinLog, which
        /// CreateBetContent refreshes on each round.
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        public int GroupIndex
        {
            get;
            set;
        }


        public List<LoationInfo> OpenNumToFindNum { get; set; }
        /// <summary>
        /// 1-based position whose drawn number is compared with each rule's openNum.
        /// </summary>
        public int selLocation { get; set; }
        public OpenForYouyi.StructY.Struct_InWinContentCutMode nowMoney { get; set; }
        /// <summary>
        /// Compared exactly with 依据位置 and 依据号码; any other value produces no bets.
        /// </summary>
        public string betStyle { get; set; }
        /// <summary>
        /// Number of rounds a restart-mode trigger is held before the newest drawn number replaces
        /// it.
        /// </summary>
        public int Nperiod { get; set; }
        /// <summary>
        /// True: FindNums are positions read from the latest draw. False: FindNums are bet as
        /// numbers directly.
        /// </summary>
        public bool selGet { get; set; }
        [XmlIgnore]
        public AloneBet Alone { get; set; }
    }

    public class LoationInfo
    {

        /// <summary>
        /// Only rules with OpenState true take part in matching.
        /// </summary>
        public bool OpenState { get; set; }

        /// <summary>
        /// Compared with the number drawn at the group's selLocation, or with the held trigger in
        /// restart mode.
        /// </summary>
        public int openNum { get; set; }
        /// <summary>
        /// Either 1-based positions or literal numbers, depending on the group's selGet.
        /// </summary>
        public List<int> FindNums { get; set; }

        /// <summary>
        /// 1-based positions bet on when the group's betStyle is 依据号码.
        /// </summary>
        public List<int> betLocation { get; set; }
        public string betType { get; set; }
    }
}
