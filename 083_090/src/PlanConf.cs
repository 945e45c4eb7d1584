/*
 * Defines a PK10-only betting plan that decides, for each configured group, whether to bet a fixed
 * set of numbers at one draw position. GetBetData gives a Template_AllCut two callbacks,
 * CreateBetContent and GetMoney, which the template calls for each group. CreateBetContent loads
 * recent draw history and bets only when the streak of counted numbers at the chosen position
 * equals the group's ConditionApper. Settings round-trip as XML: GetConf serializes the instance,
 * and SetConf parses XML and merges it into this instance, matching groups by name.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace _090_统计指定号码一起翻倍
{
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds a new UC_PlanConf, initializes it for PK10 and overwrites the stored
        /// one, so callers should keep the returned control rather than read the property twice.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A fresh list is built on every call, so a caller that changes it does not affect
                // later reads.
                return new List<GameType> { GameType.PK10 };
            }
        }


        GameType _S_GameType;
        public GameType S_GameType
        {
            get { return _S_GameType; }
            set { _S_GameType = value; }
        }

        /// <summary>
        /// 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { 
                // Fixed identifier with no setter and excluded from XML, so it is the same for
                // every instance.
                return "{1C92BB64-1522-4E81-B3B2-5D1847E8DADC}"; 
            }
        }



        /// <summary>
        /// 返回方案名字
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "统计指定号码一起翻倍";
            }
        }

        /// <summary>
        /// 返回方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                     return BetPlanType.AllCut;

            }
        }


        /// <summary>
        /// Default label, kept until SetConf or XML deserialization replaces it.
        /// </summary>
        string S_Index_ = "方案090";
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
        /// 方案当前版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions 
        {
            get { return "1.0"; }
        }

        int _S_MonitorGameIndex; 
        /// <summary>
        /// 监控盘口号码。方案监控的盘口号码
        /// </summary>
        public  int S_MonitorGameIndex
        {
            get { return _S_MonitorGameIndex; }
            set { _S_MonitorGameIndex = value; }
        }

        OpenForYouyi.PlanExpandInfo _ExpandInfo;
        /// <summary>
        /// 扩展接口
        /// </summary>
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get { return _ExpandInfo; }
            set { _ExpandInfo = value; }
        }


       

        /// <summary>
        /// 方案参数设置
        /// <example>设置文件批存储地址</example>
        /// </summary>
        public string GetConf()
        {
            // Only public read/write properties without XmlIgnore reach the XML. Runtime state
            // such as Tools, WinningStop, cached bet data and each group's Winhistory and
            // LastBetContent is therefore not saved.
            string Content = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return Content;
        }


        BetPlanMode _S_PlanMode;
        /// <summary>
        /// 方案投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get { return _S_PlanMode; } set { _S_PlanMode = value; } }

        QiQiGunConf _S_QQGconf;
        /// <summary>
        /// 起滚配置信息
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return _S_QQGconf; }
            set { _S_QQGconf = value; }
        }


        double _S_GetMoneyEnd;
        /// <summary>
        /// 结束点-赢额
        /// <remarks>
        /// <example>这个属性使用在其它账号上时。到达指定金额输赢后账号退出。为整数递增。如果为负值则为递减等于为零</example>
        /// </remarks>
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return _S_GetMoneyEnd; }
            set { _S_GetMoneyEnd = value; }
        }


        double _S_LostMoneyEnd;
        /// <summary>
        /// 结束点-赔付额
        /// <remarks>
        /// <example>这个属性使用在其它账号上时。到达指定金额输赢后账号退出。为整数递增。如果为负值则为递减等于为零</example>
        /// </remarks>
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return _S_LostMoneyEnd; }
            set { _S_LostMoneyEnd = value; }
        }

        /// <summary>
        /// 返回套牌设置内容
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {

            get
            {
                // A plan without groups yields an empty list rather than null.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }

                // ToList builds a new list typed to the interface, but the PlanGroup objects in it
                // are the same instances held in ListGroup.
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool _S_OpenState;
        /// <summary>
        /// 开启状态
        /// </summary>
        public bool S_OpenState
        {
            get { return _S_OpenState; }
            set { _S_OpenState = value; }
        }

        /// <summary>
        /// 中途中奖停止投注
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }


        /// <summary>
        /// 缓存的投注内容
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }


        public List<PlanGroup> ListGroup { get; set; }


        private OpenForYouyi.GameTools Tools_;

        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }


        /// <summary>
        /// Read by GetMoney, which refuses to price a bet while it is on and the template reports
        /// more than one group.
        /// </summary>
        public bool MoarDotBet { get; set; }


        /// <summary>
        /// Created on the first GetBetData call and kept, so the callbacks are wired only once.
        /// </summary>
        private OpenForYouyi.Template.Template_AllCut TemplatePlan { get; set; }

        /// <summary>
        /// 获取投注内容
        /// </summary>
        /// <returns>获取投注内容.如果返回Null则无内容进行投注</returns>
        /// <reutn>Index1[0]相应的玩法</reutn>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem_)
        {
            if (TemplatePlan == null)
            {
                // The template calls back into CreateBetContent for the lines to bet and into
                // GetMoney for each group's stake.
                TemplatePlan = new OpenForYouyi.Template.Template_AllCut();
                TemplatePlan.OnCreateBetContent = new OpenForYouyi.Template.delegateCreateBetContent(CreateBetContent);
                TemplatePlan.OnGetMoney = new OpenForYouyi.Template.delegateGetBetMoney(GetMoney);
            }

            return TemplatePlan.GetBetData(planItem_, this);
            
        }

        /// <summary>
        /// 计算投注金额
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        double GetMoney(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            double moneytemp = 0;
            // When the template's LastGroupNum exceeds 1 and MoarDotBet is on, the result is -1
            // instead of a parsed stake.
            if (TemplatePlan.LastGroupNum > 1 && MoarDotBet)//开启了同时投注多个方案
            {
                return -1;//单进程只允许投注一套参数.
            }

            // The stake text comes from the group's BetMoney, selected by whether the previous bet
            // won and by the current game index, and is then parsed as a double.
            moneytemp = Class_tools.Tu_string.TryParseDouble(group.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);


            return moneytemp;


        }

        /// <summary>
        /// 生成内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup _group =(PlanGroup) group;//方案套牌处理
            List<string> Listtemp = new List<string>();//投注内容
            var cc = _group.Winhistory;
            // Fills the group's history for staticNum draws in ascending order. A false return
            // yields null, which differs from the empty list returned when the condition is simply
            // not met.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem,_group.PlanInfo, ref cc, _group.staticNum, true,SortOrder.Ascending) == false)//获取数据失败.取消投注
            {
                return null;
            }
            // Written back because the history is passed by ref and the call may replace the list.
            _group.Winhistory = cc;

            int SelectIndex_WinNum = 0;//选择号码的第几个与中奖号码第几个中奖数据时时相同的。
            // Counts the run of consecutive draws, ending at the last entry, whose number at
            // SelectIndex is in StatisticsNum; any miss restarts the count at zero. Example: with
            // StatisticsNum {3,7}, SelectIndex 2 and second numbers 3,5,7,3, the count goes
            // 1,0,1,2, so the result is 2.
            foreach (var item in _group.Winhistory)
            {
                // SelectIndex is 1-based, so position 1 reads GameNum[0]; 0, or a value beyond
                // GameNum's length, throws.
                int LastOpenNum=item.GameNum[_group.SelectIndex - 1];
                if (_group.StatisticsNum.Contains(LastOpenNum))
                {
                    SelectIndex_WinNum++;
                }
                else
                {
                    SelectIndex_WinNum = 0;
                }
            }

            var numAll = OpenForYouyi.StaticTools.GetGameScopeNum(S_GameType);
            _group.StatisticsNum.ForEach(a =>numAll.Remove(a));

            // Only an exact match triggers a bet. With ConditionApper 2, a run of 2 bets, but a
            // run of 3 does not until the streak breaks and builds back to 2.
            bool canBet = SelectIndex_WinNum == _group.ConditionApper;
                    
                    if (canBet)
                    {
                        // Each line joins the position's display name, a space and one BetNums
                        // number, giving one line per number, all at the same position.
                        string SelectIndexChinese =OpenForYouyi.GameTools.GetLocationChinese(S_GameType,_group.SelectIndex);
                        int index = 0;
                        foreach (int bn in _group.BetNums)
                        {

                            Listtemp.Add(SelectIndexChinese + " " + bn.ToString());
                              
                        }
                        

                    }
            
            // Empty when the streak does not equal ConditionApper or BetNums is empty.
            return Listtemp;
        
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double resetMoney = 0;
            // Every group's BetMoney is reset, and the returned amount is always 0.
            foreach (PlanGroup g in ListGroup)
            {
                g.PlanInfo.BetMoney.ResetContent();
                
            }

            return resetMoney; ;
        }

        /// <summary>
        /// 方案参数设置
        /// <example>设置文件批存储地址</example>
        /// </summary>
        /// <param name="confXml"></param>
        public OpenForYouyi.IPlanBet SetConf(string confXml,bool Initialize )
        {
            PlanInfo _sconf = new PlanInfo();

            // Deserialization produces a separate instance; this object changes only later,
            // through SetConf(PlanInfo).
            _sconf = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, _sconf);

            // A failed parse returns null to the caller.
            if (_sconf == null ) return _sconf;

            // With Initialize set, the parsed plan is returned as is, and nothing is copied into
            // this instance.
            if (Initialize) return _sconf;

            // A differing plan name shows a message and returns the parsed plan without applying
            // it.
            if (_sconf.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!"); return _sconf;
            }
            // Only on this path is the parsed configuration merged into the current instance.
            this.SetConf(_sconf);

            return _sconf;

        }

        /// <summary>
        /// Copies the settings of info into this plan; WinningStop and S_lastBetDataResult are not
        /// copied. ExpandInfo is merged into the existing object through SetInfo, creating it if
        /// absent, and a null ExpandInfo in info leaves the current one as it is.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {

                if (ExpandInfo == null) { ExpandInfo = new PlanExpandInfo(); }
                ExpandInfo.SetInfo(info.ExpandInfo);

            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.MoarDotBet = info.MoarDotBet;

            if (ListGroup == null) { ListGroup = new List<PlanGroup>(); }
            PlanGroup ptemp = null;
            // Groups are matched by S_GroupName. A match is updated in place with new copies of
            // BetNums and StatisticsNum, so later edits to info do not reach it, and its
            // Winhistory and LastBetContent are kept. An unmatched group is added as the same
            // object, and groups here but absent from info stay.
            foreach (var item in info.ListGroup)
            {
                ptemp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (ptemp != null)
                {

                    ptemp.PlanInfo.SetConf(item.PlanInfo);
                    ptemp.BetNums = new List<int>(item.BetNums);
                    ptemp.staticNum = item.staticNum;
                    ptemp.SelectIndex = item.SelectIndex;
                    ptemp.StatisticsNum = new List<int>(item.StatisticsNum);
                    ptemp.ConditionApper = item.ConditionApper;
                }
                else
                {
                    ListGroup.Add(item);
                }


            }
        }


        /// <summary>
        /// 返回方案帮助信息
        /// </summary>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }


    /// <summary>
    /// One group's settings: the 1-based position to watch, the numbers counted there, the streak
    /// length that triggers a bet, the numbers to bet and the history length passed to the history
    /// query.
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Holds the S_GroupName that SetConf uses to match groups and the BetMoney that GetMoney
        /// reads stakes from.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 选择条件 号码位置
        /// </summary>
        public int SelectIndex { get; set; }
        /// <summary>
        /// 统计号码
        /// </summary>
        public List<int> StatisticsNum { get; set; }

        /// <summary>
        /// 投注的号码
        /// </summary>
        public List<int> BetNums { get; set; }

        /// <summary>
        /// 条件出现在。出现次数。
        /// </summary>
        public int ConditionApper { get; set; }

        /// <summary>
        /// 中奖数据期数.计算中奖数据统计时使用
        /// </summary>
        public int staticNum { get; set; }

        /// <summary>
        /// 盘口中奖数据
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory { get; set; }

        /// <summary>
        /// 上次投注内容
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> LastBetContent { get; set; }

    }
}
