/*
 * Implements a single-mode PK10 betting plan that the engine drives through GetBetData on each
 * draw. GetBetData lazily builds a template that calls back CreateBetContent and EnsureBetMoney
 * for each group. CreateBetContent crosses each group's current positions with its current
 * numbers. EnsureBetMoney picks the stake from the group's money pattern, carrying winnings
 * forward while a countdown lasts. GetConf and the two SetConf overloads save the plan as XML and
 * merge saved settings back into the live object, keeping per-group run-time state.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
namespace 高级号码切换投注
{
    /// <summary>
    /// IPlanBet的实现
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        //IOpen.IPlanBet 附加
        #region  IPlanBet 附加

        private I_UC_control UC_Control_;

        [XmlIgnore]
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new control, so callers get a fresh instance
                // every time rather than a shared one.
                UC_Control_ = new 高级号码切换投注.UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        #endregion
        public string R_PlanGUID
        {
            get
            {
                return "{53Cr6DE20-1C04-4AD1-9D18-682F3372B550}"; 
            }
        }

        public string R_PlanName
        {
            get
            {
                return "高级号码位置投注";
            }
        }
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }


        private string S_Index_;

        private GameTools Tools_;

        /// <summary>
        /// 获取方案配置信息,必要时开发者可帮助用户保存配置学习数据
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Members marked XmlIgnore are not serialized, including the control, tools, group
            // list view and last bet result, so the XML holds configuration only.
            string str = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return str;
        }
        /// <summary>
        /// 从配置文件中恢复方案的配置
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            // Plan-level settings are overwritten directly; ExpandInfo is merged only when the
            // incoming copy has one, otherwise the current one is kept.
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

            //--组设置
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched by S_GroupName, and Find returns the first match. Groups
                // present only here are kept, and unmatched incoming groups are appended
                // unchanged.
                PlanGroup p = this.ListGroup.Find((PlanGroup a) => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (p != null)  //, 更新,如果不是一个型号的方案,或者旧数据，p=null,    更新注意保留一些实时数据
                {
                    // Matched groups take settings through SetConf on each part instead of being
                    // replaced, so XmlIgnore run-time values such as LastTargetMoney and SouHa
                    // survive.
                    p.PlanInfo.SetConf(item.PlanInfo);
                    p.BetLocation.SetConf(item.BetLocation, false);
                    p.PlanInfo.SetConf(item.PlanInfo);
                    p.GroupBetNums.SetConf(item.GroupBetNums, false);
                    p.OpenWaitBet = item.OpenWaitBet;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置方案的自定义配置
        /// </summary>
        /// <param name="confXml">方案的自定义配置</param>
        /// <param name="Initialize">是否初始化,请确保不在用户的方案上面加载其配置</param>
        /// <returns>方案类,以提取其中的配置</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            IPlanBet info = new PlanInfo();
            info = (IPlanBet)Class_Serialize.XmlDeserialization(confXml, info);
            // A null result from deserialization is returned as is, and this object is left
            // untouched.
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the parsed plan is returned without merging, so the caller gets
            // a separate object.
            if (Initialize)
            {
                return info;
            }
            // If the saved plan names differ, a message box is shown and the parsed object is
            // returned without applying it here.
            if (info.R_PlanName != this.R_PlanName) //检查是不是同一个方案
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            SetConf((PlanInfo)info);
            return info;
        }

        /// <summary>
        /// 方案对象的ID,不可重复 列如  方案001  ；每个方案对象唯一
        /// </summary>
        public string S_Index {
            get
            {
                // A null, empty or whitespace index falls back to a fixed default name.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案004";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }

        /// <summary>
        /// 用户配置的方案模式对象
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 本地群群投柜设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 引擎会在投注记录数大于100后更新此字；
        /// 方案会维护此值；范围是1-100;表示获取一百次投注记录的投注盈利是否达到目标值
        ///  列如 方案的设定是起始投注获利300；并且用户更新到100次时没有达到此值；则设置为3；4；5
        /// 范围在为0时代表100次投注刚运行完成
        /// </summary>
        public double S_GetMoneyEnd { get; set; }


        /// <summary>
        /// 引擎会在投注记录数大于100后更新此字
        /// 方案会维护此值；范围是1-100;表示获取一百次投注记录时投注亏损是否达到目标值
        /// </summary>
        public double S_LostMoneyEnd { get; set; }




        /// <summary>
        /// 获取当前的方案监听的游戏对象
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 返回方案所有的组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                // ToList builds a new list each time, so adding to or removing from the result
                // does not change ListGroup.
                return ListGroup.ToList<IPlanGroup>();
            }
        }


        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// 工具函数对象,主要提供一些与游戏有关的函数
        /// </summary>
        [XmlIgnore]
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
        /// 获取方案的其它扩展
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        private OpenForYouyi.Template.Template_AloneWait TemplatePlan { get; set; } //方案模板对象
        #region  IPlanBet 接口实现

        /// <summary>
        /// 开奖事件执行后会得到数据包,系统[事件分发中心]会调用这里  --计算获取投注数据,返回组==数量的投注内容
        /// </summary>
        /// <param name="planItem"></param>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {

            // The template is created once and reused, with both callbacks bound to this instance.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_AloneWait();
                TemplatePlan.OnCreateBetContent = new OpenForYouyi.Template.delegateCreateBetContent(this.CreateBetContent);
                TemplatePlan.OnGetMoney = new OpenForYouyi.Template.delegateGetBetMoney(EnsureBetMoney);
            }

            return TemplatePlan.GetBetData(planItem, this);
        }






        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = (PlanGroup)group;
            List<string> res = new List<string>();

            // Positions form the outer loop and numbers the inner loop. For positions [1, 3] and
            // numbers [5, 7] this gives four entries, in the order 1-5, 1-7, 3-5, 3-7. Each entry
            // is a location label, a space and the formatted ball number.
            List<int> betNums = item.GroupBetNums.GetGroupNum(planItem.LastIsWin, planItem.GameIndex);  //当前号码内容
            List<int> betMarks = item.BetLocation.GetGroupNum(planItem.LastIsWin, planItem.GameIndex);   //当前的位置内容
            foreach (var itemLoca in betMarks)
            {
                foreach (var num in betNums)
                {

                    res.Add(GameTools.GetLocationChinese(this.S_GameType, itemLoca) + " " + GameTools.FormatBallNum(this.S_GameType, num.ToString(), false));
                }

            }

            return res;
        }


        /// <summary>
        /// Holds winnings per group name that build up across consecutive wins. It is a private
        /// field, so it is neither serialized nor restored.
        /// </summary>
        private Dictionary<string, double> MarkMoneySum = new Dictionary<string, double>();
        private double EnsureBetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = (PlanGroup)group;    //获取当前组对象
            double res = 0;
            if (!MarkMoneySum.ContainsKey(item.PlanInfo.S_GroupName))
            {
                MarkMoneySum.Add(item.PlanInfo.S_GroupName, 0);
            }

            string pattentMoney = item.LastTargetMoney;

            int souha = 0;
            // The carry-over branch needs the last draw won, a saved target containing "=", and a
            // countdown above zero. A loss, or a countdown that has reached 0, falls to the reset
            // branch.
            if (planItem.LastIsWin && !Tu_string.IsNullOrWhiteSpace(item.LastTargetMoney) && item.LastTargetMoney.Contains("=") && item.SouHa_update > 0)  //搜啊还的模式
            {

                MarkMoneySum[item.PlanInfo.S_GroupName] += planItem.WinningReport.MarkMoneySum;

                // The stake is the target amount left of "=" plus the accumulated winnings spread
                // over the bets about to be placed. For example, with target "10=3", WillBeBetNum
                // 4 and accumulated 6, the stake is (10·4+6)/4 = 11.5, which Math.Round rounds to
                // even, giving 12.
                res = Math.Round((Tu_string.TryParseDouble(Tu_string.GetLeft_k(item.LastTargetMoney, "="), true) * planItem.WillBeBetNum + MarkMoneySum[item.PlanInfo.S_GroupName]) / planItem.WillBeBetNum, 0);
                //更新
                if (item.SouHa_update < 1)
                {
                    item.SouHa_update = item.SouHa;
                }
                // With SouHa 3, the countdown goes 3→2→1→0 over three wins, so the fourth
                // consecutive win takes the reset branch.
                item.SouHa_update--;
            }
            else
            {
                // The reset branch clears accumulated winnings and reads a new pattern from the
                // group's money sequence. The pattern is either a plain amount or "amount=count",
                // and the count seeds the countdown.
                MarkMoneySum[item.PlanInfo.S_GroupName] = 0;
                pattentMoney = item.PlanInfo.BetMoney.GetDisposeLoation(item.PlanInfo.O_LastIsWin, planItem.GameIndex);
                if (pattentMoney.Contains("="))
                {
                    res = Tu_string.TryParseDouble(Tu_string.GetLeft_k(pattentMoney, "="), false);
                    souha = Tu_string.TryParseInt(Tu_string.GetRight_K(pattentMoney, "=", false), false);
                }
                else
                {
                    res = Tu_string.TryParseInt(pattentMoney, false);
                }

                // The pattern and count are stored so the next winning draw can use them in the
                // carry-over branch.
                item.LastTargetMoney = pattentMoney;
                item.SouHa = souha;
                item.SouHa_update = item.SouHa;
            }
            // The chosen stake is also recorded on the group as its last bet money.
            item.PlanInfo.O_LostBetMoney = res;
            return res;
        }


        /// <summary>
        /// 获取方案帮助文档
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 引擎启动表示
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 中奖停止标志
        /// </summary>
        public bool WinningStop { get; set; }




        /// <summary>
        /// 本次投注执行的方案结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 重启--重置投注内容为初始状态
        /// </summary>
        public double ResetBetMoney()
        {
            // The method returns 0 in every case. Its work is to clear each group's money,
            // position and number sequences along with the last bet content, amount and target.
            double res = 0;

            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
                item.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
                item.PlanInfo.O_LostBetMoney = 0;
                item.LastTargetMoney = "";

                item.BetLocation.ResetContent();
                item.GroupBetNums.ResetContent();
            }
            return res;


        }

        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Alone; }
        }

        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read, holding PK10 alone.
                return new List<GameType>() { GameType.PK10};
            }
        }

        
        #endregion


        public GameType S_GameType { get; set; }
     

    }
}
