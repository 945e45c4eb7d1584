/*
 * Defines a betting plan for 北京PK拾 that stores its settings, saves and loads them as XML, and
 * turns each plan group's recent results into bet lines with staged amounts. GetBetData hands each
 * call to a Template_GroupAlone whose OnCreateBetContent callback is CreateBetContent, which
 * receives a group as IPlanGroup and casts it to PlanGroup. A group waits until the ball at each
 * of its SelectIndex positions in the winning history matches its StType, then sets AllSame and
 * moves through stages built from StageMoney, counting net wins in WinNum. Passing the last stage
 * or reaching a stage's win count sends the group back to waiting. SetConf copies a deserialized
 * configuration into this instance, matching groups by S_GroupName and clearing their stage
 * progress.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using OpenForYouyi.Template;

namespace _144_自定义长龙阶段金额_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region 基础属性（必须）
        
        private I_UC_control UC_Control_;

        /// <summary>
        /// 方案的配置控件
        /// </summary>
        public I_UC_control UC_Control
        {
            get {
                // Each read builds and initializes a new UC_PlanConf, replacing the one held in
                // UC_Control_, so two reads return two different controls.
                UC_Control_ = new UC_PlanConf();

                UC_Control_.initialize(GameType.北京PK拾);

                return UC_Control_;
            }
        }


        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new single-entry list is built on every read, so a caller changing it does not
                // change the plan.
                return new List<GameType>() {
                    GameType.北京PK拾,
                };
            }
        }

        private GameType FS_GameType;
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get { return FS_GameType; }
            set { FS_GameType = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{5CBD9582-1C6B-4B27-B258-0C1E953B4626}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "自定义长龙阶段金额"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.LangRenPayOTM; }
        }

        private string S_Index_ = "方案144";

        public string S_Index
        {
            get { return S_Index_; ; }
            set { S_Index_ = value; }
        }


        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }


        /// <summary>
        /// Starts at -1 and changes only through the setter or SetConf.
        /// </summary>
        private int FS_MonitorGameIndex = -1;
        /// <summary>
        /// 关联游戏编号
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return FS_MonitorGameIndex; }
            set { FS_MonitorGameIndex = value; }
        }


        private PlanExpandInfo planExpandInfo;
        /// <summary>
        /// 扩展数据
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return planExpandInfo; }
            set { planExpandInfo = value; }
        }

        public string GetConf()
        {
            // Members marked XmlIgnore are left out of the XML, so runtime values such as Tools
            // and S_lastBetDataResult are not saved, while ListGroup and StageMoney are.
            string xmlConf = Class_tools.Class_Serialize.XmlSerializeObject(this);

            return xmlConf;
        }


        BetPlanMode FS_PlanMode;
        /// <summary>
        /// 投注模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return FS_PlanMode; }
            set { FS_PlanMode = value; }
        }


        QiQiGunConf FS_QQGconf;
        /// <summary>
        /// 起停配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return FS_QQGconf; }
            set { FS_QQGconf = value; }
        }


        double FS_GetMoneyEnd;
        /// <summary>
        /// 停止方案的盈利值
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return FS_GetMoneyEnd; }
            set { FS_GetMoneyEnd = value; }
        }

        double FS_LostMoneyEnd;
        /// <summary>
        /// 停止方案的亏损值
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return FS_LostMoneyEnd; }
            set { FS_LostMoneyEnd = value; }
        }
        
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get {
                // Returns a fresh list on each read: empty when ListGroup is unset, otherwise a
                // copy holding the same PlanGroup objects, so edits to a group show through but
                // adding to the returned list does not.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool fS_OpenState;
        /// <summary>
        /// 方案是否启动
        /// </summary>
        public bool S_OpenState
        {
            get { return fS_OpenState; }
            set { fS_OpenState = value; }
        }

        [XmlIgnore]
        public bool WinningStop
        {
            get { return FS_WinningStop; }
            set { FS_WinningStop = value; }
        }

        bool FS_WinningStop = false;


        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        #endregion


        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }

        private List<PlanGroup> listGroup;

        private GameTools Tools_;

        [XmlIgnore]
        public GameTools Tools
        {
            get {

                // Created on first use and reused after that.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }

                return Tools_;
            }
        }

        /// <summary>
        /// Each entry has the form left=right: CreateBetContent turns the left part into the
        /// stage's CutContent and splits the right part on commas into a win threshold and a lost
        /// threshold.
        /// </summary>
        public List<string> StageMoney { get; set; }

        Template_GroupAlone TemplatePlan;

        //开发者实现该接口内部必须包含投注内容生成的代码
        /// <summary>
        ///  据业务逻辑生成投注明细
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callback are set up once and reused by later calls.
            if (TemplatePlan==null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> betContentTemp = new List<string>();

            // Every group passed in must be a PlanGroup, or the cast throws InvalidCastException.
            PlanGroup itemGroup = (PlanGroup)group;

            //起停验证
            List<Struct_WinningLogInfo> tempWinninfhistory = itemGroup.Winhistory;
            // Refreshes the group's winning history for SelectIndex.Count positions; on failure
            // the method returns null rather than an empty list, and Winhistory keeps its previous
            // value.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref tempWinninfhistory, itemGroup.SelectIndex.Count, true) == false)
            {
                return null;
            }

            itemGroup.Winhistory = tempWinninfhistory;

            // While waiting, history entry i is paired with SelectIndex[i], and the ball is taken
            // from the 双面 group matching StType: 双面1 for 两面龙虎/两面单双, 双面2 for 两面大小/两面尾大尾小, 双面3 for
            // 两面号码大小/两面号码单双.
            if (itemGroup.AllSame == false)
            {
                bool isAllshuiagmian = true;
                itemGroup.Winhistory = tempWinninfhistory;
                for (int i = 0; i < itemGroup.Winhistory.Count; i++)
                {
                    Struct_WinningLogInfo item = itemGroup.Winhistory[i];

                    string ball = "";

                    if (itemGroup.StType == ShuangMianBallType.两面龙虎 || itemGroup.StType == ShuangMianBallType.两面单双)
                    {
                        ball = GameTools.GetBallShuangMian(S_GameType, Struct_ShuangMianGroup.双面1, item.GameNum, itemGroup.SelectIndex[i]);
                    }
                    else if (itemGroup.StType == ShuangMianBallType.两面大小 || itemGroup.StType == ShuangMianBallType.两面尾大尾小)
                    {
                        ball = GameTools.GetBallShuangMian(S_GameType, Struct_ShuangMianGroup.双面2, item.GameNum, itemGroup.SelectIndex[i]);
                    }
                    else if (itemGroup.StType == ShuangMianBallType.两面号码大小 || itemGroup.StType == ShuangMianBallType.两面号码单双)
                    {
                        ball = GameTools.GetBallShuangMian(S_GameType, Struct_ShuangMianGroup.双面3, item.GameNum, itemGroup.SelectIndex[i]);
                    }

                    // A ball matches when it equals the StType name as written or in traditional
                    // Chinese; one mismatch keeps the group waiting.
                    if (ball != itemGroup.StType.ToString() && ball != Class_tools.Tu_string.ToTraditionalChinese(itemGroup.StType.ToString()))
                    {
                        isAllshuiagmian = false;
                    }
                }

                // On entering the stages, WinNum restarts at 0, O_LostBetContent is cleared so the
                // win/loss adjustment below is skipped on this first staged call, and BetIndex is
                // refilled with the selected positions.
                if (isAllshuiagmian)
                {
                    itemGroup.WinNum = 0;
                    itemGroup.AllSame = true;
                    itemGroup.PlanInfo.O_LostBetContent = null;
                    itemGroup.BetIndex = new List<int>(itemGroup.SelectIndex);//生成可投的序列
                }
            }

            if (itemGroup.AllSame)
            {
                // WinNum is a net count, +1 after a win and -1 after a loss, updated only when a
                // previous bet is recorded; win, loss, loss gives -1.
                if (itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0)
                {
                    if (planItem.LastIsWin)
                    {
                        itemGroup.WinNum++;
                    }
                    else
                    {
                        itemGroup.WinNum--;
                    }
                }

                // Stages are rebuilt from StageMoney when BetMoney is missing or has fewer than
                // four entries; SetConf sets BetMoney to null to force this after a configuration
                // change.
                if (itemGroup.BetMoney == null || itemGroup.BetMoney.Count < 4)
                {
                    itemGroup.BetMoney = new List<Struct_InWinContentCutMode>();

                    // The this. qualifier is required because the local string StageMoney declared
                    // later in this block is in scope for the whole block.
                    this.StageMoney.ForEach(x =>
                    {
                        string idports = Class_tools.Tu_string.GetRight_K(x, "=", false); 

                        itemGroup.BetMoney.Add(new Struct_InWinContentCutMode()
                        {
                            CutContent = Class_tools.Tu_string.ObjectToListString(Class_tools.Tu_string.GetLeft_k(x,"=")), 
                            CutMode = GroupCutMode.InOrder,
                            tempTag = idports,
                        });
                    });
                }

                //获取长龙阶段 重其判断是否需
                string StageMoney = itemGroup.BetMoney[itemGroup.StageIndex].tempTag.ToString();//阶段金额 从0开始
                // StageIndex must be below BetMoney.Count, and tempTag must contain a comma; index
                // 0 is the win threshold and index 1 the lost threshold, and with no comma
                // Split()[1] throws IndexOutOfRangeException.
                int StageMoneyWinNum = Class_tools.Tu_string.TryParseInt(StageMoney.Split(',')[0]);
                int StageMoneyLostNum = Class_tools.Tu_string.TryParseInt(StageMoney.Split(',')[1]);

                // With tag "3,-2", two straight losses make WinNum -2, which is <= -2, so the
                // group moves to the next stage and WinNum restarts at 0.
                if (itemGroup.WinNum <= StageMoneyLostNum)
                {
                    itemGroup.StageIndex++;
                    itemGroup.WinNum = 0;
                }

                // Moving past the last stage wraps StageIndex to 0, resets each stage's content
                // and returns the group to waiting.
                if (itemGroup.StageIndex >= itemGroup.BetMoney.Count)
                {
                    itemGroup.StageIndex = 0;
                    itemGroup.BetMoney.ForEach(a => a.ResetContent());

                    itemGroup.AllSame = false;
                }

                // Thresholds are read again because StageIndex may have changed above.
                StageMoney = itemGroup.BetMoney[itemGroup.StageIndex].tempTag.ToString();//阶段金额 从0开始
                StageMoneyWinNum = Class_tools.Tu_string.TryParseInt(StageMoney.Split(',')[0]);
                StageMoneyLostNum = Class_tools.Tu_string.TryParseInt(StageMoney.Split(',')[1]);

                // Continuing the example, three net wins in a stage tagged "3,-2" bring WinNum to
                // 3, which is >= 3, so the group goes back to stage 0 and to waiting.
                if (itemGroup.WinNum >= StageMoneyWinNum)
                {
                    itemGroup.StageIndex = 0;
                    itemGroup.BetMoney.ForEach(a => a.ResetContent());

                    itemGroup.AllSame = false;
                }

                // After any reset above, this call returns an empty list, so no bet is placed in
                // the round where the group leaves the stages.
                if (itemGroup.AllSame == false)
                {
                    return betContentTemp;//某一进入下一阶段的时候 不投注
                }

                // The amount comes from the current stage's GetMoney and is parsed as a double.
                double StageMaxMoney = Class_tools.Tu_string.TryParseDouble(itemGroup.BetMoney[itemGroup.StageIndex].GetMoney(this, itemGroup, planItem));

                // Positions are used in rotation: with SelectIndex [0,2,5], successive calls bet
                // at 0, 2, 5, then the list is refilled and starts at 0 again.
                if(itemGroup.BetIndex == null || itemGroup.BetIndex.Count<1)
                {
                    itemGroup.BetIndex = new List<int>(itemGroup.SelectIndex);
                }

                // SelectIndex must be non-empty, or First() throws InvalidOperationException.
                string sitei = GameTools.GetLocationChinese(S_GameType, itemGroup.BetIndex.First());
                itemGroup.BetIndex.RemoveAt(0);

                foreach (var item in itemGroup.BetContent)
                {
                    // Each BetContent item becomes one line of location, a space, the formatted
                    // ball, then '$' and the stage amount; all lines of one call share the same
                    // location.
                    betContentTemp.Add(sitei + " " + GameTools.FormatBallNum(S_GameType, item) + "$" + StageMaxMoney);
                }
            }


            return betContentTemp;
        }


        public double ResetBetMoney()
        {
            double tempAllmoney = 0;

            // Resets the BetMoney on each group's Struct_PlanGroup, not the staged
            // PlanGroup.BetMoney list.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return tempAllmoney;
        }


        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo plan = new PlanInfo();
            // Deserializes into a new PlanInfo; a null result is returned as it is.
            plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, plan);

            if (plan == null)
            {
                return plan;
            }

            // With Initialize set, the deserialized object is returned without changing this
            // instance.
            if (Initialize)//仅仅是做之类初始化
            {
                return plan;
            }

            if (plan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }

            // Settings are copied into this instance, but the deserialized object is what the
            // caller gets back.
            SetConf(plan);

            return plan;
        }


        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;

            S_OpenState = info.S_OpenState;

            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is created only when needed and filled through SetInfo, so an existing
            // object keeps its identity; a null source leaves it as it is.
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

            // 本方案自己的设置

            StageMoney = new List<string>(info.StageMoney);//阶段金额设置

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            PlanGroup item1;
            // info.ListGroup and info.StageMoney must not be null, since the loop and the list
            // copy above would throw.
            foreach (var item in info.ListGroup)
            {
                // A group with the same S_GroupName takes the new settings and restarts at stage 0
                // with BetMoney cleared, keeping its WinNum and AllSame; a group with no match is
                // added as the same object, and groups absent from info stay in the list.
                item1 = ListGroup.Find((a) => { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });

                if (item1 != null)
                {
                    item1.PlanInfo.SetConf(item.PlanInfo);
                    item1.SelectIndex = new List<int>(item.SelectIndex);
                    item1.BetContent = new List<string>(item.BetContent);
                    item1.StType = item.StType;
                    item1.BetMoney = null;
                    item1.StageIndex = 0;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        
        public string Help()
        {
            MessageBox.Show("没有帮助");

            return "";
        }

    }

    /// <summary>
    /// Holds one group's settings and its staged-betting state between CreateBetContent calls;
    /// Winhistory, StageIndex and BetIndex are left out of the XML, so a reloaded group starts at
    /// stage 0 with an empty rotation, while WinNum, AllSame and BetMoney are saved.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => winhistorys; set => winhistorys = value; }

        /// <summary>
        /// Net wins minus losses within the current stage; AllSame is true while the group is
        /// betting through the stages and false while it waits for the pattern.
        /// </summary>
        public int WinNum { get => winNums; set => winNums = value; }
        public bool AllSame { get => allSame; set => allSame = value; }
        public Struct_PlanGroup PlanInfo { get => planInfos; set => planInfos = value; }
        public List<int> SelectIndex { get => selectIndexs; set => selectIndexs = value; }
        public ShuangMianBallType StType { get => stType; set => stType = value; }
        public List<string> BetContent { get => betContents; set => betContents = value; }

        [XmlIgnore]
        public int StageIndex { get => stageIndex; set => stageIndex = value; }

        /// <summary>
        /// 阶段金额
        /// </summary>
        public List<Struct_InWinContentCutMode> BetMoney { get => betMoneys; set => betMoneys = value; }

        [XmlIgnore]
        public List<int> BetIndex { get => betIndexs; set => betIndexs = value; }

        private List<Struct_WinningLogInfo> winhistorys;
        private int winNums;
        private bool allSame;
        private Struct_PlanGroup planInfos;
        private List<int> selectIndexs;
        private ShuangMianBallType stType;
        private List<string> betContents;
        private int stageIndex;
        private List<Struct_InWinContentCutMode> betMoneys;
        private List<int> betIndexs;
    }
}
