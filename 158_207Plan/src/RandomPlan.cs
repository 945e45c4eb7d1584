/*
 * Builds Pk10 bets by drawing random positions and random contents for each plan group every
 * round. GetBetData hands the round to a Template_GroupAlone created once, which calls back
 * CreateBetContent for each group. That callback parses the group's "list=count" strings into
 * cached lists, shuffles them, takes the first count of each and pairs every chosen position with
 * every chosen content. Settings go out as XML through GetConf and come back through SetConf,
 * which merges groups by name and clears their cached lists so the next round parses again.
 * PlanGroup holds each group's settings, the parsed caches and the last content used for repeating
 * after a loss.
 */
using DevComponents.DotNetBar;
using Class_tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _207_随机内容下注_Plan
{
    /// <summary>
    /// 此类代表一个方案
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private string S_Index_ = "方案207";
        /// <summary>
        /// 绘制方案界面
        /// </summary>
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and returns a new UC_PlanConf and overwrites the stored one; it
                // is always initialized for Pk10, whatever S_GameType holds.
                UC_Control_ = new UC_PlanConf();

                UC_Control_.initialize(GameType.Pk10);
                return UC_Control_;
            }

        }

        /// <summary>
        /// 方案支持的游戏
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every read, so a caller that changes it does not change
                // what the plan reports.
                List<GameType> list = new List<GameType>();
                list.Add(GameType.Pk10);
              
                return list;
            }
        }

        /// <summary>
        /// (只读)套餐id，必须唯一
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // A constant, so every instance reports the same id.
                return "{728B0AF8-C696-4E48-93D5-4EB42564CCBF}";
            }
        }

        /// <summary>
        /// 方案的名称，最好简短
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "随机内容下注";
            }
        }

        

        /// <summary>
        /// 下注方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Bet;
            }
        }

       
        /// <summary>
        /// 所属游戏
        /// </summary>
        GameType S_GameType_;
        public GameType S_GameType { get => S_GameType_;  set => S_GameType_ = value; }

        public string S_Index { get => S_Index_; set => S_Index_ = value; }

        /// <summary>
        /// (只读)方案版本号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        /// <summary>
        /// 监视游戏的索引
        /// </summary>
        int S_MonitorGameIndex_;
        public int S_MonitorGameIndex { get => S_MonitorGameIndex_; set => S_MonitorGameIndex_ = value; }

        /// <summary>
        /// 单方案中的其他信息
        /// </summary>
        PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo { get => ExpandInfo_; set => ExpandInfo_ = value; }

        public string GetConf()
        {
            // Serializes the whole object, including ListGroup and the S_ settings; members marked
            // XmlIgnore carry the attribute that excludes them from XML serialization.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// 模式
        /// </summary>
        BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode { get => S_PlanMode_;  set => S_PlanMode_ = value; }

        /// <summary>
        /// 七七顾串配置，用于对方案下注内容进行处理的扩展命令
        /// </summary>
        QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf { get => S_QQGconf_;  set => S_QQGconf_ = value; }

        double S_GetMoneyEnd_;
        /// <summary>
        /// 方案赢取結束金額(手動方案無效)
        /// </summary>
        public double S_GetMoneyEnd { get => S_GetMoneyEnd_;  set => S_GetMoneyEnd_ = value; }
        double S_LostMoneyEnd_;
        /// <summary>
        /// 方案止损结束金额(手动方案无效)
        /// </summary>
        public double S_LostMoneyEnd { get => S_LostMoneyEnd_;  set => S_LostMoneyEnd_ = value; }

        #region View
        /// <summary>
        /// 方案循环组列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list while no groups are loaded, so callers can iterate before
                // configuration arrives; otherwise it returns a new list of the groups typed as
                // IPlanGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }




        /// <summary>
        /// 是否开启方案
        /// </summary>

        bool S_OpenState_ = false;
        public bool S_OpenState { get => S_OpenState_;  set => S_OpenState_ = value; }


        bool WinningStop_;
        /// <summary>
        /// 达到特定金额时收取发放。Ture开启，False不开启
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get => WinningStop_;  set => WinningStop_ = value; }



        /// <summary>
        /// 用于合买收割,会员专用
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 方案循环组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            // Created on first access and reused after that.
            get { if (Tools_ == null) { Tools_ = new GameTools(); } return Tools_; }
        }

        /// <summary>
        /// 盈利后追加遗漏
        /// </summary>
        bool WinAdd_ = false;
        public bool WinAdd { get => WinAdd_; set => WinAdd_ = value; }

        /// <summary>
        /// 套餐模板
        /// </summary>
        Template_GroupAlone TemplatePlan;
        #endregion


        /// <summary>
        /// 分析数据并返回下注内容
        /// </summary>
        /// <param name="planItem">方案信息</param>
        /// <returns>方案内容。
        /// 返回Dictionary<string, List<Struct_UserBet>>
        /// string=投注内容   List-Struct_UserBet==投注命令（见定义）
        /// </returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {

            // The template is created once and reused; its OnCreateBetContent callback is wired
            // here, so the content of each group comes from CreateBetContent below.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 生成下注内容
        /// </summary>
        /// <param name="planItem">方案信息</param>
        /// <param name="group">项目</param>
        /// <returns>下注命令</returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The group is expected to be a PlanGroup, which is what ListGroup holds.
            PlanGroup groupItem = group as PlanGroup;

            // With WinAdd on, the previous content of this group is returned again when one
            // exists, the last round lost, and the group's money sequence has not reached its cut
            // end; a win or a cut end falls through to a fresh random draw.
            if (WinAdd)
            {
                //需要追加
                if (groupItem.LastBetContent != null && !planItem.LastIsWin && !groupItem.PlanInfo.BetMoney.IsCutEnd)
                {
                    return new List<string>(groupItem.LastBetContent);
                }
            }

            // Parses only when the position cache is empty, which covers the first round and every
            // round after SetConf nulls it; the part before "=" becomes the list and the part
            // after it becomes the count to draw.
            if (groupItem.arr_loa == null || groupItem.arr_loa.Count < 1)
            {
                groupItem.arr_loa = groupItem.BetLoation.GetLeft_k("=").ObjectToListInt();
                groupItem.arr_content = groupItem.BetContent.GetLeft_k("=").ObjectToListString();
                groupItem.num_loa = groupItem.BetLoation.GetRight_K("=").TryParseInt();
                groupItem.num_content = groupItem.BetContent.GetRight_K("=").TryParseInt();
            }
            List<int> loaList = groupItem.arr_loa;
            // Shuffling and then taking the first num_loa entries picks num_loa distinct positions
            // at random, and the same is done for contents.
            Tu_string.ListDisorganize(ref loaList);
            List<string> numList = groupItem.arr_content;
            Tu_string.ListDisorganize(ref numList);
            // GetRange throws when the count is larger than the list, so each count must not
            // exceed the number of items listed before "="; a count of 0 gives no bet lines.
            List<int> BetLoaList = loaList.GetRange(0, groupItem.num_loa);
            List<string> targetNums = numList.GetRange(0, groupItem.num_content);

            List<string> betContent = new List<string>();
            // Every chosen position is paired with every chosen content, so 2 positions and 3
            // contents give 6 lines of the form position name, a space, then the content.
            BetLoaList.ForEach(loa =>
            {
                var loaStr = GameTools.GetLocationChinese(S_GameType, loa);
                targetNums.ForEach(num =>
                    {
                        betContent.Add(loaStr + " " + num);
                    });
            });

            // The lines are formatted for the game together with the item's winning numbers, and a
            // copy is stored so a later repeat does not depend on what the caller does with Res.
            List<string> Res = GameTools.FreedBetFomat(S_GameType, planItem.WinningNums, betContent.ToArray());
            groupItem.LastBetContent = new List<string>(Res);
            return Res;
        }


        public double ResetBetMoney()
        {
            double J_Loass = 0;
            // Resets the money sequence of every group; ListGroup must already be set, and the
            // value returned is always 0.
            foreach (PlanGroup groupItem in ListGroup)
            {
                groupItem.PlanInfo.BetMoney.ResetContent();
            }
            return J_Loass;
        }


        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml"></param>/// <param name="Initialize">是否用作初始化1，并不会设置到文件</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            // Deserializes into a new instance, and a null result is returned as it is.
            var pInfo = new PlanInfo();
            pInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, pInfo);
            if (pInfo == null)
            {
                return pInfo;
            }

            // When initializing, the parsed plan is handed back without being applied to this
            // instance.
            if (Initialize)
            {
                return pInfo;
            }

            if (pInfo.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return pInfo;
            }
            this.SetConf(pInfo);
            return pInfo;
        }

        /// <summary>
        /// Copies the settings field by field; WinningStop, Tools and S_lastBetDataResult are not
        /// taken from info.
        /// </summary>
        public void SetConf(PlanInfo info)
        {

            this.S_GameType = info.S_GameType;


            this.S_OpenState = info.S_OpenState;





            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced and is created first if
            // missing, while a null incoming value leaves the current one untouched.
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

            this.WinAdd = info.WinAdd;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match takes the new system config and strings,
            // while an unmatched group is added as it is; groups present here but absent from info
            // are kept.
            foreach (var item in info.ListGroup)
            {
                var res = this.ListGroup.Find(existing => existing.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (res != null)
                {
                    res.PlanInfo.SetConf(item.PlanInfo);


                    res.BetLoation = item.BetLoation;
                    // Nulling the caches makes CreateBetContent parse the new strings on the next
                    // round, since it checks arr_loa before drawing.
                    res.arr_content = null;

                    res.BetContent = item.BetContent;
                    res.arr_loa = null;

                }
                else
                {
                    this.ListGroup.Add(item);
                }

            }

        }

        public string Help()
        {
            // Only shows a message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }


    }

    /// <summary>
    /// arr_loa, arr_content and the counts are public properties, so they are written with the
    /// group unless the serializer is told otherwise.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        /// <summary>
        /// 系统配置 
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }


        /// <summary>
        /// 下注位置
        /// </summary>
        public string BetLoation { get; set; }
        /// <summary>
        /// 位置列表
        /// </summary>
        public List<int> arr_loa { get; set; }
        /// <summary>
        /// 位置个数
        /// </summary>
        public int num_loa { get; set; }


        /// <summary>
        /// 下注内容
        /// </summary>
        public string BetContent { get; set; }
        /// <summary>
        /// 内容列表
        /// </summary>
        public List<string> arr_content { get; set; }
        /// <summary>
        /// 内容个数
        /// </summary>
        public int num_content { get; set; }



        /// <summary>
        /// 上次下注内容
        /// </summary>
        List<string> LastBetContent_;
        /// <summary>
        /// Excluded from XML, so the content remembered for repeating after a loss starts empty for
        /// a group loaded from configuration.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> LastBetContent { get => LastBetContent_;  set => LastBetContent_ = value; }
    }
}
