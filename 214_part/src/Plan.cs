/*
 * Builds bet content and stakes for a pk10-style plan where each group watches one position, ranks
 * the numbers seen there and bets the numbers at ranks chosen by its coldHotRank setting. PlanInfo
 * keeps the settings, saves them as XML in GetConf, and merges them into the live instance in
 * SetConf, matching groups by name. GetBetData hands a template the CreateBetContent callback. The
 * template calls it for each group, and it refreshes that group's history before turning ranks
 * into entries made of a position name and a number. GetMoney then picks each group's stake from
 * win-count thresholds, using the per-group state that PlanGroup carries from one round to the
 * next.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.Plan_Demo;
using OpenForYouyi.StructY;
using Class_tools;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi.Template;
using System.Linq;

namespace 冷热排名切换投注
{
    /// <summary>
    /// Plan object the host drives through IPlanBet; its public read-write properties are what
    /// XmlSerializeObject writes in GetConf.
    /// </summary>
    public class PlanInfo : IPlanBet
    {

        #region IPlanBet 成员
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a fresh UC_PlanConf, initialised for pk10, and overwrites
                // UC_Control_.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        public string R_PlanGUID
        {
            get { return "{EFD4FB03-3BB9-494B-AE7E-202A71D63B0B}"; }
        }

        /// <summary>
        /// SetConf(string, bool) compares this name with the deserialized plan's name to refuse
        /// settings from other plans, so changing it makes previously saved settings rejected.
        /// </summary>
        public string R_PlanName
        {
            get { return "冷热排名切换投注"; }
        }

        public string R_Versions
        {
            get { return "1.0"; }
        }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取全部设置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // CreateBetContent forces S_PlanMode to 常规投注 and keeps the real choice in the private
            // planMode, which XmlSerializer does not write; for saving, S_PlanMode is set to 多组单号
            // when planMode holds it, then restored after serializing.
            var mode = S_PlanMode;
            if (planMode == BetPlanMode.多组单号)
            {
                S_PlanMode = planMode;
            }
            string conf = Class_Serialize.XmlSerializeObject(this);
            S_PlanMode = mode;
            return conf;
        }

        /// <summary>
        /// 设置设置信息
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            // planMode is reset so the next CreateBetContent derives it again from the S_PlanMode
            // just copied.
            this.planMode = BetPlanMode.常规投注;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            this.Reset = info.Reset;
            this.noChange = info.noChange;
            // SameCutMoney is copied only when the source carries an ExpandInfo, as in the block above.
            if (ExpandInfo == null)
            {
                ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
                ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;

            // Groups are merged by S_GroupName: a match receives the incoming settings, position,
            // rank, lookup list, stake and index; an unmatched incoming group is added as the same
            // object; groups absent from info are kept. info.ListGroup must not be null.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            foreach (var item in info.ListGroup)
            {
                var year = ListGroup.Find((a) => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (year != null)
                {
                    year.PlanInfo.SetConf(item.PlanInfo);
                    year.SelectLocation = item.SelectLocation;
                    year.coldHotRank.SetConf(item.coldHotRank, false);
                  

                   
                    // A new list is made, so later edits to the incoming group's list do not reach
                    // this group.
                    year.OpenNumToFindNum = new List<LoationInfo>(item.OpenNumToFindNum);
                    year.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);

                    year.GroupIndex = item.GroupIndex;

                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置方案设置
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // A null deserialization result is returned unchanged. With Initialize true, the
            // parsed plan is returned without checks or copying; otherwise a plan-name mismatch
            // shows a message and returns the parsed plan without applying it.
            PlanInfo temp = new PlanInfo();
            temp = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, temp);

            if (temp == null)
            {
                return temp;
            }

            if (Initialize)
            {
                return temp;
            }
            if (temp.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return temp;
            }
            this.SetConf(temp);
            return temp;
        }

        string S_Index_;
        public string S_Index
        {
            get
            {
                // A blank or whitespace S_Index reads as the fixed default name, which also
                // prefixes promptKey in CreateBetContent.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案962";
                }
                else
                    return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 投注方式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Builds a new list on every read (empty when ListGroup is null), so adding to the
            // result does not change ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();

                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { set; get; }

        GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first access and reused afterwards.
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

        Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and wired to CreateBetContent; it then calls back for
            // each group while building the bet dictionary.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);

        }
        /// <summary>
        ///  每个组需要创建投注号码，请将创建的号码以“位置 号码” 加入到newBetContent中，并删除上期投注的内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns>返回创建的投注号码</returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var promptKey = S_Index + "取指定位置号码";
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> newBetContent = new List<string>();
            #region!!!!!!!!!!!!!!!!!!!!非常规投注实现方式!!!!!!!!!!!!!!!!!!!!!!!!!!
            // Once 多组单号 has been seen, planMode keeps it even after S_PlanMode is forced to 常规投注
            // below.
            if (S_PlanMode == BetPlanMode.多组单号)
            {
                this.planMode = BetPlanMode.多组单号;
            }
            // The mode choice is moved into the private planMode and S_PlanMode is forced to 常规投注,
            // so the host template always runs the regular path while this method still branches
            // on planMode. Once 多组单号 has been seen, planMode stays 多组单号 until SetConf applies
            // settings again.
            this.S_PlanMode = BetPlanMode.常规投注;
            var jlist = itemGroup.PlanInfo.HistoryWinLog;

            // Requests up to 100 past draws for this group, ordered descending, into jlist; on
            // failure an error is logged and null is returned for this group.
            if (!Tools.GetInGameIndexLastWinnLog(
                this.S_GameType,
                this.ExpandInfo.UserPort,
                planItem,
                itemGroup.PlanInfo,
                ref jlist,
                100, true, SortOrder.Descending))
            {
                Tu_System.log.Invoke(LogRank.错误, "取期号" + planItem.GameIndex + "前的五十期失败！");
                return null;
            }
            itemGroup.PlanInfo.HistoryWinLog = jlist;

            if (this.planMode == BetPlanMode.常规投注)
            {
                // Collects the distinct numbers at SelectLocation (1-based, hence the -1) in
                // history order, stopping once every number in the game's scope has appeared.
                // Example: if position 3 reads 7, 7, 2, 9… the list starts [7, 2, 9], so rank 1
                // maps to 7.
                List<int> colHotContentS = new List<int>();
                for (int i = 0; i < itemGroup.PlanInfo.HistoryWinLog.Count; i++)
                {
                    Int32 openNum = itemGroup.PlanInfo.HistoryWinLog[i].GameNum[itemGroup.SelectLocation - 1];
                    if (colHotContentS.Contains(openNum) == false)
                    {
                        colHotContentS.Add(openNum);
                        if (colHotContentS.Count == StaticTools.GetGameScopeNum(this.S_GameType).Count)
                        {
                            break;
                        }
                    }

                }
                string chinaeGameCOde = GameTools.GetLocationChinese(this.S_GameType, itemGroup.SelectLocation);


                // The rank setting returns a string of 1-based rank indexes, depending on the last
                // result and game index; each must lie between 1 and the number of distinct values
                // found.
                var dis = itemGroup.coldHotRank.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);

                foreach (var h in Tu_string.ObjectToListInt(dis))
                {
                    int hh = colHotContentS[h - 1];


                    //目标：寻找3号 之后，投注项：第三名 3 第八名 3 
                    newBetContent.Add(chinaeGameCOde + " " + hh);



                }


            }
            #endregion
            #region 多组单号
            else if (this.planMode == BetPlanMode.多组单号)
            {
                // The group's AloneBet is created once and its callbacks attached; itemRank is the
                // group's own coldHotRank object, captured by reference.
                var itemRank = itemGroup.coldHotRank;
                var chooleNum = itemGroup.coldHotRank.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
                if (itemGroup.Alone == null)
                {
                    itemGroup.Alone = new AloneBet();
                    // Queues a waiting bet with a copy of the group's stake and a parameter
                    // dictionary holding the rank object and isNew = true.
                    itemGroup.Alone.OnNeedWaitBet = (p) =>
                    {
                        Dictionary<string, object> dicparm = new Dictionary<string, object>();
                        dicparm.Add("coldRank", itemRank);
                        dicparm.Add("isNew", true);
                        itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet()
                        {
                            BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true),
                            Parm = dicparm
                        });
                    };

                    itemGroup.Alone.OnNeedCreate = (a, p) =>
                    {
                        // The number ranking is rebuilt from the history as it stands when the
                        // callback runs, not when the waiting bet was queued.
                        List<int> colHotContentS = new List<int>();
                        for (int i = 0; i < itemGroup.PlanInfo.HistoryWinLog.Count; i++)
                        {
                            Int32 openNum = itemGroup.PlanInfo.HistoryWinLog[i].GameNum[itemGroup.SelectLocation - 1];
                            if (colHotContentS.Contains(openNum) == false)
                            {
                                colHotContentS.Add(openNum);
                                if (colHotContentS.Count == StaticTools.GetGameScopeNum(this.S_GameType).Count)
                                {
                                    break;
                                }
                            }

                        }

                        List<string> aNewBetContent = new List<string>();
                        var aitemRank = new Struct_InWinContentCutMode();
                        // Each waiting bet works on a copy of its rank setting, so advancing it
                        // does not move the group's coldHotRank or other waiting bets.
                        aitemRank.SetConf((a.Parm as Dictionary<string, object>)["coldRank"] as Struct_InWinContentCutMode, true);

                        var isnew = Tu_string.TryParseBool((a.Parm as Dictionary<string, object>)["isNew"], false);
                        var achooleNum = "";
                        // A new waiting bet takes the first CutContent entry; later calls advance
                        // the copy from that bet's own last result and the current game index.
                        if (isnew)
                        {
                            achooleNum = aitemRank.CutContent[0];
                        }
                        else
                        {
                            achooleNum = aitemRank.GetDisposeLoation(a.LastIsWin ,p.GameIndex);
                        }

                        string achinaeGameCOde = GameTools.GetLocationChinese(this.S_GameType, itemGroup.SelectLocation);

                        foreach (var h in Tu_string.ObjectToListInt(achooleNum))
                        {
                            int hh = colHotContentS[h - 1];

                            //目标：寻找3号 之后，投注项：第三名 3 第八名 3 
                            aNewBetContent.Add(achinaeGameCOde + " " + hh);



                        }


                        (a.Parm as Dictionary<string, object>)["isNew"] = false;
                        (a.Parm as Dictionary<string, object>)["openNum"] = colHotContentS;
                        (a.Parm as Dictionary<string, object>)["coldRank"] = aitemRank;

                        return aNewBetContent;
                    };
                }

                // StartBet supplies this group's content; afterwards the group's coldHotRank is
                // reset, while waiting bets keep the copies they already hold.
                var newAloneContent = itemGroup.Alone.StartBet(S_GameType, this, itemGroup, planItem);

                itemGroup.coldHotRank.ResetContent();


                return newAloneContent;



            }//!多组单号
            #endregion

            return newBetContent;
        }


        /// <summary>
        /// 获取当前组的投注金额，该金额已经根据翻倍方式计算好了
        /// </summary>
        /// <param name="planItem">方案的最新记录</param>
        /// <param name="group">当前投注的组</param>
        /// <returns></returns>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;

            // No stake when the group has no previous bet content; lastBetContent must not be
            // null.
            if (itemGroup.lastBetContent.Count == 0)
            {
                return 0;
            }

            double aGetBetMoney = 0;

            // The first stake for a group (betCount 1) comes from the stake setting with the false
            // argument, whatever the win count.
            if (itemGroup.betCount == 1)
            {
                aGetBetMoney = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(false, planItem.GameIndex), false);
                itemGroup.lastBetMoney = aGetBetMoney;
                itemGroup.betCount++;
                return aGetBetMoney;

            }


            // Later stakes follow the win count: below noChange the stake comes from the false
            // call, from noChange up to below Reset the last stake is repeated, and at Reset or
            // above it comes from the true call. Example with noChange 2 and Reset 5: counts 1, 3
            // and 6 take those three paths.
            var wincount = planItem.WinningReport.WinnNumSum;

            if (wincount < noChange) //小于就单注
            {
                aGetBetMoney = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(false, planItem.GameIndex), false);
            }

            if (wincount >= noChange && wincount < Reset)
            {
                aGetBetMoney = itemGroup.lastBetMoney;
            }

            // The three tests are independent; if noChange exceeds Reset, a count between them
            // runs both stake calls and keeps the true result.
            if (!(wincount < Reset))
            {
                aGetBetMoney = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(true, planItem.GameIndex), false);
            }




            // The chosen stake is remembered for the repeat case, and the count moves past the
            // first-bet path.
            itemGroup.lastBetMoney = aGetBetMoney;
            itemGroup.betCount++;


            return aGetBetMoney;
        }

        /// <summary>
        /// 获出帮助内容
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows the usage text in a message box and returns an empty string.
            MessageBox.Show("指定一个名次,投注目标号码就是该名次出现的号码,然后设置条件出现某号码寻找指定号码出现的位置,然后将目标号码投注到该位置上..\r\n 比如上期 开出10,1,2,8,3,7,5,9,4,6 设定条件 第一名 开出号码10 寻找2,8,4  哪么会投注:第三名10,第四名10,第九名10");
            return "";
        }

        public bool S_OpenState { get; set; }

        /// <summary>
        /// 中奖停止投注
        /// </summary>
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        string O_LastBetDataResultGameIndex { get; set; }



        /// <summary>
        /// 重置方案已经投注金额，系统在添加方案后会调用，可在这里重置已经投注的金额，当重置成功时系统自动清除方案的历史记录
        /// </summary>
        public double ResetBetMoney()
        {
            double alldoubleSum = 0;

            // Resets each group's stake progression; the return value is always 0. ListGroup must
            // not be null.
            foreach (var yea in this.ListGroup)
            {
                yea.PlanInfo.BetMoney.ResetContent();
            }

            return alldoubleSum;
        }

        public BetPlanType R_PlanType
        {
            get { return BetPlanType.多组投注; }
        }

        public List<GameType> R_SupportGame
        {
            get
            {
                // Builds a new list on every read.
                return new List<GameType>() { GameType.pk10, GameType.xyft, GameType.bjsc };
            }
        }
        I_UC_control UC_Control_;
        public GameType S_GameType { get; set; }



        #endregion



        /// <summary>
        /// Win-count thresholds read by GetMoney and copied by SetConf; the stake is repeated when
        /// noChange ≤ wins &lt; Reset.
        /// </summary>
        public int noChange { get; set; }
        public int Reset { get; set; }
        /// <summary>
        /// Private, so XmlSerializer skips it; GetConf copies it into S_PlanMode when saving.
        /// </summary>
        BetPlanMode planMode = BetPlanMode.常规投注;


    }



    /// <summary>
    /// 组定义
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { set; get; }


        /// <summary>
        /// 系统为本组分配的编号，该编号可做为本组在方案中的独立标识符，与组名不同，用户可以修改组名，但组编号不会变动
        /// </summary>
        public int GroupIndex { set; get; }


        /// <summary>
        /// 监控号码和需要寻找的号码对照
        /// </summary>
        public List<LoationInfo> OpenNumToFindNum { set; get; }


        /// <summary>
        /// 1-based position watched and bet on; CreateBetContent subtracts 1 to index GameNum.
        /// </summary>
        public int SelectLocation { set; get; }

        /// <summary>
        /// 存上一次投注金额
        /// </summary>
        public double lastBetMoney { set; get; }

        /// <summary>
        /// 上一次投注的内容
        /// </summary>
        public List<string> lastBetContent { set; get; }

        /// <summary>
        /// 投注的位置
        /// </summary>
        public List<int> betLocation { set; get; }

        /// <summary>
        /// 冷热数据选择
        /// </summary>
        public Struct_InWinContentCutMode coldHotRank { set; get; }


        /// <summary>
        /// 单独投注
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }

        /// <summary>
        /// Starts at 1 so the first GetMoney call takes the first-bet path; SetConf does not copy
        /// it, so a merged group keeps its own count.
        /// </summary>
        public int betCount = 1;
    }


    /// <summary>
    /// 寻找info
    /// </summary>
    public class LoationInfo
    {
        /// <summary>
        /// 开启状态
        /// </summary>
        public bool OpenState { get; set; }
        /// <summary>
        /// 开号
        /// </summary>
        public int openNum { get; set; }
        /// <summary>
        /// 寻找的号码
        /// </summary>
        public List<int> FindNums { get; set; }
        /// <summary>
        /// 投注位置
        /// </summary>
        public List<int> betLocation { get; set; }


    }


}
