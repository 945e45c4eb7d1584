/*
 * Makes independent copies of a branch list, so spawned children do not share branch state with
 * their parent.
 */
using System.Collections.Generic;

namespace _048_双面多组金字塔
{
    /// <summary>
    /// 集合一些静态方法
    /// </summary>
    public static class Static_Tools
    {
        /// <summary>
        /// 复制一份BetGroup
        /// </summary>
        public static List<_046_双面多组高级金额.BetGroup> CopyBetGroup(List<_046_双面多组高级金额.BetGroup> list)
        {
            List<_046_双面多组高级金额.BetGroup> ret = new List<_046_双面多组高级金额.BetGroup>();
            foreach (_046_双面多组高级金额.BetGroup item in list)
            {
                // Each copy gets new content configured from the source and then reset, with zero
                // counters, so only the configuration carries over.
                _046_双面多组高级金额.BetGroup temp = new _046_双面多组高级金额.BetGroup();
                temp.BetContent = new OpenForYouyi.StructY.Struct_InWinContentCutMode();
                temp.BetContent.SetConf(item.BetContent, false);
                temp.BetContent.ResetContent();
                temp.MarkMoney = 0;
                temp.WinNum = 0;
                ret.Add(temp);
            }
            return ret;
        }
    }
}
