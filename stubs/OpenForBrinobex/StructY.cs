// Stand-in for the data structures of the second host program (OpenForBrinobex.StructY in OpenForBrinobex.dll,
// not in this repository). The plain data classes are those of the OpenForYouyi stand-in; the stake
// progression runs on the OpenForYouyi one, reached by the mode's name. The derived data classes carry XML type
// names of their own, so a plan's settings can hold both.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OpenForBrinobex.StructY
{
    /// <summary>
    /// 开奖信息:刚开出的一期与上次投注的结果
    /// </summary>
    [XmlType("Brinobex_Struct_PlanItem")]
    public class Struct_PlanItem : OpenForYouyi.StructY.Struct_PlanItem
    {
    }

    /// <summary>
    /// 一期开奖记录
    /// </summary>
    [XmlType("Brinobex_Struct_WinningLogInfo")]
    public class Struct_WinningLogInfo : OpenForYouyi.StructY.Struct_WinningLogInfo
    {
    }

    /// <summary>
    /// 一笔投注
    /// </summary>
    [XmlType("Brinobex_Struct_UserBet")]
    public class Struct_UserBet : OpenForYouyi.StructY.Struct_UserBet
    {
        /// <summary>
        /// 浅复制
        /// </summary>
        public new Struct_UserBet Clone()
        {
            return (Struct_UserBet)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 方案分组的公共信息:设置(S_*)与运行状态(O_*)
    /// </summary>
    public class Struct_PlanGroup
    {
        /// <summary>
        /// 分组名称(分组的键)
        /// </summary>
        public string S_GroupName { get; set; }
        /// <summary>
        /// 分组开关
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 分组缓存的开奖历史
        /// </summary>
        public List<Struct_WinningLogInfo> HistoryWinLog { get; set; }
        /// <summary>
        /// 金额(内容)切换
        /// </summary>
        public Struct_InWinContentCutMode BetMoney { get; set; }
        /// <summary>
        /// 上一期的投注
        /// </summary>
        public List<Struct_UserBet> O_LostBetContent { get; set; }
        /// <summary>
        /// 上一期投注的期号
        /// </summary>
        public string O_LostGameIndex { get; set; }
        /// <summary>
        /// 上一次投注是否中奖
        /// </summary>
        public bool O_LastIsWin { get; set; }

        /// <summary>
        /// 复制设置(运行状态保留)
        /// </summary>
        public void SetConf(Struct_PlanGroup info)
        {
            this.S_GroupName = info.S_GroupName;
            this.S_OpenState = info.S_OpenState;
            if (info.BetMoney == null)
            {
                return;
            }
            if (this.BetMoney == null)
            {
                this.BetMoney = new Struct_InWinContentCutMode();
            }
            this.BetMoney.SetConf(info.BetMoney, false);
        }
    }

    /// <summary>
    /// 按输赢切换的内容(多为金额)序列,切换规则同 OpenForYouyi(同名的方式;其它按 追杀)
    /// </summary>
    public class Struct_InWinContentCutMode
    {
        private readonly OpenForYouyi.StructY.Struct_InWinContentCutMode engine = new OpenForYouyi.StructY.Struct_InWinContentCutMode();

        /// <summary>
        /// 各项内容
        /// </summary>
        public List<string> CutContent { get; set; }
        /// <summary>
        /// 切换方式
        /// </summary>
        public GroupCutMode CutMode { get; set; }

        /// <summary>
        /// 取本期的内容:第一次取第一项,以后按 CutMode 与上次输赢前进;同一期号多次调用不再前进
        /// </summary>
        public string GetDisposeLoation(bool lastIsWin, string gameIndex)
        {
            OpenForYouyi.StructY.GroupCutMode mode;
            engine.CutContent = CutContent;
            engine.CutMode = Enum.TryParse(CutMode.ToString(), out mode) ? mode : OpenForYouyi.StructY.GroupCutMode.追杀;
            return engine.GetDisposeLoation(lastIsWin, gameIndex);
        }

        /// <summary>
        /// 回到第一项
        /// </summary>
        public void ResetContent()
        {
            engine.ResetContent();
        }

        /// <summary>
        /// 复制内容与切换方式;resetIndex 为真时同时回到第一项
        /// </summary>
        public void SetConf(Struct_InWinContentCutMode info, bool resetIndex = false)
        {
            this.CutContent = info.CutContent == null ? null : new List<string>(info.CutContent);
            this.CutMode = info.CutMode;
            if (resetIndex)
            {
                ResetContent();
            }
        }
    }
}
