/*
 * Defines a betting plan for the 位置相乘 scheme and its persisted group settings. PlanInfo reads the
 * winning numbers at each group's chosen positions and multiplies them. It keeps the last digit of
 * the product and turns it into one bet line per chosen bet position. A shared Template_GroupAlone
 * calls back into CreateBetContent to build the bet content. Settings are saved to XML with
 * GetConf and loaded with SetConf, which merges groups by group name. PlanGroup holds one group's
 * settings, its position lists and the bets it last generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi.Template;
using OpenForYouyi.Template.TemplateDown;
using OpenForYouyi.StructY;
using Class_Serialize = Class_tools.Class_Serialize;
using Tu_string = Class_tools.Tu_string;
using Tu_System = Class_tools.Tu_System;

namespace _146_位置相乘_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region UI
        //这些属性基本上都不用改
        //方案配置文件界面 返回 对应游戏我的玩法界面UC
        I_UC_control UC_Control_;
        /// <summary>
        /// Each read creates and returns a new UC_PlanConf, always initialized for pk10 whatever
        /// S_GameType holds, so callers should keep the instance they get.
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
        //这些属性基本上都不用改
        #endregion

        //////////////////////
        ////方案标识符配置区///
        //////////////////////

        //这些属性基本上都不用改
        #region 底部标识符
        //支持的游戏
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // A new list is built on every read, so changes made by callers are not kept; it lists
            // the four games this plan accepts.
            get
            {
                //这里可以设置方案支持的游戏
                return new List<GameType>()
                {
                     GameType.pk10,GameType.klc,GameType.ssc,GameType.five
                };
            }
        }

        ///当前方案对应的游戏
        public OpenForYouyi.GameType S_GameType { get; set; }
        /// <summary>
        /// Fixed identity values like this GUID, the name and the type are the same for every
        /// instance and are kept out of the XML.
        /// </summary>
        [XmlIgnore]
        ///方案uid
        public string R_PlanGUID { get { return "{2D601421-7222-40B3-A654-031A098527F6}"; } }

        [XmlIgnore]
        ///方案名
        public string R_PlanName { get { return "位置相乘"; } }

        [XmlIgnore]
        ///方案种类
        public BetPlanType R_PlanType { get { return BetPlanType.Alone; } }

        ///方案针对号码位
        private string S_Index_ = "方案146";
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        ///版本号
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        /// <summary>
        /// 游戏监控
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 监控信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取安全配置文件 即去除某些不应持久化的数据
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The whole object is serialized, so the [XmlIgnore] marks in this class decide what
            // the saved configuration leaves out.
            var xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        #endregion

        //这些属性基本上都不用改
        #region 遗留代码

        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        ///期期赚配置
        public QiQiGunConf S_QQGconf { get; set; }
        #endregion

        /// <summary>
        /// 赢利金额后不再投注
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }

        //这些属性基本上都不用改
        #region 配置文件
        /// <summary>
        /// 方案组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, empty when no groups are loaded, so adding to
                // the result does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案开关
        /// </summary>
        public bool S_OpenState { get; set; }
        #endregion

        //中奖停止投注
        [XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// 上一次的投注数据 数据第一个为花费 后面的为投注内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        //这些属性基本上都不用改
        /// <summary>
        /// 方案组信息列表 用于持久化
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// 游戏运算工具
        /// </summary>
        GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use, then the same GameTools instance is reused for the life of
                // this plan.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        public bool UseSubtract { get; set; }

        private Template_GroupAlone TemplatePlan { get; set; }

        #region 投注邏輯
        /// <summary>
        /// 获取投注数据  Key为方案组的唯一标识符 Value为对应的投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns>string为卡片 第一个为花费 其它后面的为投注数据</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, on the first call, and CreateBetContent is set as its
            // content callback before it is first used.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast needs every group passed in to be a PlanGroup; any other IPlanGroup type
            // throws InvalidCastException.
            var item = (PlanGroup)group;
            List<string> betList = new List<string>();
            // Picks the winning numbers at the positions in SelectIndex; these are the factors of
            // the product.
            List<int> newList = Tools.GetLocationWinningNums(planItem.WinningNums, item.SelectIndex);
            //所选位置的开奖号码相乘 取结果的个位数
            int targetNum = Tu_string.TryParseInt(Tu_System.ExecuteJSEval(Tu_string.JoinList(newList, "*", -1, '0'), Tu_string.JoinList(newList, "*", -1, '0')), false);
            // Keeps only the last character of the product, so 84 becomes 4 and 30 becomes 0.
            targetNum = Tu_string.TryParseInt((targetNum.ToString().Last()), false);

            //如果是快乐彩或北京赛车
            if (!StaticTools.ExceptGame(S_GameType,GameType.five))
            {
                if (StaticTools.ExceptGame(S_GameType,GameType.pk10))//北京pk10
                {
                    //如果运算出来时0就用10
                    if (targetNum == 0) targetNum = 10;
                }
                else if (StaticTools.ExceptGame(S_GameType,GameType.klc))//快乐彩
                {
                    //如果运算出来时0就用号码范围的最后一个数
                    if (targetNum == 0) targetNum = StaticTools.GetGameScopeNum(S_GameType).Last();
                }
            }
            //根据选择的位置类型创建投注内容
            item.BetLocation.ForEach(n => {
                // Each bet position gets its own line in the form "<position name> <number>", for
                // example "<position> 4". Every position uses the same number.
                string location = GameTools.GetLocationChinese(S_GameType, n);
                betList.Add(location + " " + targetNum);
            
            });
            // A copy is stored, so later changes to betList do not affect the group's LastBet.
            item.LastBet = new List<string>(betList);
            return betList;
        }
        #endregion

        /// <summary>
        /// 清除投注金額
        /// </summary>
        /// <returns>返回清币的总金额</returns>
        public double ResetBetMoney()
        {
            double result = 0;
            // Clears the bet money state of each group. ListGroup must already be set.
            foreach (PlanGroup group in ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }

        //这些属性基本上都不用改
        #region 配置文件

        /// <summary>
        /// 设置配置文件
        /// </summary>
        /// <param name="confXml">xml</param>
        /// <param name="Initialize">要设置配置文件 如果true 表示 只设置默认内容 如果flase则表示 继续设置 保留原配置中confXml的数据</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The XML is loaded into a new instance. That instance is what gets returned, never
            // this one.
            PlanInfo planInfo = new PlanInfo();
            planInfo = Class_Serialize.XmlDeserialization(confXml, planInfo) as PlanInfo;
            if (planInfo == null) return planInfo;
            //initialize 表示直接用空的conf进行设置 相当于重置了
            if (Initialize == true) return planInfo;
            // A configuration saved by a different plan name is refused with a message box, and
            // nothing is merged into this plan.
            if (planInfo.R_PlanName != this.R_PlanName) { MessageBox.Show("不可以在不同方案之间保存!"); return planInfo; }
            else { SetConf(planInfo); ; return planInfo; }

        }
        /// <summary>
        /// Copies the scalar settings from info and merges ExpandInfo through SetInfo. Then it
        /// matches groups by S_GroupName.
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
            UseSubtract = info.UseSubtract;
            if (ListGroup == null) ListGroup = new List<PlanGroup>();
 
            foreach (var item in info.ListGroup)
            {
                // Groups with a matching name are updated in place, and their position lists are
                // copied. New groups are appended by reference. Groups that exist here but not in
                // info are kept.
                var xport = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                    //每個group都替換設置
                if (xport != null)
                {
                    xport.PlanInfo.SetConf(item.PlanInfo);
                    xport.SelectIndex = new List<int>(item.SelectIndex);
                    xport.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    //沒有就創建
                    ListGroup.Add(item);
                }
            }
        }
        #endregion

        /// <summary>
        /// 方案的帮助文档
        /// </summary>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// 方案组 信息
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案组的信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 选择的数组
        /// </summary>
        public List<int> SelectIndex{ get; set; }

        /// <summary>
        /// 选择投注的位置
        /// </summary>
        public List<int> BetLocation { get; set; }

 /// <summary>
 /// Not saved to XML. It is replaced each time CreateBetContent builds bets for this group.
 /// </summary>
 [XmlIgnore]
        public List<string> LastBet { get; set; }
    
  
    }
}
