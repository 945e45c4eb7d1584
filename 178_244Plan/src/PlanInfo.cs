using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;

namespace _244_号码追踪位置投注_Plan
{
    /// <summary>
    /// 计划信息
    /// </summary>
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// 所有计划的用户控件，如果该插件包含有计划
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get 
            {

                // Each read of this property builds and initializes a new control, so callers get
                // a fresh instance every time and any earlier one is not reused.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.Cqklsf);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 得到支持的游戏类列表
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get { return new List<OpenForYouyi.GameType>() { OpenForYouyi.GameType.Cqklsf }; }
        }

     
        OpenForYouyi.GameType S_GameType_;
        /// <summary>
        /// 得到方案支持的游戏类
        /// </summary>
        public OpenForYouyi.GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value;}
        }

        /// <summary>
        /// 得到方案的GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{8BA52049-F721-4CCE-BC34-881AD253905E}"; }
        }
        /// <summary>
        /// 得到方案的名字
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "号码追踪位置投注"; }
        }
        /// <summary>
        /// 得到方案的类型
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return OpenForYouyi.BetPlanType.A_ZhuiJiaPlan; }
        }

        string S_Index_ = "方案244";
        /// <summary>
        /// 得到或设置方案编号
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        /// <summary>
        /// 得到方案的版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
            
        }

        int S_MonitorGameIndex_;
        /// <summary>
        /// 得到或设置监控的游戏编号，由公共接口填写
        /// </summary>
        public int S_MonitorGameIndex
        {
            get
            {
                return S_MonitorGameIndex_;
            }
            set
            {
                S_MonitorGameIndex_ = value;
            }
        }


        OpenForYouyi.PlanExpandInfo ExpandInfo_;
        /// <summary>
        /// 得到或设置扩展信息类
        /// </summary>
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        /// <summary>
        /// 得到配置信息
        /// </summary>
        public string GetConf()
        {
            // Only public read-write members without XmlIgnore end up in the XML, so the group's
            // win history and waiting bets are not saved.
            string ps_ReturnValue = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return ps_ReturnValue;
        }

        OpenForYouyi.BetPlanMode S_PlanMode_;
        /// <summary>
        /// 得到或设置方案模式
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        OpenForYouyi.QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 得到或设置方案的滚动投注类
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }

        double S_GetMoneyEnd_;
        /// <summary>
        /// 得到或设置结束方案的盈额
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        double S_LostMoneyEnd_;
        /// <summary>
        /// 得到或设置结束方案的亏额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }


        /// <summary>
        /// 得到方案组信息列表
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null group list gives an empty list instead of null, so callers can iterate
                // the result without checking.
                if (this.ListGroup == null) { return new List<OpenForYouyi.IPlanGroup>(); }
                return this.ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }

        bool S_OpenState_;
        /// <summary>
        /// 得到或设置是否开启方案
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        bool WinningStop_;
        /// <summary>
        /// 得到或设置当前盈利是否达到限制所以停止投注
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }


        Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult_;
        /// <summary>
        /// 得到或设置最终投注结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }

        /// <summary>
        /// Stays null until SetConf or the XML loader fills it; ResetBetMoney iterates it without a
        /// null check.
        /// </summary>
        List<PlanGroup> ListGroup_=null;
        /// <summary>
        /// 得到或设置方案组集合
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }
        OpenForYouyi.GameTools toolsInstance;
        OpenForYouyi.GameTools Tools_
        {
            get { return toolsInstance; }
            set { toolsInstance = value; }
        }
        /// <summary>
        /// 得到工具类
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                if (this.Tools_ == null) { Tools_ = new OpenForYouyi.GameTools(); }
                return Tools_;
            }
        }


        bool DotQQGun_=false;
        /// <summary>
        /// 得到或设置是否用开奖后滚动
        /// </summary>
        public bool DotQQGun
        {
            get { return DotQQGun_; }
            set { DotQQGun_ = value; }
        }



        OpenForYouyi.Template.Template_GroupAlone TemplatePlan_;
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get { return TemplatePlan_; }
            set { TemplatePlan_ = value; }
        }

        /// <summary>
        /// 得到投注数据
        /// </summary>
        /// <param name="planItem">方案对应的内部信息</param>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The template is built once, on first use, and keeps CreateBetContent as its callback
            // for every later draw.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);

        }

        /// <summary>
        /// 创键出投注内容
        /// </summary>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup thisGroup = (PlanGroup)group;
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> List = thisGroup.Winhistory;
            List<string> ReturnValue = new List<string>();
            int index = 1;
            // On failure this returns null rather than an empty list, so no bet content is
            // produced for this group on this draw.
            if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, thisGroup.PlanInfo, ref List,2,true, SortOrder.Descending))
            {
                return null;
            }
            thisGroup.Winhistory = List;
            ReturnValue = new List<string>();
            // A waiting bet is kept only while its stake sequence has not reached its end and its
            // last content did not win on this draw. So a win, or an exhausted sequence, removes
            // the bet.
            if (thisGroup.WaitBetList != null && thisGroup.WaitBetList.Count>0)
            {
                List<WaitBet> WaitBetList_ = new List<WaitBet>();
                foreach (WaitBet item in thisGroup.WaitBetList)
                {
                    if (!item.BetMoney.IsCutEnd)
                    {
                        // Rebuilds the previous draw's stake from the stored text so it can be
                        // judged against the numbers just drawn.
                        List<OpenForYouyi.StructY.Struct_UserBet> temp = this.Tools.CreateUserBetStruct(this.S_GameType, planItem, thisGroup.PlanInfo, 10, item.LastBetContent);
                        if (!this.Tools.JudgeBetIsWinning(new OpenForYouyi.StructY.Struct_JudgeBetIsWinItem()
                        {
                            betContent = temp,
                            gameType = this.S_GameType,
                            LostWinningNums = planItem.WinningNums,
                            oddsValue = -1,
                            trySyncOrdds = false
                        }).WinnResult)
                        {
                            WaitBetList_.Add(item);
                        }
                    }
                }
                thisGroup.WaitBetList = WaitBetList_;
            }

            if (thisGroup.WaitBetList == null) { thisGroup.WaitBetList = new List<WaitBet>(); }
            // A new bet is queued unless winnings have stopped betting. When DotQQGun is on, it is
            // queued only once nothing is waiting, so at most one bet runs at a time.
            if (!this.WinningStop && (thisGroup.WaitBetList.Count == 0 || !this.DotQQGun))
            {
                
                // SelectIndex is 1-based. A value of 3 reads the third number of the current draw.
                int thisNum = planItem.WinningNums[thisGroup.SelectIndex - 1];
                // The 1-based position where that number stood in the most recent history entry.
                // If it is absent, FindIndex returns -1 and this becomes 0: nothing to follow, so no
                // new bet is queued.
                int loation = (thisGroup.Winhistory.Last().GameNum.FindIndex(a => a == thisNum) + 1);
                OpenForYouyi.StructY.Struct_InWinContentCutMode itemx = new OpenForYouyi.StructY.Struct_InWinContentCutMode();
                // The new bet takes a snapshot of the group's stake settings, and the group's own
                // sequence is reset so the next bet starts fresh.
                itemx.SetConf(thisGroup.PlanInfo.BetMoney, false);
                thisGroup.PlanInfo.BetMoney.ResetContent();
                if (loation > 0)
                    thisGroup.WaitBetList.Add(new WaitBet()
                    {
                        BetMoney = itemx,
                        BetLoation = loation
                    });
            }
            if (thisGroup.WaitBetList != null)
            {
                // The {index} tag numbers waiting bets from 1 in queue order, and every location
                // of one bet shares the same number.
                index = 1;

                foreach (var item in thisGroup.WaitBetList)
                {
                    int loation = item.BetLoation;
                    item.LastBetContent = new List<string>();
                    // The stake is worked out before the bet locations are looped over, so every
                    // location of this bet uses the same amount and cut index.
                    string betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    int indexCut = item.BetMoney.GetCutIndex;
                    thisGroup.BetLocation.ForEach(aa =>
                    {
                        string locationStr = (OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, aa));

                        // The bet number is whatever sits at the stored 1-based position in the
                        // current draw, not the number that was tracked.
                        int numm = planItem.WinningNums[loation - 1];

                        // Output format is "<location> <number>$<money>{<bet index>}[<cut
                        // index>]". LastBetContent keeps only "<location> <number>" so it can be
                        // re-judged on the next draw.
                        ReturnValue.Add(locationStr + " " + numm + "$" + betMoney + "{" + index + "}[" + indexCut + "]");
                        item.LastBetContent.Add(locationStr + " " + numm);
                    });

                    index++;
                }
            }
            return ReturnValue;
        }

        /// <summary>
        /// 重新中奖后要投注的金额
        /// </summary>
        public double ResetBetMoney()
        {
            // Always returns 0; its only effect is resetting each group's stake sequence.
            double temp = 0;
            foreach (PlanGroup item in this.ListGroup)
            {

                item.PlanInfo.BetMoney.ResetContent();
            }
            return temp;
        }

        /// <summary>
        /// 设置投注数据
        /// </summary>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo item = new PlanInfo();
            item = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, item);
            // Initialize returns the parsed object without copying anything onto this instance.
            if (item == null) { return item; }
            if (Initialize)
            {
                return item;
            }
            // Loading XML saved by a different plan is refused, and this instance is left
            // unchanged.
            if (item.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return item;
            }
            this.SetConf(item);
            return item;
        }

        /// <summary>
        /// 设置配置信息
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) { this.ExpandInfo = new OpenForYouyi.PlanExpandInfo(); }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.DotQQGun = info.DotQQGun;
            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }
            // Groups are matched by group name. A match gets its settings, selected position and a
            // copy of the bet locations, but keeps its runtime history and queue. Names with no
            // match are added as the incoming object itself.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup itm = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (itm != null)
                {
                    itm.PlanInfo.SetConf(item.PlanInfo);
                    itm.SelectIndex = item.SelectIndex;
                    // The list is copied so that edits to the source do not change this group.
                    itm.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }

        }

        /// <summary>
        /// 得到或设置帮助信息
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

    }
}
