/*
 * Defines a single-selection streak betting plan for the pk10 game that lets one fixed stake
 * schedule follow whichever position has the longest run of a chosen result type. GetBetData hands
 * work to a lazily created Template_GroupAlone, which calls CreateBetContent back for each
 * PlanGroup. That callback refreshes the group's recent draw history and counts, for each selected
 * position, how many consecutive draws matched the group's StType. It bets only when exactly one
 * position has the top count, taking the amount from the current stage of BetMoney. The SetConf
 * overloads restore settings from the XML produced by GetConf and merge groups into this instance
 * by group name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi.Template;

namespace _164_单独长龙阶段金额
{
    /// <summary>
    /// Holds the plan's settings, its groups and the shared stage-money list. Settings are
    /// persisted through XmlSerializer, so every public read/write property without XmlIgnore
    /// becomes part of the saved configuration.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region IPlanBet 成员
        private I_UC_control UC_Control_;
        /// <summary>
        /// A new UC_PlanConf is created and initialized for pk10 on every read, so each access
        /// yields a fresh control and the field only holds the latest one.
        /// </summary>
        public I_UC_control UC_Control { get { UC_Control_ = new UC_PlanConf(); UC_Control_.initialize(GameType.Game_pk10); return UC_Control_; } }

        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.Game_pk10 }; } }

        GameType gameType;
        public GameType S_GameType { get { return gameType; } set { gameType = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get { return "{61E8F0CC-70FA-447D-A3B5-441A93B2D1B0}"; } }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName { get { return "单独长龙阶段金额"; } }
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.BetGroup; } }
        private string S_Index_ = "164";
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        int monitorGameIndex;
        public int S_MonitorGameIndex { get { return monitorGameIndex; } set { monitorGameIndex = value; } }

        PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo { get { return expandInfo; } set { expandInfo = value; } }
        /// <summary>
        /// Whatever GetConf writes is read back by SetConf(string, bool); members marked XmlIgnore
        /// are left out of it.
        /// </summary>
        public string GetConf() { string res = Class_Serialize.XmlSerializeObject(this); return res; }

        BetPlanMode planMode;
        public BetPlanMode S_PlanMode { get { return planMode; } set { planMode = value; } }

        QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf { get { return qqgConf; } set { qqgConf = value; } }

        double getMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }

        double lostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null ListGroup gives an empty list, and otherwise ToList returns a new list,
                // so callers cannot add or remove groups through this property.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool openState;
        public bool S_OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        bool winningStop;
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }

        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get { return lastBetDataResult; } set { lastBetDataResult = value; } }

        List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }

        GameTools tools;
        GameTools Tools_
        {
            get
            {
                return tools;
            }
            set { tools = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first read; Tools_ is private, so the serializer never writes it.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        List<string> stageMoney;
        /// <summary>
        /// One string per stage, in order. CreateBetContent turns each into a
        /// Struct_InWinContentCutMode whenever a group's BetMoney is null or empty.
        /// </summary>
        public List<string> StageMoney
        {
            get
            {
                return stageMoney;
            }
            set { stageMoney = value; }
        }
        Template_GroupAlone templatePlan;
        Template_GroupAlone TemplatePlan { get { return templatePlan; } set { templatePlan = value; } }

        #endregion
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent, so the template decides
            // which groups to evaluate and when this callback runs.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建投注记录的字符串实现．
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var type = "生产数据";

            PlanGroup itemGroup = (PlanGroup)group;

            var wbJson = itemGroup.Winhistory;
            // The group's previous history goes in by ref with 15 as the requested size. If the
            // helper reports failure, null is returned and the group gets no bet; otherwise the
            // refreshed list is stored back on the group.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref wbJson, 15))
                return null;
            itemGroup.Winhistory = wbJson;

            //依次找到这些位分别的和类型相应的次数
            List<string> betContent = new List<string>();

            var loation = 0;
            
            // Holds one entry per distinct selected position, each starting at 0, to count that
            // position's streak.
            var dic_loation = new Dictionary<int, int>();

            itemGroup.SelectIndex.ForEach(p =>
                                     {
                                         if (!dic_loation.ContainsKey(p))
                                         {
                                             dic_loation.Add(p, 0);
                                         }
                                     });

            // Each history entry is compared in list order, and the count stops at the first
            // mismatch. For example, with StType 大 and entries 大, 大, 小, 大 at a position, that
            // position scores 2.
            foreach (int itemLoation in itemGroup.SelectIndex)
            {
                //计算
                foreach (Struct_WinningLogInfo itemWbr in itemGroup.Winhistory)
                {
                    string tmpBallContent = "";
                    // SelectIndex holds 1-based positions, so position 1 reads GameNum[0].
                    int ballD = itemWbr.GameNum[itemLoation - 1];
                    if (itemGroup.StType == ShuangMianBallType.大 || itemGroup.StType == ShuangMianBallType.小)
                    {
                        tmpBallContent = GameTools.GetBallNumDaXiao(S_GameType, ballD);
                    }
                    else if (itemGroup.StType == ShuangMianBallType.单 || itemGroup.StType == ShuangMianBallType.双)
                    {
                        tmpBallContent = GameTools.GetBallNumDanShuang(ballD);
                    }
                    else if (itemGroup.StType == ShuangMianBallType.龙 || itemGroup.StType == ShuangMianBallType.虎)
                    {
                        // The 龙/虎 outcome for a position is worked out from the whole draw, not
                        // from one ball alone.
                        tmpBallContent = GameTools.GetBallNumLongHu(S_GameType, itemWbr.GameNum, itemLoation);
                    }
                    else
                    {
                        Tu_System.log(LogRank.Error, "[{0}]  注意! 无法识别统计类型:" + itemGroup.StType, type);
                        return null;
                    }
                    // The helper result is converted to simplified Chinese so that it can be
                    // compared with the enum name, which is written in simplified characters.
                    tmpBallContent = Tu_string.ToSimplifiedChinese(tmpBallContent);

                    if (tmpBallContent == itemGroup.StType.ToString())
                    {
                        dic_loation[itemLoation] = dic_loation[itemLoation] + 1;
                    }
                    else
                        break;
                }

            }

            // A bet is made only when one position holds the top count. For example, scores {1:2,
            // 3:4, 5:4} tie at 4, so nothing is added and an empty list is returned. Scores {1:2,
            // 3:4, 5:1} pick position 3.
            int maxApper = dic_loation.Max(a => a.Value);
            var tmpResult = dic_loation.Where(a => a.Value == maxApper);
            if (tmpResult.Count() == 1)
            {
                int loactionResult = tmpResult.First().Key;
                string loactionMsg = GameTools.GetLocationChinese(S_GameType, loation);
                // Builds the stage list from StageMoney on first use or after SetConf cleared it.
                // Each stage cycles through its amounts in order.
                if (itemGroup.BetMoney == null || itemGroup.BetMoney.Count < 1)
                {
                    itemGroup.BetMoney = new List<Struct_InWinContentCutMode>();
                    StageMoney.ForEach(a =>
                    {
                        itemGroup.BetMoney.Add(
                        new Struct_InWinContentCutMode()
                        {
                            CutContent = a.ObjectToListString(),
                            CutMode = GroupCutMode.按顺序切换
                        }
                        );
                    });
                }

                // A loss moves to the next stage only if the group has lost-bet content recorded.
                if (!planItem.LastIsWin)
                {
                    if (itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0)
                    {
                        itemGroup.StageIndex += 1;
                    }
                }

                // Running past the last stage wraps back to stage 0 and resets every stage. For
                // example, with 3 stages, a loss at index 2 gives 3, which becomes 0.
                if (itemGroup.StageIndex >= itemGroup.BetMoney.Count)
                {
                    itemGroup.StageIndex = 0;
                    itemGroup.BetMoney.ForEach(a => a.ResetContent());
                }

                // A win at a stage whose amounts are used up also restarts the schedule from stage
                // 0.
                if (itemGroup.BetMoney[itemGroup.StageIndex].IsCutEnd&&planItem.LastIsWin) 
                {
                    itemGroup.StageIndex = 0;
                    itemGroup.BetMoney.ForEach(a => a.ResetContent());
                }
                
                var itembetContent = itemGroup.BetMoney[itemGroup.StageIndex];

                // GetMoney takes the next amount from the current stage. The amount is then parsed
                // as a double, and the entry is written as the position name, a space, the
                // formatted type, "$" and the amount.
                var itemMoney = itembetContent.GetMoney(this, itemGroup, planItem);

                double tmpMoney = Tu_string.TryParseDouble(itemMoney); ;
                betContent.Add(GameTools.GetLocationChinese(S_GameType, loactionResult) + " " + GameTools.FormatBallNum(S_GameType, itemGroup.StType.ToString()) + "$" + tmpMoney);
            }
            return betContent;
        }

        #region IPlanBase 成员
        /// <summary>
        /// 重置投注金额．
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets each group's own PlanInfo.BetMoney, not the stage list, and always returns 0.
            double resetResult = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return resetResult;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo item = new PlanInfo();
            item = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, item);
            if (item == null)
                return item;

            // With Initialize set, the deserialized object is returned without being applied to
            // this instance.
            if (Initialize)
                return item;

            // A configuration from another plan name shows a message and is returned without being
            // applied.
            if (item.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return item;
            }
            // The settings are copied into this instance, but the returned object is the
            // deserialized one, not this.
            SetConf(item);

            return item;
        }


        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo and created first if this instance has none; a
            // null incoming ExpandInfo leaves the current one as it is.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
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

            // Copies the incoming list so that later changes to either list do not affect the
            // other.
            this.StageMoney = new List<string>(info.StageMoney);
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match is updated in place, and clearing its
                // BetMoney makes CreateBetContent rebuild the stages from the new StageMoney,
                // starting at the first stage's value.
                PlanGroup tempInfo = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (tempInfo != null)
                {
                    tempInfo.PlanInfo.SetConf(item.PlanInfo);
                    tempInfo.SelectIndex = new List<int>(item.SelectIndex);
                    tempInfo.StType = item.StType;
                    //更新界面,这里更新的时候, 是不会实时更新金额的, 默认为第一阶段的值
                    tempInfo.BetMoney = null;
                }
                else
                {
                    // An unmatched incoming group is added by reference. Existing groups that are
                    // missing from info are kept.
                    ListGroup.Add(item);
                }
            }
        }
        #endregion

        #region IPlanBase2 成员

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion
    }

    /// <summary>
    /// Stores one group's selected positions, the result type to track, its stage list, and its
    /// runtime stage pointer and draw history.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo { get { return planInfo; } set { planInfo = value; } }
        List<int> selectIndex;
        public List<int> SelectIndex
        {
            get { return selectIndex; }
            set
            {
                selectIndex = value;
            }
        }
        ShuangMianBallType stType;
        public ShuangMianBallType StType
        {
            get { return stType; }
            set
            {
                stType = value;
            }
        }
        int stageIndex;
        /// <summary>
        /// Not persisted, so a reloaded group starts at stage 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int StageIndex{ get { return stageIndex; } set { stageIndex = value; } }
        List<Struct_InWinContentCutMode> betMoney;
        public List<Struct_InWinContentCutMode> BetMoney
        {
            get
            {
                return betMoney;
            }
            set { betMoney = value; }
        }

        List<Struct_WinningLogInfo> winhistory;
        /// <summary>
        /// Runtime-only cache that CreateBetContent passes back into the history helper on each
        /// call.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get
            {
                return winhistory;
            }
            set { winhistory = value; }
        }
    }
}
