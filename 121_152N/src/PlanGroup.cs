/*
 * Holds the state of one betting group in the plan. PlanInfo.CreateBetContent rebuilds BetNums on
 * each call from one of two lists, OldNums or CutNum. SetConf refreshes Betlocation, BetNums and
 * OldNums on groups that match by name, but leaves CutNum as it is.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Collections.Generic;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi.Template;
using System.Xml.Serialization;
using System.Drawing.Imaging;


namespace _152_号码N期不中跟上期
{
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 保存计方案
        /// </summary>
        private Struct_PlanGroup planInfo;
        /// <summary>
        /// 保存计方案
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }

        /// <summary>
        /// Location indexes this group bets on; each one yields its own set of content strings in
        /// CreateBetContent.
        /// </summary>
        private List<int> betlocation_;
        public List<int> Betlocation
        {
            get { return betlocation_; }
            set { betlocation_ = value; }
        }
        /// <summary>
        /// 使用号码专用的函式,填写的号码数组.五星的时候只支持三个位置号码相同的.使用[5,6,7,8,9]代表万,千,百,十,个.依次类推
        /// </summary>
        private List<int> betNums_;
        /// <summary>
        /// 使用号码专用的函式,填写的号码数组.五星的时候只支持三个位置号码相同的.使用[5,6,7,8,9]代表万,千,百,十,个.依次类推
        /// </summary>
        public List<int> BetNums
        {
            get { return betNums_; }
            set { betNums_ = value; }
        }


        /// <summary>
        /// 使用号码专用的函式,填写的号码数组.五星的时候只支持三个位置号码相同的.使用[5,6,7,8,9]代表万,千,百,十,个.依次类推
        /// </summary>
        private List<int> oldNums_;
        /// <summary>
        /// 使用号码专用的函式,填写的号码数组.五星的时候只支持三个位置号码相同的.使用[5,6,7,8,9]代表万,千,百,十,个.依次类推
        /// </summary>
        public List<int> OldNums
        {
            get { return oldNums_; }
            set { oldNums_ = value; }
        }

        /// <summary>
        /// Numbers cached when the group's no-win streak first reaches the plan's threshold. Null
        /// means nothing is cached, and CreateBetContent resets it to null whenever the streak
        /// drops below that threshold.
        /// </summary>
        private List<int> cutNum_;

        public List<int> CutNum
        {
            get { return cutNum_; }
            set { cutNum_ = value; }
        }
    }

  

}
