using Class_tools;
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace 双面组合路子_金额转换
{
    /// <summary>
    /// 双面组合路子_金额转换_方案分组信息
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        /// <summary>
        /// 方案组信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 组下标 从0开始
        /// </summary>
        public int GroupIndex { get; set; }
        /// <summary>
        /// 选择位置
        /// </summary>
        public List<int> BetLocation { get; set; }
        /// <summary>
        /// 内容截取模式
        /// </summary>
        public OpenForYouyi.StructY.Struct_InWinContentCutMode BetContent { get; set; }

        /// <summary>
        /// 获取某组内容的最大索引
        /// </summary>
        public int MaxMoneyIndex { get; set; }
        /// <summary>
        /// 转到组
        /// </summary>
        public int ConverGroup { get; set; }
        /// <summary>
        /// 索引是否超过范围
        /// </summary>
        [XmlIgnore]
        public bool IsExceedMoneyIndex { get; set; }

        /// <summary>
        /// 已经处理完的开奖号码
        /// </summary>
        [XmlIgnore]
        public List<string> IsDiseposeOpenNums { get;set; }
        /// <summary>
        /// 已经处理完的游戏
        /// </summary>
        [XmlIgnore] 
        public string O_IsDisposeGameIndex { get; set; }
    }
}
