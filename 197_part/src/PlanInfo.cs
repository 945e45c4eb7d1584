/*
 * Implements a PK10 betting plan: it holds the plan settings and a list of PlanGroup entries,
 * which are saved to and loaded from XML, and builds bet strings and stakes for each group.
 * GetBetData creates a Template_GroupAlone once, registers CreateBetContent as its content
 * callback and passes this plan to it. CreateBetContent refreshes the group's win history, then
 * either crosses the group's position and number lists directly or hands them to an AloneBet that
 * keeps its own progress per waiting bet. SetConf(string) deserializes XML and, unless
 * initializing, merges the result into this instance through SetConf(PlanInfo). getMoney picks the
 * stake branch from the combined result of all open groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using Class_tools;
using System.Xml.Serialization;
using OpenForYouyi.Template;

namespace 号码位置切换投注
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf, so the backing field only
                // ever holds the latest control and callers never share one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// XmlIgnore keeps these fixed plan descriptors out of the XML that GetConf produces.
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{EC68BF66-413C-46C4-BF68-217FC566911A}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "号码位置切换投注"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.单纯投注; }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        public int S_MonitorGameIndex { set; get; }
        public PlanExpandInfo ExpandInfo { set; get; }

        /// <summary>
        /// XmlSerializer writes the public read/write members here, such as S_Index, ListGroup and
        /// ExpandInfo, and skips every XmlIgnore member.
        /// </summary>
        public string GetConf()
        {

            string res = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return res;
        }

        /// <summary>
        /// Merges another plan into this one instead of replacing it: scalars are copied,
        /// ExpandInfo is merged through SetInfo into the existing object or a new one, and groups
        /// are matched by S_GroupName. Groups that exist only in this plan are kept.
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
            
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            foreach (var item in info.ListGroup)
            {
                // Find returns the first match, so when two groups share a name only the first one
                // is updated.
                var plangroup = this.ListGroup.Find((PlanGroup a) => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (plangroup != null)
                {
                    plangroup.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    plangroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    plangroup.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    plangroup.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    plangroup.betNum.SetConf(item.betNum, false);
                    plangroup.BetLocation.SetConf(item.BetLocation, false);
                }
                else
                {
                    // The incoming group object is added as is, so this plan and info share that
                    // instance afterwards.
                    this.ListGroup.Add(item);
                }
            }
        }


        /// <summary>
        /// The deserialized plan is returned on every path; this instance changes only when
        /// Initialize is false and deserialization gave a non-null result.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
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
            this.SetConf(info);
            return info;
        }


        private string _S_Index = null;
        public string S_Index
        {
            get
            {
                // A null or whitespace value reads as a fixed default, and XmlSerializer uses this
                // getter, so the default is what gets saved.
                if (string.IsNullOrWhiteSpace(_S_Index))
                {
                    return "方案610_A";
                }
                return _S_Index;
            }
            set { _S_Index = value; }
        }

        public BetPlanMode S_PlanMode { set; get; }

        public QiQiGunConf S_QQGconf { set; get; }

        public double S_GetMoneyEnd { set; get; }

        public double S_LostMoneyEnd { set; get; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list on each read: adding or removing entries does not touch
            // ListGroup, but the group objects are shared. A null ListGroup gives an empty list.
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup { set; get; }

        [XmlIgnore]
        GameTools Tools_ { set; get; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first use and never serialized.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
            
        }

        /// <summary>
        /// Overwritten at the start of every CreateBetContent call, so its initial value matters
        /// only before the first call.
        /// </summary>
        private BetPlanMode planMode = BetPlanMode.投注AB计划;

        /// <summary>
        /// Private, so XmlSerializer ignores it; GetBetData creates it once and reuses it.
        /// </summary>
        private Template_GroupAlone TemplatePlan { set; get; }


        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 投注文本转换
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="itemGroup_"></param>
        /// <returns>返回空时不投注</returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            // A group of any other IPlanGroup type throws InvalidCastException here.
            PlanGroup itemGroup = (PlanGroup)itemGroup_;
            List<string> betList = new List<string>();
            string functionSimpleName = "创建投注内容";

            // The working mode follows the current S_PlanMode setting on every call; any mode other
            // than 投注线 is treated as 投注AB计划.
            if (this.S_PlanMode == BetPlanMode.投注线)
            {
                this.planMode = BetPlanMode.投注线;
            }
            else
            {
                this.planMode = BetPlanMode.投注AB计划;
            }

            //刷新盈赢数据
            var historyWinLog = itemGroup.PlanInfo.HistoryWinLog;

            // The history log is passed by ref and written back to the group only on success. On
            // failure the method logs and returns null, which means no bet for this group.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem,
                itemGroup.PlanInfo, ref historyWinLog, 2, true, SortOrder.Descending) == false)
            {
                Tu_System.log(LogRank.注意, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", functionSimpleName);

                return null;
            }
            itemGroup.PlanInfo.HistoryWinLog = historyWinLog;

            //投注内容
            if (planMode == BetPlanMode.投注AB计划)
            {
                // AB mode forms the cross product of positions and numbers, with positions in the
                // outer loop. For example, positions [1,3] and numbers [5,7] give four strings in
                // this order: position 1 with 5, position 1 with 7, position 3 with 5, position 3
                // with 7, each position written by its name from GetLocationChinese.
                List<int> contentList = Tu_string.ObjectToListInt(itemGroup.betNum.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                List<int> locaIndexList = Tu_string.ObjectToListInt(itemGroup.BetLocation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                
                foreach (var locationIndex in locaIndexList)
                {
                    string locationStr = GameTools.GetLocationChinese(this.S_GameType, locationIndex);
                    contentList.ForEach(a => betList.Add(locationStr + " " + a));
                }
                return betList;
            }
            else if(planMode == BetPlanMode.投注线)
            {
                // These locals refer to the group's own objects, since they are later read back
                // with the as operator, which requires reference types. The two GetDisposeLoation
                // calls run only for their effect on that state; their results are not used.
                Struct_InWinContentCutMode numContent = itemGroup.betNum;
                Struct_InWinContentCutMode locaContent = itemGroup.BetLocation;
                numContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
                locaContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);

                // The AloneBet and its callbacks are created once per group, so the lambdas keep
                // the numContent and locaContent objects from the first call in this mode.
                if (itemGroup.Alone == null)
                {
                    itemGroup.Alone = new AloneBet();
                    // Each waiting bet receives its own copy of the group's BetMoney, plus a Parm
                    // holding the number and position state and isNew set to true.
                    itemGroup.Alone.OnNeedWaitBet = p=> {//让外部添加 AloneBetWaitBet实例
                        var parm = new Dictionary<string, object>();
                        parm.Add("betNum", numContent);
                        parm.Add("betLocation", locaContent);
                        parm.Add("isNew", true);
                        itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet() { BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true), Parm = parm });
                    };
                    // Loads fresh objects from the ones stored in Parm. A new bet starts from
                    // CutContent[0] for both lists; later calls advance with the waiting bet's
                    // LastIsWin. The new objects are then stored back with isNew set to false, so
                    // the next call continues from the advanced state.
                    itemGroup.Alone.OnNeedCreate = (a, p) =>
                    {
                        List<string> res = new List<string>();
                        var numContentNew = new Struct_InWinContentCutMode();
                        var locaContentNew = new Struct_InWinContentCutMode();

                        bool isNew = Tu_string.TryParseBool(a.Parm["isNew"], false);
                        numContentNew.SetConf(a.Parm["betNum"] as Struct_InWinContentCutMode, true);
                        locaContentNew.SetConf(a.Parm["betLocation"] as Struct_InWinContentCutMode, true);
                        string content = "";
                        string locationStr = "";
                        if (isNew)
                        {
                            content = numContentNew.CutContent[0];
                            locationStr = locaContentNew.CutContent[0];
                        }
                        else
                        {
                            content = numContentNew.GetDisposeLoation(a.LastIsWin, p.GameIndex);
                            locationStr = locaContentNew.GetDisposeLoation(a.LastIsWin, p.GameIndex);
                        }
                        foreach (var locationIndex in Tu_string.ObjectToListInt(locationStr))
                        {
                            string locationStrx = GameTools.GetLocationChinese(this.S_GameType, locationIndex);
                            Tu_string.ObjectToListInt(content).ForEach(b => res.Add(locationStrx + " " + b));
                        }

                        a.Parm["isNew"] = false;
                        a.Parm["betNum"] = numContentNew;
                        a.Parm["betLocation"] = locaContentNew;

                        return res;
                    };
                }
                betList = itemGroup.Alone.StartBet(S_GameType, this, itemGroup,planItem);
                // After StartBet the group's own position and number state is reset, while each
                // waiting bet keeps its progress in its Parm copies.
                itemGroup.BetLocation.ResetContent();
                itemGroup.betNum.ResetContent();

                return betList;
            }
            else
            {
                return betList;
            }
           
        }

        /// <summary>
        /// 获取投注金额
        /// </summary>
        /// <returns></returns>
        public double getMoney(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            // Sums MarkMoneySum from the last winning report of every open group. A total of zero
            // or more, including the case with no open groups, takes the true branch of
            // BetMoney.GetDisposeLoation; a negative total takes the false branch. For example,
            // open groups at 30 and -50 give -20, so false is used.
            PlanGroup itemGroup = (PlanGroup)itemGroup_;
            double ritn = 0;
            double marksums = 0;
            foreach (var item in this.R_PlanGroupList)
            {
                if (item.PlanInfo.S_OpenState == true)
                {
                    marksums += item.PlanInfo.O_LastWinningReport.MarkMoneySum;
                }
                
            }
            if (marksums >= 0)
            {
                ritn = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(true,planItem.GameIndex), false);
            }
            else
            {
                ritn = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(false, planItem.GameIndex), false);
            }


            return ritn;
        }

        /// <summary>
        /// Shows a message box and always returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }


        public bool S_OpenState { set; get; }
        [XmlIgnore]
        public bool WinningStop { set; get; }
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { set; get; }
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { set; get; }


        /// <summary>
        /// 重置投注注码
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets each group's BetMoney progression; the return value is always 0.
            double ss = 0;
            foreach (var plan in ListGroup)
            {
                plan.PlanInfo.BetMoney.ResetContent();
            }
            return ss;
        }

        public List<GameType> R_SupportGame
        {
            // A new list containing only PK10 is built on each read.
            get { return new List<GameType>() { GameType.PK10 }; }
        }

        /// <summary>
        /// Serialized with the plan; it selects the position names and the history lookup used in
        /// CreateBetContent.
        /// </summary>
        public GameType S_GameType { set; get; }
    }

    /// <summary>
    /// XmlSerializer does not use this attribute; XML output comes from the public members, and
    /// XmlIgnore excludes StopCreate and Alone.
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 计划本身的信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { set; get; }

        /// <summary>
        /// 内部编码
        /// </summary>
        public int GroupIndex { set; get; }

        /// <summary>
        /// 显示编码
        /// </summary>
        public int SelectIndex { set; get; }

        public int betCount = 0;
        /// <summary>
        /// 投注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLocation { set; get; }

        [XmlIgnore]
        public bool StopCreate
        {
            // Forwards to PlanInfo.StopNewCreate. Reads return false and writes are ignored while
            // PlanInfo is null, and XmlIgnore keeps the flag from being written twice.
            get
            {
                if (this.PlanInfo != null)
                {
                    return this.PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                if (this.PlanInfo != null)
                {
                    this.PlanInfo.StopNewCreate = value;
                }
            }
        }
        /// <summary>
        /// 投注N次 = 次数
        /// </summary>
        public int betNperiod { set; get; }

        /// <summary>
        /// 投注数字
        /// </summary>
        public Struct_InWinContentCutMode betNum { set; get; }
        /// <summary>
        /// 王牌自动不间断投注
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { set; get; }

    }
}
