/*
 * Defines a betting plan for the Beijing PK10 game that stores its settings, saves them as XML and
 * builds bets from position sums. GetBetData passes this object to a Template_GroupAlone, which
 * calls back CreateBetContent with a group. That callback adds up the draw at the group's selected
 * positions and reduces the sum to one digit. It then looks up the positions to bet in a table
 * parsed from BetNum. SetConf copies a loaded configuration into this instance and clears the
 * parsed table, so the next bet rebuilds it.
 */
using System.Collections.Generic;
using Class_tools;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi.Template;


namespace 位置相加投注位置
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default plan index, kept until a caller or SetConf sets S_Index.
        /// </summary>
        private string _Index = "方案122";

        private I_UC_control UC_Control_;



        public I_UC_control UC_Control
        {
            get
            {
                // A new control is built and initialized for Beijing PK10 on every read of this
                // property, so two reads never return the same instance.
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.PK10_BeiJingPK10);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.PK10_BeiJingPK10 };
            }
        }
        private GameType _GameType;

        public GameType S_GameType
        {
            get { return _GameType; }
            set { _GameType = value; }
        }

        private List<string> _Bet_Num_;
        public List<string> BetNum
        {
            get { return _Bet_Num_; }
            set { _Bet_Num_ = value; }
        }

        /// <summary>
        /// Lookup built lazily from BetNum by CreateBetContent, keyed by the number before '=' in
        /// each entry; SetConf sets it to null to force a rebuild.
        /// </summary>
        private Dictionary<int, List<string>> _Dic_CutBetNum;
        [XmlIgnore]
        public Dictionary<int, List<string>> Dic_CutBetNum
        {
            get { return _Dic_CutBetNum; }
            set { _Dic_CutBetNum = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{CAB0B748-93B6-437C-98AB-B17088B2DB82}"; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "位置相加投注位置"; }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.位置方案; }
        }

        /// <summary>
        /// 方案序号
        /// </summary>
        public string S_Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        private int _MonitorGameIndex;
        /// <summary>
        /// 对应的盘口序号
        /// </summary>
        public int S_MonitorGameIndex
        {
            get
            {
                return _MonitorGameIndex;
            }
            set
            {
                _MonitorGameIndex = value;
            }
        }

        private PlanExpandInfo _ExpandInfo = null;
        public PlanExpandInfo ExpandInfo
        {
            get { return _ExpandInfo; }
            set { _ExpandInfo = value; }
        }

        /// <summary>
        /// 生成配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Turns the whole object into XML text, which SetConf(string, bool) can read back.
            string str = Class_Serialize.XmlSerializeObject(this);
            return str;
        }


        private BetPlanMode _PlanMode;
        /// <summary>
        /// 方案执行方式模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return _PlanMode; }
            set { _PlanMode = value; }
        }

        /// <summary>
        /// QQG配置
        /// </summary>
        private QiQiGunConf _QQGconf;
        public QiQiGunConf S_QQGconf
        {
            get { return _QQGconf; }
            set { _QQGconf = value; }
        }

        /// <summary>
        ///  获利停止 
        /// </summary>
        private double _GetMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return _GetMoneyEnd; }
            set { _GetMoneyEnd = value; }
        }
        /// <summary>
        /// 亏损停止
        /// </summary>
        private double _LostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return _LostMoneyEnd; }
            set { _LostMoneyEnd = value; }
        }

        /// <summary>
        /// 方案组集合
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // With no groups yet, callers get an empty list instead of null.
                if (ListGroup==null)
                {
 
                    return new List<IPlanGroup>();
                }

               // A new list is returned, so adding to or removing from it does not change
               // ListGroup.
               return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案是否打开
        /// </summary>
        private bool _openState = false;
        public bool S_OpenState
        {
            get { return _openState; }
            set { _openState = value; }
        }

        /// <summary>
        /// 获利或者亏损停止是否发生了
        /// </summary>
        private bool _WinningStop;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return _WinningStop; }
            set { _WinningStop = value; }
        }

        /// <summary>
        /// 对应上一次下注数据
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> _lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return _lastBetDataResult; }
            set { _lastBetDataResult = value; }
        }

        private List<PlanGroup> _listGroup;
        public List<PlanGroup> ListGroup
        {
            get { return _listGroup; }
            set { _listGroup = value; }
        }

        /// <summary>
        /// 游戏方法集合
        /// </summary>
        [XmlIgnore]
        private GameTools Tools_ { get; set; }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // The tools object is created on first use and reused after that.
                if (this.Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 计算下注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created and wired to CreateBetContent only once; the template drives
            // GetBetData and calls back for each group's bet content.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);

        }
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = (PlanGroup)group;
            List<string> rList = new List<string>();
            // Parses BetNum once, and BetNum must not be null here. An entry whose text before '='
            // is 5 maps key 5 to the list made from the text after it. When a key repeats, the
            // first entry wins and later ones are dropped.
            if (Dic_CutBetNum == null)
            {
                Dic_CutBetNum = new Dictionary<int, List<string>>();
                foreach (string str in this.BetNum)
                {
                    string bet_num = str;
                    int betnumInt = bet_num.GetLeft_k("=").TryParseInt();
                    List<string> b_List = bet_num.GetRight_K("=").ObjectToListString();
                    if (Dic_CutBetNum.ContainsKey(betnumInt)==false)
                    {
                        Dic_CutBetNum.Add(betnumInt, b_List);
                    }
                }
            }
            // Adds the winning numbers at this group's selected positions, then keeps only the
            // last decimal digit; positions drawing 7 and 8 give 15, so result becomes 5.
            int result = Tools.GetLocationWinningNums(planItem.WinningNums, item.SelectIndex).Sum();
            result = result.ToString().ToCharArray().Last().TryParseInt();
            // A last digit of 0 stands for 10, so result is always 1 to 10; a sum of 20 looks up
            // key 10.
            if (result==0)
            {
                result = 10;
            }
            // A result with no entry in the table leaves rList empty for this group.
            if (Dic_CutBetNum.ContainsKey(result))
            {
                foreach (string str in Dic_CutBetNum[result])
                {
                    string num = str;
                    string rstr = GameTools.GetLocationChinese(S_GameType,num.TryParseInt());
                    // Each bet string is the position name for the listed number, a space, then
                    // the digit result; for example, number 3 with result 5 gives that position's
                    // name followed by " 5".
                    rList.Add(rstr + " " + result);
                }
            }
          
            return rList;
        }
        public double ResetBetMoney()
        {
            double rDouble = 0.0;
            // Resets the bet amount of every group, and ListGroup must not be null here. The
            // method always returns 0.0.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return rDouble;
        }
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo tmp = new PlanInfo();
            // Deserializes into a fresh PlanInfo; if that yields null, the null is returned and
            // this instance is left as it was.
            tmp = (PlanInfo)confXml.XmlDeserialization(tmp);
            if (tmp == null)
                return tmp;
            // When Initialize is true, the loaded object is returned without being copied into
            // this instance.
            if (Initialize != false)
                return tmp;
            // Settings are applied only when the plan names match; otherwise a message is shown
            // and the loaded object is returned unapplied.
            if (tmp.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return tmp;
            }

            SetConf(tmp);
            return tmp;
        }
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;


            // ExpandInfo is merged through SetInfo rather than replaced, and stays unchanged when
            // the source has none.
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
            // BetNum gets its own copy, and info.BetNum must not be null. The parsed table is then
            // cleared so the next CreateBetContent rebuilds it from the new entries instead of
            // reusing the old key mapping.
            this.BetNum = new List<string>(info.BetNum);
            this.Dic_CutBetNum = null;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match is updated in place with a copied
            // SelectIndex, and a group from info with no match is added as the same object. Groups
            // missing from info stay in the list.
            foreach (var item in info.ListGroup)
            {
                PlanGroup tmpItem = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (tmpItem != null)
                {
                    tmpItem.PlanInfo.SetConf(item.PlanInfo);
                    tmpItem.SelectIndex = new List<int>(item.SelectIndex);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        public string Help()
        {
            MessageBox.Show("没有帮助");
            // Always returns an empty string after showing the message.
            return "";
        }

      


    }
}
