/*
 * Implements a Pk10 betting plan that bets each group's fixed numbers whenever chosen positions of
 * the draw show chosen values. GetBetData hands the work to a Template_GroupAlone, which calls
 * back into CreateBetContent with a group. That callback parses the group's conditions once into a
 * cached dictionary, tests them against the draw, and drops a bet that an earlier group in
 * ListGroup already recorded. GetConf and SetConf move the settings through XML. SetConf(PlanInfo)
 * merges groups by group name and clears each updated group's cached conditions so they are
 * rebuilt.
 */
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using System.Xml.Serialization;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using OpenForYouyi.Trend;

namespace _239_冠亚和判断下注_Plan
{
    public class PlanInfo : IPlanBet//基础组建接口
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// 控件
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new control is created and initialized on every read, so callers that need the
                // same instance must keep the returned reference.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize((GameType)3);
                return UC_Control_;
            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.Pk10 };
            }
        }

        private GameType S_GameType_;

        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }

        /// <summary>
        /// 方案GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{81FC5AC5-16ED-4A37-B4D4-8C50E847F71B}";
            }


        }
        /// <summary>
        /// 方案名字
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "冠亚和判断下注";
            }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.计划;
            }
        }
        private string S_Index_ = "方案239";

        /// <summary>
        /// 上层软件用这个区分方案
        /// </summary>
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
        /// <summary>
        /// 方案版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }


        private int S_MonitorGameIndex_;
        /// <summary>
        /// 监控的游戏
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        private PlanExpandInfo ExpandInfo_;

        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        /// <summary>
        /// 获取设置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes this object as a whole; members marked XmlIgnore, such as the template
            // state and last-bet records, are left out of the text.
            string s = Class_Serialize.XmlSerializeObject(this);
            return s;
        }
        #region AA号码本方案的自有字段
        BetPlanMode S_PlanMode_;

        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }
        QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 七七滚的设置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }
        double S_GetMoneyEnd_;
        double S_LostMoneyEnd_;
        /// <summary>
        /// 方案走完结束
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }

        /// <summary>
        /// 必须使用组合，请按首先遍历组合部分下注
        /// </summary>

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A new list is built on each read, so adding to or removing from it does not
                // change ListGroup, although the group objects themselves are shared.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool S_OpenState_;
        /// <summary>
        /// 是否打开预留计算方法
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        /// <summary>
        /// 记录有中奖就停止继续走
        /// </summary>
        private bool WinningStop_;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }

        /// <summary>
        /// 记录上一期下注
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return S_lastBetDataResult_;
            }
            set
            {
                S_lastBetDataResult_ = value;
            }
        }


        private List<PlanGroup> ListGroup_ = null;

        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }
        private GameTools Tools_ = null;

        /// <summary>
        /// 游戏记录整合类
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    // Created on first read and reused after that.
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        Template_GroupAlone TemplatePlan = null;
        /// <summary>
        /// 重写的下注号码和金额获取方法
        /// </summary>
        /// <param name="planItem">PK10 获取的号码</param>
        /// <returns>string为 玩法名字，list为区域</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and kept, and CreateBetContent is attached as its
            // callback to produce each group's bet text.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            // Clearing every group's record first means content left over from an earlier call is
            // never matched by the duplicate check in CreateBetContent. ListGroup must be set
            // before this is called.
            ListGroup.ForEach(a => a.LastBetContent = new List<string>());
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 根据所提供的参数生成下注号码
        /// </summary>
        /// <param name="planItem">开奖号码</param>
        /// <param name="group">下注分组信息</param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast assumes every group the template passes in is a PlanGroup from this plan.
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            //下注条件
            if (itemGroup.dic_Condition == null)
            {
                // Only the first condition for a position is kept. For example,
                // ["1=3","2=5","1=7"] gives {1:3, 2:5}, and the "1=7" entry is ignored.
                itemGroup.dic_Condition = new Dictionary<int, int>();
                itemGroup.NumCondition.ForEach(z =>
                {
                    string[] strSplit = z.Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    int postion = Tu_string.TryParseInt(strSplit[0], false);
                    int value = Tu_string.TryParseInt(strSplit[1], false);
                    if (!itemGroup.dic_Condition.ContainsKey(postion))
                    {
                        itemGroup.dic_Condition.Add(postion, value);
                    }

                });
            }

            //开出条件全部满足时下注
            if (itemGroup.dic_Condition.All(a => planItem.WinningNums[a.Key - 1] == a.Value))
            {
                // Reached only when every cached condition matches, with key 1 read from
                // WinningNums[0]. With {1:3, 2:5}, a draw beginning 3,5 bets every number in
                // BetNums. An empty dictionary passes the test on every draw.
                itemGroup.BetNums.ForEach(a => betList.Add("冠亞和 " + a));
            }

            //前面的组已经下注相同内容则不再下注
            if (betList.Count > 0)
            {
                // Found by reference. If the group is not in ListGroup the index is -1 and the
                // loop below does not run.
                int itemGroupIndex = ListGroup.FindIndex(a => a == itemGroup);
                for (int i = 0; i < itemGroupIndex; i++)
                {
                    // Only groups before this one in ListGroup are compared, and the whole joined
                    // list must be equal. The first group to produce a given bet keeps it, and a
                    // later group with the same content bets nothing.
                    if (Tu_string.JoinList(ListGroup[i].LastBetContent, ",") == Tu_string.JoinList(betList, ","))
                    {
                        betList = new List<string>();
                        break;
                    }
                }
            }

            //增加下注记录
            itemGroup.LastBetContent = new List<string>(betList);
            return betList;

        }

        /// <summary>
        /// 方案金额会得到变更
        /// </summary>
        /// <returns>返回还差多少钱激活</returns>
        public double ResetBetMoney()
        {
            // Stays 0 because nothing below changes it. The loop only resets each group's bet
            // amount content.
            double OpenNeedMoney = 0;
            foreach (PlanGroup planGroup in ListGroup)
            {
                planGroup.PlanInfo.BetMoney.ResetContent();
            }
            return OpenNeedMoney;
        }

        /// <summary>
        /// 从一段文字恢复设置
        /// </summary>
        /// <param name="confXml">xml</param>
        /// <param name="Initialize">是否清空</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The branches below return the newly deserialized object in every case, but only the
            // last path copies its values into this instance.
            PlanInfo planInfoTemp = new PlanInfo();
            planInfoTemp = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planInfoTemp);

            if (planInfoTemp == null)
            {
                return planInfoTemp;
            }
            else if (Initialize)//是否是清除再填充
            {

                // With Initialize set, the caller gets the fresh object and this instance is left
                // unchanged.
                return planInfoTemp;
            }
            else if (planInfoTemp.R_PlanName != this.R_PlanName)
            {
                // Settings saved under a different plan name are refused here. The message box is
                // shown and this instance is not updated.
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return planInfoTemp;
            }

            SetConf(planInfoTemp);
            return planInfoTemp;

        }
        /// <summary>
        /// 其实是把info的内容一件件复制上来
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Plain settings are copied over directly. ExpandInfo is merged through SetInfo only
            // when the source has one, so a null source leaves the current ExpandInfo as it is.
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
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. Groups in this plan with no match in info are
                // kept, and unmatched groups from info are added.
                PlanGroup tempGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (tempGroup != null)
                {
                    tempGroup.PlanInfo.SetConf(item.PlanInfo);
                    tempGroup.NumCondition = new List<string>(item.NumCondition);
                    // Cleared so CreateBetContent rebuilds the cached conditions from the
                    // NumCondition copied just above.
                    tempGroup.dic_Condition = null;
                    tempGroup.BetNums = new List<int>(item.BetNums);
                }
                else
                {
                    // The group from info is added as the same object, not a copy.
                    ListGroup.Add(item);
                }
            }

        }


        /// <summary>
        /// 获取本方案的帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
        #endregion

    }
}
