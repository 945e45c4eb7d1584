/*
 * One selection rule inside a group: CreateBetContent reads the draw numbers at SelectIndex for
 * enabled entries, reduces them to a value from 1 to 10, and bets the BetNums of whichever entry
 * has that value as CutResult.
 */
using System.Collections.Generic;

namespace _210_位置相加位置投注_Plan
{
    /// <summary>
    /// 下注详细信息
    /// </summary>
    public class BetInfo
    {
        private bool _OpenState;
        /// <summary>
        /// 开关状态
        /// </summary>
        public bool OpenState
        {
            get { return _OpenState; }
            set { _OpenState = value; }
        }
        private List<int> _SelectIndex;
        /// <summary>
        /// 选号
        /// </summary>
        public List<int> SelectIndex
        {
            get { return _SelectIndex; }
            set { _SelectIndex = value; }
        }
        /// <summary>
        /// Compared against the computed 1–10 value; that lookup scans every entry in the list,
        /// enabled or not.
        /// </summary>
        private int _CutResult;
        /// <summary>
        /// 计算结果
        /// </summary>
        public int CutResult
        {
            get { return _CutResult; }
            set { _CutResult = value; }
        }
        private List<int> _BetNums;
        /// <summary>
        /// 下注号码
        /// </summary>
        public List<int> BetNums
        {
            get { return _BetNums; }
            set { _BetNums = value; }
        }
    }
}
