/*
 * Builds bet content by excluding ("killing") numbers drawn at chosen past periods in one chosen
 * position, then betting every other number of that position; pk10 is the only game it declares
 * support for. The host calls GetBetData, which passes each group to CreateBetContent through a
 * Template_GroupAlone callback. PlanGroup holds each group's position and period choices plus the
 * draw history fetched at bet time. Settings round-trip as XML through GetConf and SetConf.
 * XmlIgnore keeps the constant and runtime-only members out of that XML, so ListGroup and the S_
 * settings are what get saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
using OpenForYouyi.Template;

namespace _162_取第N期号码杀号_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region//方案信息
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new configuration control for pk10 and overwrites
            // the cached field, so callers never share an instance between reads.
            get
            {
                UC_Control_ = new UC_PlanConf(); //方案配置界面
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        private I_UC_control UC_Control_;
        /// <summary>
        /// 返回支持的游戏类型List
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.pk10 };
            }
        }
        /// <summary>
        /// 返回当前游戏类型
        /// </summary>
        public GameType S_GameType
        { get; set; }//方案接口
        /// <summary>
        /// 方案对应GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        { get { return "{0396F081-1D0E-42CD-A000-5B9F6E10A95E}"; } }//方案接口
        /// <summary>
        /// 方案名
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName { get { return "取第N期号码杀号"; } }
        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.AnalysisRecommend; } }
        private string S_Index_ = "方案162";//方案接口
        public string S_Index //方案接口
        { get { return S_Index_; } set { S_Index_ = value; } }
        /// <summary>
        /// 方案版本号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        { get { return "1.0"; } }
        public int S_MonitorGameIndex
        { get; set; }//方案接口
        //方案接口
        public PlanExpandInfo ExpandInfo
        { get; set; }
        /// <summary>
        /// 获取方案配置序列化后的XML
        /// </summary>
        public string GetConf()
        {
            string str = Class_Serialize.XmlSerializeObject(this);
            return str;
        }

        public BetPlanMode S_PlanMode
        { get; set; }//方案接口

        public QiQiGunConf S_QQGconf
        { get; set; }//方案接口
        public double S_GetMoneyEnd
        { get; set; }//方案接口
        public double S_LostMoneyEnd
        { get; set; }//方案接口

        /// <summary>
        /// 返回分组
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a fresh list, so adding or removing items on the result does not change
            // ListGroup; a null ListGroup yields an empty list.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                {
                    return ListGroup.ToList<IPlanGroup>();
                }

            }
        }

        public bool S_OpenState
        { get; set; }//方案接口

        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop
        { get; set; }//方案接口

        /// <summary>
        /// 返回下一注的下注内容
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }//方案接口

        #endregion

        #region//私有属性


        /// <summary>
        /// Not marked XmlIgnore, so the groups are part of the saved configuration and are merged
        /// by group name in SetConf.
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        private OpenForYouyi.GameTools Tools_;
        [System.Xml.Serialization.XmlIgnore]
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
        /// Created on the first GetBetData call and reused for later calls, keeping
        /// CreateBetContent attached as its content callback.
        /// </summary>
        Template_GroupAlone TemplatePlan;

        /// <summary>
        /// 用户获取投注方案里的号码
        /// </summary>
        /// <returns>null:没有投注内容,其他值，返回投注内容，包括投注组</returns>
        public Dictionary<string, List<StructY.Struct_UserBet>> GetBetData(StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when the history lookup fails, otherwise one "location number" string per
        /// number left after the kill. The history request reaches back to the largest entry in
        /// Index, so Index must hold at least one value for Max to succeed.
        /// </summary>
        List<string> CreateBetContent(StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = (PlanGroup)group;

            List<string> betList = new List<string>();

            List<StructY.Struct_WinningLogInfo> Winhsitory = item.Winhistory;

            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, item.PlanInfo, ref Winhsitory, item.Index.Max(), true, SortOrder.Descending) == false)
            {
                return null;
            }
            else
            {
                // The refreshed history is stored on the group so the loop below reads the entries
                // just fetched.
                item.Winhistory = Winhsitory;
            }
            List<int> killNum = new List<int>();


            // Index values are 1-based offsets into the returned history and SelectIndex is a
            // 1-based position. Example: Index {1,3} and SelectIndex 2 take GameNum[1] from
            // history entries 0 and 2. If those are 5 and 8, both are killed. A number drawn twice
            // is simply added twice, which Contains ignores.
            for (int i = 0; i < item.Winhistory.Count; i++)
            {
                if (item.Index.Contains(i + 1))
                {
                    int getkillNum = item.Winhistory[i].GameNum[item.SelectIndex - 1];
                    killNum.Add(getkillNum);
                }
            }
            string loaStr = GameTools.GetLocationChinese(S_GameType, item.SelectIndex);
            // Walks the game's full number range, so the bet list is that range minus the killed
            // numbers. With ten numbers and two distinct kills, eight bet strings result.
            StaticTools.GetGameScopeNum(S_GameType).ForEach(aa =>
                {
                    if (!killNum.Contains(aa))
                    {
                        betList.Add(loaStr + " " + aa.ToString());
                    }

                });
            return betList;
        }
        /// <summary>
        /// 重置金额
        /// </summary>
        /// <returns>当前已投注金额</returns>
        public double ResetBetMoney()
        {


            // The loop only resets each group's bet-money content and does not add to this total.
            double betMoney = 0;
            foreach (PlanGroup item in this.ListGroup)
            {


                item.PlanInfo.BetMoney.ResetContent();
            }
            return betMoney;
        }
        /// <summary>
        /// （反序列化)设置当前方案内的设置
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a separate instance first. The settings are only copied into this
            // object when Initialize is false and the plan names match; the deserialized object is
            // returned in every case.
            PlanInfo result = new PlanInfo();
            result = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, result);
            if (result == null)
            {
                return result;
            }
            if (Initialize == true)
            {
                return result;
            }
            if (result.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return result;
            }
            SetConf(result);
            return result;
        }
        /// <summary>
        /// Copies the scalar settings directly. S_QQGconf is assigned as is, not merged, while
        /// ExpandInfo is merged through SetInfo only when the incoming one is non-null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {

            this.S_GameType = info.S_GameType;//方案接口
            this.S_OpenState = info.S_OpenState;//方案接口
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;//方案接口
            //方案接口
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index; //方案接口
            this.S_PlanMode = info.S_PlanMode; //方案接口
            this.S_QQGconf = info.S_QQGconf;//方案接口
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;//方案接口
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;//方案接口
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match is updated in place and receives its own
            // copy of Index. An unmatched group is added by reference, and existing groups missing
            // from info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                var aa = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (aa != null)
                {
                    aa.PlanInfo.SetConf(item.PlanInfo);
                    aa.SelectIndex = item.SelectIndex;
                    aa.Index = new List<int>(item.Index);

                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }

        }


        #endregion




        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// Per-group settings: PlanInfo carries the group's name and bet money, SelectIndex picks the
    /// position, and Index lists the periods whose numbers get killed.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public StructY.Struct_PlanGroup PlanInfo
        {
            get;
            set;
        }

        public int SelectIndex
        {
            get;
            set;
        }

        public List<int> Index
        {
            get;
            set;
        }
        /// <summary>
        /// Left out of the XML, so it is empty after loading and filled by CreateBetContent at bet
        /// time.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public List<StructY.Struct_WinningLogInfo> Winhistory
        {
            get;
            set;
        }
    }
}
