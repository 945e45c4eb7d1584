/*
 * Describes a pk10 betting plan whose settings are saved as XML by GetConf and restored by
 * SetConf, and which builds the bets for each new drawing. GetBetData creates a
 * Template_GroupAlone once and gives it CreateBetContent as a callback, then the template calls
 * back for each group. CreateBetContent moves each group through its own list of money stages and
 * formats the group's position content with the current stage's amount. If InputServer is set, the
 * result is also uploaded through the SOAP client. PlanGroup holds each group's saved settings
 * plus runtime stage state, which is not serialized, so a reloaded plan starts again from the
 * first stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using _139_高级自定义路子_阶段.EvvoRia;

namespace _139_高级自定义路子_阶段
{
    /// <summary>
    /// 方案集合类。如果有多个方案，这个类代表一个方案，Method需要保存和加载此类
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 方案控制对象
        /// </summary>
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds a new UC_PlanConf initialized for pk10 and overwrites the
                // stored field, so each caller gets a fresh control.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 这个方案支持的游戏
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every call, so a caller that changes it does not affect
                // the plan.
                List<GameType> game = new List<GameType>()
                {
                    GameType.pk10
                };
                return game;
            }
        }

        /// <summary>
        /// 获取或设置方案设定的游戏类型
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// 方案的GUID  不可以相同
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // The value is constant and marked XmlIgnore, so it is never written to or read
                // from the config.
                return "{3D8376D4-797D-4030-83B0-69EF04B1447B}";
            }
        }

        /// <summary>
        /// 方案的名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "高级自定义路子_阶段";
            }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.AdvanceCustom;
            }
        }

        /// <summary>
        /// Defaults to "139". It is serialized, so SetConf replaces it with the loaded value.
        /// </summary>
        string S_Index_ = "139";
        /// <summary>
        /// 获取或设置方案在程序中的索引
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
        /// 该方案的版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }

        /// <summary>
        /// 监视游戏最后一局的索引，数字越大 延迟越低。
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 方案扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取配置这个方案的必要参数
        /// <returns>xml的配置信息</returns>
        /// </summary>
        public string GetConf()
        {
            // Serializes this whole object. XmlIgnore members such as the GUID, name, group view,
            // tools and last results are left out, so only the public settable settings
            // round-trip.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// 方案投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 七起杀配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 方案收益结束后停止
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 方案止损结束后停止
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a copy of ListGroup, or an empty list when it is null, so adding to the
                // result never changes ListGroup.
                if (ListGroup == null)
                    return new List<IPlanGroup>();
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案开启状态
        /// </summary>
        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 获取或设置这个方案的计算规则
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on the first read and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 投注资金投入
        /// </summary>
        public List<string> StageMoney { get; set; }

        /// <summary>
        /// 是否输入服务器
        /// </summary>
        public bool InputServer { get; set; }

        /// <summary>
        /// 同步服务器时的用户名
        /// </summary>
        public string ServerUser { get; set; }

        /// <summary>
        /// A client is constructed with every PlanInfo, including the temporary one built during
        /// SetConf. Only CreateBetContent calls it.
        /// </summary>
        DataBetServerSoapClient fy = new DataBetServerSoapClient();

        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem">最新开奖数据</param>
        /// <returns>投注数据 GroupGUID,Ture投注 FALSE不投注</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created and wired to CreateBetContent on the first call only. Later
            // calls reuse it with this plan.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建投注内容
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast relies on the template passing back groups from ListGroup, which are
            // PlanGroup objects.
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> conlist = new List<string>();

            //使用一个分组

            double thismoney = 0;
            // When a group has no money stages yet, the stages are built from StageMoney. This
            // happens on first use or after SetConf cleared them. Each string becomes one stage
            // with random cut mode, and the index restarts at 0.
            if (itemGroup.BetMoney == null || itemGroup.BetMoney.Count < 1)
            {
                //初始化分组资金
                itemGroup.BetMoney = new List<Struct_InWinContentCutMode>();
                itemGroup.StageIndex = 0;
                StageMoney.ForEach(a => itemGroup.BetMoney.Add(new Struct_InWinContentCutMode
                {
                    CutContent = Tu_string.ObjectToListString(a),
                    CutMode = GroupCutMode.随机取值
                }));
                // An empty StageMoney gives no stages, so the group places no bet this drawing.
                if (itemGroup.BetMoney.Count < 1)
                {
                    return conlist;
                }
            }

            // The stage advances when the last drawing won or when the current stage's cut content
            // is used up. For example, with three stages at index 2, a win moves the index to 3.
            if (planItem.LastIsWin || itemGroup.BetMoney[itemGroup.StageIndex].IsCutEnd)
            {
                //计算盈亏，增加分组的资金阶
                itemGroup.StageIndex += 1;
            }
            // An index past the end, such as 3 with three stages, wraps back to 0. Every stage's
            // cut content is reset so the whole cycle starts over.
            if (itemGroup.StageIndex >= itemGroup.BetMoney.Count)
            {
                itemGroup.StageIndex = 0;
                //循环所有组资金倍投
                itemGroup.BetMoney.ForEach(a=>a.ResetContent());
            }
            // The stage returns its amount as text, which is parsed into the number appended after
            // "$".
            thismoney = Tu_string.TryParseDouble(
                itemGroup.BetMoney[itemGroup.StageIndex].GetMoney(this, itemGroup, planItem));

            // The position content is chosen from this group's own last-win flag and the drawing's
            // index.
            string con = itemGroup.BetContent.GetDisposeLoation(
                itemGroup.PlanInfo.O_LastIsWin, planItem.GameIndex);

            // The raw content is turned into the game's bet text. Only the first formatted entry
            // is used below.
            List<string> beto = GameTools.FreedBetFomat(S_GameType, planItem.WinningNums, new string[] { con });

            // An entry is produced only for non-empty content, for example "bet$5" when the amount
            // is 5. Empty content means no bet and no upload.
            if (con != null && con.Length > 0)
            {
                conlist.Add(beto.First() + "$" + thismoney);//注意返回的地方入口
            }

            // The upload skips statistics passes and empty results.
            if (this.InputServer && !planItem.IsStatistics && conlist.Count > 0)
            {
                // Falls back to "textUser" when no server user name is configured.
                string user = Tu_string.IsNullOrWhiteSpace(this.ServerUser)? "textUser": this.ServerUser;

                string str = fy.AddBet("<ADD_KEY>", user, "<BET_KEY>", planItem.GameIndex, Tu_string.JoinList(conlist));
                // A reply without "成功" is recorded as an error. The bet list is returned either
                // way.
                if (!str.Contains("成功"))
                {
                    //写入错误信息
                    GameTools.WriteErrContent("上传服务器失败", "错误原因:" + str, true);
                }
                Tu_System.log(LogRank.debug, "[{0}] 上传结果:" + conlist, "同步服务器");

            }

            return conlist;
        }

        /// <summary>
        /// 重置方案投入金额
        /// </summary>
        /// <returns>重置后的投入金额</returns>
        public double ResetBetMoney()
        {
            // Each group's Struct_PlanGroup money is reset, not the PlanGroup stage list. The
            // method always returns 0.
            double thismoney = 0;
            foreach (var item in ListGroup)
            {
                //重置投入金额
                item.PlanInfo.BetMoney.ResetContent();
            }

            return thismoney;
        }

        /// <summary>
        /// 设置配置 配置存在错误 可以通过行高的方式提示到方案列表
        /// </summary>
        /// <param name="confXml">xml配置结构数据</param>
        /// <param name="Initialize">是否是初始化配置(初始化方案不可取消)</param>
        /// <returns>异常消息 通过此消息添加行高以提示客户端</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The XML is deserialized into a new instance, which is what the method returns.
            PlanInfo localPlan = new PlanInfo();
            //反序列化对象
            localPlan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, localPlan);

            // Nothing is applied when deserialization gives null, when this is an initializing
            // load, or when the names differ. A message is shown only for a name mismatch outside
            // initialization.
            if (localPlan == null || Initialize || localPlan.R_PlanName != R_PlanName)
            {
                //反序列化对象为null为默认配置，不可保存到方案
                if (localPlan != null && !Initialize && localPlan.R_PlanName != R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                }
                return localPlan;
            }

            // Otherwise the loaded settings are copied into this live instance.
            SetConf(localPlan);
            return localPlan;
        }
        /// <summary>
        /// 设置配置
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo, creating it if needed, rather than being
            // replaced.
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
            // StageMoney is copied into a new list, so later changes to info do not reach this
            // plan. info.StageMoney must be non-null.
            StageMoney = new List<string>(info.StageMoney);
            InputServer = info.InputServer;
            ServerUser = info.ServerUser;
            
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by group name. Existing ones are updated in place and lose their
            // BetMoney, so the next bet rebuilds stages from the new StageMoney. Unknown names are
            // added as the same object, and groups missing from info are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup isGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (isGroup != null)
                {
                    isGroup.PlanInfo.SetConf(item.PlanInfo);
                    isGroup.BetContent.SetConf(item.BetContent, false);
                    isGroup.BetMoney = null;//设置投注内容编辑器需要清空投入
                }
                else
                {
                    ListGroup.Add(item);
                }
            }

        }

        /// <summary>
        /// 获取方案的帮助，发布时用于提示用户，解释方案的用处
        /// </summary>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// Set on the first GetBetData call and then kept for the life of the plan.
        /// </summary>
        Template_GroupAlone TemplatePlan;

    }

    /// <summary>
    /// 一个计算分组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 获取或设定基础信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 获取或设置此分组内的投注内容
        /// </summary>
        public Struct_InWinContentCutMode BetContent { get; set; }

        /// <summary>
        /// 获取或设置投注资金阶
        /// </summary>
        [XmlIgnore]
        public int StageIndex { get; set; }

        /// <summary>
        /// 获取或设置投注金额
        /// </summary>
        [XmlIgnore]
        public List<Struct_InWinContentCutMode> BetMoney { get; set; }

    }

}
