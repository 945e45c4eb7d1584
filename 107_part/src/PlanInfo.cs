/*
 * Runs a betting plan for one number position and keeps its settings as XML. GetConf serializes
 * the whole object, and SetConf merges a loaded copy into the live instance, matching groups by
 * name. GetBetData gives a shared Template_GroupAlone the CreateBetContent callback, which picks
 * numbers for each PlanGroup. For each group it reads the recent draw log, removes every value
 * seen at the group's position, and bets on part of what remains. That remaining pool is stored in
 * the group's LastNum and reused while results keep losing, so state carries across calls on the
 * same group object.
 */
using Class_tools;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 尾数遗漏大于设定_不新增
{
    public  class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        private string S_Index_;
        public I_UC_control UC_Control
        {

            // Builds a new UC_PlanConf on every read, so callers should keep the returned control
            // rather than read the property again.
            get
            {
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }

        }

        

        public string R_PlanGUID
        {
            get { return "{3B562A9C-062D-4689-BDC3-491572C85C19}"; }
        }

        public string R_PlanName
        {
            get { return "尾数遗漏大于设定_不新增"; }
        }

        public string R_Versions
        {
            get { return "1.0"; }
        }

        public int S_MonitorGameIndex
        {
            get;
            set;
        }

        public PlanExpandInfo ExpandInfo
        {
            get;
            set;
        }
        public String GetConf()
        {

            string confStr = Class_Serialize.XmlSerializeObject(this);
            return confStr;
        }

        /// <summary>
        /// Overwrites this plan's top-level settings with those of info and merges ExpandInfo into
        /// a fresh instance if none exists. Groups are matched by S_GroupName. A matching group is
        /// updated in place, so its runtime fields such as LastNum and HistoryWinLog are kept. An
        /// unmatched group is appended as the same object. Groups present only in this plan stay
        /// unchanged, and info.ListGroup must not be null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            

            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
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
            foreach (PlanGroup g in info.ListGroup)
            {
                PlanGroup newGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == g.PlanInfo.S_GroupName);
                if (newGroup != null)
                {

                    newGroup.PlanInfo.S_OpenState = g.PlanInfo.S_OpenState;
                    newGroup.PlanInfo.BetMoney.SetConf(g.PlanInfo.BetMoney, false);
                    newGroup.PlanInfo.S_FollowGameIndexNum = g.PlanInfo.S_FollowGameIndexNum;
                    newGroup.PlanInfo.S_MonitorGameIndex = g.PlanInfo.S_MonitorGameIndex;
                    newGroup.LoationIndex = g.LoationIndex;
                    newGroup.NoApperNum = g.NoApperNum;
                    newGroup.MinNoApperGameIndexNum = g.MinNoApperGameIndexNum;

                    newGroup.PlanInfo.BetMoney.SetConf(g.PlanInfo.BetMoney, false);
                    newGroup.GroupIndex = g.GroupIndex;

                }
                else
                {
                    this.ListGroup.Add(g);
                }
            }

        }

        /// <summary>
        /// Returns the deserialized copy and not this instance. On failure that copy is null. When
        /// Initialize is true it is returned without merging. When the plan name differs, a message
        /// is shown and nothing is merged. Only in the remaining case is it merged into this plan
        /// through SetConf(PlanInfo).
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            {
                return info;
            }
            //初始化配置时所有参数直接导入即可
            if (Initialize)
            {
                return info;
            }
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            this.SetConf(info);
            return info;
        }

        public string S_Index
        {
            get
            {
                // A null, empty or whitespace-only index falls back to the fixed default label.
                if (String.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案034";
                }
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        public BetPlanMode S_PlanMode
        {
            get;
            set;
        }

        public QiQiGunConf S_QQGconf
        {
            get;
            set;
        }

        public double S_GetMoneyEnd
        {
            get;
            set;
        }

        public double S_LostMoneyEnd
        {
            get;
            set;
        }


        /// <summary>
        /// Ignored by XML so that only ListGroup is serialized. Each read builds a new list, which
        /// is empty when ListGroup is null, so adding to it has no effect on the plan.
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
                return ListGroup.ToList<IPlanGroup>();

            }
        }

        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }

        GameTools Tools_
        {
            get;
            set;
        }
        /// <summary>
        /// Ignored by XML and created on first use.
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

        public double MarkMoney
        {
            get;
            set;
        }
        private Template.Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }
        /// <summary>
        /// The template is created once and keeps CreateBetContent as its callback. DotAddNoWinBet
        /// is set on every call before the template builds the bet dictionary for this plan.
        /// </summary>
        public Dictionary<string, List<StructY.Struct_UserBet>> GetBetData(StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            planItem.DotAddNoWinBet = true;
            return TemplatePlan.GetBetData(planItem, this);

        }
        /// <summary>
        /// 具体实现算法,返回购买号码数组，号码数据格式采用 指向关系+空格+号码 例如: 购买 第一球的号码 5  那数据就是 "1 5"  购买前三球的和值数据为 "ABC 16"
        /// </summary>
        /// <param name="planItem">从开奖网获取的相关数据,含最新开奖号码</param>
        /// <param name="group">方案组实例</param>
        /// <returns></returns>
        private List<string> CreateBetContent(StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast assumes the template only passes this plan's own PlanGroup objects.
            PlanGroup g = (PlanGroup)group;
            List<String> betList = new List<string>();
            List<StructY.Struct_WinningLogInfo> MonLogs = g.PlanInfo.HistoryWinLog;
            //获取监控指定位置
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, g.PlanInfo, ref MonLogs, g.MinNoApperGameIndexNum, true, SortOrder.Descending))
            {
                g.PlanInfo.HistoryWinLog = MonLogs;
            }
            else
            {
                return null;
            }
            List<int> nums = null;
            // The previous pool is reused only when one exists, the last result lost, and the
            // group's money sequence has not reached its cut end. In every other case a new pool
            // is built.
            if (g.LastNum != null && g.LastNum.Count > 0 && !planItem.LastIsWin && !g.PlanInfo.BetMoney.IsCutEnd)
            {
                nums = new List<int>(g.LastNum);
                

            }
            else
                
            {
                // The fresh pool starts from the game's full number range.
                nums = Tools.GetGameScopeNum(this.S_GameType);
                // When StaticTools.ExceptGame holds for this game and ssc, numbers are reduced to
                // their last digit and duplicates are removed. For example, a range of 1 to 10
                // becomes the digits 1 to 9 and 0, still ten values.
                if (StaticTools.ExceptGame(S_GameType, GameType.ssc))
                {
                    for (int i = 0; i < nums.Count; i++)
                    {
                        nums[i] = nums[i] % 10;
                    }
                    //去除重复项然后返回给 nums对象
                    nums = nums.Distinct().ToList();
                }


                // Removes every value that appeared at the position in the fetched draws, leaving
                // only numbers absent in that window. LoationIndex is 1-based, so 0 would index
                // out of range. Draws with an empty GameNum are skipped.
                foreach (StructY.Struct_WinningLogInfo logMon in g.PlanInfo.HistoryWinLog)
                {
                    if (logMon.GameNum.Count > 0)
                    {
                        int monnewNum = logMon.GameNum[g.LoationIndex - 1];
                        if (StaticTools.ExceptGame(S_GameType, GameType.ssc))
                        {
                            // Compared by last digit so the value matches the reduced pool. For
                            // example, a drawn 10 removes digit 0.
                            if (nums.Contains(monnewNum % 10))
                            {
                                nums.Remove(monnewNum % 10);
                            }
                        }
                        else
                        {
                            if (nums.Contains(monnewNum))
                            {
                                nums.Remove(monnewNum);
                            }
                        }
                    }
                }
            }
                    // Each bet string is formed as this location label, a space, and the number.
                    string loationStr = GameTools.GetLocationChinese(this.S_GameType, g.LoationIndex);

                    // If fewer numbers remain than NoApperNum, the list comes back empty and
                    // LastNum is left as it was. For example, a pool of 6 and NoApperNum 4 gives 4
                    // bets, but a pool of 3 gives none.
                    if (nums.Count >= g.NoApperNum)
                    {
                        // After Tu_string.ListDisorganize rearranges the pool in place, the first
                        // NoApperNum entries become the bets. The whole rearranged pool, not only
                        // the bet part, is saved as LastNum.
                        Tu_string.ListDisorganize(ref nums);
                        List<int> numBets = nums.GetRange(0, g.NoApperNum);
                        numBets.ForEach(a => betList.Add(loationStr + " " + a));
                        g.LastNum = new List<int>(nums);
                    }
            

            return betList;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        public bool S_OpenState
        {
            get;
            set;
        }
        public bool WinningStop
        {
            get;
            set;
        }
        [XmlIgnore]
        public Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        string O_LastBetDataResultGameIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 重置该方案里的所组的金额配置
        /// </summary>
        public double ResetBetMoney()
        {
            double markMoney = 0;
            foreach (PlanGroup group in this.ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return markMoney;
        }

        #region 兼容性设置

        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.组;
            }
        }

        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read.
                return new List<GameType> { GameType.kuai3, GameType.pk10, GameType.ssc, GameType.kl10f };
            }
        }

        public GameType S_GameType
        {
            get;set;
        }

        #endregion
    }
}
