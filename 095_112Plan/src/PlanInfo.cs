/*
 * Builds bet lines for a PK10 position-tracking plan and carries its configuration to and from
 * XML. GetBetData creates one Template_GroupAlone and hooks CreateBetContent to it. For a plan
 * item and a group, CreateBetContent reads recent draws and turns the moves of one number into a
 * lookup key. The key, mapped through listInLotion, picks which winning number to bet. Stake comes
 * from either a shared pool split by units (UseMoney1) or staged money lists. PlanGroup keeps
 * per-group state between draws: lastNum, StageIndex, the remaining units and the cached history
 * and lookup table.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace _112_位置追踪加减对位_Plan
{
    /// <summary>
    /// 注意:打满一注算一局..
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 方案编号
        /// </summary>
        string S_Index_ = "方案112";
        /// <summary>
        /// 方案贴片控制U
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案贴片控制U
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a fresh control for PK10 and overwrites the
                // backing field, so two reads give two different controls.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 支持的玩法
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is returned on every read, so callers changing it do not affect the
                // plan.
                return new List<GameType>() { GameType.PK10 };
            }
        }
        /// <summary>
        /// 方案依赖的游戏
        /// </summary>
        private GameType s_GameType;
        /// <summary>
        /// 方案依赖的游戏
        /// </summary>
        public GameType S_GameType { get => s_GameType; set => s_GameType = value; }
        /// <summary>
        /// 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{78358E0A-F435-427C-9170-940C930FF822}";
            }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置追踪加减对位";
            }
        }
        /// <summary>
        /// 方案编号
        /// </summary>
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
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.监号;
            }
        }

        /// <summary>
        /// 方案版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }



        /// <summary>
        /// 监控游戏的序号,凡是有可能有追号的就会自动生成
        /// </summary>
        private int s_MonitorGameIndex;

        /// <summary>
        /// 监控游戏的序号,凡是有可能有追号的就会自动生成
        /// </summary>
        public int S_MonitorGameIndex { get => s_MonitorGameIndex; set => s_MonitorGameIndex = value; }
        /// <summary>
        /// 扩张信息
        /// </summary>
        private PlanExpandInfo expandInfo;
        /// <summary>
        /// 扩张信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }
        /// <summary>
        /// 获取当前方案的配置
        /// </summary>
        /// <returns>返回XML 字串</returns>
        public string GetConf()
        {
            // Members marked with System.Xml.Serialization.XmlIgnore are flagged for exclusion
            // from this XML. These include the constant R_ properties and the per-draw runtime
            // state.
            string xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// 方案投注模式
        /// </summary>
        private BetPlanMode s_PlanMode;
        /// <summary>
        /// 方案投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => s_PlanMode; set => s_PlanMode = value; }
        /// <summary>
        /// 旗旗杆的设定
        /// </summary>
        private QiQiGunConf s_QQGconf;
        /// <summary>
        /// 旗旗杆的设定
        /// </summary>
        public QiQiGunConf S_QQGconf { get => s_QQGconf; set => s_QQGconf = value; }
        /// <summary>
        /// 回利盈利总和停止
        /// </summary>
        double s_GetMoneyEnd = 0;
        /// <summary>
        /// 回利盈利总和停止
        /// </summary>
        public double S_GetMoneyEnd { get => s_GetMoneyEnd; set => s_GetMoneyEnd = value; }
        /// <summary>
        /// 亏损定额停止
        /// </summary>
        double s_LostMoneyEnd = 0;
        /// <summary>
        /// 亏损定额停止
        /// </summary>
        public double S_LostMoneyEnd { get => s_LostMoneyEnd; set => s_LostMoneyEnd = value; }
        /// <summary>
        /// 获取方案小组
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // With no groups loaded an empty list is returned instead of null, so callers can
                // iterate without a check.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                // ToList copies into a new list typed as the interface, so adding or removing
                // items here does not change ListGroup.
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 是否开启方案
        /// </summary>
        private bool s_OpenState = false;
        /// <summary>
        /// 是否开启方案
        /// </summary>
        public bool S_OpenState { get => s_OpenState; set => s_OpenState = value; }
        /// <summary>
        /// 中了就停止,防止注单重复
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        bool winningStop = false;
        /// <summary>
        /// 中了就停止,防止注单重复
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }
        /// <summary>
        /// 上一次方案的生产结果
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> analyseRet;
        /// <summary>
        /// 上一次方案的生产结果
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => analyseRet; set => analyseRet = value; }
        /// <summary>
        /// 方案的小组
        /// </summary>
        private List<PlanGroup> listGroup;
        /// <summary>
        /// 方案的小组
        /// </summary>
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }
        /// <summary>
        /// 游戏工具
        /// </summary>
        private GameTools Tools_;
        /// <summary>
        /// 游戏工具
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and then reused for every later call.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 进入位置
        /// </summary>
        private List<string> inLotion;
        /// <summary>
        /// 进入位置
        /// </summary>
        public List<string> listInLotion { get => inLotion; set => inLotion = value; }
        /// <summary>
        /// 使用金额1,即使用赢出的金额
        /// </summary>
        private bool useMoney1;
        /// <summary>
        /// 使用金额1,即使用赢出的金额
        /// </summary>
        public bool UseMoney1 { get => useMoney1; set => useMoney1 = value; }
        /// <summary>
        /// 打点加入新计算
        /// </summary>
        private bool _dotAddNew;
        /// <summary>
        /// 打点加入新计算
        /// </summary>
        public bool dotAddNew { get => _dotAddNew; set => _dotAddNew = value; }
        /// <summary>
        /// 打点修改投注
        /// </summary>
        private int lastDotCutNum;
        /// <summary>
        /// 打点修改投注
        /// </summary>
        public int LastDotCutNum { get => lastDotCutNum; set => lastDotCutNum = value; }
        /// <summary>
        /// 阶段的金额为系统级的金额
        /// </summary>
        private List<string> stageMoney;
        /// <summary>
        /// 阶段的金额为系统级的金额
        /// </summary>
        public List<string> StageMoney { get => stageMoney; set => stageMoney = value; }
        /// <summary>
        /// 计划的金额控制器
        /// </summary>
        Template_GroupAlone TemplatePlan;


        /// <summary>
        /// 生产投注
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and the handler is subscribed only at creation, so
            // repeated calls never attach CreateBetContent twice.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent += CreateBetContent;
            }
            // The template receives this plan and calls back into CreateBetContent through the
            // OnCreateBetContent event.
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 创建投注内容 返回空的话,表示这一期不投注!
        /// </summary>
        /// <param name="planItem">投注信息实例</param>
        /// <param name="itemGroup">小组信息</param>
        /// <returns>返回单项内容</returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string localdebug = "生产内容";
            // The cast with as assumes the template only passes PlanGroup instances; the code
            // below dereferences itemGroup without a null check.
            PlanGroup itemGroup = group as PlanGroup;
            List<string> ret = new List<string>();
            //获取最新开奖结果
            List<Struct_WinningLogInfo> logList = itemGroup.Winhistory;
            // Fetches draw history into logList, passing 4 and true to the tool. When the tool
            // reports failure the method returns null and the group's stored history is left
            // unchanged.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref logList, 4, true))
            {
                return null;
            }
            else
            {
                // The refreshed history is stored on the group, so the next call starts from it.
                itemGroup.Winhistory = logList;

                //获取位置对应
                if (itemGroup.InLoation == null)
                {
                    // The lookup table is built lazily from listInLotion. SetConf sets InLoation
                    // to null, which forces a rebuild here after a new configuration is loaded.
                    itemGroup.InLoation = new Dictionary<string, string>();
                    listInLotion.ForEach(a =>
                    {
                        // Each entry is split on '=' into key and target position, for example
                        // "120=3" maps key "120" to position 3.
                        string[] _ret = a.Split('=');
                        // For a duplicate key only the first entry is kept.
                        if (!itemGroup.InLoation.ContainsKey(_ret[0]))
                        {
                            itemGroup.InLoation.Add(_ret[0], _ret[1]);
                        }
                    });
                }
                //计算中奖局号
                int zhongjiangjuhao = 0; ;//实际写入的地方为10 0
                //打点报错
                if (LastDotCutNum > 0 && itemGroup.PlanInfo.StatisticsInfo.ContinueNoWin >= LastDotCutNum)
                {
                    // Once LastDotCutNum is positive and the count of consecutive non-winning
                    // rounds reaches it, the previously chosen number is reused. For example, a
                    // limit of 3 with three losses in a row repeats lastNum.
                    zhongjiangjuhao = itemGroup.lastNum;
                }
                //决定赢后是否使用原本数字
                else if (dotAddNew && !planItem.LastIsWin && itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0 && !itemGroup.PlanInfo.BetMoney.IsCutEnd)
                {
                    // With dotAddNew on, the number from the last round is reused after a loss.
                    // This holds only while there is lost content and the group's money sequence
                    // has not reached its end.
                    zhongjiangjuhao = itemGroup.lastNum;
                }
                else
                {
                    string jianjuhao = "";
                    //触发后,看是不是第二个
                    for (int index = 0; index < itemGroup.Winhistory.Count; index++)
                    {
                        // Takes the number at the group's 1-based position SelectIndex in this
                        // draw.
                        int num = itemGroup.Winhistory[index].GameNum[itemGroup.SelectIndex - 1];
                        //查找下一个数字在哪些间
                        if (index + 1 < itemGroup.Winhistory.Count)
                        {
                            // Finds where that same number appears in the next draw, as a 1-based
                            // position. A number that is not found gives -1 + 1 = 0.
                            int _index = itemGroup.Winhistory[index + 1].GameNum.FindIndex(a => a == num) + 1;
                            // Position 10 is written as the single digit "0", so every draw pair
                            // adds exactly one character. With four draws the key has three
                            // characters.
                            if (_index == 10)
                            {
                                // A not-found number also ends up as "0", through ToString of 0.
                                jianjuhao += "0";
                            }
                            else
                            {
                                jianjuhao += _index.ToString();
                            }
                        }
                    }
                    // An unmapped key is logged and an empty list is returned. This differs from
                    // the null returned when no history could be read.
                    if (!itemGroup.InLoation.ContainsKey(jianjuhao))
                    {
                        Tu_System.log(LogRank.None, "[{0}] 注意!没有: " + jianjuhao + " 的对应位置..", localdebug);
                        return ret;
                    }
                    int index1 = Tu_string.TryParseInt(itemGroup.InLoation[jianjuhao]);
                    //说明结尾是0
                    if (index1 == 0)
                    {
                        // A mapped value of 0 stands for the tenth position, matching the "0"
                        // digit used in the key.
                        index1 = 10;
                    }

                    // Picks the winning number at that 1-based position, for example value "3"
                    // reads WinningNums[2]. It is remembered in lastNum for the two reuse branches
                    // above.
                    zhongjiangjuhao = planItem.WinningNums[index1 - 1];
                    itemGroup.lastNum = zhongjiangjuhao;
                }
                // This number is the bet content written into every output line below.
                int Generatevalue = zhongjiangjuhao;
                //注码
                List<int> indexs = Tu_string.ObjectToListInt(itemGroup.BetLoation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                if (UseMoney1)
                {
                    double money = 0;
                    // BetNumCut is the number of money units this round consumes.
                    int BetNumCut = Tu_string.TryParseInt(itemGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                    // The -1 sentinel marks that no units have been counted yet. The field is
                    // XmlIgnore, so it returns to -1 after a reload and the pool restarts full.
                    if (itemGroup.MoneyNumAll_Update == -1)//初始化赋值
                    {
                        itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                    }
                    // After a win, the amount recorded for the finished round is added to the pool
                    // and cleared. The unit count is then refilled to MoneyNumAll.
                    if (planItem.LastIsWin)
                    {
                        //加入上局的打完金额
                        if (itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                        {
                            itemGroup.MoneyAll += itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum;
                            itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                        }
                        itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                    }
                    // When fewer units remain than this round needs, the group's own open switch
                    // is turned off and nothing is bet.
                    if (itemGroup.MoneyNumAll_Update < BetNumCut)
                    {
                        Tu_System.log(LogRank.None, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", localdebug);
                        itemGroup.PlanInfo.S_OpenState = false;
                        return ret;
                    }
                    itemGroup.MoneyNumAll_Update -= BetNumCut;
                    // Stake per position is one unit's share of the pool times the units used,
                    // split across positions. For example, MoneyAll 1000, MoneyNumAll 10,
                    // BetNumCut 2 and 4 positions give 1000/10*2/4 = 50. Math.Round rounds halves
                    // to the nearest even value, so 12.5 becomes 12.
                    money = Math.Round((itemGroup.MoneyAll / itemGroup.MoneyNumAll) * BetNumCut / indexs.Count);
                    foreach (int _index in indexs)
                    {
                        int LODefx = _index;
                        string LotionName = GameTools.GetLocationChinese(S_GameType, LODefx);
                        // Each line reads the position name, a space, the number, then "$" and the
                        // stake.
                        ret.Add(LotionName + " " + Generatevalue + "$" + money);
                    }

                }
                else
                {
                    // The stage list is rebuilt lazily from StageMoney, one stage per string, all
                    // in list连号加数 mode. SetConf clears it so a new StageMoney takes effect here.
                    if (itemGroup.BetMoney == null)
                    {
                        itemGroup.BetMoney = new List<Struct_InWinContentCutMode>();
                        stageMoney.ForEach(a =>
                        {
                            itemGroup.BetMoney.Add(new Struct_InWinContentCutMode() { CutContent = Tu_string.ObjectToListString(a), CutMode = GroupCutMode.list连号加数 });
                        });
                    }
                    //输了增加
                    if (!planItem.LastIsWin && itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0)
                    {
                        // A loss that actually had bet content moves to the next stage. A round
                        // with nothing bet does not advance.
                        itemGroup.StageIndex += 1;
                    }

                    // Passing the last stage wraps to stage 0 and resets every stage. For example,
                    // with 3 stages, a loss at stage 2 goes to 3 and then back to 0.
                    if (itemGroup.StageIndex >= itemGroup.BetMoney.Count)
                    {
                        itemGroup.StageIndex = 0;
                        itemGroup.BetMoney.ForEach(a => a.ResetContent());
                    }
                    //赢时重置金额
                    if (itemGroup.BetMoney[itemGroup.StageIndex].IsCutEnd && planItem.LastIsWin)
                    {
                        itemGroup.StageIndex = 0;
                        itemGroup.BetMoney.ForEach(a => a.ResetContent());
                    }
                    // The current stage supplies the stake as a string, which is parsed to a
                    // double.
                    double money = Tu_string.TryParseDouble(itemGroup.BetMoney[itemGroup.StageIndex].GetMoney(this, itemGroup, planItem));

                    foreach (int _index in indexs)
                    {
                        int LODefx = _index;
                        string LotionName = GameTools.GetLocationChinese(S_GameType, LODefx);
                        ret.Add(LotionName + " " + Generatevalue + "$" + money);
                    }
                }
            }
            // An empty list means nothing is bet this round, as opposed to the null returned when
            // history fails to load.
            return ret;
        }
        /// <summary>
        /// 重置所有的投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double sumMoney = 0;
            // Resets the BetMoney of each group's PlanInfo. The value returned is the local sum,
            // which nothing in the loop changes.
            foreach (PlanGroup _item in ListGroup)
            {
                _item.PlanInfo.BetMoney.ResetContent();
            }
            return sumMoney;
        }
        /// <summary>
        /// 录入了前端提供的Conf 进行配置,前端管理器有遍历,所以一般不会出现不配对的现象,
        /// </summary>
        /// <param name="confXml">配置子</param>
        /// <param name="Initialize">true,完全的覆盖一遍,false如果之前存储了登录信息,保留</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo keyPlan = new PlanInfo();
            // Deserializes into a new PlanInfo. The returned object, not this instance, is what
            // callers get back in every branch.
            keyPlan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, keyPlan);
            if (keyPlan == null)
            {
                // A failed deserialization returns null without touching this plan.
                return keyPlan;
            }
            //如果是初始始化,直接返回
            if (Initialize)
            {
                // On initialization the new object is returned as is, and this plan's settings
                // stay unchanged.
                return keyPlan; ;
            }
            //如果不同方案之间保存了同一套路
            if (keyPlan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return keyPlan; ;
            }
            //非初始化
            SetConf(keyPlan);
            // Only this path copies the loaded settings onto this instance.
            return keyPlan;
        }

        /// <summary>
        /// Copies settings from another plan into this one while keeping matching groups' runtime
        /// objects. Groups are matched by S_GroupName.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, so the existing object
            // keeps its identity.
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
            // The flag-pole settings object is shared by reference with the source plan.
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            // The lookup entries and stage money strings are copied into new lists, so later edits
            // to the source do not leak in.
            listInLotion = new List<string>(info.listInLotion);
            UseMoney1 = info.UseMoney1;
            dotAddNew = info.dotAddNew;
            LastDotCutNum = info.LastDotCutNum;
            StageMoney = new List<string>(info.StageMoney);
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by name. Groups present here but absent from info are kept
                // unchanged.
                PlanGroup keyGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (keyGroup != null)
                {
                    keyGroup.PlanInfo.SetConf(item.PlanInfo);
                    keyGroup.SelectIndex = item.SelectIndex;
                    keyGroup.MoneyAll = item.MoneyAll;
                    // MoneyNumCut and BetLoation are updated in place with false, keeping any
                    // existing progress state that SetConf of that type preserves.
                    keyGroup.MoneyNumCut.SetConf(item.MoneyNumCut,false);
                    keyGroup.MoneyNumAll = item.MoneyNumAll;
                    // Clearing the lookup table and the stage list makes CreateBetContent rebuild
                    // both from the newly copied lists. StageIndex is not copied and keeps its
                    // current value.
                    keyGroup.InLoation = null;
                    if (keyGroup.BetLoation == null)
                    {
                        keyGroup.BetLoation = new Struct_InWinContentCutMode();
                    }
                    keyGroup.BetLoation.SetConf(item.BetLoation, false);
                    keyGroup.BetMoney = null;
                }
                else
                {
                    // A group with a new name is added as the same instance taken from info.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        ///  方案帮助说明
        /// </summary>
        public string Help()
        {
            // Shows a message box and always returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// Per-group settings and state. SelectIndex is 1-based, because CreateBetContent reads
    /// GameNum[SelectIndex - 1]. MoneyAll, MoneyNumAll and StageIndex have no XmlIgnore, so they
    /// are written to the configuration XML. Winhistory, InLoation, lastNum, BetMoney and
    /// MoneyNumAll_Update are XmlIgnore; they are rebuilt or reset at runtime.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 计划的小组信息
        /// </summary>
        private Struct_PlanGroup planInfo;
        /// <summary>
        /// 计划的小组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }
        /// <summary>
        /// 小组对应开奖结果个数的下标
        /// </summary>
        private int selectIndex;
        /// <summary>
        /// 小组对应开奖结果个数的下标
        /// </summary>
        public int SelectIndex { get => selectIndex; set => selectIndex = value; }
        /// <summary>
        /// 投注位置
        /// </summary>
        Struct_InWinContentCutMode betLoation;
        /// <summary>
        /// 投注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLoation { get => betLoation; set => betLoation = value; }
        /// <summary>
        /// 总金额  动态使用
        /// </summary>
        double moneyAll;
        /// <summary>
        /// 总金额  动态使用
        /// </summary>
        public double MoneyAll { get => moneyAll; set => moneyAll = value; }
        /// <summary>
        /// 金额使用个数 动态使用
        /// </summary>
        Struct_InWinContentCutMode moneyNumCut;
        /// <summary>
        /// 金额使用个数 动态使用
        /// </summary>
        public Struct_InWinContentCutMode MoneyNumCut { get => moneyNumCut; set => moneyNumCut = value; }
        /// <summary>
        /// 第一次投注用于指示计算总的个树需要用到
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int MoneyNumAll_Update = -1;
        /// <summary>
        /// 金额使用个数 动态使用
        /// </summary>
        int moneyNumAll;
        /// <summary>
        /// 金额使用个数 动态使用
        /// </summary>
        public int MoneyNumAll { get => moneyNumAll; set => moneyNumAll = value; }

        /// <summary>
        /// 单式赔率对应位置
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        Dictionary<string, string> inLoation;
        /// <summary>
        /// 单式赔率对应位置
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, string> InLoation { get => inLoation; set => inLoation = value; }
        /// <summary>
        /// 历史中奖记录
        /// </summary>
        List<Struct_WinningLogInfo> winhistory;
        /// <summary>
        /// 历史中奖记录
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => winhistory; set => winhistory = value; }
        /// <summary>
        /// 最后位置修饰是第几名
        /// </summary>
        int _lastNum;
        /// <summary>
        /// 最后位置修饰是第几名
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int lastNum { get => _lastNum; set => _lastNum = value; }
        /// <summary>
        /// 投注金额对应输赢
        /// </summary>
        List<Struct_InWinContentCutMode> betMoney;
        /// <summary>
        /// 投注金额对应输赢
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_InWinContentCutMode> BetMoney { get => betMoney; set => betMoney = value; }
        /// <summary>
        /// 当前阶段
        /// </summary>
        int stageIndex;
        /// <summary>
        /// 当前阶段
        /// </summary>
        public int StageIndex { get => stageIndex; set => stageIndex = value; }
    }
}
