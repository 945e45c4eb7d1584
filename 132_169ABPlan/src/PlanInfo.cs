/*
 * Turns the most recent draws at one chosen position into bet items for a single game type by
 * matching repeat patterns. GetBetData hands the work to a cut template, which calls
 * CreateBetContent back with a group; each PlanGroup carries its own position, pattern text and
 * fetched draw history. GetConf and SetConf round-trip the settings through XML, leaving out the
 * XmlIgnore members, and SetConf merges groups by name into the live instance rather than
 * replacing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
namespace _169_相同号码A不同号码B_Plan
{
    public class PlanInfo : IPlanBet
    {
        public I_UC_control UC_Control
        {
            get
            {
                // A fresh configuration control is built and initialized on every read; the field
                // only keeps the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.重庆北京赛车);
                return UC_Control_;
            }
        }
        I_UC_control UC_Control_;

        /// <summary>
        /// 方案支持的玩法
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // A new list is built on each call, so callers can change it without affecting the
            // plan.
            get { return new List<GameType>() { GameType.重庆北京赛车 }; }

        }
        GameType S_GameType_;
        /// <summary>
        /// 当前方案投注对象的玩法
        /// </summary>
        public GameType S_GameType { get => S_GameType_; set => S_GameType_ = value; }
        /// <summary>
        ///方案的GUID 
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            // A fixed identifier shared by every instance, so it is kept out of the XML.
            get { return "{B651226C-F035-4276-AF55-6F06D7982F88}"; }
        }
        /// <summary>
        /// 方案名称(用于软件显示)
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                
                    return "相同号码A不同号码B";
                
            }
        }
        /// <summary>
        /// 方案投投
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
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.BC位置; }
        }
        /// <summary>
        /// 版本信息
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.3";
            }
        }
        /// <summary>
        /// 监视方案的游戏索引
        /// </summary>
        int S_MonitorGameIndex_;

        public int S_MonitorGameIndex { get => S_MonitorGameIndex_; set => S_MonitorGameIndex_ = value; }
        PlanExpandInfo ExpandInfo_;
        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => ExpandInfo_; set => ExpandInfo_ = value; }
        public string GetConf()
        {
            // Serializes the public members not marked XmlIgnore, including ListGroup with each
            // group's position and pattern text; SetConf(string, bool) reads this form back.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        BetPlanMode S_PlanMode_;

        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => S_PlanMode_; set => S_PlanMode_ = value; }

        QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 起起滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get => S_QQGconf_; set => S_QQGconf_ = value; }

        double S_GetMoneyEnd_;

        /// <summary>
        /// 总盈利停止
        /// </summary>
        public double S_GetMoneyEnd { get => S_GetMoneyEnd_; set => S_GetMoneyEnd_ = value; }

        double S_LostMoneyEnd_;
        /// <summary>
        /// 总亏损停止
        /// </summary>
        public double S_LostMoneyEnd { get => S_LostMoneyEnd_; set => S_LostMoneyEnd_ = value; }
        /// <summary>
        /// 方案分组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list rather than null when no groups are loaded; otherwise a
                // new list holds the same group objects, so edits to a group show through but
                // changes to the list do not.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return (from k in ListGroup select (IPlanGroup)k).ToList<IPlanGroup>();
            }
        }

        bool S_OpenState_;
        /// <summary>
        ///是否开启方案
        /// </summary>
        public bool S_OpenState { get => S_OpenState_; set => S_OpenState_ = value; }

        bool WinningStop_;
        /// <summary>
        /// 赢粒停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => WinningStop_; set => WinningStop_ = value; }

        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;

        /// <summary>
        /// 最后投注的数据
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => S_lastBetDataResult_; set => S_lastBetDataResult_ = value; }

        public List<PlanGroup> ListGroup { get => ListGroup_; set => ListGroup_ = value; }

        GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused after that.
                if ((object)Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        /// <summary>
        /// Private, so XML serialization skips it; GetBetData creates it lazily.
        /// </summary>
        OpenForYouyi.Template.Template_AllCut TemplatePlan { get => TemplatePlan_; set => TemplatePlan_ = value; }
        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent, so later calls reuse the
            // same callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_AllCut();
                TemplatePlan.OnCreateBetContent = new OpenForYouyi.Template.delegateCreateBetContent(CreateBetContent);
            }

            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Returns null when the draw history can't be fetched, an empty list when the group's
        /// pattern does not match, or one entry of position name and number. BetContent is read as
        /// left=right: the left side names a pattern and the right side picks A or B.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = ((PlanGroup)group);
            var betnum = itemGroup.Winhistory;
            // Asks for 4 draws for this plan's game type in descending order, filling the group's
            // existing list by ref; the branches below read up to three entries, so a shorter
            // history would throw.
            bool getWinN = Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref betnum, 4, true, SortOrder.Descending);
            if (getWinN == false)
            {
                return null;
            }
            // Both sides are trimmed and upper-cased, so "aba = b" is handled like "ABA=B".
            var leftStr = Tu_string.GetLeft_k(itemGroup.BetContent, "=").Trim().ToUpper();
            var rightStr = Tu_string.GetRight_K(itemGroup.BetContent, "=", false).Trim().ToUpper();
            // The fetched draws are stored on the group, where the next call passes them back in
            // and the log below reads them.
            itemGroup.Winhistory = betnum;
            #region 判断条件是否满足
            // Logging is skipped for statistics runs.
            if (!planItem.IsStatistics)
            {
                string lastNumStr = "";
                //日志
                itemGroup.Winhistory.ForEach(a =>
                {
                    lastNumStr += "期号:" + a.GameIndex + " 号码:" + Tu_string.JoinList(a.GameNum, ",", -1, '0') + "\r\n";

                });
                lastNumStr = lastNumStr + "\r\n开奖信息:" + ObjectHelper.JsonSerialize(planItem);
                Tu_System.log(LogRank.Log, "[{0}]  取到前N期:" + lastNumStr, "方案:" + R_PlanName + "小组:" + itemGroup.PlanInfo.S_GroupName);
            }
            // SelectIndex is 1-based, hence the "- 1" when indexing GameNum below.
            string Name2 = GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex);
            List<string> resData = new List<string>();

            //开始判断
            if (itemGroup.BetContent.Trim() == "AA" || itemGroup.BetContent.Trim().StartsWith("AA="))
            {
                //判断前2期的号码是否一样

                if (
                    (itemGroup.Winhistory[0].GameNum[itemGroup.SelectIndex - 1] == itemGroup.Winhistory[1].GameNum[itemGroup.SelectIndex - 1])
                    )
                {
                    // AA pattern: the repeated number is bet when the first two draws agree at the
                    // position. For example, 7 and then 7 gives "<position> 7".
                    resData.Add(Name2 + " " + itemGroup.Winhistory[0].GameNum[itemGroup.SelectIndex - 1]);
                }
            }
            else if (Tu_string.StartsWith_K(itemGroup.BetContent, "AB=", "BA="))
            {
                //分析组合
                if (!(itemGroup.Winhistory[0].GameNum[itemGroup.SelectIndex - 1] == itemGroup.Winhistory[1].GameNum[itemGroup.SelectIndex - 1]))
                {
                    // AB/BA pattern: the first draw's number is bet when the first two draws
                    // differ at the position.
                    resData.Add(Name2 + " " + itemGroup.Winhistory[0].GameNum[itemGroup.SelectIndex - 1]);
                }
            }
            else
            {
                //分析AB
                var nums = new List<int>();
                // Any other pattern uses the first three draws at the position.
                for (int i = 0; i < 3; i++)
                {
                    nums.Add(itemGroup.Winhistory[i].GameNum[itemGroup.SelectIndex - 1]);
                }
               
                int num_B = 0;
                int num_A = 0;
                string resStr = "";
                 // Reversing puts the third draw first, so the pattern string reads in the
                 // opposite order to Winhistory.
                 nums.Reverse();
                nums.ForEach(a =>
                {
                   
                    // Each value is counted among the three: a pair gives A, a single gives B, and
                    // three equal values add nothing, leaving an empty string. For example, values
                    // 5,3,5 give "ABA" with num_A 5 and num_B 3, and values 4,4,9 reverse to 9,4,4
                    // and give "BAA". Three different values give "BBB", and num_B is the last
                    // value visited.
                    var cnt = nums.FindAll(b => b == a).Count;
                    if (cnt == 2)
                    {
                        resStr += "A";
                        num_A = a;
                    }
                    else if (cnt == 1)
                    {
                        resStr += "B";
                        num_B = a;
                    }
               
                }
                );
               

                // Only an exact match of the pattern emits a bet. A right side of A picks the
                // paired number and anything else picks the single one, so "BAA=A" with values
                // 4,4,9 yields "<position> 4".
                if (resStr == leftStr)
                {
                    int numTemp = 0;
                    if (rightStr == "A")
                    {
                        numTemp = num_A;
                    }
                    else
                    {
                        numTemp = num_B;
                    }

                    resData.Add(Name2 + " " + numTemp);
                }
            }
            

            return resData;
            #endregion

        }
        /// <summary>
        /// 重置总投注额倍数(发第一期时)
        /// </summary>
        /// <returns>返回总投注额</returns>
        public double ResetBetMoney()
        {
            double betMoneys = 0;
            // Called when the first issue is sent to reset each group's money progression;
            // ListGroup must be set or the loop throws.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return betMoneys;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            var p = new PlanInfo();
            // Deserializes into a new object; the object returned is that copy, not this instance.
            p = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, p);
            if (p == null)
            {
                return p;
            }
            // When initializing, the copy is returned without touching this instance.
            if (Initialize != false)
            {
                return p;
            }
            if (p.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return p;

            }
            // Otherwise the copy's settings are merged into this instance.
            SetConf(p);
            return p;
        }
        public void SetConf(PlanInfo info)
        {
            // Copies the scalar settings and merges ExpandInfo through SetInfo into an existing or
            // new object; members under XmlIgnore, such as WinningStop, are left unchanged.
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

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }


            // Groups are matched by S_GroupName. A match is updated in place and keeps its
            // Winhistory, and groups missing from info stay in the list. info.ListGroup must not
            // be null.
            foreach (var item in info.ListGroup)
            {
                var a = ListGroup.Find(delegate (PlanGroup c)
                {
                    return c.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName;
                });
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.SelectIndex = item.SelectIndex;
                    // Pattern text is trimmed on merge so that the "AA" comparison in
                    // CreateBetContent sees it cleanly.
                    a.BetContent = item.BetContent.Trim();
                }
                else
                {

                    // New group names are added as the same objects held by info, with their text
                    // untrimmed.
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


        OpenForYouyi.Template.Template_AllCut TemplatePlan_;
        List<PlanGroup> ListGroup_;
        /// <summary>
        /// Default index text for a new plan, which SetConf overwrites.
        /// </summary>
        string S_Index_ = "方案169";
    }
    /// <summary>
    /// 方案数据对象
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案配置信息
        /// </summary>
        Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 方案配置信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => PlanInfo_; set => PlanInfo_ = value; }
        /// <summary>
        /// 选择号码位置
        /// </summary>
        int SelectIndex_;
        /// <summary>
        /// 选择号码位置
        /// </summary>
        public int SelectIndex { get => SelectIndex_; set => SelectIndex_ = value; }
        /// <summary>
        /// 选择投注内容
        /// </summary>
        string BetContent_;
        /// <summary>
        /// 投注内容
        /// </summary>
        public string BetContent { get => BetContent_; set => BetContent_ = value; }

        /// <summary>
        /// Not serialized; CreateBetContent passes it to the history lookup and replaces it with
        /// the result.
        /// </summary>
        List<Struct_WinningLogInfo> Winhistory_;
        /// <summary>
        /// 开奖历史
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => Winhistory_; set => Winhistory_ = value; }
    }

}
