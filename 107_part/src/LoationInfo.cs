/*
 * Plain data holder for one location: an open flag, a number and a list of bet strings.
 */
using System.Collections.Generic;

namespace 尾数遗漏大于设定_不新增
{
    public class LoationInfo
    {
        public bool OpenState { get; set; }

        public int openNum { get; set; }
        public List<string> BetNums { get; set; }
    }
}
