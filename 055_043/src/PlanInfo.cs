/*
 * Holds the settings of a PK10 betting plan and turns each draw into bet strings for its groups.
 * The settings are saved and loaded as XML through GetConf and SetConf, and members marked
 * XmlIgnore are left out. GetBetData hands its work to a template that is created once and calls
 * back into CreateBetContent. For a group, that method reads a "judge=bet" position pair and takes
 * the winning number at the judge position. It then maps that number's two-sided labels, through a
 * lookup built from the group's OpenContent, to "position number" strings. SetConf merges a loaded
 * copy into this instance, matching groups by name and clearing each updated group's cached
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;

/// <summary>
/// 当前方案名称: 双面飘移开某投某
/// 当前方案编号: {EE1C3359-3164-4E96-9F9B-C15D38C33C00}
/// </summary>
namespace _043_双面飘移开某投某
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default index text; SetConf(PlanInfo) overwrites it with the loaded value.
        /// </summary>
        private string S_Index_ = "方案043";

        private I_UC_control UC_Control_;

        #region I_Plan Members
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf set up for PK10 and replaces the control kept
                // in the field.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new one-item list is built on every read, so callers may change it without
                // affecting the plan.
                List<GameType> list = new List<GameType>();
                list.Add(GameType.PK10);
                return list;
            }
        }

        /// <summary>
        /// Starts as PK10; SetConf replaces it with the loaded game type.
        /// </summary>
        private GameType gameType_ = GameType.PK10;
        public GameType S_GameType
        {
            get
            {
                return gameType_;
            }
            set
            {
                gameType_ = value;
            }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{EE1C3359-3164-4E96-9F9B-C15D38C33C00}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return ("双面飘移开某投某"); }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.MultiGroup; }
        }

        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get { return ("1.0"); }
        }

        private int monitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get
            {
                return monitorGameIndex_;
            }
            set
            {
                monitorGameIndex_ = value;
            }
        }

        private PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return expandInfo_;
            }
            set
            {
                expandInfo_ = value;
            }
        }

        public String GetConf()
        {
            // Serializes the whole instance, so group settings in ListGroup and the S_ settings
            // are written, while members marked XmlIgnore, such as the read-only R_ values,
            // WinningStop, the last bet data and Dic_ConvertNum, are not.
            string str = Class_Serialize.XmlSerializeObject(this);
           
            return str;
        }




        private BetPlanMode planMode_;
        public BetPlanMode S_PlanMode
        {
            get
            {
                return planMode_;
            }
            set
            {
                planMode_ = value;
            }
        }

        private QiQiGunConf qqgConf_;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return qqgConf_;
            }
            set
            {
                qqgConf_ = value;
            }
        }

        private double getMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get
            {
                return getMoneyEnd_;
            }
            set
            {
                getMoneyEnd_ = value;
            }
        }

        private double lostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get
            {
                return lostMoneyEnd_;
            }
            set
            {
                lostMoneyEnd_ = value;
            }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null group list yields an empty list. Otherwise a new list is returned, so
                // adding to or removing from it leaves ListGroup unchanged.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool openState_;
        public bool S_OpenState
        {
            get
            {
                return openState_;
            }
            set
            {
                openState_ = value;
            }
        }

        private bool winningStop_;
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return winningStop_;
            }
            set
            {
                winningStop_ = value;
            }
        }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return lastBetDataResult_;
            }
            set
            {
                lastBetDataResult_ = value;
            }
        }
        #endregion

        private List<PlanGroup> listGroup_;
        public List<PlanGroup> ListGroup
        {
            get
            {
                return listGroup_;
            }
            set
            {
                listGroup_ = value;
            }
        }
        private GameTools tools_;
        [XmlIgnore]
        private GameTools Tools_
        {
            get
            {
                return tools_;
            }
            set
            {
                tools_ = value;
            }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on the first read and reused after that.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        #region IPlanBet Members
        private OpenForYouyi.Template.Template_GroupAlone templatePlan_;
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get
            {
                return templatePlan_;
            }
            set
            {
                templatePlan_ = value;
            }
        }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is made on the first call, and its callback is wired before any use.
            // Later calls reuse the same template and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            // Passes the draw and this plan to the template. Through OnCreateBetContent the
            // template can call CreateBetContent for a group.
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string fName = "创建投注内容";
            // The cast assumes the group is a PlanGroup; any other IPlanGroup throws
            // InvalidCastException here.
            PlanGroup _PlanGroup = (PlanGroup)group;
            List<string> Listdata = new List<string>();

            //没有判断位置不执行
            string th = _PlanGroup.BetLoationIndex.GetDisposeLoation(_PlanGroup.PlanInfo.O_LastIsWin, planItem.GameIndex);

            // th is read as "judge=bet", for example "3=5". Without an '=' no bets are produced
            // and the empty list is returned.
            if (th.Contains("="))
            {
                // p1 is the 1-based judge position in WinningNums, and p2 is the position that
                // receives the bets. With "3=5", p1 is 3 and p2 is 5.
                int p1 = Tu_string.TryParseInt(th.Split('=')[0]);
                int p2 = Tu_string.TryParseInt(th.Split('=')[1]);

                // A value below 1 on either side is logged and gives an empty list, so a missing
                // position never yields bets.
                if (p1 < 1 || p2 < 1)
                {
                    Tu_System.log(LogRank.Exception, "[{0}] 注意! 判断位置或投注位置为空,无法生产数据.. ", fName);
                    return Listdata;
                }

                // loation is the label of the bet position p2. data is the drawn number at the
                // judge position, so with p1 = 3 it is WinningNums[2], the third ball.
                string loation = GameTools.GetLocationChinese(S_GameType, p2);
                int data = planItem.WinningNums[p1 - 1];


                // The label-to-numbers lookup is built once per group, from OpenContent lines of
                // the form "label=numbers". The left part is formatted as a ball key and the right
                // part is parsed into ints. When a key repeats, only the first line is kept.
                // SetConf sets the cache to null so it is rebuilt from new content.
                if (_PlanGroup.Dic_ConvertNum == null)
                {
                    _PlanGroup.Dic_ConvertNum = new Dictionary<string, List<int>>();

                    foreach (string item in _PlanGroup.OpenContent)
                    {
                        string index = item;
                        string data1 = GameTools.FormatBallNum(S_GameType, Tu_string.GetLeft_k(index, "="));
                        List<int> numTextList = Tu_string.ObjectToListInt(Tu_string.GetRight_K(index, "=", false));

                        if (!_PlanGroup.Dic_ConvertNum.ContainsKey(data1))
                        {
                            _PlanGroup.Dic_ConvertNum.Add(data1, numTextList);
                        }
                    }
                }

                // Gets the two-sided labels of the number drawn at p1. Each label found in the
                // lookup adds one "position number" string per mapped number. For example, a label
                // mapped to [1, 2] adds "loation 1" and "loation 2". Labels that are not in the
                // lookup add nothing.
                List<string> convertStr = GameTools.GetAllShuangMian(S_GameType, planItem.WinningNums, p1, data);


                foreach (string item in convertStr)
                {
                    string tgData = item;
                    if (_PlanGroup.Dic_ConvertNum.ContainsKey(tgData))
                    {
                        foreach (int num in _PlanGroup.Dic_ConvertNum[tgData])
                        {
                            Listdata.Add(loation + " " + (num));
                        }
                    }
                }
                return Listdata;
            }
            else
                return Listdata;

        }





        public double ResetBetMoney()
        {

            // The returned total stays 0. The loop only resets the bet money content of each
            // group, in list order.
            double TotalBetMoney = 0;

            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return TotalBetMoney;

        }


        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The XML is loaded into a fresh PlanInfo. This instance is changed only if the text
            // parses, Initialize is false and the plan names match.
            PlanInfo info = new PlanInfo();

            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            {
                return info;
            }

            // During initialization the parsed copy is returned as it is, without being merged
            // into this instance.
            if (Initialize)//初始化结束无需后续操作
            {
                return info;
            }

            if (info.R_PlanName != R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            // Merges into this instance but returns the parsed copy, not this.
            SetConf(info);
            return info;

        }

        /// <summary>
        /// Copies the plain settings one by one. ExpandInfo is merged through SetInfo into the
        /// existing object, or into a new one if there is none. A null ExpandInfo in the source
        /// leaves the current one untouched.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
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
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;


            // Ensures there is a list to merge the loaded groups into.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }


            PlanGroup group;

            // Groups are matched by S_GroupName. A match is updated in place, and an unmatched
            // group is added as the loaded object itself. Groups that exist only in this instance
            // are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (group != null)//如果存在 则更新
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.OpenContent = item.OpenContent;
                    // Clearing the cache makes CreateBetContent rebuild the lookup from the new
                    // OpenContent on its next call.
                    group.Dic_ConvertNum = null;
                    group.BetLoationIndex.SetConf(item.BetLoationIndex, false);
                }
                else//如果不存在 则添加
                {
                    ListGroup.Add(item);
                }
            }

        }


        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");

            return "";
        }
        #endregion
    }

    /// <summary>
    /// One plan group. It holds the group settings, the judge/bet position selector, the
    /// "label=numbers" lines in OpenContent, and a cached lookup parsed from those lines.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return planInfo_;
            }
            set
            {
                planInfo_ = value;
            }
        }
        private Struct_InWinContentCutMode betLoationIndex_;
        public Struct_InWinContentCutMode BetLoationIndex
        {
            get
            {
                return betLoationIndex_;
            }
            set
            {
                betLoationIndex_ = value;
            }
        }

        private List<string> openContent_;
        public List<string> OpenContent
        {
            get
            {
                return openContent_;
            }
            set
            {
                openContent_ = value;
            }
        }
        /// <summary>
        /// Left out of the XML. It is rebuilt by CreateBetContent whenever it is null, so setting
        /// it to null forces a fresh parse.
        /// </summary>
        private Dictionary<string, List<int>> dicConvertNum_;
        [XmlIgnore]
        public Dictionary<string, List<int>> Dic_ConvertNum
        {
            get
            {
                return dicConvertNum_;
            }
            set
            {
                dicConvertNum_ = value;
            }
        }
    }
}
