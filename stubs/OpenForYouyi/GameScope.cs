// Stand-in helper of the host program (OpenForYouyi.dll, not in this repository): the layout of each
// game family (positions, ball range, position names), on which GameTools and StaticTools rest.
using System.Collections.Generic;
using System.Linq;

namespace OpenForYouyi
{
    /// <summary>
    /// 彩种类别的号码布局
    /// </summary>
    internal class GameScope
    {
        /// <summary>
        /// 位置数
        /// </summary>
        public int Count;
        /// <summary>
        /// 最小号码
        /// </summary>
        public int Min;
        /// <summary>
        /// 最大号码
        /// </summary>
        public int Max;
        /// <summary>
        /// 各位置号码不重复(如 PK10 名次)
        /// </summary>
        public bool Distinct;
        /// <summary>
        /// 和值由前几个位置相加(PK10 冠亚和为 2,其余为全部位置)
        /// </summary>
        public int SumCount;
        /// <summary>
        /// 各位置名称
        /// </summary>
        public string[] Names;
        /// <summary>
        /// 和值位置(位置数 + 1)的名称
        /// </summary>
        public string SumName;

        static readonly string[] numerals = { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十",
            "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十" };

        static GameScope Balls(int count, int min, int max, bool distinct)
        {
            return new GameScope()
            {
                Count = count, Min = min, Max = max, Distinct = distinct, SumCount = count,
                Names = numerals.Take(count).Select(a => "第" + a + "球").ToArray(), SumName = "总和"
            };
        }

        static readonly GameScope pk10 = new GameScope()
        {
            Count = 10, Min = 1, Max = 10, Distinct = true, SumCount = 2,
            Names = new string[] { "冠军", "亚军", "第三名", "第四名", "第五名", "第六名", "第七名", "第八名", "第九名", "第十名" },
            SumName = "冠亚"
        };
        static readonly GameScope ssc = Balls(5, 0, 9, false);
        static readonly GameScope klsf = Balls(8, 1, 20, true);
        static readonly GameScope kl8 = Balls(20, 1, 80, true);
        static readonly GameScope k3 = Balls(3, 1, 6, false);
        static readonly GameScope d3 = Balls(3, 0, 9, false);
        static readonly GameScope pc28 = Balls(3, 0, 9, false);
        static readonly GameScope x11 = Balls(5, 1, 11, true);
        static readonly GameScope lhc = Balls(7, 1, 49, true);
        static readonly GameScope qxc = Balls(7, 0, 9, false);

        static readonly Dictionary<GameType, GameScope> families = new Dictionary<GameType, GameScope>();

        static void Add(GameScope scope, params GameType[] games)
        {
            foreach (GameType game in games)
            {
                families[game] = scope;
            }
        }

        static GameScope()
        {
            Add(ssc, GameType.SSC, GameType.ssc, GameType.重庆时时彩, GameType.CQSSC, GameType.时时彩, GameType.cqssc, GameType.CQ,
                GameType.分分彩, GameType.SscType, GameType.Ssc, GameType.Cqssc, GameType.Jxssc, GameType.万分时时彩,
                GameType.EBSSC, GameType.nc_cqssc, GameType.QQFC, GameType.三分时时彩, GameType.CQLFC,
                GameType.XYLFC, GameType.FFC, GameType.河内分分彩_全天, GameType.five, GameType.CQssc, GameType.XJP,
                GameType.PK10_双面, GameType.腾讯时时彩, GameType.加拿大3分时时彩, GameType.加拿大5分时时彩, GameType.加拿大2分时时彩,
                GameType.加拿大1分时时彩, GameType.老挝2分彩, GameType.老挝5分彩, GameType.台州时时彩, GameType.伊朗分分彩,
                GameType.韩国三分彩, GameType.供暖期上海三分彩, GameType.极速时时彩, GameType.五分彩, GameType.三分彩, GameType.一分彩,
                GameType.klssc, GameType.时时彩分分彩, GameType.时时彩二分彩, GameType.时时彩五分彩, GameType.重庆时时彩_1,
                GameType.时时彩如意123星, GameType.时时彩四星例如意1234, GameType.HappySsc, GameType.wfc, GameType.wfc_NK,
                GameType.SSC31, GameType.重庆1分彩, GameType.韩国1分彩, GameType.SFFC, GameType.重庆欢乐生肖, GameType.欢乐生肖);
            Add(klsf, GameType.KLC, GameType.NC, GameType.klc, GameType.nc, GameType.快乐彩, GameType.广东快乐十分,
                GameType.重庆幸运农场, GameType.xync, GameType.快乐十分, GameType.黑龙江快乐十分, GameType.Klc, GameType.klsf,
                GameType.NongCunKeNo, GameType.Nc178, GameType.Cqklsf, GameType.nonongchang, GameType.nc_klc, GameType.XYNC,
                GameType.Klsf, GameType.幸运农场, GameType.Xync3, GameType.幸运农场_双面, GameType.gdklsf,
                GameType.klc__GDKLSFContest, GameType.wfc_NC, GameType.kl10f, GameType.NCYKC, GameType.JSKLSF, GameType.TJKP);
            Add(kl8, GameType.北京快乐8, GameType.BJKL8, GameType.快乐8, GameType.bjk8, GameType.加拿大快乐8, GameType.klc__KenoContest);
            Add(k3, GameType.江苏快三, GameType.快三, GameType.三分快3, GameType.北京快三, GameType.韩国1分快三, GameType.加拿大3分快三,
                GameType.加拿大2分快三, GameType.加拿大1分快三, GameType.加拿大2分快三_, GameType.极速快三, GameType.三分快三,
                GameType.五分快三, GameType.广东十分快三, GameType.kuai3, GameType.jiangsuks);
            Add(x11, GameType.SD_11Y_, GameType.加拿大2分11选5, GameType.加拿大3分11选5, GameType.加拿大5分11选5,
                GameType.加拿大1分11选5, GameType.广东11选5);
            Add(d3, GameType.福彩3D, GameType.FC3D, GameType.排列三, GameType.Pl3, GameType.三星彩_3);
            Add(pc28, GameType.jnd28, GameType.kl10_pc28, GameType.PcDandan, GameType.xingyun28, GameType.PC蛋蛋, GameType.PC蛋蛋28,
                GameType.BJ28, GameType.JND28, GameType.北京28, GameType.BeiJing28, GameType.XYE28);
            Add(lhc, GameType.香港六合彩, GameType.LhcType, GameType.Six, GameType.LHC, GameType.台湾大乐透);
            Add(qxc, GameType.QXC);
        }

        /// <summary>
        /// 彩种所属类别的布局(未列出的彩种按 PK10 类)
        /// </summary>
        public static GameScope Of(GameType game)
        {
            GameScope scope;
            return families.TryGetValue(game, out scope) ? scope : pk10;
        }

        /// <summary>
        /// 彩种的号码范围
        /// </summary>
        public List<int> Numbers()
        {
            return Enumerable.Range(Min, Max - Min + 1).ToList();
        }

        /// <summary>
        /// 和值
        /// </summary>
        public int Sum(List<int> nums)
        {
            return nums.Take(SumCount).Sum();
        }

        /// <summary>
        /// 和值的最小值与最大值
        /// </summary>
        public void SumRange(out int min, out int max)
        {
            if (Distinct)
            {
                min = Enumerable.Range(Min, SumCount).Sum();
                max = Enumerable.Range(Max - SumCount + 1, SumCount).Sum();
            }
            else
            {
                min = Min * SumCount;
                max = Max * SumCount;
            }
        }

        /// <summary>
        /// 和值等于 sum 的概率(PK10 类为不重复的前两名,其余按各位独立)
        /// </summary>
        public double SumProbability(int sum)
        {
            List<int> nums = Numbers();
            if (Distinct && SumCount == 2)
            {
                int hits = nums.Sum(a => nums.Count(b => b != a && a + b == sum));
                return hits / (double)(nums.Count * (nums.Count - 1));
            }
            Dictionary<int, double> dist = new Dictionary<int, double>() { { 0, 1.0 } };
            for (int i = 0; i < SumCount; i++)
            {
                Dictionary<int, double> next = new Dictionary<int, double>();
                foreach (KeyValuePair<int, double> item in dist)
                {
                    foreach (int n in nums)
                    {
                        double p;
                        next.TryGetValue(item.Key + n, out p);
                        next[item.Key + n] = p + item.Value / nums.Count;
                    }
                }
                dist = next;
            }
            double result;
            return dist.TryGetValue(sum, out result) ? result : 0;
        }
    }
}
