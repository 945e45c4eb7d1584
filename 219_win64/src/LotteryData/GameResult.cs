/*
 * Holds one draw's opened numbers with the time they were opened.
 */
using System;
using System.Collections.Generic;

namespace LotteryData
{
    public class GameResult
    {
        public List<int> Result { get; set; }

        public DateTime OpenTime { get; set; }
    }
}
