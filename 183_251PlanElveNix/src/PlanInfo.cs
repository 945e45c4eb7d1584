/*
 * PlanInfo is a betting plan for a single game type that stores its settings as XML (GetConf out,
 * SetConf back in) and makes its bets through a Template_GroupAlone, which it creates lazily and
 * gives CreateBetContent as a callback taking a plan item and a group. CreateBetContent asks the
 * SOAP client for a text block of "title=number" lines and saves it to a per-GameIndex file. It
 * then parses the lines into a count per key and an ordered key list, picks the key at the group's
 * TopIndex, and returns one bet only if that key's count equals the group's TopNum. PlanGroup adds
 * TopIndex and TopNum to each group's shared configuration.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using _251_长龙排名下注_Plan.ElveNix;

namespace _251_长龙排名下注_Plan
{
    /// <summary>
    /// 方案信息类
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Backing value for S_Index; it starts with this default and is replaced by SetConf or by
        /// deserialization.
        /// </summary>
        string S_Index_ = "方案251";

       


        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new control and overwrites UC_Control_, so
                // callers never share an earlier instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.幸运飞艇);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 方案支持的游戏
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> { GameType.幸运飞艇 };
            }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType { get; set; }


        /// <summary>
        /// 方案全局唯一代码
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{46AE1D24-B9D8-42AD-A448-01B538A04C3D}";
            }
        }

        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "长龙排名下注";
            }
        }


        /// <summary>
        /// 方案类型(单组方案 / 多组方案)
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.多组方案;
            }
        }


        /// <summary>
        /// 方案标识（不同的方案标识不能相同，建议使用汉语拼音，唯一）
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



        /// <summary>
        /// 监控游戏参考索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 扩展方案信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }


        /// <summary>
        /// 获取方案配置数据(方案打包参数)
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // XmlSerializer writes only public members it can read and set, so the fixed R_ values
            // are not stored and always come from the code.
            string str = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return str;
        }

        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }


        /// <summary>
        /// 七七共配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }



        /// <summary>
        /// 盈利整体停止随机数下限
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 亏本整体停止随机数下限
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 组结合体（组列表）
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get {
                if (ListGroup == null)
                {
                    // With no groups, callers get an empty list instead of null. Otherwise they
                    // get a new list, so adding to the result leaves ListGroup unchanged.
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案开启状态（关闭状态将被忽略运行）
        /// </summary>
        public bool S_OpenState { get; set; }

        I_UC_control UC_Control_;

        /// <summary>
        /// Service client created with each PlanInfo and used only by CreateBetContent.
        /// </summary>
        ServerDataSoapClient youyi = new ServerDataSoapClient();

        /// <summary>
        /// 盈利停止标志，停止则返回true,反之
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get;set;
        }


        /// <summary>
        ///上一把下注方案结果，（上一把下注的全部数据邯郸，计算用，如计算打水等 ）
        /// </summary>
        [XmlIgnore]
        public Dictionary<string , List<Struct_UserBet>> S_lastBetDataResult { get; set; }


        /// <summary>
        /// 可用组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }



        GameTools Tools_ { get; set; }

        /// <summary>
        /// 游戏工具类
        /// </summary>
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
        /// 获取方案输出的下注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns>输出方案下注数据</returns>
        public Dictionary<string , List<Struct_UserBet>> GetBetData(Struct_PlanItem  planItem)
        {
            // The template is built and wired to CreateBetContent once; later calls reuse it and
            // its callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 反投标记
        /// </summary>
        public bool FanTou { get; set; }

        Template_GroupAlone TemplatePlan { get; set; }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup groupInfo = (PlanGroup)group;
            string logName = "251方案生产数据";
            List<string> betList = new List<string>() ;

            // Sends the numeric game type plus the user name and password from
            // Static_parms.EyInfo; the reply is parsed below as "title=number" lines.
            string CL = youyi.GetCl((int)S_GameType, Static_parms.EyInfo.UserName , Static_parms.EyInfo.PassWord);
            Class_tools.Class_File.CheckDirectory(@"_251方案处理");
            // One file per GameIndex; WriteAllText replaces any earlier record for the same index.
            string savePath = Class_tools.Tu_System.GetSoftPath() + @"_251方案处理\" + planItem.GameIndex + "方案251处理记录.txt";

            File.WriteAllText(savePath, planItem.GameIndex+ "\r\n"+ CL);
            // A blank reply clears O_IsDisposeGameIndex, removes the joined winning numbers from
            // IsDiseposeOpenNums, and returns no bets.
            if (Class_tools.Tu_string.IsNullOrWhiteSpace(CL))
            {
                groupInfo.PlanInfo.O_IsDisposeGameIndex = "";
                groupInfo.PlanInfo.O_GroupExpandInfo.IsDiseposeOpenNums.Remove(Class_tools.Tu_string.JoinList(planItem.WinningNums));
                return betList;
            }
            Dictionary<string, int> MaxDic = new Dictionary<string, int>();

            List<string> keyList = new List<string>();

            // The reply is split on both \r and \n. Lines without "=" are ignored.
            foreach (string item in Class_tools.Tu_string.ObjectToListString(CL, "\r", "\n"))
            {
                if (item.Contains("="))
                {
                    string Title = Class_tools.Tu_string.GetLeft_k(item, "=").Trim().Replace(" ", "");
                    // Key is the title with spaces removed, passed through Replace_K with 大小, 单双
                    // and 龙虎. Lines that end with the same Key count as duplicates below.
                    string Key = Class_tools.Tu_string.Replace_K(Title, "", "大小", "单双", "龙虎");

                    // Keys containing 冠亚 or 冠亞 are neither counted nor ranked.
                    if (!Class_tools.Tu_string.Contains_K(Key, "冠亚", "冠亞"))
                    {
                        var content = Class_tools.Tu_string.GetRight_K(item, "=");
                        // Only the first count for a key is kept, but keyList records every
                        // occurrence. Keys X, Y, X with counts 5, 3, 2 give MaxDic {X:5, Y:3} and
                        // keyList [X, Y, X], so TopIndex 3 checks X against 5, not 2.
                        if (!MaxDic.ContainsKey(Key))
                        {
                            MaxDic.Add(Key, Class_tools.Tu_string.TryParseInt(content));
                        }
                        keyList.Add(Key);
                    }
                }
            }

            // TopIndex is 1-based. With three parsed keys, 0 or 4 yields no bet.
            if (groupInfo.TopIndex < 1 || groupInfo.TopIndex > keyList.Count)
            {
                return betList;
            }

            string keyMax = keyList[groupInfo.TopIndex-1];

            // The count must equal TopNum exactly. With TopNum 4, a count of 5 yields no bet.
            if (MaxDic[keyMax] != groupInfo.TopNum)
            {
                return betList;
            }

            // FreedBetFomat turns the key and the winning numbers into bet text. Only the first
            // result is used, and null or blank is logged as a failure.
            string _keyMax = GameTools.FreedBetFomat(S_GameType, planItem.WinningNums, keyMax).FirstOrDefault();

            if (Class_tools.Tu_string.IsNullOrWhiteSpace(_keyMax))
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.Debug, "[{0}] 识别球号失败! ", logName);
                return betList;
            }

            // The text before the space becomes the bet key and the text after it the name.
            string key = Class_tools.Tu_string.GetLeft_k(_keyMax.Trim() , " ").Trim();
            string name = Class_tools.Tu_string.GetRight_K(_keyMax.Trim(), " ",false).Trim();

            if (FanTou)
            {
                // When FanTou is set, the name is replaced by FormatBallNum's output with the flag
                // true before the bet is built.
                name = GameTools.FormatBallNum(S_GameType, name, true);
            }

            // The list holds at most this one "key name" entry.
            betList.Add(key + " " + name );

            return betList;
        }

        /// <summary>
        /// 清除方案下注金额
        /// </summary>
        public double ResetBetMoney()
        {
            // Each group's BetMoney is reset, and the method returns 0 in every case.
            double obj = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return obj;
        }

        /// <summary>
        /// 根据方案封包参数获取方案实体
        /// </summary>
        /// <param name="confXml"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo obj = new PlanInfo();
            // Deserializes into a fresh PlanInfo. A null result is passed back to the caller
            // unchanged.
            obj = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, obj);
            if (obj == null)
            {
                return obj;
            }
            if (Initialize)
            {
                // With Initialize, the parsed object is returned without checking the plan name or
                // copying anything into this instance.
                return obj;
            }
            if (obj.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return obj;
            }
            else {
                // Copies the parsed settings into this instance and returns the parsed object, not
                // this.
                SetConf(obj);
                return obj;
            }
        }



        /// <summary>
        /// 设置方案配置信息
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {

            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo only when the source has one, creating the
            // target first if needed. A null source leaves the current value in place.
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

            FanTou = info.FanTou;

            if (this.ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. A match is updated in place, including TopIndex
            // and TopNum, while an unmatched source group object is itself added. Groups missing
            // from info stay in the list.
            foreach (var item in info.ListGroup)
            {
                PlanGroup group = this.ListGroup.Find(a=>a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.TopIndex = item.TopIndex;
                    group.TopNum = item.TopNum;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 帮助信息
        /// </summary>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }


    /// <summary>
    /// 方案组
    /// </summary>
    [Serializable] 

    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组配置信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 1-based position in the key order CreateBetContent parses from the service reply.
        /// </summary>
        public int TopIndex { get; set; }

        /// <summary>
        /// Exact count the selected key must have for CreateBetContent to produce a bet.
        /// </summary>
        public int TopNum { get; set; }
    }

}
