/*
 * Implements a pk10 betting plan that builds three bet lines per group from the results at
 * positions 1 and 2 of the winning numbers. GetBetData passes the work to a Template_GroupAlone
 * created on first use. Its OnCreateBetContent callback is CreateBetContent, which receives the
 * plan item and a group. When UseMoney1 is on, CreateBetContent also sizes each stake from that
 * group's pool and unit counters. Those counters live in each PlanGroup and change on every call,
 * so the order in which rounds arrive for a group changes the stakes it gets. GetConf and SetConf
 * move the plan to and from XML, and SetConf(PlanInfo) merges the loaded groups into ListGroup by
 * group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace _183_冠亚和双多下注_Plan
{
   public class PlanInfo : OpenForYouyi.IPlanBet
    {
        /// <summary>
        /// Default index. SetConf copies the loaded value over it.
        /// </summary>
        private string S_Index_ = "方案183";

        private OpenForYouyi.I_UC_control UC_Control_;//方案独有设置界面
        public OpenForYouyi.I_UC_control UC_Control
        {
            // Builds and initializes a new settings control for pk10 on every read. No earlier
            // instance is reused.
            get {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.pk10);
                return UC_Control_; 
            }
        }
        /// <summary>
        /// 支持的游戏
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
               // Returns a new list on each call, so a caller can change it without affecting the
               // plan.
               return new List<OpenForYouyi.GameType>() {  OpenForYouyi.GameType.pk10 };
            }
        }

        private OpenForYouyi.GameType gameType;
        /// <summary>
        /// 当前方案支持的游戏
        /// </summary>
        public OpenForYouyi.GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }

        private  int monitorGameIndex;
        /// <summary>
        /// 监控的游戏项
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }
        /// <summary>
        /// 方案唯一GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID//方案唯一GUID
        {
            get { return @"{8CFD2EB4-8788-48B9-88B9-B9713A384774}"; }
        }
        /// <summary>
        /// 取得方案名
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName//取得方案名
        {
            get { return "冠亚和双多下注"; }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType     
        {
            get { return OpenForYouyi.BetPlanType.Open_number; }
        }// 开号下注
        private OpenForYouyi.PlanExpandInfo expandInfo;
        /// <summary>
        /// 方案扩展信息
        /// </summary>
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }

        /// <summary>
        /// 读方案的恢复信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()//读方案的恢复信息
        {
            // SetConf(string, bool) reads this text back into a new PlanInfo. Members marked
            // XmlIgnore are excluded, so Tools, WinningStop, S_lastBetDataResult and each group's
            // round counters are not carried over.
            string str = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return str;
        }
        public string S_Index//序号：方案本身判断不需要填写  只填序号是为了让此方案关联游戏商的方案正确显示
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        /// <summary>
        /// 版本信息
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }
        private OpenForYouyi.BetPlanMode planMode;
        /// <summary>
        /// 方案运行模式
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }

        private OpenForYouyi.QiQiGunConf qqgConf;
        /// <summary>
        /// 奇奇滚模式运行配置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }

        double getMoneyEnd;
        /// <summary>
        ///  止盈指 自定义
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }
        double lostMoneyEnd;
        /// <summary>
        /// 止损指 自定义
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }

        /// <summary>
        /// 其方案所有分组接口,用于向系统获得全部分组
        /// </summary>
        /// <returns></returns>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList     
        {
            get
            {
                // Returns an empty list instead of null when no groups are loaded. Otherwise it
                // returns a new list, so adding or removing items does not change ListGroup.
                if (ListGroup == null) return new List<OpenForYouyi.IPlanGroup>();
                
                return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }            
        }


            private bool openState;
            /// <summary>
       /// 当前方案开关
       /// </summary>
            public bool S_OpenState
            {
                get { return openState; }
                set { openState = value; }
            }

            private bool winningStop;
            /// <summary>
            /// 赢时关闭
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public bool WinningStop
            {
                get { return winningStop; }
                set { winningStop = value; }
            }

            private Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> lastBetDataResult;
            /// <summary>
            /// 方案上次待回补的下注资料
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
            {
                get { return lastBetDataResult; }
                set { lastBetDataResult = value; }
            }
        
            /// 方案组
            public List<PlanGroup> ListGroup
            {
                get { return listGroup; }
                set { listGroup = value; }
            }

            /// <summary>
            /// SetConf(PlanInfo) matches these groups to loaded ones by PlanInfo.S_GroupName.
            /// </summary>
            private List<PlanGroup> listGroup;

            private OpenForYouyi.GameTools tools;
            private OpenForYouyi.GameTools Tools_
            {
                get { return tools; }
                set { tools = value; }
            }
            [System.Xml.Serialization.XmlIgnore]
            public  OpenForYouyi.GameTools Tools//对应全局可用的工具类
            {
                get
                {
                    // Created on the first read and reused for the life of this instance.
                    if (Tools_ == null)
                    {
                        Tools_ = new OpenForYouyi.GameTools();
                    }
                    return Tools_;
                }
            }
        /// <summary>
        /// When true, CreateBetContent adds an amount to each bet line and updates the group's unit
        /// and pool counters. When false, the lines carry no amount and no counter changes.
        /// </summary>
        private bool useMoney1;
        public bool UseMoney1//使用按金额倍投金额方式
        {
            get { return useMoney1; }
            set { useMoney1 = value; }
        }
        /// <summary>
        /// The length of the stake-reuse window after a win. CreateBetContent copies it into each
        /// group's WinBetNum_update whenever it computes a fresh unit count.
        /// </summary>
        private int winBetNum;
        public int WinBetNum
        {
            get { return winBetNum; }
            set { winBetNum = value; }
        }
        OpenForYouyi.Template.Template_GroupAlone templatePlan;
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }
            /// <summary>
            /// 依据生成下注资料后返回
            /// </summary>
            /// <param name="planItem">更新资料</param>
            /// <returns></returns>
            public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
            {
                // Created once, on the first call. The callback is assigned before the template's
                // GetBetData runs, so the template can ask for each group's content.
                if (TemplatePlan == null)
                {
                    TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();  //分模版填充内容                     
                    TemplatePlan.OnCreateBetContent = CreateBetContent;            //处理要填充具体下注内容事件
                }
                return TemplatePlan.GetBetData(planItem, this);
            }
            /// <summary>
            /// 生成下注内容 返回字符串列表   开奖模式下:一个分组只有一组下注语句  返回给模版类使用
            /// </summary>
            /// <param name="planItem"></param>
            /// <param name="group"></param>
            /// <returns></returns>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem,OpenForYouyi.IPlanGroup group)
        {
            // Tag used in the debug log line when a group runs out of units.
            string Part = "生产内容";

            // An explicit cast. Any IPlanGroup that is not this plan's PlanGroup throws
            // InvalidCastException.
            PlanGroup planGroup = (PlanGroup)group;

            if (planGroup.SouMoneyAll == -1)
            {
                planGroup.SouMoneyAll = planGroup.MoneyAll;
            }

            List<string> strs = new List<string>();
            
            string MonitorNum = "";
            #region 尝试转换监控局数
            int Template_IntLostNumber = 0; int LostCOunt = 0;
            if (MonitorNum.Contains("="))
            {
                Template_IntLostNumber = Class_tools.Tu_string.TryParseInt(Class_tools.Tu_string.GetRight_K(MonitorNum, "=", false).TrimEnd(), false);
                LostCOunt = Class_tools.Tu_string.TryParseInt(Class_tools.Tu_string.GetLeft_k(MonitorNum, "=").TrimEnd(), false);
            }
            else
            {
                LostCOunt = Class_tools.Tu_string.TryParseInt(MonitorNum, false);
            }
            #endregion

            string win = "";

            string win2 = "";
            {
                // Results at positions 1 and 2 of the winning numbers under the custom two-sided
                // grouping. Their joined text decides which bets are built below.
                win = OpenForYouyi.GameTools.GetBallShuangMian(this.S_GameType, OpenForYouyi.StructY.Struct_ShuangMianGroup.ShuangMian_costum1, planItem.WinningNums, 1);
                win2 = OpenForYouyi.GameTools.GetBallShuangMian(this.S_GameType, OpenForYouyi.StructY.Struct_ShuangMianGroup.ShuangMian_costum1, planItem.WinningNums, 2);
            }

            if (UseMoney1)//按金额倍投
            {
                double mount = 0;

                // True when this round reuses the last stake instead of asking MoneyNumCut for a
                // new unit count.
                bool isCounterAmount = false;
                #region   
                int targetMoneyNum = 0;
                // Counter mode needs a win, a counter above zero and tempTag "true". Example with
                // WinBetNum 2: a normal round sets the counter to 2 and the tag to "true". The
                // next win drops the counter to 1. The win after that drops it to 0 and sets the
                // tag to "false". A third win then takes the normal path, which resets the counter
                // to 2.
                if (planGroup.WinBetNum_update > 0 && planItem.LastIsWin && (planGroup.MoneyNumCut.tempTag != null && planGroup.MoneyNumCut.tempTag.ToString() == "true"))
                {
                    targetMoneyNum = planGroup.last_targetMoneyNum;
                    planGroup.WinBetNum_update--;
                    if (planGroup.WinBetNum_update < 1)
                    {
                        planGroup.MoneyNumCut.tempTag = "false";
                    }
                    isCounterAmount = true;
                }
                else
                {
                    // The unit count comes from the cut mode, given the last result and the game
                    // index, and is parsed to an int. Starting a fresh window here refills the
                    // counter and arms the tag.
                    targetMoneyNum = Class_tools.Tu_string.TryParseInt(planGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                    planGroup.WinBetNum_update = WinBetNum;
                    planGroup.MoneyNumCut.tempTag = "true";
                }
                // Saved for the next counter-mode round, which stakes the same units.
                planGroup.last_targetMoneyNum = targetMoneyNum;
                #endregion

                #region   
                // The first money-mode round for this group replaces the unset -1 with the full
                // unit count.
                if (planGroup.MoneyNumAll_Update == -1)
                {
                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll;
                }
                //投新的局数到了 将独立金钱更新
                if (planItem.LastIsWin && !isCounterAmount)
                {
                    // A positive MarkMoneySum is added to the pool once and then cleared, so the
                    // next win does not add it again.
                    if (planGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)//如果使用增益策略
                    {
                        planGroup.MoneyAll += planGroup.PlanInfo.StatisticsInfo.MarkMoneySum;                        
                        planGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }
                    // A normal win refills the units left to the full MoneyNumAll.
                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll;
                }
                // Checked only after a loss. If fewer units remain than this round needs, the
                // group's S_OpenState is switched off and no bets are returned for it. Example: 3
                // units left with a target of 5 ends the group.
                if (planGroup.MoneyNumAll_Update < targetMoneyNum && !planItem.LastIsWin)
                {
                    Class_tools.Tu_System.log(Class_tools.LogRank.debug, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", Part);
                    planGroup.PlanInfo.S_OpenState = false;
                    return strs;
                }
                // Counter-mode rounds reuse the earlier stake without spending units. Only normal
                // rounds draw down the remainder.
                if (!isCounterAmount)
                {
                    planGroup.MoneyNumAll_Update -= targetMoneyNum;
                }
                #endregion


                #region
                if (isCounterAmount)
                {
                    // The amount per line comes from the previous per-line stake plus
                    // O_LastBetMarkMoney, spread over the three lines. Example: O_LostBetMoney 60
                    // and O_LastBetMarkMoney 30 give round((180 + 30) / 3) = 70.
                    double count = planGroup.PlanInfo.O_LostBetMoney * 3;
                    mount = Math.Round((count + planGroup.PlanInfo.O_LastBetMarkMoney) / 3);
                }
                else
                {
                    // MoneyAll is a double, so this is not integer division. Example: a pool of
                    // 900, 10 units and a target of 2 give 900 / 10 * 2 / 3 = 60 per line.
                    // Math.Round rounds halves to even, so 62.5 becomes 62.
                    mount = Math.Round((planGroup.MoneyAll / planGroup.MoneyNumAll) * targetMoneyNum / 3);
                }
                // Stored so that a following counter-mode round can base its amount on this one.
                planGroup.PlanInfo.O_LostBetMoney = mount;
                #endregion

                // If the joined position texts contain 双双 in either script, positions 1 and 2 are
                // bet with the position 2 text. Otherwise both positions are bet 單. The 冠亞 單 line
                // is added in both cases, giving three lines with the same amount after the $
                // sign.
                if (Class_tools.Tu_string.ExistsString(win.Trim() + win2.Trim(), "双双", "雙雙"))
                {
                    strs.Add(OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, 1) + " " + win2 + "$" + mount);
                    strs.Add(OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, 2) + " " + win2 + "$" + mount);
                    strs.Add("冠亞 單$"+ mount);                
                }
                else
                {
                    strs.Add(OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, 1) + " 單$" + mount);
                   strs.Add(OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, 2) + " 單$" + mount);
                    strs.Add("冠亞 單$" + mount);
                }

            }
            else
            {
                // Same choice of lines as in money mode, but without amounts and without touching
                // any group counters.
                if (Class_tools.Tu_string.ExistsString(win.Trim() + win2.Trim(), "双双", "雙雙"))
                {
                    strs.Add(OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, 1) + " " + win2);
                    strs.Add(OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, 2) + " " + win2);
                    strs.Add("冠亞 單");
              
                }
                else
                {
                    strs.Add(OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, 1) + " 單");
                    strs.Add(OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, 2) + " 單");
                    strs.Add("冠亞 單");
                }
            }

            // Always three lines here. The only empty result is the early return when a group has
            // run out of units.
            return strs;
        }
        /// <summary>
        /// 重置所有倍投
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double mount = 0;
            // Resets the BetMoney content of every group in ListGroup. A null ListGroup throws
            // NullReferenceException in this loop.
            foreach (PlanGroup group in ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return mount;
        }


        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml">配置Xml</param>
            /// <param name="Initialize">是否完全初始化</param>
        /// <returns></returns>
            public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
            {
                PlanInfo now = new PlanInfo();

                // The deserialized result replaces the blank instance. A null result is returned
                // as it is.
                now = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, now);
                if (now == null) return now;
                // With Initialize set, the loaded object is returned without changing this
                // instance.
                if (Initialize) return now;
                // Otherwise the loaded settings are merged into this instance only when the plan
                // names match. On a mismatch a message box is shown and the loaded object is
                // returned without being merged.
                if (now.R_PlanName != R_PlanName)
                {
                    System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                    return now;
                }
                this.SetConf(now);
                return now;
            }
            /// <summary>
            /// 设置方案的数据
            /// </summary>
            /// <param name="info"></param>
            public void SetConf(PlanInfo info)
            {
            // Scalar settings are copied first, and groups are merged at the end.
            this.S_GameType = info.S_GameType;
           this.S_OpenState = info.S_OpenState;
           this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo into the existing or a new object rather than
            // replaced. It is left alone when the source has none.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
                this.S_Index = info.S_Index;
                this.S_PlanMode = info.S_PlanMode;
                this.S_QQGconf = info.S_QQGconf;
                this.S_GetMoneyEnd = info.S_GetMoneyEnd;
                this.S_LostMoneyEnd = info.S_LostMoneyEnd;
                this.UseMoney1 = info.UseMoney1;
                this.WinBetNum = info.WinBetNum;
                if (this.ListGroup == null)
                {
                    this.ListGroup = new List<PlanGroup>();
                }
            // A group with a matching S_GroupName keeps its instance and its round counters,
            // taking only the loaded settings, pool, cut mode and unit count. A loaded group with
            // no match is appended as the same object. Existing groups that are missing from info
            // stay in the list.
            foreach (var item in info.ListGroup)
            {
                PlanGroup onlygroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (onlygroup != null)
                {
                    onlygroup.PlanInfo.SetConf(item.PlanInfo);
                    onlygroup.MoneyAll = item.MoneyAll;
                    // Created when absent so that SetConf below has an object to copy the loaded
                    // cut mode into.
                    if (onlygroup.MoneyNumCut == null)
                    {
                    onlygroup.MoneyNumCut = new OpenForYouyi.StructY.Struct_InWinContentCutMode();
                    }
                    onlygroup.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                    onlygroup.MoneyNumAll = item.MoneyNumAll;              
                    

                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }              
            }

        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns></returns>
        public string Help()//帮助
        {
            // Shows a modal message box, then returns an empty string once it is closed.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }
}
