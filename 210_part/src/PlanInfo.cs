/*
 * Defines a chase-betting plan for draw games. PlanInfo holds the plan's settings and a list of
 * PlanGroup entries, and it is saved to and reloaded from XML. The host calls GetBetData, which
 * hands the plan to a Template_GroupAlone whose CreateBetContent callback builds each group's
 * bets. For a group, the callback reads the two latest draws and finds where the group's followed
 * number stood in the older one. It takes the number now at that spot in the newer draw and looks
 * it up in the group's LoationInfo table to get the numbers to bet at the followed number's
 * current position.
 */
using OpenForYouyi;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;

namespace 号码追踪开某投某
{
    public class PlanInfo : IPlanBet
    {

        /// <summary>
        /// 返回计划的UserControl
        /// </summary>
        #region IPlanBase 成员
        I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds and initializes a fresh UC_PlanConf for PK10, so two reads return
        /// different controls and no earlier control state carries over.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// These are fixed identity values; R_PlanName is also what the string SetConf compares
        /// against before it applies a loaded configuration.
        /// </summary>
        public string R_PlanGUID { get { return "{67A88EDF-A1A0-4183-AFA4-73998C7F75C9}"; } }
        public string R_PlanName {get{ return "号码追踪开某投某"; }}
        public string R_Versions{get{ return "1.0"; }}

        public int S_MonitorGameIndex
        {
            get;set;
        }

        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 获取当前配置 可xml保存
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The resulting string can be passed back to SetConf(string, bool) to restore the
            // settings.
            string sResult = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return sResult;
        }

        /// <summary>
        /// 设置方案配置  
        /// </summary>
        /// <param name="info">方案配置</param>
        public void SetConf(PlanInfo info)
        {
            // Copies the scalar settings from info onto this instance in place. ExpandInfo is
            // merged through SetInfo rather than replaced, so this object keeps its own ExpandInfo
            // reference.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            // From this point on ExpandInfo is never null, even when neither side had one.
            if( this.ExpandInfo ==null)
                this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();

            // SameCutMoney is copied only when the incoming config carries ExpandInfo, matching
            // the block above.
            if (info.ExpandInfo != null)
                ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

                // Groups are matched by S_GroupName. A match is updated field by field, an
                // unmatched incoming group is added as the same object, and local groups absent
                // from info are kept. For example, local A and B merged with incoming A and C
                // gives A (updated), B and C.
                foreach (var item in info.ListGroup)
                {
                    var i = this.ListGroup.Find(a => a.PlanInfo.S_GroupName ==item.PlanInfo.S_GroupName);
                    if (i != null)
                    {
                        i.PlanInfo.SetConf(item.PlanInfo);
                        i.FollowNum    = item.FollowNum;
                        // A new list is built so that adding or removing entries in either group's
                        // list leaves the other alone, though the LoationInfo items inside are
                        // shared.
                        i.OpenNumToBetNum = new List<LoationInfo>( item.OpenNumToBetNum);
                        i.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney,false) ;
                        i.GroupIndex = item.GroupIndex;
                    }
                    else
                    {
                        this.ListGroup.Add(item);
                    }
                }
        }



        /// <summary>
        /// 设置方案配置 用于用户界面的配置保存
        /// </summary>
        /// <param name="info">方案配置 ,xml字符串</param>
        /// <param name="Initialize">是否初使化，如果True 将不检查方案名称的合法性,</param>
        /// <returns>返回对应PlanInfo类</returns>
        public IPlanBet SetConf(string confXml,bool Initialize)
        {
            PlanInfo ch = new PlanInfo();

            //格式化配置档
            ch = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, ch);
            // Deserialization failure gives null, which is returned as is.
            if (ch == null)
            {
                return ch;
            }


            // With Initialize set, the parsed plan is returned without the name check and without
            // being applied to this instance.
            if (Initialize)
                return ch;

            // On a name mismatch a message box is shown and the parsed plan is returned unapplied.
            // Otherwise its settings are merged into this instance and the parsed plan is
            // returned.
            if (ch.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return ch;
            }
            this.SetConf(ch);

            return ch;
        }
        #endregion

        #region IPlanBase 成员

        public string S_Index
        {
            get
            {
                // Null, empty or whitespace-only values read back as the default name, which
                // CreateBetContent also uses as a prefix.
                if( string.IsNullOrWhiteSpace(S_Index_ ))
                    return "方案866" ;
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        private string S_Index_ ;

        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get;
            set;
        }

        public OpenForYouyi.QiQiGunConf S_QQGconf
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
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    // Returns a new list on each read. Adding to or removing from it does not
                    // change ListGroup, though the group objects in it are the same.
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }
        #endregion

        #region 
        private GameTools Tools_
        {
            get;
            set;
        }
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
        public double MarkMoney
        {
            get; set;
        }

        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
           

            // The template is created once per plan with CreateBetContent as its callback, so
            // every group's content is built against this instance's settings.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new OpenForYouyi.Template.delegateCreateBetContent(CreateBetContent);
            }
            Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> tmp_betmoney = TemplatePlan.GetBetData(planItem,this); 
            return tmp_betmoney;
        }

        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup Pgroup = (PlanGroup)group;
            string HelpName = this.S_Index + "取指定位置号码";

            List<string> BetContents = new List<string>();
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> winList = Pgroup.PlanInfo.HistoryWinLog;

            // Requests two draw records for planItem in descending order. Index 0 is then treated
            // as the newer draw and index 1 as the one before. The list is stored back on the
            // group only when the request succeeds; on failure the method returns null.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, Pgroup.PlanInfo, ref winList, 2, true, System.Windows.Forms.SortOrder.Descending))
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.Error, "取期号" + planItem.GameIndex.ToString() + "前的五十期失败！");
                return null;
            }

            Pgroup.PlanInfo.HistoryWinLog = winList;

            // This is the one-based position of the followed number in the newer draw, and it is
            // the position every bet string is placed on.
            int LocationIndex = Pgroup.PlanInfo.HistoryWinLog[0].GameNum.IndexOf(Pgroup.FollowNum) + 1;
            string LocationIndexChinese = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, LocationIndex);

            // The tracked number's spot in the draw before the newest one picks which entry of the
            // newest draw is read. If the number is absent there, GameNumIndex is 0 and an empty
            // list is returned.
            int GameNumIndex = Pgroup.PlanInfo.HistoryWinLog[1].GameNum.IndexOf(Pgroup.FollowNum) + 1;
            if (GameNumIndex == 0)
                return BetContents;

            // For example, an older draw of 3,7,1,... with FollowNum 7 gives GameNumIndex 2. A
            // newer draw of 5,9,7,... then gives GameNum 9 and LocationIndex 3, so enabled entries
            // whose openNum is 9 produce bets at the third position.
            int GameNum = Pgroup.PlanInfo.HistoryWinLog[0].GameNum[GameNumIndex - 1];

            // Every enabled entry matching GameNum contributes, so duplicate entries add their bet
            // numbers more than once.
            foreach (LoationInfo item in Pgroup.OpenNumToBetNum)
            {
                if (item.OpenState && item.openNum == GameNum)
                {
                    foreach (var item2 in item.BetNums)
                    {
                        // Numeric bet values are written as parsed integers and other values are
                        // converted to traditional Chinese. Each is prefixed with the position
                        // name and a space.
                        if (Class_tools.Tu_string.IsNumber_K(item2))
                        {
                            BetContents.Add(LocationIndexChinese + " " + Class_tools.Tu_string.TryParseInt(item2,false) );
                        }
                        else
                        {
                            BetContents.Add(LocationIndexChinese + " " + Class_tools.Tu_string.ToTraditionalChinese(item2));
                        }
                    }
                }
            }

            return BetContents;
        }


        public string Help()
        {

            return "";
        }
        #endregion

        #region IPlanBase 成员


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

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        /// <summary>
        /// Clears every group's bet money state; the returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double tmp_num = 0;
            
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }


            return tmp_num;
        }

        #endregion

        #region IPlanBet 成员


        public OpenForYouyi.BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.追号;
            }
        }

        #endregion


        #region IPlanBet 成员
        /// <summary>
        /// 支持彩种列表
        /// </summary>
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                // A new list of the three supported games is built on each read.
                return new List<OpenForYouyi.GameType>(){OpenForYouyi.GameType.PK10,OpenForYouyi.GameType.CQLFC ,OpenForYouyi.GameType.XYLFC };
            }
        }
        /// <summary>
        /// 方案使用的游戏彩种如 时时彩 PK10
        /// </summary>
        public OpenForYouyi.GameType S_GameType
        {
            get;
            set;
        }
        #endregion
    }
    

    /// <summary>
    /// Holds a group's settings plus its number-to-bet table. LastFindLoation and NoWinList carry
    /// XmlIgnore and so are runtime-only.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案组 对应的界面要显示和设置的信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get;set;
        }
        /// <summary>
        /// 组的次序
        /// </summary>
        public int GroupIndex
        {
            get; set;
        }

        /// <summary>
        /// 对应N期之前的开奖
        /// </summary>
        public int FollowNum
        {
            get;set;
        }

        public List<LoationInfo> OpenNumToBetNum
        {
            get;set;
        }
        [System.Xml.Serialization.XmlIgnore]
        public int LastFindLoation
        {
            get; set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<NoWinLoation> NoWinList
        {
            get; set;
        }
    }


    public class NoWinLoation
    {
        public int Loation
        {
            get; set;
        }

        public List<OpenForYouyi.StructY.Struct_UserBet>LastBet
        {
            get;set;
        }

        public OpenForYouyi.StructY.Struct_InWinContentCutMode Money
        {
            get;set;
        }
    }

    /// <summary>
    /// Each instance is one row of a group's table. When OpenState is set and the draw number found
    /// by CreateBetContent equals openNum, each string in BetNums becomes one bet.
    /// </summary>
    public class LoationInfo
    {
        public bool OpenState
        {
            get;set;
        }

        public int openNum
        {
            get;set;
        }
        public List<string> BetNums
        {
            get;set;
        }
    }
}
