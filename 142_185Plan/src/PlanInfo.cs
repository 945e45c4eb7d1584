/*
 * Builds the bets for each group of the position-sum plan and keeps its configuration. GetBetData
 * hands the work to a group template, which calls back into CreateBetContent. CreateBetContent
 * first judges earlier bets against the new winning numbers, then sums the numbers at the group's
 * SelectIndex positions and bets the numbers of the matching group. When QiQiGun is on, each lost
 * bet becomes a NoWin entry that is placed again every round until it wins or its money sequence
 * ends. GetConf and the two SetConf overloads move the configuration to and from XML, and merging
 * matches groups by name.
 */
#region 引用
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using Class_tools;
#endregion
namespace _185_位置相加指定位置投注_Plan
{
	public class PlanInfo:IPlanBet
    {

        private string S_Index_ = "方案185";

        /// <summary>
        /// Each read of UC_Control builds a new UC_PlanConf and initializes it for a fixed game
        /// type rather than for S_GameType.
        /// </summary>
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京pk10);
                return UC_Control_;
            }
        }
        
        // 支持的游戏种类
        [XmlIgnore()]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.北京pk10 , GameType.幸运飞艇 };
            }
        }
        
        private GameType gameType;
        public GameType S_GameType { get { return gameType; } set { gameType = value; } }
        
        /// <summary>
        /// 方案GUID 方案唯一标识
        /// </summary>		
        [XmlIgnore()]
        public string R_PlanGUID
        {
            get
            {
                return "{65BA7F5A-091F-4BE9-A76C-7C5D6BDE64E0}";
            }
        }
        
        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore()]
        public string R_PlanName
        {
            get
            {
                return "位置相加指定位置投注";
            }
        }
        
        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore()]
        public BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.序列自定义;
            }
        }
        
        /// <summary>
        /// 方案的唯一索引值 需要运行一次保存配置才有效默认是“方案”+方案GUID 直接修改需要
        /// 在方案配置界面点‘保存配置’才生效。 以及末次盈利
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
        /// 版本 格式如 "1.2"，其中 . 前的1位表示大版本,.后的1位表示小版本
        /// </summary>
        [XmlIgnore()]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }
        
        /// <summary>
        /// 监控游戏编号 用新浪的游戏编号 支持混合，如：15013+15013
        /// </summary>
        public int S_MonitorGameIndex { get{ return monitorGameIndex; } set{ monitorGameIndex = value; } }
        private int monitorGameIndex;
        
        /// <summary>
        /// 方案扩展信息 只有以下游戏支持扩展 
        /// 腾讯分分彩：TengXunFenFenCai 此游戏支持维度扩展
        /// 天津时时彩：TianJinShi 此游戏支持维度扩展
        /// 幸运飞艇：幸运飞艇 此游戏支持维度扩展
        /// 三分彩：SanFenCai 此游戏支持维度扩展
        /// 分分彩：FenFenCai 此游戏支持维度扩展
        /// 重庆时时彩：重庆时时彩 此游戏支持维度扩展
        /// </summary>
        public PlanExpandInfo ExpandInfo { get { return expandInfo; } set { expandInfo = value; } }
        private PlanExpandInfo expandInfo;

        /// <summary>
        /// 获取配置文件的方法
        /// </summary>
        public string GetConf()
        {
            string xml;
            // Properties marked XmlIgnore are left out, including each group's records of its last
            // bet and of lost bets, so the XML carries configuration only.
            xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get { return planMode; } set { planMode = value; } }
        private BetPlanMode planMode;
        
        /// <summary>
        /// 启奇虐机设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get { return qqgConf; } set { qqgConf = value; } }
        private QiQiGunConf qqgConf;

        /// <summary>
        /// Each call returns a new list that holds the same PlanGroup objects, or an empty list
        /// when ListGroup is null, so adding to the result does not change the plan.
        /// </summary>
        [XmlIgnore()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return (System.Linq.Enumerable.ToList<IPlanGroup>(ListGroup));
            }
        }

        /// <summary>
        /// 开启状态
        /// </summary>
        public bool S_OpenState { get { return openState; } set { openState = value; } }
        private bool openState;


        /// <summary>
        /// 中奖时停止
        /// </summary>
        [XmlIgnore()]
        public bool WinningStop { get { return winningStop; } set { winningStop = value; } }
        private bool winningStop;

        /// <summary>
        /// 末次下注结果 取得销售内容时赋于该值（以方法名区分）并集中返回，如果相同方法名则直接取值（同一值），但每次调用该方法的时候 会清空
        /// 该注下已有的下注值 （已有数据逻辑上不能重复，如果一直没有调用，则该方法的value 数据的值始终不变直到调用了相应的下注方法...） 
        /// 目前内置下注方法 “销售内容”、”停止流程“、”保存配置“
        /// </summary>
        [XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get { return lastBetDataResult; } set { lastBetDataResult = value; } }
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;

        public List<PlanGroup> ListGroup { get { return listGroup; } set { listGroup = value; } }
        private List<PlanGroup> listGroup;
        [XmlIgnore()] 
        GameTools Tools_ { get { return tools; } set { tools = value; } }
        private GameTools tools;
        [XmlIgnore()]
        public GameTools Tools
        {
            get
            {
                // Created on first use and then reused.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 启用组合启奇虐功能 -只有主计划使用，子计划忽略设置 - 执行效率等同于所有子计划启奇虐
        /// </summary>
        public bool QiQiGun { get { return qiQiGun; } set { qiQiGun = value; } }
        private bool qiQiGun;


        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get { return templatePlan; } set { templatePlan = value; } }
        private OpenForYouyi.Template.Template_GroupAlone templatePlan;
        /// <summary>
        /// 获得下注数据
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created on the first call and kept. Its content callback is wired to
            // CreateBetContent, which produces the bet strings for a group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan .OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 生产下注内容
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string msg = "生产内容";
            // The template passes groups as IPlanGroup, so every group in this plan has to be a
            // PlanGroup for this cast to succeed.
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();
            

         
               

            // Stays false when the group has no previous bet, so its sequences then move as they
            // would after a loss.
            bool lastIsWin = false;
            
          
            if (QiQiGun && itemGroup.NoWinList != null)
            {
                //处理不中
                //计算不中内容
                List<NoWin> noWinList = new List<NoWin>();
                foreach (var item in itemGroup.NoWinList)
                {
                    bool isWin = false;
             
              
                    Tools.GetLocationWinningNums(planItem.WinningNums, item.LastBetLoation).ForEach(a =>
                    {
                        if (item.LastBetNum.Contains(a))
                        {
                            isWin = true;
                        }
                    });
                    
                    // An entry survives only if its money sequence has not ended and its last
                    // numbers missed. For example, an entry that bet [3, 7] is removed when a 7 is
                    // drawn at one of its positions.
                    if (!item.BetMoney.IsCutEnd)
                    {
                        if (!isWin)
                        {
                            noWinList.Add(item);
                        }
                    }
                }

                //计算不中完毕 
                itemGroup.NoWinList = noWinList;
            }




            // The group's previous bet is judged. When it lost, with QiQiGun on and WinningStop off,
            // its position and money settings are snapshotted into a new NoWin entry and the
            // group's own sequences then restart.
            {
                //上一盘是否中奖
                //上次有下注

                if (itemGroup.LastBetNum != null)
                {
                    // Sets lastIsWin when any winning number at the positions bet last time is
                    // among the numbers bet last time.
                    Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.LastBetLoation).ForEach(a =>
                    {
                        if (itemGroup.LastBetNum.Contains(a))
                        {
                            lastIsWin = true;
                        }
                    });

                    //结果计算完毕
                    {
                        //如果没中
                        if (!lastIsWin && QiQiGun && !WinningStop)
                        {
                            // NoWinList is not serialized, so it is first created here on the
                            // first loss after a load.
                            if (itemGroup.NoWinList == null)
                            {
                                itemGroup.NoWinList = new List<NoWin>();
                            }


                            Struct_InWinContentCutMode cutMode = new Struct_InWinContentCutMode { };
                            // The copies are made before the reset below, so the NoWin entry
                            // continues from the positions and money the lost bet reached.
                            cutMode.SetConf(itemGroup.BetLoation,true);
                            Struct_InWinContentCutMode betCutMode = new Struct_InWinContentCutMode { };
                            betCutMode.SetConf(itemGroup.PlanInfo.BetMoney, true);

                            itemGroup.PlanInfo.BetMoney.ResetContent();
                            itemGroup.BetLoation.ResetContent();


                            // The new entry has no LastBetNum yet. It is bet later in this same
                            // call, which sets that field before the next round's check.
                            itemGroup.NoWinList.Add(new NoWin
                            {
                                BetLoation = cutMode,
                                BetMoney = betCutMode,

                                BetNums = itemGroup.LastBetNum

                            });
                        }
                    }
                }
            }

            // The sum's last digit is taken as the result. For example, 9 + 6 = 15 gives 5, 3 + 4
            // = 7 gives 7, and 4 + 6 = 10 gives 0.
            int cutResult = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.SelectIndex).Sum();
            cutResult = Tu_string.TryParseInt(cutResult.ToString().ToCharArray().Last(), false);
            // A last digit of 0 maps to 10, so results run from 1 to 10 and can match a group's
            // CutResult.
            if (cutResult == 0)
            {
                cutResult = 10;
            }


            // The group's own bets carry {1}. Each NoWin entry then takes the next index, 2, 3 and
            // so on, in list order.
            int moneyIndex = 1;


            //查找该台组
            PlanGroup groupCut = ListGroup.Find(a => a.CutResult == cutResult);

            if (groupCut == null)
            {
                //找不到台组
                Tu_System.log(LogRank.错误, "[{0}]  注意! 没找到计算结果为:"+cutResult+" 的小组", new object[] { msg });
                // On this early return, LastBetNum and LastBetLoation keep their old values, so
                // the next round judges the same earlier bet again. No NoWin entry places a bet
                // this round.
                return betList;
            }


            string lo = itemGroup.BetLoation.GetDisposeLoation(lastIsWin, planItem.GameIndex);
            // The position sequence yields a string of numbers joined by "-". For example, "1-3"
            // becomes [1, 3].
            List<int> locatrionList = lo.ObjectToListInt("-");


            List<int> betNum = groupCut.BetNums;


            // The sequences move on lastIsWin, the result of the group's previous bet (false when
            // it had none).
            string thisMoney = itemGroup.PlanInfo.BetMoney.GetDisposeLoation(lastIsWin, planItem.GameIndex);



            locatrionList.ForEach(a =>
            {
                string loaStr = GameTools.GetLocationChinese(S_GameType, a);

                betNum.ForEach(num =>
                {
                    // One string is built for each position and number pair. With positions [1, 3]
                    // and numbers [4, 5], four strings result, each shaped as the position name, a
                    // space, the number, "$", the money, then "{1}".
                    betList.Add(loaStr + " " + num + "$" + thisMoney + "{" + moneyIndex + "}");

                    
                });
            });


            // Copies are stored so that later changes to the matched group's BetNums or to the
            // position list do not alter the record that is checked next round.
            itemGroup.LastBetNum = new List<int>(betNum);
            itemGroup.LastBetLoation = new List<int>(locatrionList);

            if (QiQiGun && itemGroup.NoWinList != null)
            {
                //处理不中
                //计算不中内容
               
                foreach (var item in itemGroup.NoWinList)
                {
                   
                    moneyIndex++;

                    // NoWin sequences always advance with false, since any entry that reaches this
                    // point lost its last bet.
                    string lo_y = item.BetLoation.GetDisposeLoation(false, planItem.GameIndex);
                    List<int> locatrionList_y = lo_y.ObjectToListInt("-");

                    // The money string is turned into a double before formatting, unlike the
                    // group's own money, which is inserted as the string returned.
                    double betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex).TryParseDouble(false);


                    locatrionList_y.ForEach(a =>
                               {
                                   string loaStr = GameTools.GetLocationChinese(S_GameType, a);




                                   item.BetNums.ForEach(num =>
                                   {
                                       betList.Add(loaStr + " " + num + "$" + betMoney + "{" + moneyIndex + "}");

                                   });
                               });




                    // These records are what the pruning pass at the start of the next call
                    // compares against the new winning numbers.
                    item.LastBetNum = new List<int>(item.BetNums);
                    item.LastBetLoation = new List<int>(locatrionList_y);
                }
            }

            return betList;
        }
       
        /// <summary>
        /// 重置投注金额
        /// </summary>
        public double ResetBetMoney()
        {
            // Only each group's money sequence is reset, and the returned value is always 0.
            // ListGroup must be set before this is called.
            double NewAllMoney = 0;


            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return NewAllMoney;
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="Initialize">初始化方案，会清空默认数据</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo Plan = new PlanInfo();
            // The XML becomes a new PlanInfo. This object is only changed on the merge path
            // further down.
            Plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, Plan);

            if (Plan == null)
            {
                return Plan;
            }

            // When Initialize is set, the freshly read plan is returned as it stands and nothing
            // is merged into this object.
            if (Initialize)
            {
                return Plan;
            }


            if (Plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return Plan;
            }

            // This object is updated, but the freshly deserialized plan is what gets returned.
            this.SetConf(Plan);
            return Plan;
        }

        /// <summary>
        /// 设置方案内容
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // When the source has no ExpandInfo, the current one is kept. Otherwise the current
            // one, created if needed, takes the source's values through SetInfo.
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
            this.QiQiGun = info.QiQiGun;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

        

            // info.ListGroup must not be null. Groups present here but not in info are left
            // untouched.
            foreach (var item in info.ListGroup)
            {
                PlanGroup ItemFind = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (ItemFind != null)
                {
                    // Matching groups are updated in place, so their XmlIgnore records of last
                    // bets and NoWin entries survive a reload.
                    ItemFind.PlanInfo.SetConf(item.PlanInfo);
                    ItemFind.SelectIndex = new List<int>(item.SelectIndex);
                    ItemFind.BetLoation.SetConf(item.BetLoation, false);
                    ItemFind.BetNums = new List<int>(item.BetNums);
                    ItemFind.CutResult = item.CutResult;

                }
                else
                {
                    // Groups with no match by S_GroupName are added as they are, without copying.
                    this.ListGroup.Add(item);
                }
            }




        }



        /// <summary>
        /// 帮助
        /// </summary>
        public string Help()
        {
            // A message box reports that no help exists, and an empty string is returned.
            MessageBox.Show("没有帮助");
            return "";
        }


    }
}
