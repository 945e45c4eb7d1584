/*
 * Saves and loads this plan's settings as XML, and for each group turns the winning numbers at its
 * chosen positions into one bet line per CutList entry. GetBetData hands the work to a
 * Template_GroupAlone, whose callback is CreateBetContent, so each group's lines are built there.
 * SetConf(string) parses XML and refuses settings saved by another plan. It then passes the result
 * to SetConf(PlanInfo), which copies the settings and merges groups by name. PlanGroup pairs a
 * group's settings with its 1-based bet positions.
 */
using Class_tools;

using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace _255_取号码多算法投对应位置_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 方案界面
        /// </summary>
        I_UC_control UC_Control_ { get; set; }

        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds a new control, so callers should keep the returned instance
                // instead of reading this again.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.CQSSC);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持的游戏类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // CQSSC is the only game this plan offers.
            get { return new List<GameType>() { GameType.CQSSC }; }
        }
        /// <summary>
        /// 方案游戏
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            // This fixed id identifies the plan and must not change.
            get { return "{886FA246-57D8-480B-9BB7-1490076950C7}"; }
        }
        /// <summary>
        /// 方案名字
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            // SetConf(string) compares this name to refuse settings saved by another plan, so
            // renaming it breaks loading of saved configurations.
            get { return "取号码多算法投对应位置"; }
        }
        /// <summary>
        /// 方案类型(只读)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Wap; }
        }
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }
        /// <summary>
        /// New instances, including those made for deserializing, start with this id. A null value
        /// set later is returned as null.
        /// </summary>
        string S_Index_ = "方案255";

        /// <summary>
        /// 方案信息版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 监控游戏编号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 取出方案信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            string str = Class_Serialize.XmlSerializeObject(this);
            return str;
        }
        /// <summary>
        /// 计划模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 奇奇冠方案参数
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 计划赢停点
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 计划止损停点
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 方案组列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null list is exposed as a new empty list. Otherwise a new list is returned
                // that holds the same group objects.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 方案开启状态
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 赢钱后是否停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; } = false;
        /// <summary>
        /// 最后下注结果
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 方案组
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// Being private, this is not written by the XML serializer. The public Tools property
        /// creates it on first use.
        /// </summary>
        GameTools Tools_ { get; set; }

        [System.Xml.Serialization.XmlIgnore]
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

        /// <summary>
        /// Public and not ignored, so it is saved with the settings. Each entry is appended to a
        /// number's text and the result is evaluated, so an entry such as "+5" yields an
        /// expression.
        /// </summary>
        public List<string> CutList { get; set; }

        /// <summary>
        /// 计步器
        /// </summary>
        Template_GroupAlone TemplatePlan { get; set; }


        /// <summary>
        /// 取出下注信息
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and reused. Its callback sends every group back into
            // CreateBetContent.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 建立下注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast needs a PlanGroup, so the groups given here must come from ListGroup.
            var group_ = (PlanGroup)group;
            var betList = new List<string>();
            // SelectIndex holds 1-based positions: position 1 reads WinningNums[0].
            group_.SelectIndex.ForEach(l =>
            {
                var num = planItem.WinningNums[l - 1] + 10;
                var name = GameTools.GetLocationChinese(this.S_GameType, l);
                // CutList must be set, because a foreach over null throws. Each position yields
                // one line per entry: 2 positions and 3 entries give 6 lines.
                foreach (var item in this.CutList)
                {
                    // num is an int and item a string, so this is text concatenation. A winning
                    // number of 3 becomes 13, and with "+5" gives "13+5".
                    var numCal = num + item;
                    // The evaluated result is parsed to an int, turned back into text, and only
                    // its last character is kept. A result of 18 becomes 8.
                    var calOut = Tu_string.TryParseInt(Tu_string.TryParseInt(Tu_System.ExecuteJSEval(numCal, numCal), false).ToString().ToArray().Last(), false);
                    // A last digit of 0 becomes 10 only when StaticTools.ExceptGame returns true
                    // for this game type and GameType.saiche.
                    if (calOut == 0 && StaticTools.ExceptGame(S_GameType, GameType.saiche))
                    {
                        calOut = 10;
                    }
                    // Each line carries only the position name and the digit, with no amount part.
                    betList.Add($"{name} {calOut}");
                }
            }
            );
            return betList;

        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // The return value is always 0. ListGroup must not be null, and each group's BetMoney
            // is reset.
            double BetAmount = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return BetAmount;
        }

        /// <summary>
        /// 反序列化方案
        /// </summary>
        /// <param name="confXml"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo tmp = new PlanInfo();
            tmp = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, tmp);
            if (tmp == null)
            {
                // A failed parse returns null, and this instance is left unchanged.
                return tmp;
            }
            if (Initialize == true)
            {
                // With Initialize set, the parsed plan is returned without being copied into this
                // instance.
                return tmp;
            }
            // A configuration saved by a different plan is refused with a message. The parsed
            // object is still returned, but nothing is copied.
            if (tmp.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return tmp;
            }
            this.SetConf(tmp);
            return tmp;
        }
        /// <summary>
        /// 设置方案参数
        /// </summary>
        /// <param name="info"></param>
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
            // This assigns the same list object rather than a copy, so later changes to either
            // plan's CutList show in both.
            this.CutList = info.CutList;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // info.ListGroup must not be null. Groups are matched by S_GroupName, and no group is
            // ever removed here.
            foreach (var item in info.ListGroup)
            {
                var now = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (now != null)
                {
                    // A matching group takes the incoming settings and a copy of its positions.
                    now.PlanInfo.SetConf(item.PlanInfo);
                    now.SelectIndex = new List<int>(item.SelectIndex);
                }
                else
                {
                    // A group that is not already in the list is added as the same object, not as
                    // a copy.
                    ListGroup.Add(item);
                }

            }
        }
        /// <summary>
        /// 计划的帮助信息
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

       
    }

    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public List<int> SelectIndex { get; set; }

        /// <summary>
        /// The win history is not written to the saved XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }
    }
}
