/*
 * Provides a pk10 betting plan that picks a bet position and bet numbers from the last draw's
 * winning numbers, and keeps its own XML-persisted settings and per-group parameters. The host
 * calls GetBetData, which lazily builds a Template_GroupAlone and hands it CreateBetContent as the
 * callback that produces each group's bet strings. Settings round-trip as XML: GetConf serializes
 * the instance, and SetConf parses a string and copies the values into the current instance,
 * merging groups by name. PlanGroup holds the per-group inputs: the positions to sum, the
 * positions to read numbers from, and the added offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.StructY;

namespace _085_位置相加取投注位置_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default calculation tag. Unlike the read-only R_ properties it has a setter and no
        /// XmlIgnore, so a saved configuration overrides it.
        /// </summary>
        private string S_Index_ = "方案085";
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// 控件信息
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            // Each read builds a new control, initializes it for pk10 and replaces the cached
            // field, so callers should keep the returned instance instead of reading the property
            // again.
            get { UC_Control_ = new UC_PlanConf(); UC_Control_.initialize(OpenForYouyi.GameType.pk10); return UC_Control_; }
        }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.GameType> R_SupportGame { get { return new List<OpenForYouyi.GameType> { OpenForYouyi.GameType.pk10 }; } }

        OpenForYouyi.GameType gameType;
        /// <summary>
        /// 游戏类型
        /// </summary>
        public OpenForYouyi.GameType S_GameType { get => gameType; set => gameType = value; }

        /// <summary>
        /// 方案永久标识
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get { return "{498B891F-5123-47DD-A634-9BDB2D66AFC0}"; } }

        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName { get { return "位置相加取投注位置"; } }

        /// <summary>
        /// 方案的类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType { get { return OpenForYouyi.BetPlanType.singation; } }

        /// <summary>
        /// 运算版本
        /// </summary>
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }

        /// <summary>
        /// 版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        int monitorGameIndex;
        /// <summary>
        /// 游戏复选框单选
        /// </summary>
        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }
        OpenForYouyi.PlanExpandInfo expandInfo;
        /// <summary>
        /// 用户保存的政策 参数
        /// </summary>
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }

        /// <summary>
        /// 序列化设置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            string res = "";
            // Read-only and XmlIgnore members are left out of the XML, while ListGroup and its
            // PlanGroup entries are included.
            res = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return res;
        }
        OpenForYouyi.BetPlanMode planMode;
        /// <summary>
        /// 计划投注模式
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }
        OpenForYouyi.QiQiGunConf qqgConf;
        /// <summary>
        /// 七七滚配置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }
        double getMoneyEnd;
        /// <summary>
        /// 中奖停止
        /// </summary>
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }
        double lostMoneyEnd;
        /// <summary>
        /// 丢失停止
        /// </summary>
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        /// <summary>
        /// 获取方案内所有的组的数据
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList { get { if (ListGroup == null)return new List<OpenForYouyi.IPlanGroup>(); return ListGroup.ToList<OpenForYouyi.IPlanGroup>(); } }
        bool openState;
        /// <summary>
        /// 当前状态是否开启、
        /// </summary>
        public bool S_OpenState { get => openState; set => openState = value; }
        bool winningStop;
        /// <summary>
        /// 是否开始停止模式
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }
        /// <summary>
        /// 获取最后一次的投注数据列表
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        /// 获取最后一次的投注数据列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }
        /// <summary>
        /// Persisted with the configuration; SetConf merges into this list by group name instead of
        /// replacing it.
        /// </summary>
        List<PlanGroup> listGroup;
        /// <summary>
        /// 组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }
        OpenForYouyi.GameTools tools;
        OpenForYouyi.GameTools Tools_ { get => tools; set => tools = value; }

        /// <summary>
        /// Created on first read and reused afterwards; kept out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.GameTools Tools { get { if (Tools_ == null) { Tools_ = new OpenForYouyi.GameTools(); } return Tools_; } }
        bool qqGunDotAdd;
        /// <summary>
        /// 七七滚倍投补充位
        /// </summary>
        public bool QQGunDotAdd { get => qqGunDotAdd; set => qqGunDotAdd = value; }
        /// <summary>
        /// Built lazily by GetBetData. Because it is private it isn't serialized, so a deserialized
        /// instance gets its own template on first use.
        /// </summary>
        OpenForYouyi.Template.Template_GroupAlone templatePlan;
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }

        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and wired to CreateBetContent, which it calls back to
            // build each group's bet strings; later calls reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }



        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            // With the seven-seven roll supplement on, a group re-bets its lost content instead of
            // computing new numbers when its previous bet lost: lost content is present, the last
            // draw was not a win and the money series is not cut off. Each entry keeps only the
            // text left of '@', trimmed.
            if (QQGunDotAdd)
            {
                if (itemGroup.PlanInfo.O_LostBetContent.Count > 0 && !planItem.LastIsWin && itemGroup.PlanInfo.BetMoney.IsCutEnd == false)
                {
                    itemGroup.PlanInfo.O_LostBetContent.ForEach(a => betList.Add(Tu_string.GetLeft_k(a.BetContet, "@").Trim()));
                    return betList;
                }
            }
            // These are the valid numbers and positions for the game type; any computed value
            // outside them falls back to the last entry of the matching list.
            var gameNum = StaticTools.GetGameScopeNum(S_GameType);
            var gameLoation = StaticTools.GetGameScopeLoation(S_GameType);
            // The bet position is the last digit of the sum of the winning numbers at the group's
            // SelectIndex positions. Numbers 3 and 8 sum to 11, which gives position 1; a sum of
            // 20 gives 0, which is replaced by the last valid position if 0 is not one.
            int indexLoation = (Tu_string.TryParseInt(System.Linq.Enumerable.Last(Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.SelectIndex).Sum().ToString()), false));
            if (!gameLoation.Contains(indexLoation))
            {
                indexLoation = gameLoation.Last();
            }
            // Each number read at GetNumLoation is shifted by NumAddValue and reduced to its last
            // digit. A 7 with an offset of 5 gives 12, so 2 is bet; a result not in the valid
            // number list becomes the last valid number.
            var nums = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.GetNumLoation);
            List<int> betNums = new List<int>();
            nums.ForEach(a => { int value = Tu_string.TryParseInt(System.Linq.Enumerable.Last((a + itemGroup.NumAddValue).ToString()), false); if (!gameNum.Contains(value)) value = gameNum.Last(); betNums.Add(value); });
            // Each string pairs the position's Chinese name with one number, separated by a space,
            // so one position gets as many entries as numbers were read.
            string loationStr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, indexLoation);
            betNums.ForEach(a => betList.Add(loationStr + " " + a));
            return betList;
        }


       

        /// <summary>
        /// 重设资金
        /// </summary>
        public double ResetBetMoney()
        {
            // Resets the money series of every group; the returned amount is always 0.
            double resetMoney = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return resetMoney;
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml"></param>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a fresh instance; this instance is changed only on the final path.
            PlanInfo obj = new PlanInfo();

            obj = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, obj);
            if (obj == null)
            {
                return obj;
            }


            // During initialization the parsed instance is returned as is, without the plan-name
            // check and without copying into this instance.
            if (Initialize)
            {
                return obj;
            }

            // A configuration saved by a plan with another name is refused with a message box. The
            // parsed object is still returned, but this instance stays unchanged.
            if (obj.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return obj;
            }


            // Copies the parsed values into this instance; the caller receives the parsed object,
            // not this one.
            SetConf(obj);
            return obj;
        }



        /// <summary>
        /// 设置并修改某个组的参数
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Scalars and the seven-seven roll config are overwritten. ExpandInfo is merged
            // through SetInfo, and only when the incoming one is present.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                };
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            QQGunDotAdd = info.QQGunDotAdd;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            PlanGroup saveResult;
            // Groups are matched by group name. A match has its info updated and its position
            // lists replaced by copies, so later edits to the incoming lists don't reach it. An
            // unknown name is appended as the incoming object itself, and groups missing from info
            // are kept.
            foreach (var item in info.ListGroup)
            {
                saveResult = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (saveResult != null)
                {
                    saveResult.PlanInfo.SetConf(item.PlanInfo);
                    saveResult.SelectIndex = new List<int>(item.SelectIndex);
                    saveResult.GetNumLoation = new List<int>(item.GetNumLoation);
                    saveResult.NumAddValue = item.NumAddValue;
                }
                else
                {
                    ListGroup.Add(item);
                }

            }

        }

        /// <summary>
        /// 方案帮助
        /// </summary>
        public string Help()
        {
            // Shows a message box saying there is no help and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

      
    }

    /// <summary>
    /// Holds the per-group inputs read by CreateBetContent; persisted inside ListGroup.
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        Struct_PlanGroup planInfo;
        /// <summary>
        /// 此组的相关信息,大多为组的复选框组组名 , 以及方案冻结时间 . 显示方式等
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }
        /// <summary>
        /// Positions whose winning numbers are summed to choose the bet position.
        /// </summary>
        List<int> selectIndex;
        /// <summary>
        /// 此组可以选择的位置
        /// </summary>
        public List<int> SelectIndex { get => selectIndex; set => selectIndex = value; }
        /// <summary>
        /// Positions whose winning numbers, after NumAddValue is added, become the bet numbers.
        /// </summary>
        List<int> getNumLoation;
        /// <summary>
        /// 获取号码的位置
        /// </summary>
        public List<int> GetNumLoation { get => getNumLoation; set => getNumLoation = value; }
        /// <summary>
        /// Offset added to each read number before its last digit is taken.
        /// </summary>
        int numAddValue;
        /// <summary>
        /// 号码增加数
        /// </summary>
        public int NumAddValue { get => numAddValue; set => numAddValue = value; }
    }
}
