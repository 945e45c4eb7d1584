using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;

namespace 跟反长龙
{
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 公共投注组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 组序号
        /// </summary>
        public int GroupIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 指定投注位置
        /// </summary>
        public int LoationIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 投注方案类型
        /// </summary>
        public BetType BetContent
        {
            get;
            set;
        }
        /// <summary>
        /// 跟随期数
        /// </summary>
        public int FollowLength
        {
            get;
            set;
        }
        /// <summary>
        /// 停止期数
        /// </summary>
        public int StopBuyLength
        {
            get;
            set;
        }
        /// <summary>
        /// Fields marked XmlIgnore are runtime state only and are not written to the saved
        /// configuration.
        /// </summary>
        [XmlIgnore()]
        public int StopBuyLength_Update = 0;
        [XmlIgnore()]
        public bool StopBuyLength_HaveValue = false;
        /// <summary>
        /// 跟随期数和 包装使用
        /// </summary>
        [XmlIgnore()]
        public int FollowLength_Sum { get; set; }
        /// <summary>
        /// 存盘字段 上一次是否需要生成反向内容
        /// </summary>
        public bool LostCreateBet { get; set; }
        /// <summary>
        /// 存盘字段 上一次是否投中
        /// </summary>
        public bool LostIsWin { get; set; }
        /// <summary>
        /// 存盘字段 上一次投注内容
        /// </summary>
        public List<Struct_UserBet> LostBetData { get; set; }

        /// <summary>
        /// lostCount counts rounds won while isOK is true and returns to 0 when the run ends or
        /// betting stops. It is a public field, so it is saved with the group.
        /// </summary>
        public int lostCount = 0;
        /// <summary>
        /// isOK is true while the group follows a detected run. It is set when the watched history
        /// gives one distinct content and cleared on a loss or on reaching the stop count.
        /// </summary>
        public bool isOK = false;
    }
}
