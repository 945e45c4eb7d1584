/*
 * Holds the plan's group list, template and helper objects, and measures current streaks of
 * two-sided results. GetCl visits each scope position plus position 11 and builds the candidate
 * result groups for the game. It drops groups that GetTwoSide rejects, then counts how many draws
 * from the start of winLog share one result. Labels whose run reaches min are returned with their
 * run lengths after tie and some total labels are filtered out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;

namespace 对子投注
{
    public partial class PlanInfo : IPlanBet
    {
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        public List<PlanGroup> ListGroup { get; set; }
        GameTools Tools_ { get; set; }
        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first read. Tools_ is private, so XmlSerializer does not write it.
            get 
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_; 
            }          
        }
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        public int start { get; set; }
        public int stopbet { get; set; }
        public Dictionary<string, int> GetCl(GameType game, List<Struct_WinningLogInfo> winLog, int min)
        {
            Dictionary<string, int> TwoSide = new Dictionary<string, int>();
            List<int> gameLOA = StaticTools.GetGameScopeLoation(game);
            // Position 11 gets special handling below: tie text stripping in the CQSSC branch and
            // total dragon/tiger exclusion in the BJPK10 branch.
            gameLOA.Add(11);//增加龙虎玩法
           
            foreach (var loa in gameLOA)
            {
                List<Struct_ShuangMianGroup> lineGroup = new List<Struct_ShuangMianGroup>();
                lineGroup.Add(Struct_ShuangMianGroup.大);
                lineGroup.Add(Struct_ShuangMianGroup.小);
                // At most one of these branches adds the tie group; the SFSC branch then adds
                // tiger and dragon for every position.
                if (StaticTools.ExceptGame(game, GameType.CQSSC) && loa <= 5)
                {
                    lineGroup.Add(Struct_ShuangMianGroup.和);
                }
                else if (StaticTools.ExceptGame(game, GameType.BJPK10) && loa == 11)
                {
                    lineGroup.Add(Struct_ShuangMianGroup.和);
                }
                else if (StaticTools.ExceptGame(game, GameType.XYNC) && loa <= 4)
                {
                    lineGroup.Add(Struct_ShuangMianGroup.和);
                }
   

                if (StaticTools.ExceptGame(game, GameType.SFSC))
                {
                    lineGroup.Add(Struct_ShuangMianGroup.虎);
                    lineGroup.Add(Struct_ShuangMianGroup.龙);
                }


                foreach (var group in lineGroup)
                {
                    // A true result means the group does not apply to this position, so no streak
                    // is measured for it.
                    if (GetTwoSide(game, group, loa) == true)
                    {
                        continue;
                    }
                    var mian = "";
                    int d = 0;
                    // The run starts at the first entry: mian takes its result and the loop stops
                    // at the first different one. Example: results 大,大,小 give d 2 and mian 大. An
                    // empty winLog leaves d 0 and mian empty.
                    foreach (var item in winLog)
                    {
                        var ke = GameTools.GetBallShuangMian(game, group, item.GameNum, loa, false);
                        if (mian.NotNullOrWhite() && mian != ke)
                        {
                            break;
                        }
                        d = d + 1;
                        mian = ke;
                    }

                    var str = GameTools.GetLocationChinese(game, loa) + " " + mian;

                    // Removes every 和 character from the label in this branch, so it is not
                    // dropped by the ends-with-和 filter below.
                    if (loa == 11 && StaticTools.ExceptGame(game, GameType.CQSSC))
                    {
                        str = str.Replace("和", "");
                    }
                    if (StaticTools.ExceptGame(game, GameType.CQSSC) && str.Contains("冠亞"))
                    {
                        continue;
                    }
                    if (str.EndsWith("和"))
                    {//排除和
                        continue;
                    }
                    if (StaticTools.ExceptGame(game, GameType.BJPK10) && str.Contains("總和 龍"))
                    {//排除北京总和龙虎
                        continue;
                    }
                    if (StaticTools.ExceptGame(game, GameType.BJPK10) && str.Contains("總和 虎"))
                    {//排除北京总和龙虎
                        continue;
                    }
                    // Only runs of length min or more are kept; with min 3, the 大,大,小 example (d
                    // 2) is dropped.
                    if (d >= min)
                    {
                        TwoSide.Add(str, d);
                    }
                }
            }
            return TwoSide;
        }

        /// <summary>
        /// Returns true when a group is not offered at a position. CQSSC branch: positions 1–5
        /// allow 大/小/和 and 6–11 allow 大/小. BJPK10 branch: 1–5 allow 大/小 and 11 allows 大/小/和. SFSC
        /// branch: 1–4 allow 大/小/龙/虎/和, 5–8 allow 大/小/龙/虎 and 11 allows 大/小/龙. In these branches,
        /// positions outside the listed ranges return false; any other game returns true for every
        /// group.
        /// </summary>
        public bool GetTwoSide(GameType gameType, OpenForYouyi.StructY.Struct_ShuangMianGroup group, int loa)
        {
            if (StaticTools.ExceptGame(gameType, GameType.CQSSC))
            {
                bool a = ((loa > 0) && (loa <= 5))
                    && (group != Struct_ShuangMianGroup.大)
                    && (group != Struct_ShuangMianGroup.小)
                    && (group != Struct_ShuangMianGroup.和);


                bool b = ((loa > 5))
                    && ((loa <= 11))
                    && (group != Struct_ShuangMianGroup.大)
                    && (group != Struct_ShuangMianGroup.小);

                return a || b;
            }
            else if (StaticTools.ExceptGame(gameType, GameType.BJPK10))
            {
                bool a = ((loa > 0) && (loa <= 5))
                    && (group != Struct_ShuangMianGroup.大)
                    && (group != Struct_ShuangMianGroup.小);

                bool b = ((loa == 11))
                   && (group != Struct_ShuangMianGroup.大)
                   && (group != Struct_ShuangMianGroup.小)
                   && (group != Struct_ShuangMianGroup.和);

                return a || b;
            }
            else if (StaticTools.ExceptGame(gameType, GameType.SFSC))
            {
                bool a = ((loa > 0) && (loa <= 4))
                    && (group != Struct_ShuangMianGroup.大)
                    && (group != Struct_ShuangMianGroup.小)
                    && (group != Struct_ShuangMianGroup.龙)
                    && (group != Struct_ShuangMianGroup.虎)
                    && (group != Struct_ShuangMianGroup.和);

                bool b = ((loa > 4))
                    && ((loa <= 8))
                    && (group != Struct_ShuangMianGroup.大)
                    && (group != Struct_ShuangMianGroup.小)
                    && (group != Struct_ShuangMianGroup.龙)
                    && (group != Struct_ShuangMianGroup.虎);
                bool c = ((loa == 11))
                   && (group != Struct_ShuangMianGroup.大)
                   && (group != Struct_ShuangMianGroup.小)
                   && (group != Struct_ShuangMianGroup.龙);
                return a || b || c;

            }

            return true;
        }
    }
}
