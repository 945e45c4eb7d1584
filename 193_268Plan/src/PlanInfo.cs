/*
 * Plugin bet plan for 重庆时时彩 that picks bet positions and numbers from the trailing digits of the
 * current issue number. Its settings live in ListGroup, whose groups pair money settings with
 * BetIndex.CutContent entries of the form "tail=locations=numbers". GetConf stores these as XML,
 * SetConf reads them back, and the UC_PlanConf control edits them. At bet time GetBetData hands
 * the plan to a Template_GroupAlone, whose CreateBetContent callback turns the entries that match
 * the issue into bet strings. Properties marked XmlIgnore are left out of the stored XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForBrinobex;
using System.Xml.Serialization;
using Class_tools;
using _268_期号尾数顺序下注_Plan;
using OpenForBrinobex.Template;
using System.Windows.Forms;

namespace _268_期号尾数顺序下注_Plan
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// Every read builds and initializes a new UC_PlanConf, so callers get a fresh editor with
        /// default grid rows, and the instance kept in UC_Control_ is replaced each time.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize();
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<OpenForBrinobex.GameType> R_SupportGame { get { return new List<GameType>() { GameType.重庆时时彩 }; } }
        public GameType S_GameType { get; set; }
        /// <summary>
        /// 自己不要实现
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{C82FF842-D1F9-4460-BBFE-EEF1E4452204}"; } }
        /// <summary>
        /// 自己不要实现
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "期号尾数顺序下注"; } }
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.投注方案; } }
        private string S_Index_ = "方案268";
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        /// <summary>
        /// 方案版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        /// <summary>
        /// 配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole object, so only public members without XmlIgnore, such as
            // ListGroup, S_Index and the stop limits, reach the XML that SetConf and StructToForm
            // read back.
            string res = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return res;
        }

        /// <summary>
        /// 周期模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 满足盈利时停止投注(最终本金); 0表示不开启
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 必须投注亏损时停止投注(最终本金);0表示不开启
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// Returns an empty list when ListGroup is null, otherwise a new list holding the same
        /// PlanGroup objects typed as IPlanGroup, so adding to it does not change ListGroup.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList { get { if (this.ListGroup == null) { return new List<IPlanGroup>(); } else return this.ListGroup.ToList<IPlanGroup>(); } }
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 中奖时停止投注(自动)
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }
        /// <summary>
        /// 上次投注数据
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<OpenForBrinobex.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }


        #region Pan
        public List<PlanGroup> ListGroup { get; set; }
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools { get { if (Tools_ == null) { Tools_ = new GameTools(); } return Tools_; } }
        public int GroupIndex = 0;

        /// <summary>
        /// 玩法模板
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 获取一个坑位的数据
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForBrinobex.StructY.Struct_UserBet>> GetBetData(OpenForBrinobex.StructY.Struct_PlanItem planItem)
        {
            // The template is built once and reused; wiring CreateBetContent here lets it ask this
            // plan for the bet strings of a group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            // Only the first group is left open, so ListGroup must hold at least one group; any
            // others are switched off before every call.
            ListGroup.ForEach(a => a.PlanInfo.S_OpenState = false);
            ListGroup[0].PlanInfo.S_OpenState = true;


            Dictionary<string, List<OpenForBrinobex.StructY.Struct_UserBet>> res;

            res = TemplatePlan.GetBetData(planItem, this);
            return res;
        }



        /// <summary>
        /// 创建投注内容  ===  可选
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(OpenForBrinobex.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // Each CutContent entry must have three '='-separated fields: issue tail, locations,
            // numbers. An entry applies when the issue number ends with its tail, and several
            // entries may match one issue.
            PlanGroup pg = group as PlanGroup;
            List<string> betList = new List<string>();
            string gameIndex = planItem.GameIndex;//如 20130125108 
     

            string[] arrMain = new string[pg.BetIndex.CutContent.Count];

            for (int i = 0; i < pg.BetIndex.CutContent.Count; i++)
            {
                arrMain = pg.BetIndex.CutContent[i].Split('=');

                if (gameIndex.EndsWith(arrMain[0]))
                {
                    // One bet string per location and number pair: for issue 20130125108 and entry
                    // "8=1,2=3,5", if ObjectToListInt gives [1,2] and [3,5], the list gets the
                    // names of locations 1 and 2, each followed by " 3" and by " 5", four strings
                    // in all.
                    arrMain[1].ObjectToListInt().ForEach(l =>
                        {
                            string loaStr = GameTools.GetLocationChinese(this.S_GameType, l);
                            arrMain[2].ObjectToListInt().ForEach(/*每个数独立*/n =>
                                {
                                    betList.Add(loaStr + " " + n.ToString());
                                });
                        });
                  
                }
            }

            return betList;

        }
        #endregion

        #region 投注金额重象
        /// <summary>
        /// 重置投注金额  ->重新计算
        /// </summary>
        /// <returns>所有组的总投注额</returns>
        public double ResetBetMoney()
        {
            double res = 0d;
            foreach (PlanGroup a in  this.ListGroup)
            {
                // Each group's bet money state is reset through ResetContent.
                a.PlanInfo.BetMoney.ResetContent();
            }


            return res;
        }
        #endregion


        #region 方案配置

        /// <summary>
        /// 配置方案
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">是否用方案的默认值来填充</param>
        public OpenForBrinobex.IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a new object, and that parsed copy, not this instance, is what
            // every branch returns.
            PlanInfo res = new PlanInfo();
            res = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, res);
            if (res == null)
            {
                return res;
            }
            else if (Initialize)
            {
                // With Initialize set, the parsed plan is returned as is and this instance keeps
                // its own settings.
                return res;
            }
            else
            {
                if (res.R_PlanName != this.R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return res;
                }
                // Only this branch copies the parsed settings into this instance.
                SetConf(res);
                return res;
            }

        }
        /// <summary>
        /// Copies settings from info into this instance; WinningStop, S_lastBetDataResult and
        /// GroupIndex are not copied.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo into the existing object, created first if
            // missing, and left untouched when info has none.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) { this.ExpandInfo = new PlanExpandInfo(); }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;


            //方案投注组信息--不可直接赋值
            if (this.ListGroup == null) { ListGroup = new List<PlanGroup>(); }
            // Groups are matched by S_GroupName: a match has its settings and CutContent rules
            // merged in place through SetConf, an unknown name is appended as the same object, and
            // groups found only in this instance stay. info.ListGroup must not be null.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup search = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (search != null)
                {
                    search.PlanInfo.SetConf(item.PlanInfo);
                    search.BetIndex.SetConf(item.BetIndex,false);

                }
                else
                {
                    this.ListGroup.Add(item);
                }

            }

        }
        #endregion
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 监控游戏索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }
    }
    /// <summary>
    /// Serializable pairing of one group's money and open-state settings (PlanInfo) with its bet
    /// rules (BetIndex.CutContent).
    /// </summary>
    [global::System.Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案信息
        /// </summary>
        public OpenForBrinobex.StructY.Struct_PlanGroup PlanInfo { get; set; }

        public OpenForBrinobex.StructY.Struct_InWinContentCutMode BetIndex { get; set; }
    }
}
