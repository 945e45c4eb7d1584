/*
 * One bet rule: an on/off flag, trigger numbers, and the numbers to bet.
 */
using System.Collections.Generic;

namespace 位置号码上下期监控开某投某
{
    public class LoationInfo
    {
        public bool OpenState { get; set; }
        public List<int> openNum { get; set; }

        public List<int> BetNums { get; set; }
    }
}
