/*
 * Implements an independent-mode betting plan for 时时彩 that watches each group's selected digit
 * positions for a pair: the same number in the first two of three fetched draw results while the
 * third differs. It then bets on that number at each such position. GetBetData hands the per-group
 * work to Template_GroupAlone, which calls back CreateBetContent. That method reads the history,
 * fills the group's duiZiList and asks GetMoney for the stake from the group's BetMoney sequence.
 * State carried between rounds lives on each PlanGroup. Settings round-trip as XML through GetConf
 * and SetConf, and SetConf merges groups by name.
 */
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.Template;

using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using OpenForYouyi.GameInfoY;

namespace _069_对子连续翻倍_Plan
{
    /// <summary>
    /// 方案信息类
    /// </summary>
    public class PlanInfo : IPlanBet
    {

        #region 变量

        /// <summary>
        /// 方案配置控件
        /// 命名_Plan_UC_Control_
        /// 必须要定义配置信息对象
        /// </summary>
        private I_UC_control UC_Control_ = null;
        #endregion
        #region 方案基础信息 XML序列化

        /// <summary>
        /// 方案配置控件
        /// </summary>
        public I_UC_control UC_Control //界面配置可以放在Plan外
        {
            // Every read builds and initializes a fresh UC_PlanConf and overwrites the field, so
            // callers never share a control instance between reads.
            get
            {
                //插入界面配置方案
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.时时彩);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is returned on each read, so a caller that changes it does not affect
                // the plan.
                return new List<GameType>()
                {
                    GameType.时时彩,
                };

            }
        }
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// 获取方案唯一GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            // Fixed identifier of this plan type; it is marked XmlIgnore, so it is not written by
            // GetConf.
            get { return "{93CFD2D1-5A58-441C-B337-031BBD312963}"; }
        }

        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "对子连续翻倍"; }
        }

        /// <summary>
        /// 下注方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return OpenForYouyi.BetPlanType.独立; }
        }

        /// <summary>
        /// 序列号
        /// </summary>
        private string S_Index_ = "方案069";
        /// <summary>
        /// Defaults to "方案069" until SetConf copies in a loaded value; unlike the fixed name and
        /// GUID, this one is serialized.
        /// </summary>
        public string S_Index
        {
            
            get { return S_Index_; }
            set
            {
              
                    S_Index_ = value;
                
            }
        }

        /// <summary>
        /// 版本号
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
        /// 监控游戏窗口索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 扩展的方案配置信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取配置文件XML串
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole object, so only public read-write members without XmlIgnore end
            // up in the string that SetConf later parses.
            string PlanInfoXmlStr = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return PlanInfoXmlStr;
        }
        #endregion

        #region 方案信息

        /// <summary>
        /// 方案模式
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 起枪购
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 方案赢止损
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 方案输止损
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        #endregion

        #region 游戏分组方案列表
        /// <summary>
        /// 下注方案组列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A plan with no groups yet yields an empty list rather than null.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return (from item in this.ListGroup
                            select item as IPlanGroup).ToList();
            }
        }
        /// <summary>
        /// 方案启动状态
        /// true 启动
        /// false 停止
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 达到赢止损自动停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// 存储方案上次投注下注数据
        /// Key:游戏窗口唯一索引
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 方案组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }


        /// <summary>
        /// Backing field for Tools, created on first access and then reused for the life of this
        /// object.
        /// </summary>
        GameTools Tools_ = null;
        [System.Xml.Serialization.XmlIgnore]

        /// <summary>
        /// 游戏工具类
        /// </summary>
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
        #region 独立模式方案

        Template_GroupAlone TemplatePlan = null;
        /// <summary>
        /// 独立模式
        /// 获取游戏窗口下注数据
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            #region 初始化独立方案模版
            // The template is built once and keeps CreateBetContent as its per-group callback, so
            // later calls reuse the same template instance.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            #endregion

            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Advances the group's BetMoney sequence to the stake for NeedBetNum simultaneous bets. It
        /// returns 0 when no previous pair list exists.
        /// </summary>
        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group, int NeedBetNum)
        {
            double b = 0;
            var item = group as _069_对子连续翻倍_Plan.PlanGroup;
            if (item.duiZiList_Last != null)
            {
                //如果上次对认输则 重置下注集合
                if (item.PlanInfo.O_LastIsWin)
                {
                    // After a win the sequence starts over from its first stake.
                    item.PlanInfo.BetMoney.ResetContent();
                }

                // Steps NeedBetNum-1 times and the return line takes one more step. For example,
                // NeedBetNum 3 gives two steps here and the third step's value as the stake. A
                // step is skipped once GetCutIndex reaches CutContent.Count.
                for (int i = 1; i < NeedBetNum; i++)
                {
                    //下注金额集合是否可以跌倒下一手下注金额
                    if (item.PlanInfo.BetMoney.GetCutIndex < item.PlanInfo.BetMoney.CutContent.Count)
                    {
                        item.PlanInfo.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    }
                }




                // The value is parsed as a double; the stake is this one amount for every bet in
                // the round.
                return Tu_string.TryParseDouble(item.PlanInfo.BetMoney.GetDisposeLoation(false, planItem.GameIndex), false);
            }
            return b;
        }
        /// <summary>
        /// Builds the bet strings for one group. It returns null when the history cannot be
        /// fetched. It returns an empty list when no selected position holds a fresh pair.
        /// </summary>
        List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var item = group as _069_对子连续翻倍_Plan.PlanGroup;
            List<String> betList = new List<string>();
            var historyDataList = item.Winhistory;
            // Asks for the last 3 results in descending order; the code below reads entries 0, 1
            // and 2, so it relies on at least three being returned.
            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem, item.PlanInfo, ref historyDataList, 3, true, SortOrder.Descending) == false)
            {
                return null;
            }
            item.Winhistory = historyDataList;
            item.duiZiList = new List<duiZiInfo>();
            foreach (var Num in item.SelectIndex)
            {
                // SelectIndex values are 1-based positions, so position 1 reads GameNum[0].
                int num1 = item.Winhistory[0].GameNum[Num - 1];
                int num2 = item.Winhistory[1].GameNum[Num - 1];
                int num3 = item.Winhistory[2].GameNum[Num - 1];
                // A pair counts only when it has just formed. For example, 7, 7, 3 qualifies,
                // while 7, 7, 7 (a run of three) and 7, 3, 3 do not.
                if (num1 == num2 && num2 != num3)
                {
                    item.duiZiList.Add(new duiZiInfo() { Num = num1, loation = Num });
                }
            }


            if (item.duiZiList.Count > 0)
            {
                // When the previous round found no pairs, the sequence is reset and advanced
                // count-1 times before GetMoney steps it again.
                if (item.duiZiList_Last.Count < 1)
                {
                    item.PlanInfo.BetMoney.ResetContent();
                    for (int i = 1; i < item.duiZiList.Count; i++)
                    {
                        item.PlanInfo.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    }
                }
                // Computed once, so every pair found in this round bets the same amount.
                double betMoney = GetMoney(planItem, item, item.duiZiList.Count);
                item.duiZiList.ForEach(a =>
                {
                    string locationStr = GameTools.GetLocationChinese(this.S_GameType, a.loation);
                    // Each bet is written as "<position name> <number>$<amount>"; for example,
                    // number 5 at a stake of 10 ends in " 5$10".
                    betList.Add(locationStr + " " + a.Num + "$" + betMoney);
                });
                // A copy is kept as the previous round's pairs, so replacing duiZiList next round
                // does not change it.
                item.duiZiList_Last = new List<duiZiInfo>(item.duiZiList);
                item.LastIsCheckWin = false;
            }
            else
            {
                // No pair was found this round; duiZiList_Last is left unchanged.
                item.LastIsCheckWin = true;
            }





            return betList;
        }


        #endregion

        #endregion



        #region 方法
        /// <summary>
        /// 重置所有方案中的下注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets every group's BetMoney sequence; the value returned is always 0.
            double tempRemind = 0;
            foreach (var item_ in (from item in this.ListGroup
                                   select item as IPlanGroup).ToList())
            {

                var item = item_ as _069_对子连续翻倍_Plan.PlanGroup;
                item.PlanInfo.BetMoney.ResetContent();
            }
            return tempRemind;
        }

        #region 载入方案信息
        /// <summary>
        /// 载入配置
        /// </summary>
        /// <param name="confXml">conf字符串</param>
        /// <param name="Initialize">是否是初始化-默认false。当用户启动应用程序第一次加载配置的时候使用</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The object created here is only a target for the deserializer; the variable then
            // holds whatever object the deserializer returns.
            PlanInfo oldPlanInfo = new PlanInfo();
            //获取旧的配置文件信息
            oldPlanInfo = Class_tools.Class_Serialize.XmlDeserialization(confXml, oldPlanInfo) as PlanInfo;
            if (oldPlanInfo == null)
            {
                // Deserialization failed, so null is returned and nothing is applied.
                return oldPlanInfo as IPlanBet;
            }
            //如果是初始化
            if (Initialize)
            {
                // At application start the loaded object is returned as-is and its settings are
                // not copied onto this instance.
                return oldPlanInfo;
            }

            // The name is fixed per plan class, so this rejects XML saved by a different plan. In
            // that case a message is shown and this instance is left unchanged.
            if (oldPlanInfo.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return oldPlanInfo;
            }
            //重置设置
            this.SetConf(oldPlanInfo);
            // The loaded object is returned, not this instance, even though its settings were just
            // copied here.
            return oldPlanInfo;
        }

        /// <summary>
        /// 载入方案配置信息
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies scalar settings directly; only ExpandInfo and the groups are merged.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A missing ExpandInfo in the source leaves the current one untouched instead of
            // clearing it.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;

            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. Groups found here only get their base info and a
            // copy of SelectIndex, so their round state such as history and pair lists is kept.
            // Groups not found here are added as the same object, and groups absent from the
            // source are not removed.
            foreach (var item in info.ListGroup)
            {
                PlanGroup tempH = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (tempH != null)
                {
                    tempH.PlanInfo.SetConf(item.PlanInfo);
                    tempH.SelectIndex = new List<int>(item.SelectIndex);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        #endregion
        /// <summary>
        /// 获取帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a fixed "no help" message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion

    }
}
