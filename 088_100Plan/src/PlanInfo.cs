/*
 * Holds a pk10 betting plan's configuration and builds each round's bets from it. GetConf writes
 * the plan as XML, and SetConf reads such XML back, merging settings and groups into this instance
 * by group name. GetBetData hands CreateBetContent to a template. For a group, that method bets
 * its numbers at the position where its tracked number was drawn, using the amount of the current
 * stage. It moves to the next stage on a loss and starts over after the last stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi.Template;

namespace _100_追踪号码阶段金额_Plan
{
    public class PlanInfo : IPlanBet
    {
        I_UC_control UC_Control_;
        #region IPlanBet 成员
        /// <summary>
        /// Each read builds a new UC_PlanConf initialized for pk10 and stores it in UC_Control_,
        /// replacing the previous one.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// Properties marked XmlIgnore are left out of the XML that GetConf writes, so these fixed
        /// or runtime values are not saved with the plan.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType> { GameType.pk10, }; }
        }

        private GameType S_GameType_;
        public GameType S_GameType { get { return S_GameType_; } set { S_GameType_ = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{B91D272B-2D2F-4D56-AB2C-971B7CEB046F}"; }//生成好后，不要再修改此值。
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "追踪号码阶段金额"; }//自定义方案的名称。
        }

        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        private string S_Index_ = "100";

        private int S_MonitorGameIndex_; 
        public int S_MonitorGameIndex { get { return S_MonitorGameIndex_; } set { S_MonitorGameIndex_ = value; } }

        private PlanExpandInfo ExpandInfo_;
        /// <summary>
        /// UI配置使用的扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get { return ExpandInfo_; } set { ExpandInfo_ = value; } }

        #region IPlanBet 成员


        public string GetConf()
        {
            //将Plan类用Xml的方式序列化
            string strxml = Class_Serialize.XmlSerializeObject(this);
            return strxml;
        }

        private BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode { get { return S_PlanMode_; } set { S_PlanMode_ = value; } }
        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf { get { return S_QQGconf_; } set { S_QQGconf_ = value; } }
        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd { get { return S_GetMoneyEnd_; } set { S_GetMoneyEnd_ = value; } }
        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd { get { return S_LostMoneyEnd_; } set { S_LostMoneyEnd_ = value; } }





        /// <summary>
        /// Returns a new interface-typed list, or an empty one when no groups are set, so callers
        /// never get null and edits to it do not touch ListGroup.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get 
            {
                if (ListGroup == null) return new List<IPlanGroup>();

                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool S_OpenState_ = false;
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }
        #endregion
        #endregion
        public List<PlanGroup> ListGroup { get; set; }

        GameTools _Tools;
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools { get { if (_Tools == null) { _Tools = new GameTools(); } return _Tools; } }

        /// <summary>
        /// One amount string per stage, in order; groups without their own BetMoney build their
        /// stage list from these.
        /// </summary>
        public List<string> StageMoney { get; set; }


        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.win_lost; } }

        /// <summary>
        /// Created on the first GetBetData call and reused afterwards, with CreateBetContent
        /// attached.
        /// </summary>
        Template_GroupAlone TemplatePlan = null;
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Builds one group's bet lines for the current round. Stage state is kept on the group
        /// itself (StageIndex, BetMoney), so it carries over between calls.
        /// </summary>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            #region 生产数据
            //生产数据
            PlanGroup itemGroup = (PlanGroup)group; 
            List<string> betList = new List<string>();//投注内容
            // FindIndex is zero-based, so +1 gives a 1-based position; e.g. WinningNums [4, 9, 2,
            // ...] with FollowSum 9 gives index 1 and location 2; an absent FollowSum gives -1 and
            // location 0.
            int location = planItem.WinningNums.FindIndex(a => a == itemGroup.FollowSum) + 1;
            string loationStr = GameTools.GetLocationChinese(S_GameType, location);

            if (itemGroup.BetMoney == null || itemGroup.BetMoney.Count < 1)//如果自身金额没有数据，就使用方案文本中的金额数据
            { 
                itemGroup.BetMoney = new List<StructY.Struct_InWinContentCutMode>();
                // Each stage string becomes a threeCut entry; this runs again whenever SetConf has
                // cleared BetMoney to null.
                this.StageMoney.ForEach(a => itemGroup.BetMoney.Add(new StructY.Struct_InWinContentCutMode { CutContent = a.ObjectToListString(), CutMode = StructY.GroupCutMode.threeCut }));
            }

            // A loss only advances the stage when the group actually bet last round, so rounds
            // without a bet keep the same stage.
            if (!planItem.LastIsWin)//如果上期没赢
            {
                if (itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0)//如果上期有投注内容
                {
                    itemGroup.StageIndex ++;
                }
                //StageIndex不需要别的处理  
            }
            // Going past the last stage wraps to stage 0 with every stage reset; e.g. with 3
            // stages, a loss at index 2 gives 3, which restarts at 0.
            if (itemGroup.StageIndex >= itemGroup.BetMoney.Count)
            {
                itemGroup.StageIndex = 0;
                itemGroup.BetMoney.ForEach(a => a.ResetContent());
            }
            // After a win, a stage whose cutting has finished also restarts the whole sequence
            // from stage 0.
            if (itemGroup.BetMoney[itemGroup.StageIndex].IsCutEnd && planItem.LastIsWin)
            {
                itemGroup.StageIndex = 0;
                itemGroup.BetMoney.ForEach(a => a.ResetContent());
            }
           
            // GetMoney yields the amount as text, which is parsed to a double before it goes into
            // the lines.
            double betMoney = Tu_string.TryParseDouble(itemGroup.BetMoney[itemGroup.StageIndex].GetMoney(this,itemGroup,planItem), false);
            // Each line is the location text, a space, the number, then $ and the amount, e.g.
            // number 5 at amount 10 ends in " 5$10".
            itemGroup.BetNums.ForEach(a =>
                betList.Add(loationStr + " " + a + "$" + betMoney)
                );
            #endregion





            return betList;
        }
        /// <summary>
        /// 重置下注参数返回总投注资金
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double money = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }


        #region IPlanBet 成员
        /// <summary>
        /// 设置方案参数
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">是否初始化新方案</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Returns the deserialized plan in every case, or null when deserialization yields
            // null; its values are copied into this instance only when Initialize is false and the
            // names match.
            PlanInfo planinfo = new PlanInfo();
            //将Xml文件的方案内容反序列化到Plan类中
            planinfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planinfo);
            if (planinfo == null) return planinfo;
            if (Initialize) return planinfo;
            if (planinfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return planinfo;
            }
            SetConf(planinfo);


            return planinfo;
        }

        /// <summary>
        /// Copies the scalar settings and merges groups by S_GroupName: matched groups are updated
        /// in place, unmatched ones are appended as the same objects, and groups found only here
        /// stay.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
             
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) { this.ExpandInfo = new PlanExpandInfo(); }
                // The source is merged through SetInfo into the existing object, created first if
                // missing; a null source leaves the current value.
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            // Copied into a new list so later changes to either plan's list do not affect the
            // other.
            this.StageMoney = new List<string>( info.StageMoney); 

            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }

            foreach (var item in info.ListGroup)
            {
                PlanGroup exists = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (exists != null)
                {
                    exists.PlanInfo.SetConf(item.PlanInfo);

                    exists.FollowSum = item.FollowSum;
                    exists.BetNums = new List<int>(item.BetNums);
                    // Clearing BetMoney makes CreateBetContent rebuild the stages from the new
                    // StageMoney on its next call; StageIndex keeps its value.
                    exists.BetMoney = null;
                    
                    continue;
                }

                this.ListGroup.Add(item);
            }
        }
        #endregion

        #region IPlanBet 成员


        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion
    }
}
