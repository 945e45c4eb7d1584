/*
 * Implements a location-bet plan whose stake changes by a percentage of the previous stake, chosen
 * by how many groups won or lost. GetBetData has a Template_GroupAlone gather per-group bets
 * through the CreateBetContent callback, which stamps each group with the current game index. On a
 * later draw those stamps show which groups bet, and their win/loss tally picks a percentage from
 * MoneyCut. GetConf saves the settings as XML and SetConf applies them, also clearing the cached
 * percentage table. The startIndex and LastMoney fields carry the stake between calls and are not
 * written to the XML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _163_位置投注_百分比资金
{
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        private OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// 方案主体控制器
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new control and initializes it for PK10, replacing whatever
                // UC_Control_ held before.
                UC_Control_ = new _163_位置投注_百分比资金.UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.PK10);
                return UC_Control_;
            }
        }
        private string S_Index_;
        /// <summary>
        /// 获取方案唯一ID
        /// [方案0001]
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{D7819028-16BF-4275-853D-0D49F0564531}"; } }
        /// <summary>
        /// 获取方案名称
        /// [方案名称]
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "位置投注_百分比资金"; } }
        /// <summary>
        /// 获取方案类型
        /// [OpenForYouyi.BetPlanType.[Location]]
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.Location;
            }
        }
        /// <summary>
        /// 获取方案版本
        ///[1.2]
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.2"; } }
        /// <summary>
        /// 所监控的彩种列表
        /// </summary>
        private int h;
        public int S_MonitorGameIndex { get => h; set => h = value; }
        /// <summary>
        /// 方案扩展信息
        /// [目前只有反馈功能开发]
        /// </summary>
        private OpenForYouyi.PlanExpandInfo i;
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get => i; set => i = value; }

        ///<summary>
        ///获取方案配置
        ///<summary>
        public string GetConf()
        {
            // XmlIgnore properties and private fields such as startIndex and LastMoney are left
            // out of the XML, so Dic_MoneyCut is rebuilt from MoneyCut on the first GetBetData
            // after loading.
            var xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        ///<summary>
        ///设置方案参数
        ///<summary>
        public void SetConf(PlanInfo info)
        {

            // Copies the settings from info into this instance; the running stake state in
            // startIndex and LastMoney is left as it is.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // A missing local ExpandInfo is created before merging, and a null incoming one leaves
            // the current value untouched.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }


            this.S_Index = info.S_Index;//0000
            this.S_PlanMode = info.S_PlanMode;//C_Bas
            this.S_QQGconf = info.S_QQGconf;//C_Bas
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;//C_Bas
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;//C_Bas
            this.StartMoney = info.StartMoney;//C_Bas
            this.MaxMoney = info.MaxMoney;//C_Bas
            this.MoneyCut = info.MoneyCut;
            // Clearing the cache makes the next GetBetData rebuild the step-to-percentage table
            // from the new MoneyCut list.
            this.Dic_MoneyCut = null;
            if (this.ListGroup == null) this.ListGroup = new List<PlanGroup>();
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName. A match takes the incoming settings plus
                // fresh copies of both index lists, an unmatched incoming group is added as the
                // same instance, and local groups absent from info stay in place.
                var thisPlanGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (thisPlanGroup != null)
                {
                    thisPlanGroup.PlanInfo.SetConf(item.PlanInfo);
                    thisPlanGroup.SelectIndex = new List<int>(item.SelectIndex);
                    thisPlanGroup.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 设置方案参数
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">在初始化时调用.</param>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Parses the XML into a new PlanInfo and returns that parsed instance rather than this
            // one; a null parse result is returned as is.
            PlanInfo tempPlanInfo = new PlanInfo();
            tempPlanInfo = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, tempPlanInfo);
            if (tempPlanInfo == null)
            {
                return tempPlanInfo;
            }
            // With Initialize set, the parsed plan is handed back without being applied to this
            // instance.
            if (Initialize == true) return tempPlanInfo;
            // Only XML whose plan name matches this plan is applied; any other shows a message and
            // nothing is changed here.
            if (tempPlanInfo.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return tempPlanInfo;
            }
            //-------------------------------------------------保存开始--------------------------------------------
            SetConf(tempPlanInfo);
            //保存 OK
            return tempPlanInfo;
        }


        /// <summary>
        /// 方案配置条件索引
        /// </summary>
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace index reads as the default "方案001", while the stored
                // value stays blank.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案001";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// 模式选择
        /// </summary>
        private OpenForYouyi.BetPlanMode j;
        public OpenForYouyi.BetPlanMode S_PlanMode { get => j; set => j = value; }
        /// <summary>
        /// 旗旗送模块
        /// </summary>
        private OpenForYouyi.QiQiGunConf k;
        public OpenForYouyi.QiQiGunConf S_QQGconf { get => k; set => k = value; }
        /// <summary>
        /// 止盈
        /// </summary>
        private double l;
        public double S_GetMoneyEnd { get => l; set => l = value; }
        /// <summary>
        /// 止损
        /// </summary>
        private double m;
        public double S_LostMoneyEnd { get => m; set => m = value; }

        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null)
                {
                    // With no groups, a new empty list is returned instead of null.
                    return new List<OpenForYouyi.IPlanGroup>() { };
                }
                else
                {
                    // ToList builds a new list, so adding to or removing from the result does not
                    // change ListGroup.
                    return this.ListGroup.ToList<OpenForYouyi.IPlanGroup>();
                }
            }
        }
        /// <summary>
        /// 方案组
        /// </summary>
        private System.Collections.Generic.List<PlanGroup> n;
        public System.Collections.Generic.List<PlanGroup> ListGroup { get => n; set => n = value; }
        /// <summary>
        /// 彩种工具
        /// </summary>
        private OpenForYouyi.GameTools o;
        [XmlIgnore]
        private OpenForYouyi.GameTools Tools_ { get => o; set => o = value; }

        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // The tools object is created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();

                }
                return Tools_;
            }
        }
        /// <summary>
        /// Each entry is read as "step=percent": the left side is the net win count (wins minus
        /// losses) and the right side is the fraction added to the previous stake.
        /// </summary>
        private List<string> p;
        public List<string> MoneyCut { get => p; set => p = value; }
        /// <summary>
        /// Built lazily from MoneyCut; for a repeated step only its first entry is kept.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> q;
        [XmlIgnore]
        public System.Collections.Generic.Dictionary<int, double> Dic_MoneyCut { get => q; set => q = value; }

        private double r;
        /// <summary>
        /// StartMoney is both the first stake and the floor, and any computed stake outside
        /// StartMoney..MaxMoney falls back to it.
        /// </summary>
        public double StartMoney { get => r; set => r = value; }
        private double s;
        public double MaxMoney { get => s; set => s = value; }

        private OpenForYouyi.Template.Template_GroupAlone t;
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get => t; set => t = value; }

        /// <summary>
        /// 获取本次下注内容
        /// </summary>
        /// <param name="planItem">开奖内容</param>
        /// <returns></returns>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            //------------------------公共组件-------------------------------
            if (Class_tools.Tu_string.IsNullOrWhiteSpace(startIndex))
            {
                // The first game index seen is recorded, and no win/loss tally is taken on that
                // draw.
                startIndex = planItem.GameIndex;
            }
            //------------------------------------------
            if (TemplatePlan == null)
            {
                // The template is created once and calls back into CreateBetContent to build each
                // group's bet strings.
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            var betDic = TemplatePlan.GetBetData(planItem, this);
            //------------------------------------------
            #region 第1组
            //由方案判断下一次是否投注
            int LastWinStep = 0;
            // Only groups that have bets this draw and whose LastIndex equals the current
            // GameIndex count. Each one adds 1 on O_LastIsWin or subtracts 1 otherwise, and its
            // LastIndex is cleared so it is counted only once.
            bool IsBetting = false;
            if (startIndex != planItem.GameIndex)//因为模拟执行时.会获取之前后面的无投注内容.但是主方案不会获取,所以只能用后面的内容来判断是否下注 
                foreach (var item in ListGroup)
                {
                    if (betDic.ContainsKey(item.PlanInfo.S_GroupName) && item.LastIndex == planItem.GameIndex)
                    {
                        #region 根据上次中奖情况
                        IsBetting = true;
                        item.LastIndex = "";
                        if (item.PlanInfo.O_LastIsWin)
                        {
                            LastWinStep++;
                        }
                        else
                        {
                            LastWinStep--;
                        }
                        #endregion
                    }
                }
            //-----------------------------------
            if (IsBetting && LastMoney == -1)
            {
                // A LastMoney of -1 means no stake yet, so the first counted draw starts from
                // StartMoney.
                LastMoney = this.StartMoney;
            }
            //-----------------------------------
            if (startIndex != planItem.GameIndex && LastMoney == -1)
            {
                LastMoney = this.StartMoney;
            }
            double Target_BetMoney = LastMoney;
            //====================计算资金
            if (Dic_MoneyCut == null)
            {
                // Example: MoneyCut {"1=0.2", "-1=-0.1", "1=0.5"} gives {1: 0.2, -1: -0.1}.
                Dic_MoneyCut = new System.Collections.Generic.Dictionary<int, double>();
                this.MoneyCut.ForEach(a =>
                {
                    int step = Class_tools.Tu_string.TryParseInt(Class_tools.Tu_string.GetLeft_k(a, "="), false);
                    double moneyPencent = Class_tools.Tu_string.TryParseDouble(Class_tools.Tu_string.GetRight_K(a, "=", false), false);
                    if (!Dic_MoneyCut.ContainsKey(step)) Dic_MoneyCut.Add(step, moneyPencent);

                });

            }
            if (!Dic_MoneyCut.ContainsKey(LastWinStep))
            {
                // With no entry for the tally, an error is logged and the previous stake is reused
                // unchanged.
                Class_tools.Tu_System.log.Invoke(Class_tools.LogRank.ErrorMessage, "[{0}]  注意! 金额算法中没有找到输赢个数为:" + LastWinStep + " 的算法..", new object[] { "生产内容" });

            }
            else
            {
                // Example: LastMoney 20 with two winning groups (step 2) and entry "2=0.5" gives
                // 20 + 20 × 0.5 = 30; one win and one loss gives step 0.
                if (IsBetting)
                    Target_BetMoney = LastMoney + LastMoney * Dic_MoneyCut[LastWinStep];
            }

            // Example with StartMoney 10 and MaxMoney 100: a stake of 120 or 5 becomes 10. On the
            // first call the stake is still -1, so it also becomes 10.
            if (Target_BetMoney > this.MaxMoney || Target_BetMoney < this.StartMoney)
            {
                Target_BetMoney = this.StartMoney;
            }
            // The stake is stored so the next draw scales from it.
            LastMoney = Target_BetMoney;
            var result = new Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>>();
            // All groups' bets are merged under the single key "第1组", each carrying the same
            // stake; an empty betDic still yields that key with an empty list.
            result.Add("第1组", new List<OpenForYouyi.StructY.Struct_UserBet>());
            foreach (var item in betDic)
            {
                item.Value.ForEach(a => { a.BetMoney = Target_BetMoney; });
                result["第1组"].AddRange(item.Value);
            }
            #endregion
            return result;
        }
        string startIndex = "";
        /// <summary>
        /// -1 marks that no stake has been set yet.
        /// </summary>
        double LastMoney = -1;
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            // The group must be a PlanGroup, or the cast throws.
            PlanGroup temp_Group = (PlanGroup)group;
            List<string> betList = new List<string>();//代表1注;
            // Takes the winning numbers at the group's selected indexes from this draw's results.
            var targetNums = Tools.GetLocationWinningNums(planItem.WinningNums, temp_Group.SelectIndex);
            temp_Group.BetLocation.ForEach(a =>
            {
                // Each bet location is paired with every target number, so 2 locations and 3
                // numbers give 6 strings of the form "location number$0".
                string locationStr = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, a);
                targetNums.ForEach(b =>
                {
                    betList.Add(locationStr + " " + b + "$0");
                });
            });
            // This stamp is what GetBetData matches on the next draw to decide that this group
            // bet.
            temp_Group.LastIndex = planItem.GameIndex;
            return betList;
        }


        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        //------------------------------
        /// <summary>
        /// 方案开关
        /// </summary>
        private bool u;
        public bool S_OpenState { get => u; set => u = value; }
        /// <summary>
        /// 是否中奖后停止投注
        /// </summary>

        private bool v;
        [XmlIgnore]
        public bool WinningStop { get => v; set => v = value; }
        /// <summary>
        /// 上次获取的结果.
        /// </summary>
        private Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> w;
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get => w; set => w = value; }
        private string x;
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get => x; set => x = value; }

        /// <summary>
        /// 重置
        /// </summary>
        /// <returns>返回预算金额</returns>
        public double ResetBetMoney()
        {
            // Each group's BetMoney content is reset, and the returned value is always 0.
            double result = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return result;
        }

        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                // A new list of the four supported game types is built on each read.
                return new List<OpenForYouyi.GameType>() { OpenForYouyi.GameType.PK10, OpenForYouyi.GameType.SSC, OpenForYouyi.GameType.NongCunKeNo, OpenForYouyi.GameType.KLC };
            }
        }
        private OpenForYouyi.GameType y;
        public OpenForYouyi.GameType S_GameType { get => y; set => y = value; }
    }
}
