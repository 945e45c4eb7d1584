/*
 * Runs a pk10 betting plan made of several position groups, where each group steps through a list
 * of stage amounts. GetBetData creates a Template_GroupAlone on first use and passes it
 * CreateBetContent as a callback. For each group, that callback moves StageIndex forward or back
 * to zero according to the last result, then writes one bet line for each chosen position and
 * derived number. StageMoney is the list shared by all groups: each group builds its own BetMoney
 * from it on first use, and SetConf clears BetMoney so it is built again from the merged
 * StageMoney.
 */
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _223_位置投注_阶段金额
{
    public class PlanInfo : IPlanBet
    {
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Every read creates and initialises a new UC_PlanConf for pk10 and replaces the
                // stored control, so callers never get back an earlier instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // A new list is built on every read, so changing it leaves the plan unchanged.
            get { return new List<GameType>() { GameType.pk10 }; }
        }


        GameType gameType;
        //数据源,使用XML序列化保存,对应计划接口的公开属性
        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{5E0B8F72-DD37-4DC5-9814-69206CC2F949}"; }
        }


        [XmlIgnore]
        public string R_PlanName
        {
            get { return "位置投注_阶段金额"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.多组方案; }
        }

        private string S_Index_ = "223";
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }



        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        int monitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }


        PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }

        public string GetConf()
        {
            // Members marked XmlIgnore, such as StageIndex, WinningStop, the last bet results and
            // Tools, are left out of the saved text, so they start fresh after SetConf loads it.
            string s = Class_Serialize.XmlSerializeObject(this);
            return s;
        }

        BetPlanMode planMode;
        public BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }

        QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }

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



        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null group list gives an empty list. Otherwise the caller gets a copy typed as
                // IPlanGroup, so adding or removing items does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool openState;
        public bool S_OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        bool winningStop = false;
        [XmlIgnore]
        public bool WinningStop { get { return winningStop; } set { winningStop = value; } }


        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }



        public List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }
        GameTools tools;
        GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Tools is created on first read because the backing property is private and is
                // never set by deserialization.
                if (Tools_ == null) Tools_ = new GameTools();
                return Tools_;
            }
        }

        /// <summary>
        /// 生成投注次列表
        /// </summary>
        /// <param name="planItem"></param>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {

            // The template and its callback are created once and reused on later calls. The
            // template calls CreateBetContent for each group with the same plan item.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        List<PlanGroup> listGroup;
        List<string> stageMoney;

        public List<String> StageMoney
        {
            get { return stageMoney; }
            set { stageMoney = value; }
        }

        /// <summary>
        /// Builds one group's bet lines and, as it goes, moves that group's place in the stage
        /// list. It reads and changes StageIndex and BetMoney on the group, so calling it twice for
        /// the same draw moves the stage twice.
        /// </summary>
        List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {

            var itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            // An empty or missing BetMoney is built again from StageMoney, one entry per stage
            // amount, each cut position by position. For example, a StageMoney of "1","2","4"
            // gives three stages.
            if (itemGroup.BetMoney == null || itemGroup.BetMoney.Count < 1)
            {
                itemGroup.BetMoney = new List<Struct_InWinContentCutMode>();
                StageMoney.ForEach(a => itemGroup.BetMoney.Add(new Struct_InWinContentCutMode() { CutContent = Tu_string.ObjectToListString(a), CutMode = GroupCutMode.逐位切牌 }));
            }

            if (!planItem.LastIsWin)
            {
                // A loss moves to the next stage only when the group's lost-bet content has items,
                // so a group that placed no bet keeps its stage.
                if (itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0)
                {
                    itemGroup.StageIndex++;
                }
            }
            // Moving past the last stage goes back to the first stage and resets every stage. For
            // example, a loss at index 2 of three stages gives index 3, which becomes 0.
            if (itemGroup.StageIndex >= itemGroup.BetMoney.Count)
            {
                itemGroup.StageIndex = 0;
                itemGroup.BetMoney.ForEach(a => a.ResetContent());
            }
            // A win while the current stage's content is used up also goes back to stage 0 and
            // resets all stages. A win with content still left keeps the current stage.
            if (itemGroup.BetMoney[itemGroup.StageIndex].IsCutEnd && planItem.LastIsWin)
            {
                itemGroup.StageIndex = 0;
                itemGroup.BetMoney.ForEach(a => a.ResetContent());
            }

            // GetMoney can depend on this plan, the group and the item, and the text it returns is
            // turned into the double placed after the "$".
            var betMoney = Tu_string.TryParseDouble(itemGroup.BetMoney[itemGroup.StageIndex].GetMoney(this, itemGroup, planItem), false);
            // The numbers come from the draw's winning numbers at the group's SelectIndex
            // positions.
            var betNums = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.SelectIndex);
            // Writes one line for each bet position and each number in the form "position
            // number$amount". For example, 2 positions and 3 numbers give 6 lines.
            itemGroup.BetLoation.ForEach(l =>
            {
                var loationStr = GameTools.GetLocationChinese(this.S_GameType, l);
                betNums.ForEach(a =>
                {

                    betList.Add(loationStr + " " + a + "$" + betMoney);
                });
            });
            return betList;
        }

        /// <summary>
        /// 重置所有方案的现金压力控制
        /// </summary>
        /// <returns>总回补金额</returns>
        public double ResetBetMoney()
        {
            var result = 0d;
            foreach (var item in ListGroup)
            {
                // Each item calls ResetContent on the BetMoney held in its Struct_PlanGroup, which
                // is separate from the stage list BetMoney in PlanGroup.
                item.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }

        /// <summary>
        /// 多组方案,可重新设置配置
        /// </summary>
        /// <param name="confXml">保存的配置信息</param>
        /// <param name="Initialize">是否是初始化,会废弃后面的BetMoney</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo items = new PlanInfo();

            items = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, items);
            // When the text cannot be read into a PlanInfo, the null result is returned and this
            // instance stays as it was.
            if (items == null)
            {
                return items;
            }

            // During initialisation the new object is returned as loaded and nothing is merged
            // into this instance.
            if (Initialize) { return items; }

            if (items.R_PlanName != this.R_PlanName)
            {
                // Settings saved under another plan name are refused, with a message box, and the
                // loaded object is still returned.
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return items;
            }

            this.SetConf(items);
            return items;
        }



        //同步方案配置
        public void SetConf(PlanInfo info)
        {
            // Copies settings from the given plan into this one in place, so existing groups and
            // their controls keep their identity.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            if (info.ExpandInfo != null)
            {
                // ExpandInfo is merged with SetInfo rather than replaced, and a null incoming
                // value leaves the current one as it is.
                if (this.ExpandInfo == null) this.ExpandInfo = new PlanExpandInfo();
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;


            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.StageMoney = new List<string>(info.StageMoney);

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName, and Find takes the first match. Unmatched
            // incoming groups are added as the same objects. Groups that exist only here are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup itemInfo = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (itemInfo != null)
                {
                    itemInfo.PlanInfo.SetConf(item.PlanInfo);
                    itemInfo.SelectIndex = new List<int>(item.SelectIndex);
                    itemInfo.BetLoation = new List<int>(item.BetLoation);
                    //投注次重置,从设计组件中重新生成
                    itemInfo.BetMoney = null;

                }
                else
                {
                    this.ListGroup.Add(item);
                }

            }
        }
        Template_GroupAlone TemplatePlan;
        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }



    /// <summary>
    /// Holds one group's settings: the positions that supply the numbers (SelectIndex), the
    /// positions to bet on (BetLoation) and its stage amounts (BetMoney).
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
            set { selectIndex = value; }
        }

        List<int> betLoation;
        public List<int> BetLoation
        {
            get { return betLoation; }
            set { betLoation = value; }
        }


        int stageIndex;
        /// <summary>
        /// StageIndex is not serialized, so a loaded or copied group starts at stage 0 while its
        /// saved BetMoney state is kept.
        /// </summary>
        [XmlIgnore]
        public int StageIndex
        {
            get { return stageIndex; }
            set { stageIndex = value; }
        }


        List<Struct_InWinContentCutMode> betMoney;
        /// <summary>
        /// BetMoney is built from PlanInfo.StageMoney when it is null or empty, and its length is
        /// the number of stages StageIndex moves through.
        /// </summary>
        public List<Struct_InWinContentCutMode> BetMoney
        {
            get { return betMoney; }
            set { betMoney = value; }
        }
    }
}
