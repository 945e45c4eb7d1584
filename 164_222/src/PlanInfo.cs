/*
 * Implements the 正反长龙 betting plan: it stores plan settings and a list of PlanGroup entries,
 * round-trips them through XML, and builds the bet content for each draw. GetBetData creates a
 * Template_GroupAlone once and registers CreateBetContent as its callback, so the template calls
 * back into this class for each group. CreateBetContent fetches recent winning logs and turns each
 * one into bet text with InTypeGetTwo. It bets the newest text when the newest FollowLength texts
 * agree but the newest StopBuyLength+1 do not, and in some cases it keeps betting after the streak
 * breaks. State that carries between draws lives on each PlanGroup (ClStart, BetNum) and in its
 * PlanInfo (HistoryWinLog, BetMoney).
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _222_正反长龙
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf for 北京28 and overwrites the
                // field, so callers never share a control instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京28);
                return UC_Control_;
            }


        }


        private string S_Index_;
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // A constant, so it is XmlIgnore'd and never read from a saved config.
                return "{5775C2D2-C0E8-455C-BB09-59E6D2AC5596}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "正反长龙";
            }
        }


        /// <summary>
        /// 标识
        /// </summary>
        public string S_Index
        {
            get
            {
                // A missing or whitespace-only index falls back to "222", so a loaded config
                // always has an identifier.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "222";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.连续玩法;
            }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get
            {

                return "1.3";
            }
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

        public string GetConf()
        {

            // Serializes the whole object; members marked XmlIgnore, along with the private
            // template and tools, are not written.
            string confXml = Class_Serialize.XmlSerializeObject(this);

            return confXml;


        }

        /// <summary>
        /// Merges another config into this one. Scalar settings are overwritten, and ExpandInfo is
        /// copied through SetInfo only when the source has one, with the target created first if
        /// needed. info.ListGroup must be non-null for the loop below.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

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
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;


            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }


            // Groups are matched by PlanInfo.S_GroupName. A match receives the source settings but
            // keeps its own ClStart and BetNum, an unmatched group is added as the same object,
            // and local groups missing from info are kept.
            foreach (PlanGroup itemGroup in info.ListGroup)
            {
                PlanGroup findGroupConf = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == itemGroup.PlanInfo.S_GroupName);
                //方案组存在
                if (findGroupConf != null)
                {
                    findGroupConf.PlanInfo.SetConf(itemGroup.PlanInfo);
                    //添加成员设置

                    findGroupConf.LoationIndex = itemGroup.LoationIndex;
                    findGroupConf.BetContent = itemGroup.BetContent;
                    findGroupConf.FollowLength = itemGroup.FollowLength;
                    findGroupConf.StopBuyLength = itemGroup.StopBuyLength;


                }
                //添加组
                else
                {
                    this.ListGroup.Add(itemGroup);


                }
            }


        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // The empty PlanInfo gives the deserializer its target type, and the result replaces
            // it; a null result is returned as is.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            {
                return info;
            }


            //方案初始化
            if (Initialize)
            {
                // On initialization the loaded object is returned without changing this instance.
                return info;

            }
            //非初始化赋值配置
            else
            {

              

                if (info.R_PlanName != this.R_PlanName)
                {

                    MessageBox.Show("不可以在不同方案之间保存!");
                    return info;
                }


                // Otherwise the loaded settings are merged into this instance, and the
                // deserialized object is still returned.
                this.SetConf(info);


                return info;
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


        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list each time, so adding to or removing from it does not change
                // ListGroup.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }

                return this.ListGroup.ToList<IPlanGroup>();
            }
        }




        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }

        [XmlIgnore]
        private GameTools Tools_
        {
            get;
            set;
        }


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

        /// <summary>
        /// 往注内容生成标记金币数 
        /// </summary>
        [XmlIgnore]
        public double MarkMoney
        {
            get;
            set;
        }



        /// <summary>
        /// Private, so XmlSerializer skips it; it keeps the template across calls to GetBetData.
        /// </summary>
        private Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }


        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {

            // The callback is wired only once, on the first call; later calls reuse the same
            // template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }


            return this.TemplatePlan.GetBetData(planItem, this);

        }





        /// <summary>
        /// 获取下注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // Passed as the {0} argument of the error log below.
            string sendMsg = "生产数据";
            PlanGroup weiId = (PlanGroup)group;

            List<string> resultList = new List<string>();


            List<Struct_WinningLogInfo> listResult = group.PlanInfo.HistoryWinLog;

            // listResult starts as the cached history and is passed by ref so the helper can
            // refresh it; StopBuyLength + FollowLength entries are requested, e.g. 2 + 3 = 5. On
            // failure null is returned rather than an empty list.
            if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, weiId.PlanInfo, ref  listResult, weiId.StopBuyLength + weiId.FollowLength, true, SortOrder.Descending))
            {
                Class_tools.Tu_System.log(LogRank.Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + (weiId.StopBuyLength + weiId.FollowLength + 1) + "期失败! ", sendMsg);
                return null;
            }

            // Stored back so the next call starts from the refreshed history.
            group.PlanInfo.HistoryWinLog = listResult;




            string thisLoationTile = "";
            List<string> listDaXiao = new List<string>();
            //先取游戏范围位置
            List<int> loationList = OpenForYouyi.StaticTools.GetGameScopeLoation(this.S_GameType);

            foreach (Struct_WinningLogInfo winLog in group.PlanInfo.HistoryWinLog)
            {
                List<int> WinningNums = winLog.GameNum;
                int thisNowLoationNum = 0;
                //取当前号码，1-10位，<10小球号码，10，和值。11 冠亚和 总数=12
                if (weiId.LoationIndex <= OpenForYouyi.StaticTools.GetGameScopeLoation(this.S_GameType).Count)
                {
                    // LoationIndex is 1-based: index 1 reads WinningNums[0]. Indices beyond the
                    // game's position count select a combined value below.
                    thisNowLoationNum = WinningNums[weiId.LoationIndex - 1];
                    thisLoationTile = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, weiId.LoationIndex);
                }
                else
                {

                    //冠亚和值
                    if (StaticTools.ExceptGame(this.S_GameType, GameType.北京28))
                    {
                        thisLoationTile = "冠亞";
                        // Used when StaticTools.ExceptGame(S_GameType, 北京28) is true: the first
                        // two numbers are added, e.g. 3 and 8 give 11; otherwise all the numbers
                        // are summed.
                        thisNowLoationNum = WinningNums[0] + WinningNums[1];
                    }
                    //总和
                    else
                    {
                        thisLoationTile = "總和";
                        thisNowLoationNum = WinningNums.Sum();
                    }
                }








                //生成一次待投内容
                string thisCreateNumberTxt = InTypeGetTwo(weiId, WinningNums, thisNowLoationNum, loationList);




                // listDaXiao gets one text per log, in the log order requested (descending), so
                // First() is the newest.
                listDaXiao.Add(thisCreateNumberTxt);

            }



            //如果投的内容都一样，检测当前投注内容。达到最大后退出

            bool isHaveLong = false;


            // Checks that the newest FollowLength texts are all equal, e.g. with FollowLength 3,
            // 大,大,大,小 passes. If FollowLength is 0, Take yields nothing and the count is 0, so
            // this branch is skipped.
            if (listDaXiao.Take(weiId.FollowLength).Distinct().ToList().Count == 1)
            {



                // A run that has already placed StopBuyLength bets returns an empty list, which
                // means no bet this draw.
                if (weiId.BetNum >= weiId.StopBuyLength && weiId.ClStart)
                {
                    return resultList;
                }



                //非连续下注 重置
                if (!weiId.ClStart)
                {
                    // When no run is active, the counter and the money progression are reset
                    // before a new run starts.
                    weiId.BetNum = 0;
                    weiId.PlanInfo.BetMoney.ResetContent();



                }



                // True when the streak is already longer than StopBuyLength, e.g. StopBuyLength 4
                // with five equal newest texts; no bet is made then.
                isHaveLong = listDaXiao.Take(weiId.StopBuyLength + 1).Distinct().ToList().Count == 1;
                //金额设置
                if (!weiId.PlanInfo.BetMoney.IsCutEnd && !isHaveLong)
                {
                    // Marks a run as active so the next draw does not reset BetNum and BetMoney.
                    weiId.ClStart = true;


                    //龙投龙 虎投虎 
                    if (this.S_GameType == GameType.重庆1分彩 && weiId.BetContent.ToString().Contains("龙"))
                    {
                        // For 重庆1分彩 with a BetContent whose name contains "龙", the text is sent
                        // alone; otherwise it is prefixed with the position title and a space.
                        resultList.Add(listDaXiao.First());
                    }
                    else
                    {
                        resultList.Add(thisLoationTile + " " + listDaXiao.First());
                    }


                    // Counts this bet toward the StopBuyLength limit.
                    weiId.BetNum++;




                }




            }

            //倍投失败
            else if (weiId.PlanInfo.O_LostBetContent != null && weiId.PlanInfo.O_LostBetContent.Count > 0)
            {
                // Reached when the newest FollowLength texts differ and the group has lost bet
                // content; the run is ended so the next streak starts fresh.
                weiId.ClStart = false;
                //金额设置
                GroupCutMode thisCutMode = weiId.PlanInfo.BetMoney.CutMode;

                // Continues only in 止盈止损_单次盈利减本金金额 mode after a loss, or in 止盈止损_单次盈利停止下注 mode
                // after a win.
                if ((thisCutMode == GroupCutMode.止盈止损_单次盈利减本金金额 && planItem.LastIsWin == false) || ((thisCutMode == GroupCutMode.止盈止损_单次盈利停止下注 && planItem.LastIsWin == true)))
                {
                    //笔数设置
                    if (weiId.BetNum < weiId.StopBuyLength && !weiId.PlanInfo.BetMoney.IsCutEnd)
                    {
                        string nowBetContent = listDaXiao.First();


                        //龙投龙 虎投虎 
                        if (this.S_GameType == GameType.重庆1分彩 && weiId.BetContent.ToString().Contains("龙"))
                        {
                            resultList.Add(nowBetContent);
                        }
                        else
                        {
                            resultList.Add(thisLoationTile + " " + nowBetContent);
                        }


                        weiId.BetNum++;




                    }
                }


            }




            // An empty list means no bet for this group this draw.
            return resultList;
        }

        /// <summary>
        /// Maps a drawn value to bet text for the group's BetContent. For size, the last argument
        /// is true when LoationIndex lies beyond the ball positions, i.e. for a combined value. 龙虎
        /// is handled only for LoationIndex below 6, and any other case falls through to "".
        /// </summary>
        private string InTypeGetTwo(PlanGroup itemGroup, List<int> WinningNums, int nowLoationNum, List<int> loationList)
        {
            //判断双面
            if (itemGroup.BetContent == BetType.正投大小 || itemGroup.BetContent == BetType.反投大小)
            {
                return GameTools.GetBallNumDaXiao(this.S_GameType, nowLoationNum, itemGroup.BetContent == BetType.反投大小, (itemGroup.LoationIndex > loationList.Count));
            }
            else if (itemGroup.BetContent == BetType.正投单双 || itemGroup.BetContent == BetType.反投单双)
            {
                return GameTools.GetBallNumDanShuang(nowLoationNum, itemGroup.BetContent == BetType.反投单双);
            }
            else if (itemGroup.BetContent == BetType.正投尾大小 || itemGroup.BetContent == BetType.反投尾大小)
            {
                return GameTools.GetBallNumWeiDaXiao(this.S_GameType, nowLoationNum, itemGroup.BetContent == BetType.反投尾大小);
            }
            else if (itemGroup.BetContent == BetType.正投合数单双 || itemGroup.BetContent == BetType.反投合数单双)
            {
                return GameTools.GetBallNumHeShuDanShuang(nowLoationNum, itemGroup.BetContent == BetType.反投合数单双);
            }

            //龙虎只在前5位
            if (itemGroup.LoationIndex < 6)
            {
                if (itemGroup.BetContent == BetType.正投龙虎 || itemGroup.BetContent == BetType.反投龙虎)
                {
                    return GameTools.GetBallNumLongHu(this.S_GameType, WinningNums, itemGroup.LoationIndex, itemGroup.BetContent == BetType.反投龙虎);

                }
            }


            return "";

        }










        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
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

        /// <summary>
        /// 下注时，当盘口停止下注，设置标识。请初始化为FALSE
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get;
            set;
        }

        /// <summary>
        /// 由于执行到API下注时之前下一期下注内容未产生，但需要重新下注，这里会存储上次的下注内容
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        /// <summary>
        /// Resets every group's BetMoney and always returns 0; ListGroup must be non-null.
        /// </summary>
        public double ResetBetMoney()
        {


            //总益损
            double noNow = 0;

            foreach (PlanGroup Item in this.ListGroup)
            {
                //重置
                Item.PlanInfo.BetMoney.ResetContent();
            }
            return noNow;
        }



        /// <summary>
        /// A new list of the four supported games is built on each read.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {

                List<GameType> listErr = new List<GameType>();

                listErr.Add(GameType.北京28);

                listErr.Add(GameType.重庆1分彩);

                listErr.Add(GameType.韩国1分彩);

                listErr.Add(GameType.北京PK10);





                return listErr;
            }
        }

        /// <summary>
        /// 当前游戏种类
        /// </summary>
        public GameType S_GameType
        {
            // Drives the log fetch, the position range and the text rules in CreateBetContent and
            // InTypeGetTwo.
            get;
            set;
        }



    }
}
