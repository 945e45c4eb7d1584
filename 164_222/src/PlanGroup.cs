/*
 * Holds one plan group's settings and the state it carries from draw to draw, and is saved to XML
 * with the plan. PlanInfo.CreateBetContent reads LoationIndex, BetContent, FollowLength and
 * StopBuyLength to decide each bet, and updates ClStart and BetNum while it follows a streak.
 */
using System;
using System.Xml.Serialization;
using OpenForYouyi;

namespace _222_正反长龙
{
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {

        /// <summary>
        /// 方案组应用的方案组
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 位置
        /// </summary>
        public int LoationIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Selects the InTypeGetTwo branch that turns a drawn value into bet text; the 反 variants
        /// pass true to the matching GameTools helper.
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
        /// 断号停止
        /// </summary>
        public int StopBuyLength
        {
            get;
            set;
        }



        /// <summary>
        /// 方案组下注标识
        /// </summary>
        public bool ClStart
        {
            get;
            set;
        }


        /// <summary>
        /// 方案组执行次数标记
        /// </summary>
        [XmlIgnore]
        public int BetNum
        {
            // Not serialized, so it is 0 after loading; CreateBetContent counts the bets placed in
            // the current run here and compares the count with StopBuyLength.
            get;
            set;
        }







    }
}
