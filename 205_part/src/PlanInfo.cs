/*
 * Implements a betting plan that takes the number drawn at a chosen position, adds a fixed value
 * and bets the result on chosen positions. Configuration round-trips through XML: `GetConf`
 * serializes this object, and `SetConf(string, bool)` deserializes text and then merges it into
 * this instance group by group. At bet time, `GetBetData` hands work to a lazily created
 * `Template_GroupAlone` whose content callback is `CreateBetContent`. That callback refreshes each
 * group's history and drives the group's `AloneBet` through two closures that keep a per-bet
 * counter and target. `GetMoney` supplies the amount for each group, reusing the previous amount
 * when `WinnNumSum` is 1.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace 位置号码加数字投位置
{
    public class PlanInfo : IPlanBet
    {
        #region  方案标识
        /// <summary>
        /// Fixed identity values of this plan; none of them has a setter.
        /// </summary>
        public string R_PlanGUID { get { return "{44090038-8BDA-4E9C-8215-38825FB78677}"; } }
        public string R_PlanName { get { return "位置号码加数字投位置"; } }
        public string R_Versions { get { return "1.0"; } }
        #endregion

        /// <summary>
        /// 挂机投注方案的配置界面
        /// </summary>
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds a fresh `UC_PlanConf` initialized for `pk10_xyft` and replaces
                // the previous instance held in `UC_Control_`.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize( GameType.pk10_xyft);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 监控游戏序号
        /// </summary>
        public int S_MonitorGameIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 扩展属性
        /// </summary>
        /// <returns></returns>
        public PlanExpandInfo ExpandInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 获取当前的配置文本值
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Writes the public settings and `ListGroup` as XML; members marked `XmlIgnore`
            // (`Tools`, `R_PlanGroupList`, `S_lastBetDataResult`, each group's `Alone`) are left
            // out.
            string info = Class_Serialize.XmlSerializeObject(this);
      
           
            return info;
        }
        /// <summary>
        /// Merges a deserialized configuration into this live instance instead of replacing it, so
        /// existing group objects are kept and updated in place.
        /// </summary>
        public void SetConf( PlanInfo info )
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;



            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
        
            

            // `ExpandInfo` is merged only when the incoming value exists; it is created first if
            // this instance has none.
            if ( info.ExpandInfo != null)
            {
                if ( this.ExpandInfo == null)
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
            this.noAdd = info.noAdd;

            this.lostNperiod = info.lostNperiod;


            //执行SetInfo执行完成后还有执行下面这段代码,是因为SetVlaue值中包括了同投取消值,此值不应影响此方法
            if (this.ExpandInfo == null)
            {
                this.ExpandInfo = new PlanExpandInfo();
            }
            // This runs after SetInfo so that SameCutMoney always takes the incoming value. It
            // reads info.ExpandInfo directly, so it is skipped when that value is null.
            if (info.ExpandInfo != null)
            {
                this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }
           
            


            // Ensures a list exists so unmatched incoming groups can be appended below.
            if ( this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Merges by `S_GroupName`. For example, if this instance has groups A and B and the
            // incoming list has B and C, then B is updated, C is appended, and A stays untouched.
            foreach ( var item in info.ListGroup)
            {
                // `Find` returns the first group with an equal name, so with duplicate names only
                // the first one here receives the update.
                var al = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if ( al != null)
                {
                    PlanGroup objPGroup = al;
                    
                    objPGroup.PlanInfo.SetConf(item.PlanInfo);
                    objPGroup.SelectLocation = item.SelectLocation;
                    objPGroup.betLocation = item.betLocation;
                    objPGroup.addNum = item.addNum;
                    objPGroup.nPeriod = item.nPeriod;
                    // Copies the list, but the `LoationInfo` elements stay shared with the
                    // incoming group.
                    objPGroup.OpenNumToFindNum = new List<LoationInfo>(item.OpenNumToFindNum);
                 
                    
                    // Money settings are applied again explicitly after the group's
                    // `PlanInfo.SetConf`.
                    objPGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    objPGroup.GroupIndex = item.GroupIndex;
                }
                else
                {
                    // An unmatched group is added by reference, so this instance and `info` share
                    // that group object.
                    this.ListGroup.Add(item);
                }
            }
            
          
            
        }

        /// <summary>
        /// 设置方案配置信息
        /// </summary> 
        /// <param name="confXml">方案配置信息</param>
        /// <param name="Initialize">初始化</param>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a new object; the result is null when the XML cannot be read, and
            // that null is returned as is.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            else if (Initialize == true)
            {//初始化
                // With `Initialize` set, the parsed object is returned and this instance is left
                // unchanged.
                return info;
            }
            else
            {
                if (info.R_PlanName != this.R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return info;
                }
                // Merges into this instance but returns the deserialized object, not this.
                this.SetConf(info);
                return info;
            }
        }


        string S_Index_;
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index
        {
            get
            {
                // An empty or whitespace value reads as the default name, which then also prefixes
                // the unused `conf` text in `CreateBetContent`.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案810_A";
                }
                return S_Index_;
            }

            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 计划的模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get;
            set;
        }

        /// <summary>
        /// 防错方式
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get;
            set;
        }

        /// <summary>
        /// 单期盈利多少停止
        /// </summary>
        public double S_GetMoneyEnd
        {
            get;
            set;
        }

        /// <summary>
        /// 单期亏损多少停止
        /// </summary>
        public double S_LostMoneyEnd
        {
            get;
            set;
        }

        /// <summary>
        /// 组信息列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Builds a new list on each read, so adding or removing items in the result does not
            // change `ListGroup`.
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                {
                    return this.ListGroup.ToList<IPlanGroup>();
                }
            }
        }

        /// <summary>
        /// 组列表
        /// </summary>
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
        /// 游戏工具类
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 资金底数
        /// </summary>
        public double MarkMoney
        {
            get;
            set;
        }

        Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }
        /// <summary>
        /// 取当前投注数据
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to `CreateBetContent`, so later calls reuse the
            // same template and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            
            return TemplatePlan.GetBetData(planItem,this);
        }
        /// <summary>
        /// 创建组投注内容,参数1期号,参3需要创建的组
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // Assumes every group passed in is a `PlanGroup`; any other implementation makes this
            // cast throw.
            PlanGroup itemGroup = (PlanGroup)group;
            string conf = S_Index + "取指定位置号码";
            List<string> content = new List<string>();

            List<Struct_WinningLogInfo> lastWinLogInfoList = itemGroup.PlanInfo.HistoryWinLog;
            
            // Fetches the latest winning log (count 1, descending) into `lastWinLogInfoList`; on
            // failure it logs and returns null with no bet content.
            if ( Tools.GetInGameIndexLastWinnLog(S_GameType,ExpandInfo.UserPort,planItem, itemGroup.PlanInfo,ref lastWinLogInfoList,1,true,SortOrder.Descending) == false)
            {
                Tu_System.log(LogRank.Exception, "取期号" + planItem.GameIndex + "前的五十期失败！");
                return null;
            }
            // Stored back so the creation callback can read `HistoryWinLog[0]` as the newest draw.
            itemGroup.PlanInfo.HistoryWinLog = lastWinLogInfoList;


            // The `AloneBet` and its two closures are set up once per group; the closures capture
            // `itemGroup` and read its current settings each time they run.
            if ( itemGroup.Alone == null)
            {
                itemGroup.Alone = new AloneBet();

                // Queues a waiting bet that carries a copy of the group's money settings and a
                // fresh counter dictionary starting with `betCount` 0 and `sumNum` 0.
                itemGroup.Alone.OnNeedWaitBet = (p) => {
                    Dictionary<string, object> parm = new Dictionary<string, object>();
                    parm.Add("betCount", 0);
                    parm.Add("sumNum", 0);

                    itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet() { BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true) ,Parm = parm});
                     
                };
                itemGroup.Alone.OnNeedCreate = (a, p) => {

                    List<string> lastBetContentResult = new List<string>();
                    // Reads this bet's counter and current target from its own dictionary, so each
                    // queued bet keeps separate state.
                    int betCount = Tu_string.TryParseInt(((Dictionary< string, object >)a.Parm)[ "betCount"], false);
                    int sumNum = Tu_string.TryParseInt(((Dictionary<string, object>)a.Parm)["sumNum"], false);

                    // Wraps the counter. With `nPeriod` 3, the counter runs 0, 1, 2 on the same
                    // target and goes back to 0 on the fourth call. With `nPeriod` 0, only the
                    // first call sees 0, so the target is never recalculated after that.
                    if (betCount == itemGroup.nPeriod)
                    {
                        betCount = 0;
                    }

                    if (  betCount == 0)
                    {
                        // Takes the number drawn at the chosen position in the newest history
                        // entry.
                        int num = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[itemGroup.SelectLocation - 1];

                        // Keeps the target in 1 to 10. For example, a drawn 7 with `addNum` 5
                        // gives 12 % 10 = 2, and a drawn 5 with `addNum` 5 gives 0, which becomes
                        // 10.
                        sumNum = ((num + itemGroup.addNum) % 10 == 0) ? 10 : (num + itemGroup.addNum) % 10;
                    }


                    // Produces one entry per bet position, in the form "position name" followed by
                    // a space and the target number.
                    foreach ( var loIndex in itemGroup.betLocation)
                    {
                        string betNum = GameTools.GetLocationChinese(S_GameType, loIndex);
                        lastBetContentResult.Add(betNum +" "+ sumNum);
                    }
                    ((Dictionary<string, object>)a.Parm)["betCount"] = betCount+1;
                    ((Dictionary<string, object>)a.Parm)["sumNum"] = sumNum;



                    // The counter and target are written back before returning, so the next call
                    // for this bet continues the cycle.
                    return lastBetContentResult;
                };

            }

            // `StartBet` runs the queued bets through the callbacks above and returns the content
            // that this method returns.
            content = itemGroup.Alone.StartBet(S_GameType,this,itemGroup,planItem);
            return content;
        }
        public double GetMoney(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            
            // No content from the previous bet means nothing to fund, so the amount is 0.
            if ( itemGroup.lastBetContent.Count == 0)
            {
                return 0;
            }

            double sumMoney = 0;
            int sum = planItem.WinningReport.WinnNumSum;
            // A `WinnNumSum` of 1 reuses the stored amount without recalculating it or updating
            // `lastBetMoney`.
            if ( sum == 1)
            {   //满足多次下一次期投注,本期为继续投注.因此直接取上次的投注
                return itemGroup.lastBetMoney;
            }

            //处理方案配置中的资金配置
            sumMoney = Tu_string.TryParseDouble( itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);

           

            // Remembered so that the next period with `WinnNumSum` 1 can return the same amount.
            itemGroup.lastBetMoney = sumMoney;
            return sumMoney;
        }

        /// <summary>
        /// 投注帮助联机
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows the plan description in a message box and returns an empty string.
            MessageBox.Show("指定一个名次,投注目标号码就是该名次出现的号码,然后设置条件出现某号码寻找指定号码出现的位置,然后将目标号码投注到该位置上..\r\n 比如上期 开出10,1,2,8,3,7,5,9,4,6 设定条件 第一名 开出号码10 寻找2,8,4  哪么会投注:第三名10,第四名10,第九名10");
            return "";
        }

        /// <summary>
        /// 状态 true,运行中 false 已停止
        /// </summary>
        public bool S_OpenState
        {
            set;
            get;
        }

        public bool WinningStop
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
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
        /// 计算补充所有组的本次投注
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        { 
            // Resets each group's money progression; the returned total stays 0 because nothing is
            // added to it.
            double sumMoney = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return sumMoney; 
        }

        /// <summary>
        /// 获取当前方案的投注类型(如追号,轮训,更换)
        /// </summary>
        public BetPlanType R_PlanType
        {
            get
            {
                // Always reports the number-replacement plan type.
                return BetPlanType.ReplaceNum;
            }
        }

        /// <summary>
        /// 支持的类型
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // Builds a new list on every read.
                return new List<GameType> { GameType.pk10_xyft, GameType.xingyun28, GameType.jiangsuks };
            }
        }

        /// <summary>
        /// 当前游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get;
            set;
        }
        /// <summary>
        /// 波动不变多少期即换号
        /// </summary>
        public int noChange
        {
            get;
            set;
        }
        /// <summary>
        /// 不变多少期
        /// </summary>
        public int Reset
        {
            get;
            set;
        }
        /// <summary>
        /// 豹子对投 开关
        /// </summary>
        public bool betPair
        {
            get;
            set;
        }
        /// <summary>
        /// 追号
        /// </summary>
        public bool noAdd
        {
            get;
            set;
        }
        /// <summary>
        /// 亏损追号间隔期
        /// </summary>
        public int lostNperiod
        {
            get;
            set;
        }

        /// <summary>
        /// 计划模式
        /// </summary>
        BetPlanMode planMode = BetPlanMode.Robot;
    }
}
