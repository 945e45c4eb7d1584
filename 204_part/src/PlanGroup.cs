using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;
namespace 双面换位置正投反投
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案 组状态，为false时永久停止
        /// </summary>
        public bool isOk = true;
        /// <summary>
        ///方案 组参数
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 方案 组玩法选中号码
        /// </summary>
        public int SelectLoa { get; set; }
        /// <summary>
        /// 方案 组玩法投注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLoation { get; set; }
        /// <summary>
        /// 方案 组玩法投注内容
        /// </summary>
        public List<string> BetContent { get; set; }

        /// <summary>
        /// 方案 组玩法 投注历史
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }

        /// <summary>
        /// The betting state is runtime only. It is built on first use while betting and is never
        /// saved.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public AloneBet Alone { get; set; }

        /// <summary>
        /// 只投一轮，投到最后一组仍未中则停止
        /// </summary>
        public bool bomoStop { get; set; }

        /// <summary>
        /// 是否不要在启用自动添加
        /// </summary>
        public bool noAdd { get; set; }
    }
}
