/*
 * Defines a PK10 betting plan that bets on the position where a tracked number landed in the
 * previous draw, with the amount taken from a staged sequence. PlanInfo holds the plan settings
 * and a list of PlanGroup objects. GetConf and SetConf round-trip those settings through XML, and
 * SetConf merges incoming groups into existing ones by group name. GetBetData hands the plan to a
 * Template_GroupAlone template, which calls back into CreateBetContent for bet strings and into
 * GetMoney for the amount. GetMoney keeps per-group state in PlanGroup.BetMoneys and MoneyIndex,
 * builds the stage list lazily, and moves through it based on the previous draw's result; SetConf
 * and ResetBetMoney clear that list so it is rebuilt on the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;

namespace _242_号码追踪_阶段金额
{
    /// <summary>
    /// 定义投注方案
    /// </summary>
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        /// <summary>
        /// 该方案用户用于修改方案设置的控件
        /// </summary>
        private OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// 用户方案设置窗口
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            // Every read creates and initializes a new UC_PlanConf for 北京赛车Pk10 and overwrites the
            // field, so each access returns a fresh control rather than a shared one.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车Pk10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 方案的GUID,请为每一个方案定义一个固定的GUID，且硬编码
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{08601F6F-F4F6-4283-9986-930686C3A0F1}"; }
        }
        /// <summary>
        /// 方案名字
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "号码追踪_阶段金额"; }
        }
        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return OpenForYouyi.BetPlanType.跟进方案; }
        }

        /// <summary>
        /// 方案版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 监控的游戏期号(要追踪的期号)
        /// </summary>
        int tempS_MonitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return tempS_MonitorGameIndex; }
            set { tempS_MonitorGameIndex = value; }
        }
        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        private OpenForYouyi.PlanExpandInfo s_ExpandInfo;
        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get { return s_ExpandInfo; }
            set { s_ExpandInfo = value; }
        }
        /// <summary>
        /// 获取方案的整体设置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            //保存设置
            string data = Class_Serialize.XmlSerializeObject(this);
            // Returns the XML built from the whole object. Members marked XmlIgnore, such as the
            // R_ properties, Tools, WinningStop and S_lastBetDataResult, are skipped by
            // XmlSerializer, while ListGroup and the S_ settings are written.
            return data;

        }
        /// <summary>
        /// 设置方案的整体设置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Top-level settings are overwritten from info. ExpandInfo is the exception: it is
            // merged through SetInfo into the existing object, which is created first if missing,
            // and only when info has one, so a null ExpandInfo in info leaves the current one in
            // place.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;

            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            //配置组时，看看组名是不是一样的
            if (this.ListGroup == null)
            {
                // A freshly constructed plan has no list yet, so one is created before groups are
                // merged into it.
                this.ListGroup = new List<PlanGroup>();
            }

            IEnumerable<PlanGroup> tempPlanGroup;
            // Each incoming group is matched to an existing one by PlanInfo.S_GroupName, and
            // unmatched ones are appended as the same object. Groups already here but absent from
            // info are kept. Because the Where query runs against the live ListGroup, if info
            // holds two groups with the same name, the first is appended and the second is then
            // merged into it. If this plan already holds duplicate names, only the first match is
            // updated.
            foreach (var item in info.ListGroup)
            {
                tempPlanGroup = this.ListGroup.Where(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                //如果存在，修改
                if (tempPlanGroup != null && tempPlanGroup.Count() > 0)
                {
                    // A matched group keeps its own object. Only its open state, BetMoney
                    // configuration, follow-index count, monitor index, FollowNum and BetNum are
                    // overwritten, and BetNum gets a new list, so later edits to info's list do
                    // not reach this group.
                    tempPlanGroup.First().PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    tempPlanGroup.First().PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);

                    tempPlanGroup.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    tempPlanGroup.First().PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    //复制可变部分过去
                    tempPlanGroup.First().FollowNum = item.FollowNum;
                    tempPlanGroup.First().BetNum = new List<string>(item.BetNum);
                    // Clearing BetMoneys makes GetMoney rebuild the stages from the new
                    // BetMoney.CutContent on its next call. MoneyIndex is left unchanged; if it
                    // then lies past the new list's end, GetMoney wraps it to 0.
                    tempPlanGroup.First().BetMoneys = null;

                    continue;
                }
                //如果不存在，添加
                this.ListGroup.Add(item);
            }

        }

        /// <summary>
        /// 方案的字符串反序列化，生成方案类
        /// </summary>
        /// <param name="confXml">字符串</param>
        /// <param name="Initialize"></param>
        /// <returns></returns>
        public OpenForYouyi.IPlanBet SetConf(string confXml, Boolean Initialize)
        {
            PlanInfo newPlanInfo = new PlanInfo();
            // The XML is deserialized into a new PlanInfo, and a null result is handed straight
            // back to the caller.
            newPlanInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newPlanInfo);
            if (newPlanInfo == null)
            {
                return newPlanInfo;
            }
            // With Initialize true, the deserialized plan is returned as a separate object and
            // this instance is not modified.
            if (Initialize)
                return newPlanInfo;
            if (newPlanInfo.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return newPlanInfo;
            }
            // Otherwise the settings are merged into this instance. The value returned is still
            // the deserialized object, not this.
            this.SetConf(newPlanInfo);

            return newPlanInfo;

        }

        /// <summary>
        /// 方案的索引
        /// </summary>
        string tempS_Index;
        public string S_Index
        {
            get
            {
                // A null or whitespace-only index falls back to "方案242", so the getter never
                // returns null or a blank string.
                if (tempS_Index == null || tempS_Index.Trim() == "")
                {
                    return "方案242";
                }
                return tempS_Index;
            }
            set { tempS_Index = value; }
        }
        /// <summary>
        /// 投注方式
        /// </summary>
        OpenForYouyi.BetPlanMode tempS_PlanMode;
        /// <summary>
        /// 投注方式(固定倍，非固定倍)
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get { return tempS_PlanMode; }
            set { tempS_PlanMode = value; }
        }
        /// <summary>
        /// 追号、跳转策略
        /// </summary>
        OpenForYouyi.QiQiGunConf tempS_QQGconf;
        /// <summary>
        /// 追号、跳转策略
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get { return tempS_QQGconf; }
            set { tempS_QQGconf = value; }
        }

        /// <summary>
        /// 获利截止,0表示无效
        /// </summary>
        double tempS_GetMoneyEnd;
        /// <summary>
        /// 获利截止,0表示无效
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return tempS_GetMoneyEnd; }
            set { tempS_GetMoneyEnd = value; }
        }
        double tempS_LostMoneyEnd;
        /// <summary>
        /// 亏损截止,0表示无效
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return tempS_LostMoneyEnd; }
            set { tempS_LostMoneyEnd = value; }
        }
        /// <summary>
        /// 方案的组信息(返加副本)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Each read builds a new list holding the same PlanGroup objects. Adding or
                // removing entries does not touch ListGroup, but changes made through the groups
                // do. A null ListGroup yields an empty list.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        private List<PlanGroup> tempListGroup;
        /// <summary>
        /// 方案的组信息
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return tempListGroup; }
            set { tempListGroup = value; }
        }


        GameTools tools_;
        /// <summary>
        /// 从这儿获取中奖及注单分析功能
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private GameTools Tools_
        {
            get { return tools_; }
            set { tools_ = value; }
        }
        /// <summary>
        /// 从这儿获取中奖及注单分析功能
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first access and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        /// <summary>
        /// 标记金额(不会生效)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double MarkMoney { get; set; }
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 为v1x用到
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its two callbacks are set up once per PlanInfo and then reused.
            // Passing this lets the template read the plan's groups and settings when it calls
            // CreateBetContent and GetMoney.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            return TemplatePlan.GetBetData(planItem,this);
        }
        /// <summary>
        /// 模板会调用这里获取投注金额
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private double GetMoney(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            double betMoney = 0;

            // The cast expects the template to pass groups from this plan's ListGroup; any other
            // non-null IPlanGroup throws InvalidCastException. The returned amount is the text
            // from the selected stage's GetMoney, given this plan, the group and the plan item,
            // parsed with Tu_string.TryParseDouble.
            PlanGroup itemGroup = (PlanGroup)group;
            //如果还没有生成，生成之
            if (itemGroup.BetMoneys == null || itemGroup.BetMoneys.Count < 1)
            {
                itemGroup.BetMoneys = new List<Struct_InWinContentCutMode>();
                // The list is rebuilt when it is null or empty, which happens on first use and
                // after SetConf or ResetBetMoney clear it. Each CutContent string becomes one
                // stage: it is converted by Tu_string.ObjectToListString with "-" as the separator
                // and marked 按当前投注期别.
                itemGroup.PlanInfo.BetMoney.CutContent.ForEach((delegate(string a)
                {
                    Struct_InWinContentCutMode tempItem = new Struct_InWinContentCutMode()
                    { CutContent = Tu_string.ObjectToListString(a, new string[]{"-"}), CutMode = GroupCutMode.按当前投注期别 };

                    // Every stage gets 100 "0" entries appended after its converted values.
                    for (int i = 0; i < 100; i++)
                    {
                        tempItem.CutContent.Add("0");
                    }
                    itemGroup.BetMoneys.Add(tempItem);



                }));


            }



            //说明上期没有中奖
            if (!planItem.LastIsWin && itemGroup.PlanInfo.O_LostBetMoney > 0)
            {
                //从头开始投注
                itemGroup.MoneyIndex = 0;
                //重置赢过的那些
                itemGroup.BetMoneys.ForEach(a => a.ResetContent());
            }//说明上期也不中
            else if (!planItem.LastIsWin && itemGroup.PlanInfo.O_LostBetMoney == 0)
            {
                //从下一个开始投注
                itemGroup.MoneyIndex+= 1;
            }//如果上面加的数超了，从头开始走
            // By now MoneyIndex reflects the last draw. After a loss with O_LostBetMoney above 0,
            // it was set to 0 and every stage reset. After a loss with O_LostBetMoney equal to 0,
            // it advanced by one. After a win, it stayed. This check wraps an index past the end
            // back to 0 and resets all stages. Example: with three stages and MoneyIndex 2, a loss
            // with O_LostBetMoney 0 gives 3, which is not below 3, so it becomes 0.
            if (!(itemGroup.MoneyIndex < itemGroup.BetMoneys.Count))
            {
                //从头开始投注
                itemGroup.MoneyIndex = 0;
                //重置赢过的那些
                itemGroup.BetMoneys.ForEach(a => a.ResetContent());

            }
             



            #region  创建投注金额

            //将金额配置的数字生成实际的金额
            return Tu_string.TryParseDouble(itemGroup.BetMoneys[itemGroup.MoneyIndex].GetMoney(this, itemGroup, planItem), false);


            #endregion

        }
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> Result = new List<string>();
            PlanGroup itemGroup = (PlanGroup)group;
            string func = "创建投注内容";
            //获取上期开奖位置
            int tempIndex = planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum);
            // If the tracked number is not in the draw, an error is logged and the group's content
            // list comes back empty.
            if (tempIndex == -1)
            {
                Tu_System.log(LogRank.Error, "[{0}]  注意! 追踪号码在:" + Tu_string.JoinList(planItem.WinningNums, ",") + "中不存在..", func);
                return Result;
            }
            // Converts the zero-based list index to the one-based position passed to
            // GetLocationChinese and FormatBallNum_ShuangMian. Example: WinningNums 3,7,1,… with
            // FollowNum 7 gives index 1 and position 2.
            tempIndex += 1;
            string wz = GameTools.GetLocationChinese(S_GameType, tempIndex);
            // Each BetNum entry becomes one string made of the location name, a space and the
            // formatted value. Numeric entries are formatted from the game type alone; other
            // entries go through FormatBallNum_ShuangMian, which also receives the plan item and
            // the position.
            foreach (var itemNum in itemGroup.BetNum)
            {
                //判断是不不是数字
                if (Tu_string.IsNumber_K(itemNum))
                {
                    Result.Add(wz + " " + GameTools.FormatBallNum(S_GameType, itemNum));
                }
                else
                {
                    Result.Add(wz + " " + GameTools.FormatBallNum_ShuangMian(planItem, tempIndex, itemNum));
                }
            }


            return Result;
        }
        private bool CheckLastIsWinning(List<int> WinningNums, double odds, IPlanGroup itemGroup, out double markMoney)
        {
            bool Result = false; markMoney = 0;
            if (!string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex))
            {
                List<Struct_UserBet> itemWinRecord_1 = itemGroup.PlanInfo.O_LostBetContent;
                Result = Tools.JudgeBetIsWinning(this.S_GameType, ref itemWinRecord_1, WinningNums, odds, true);
                foreach (var itemG in itemWinRecord_1)
                {
                    markMoney += itemG.MarkMoney;
                }


            }

            return Result;
        }
        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Only shows a fixed message box and returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";

        }

        /// <summary>
        /// 本次开奖是否允许开启(外部调用者如果把这个属性设置成false,那么表示投注关闭,如果设置成true,且方案其它条件是允许的,那么可以开启方案）
        /// </summary>
        bool tempS_OpenState;
        public bool S_OpenState
        {
            get { return this.tempS_OpenState;; }
            set { this.tempS_OpenState = value; }
        }
        bool tempWinningStop;
        /// <summary>
        /// 中奖停止(这个属性只会被设置为true,如果方案要允许投注,那么请t一样处理这个属性,即在需要的时候true->false)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        {
            get { return tempWinningStop;; }
            set { tempWinningStop = value; }
        }
        /// <summary>
        /// 上次投注内容的结果(键：期号，值取决于方案在此次开奖结果中的情况，如：如果方案跳过了这期此值为空，如果方案一票否决了此值无执行的注单;如果方案因为一些原因收到来自游戏的注单错误信息，那么值可以设置为错误详情;，如果方案投注了，但是系统中奖了，那么建议给出一个nil，如果系统没中奖，那么建议给出如下结构：[期号,笔数,金额,退水后盈亏，原始盈亏，本金]))
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return tempS_lastBetDataResult;; }
            set { tempS_lastBetDataResult = value; }
        }

        /// <summary>
        /// 上次投注内容的结果(键：期号，值取决于方案在此次开奖结果中的情况，如：如果方案跳过了这期此值为空，如果方案一票否决了此值无执行的注单;如果方案因为一些原因收到来自游戏的注单错误信息，那么值可以设置为错误详情;，如果方案投注了，但是系统中奖了，那么建议给出一个nil，如果系统没中奖，那么建议给出如下结构：[期号,笔数,金额,退水后盈亏，原始盈亏，本金]))
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> tempS_lastBetDataResult;
        /// <summary>
        /// S_lastBetDataResult的期号
        /// </summary>
        string tempO_LastBetDataResultGameIndex;
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// S_lastBetDataResult的期号
        /// </summary>
        string O_LastBetDataResultGameIndex
        {
            get
            {
                return tempO_LastBetDataResultGameIndex;
                ;
            }
            set { tempO_LastBetDataResultGameIndex = value; }
        }

        /// <summary>
        /// 重新投注；删除已经投注的部分，实现下一次投注时，从头开始（此方法由系统调用）(即方案的投注内容清空)
        /// </summary>
        public double ResetBetMoney()
        {
            double returnMoney = 0;
            // For each group, this clears the BetMoney content, sets MoneyIndex to 0 and drops
            // BetMoneys, so GetMoney starts again from the first stage rebuilt from configuration.
            // The method returns 0 in every case.
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();


                //重置下注金额
                item.MoneyIndex = 0;
                item.BetMoneys = null;

            }
            return returnMoney;
        }


        /// <summary>
        /// 该方案支持的彩种
        /// </summary>
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                // Each read builds a new list containing only 北京赛车Pk10.
                return new List<GameType> { GameType.北京赛车Pk10 };
            }
        }
        OpenForYouyi.GameType tempS_GameType;
        public OpenForYouyi.GameType S_GameType { get { return this.tempS_GameType; } set { this.tempS_GameType = value; } }
    }


    /// <summary>
    /// 单个组的投注内容与投注方式,投注期数
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案信息
        /// </summary>
        OpenForYouyi.StructY.Struct_PlanGroup tempPlanInfo;
        /// <summary>
        /// 方案信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get { return tempPlanInfo; }
            set { tempPlanInfo = value; }
        }
        /// <summary>
        /// 组的序号
        /// </summary>
        int tempGroupIndex;
        /// <summary>
        /// 组的序号
        /// </summary>
        public int GroupIndex
        {
            get { return tempGroupIndex; }
            set { tempGroupIndex = value; }
        }
        /// <summary>
        /// 追踪号
        /// </summary>
        int followNum;
        /// <summary>
        /// 追踪号
        /// </summary>
        public int FollowNum
        {
            // CreateBetContent looks this number up in the last draw; the position where it
            // appeared is the position that gets bet on.
            get { return followNum; }
            set { followNum = value; }
        }
        /// <summary>
        /// 投注号码
        /// </summary>
        List<String> betNum;
        /// <summary>
        /// 投注号码
        /// </summary>
        public List<String> BetNum
        {
            // Entries may be numeric or not, and CreateBetContent formats the two kinds
            // differently.
            get { return betNum; }
            set { betNum = value; }
        }
        /// <summary>
        /// 投注金额
        /// </summary>
        List<OpenForYouyi.StructY.Struct_InWinContentCutMode> betMoneys;
        /// <summary>
        /// 投注金额
        /// </summary>
        public List<OpenForYouyi.StructY.Struct_InWinContentCutMode> BetMoneys
        {
            // This stays null until GetMoney builds it. SetConf and ResetBetMoney set it back to
            // null so the stages are rebuilt from PlanInfo.BetMoney.
            get { return betMoneys; }
            set { betMoneys = value; }
        }

        /// <summary>
        /// 当前投注的金额序列号
        /// </summary>
        int moneyIndex;
        /// <summary>
        /// 当前投注的金额序列号
        /// </summary>
        public int MoneyIndex
        {
            // GetMoney uses this as the index into BetMoneys. It can be left past the end after
            // SetConf, and GetMoney wraps it to 0 before reading a stage.
            get { return moneyIndex; }
            set { moneyIndex = value; }
        }
    }
}
