/*
 * Defines a fixed-type betting plan: its fixed identity, the XML round trip of its settings, and
 * the text of the bets it places. Settings come in through SetConf(string, bool), which
 * deserializes into a fresh PlanInfo and then merges it into this object through
 * SetConf(PlanInfo), unless it is called in initialize mode. GetConf serializes this object back
 * to XML. At bet time GetBetData passes this object to a Template_GroupAlone that is created once.
 * The template calls back CreateBetContent for each group, which builds the bet text from the
 * group's LoationIndex and BetContent. ListGroup is the state that all of these share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using OpenForYouyi.Template;
using Class_tools;

namespace 固定双面投注_nc
{
    /// <summary>
    /// 說明:
    /// 我們不用寫註冊事件,如果你的方案跟我們的注單沒衝突
    /// 這樣就可以直接把整個方案帶入我們的注單
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// The getter builds and initializes a new UC_PlanConf on every read, so each caller gets a
        /// separate control and the field only keeps the last one.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.klc__Lucky_PK10);
                return UC_Control_;
            }
        }
        #region 方案基本信息
        //设定方案GUID
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{61171584-9ABE-45DB-AF9A-B62F0D9DC597}";
            }
        }


        //设定方案名称
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "固定双面投注";
            }
        }

        //设定方案种类
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.固定方案;
            }
        }

        //设定方案版本
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }


        string S_Index_ = "";
        /// <summary>
        /// A blank or whitespace value reads as "018", so "018" is what gets serialized and copied
        /// when no index was set.
        /// </summary>
        public string S_Index
        {
            get
            {
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "018";
                }
                else
                    return S_Index_;

            }
            set { S_Index_ = value; }
        }
        #endregion

        /// <summary>
        /// 行为指标monitor方案相关信息 金刚走势图
        /// </summary>
        int _S_MonitorGameIndex;
        public int S_MonitorGameIndex { get => _S_MonitorGameIndex; set => _S_MonitorGameIndex = value; }
        public PlanExpandInfo ExpandInfo { get => _ExpandInfo; set => _ExpandInfo = value; }

        #region 把上面固定的参数转换成XML

        /// <summary>
        /// 把自己轉成XML格式
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Every public read-write property without XmlIgnore goes into the XML, including
            // ListGroup and its groups.
            string s = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return s;
        }

        /// <summary>
        /// 順便清掉原本有的資料,複製一份新物件
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are copied one by one. ExpandInfo is merged through SetInfo into the
            // existing object, or into a new one when this side has none.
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
            // This reads info's getter, so an empty index on info arrives here as "018".
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            // Groups are merged by S_GroupName, not replaced. Groups already here that info lacks
            // are kept.
            if (this.ListGroup == null)
                this.ListGroup = new List<PlanGroup>();

            foreach (PlanGroup item in info.ListGroup)
            {
                var exitItems = this.ListGroup.Where(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                // A match updates only PlanInfo (through its SetConf), LoationIndex and BetContent
                // on the first group with that name. A group with no match is added as the same
                // object info holds.
                if (exitItems != null && exitItems.Count() > 0)
                {
                    exitItems.First().PlanInfo.SetConf(item.PlanInfo);
                    exitItems.First().LoationIndex = item.LoationIndex;
                    exitItems.First().BetContent = item.BetContent;
                }
                else
                    this.ListGroup.Add(item);


            }



        }



        /// <summary>
        /// Returns null when the XML cannot be deserialized into a PlanInfo. With Initialize set,
        /// it returns the parsed object without touching this one.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo PlanConf = new PlanInfo();
            PlanConf = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, PlanConf);
            //直接給它灌進去看會發生什麼事情
            //當發生屬性不匹配時,會回我Nell
            if (PlanConf == null)
                return PlanConf;

            if (Initialize)
                return PlanConf;//回傳初始化,其他不用做任何動作

            // Merging happens only after the name check passes. On a mismatch the parsed object is
            // still returned, but this plan is left unchanged.
            if (PlanConf.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return PlanConf;
            }


            this.SetConf(PlanConf);
            return PlanConf;
        }
        #endregion

        /// <summary>
        /// 方案挂接
        /// </summary>
        OpenForYouyi.PlanExpandInfo _ExpandInfo;

        #region 把設定方案時需要的物件先在這邊new出來
        public BetPlanMode S_PlanMode { get => _S_PlanMode; set => _S_PlanMode = value; }
        public QiQiGunConf S_QQGconf { get => _S_QQGconf; set => _S_QQGconf = value; }
        public double S_GetMoneyEnd { get => _S_GetMoneyEnd; set => _S_GetMoneyEnd = value; }
        public double S_LostMoneyEnd { get => _S_LostMoneyEnd; set => _S_LostMoneyEnd = value; }

        BetPlanMode _S_PlanMode;
        QiQiGunConf _S_QQGconf;
        double _S_GetMoneyEnd;
        double _S_LostMoneyEnd;
        #endregion


        /// <summary>
        /// 這是為了輸出到表格的轉換方式.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Gives a new list on every read, holding the same group objects, so adding to or
            // removing from it does not change ListGroup.
            get
            {
                if (ListGroup == null)
                    return new List<IPlanGroup>();
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        List<PlanGroup> _ListGroup;
        public List<PlanGroup> ListGroup
        {
            get
            {
                return _ListGroup;
            }
            set
            {
                _ListGroup = value;
            }
        }

        GameTools Tools_;
        [XmlIgnore]
        GameTools Tools_p
        {
            get
            {
                return Tools_;
            }
            set
            {
                Tools_ = value;
            }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first read and reused afterwards. It is XmlIgnore, so a deserialized
                // plan builds its own.
                if (Tools_p == null)
                {
                    Tools_p = new GameTools();
                }
                return Tools_p;

            }
        }




        double MarkMoney_;
        [XmlIgnore]
        public double MarkMoney
        {
            get { return MarkMoney_; }
            set { MarkMoney_ = value; }
        }


        OpenForYouyi.Template.Template_GroupAlone TemplatePlan;




        /// <summary>
        /// 當有下注動作的時候,會觸發並回傳一個表格該何時顯示.
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {


            // The template is created and wired to CreateBetContent only once. Later calls reuse
            // it, so the callback is set a single time.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }


        /// <summary>
        /// 个人习惯方法，用来生產新的輸出注單. 
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast throws if a group of another IPlanGroup type is passed in, because
            // LoationIndex and BetContent live on PlanGroup.
            PlanGroup item = (PlanGroup)group;

            List<string> listResult = new List<string>();


            string loactionTitle = "";
            int maxLoation = OpenForYouyi.GameTools.GetGameScopeLoation(this.S_GameType).Count;//当前玩法最大玩法集
            // Accepts indices up to and including the count. For example, with 10 positions, index
            // 10 gets a position name, while index 11 falls back to "冠亞" for Lucky_PK10 or "總和"
            // for any other game.
            if (item.LoationIndex < maxLoation + 1)//要求在最大玩法集内才采纳
                loactionTitle = GameTools.GetLocationChinese(S_GameType, item.LoationIndex);
            else
            {
                if (S_GameType == GameType.klc__Lucky_PK10)
                    loactionTitle = "冠亞";
                else
                    loactionTitle = "總和";
            }


            // The list always has exactly one entry: the title, a space, and BetContent's text
            // formatted for the current game.
            listResult.Add(loactionTitle + " " + GameTools.FormatBallNum(this.S_GameType, item.BetContent.ToString(), false));

            return listResult;
        }



        /// <summary>
        /// 這是為了記錄兩個變動的參數,必須同時丟入參數(開獎號碼,目前的水位)
        /// </summary>
        /// <returns></returns>
        bool CheckLastIsWinning(List<int> WinningNums, double odds, IPlanGroup itemGroup, out double markMoney)
        {
            // Stays false with markMoney 0 unless the group's PlanInfo has a non-blank
            // O_LostGameIndex. In that case the stored lost bets are judged against the winning
            // numbers and odds, and their MarkMoney values are summed.
            markMoney = 0;
            //是否有其他方案?

            bool result = false;
            //如果有其他方案
            if (!string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex))
            {
                //丟入歷史參數.
                List<Struct_UserBet> LostBetContent_ = itemGroup.PlanInfo.O_LostBetContent;
                //看有沒有中獎.
                result = Tools.JudgeBetIsWinning(this.S_GameType, ref LostBetContent_, WinningNums, odds, true); //同时判断大小       

                // Sums over the list as it stands after JudgeBetIsWinning, which receives it by
                // ref and may hand back a different list.
                foreach (var item in LostBetContent_)
                {
                    markMoney += item.MarkMoney;
                }
            }
            return result;

        }


        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }



        #region 實作
        bool S_OpenState_ = false;
        public bool S_OpenState { get => S_OpenState_; set => S_OpenState_ = value; }
        bool WinningStop_ = false;

        [XmlIgnore]
        public bool WinningStop { get => WinningStop_; set => WinningStop_ = value; }

        Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult_;

        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get => S_lastBetDataResult_; set => S_lastBetDataResult_ = value; }
        #endregion

        #region 方案其他方案传递变量-A
        string O_LastBetDataResultGameIndex_;
        /// <summary>
        /// 最后下注结果使用期数--方案传递
        /// </summary>
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get => O_LastBetDataResultGameIndex_; set => O_LastBetDataResultGameIndex_ = value; }
        #endregion
        /// <summary>
        /// 重设定金額.
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double result = 0;
            // Resets each group's own BetMoney. The value returned is the local result, which
            // stays 0.
            foreach (PlanGroup PlanGroup_item in this.ListGroup)
            {
                PlanGroup_item.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }

        /// <summary>
        /// 该方案支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // Lists the games this plan reports as supported. S_GameType is set separately and
                // drives location names and number formatting.
                return new List<GameType>() { GameType.klc__KenoContest, GameType.klc__GDKLSFContest };
            }
        }

        GameType SupportGame;
        public GameType S_GameType { get => SupportGame; set => SupportGame = value; }
    }
}
