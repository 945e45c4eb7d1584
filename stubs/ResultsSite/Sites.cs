// Part of the stand-in results site (see Program.cs): the answers, one handler per format family. Each maps the
// site's own game codes to the games of Draws.cs. A "date" page holds the draws opened on that calendar day
// (the 1688 pages: of the lottery day that starts at 05:00).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace ResultsSite
{
    public static class Sites
    {
        static readonly Func<Request, string[]>[] Families = { Caishijie, CurIssue, Speedy, Fasty, DrawPages, Api68, Vip, Eps, Lv };

        /// <summary>
        /// The answer to a request: content type and content; null when no site knows it (404).
        /// </summary>
        public static string[] Answer(Request request)
        {
            foreach (Func<Request, string[]> family in Families)
            {
                string[] answer = family(request);
                if (answer != null)
                {
                    return answer;
                }
            }
            return null;
        }

        static readonly Dictionary<string, string> CaishijieGames = Map("pk10 pk10Class shishicai sscClass gdkl10 klcClass xync ncClass xyft xyft gd11x5 gdfive xjssc xjssc tjssc tjssc jsk3 jsk3 gxk3 gxk3");

        /// <summary>
        /// /{code}/getawarddata: the current and next draw (the period of daily games is the place in the day);
        /// /{code}/kaijiang?date=: a table of the day's draws, issue "yyyyMMdd-NN" and time "HH:mm".
        /// </summary>
        static string[] Caishijie(Request request)
        {
            Match match = Regex.Match(request.Path, "^/(\\w+)/(getawarddata|kaijiang)$");
            string game = match.Success ? Game(CaishijieGames, match.Groups[1].Value) : null;
            if (game == null)
            {
                return null;
            }
            Func<Draw, string> period = d => game == "pk10Class" ? d.Issue : d.Seq.ToString();
            if (match.Groups[2].Value == "getawarddata")
            {
                Draw current = Draws.Current(game), next = Draws.Next(current);
                return Json(new
                {
                    current = new { awardTime = Time(current.Time), period = period(current), result = current.Code },
                    next = new { awardTime = Time(next.Time), period = period(next) }
                });
            }
            string table = game == "pk10Class" || game == "xyft" ? "history" : game == "klcClass" || game == "ncClass" ? "dataContainer" : "tbHistory";
            string numbers = game == "pk10Class" || game == "xyft" ? "number_pk10" : game == "ncClass" ? "number_xync" : game == "jsk3" || game == "gxk3" ? "number_k3" : "number_redAndBlue";
            StringBuilder html = new StringBuilder("<html><body><table id='" + table + "'><tbody>");
            foreach (Draw d in Newest(CalendarDay(game, Date(request.Query["date"], "yyyy-MM-dd"))))
            {
                html.AppendFormat("<tr><td><i class='font_gray666'>{0}</i><i class='font_gray999'>{1:HH:mm}</i></td><td><div class='{2}'>{3}</div></td></tr>",
                    game == "pk10Class" ? d.Issue : d.Day.ToString("yyyyMMdd") + "-" + d.Seq.ToString("00"), d.Time, numbers,
                    string.Concat(d.Nums.Select(n => string.Format("<span class='num{0:00}' data-number='{0}'>{0}</span>", n))));
            }
            return Html(html.Append("</tbody></table></body></html>").ToString());
        }

        static readonly Dictionary<string, string> CurIssueGames = Map("bjpk10 pk10Class cqssc sscClass gdkl10 klcClass xyft xyft gd11x5 gdfive xjssc xjssc tjssc tjssc jsk3 jsk3 gxk3 gxk3 cqxync ncClass");

        /// <summary>
        /// /data/Current/{code}/CurIssue.json: the last draw and the next issue, times in ms;
        /// /data/{code}/lotteryList/yyyy-MM-dd.json: the day's draws.
        /// </summary>
        static string[] CurIssue(Request request)
        {
            Match current = Regex.Match(request.Path, "^/data/Current/(\\w+)/CurIssue\\.json$");
            Match list = Regex.Match(request.Path, "^/data/(\\w+)/lotteryList/(\\d{4}-\\d\\d-\\d\\d)\\.json$");
            string game = current.Success ? Game(CurIssueGames, current.Groups[1].Value) : list.Success ? Game(CurIssueGames, list.Groups[1].Value) : null;
            if (game == null)
            {
                return null;
            }
            if (current.Success)
            {
                Draw last = Draws.Current(game), next = Draws.Next(last);
                return Json(new { preIssue = last.Issue, issue = next.Issue, openNum = last.Nums, currentOpenDateTime = Ms(last.Time), openDateTime = Ms(next.Time) });
            }
            return Json(Newest(CalendarDay(game, Date(list.Groups[2].Value, "yyyy-MM-dd"))).Select(d => new { issue = d.Issue, openDateTime = Time(d.Time), openNum = d.Nums }));
        }

        static readonly Dictionary<string, string> SpeedyGames = Map("speedy10 jssc speedy5 jscq sbspeedy10 jsft");

        /// <summary>
        /// /{name}-result.php: the last draw; /{name}-moreresult.php?time={s}: the draws of that day up to that time.
        /// </summary>
        static string[] Speedy(Request request)
        {
            Match match = Regex.Match(request.Path, "^/(\\w+)-(result|moreresult)\\.php$");
            string game = match.Success ? Game(SpeedyGames, match.Groups[1].Value) : null;
            if (game == null)
            {
                return null;
            }
            StringBuilder html = new StringBuilder("<html><body>");
            if (match.Groups[2].Value == "result")
            {
                Draw last = Draws.Current(game);
                html.AppendFormat("<span class='txtbold'>{0}, {1}</span>", last.Issue, Time(last.Time));
                html.Append(string.Concat(last.Nums.Select(n => "<div class='resultnum2'>" + n + "</div>")));
            }
            else
            {
                DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(long.Parse(request.Query["time"])).ToLocalTime();
                foreach (Draw d in Newest(Draws.Between(game, time.Date, time.AddSeconds(1))))
                {
                    html.AppendFormat("<div class='row bordergray2 pb10 pt10'><div class='col-xs-5  col-md-3 mt5'>{0}</div><div class='hidden-xs  col-md-3 mt5 pr0'>{1}</div><div class='col-xs-7  col-md-6'>{2}</div></div>",
                        d.Issue, Time(d.Time), string.Concat(d.Nums.Select(n => "<div class='resultnum3'>" + n + "</div>")));
                }
            }
            return Html(html.Append("</body></html>").ToString());
        }

        static readonly Dictionary<string, string> FastyGames = Map("60 aozxy5 16 xyft 51 jssc 63 jsft 52 jscq 59 aozxy10 15 ncClass");

        /// <summary>
        /// POST /FastyLottery/Lottery/openHistory (gameId, date): the day's draws;
        /// POST /FastyLottery/Lottery/findLastIssue (idArr): the last draw, the next issue and the seconds until it.
        /// </summary>
        static string[] Fasty(Request request)
        {
            if (request.Path == "/FastyLottery/Lottery/openHistory" && Game(FastyGames, request.Form["gameId"]) != null)
            {
                return Json(new { content = Newest(CalendarDay(Game(FastyGames, request.Form["gameId"]), Date(request.Form["date"], "yyyy-MM-dd"))).Select(d => new { issue = d.Issue, openTime = Time(d.Time), result = d.Nums }) });
            }
            if (request.Path == "/FastyLottery/Lottery/findLastIssue" && Game(FastyGames, request.Form["idArr"]) != null)
            {
                Draw last = Draws.Current(Game(FastyGames, request.Form["idArr"])), next = Draws.Next(last);
                return Json(new { content = new[] { new { lastIssue = last.Issue, lastOpenTime = Time(last.Time), lastResult = last.Nums, openTime = (int)(next.Time - Draws.Now).TotalSeconds, issue = next.Issue } } });
            }
            return null;
        }

        static readonly Dictionary<string, string> DrawPageGames = Map("speed10 jssc pk10 pk10Class xyft xyft jspk10 jssc jsssc jscq xjssc xjssc jsft jsft sgft sgft tjssc tjssc");

        /// <summary>
        /// /draw-{code}-yyyyMMdd.html: a table of the day's draws, "&lt;span&gt;issue&lt;/span&gt;&amp;nbsp;HH:mm:ss";
        /// /api/newest?code=: the last draw and the next issue (xyft and xjssc give the place in the day there).
        /// </summary>
        static string[] DrawPages(Request request)
        {
            Match page = Regex.Match(request.Path, "^/draw-(\\w+)-(\\d{8})\\.html$");
            string code = page.Success ? page.Groups[1].Value : request.Path == "/api/newest" ? request.Query["code"] : null;
            string game = Game(DrawPageGames, code);
            if (game == null)
            {
                return null;
            }
            if (page.Success)
            {
                StringBuilder html = new StringBuilder("<html><body><table id='table-" + code + "'>");
                foreach (Draw d in Newest(CalendarDay(game, Date(page.Groups[2].Value, "yyyyMMdd"))))
                {
                    html.AppendFormat("<tr class='tr'><td><span>{0}</span>&nbsp;{1:HH:mm:ss}</td><td><div>{2}</div></td></tr>", d.Issue, d.Time, string.Concat(d.Nums.Select(n => "<span>" + n + "</span>")));
                }
                return Html(html.Append("</table></body></html>").ToString());
            }
            Func<Draw, string> issue = d => code == "xyft" || code == "xjssc" ? d.Seq.ToString("000") : d.Issue;
            Draw last = Draws.Current(game);
            return Json(new { data = new { current = issue(Draws.Next(last)), newest = new { issue = issue(last), time = Time(last.Time), code = last.Code, array = last.Nums } } });
        }

        static readonly Dictionary<string, string> Api68Games = Map("10001 pk10Class 10057 xyft 10037 jssc 10035 jsft 10058 sgft 10012 aozxy10 10075 sgssc 10010 aozxy5 10036 jscq 21203 comxyft 21204 comxyftm3 11201 comxysscm3");
        static readonly Dictionary<string, string> YunGames = Map("40 tycaozxy10 38 tycaozxy5 22 tycjssc 23 tycjscq 21 tycxyft 28 tycjsft");

        /// <summary>
        /// The "preDraw" JSON family: .../getLotteryPksInfo, .../getBaseCQShiCai and /api/lottery/current (lotCode or
        /// code): {"result":{"data":{last draw, drawIssue, drawTime}}}; .../getPksHistoryList, .../getBaseCQShiCaiList
        /// and /api/lottery/history (date): {"result":{"data":[the day's draws]}}; /js/5fc_data.php?type=yyyy-M-d (the
        /// Taiwan game); /apidata/history.ashx?gameno=&amp;valstring= ({"result":[the day's draws, oldest first]}).
        /// </summary>
        static string[] Api68(Request request)
        {
            string name = request.Path.Substring(request.Path.LastIndexOf('/') + 1).Split('.')[0];
            string game = Game(Api68Games, request.Query["lotCode"] ?? request.Query["code"]);
            if (game != null && (name == "getLotteryPksInfo" || name == "getBaseCQShiCai" || request.Path == "/api/lottery/current"))
            {
                Draw last = Draws.Current(game), next = Draws.Next(last);
                return Json(new { result = new { data = new { preDrawIssue = last.Issue, preDrawTime = Time(last.Time), preDrawCode = last.Code, drawIssue = next.Issue, drawTime = Time(next.Time) } } });
            }
            if (game != null && (name == "getPksHistoryList" || name == "getBaseCQShiCaiList" || request.Path == "/api/lottery/history"))
            {
                return Json(new { result = new { data = PreDraws(Newest(CalendarDay(game, Date(request.Query["date"], "yyyy-MM-dd")))) } });
            }
            if (request.Path == "/js/5fc_data.php")
            {
                return Json(new { result = new { data = PreDraws(Newest(CalendarDay("taiwanbg", Date(request.Query["type"], "yyyy-M-d")))) } });
            }
            if (request.Path == "/apidata/history.ashx" && Game(YunGames, request.Query["gameno"]) != null)
            {
                return Json(new { result = PreDraws(CalendarDay(Game(YunGames, request.Query["gameno"]), Date(request.Query["valstring"], "yyyy-MM-dd"))) });
            }
            return null;
        }

        static readonly Dictionary<string, string> VipGames = Map("JSSC3 viphappypk JSSSC3 viphappyssc JSSC75 viphappyjssc JSSSC75 viphappyjscq XYFT5 vipxyftII");

        /// <summary>
        /// /getHistory.ashx?name=&amp;date=yyyy-MM-dd|today: the lottery day's draws, newest first, time "HH:mm:ss".
        /// </summary>
        static string[] Vip(Request request)
        {
            string game = request.Path == "/getHistory.ashx" ? Game(VipGames, request.Query["name"]) : null;
            if (game == null)
            {
                return null;
            }
            DateTime day = request.Query["date"] == "today" ? Draws.Now.AddHours(-5).Date : Date(request.Query["date"], "yyyy-MM-dd");
            return Json(Newest(Draws.Opened(game, day)).Select(d => new { qihao = d.Issue, kjsj = d.Time.ToString("HH:mm:ss"), kjhm = d.Code }));
        }

        static readonly Dictionary<string, string> EpsGames = Map("26 epspk 35 epspk300");

        /// <summary>
        /// POST /api/ws_lottery.asmx/DrawInfo {"gameno":N}: {"d":"JSON text"} (a script service) of the next issue and the
        /// last draw, its time "MM-dd HH:mm:ss" in the site's zone, 12 hours behind.
        /// </summary>
        static string[] Eps(Request request)
        {
            string game = request.Path == "/api/ws_lottery.asmx/DrawInfo" ? Game(EpsGames, GameNo(request)) : null;
            if (game == null)
            {
                return null;
            }
            Draw last = Draws.Current(game);
            string d = new JavaScriptSerializer().Serialize(new { issue = Draws.Next(last).Issue, data = new { issueNo = last.Issue, openTime = last.Time.AddHours(-12).ToString("MM-dd HH:mm:ss", CultureInfo.InvariantCulture), openCode = last.Code } });
            return Json(new { d });
        }

        static readonly Dictionary<string, string> LvGames = Map("44 lvdc5 45 lvpk10");

        /// <summary>
        /// POST /api/getdata/CurDrawInfo {"gameno":N}: the next issue and the last draws, newest first.
        /// </summary>
        static string[] Lv(Request request)
        {
            string game = request.Path == "/api/getdata/CurDrawInfo" ? Game(LvGames, GameNo(request)) : null;
            if (game == null)
            {
                return null;
            }
            Draw last = Draws.Current(game);
            return Json(new { data = new { issueNo = Draws.Next(last).Issue, data = Newest(Draws.Opened(game, last.Day)).Take(10).Select(d => new { issueNo = d.Issue, openCode = d.Code, openTime = Time(d.Time) }) } });
        }

        static Dictionary<string, string> Map(string pairs)
        {
            string[] words = pairs.Split(' ');
            return Enumerable.Range(0, words.Length / 2).ToDictionary(i => words[i * 2], i => words[i * 2 + 1]);
        }

        static string Game(Dictionary<string, string> games, string code)
        {
            string game;
            return code != null && games.TryGetValue(code, out game) ? game : null;
        }

        static string GameNo(Request request)
        {
            Match match = Regex.Match(request.Body ?? "", "\"gameno\"\\s*:\\s*(\\d+)");
            return match.Success ? match.Groups[1].Value : null;
        }

        static IEnumerable<object> PreDraws(IEnumerable<Draw> draws)
        {
            return draws.Select(d => new { preDrawIssue = d.Issue, preDrawTime = Time(d.Time), preDrawCode = d.Code });
        }

        static List<Draw> CalendarDay(string game, DateTime day)
        {
            return Draws.Between(game, day, day.AddDays(1));
        }

        static IEnumerable<Draw> Newest(IEnumerable<Draw> draws)
        {
            return draws.Reverse();
        }

        static DateTime Date(string text, string format)
        {
            return DateTime.ParseExact(text ?? "", format, CultureInfo.InvariantCulture);
        }

        static string Time(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Milliseconds since 1970-01-01 taken as local time (the sources turn them back that way).
        /// </summary>
        static long Ms(DateTime time)
        {
            return (time - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).Ticks / 10000;
        }

        static string[] Json(object value)
        {
            return new[] { "application/json", new JavaScriptSerializer() { MaxJsonLength = int.MaxValue }.Serialize(value) };
        }

        static string[] Html(string html)
        {
            return new[] { "text/html", html };
        }
    }
}
