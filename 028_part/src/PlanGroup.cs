/*
 * Holds one betting group's settings for PlanInfo, together with run-time counters that
 * PlanInfo.EnsureBetMoney reads and updates on each draw. Properties marked XmlIgnore are left out
 * when the plan is serialized. SouHa_update is a public field, so it is saved and restored with
 * the configuration.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Xml.Serialization;

namespace 高级号码切换投注
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组索引
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 组投注号码
        /// </summary>
        public Struct_InWinContentCutMode GroupBetNums { get; set; }
        /// <summary>
        /// 本次投注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLocation { get; set; }
        /// <summary>
        /// Counts down by one on each qualifying win in EnsureBetMoney. Starting at -1 means no
        /// carried-over amount is used until the reset branch copies SouHa into it.
        /// </summary>
        public int SouHa_update = -1;

        /// <summary>
        /// These three values are rebuilt while the plan runs, so they are not written into the
        /// saved configuration.
        /// </summary>
        [XmlIgnore]
        public bool StopCreate { get; set; }

        [XmlIgnore]
        public string LastTargetMoney { get; set; }

        [XmlIgnore]
        public int SouHa { get; set; }



        /// <summary>
        /// 是否开启异常等待投注;开启则将目标中的电脑等待投注/机器将会等待不执行投注方案内容
        /// </summary>
        public bool OpenWaitBet { get; set; }

        /// <summary>
        /// 方案数据核心
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
    }
}
