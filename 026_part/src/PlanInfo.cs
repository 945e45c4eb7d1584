/*
 * Defines a follow-the-previous-draw betting plan for pk10 and its per-group settings. PlanInfo
 * holds plan-wide settings that are saved through XML serialization and merged back by group name.
 * When bets are requested, a lazily built group template calls CreateBetContent for each PlanGroup
 * and then CreatBetContetEnd. The end callback stores the first created bet in the group's
 * LostBetData, and the next CreateBetContent call reads it back. Each PlanGroup carries a
 * countdown, UpdataContinuousNoWinCut, that decides whether the stored bet is repeated or a fresh
 * one is built from the latest winning numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using Class_tools;

using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 高级双面跟上期
{
    public class PlanInfo : IPlanBet
    {
        I_UC_control UC_Control_; //方案参数控制
        public I_UC_control UC_Control
        {
            get
            {


                // Each read builds and initializes a new UC_PlanConf for pk10 and overwrites the
                // field, so callers never share a control instance across reads.
                UC_Control_ = new UC_PlanConf();
                //给方案设置环境参数，方案内部可用环境参数初始化
                UC_Control_.initialize(GameType.pk10);
                //给方案设置环境参数
                return UC_Control_;
            }
        }


        string S_Index_;    //方案的索引

        GameTools Tools_;
        //意义< 方案的GUID >
        public string R_PlanGUID
        {
            get {
                return "{F6C025A1-ED31-401F-8D03-4D3A7B8B4740}";
            }
        }
        //意义< 方案的名称说明 >
        public string R_PlanName
        {
            get { return "高级双面跟上期"; }
        }
        //意义< 方案的当前版本 >
        public string R_Versions
        {
            get { return "1.0"; }
        }        //监控游戏盘口
        int monitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }

        PlanExpandInfo expandInfo;
        //方案的扩充信息
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }

        //获取这个方案的全部保存的数据的XML格式
        public string GetConf()
        {
            // Serializes the whole object, so only public read/write members without XmlIgnore end
            // up in the XML; R_PlanGroupList, Tools, S_lastBetDataResult and each group's
            // LostBetData are left out.
            string configXML = Class_Serialize.XmlSerializeObject(this);
            return configXML;
        }

        //设置这个方案的XML格式数据     
        public void SetConf(PlanInfo info)
        {
            // Merges another plan's settings into this one. Scalar settings are overwritten
            // outright, while ExpandInfo and ListGroup are merged into existing objects.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            if (info.ExpandInfo != null)
            {
                // A target ExpandInfo is created only when the source has one; a null source
                // leaves the current value untouched.
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            S_Index = info.S_Index;

            //设置方案为一个组还是多个组名
            S_PlanMode = info.S_PlanMode;

            S_QQGconf = info.S_QQGconf;

            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by PlanInfo.S_GroupName. A match keeps its own object and takes
            // the source's settings, and an unmatched source group is added by reference. Groups
            // found only in this plan are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup existing = ListGroup.Find(delegate(PlanGroup g) { return g.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });
                if (existing != null)
                {
                    existing.PlanInfo.SetConf(item.PlanInfo);
                    existing.SelectIndex = item.SelectIndex;
                    existing.TargetSm = item.TargetSm;
                    existing.ContinuousNoWinCut = item.ContinuousNoWinCut;
                    existing.UpdataContinuousNoWinCut = item.UpdataContinuousNoWinCut;
                    // A group deserialized from XML has no LostBetData because that property is
                    // XmlIgnore, so merging such a group copies that empty value over the stored
                    // bet.
                    existing.LostBetData = item.LostBetData;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }

        }





        //设置方案使用的数据
        //如果设置成功返回这个类自己的对象
        //如果设置不成功返回null      
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Returns null only when deserialization fails. With Initialize set, it returns the
            // parsed plan without merging anything into this instance.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            //如果是初始化的时候，无条件返回
            if (Initialize)
            {
                return info;
            }
            //如果方案的名称不对不可以保存
            if (info.R_PlanName != this.R_PlanName)
            {
                // On a name mismatch the user is warned, and the parsed plan is still returned
                // without being merged.
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            SetConf(info);
            return info;
        }



        //意义< 方案的索引名称[相当于昵称], 每个方案的这个名称可以不同, 用户自由定义 >
        public string S_Index
        {
            get
            {
                // Null, empty or whitespace-only nicknames read back as the default "方案002", so
                // the getter never returns a blank name.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案002";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }


        BetPlanMode planMode;
        //方案的工作方式
        public BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }



        QiQiGunConf qqgConf;
        //骑骑滚方案的配置

        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }


        double getMoneyEnd;
        //意义< 方案的赢利金额 >
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }
        double lostMoneyEnd;
        //意义< 方案的止损金额 >
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }


        //意义< 方案的名称列表 >
        [System.Xml.Serialization.XmlIgnore()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                // Returns a new list each call, so adding to or removing from it does not change
                // ListGroup. A null ListGroup yields an empty list.
                return ListGroup.ToList<IPlanGroup>();
            }

        }

        List<PlanGroup> listGroup;
        //方案的目标产品,用来显示目标玩法
        public List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }

        //提供工具
        [System.Xml.Serialization.XmlIgnore()]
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

        OpenForYouyi.Template.Template_GroupAlone templatePlan;
        //接私有，类型推测模板
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }

        //投注方法
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, on the first call, and wired to the two callbacks.
            // Later calls reuse it, so per-group state persists between draws through the
            // callbacks.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                //注册每个注项产生投注内容委托
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                //开关产生投注内容的结果
                TemplatePlan.OnCreatBetContetEnd = CreatBetContetEnd;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Builds the single bet string for one group. It either repeats the group's stored last
        /// bet or derives a fresh one from the drawn number at the group's seat.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup now = (PlanGroup)group;

            List<string> list = new List<string>();

            string newOrder = "";
            // O_LostWinningNums is filled from the current draw only while it is null or empty;
            // once set, it is not changed here.
            if (now.PlanInfo.O_LostWinningNums == null || now.PlanInfo.O_LostWinningNums.Count < 1)
            {
                now.PlanInfo.O_LostWinningNums = planItem.WinningNums;
            }
            // SelectIndex is 1-based. For example, SelectIndex 3 reads WinningNums[2], and that
            // number becomes the input to the size, parity or dragon/tiger text.
            int index = planItem.WinningNums[now.SelectIndex - 1];
            if (now.TargetSm == Struct_ShuangMianGroup.大小)
                newOrder = GameTools.GetLocationChinese(S_GameType, now.SelectIndex) + " " + GameTools.GetBallNumDaXiao(S_GameType, index, false, false);
            else if (now.TargetSm == Struct_ShuangMianGroup.单双)
                newOrder = GameTools.GetLocationChinese(S_GameType, now.SelectIndex) + " " + GameTools.GetBallNumDanShuang(index, false);
            else if (now.TargetSm == Struct_ShuangMianGroup.龙虎)
                newOrder = GameTools.GetLocationChinese(S_GameType, now.SelectIndex) + " " + GameTools.GetBallNumLongHu(S_GameType, planItem.WinningNums, now.SelectIndex, false);

            // The countdown rules work as follows with ContinuousNoWinCut = 3. After a win with a
            // stored bet, the countdown resets to 3 and the bet repeats. On losses, the countdown
            // goes 3→2 (repeat), 2→1 (repeat), then 1→0, which resets it to 3 and switches to the
            // fresh order. With ContinuousNoWinCut = 0, every loss resets to 0 and builds a fresh
            // order.
            bool needBet = false;
            Struct_UserBet newBet = null;
            if (planItem.LastIsWin)
            {
                // After a win with no stored bet, needBet stays false and the countdown is left
                // unchanged.
                if (now.LostBetData != null)
                {
                    needBet = true;
                    now.UpdataContinuousNoWinCut = now.ContinuousNoWinCut;
                }
            }
            else
            {
                if (now.UpdataContinuousNoWinCut > 0)
                {
                    now.UpdataContinuousNoWinCut -= 1;
                    if (now.UpdataContinuousNoWinCut < 1)
                    {
                        now.UpdataContinuousNoWinCut = now.ContinuousNoWinCut;
                        needBet = false;
                    }
                    else
                    {
                        needBet = true;
                    }
                }
                else
                {
                    now.UpdataContinuousNoWinCut = now.ContinuousNoWinCut;
                    needBet = false;
                }
            }

            // Repeating requires at least one stored bet. Otherwise the fresh order is used even
            // when the countdown asked for a repeat.
            if (needBet && now.LostBetData != null && now.LostBetData.Count > 0)
            {
                newBet = now.LostBetData.First().Clone();
                // The stored content is passed through GetLeft_k with "@" before being reused as
                // the new bet text.
                list.Add(now.LostBetData.First().BetContet.GetLeft_k("@"));
            }
            else
            {
                list.Add(newOrder);
            }

            return list;
        }
        /// <summary>
        /// Replaces the group's stored bet with a clone of the first created bet, which the next
        /// CreateBetContent call may repeat. It calls First(), so an empty result list throws
        /// InvalidOperationException.
        /// </summary>
        static void CreatBetContetEnd(Struct_PlanItem planItem, IPlanGroup group, List<Struct_UserBet> creatResult)
        {
            PlanGroup now = (PlanGroup)group;
            now.LostBetData = new List<Struct_UserBet>();
            now.LostBetData.Add(creatResult.First().Clone());
        }



        //意义< 显示帮助信息 此方案特别修改过，现在方案的设计人员可以随便修改帮助信息的内容 >
        public string Help()
        {
            // Always shows the same message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }


        bool openState;
        //意义< 方案是否打开 >
        public bool S_OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        bool winningStop;
        //意义< 是否中出则停止方案的投注 >
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }

        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        //上一期自动方案的投注内容
        [System.Xml.Serialization.XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }


        //意义< 输必重置，方案的投注金额刷新 >
        public double ResetBetMoney()
        {

            // Always returns 0; no bet amount is reset here.
            return 0;
        }



        //意义< 方案的获取类型,固定方案，还是自动方案 >
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.BetPlanType_Removal; }
        }

        //意义< 方案可以运行的游戏列表 >
        public List<GameType> R_SupportGame
        {
            get
            {

                // A new single-item list containing pk10 is built on every read.
                List<GameType> list = new List<GameType>();
                list.Add(GameType.pk10);

                return list;
            }
        }


        GameType gameType;
        //最后使用方案的彩种
        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }


    }


    //每个组中组项目的设置内容
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// The 1-based seat whose drawn number drives the fresh bet; 0 or a value past the draw's
        /// length makes the index lookup in CreateBetContent throw.
        /// </summary>
        int selectIndex;
        //选择哪一个座位
        public int SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }

        Struct_ShuangMianGroup targetSm;
        //投注的双面玩法
        public Struct_ShuangMianGroup TargetSm
        {
            get { return targetSm; }
            set { targetSm = value; }
        }

        /// <summary>
        /// The configured countdown length, copied into UpdataContinuousNoWinCut each time the
        /// countdown resets.
        /// </summary>
        int continuousNoWinCut;
        //连续多少期不中的时候跟投
        public int ContinuousNoWinCut
        {
            get { return continuousNoWinCut; }
            set { continuousNoWinCut = value; }
        }

        /// <summary>
        /// The running countdown that CreateBetContent decrements on losses and resets to
        /// ContinuousNoWinCut.
        /// </summary>
        int updataContinuousNoWinCut;
        public int UpdataContinuousNoWinCut
        {
            get { return updataContinuousNoWinCut; }
            set { updataContinuousNoWinCut = value; }
        }


        /// <summary>
        /// Holds at most one bet, written by CreatBetContetEnd. Because it is not serialized, it
        /// starts out null after loading from XML, so no repeat happens until a bet has been
        /// created.
        /// </summary>
        List<Struct_UserBet> lostBetData;
        //记录上一期投注的数据
        [System.Xml.Serialization.XmlIgnore()]
        public List<Struct_UserBet> LostBetData
        {
            get { return lostBetData; }
            set { lostBetData = value; }
        }

        /// <summary>
        /// Its S_GroupName is the key that SetConf uses to match groups when merging.
        /// </summary>
        Struct_PlanGroup planInfo;
        //计划的配置信息
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }
    }
}
