// Part of the stand-in results site (see Program.cs): the answers, one handler per format family. Each maps the
// site's own game codes to the games of Draws.cs. A "date" page holds the draws opened on that calendar day
// (the 1688 pages: of the lottery day that starts at 05:00; others say what theirs hold).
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
        static readonly Func<Request, string[]>[] Families = { Caishijie, CurIssue, Speedy, Fasty, DrawPages, Api68, Vip, Eps, Lv, Vegstop, SuperPick5, Happy, BiYing, Hq, Races,
            CqsscPages, Eth, Cp52, AuLucky, Eos, Un };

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

        static readonly Dictionary<string, string> VegstopGames = Map("getResult1 klpk getResult2 newwsklssc getResult4 newwshjpk getResult5 newwshjssc");
        static readonly Dictionary<string, string> DanmaiGames = Map("9 dmpk 10 dmssc 12 dmjssc 13 dmjscq");

        /// <summary>
        /// POST /vs/getResultN.do (date=yyyy-MM-dd, or null for the lottery day in progress): the lottery day's draws;
        /// with vcode (another site on the same pages) code=1, 2, 3: the lottery day of today, yesterday, the day before;
        /// POST /vs/getTop11.do: the last draw, the next issue and the seconds until it. Newest first.
        /// </summary>
        static string[] Vegstop(Request request)
        {
            Match match = Regex.Match(request.Path, "^/vs/(getResult\\d)\\.do$");
            string game = match.Success ? Game(request.Form["vcode"] != null ? DanmaiGames : VegstopGames, request.Form["vcode"] ?? match.Groups[1].Value) : null;
            if (game != null && request.Form["vcode"] != null)
            {
                DateTime day = Draws.Now.Date.AddDays(1 - int.Parse(request.Form["code"]));
                return Json(new { dataObject = Newest(Draws.Opened(game, day)).Select(d => new { issueNo = d.Issue, issueTime = Time(d.Time), numbers = d.Code }) });
            }
            if (game != null)
            {
                DateTime day = request.Form["date"] == "null" ? Draws.Current(game).Day : Date(request.Form["date"], "yyyy-MM-dd");
                return Json(new { dataObject = new { results = Newest(Draws.Opened(game, day)).Select(d => new { issueNo = d.Issue, date = Time(d.Time), numbers = d.Code }) } });
            }
            if (request.Path == "/vs/getTop11.do")
            {
                Draw last = Draws.Current("klpk"), next = Draws.Next(last);
                return Json(new { dataObject = new { issueNo = last.Issue, numbers = last.Code, currentDrawRemainSeconds = (int)Math.Round((next.Time - Draws.Now).TotalSeconds), currentDraw = next.Issue } });
            }
            return null;
        }

        /// <summary>
        /// POST /winning_numbers.aspx/Chawinning {gno:27,type:"date",singleDate,fromDate,toDate}: the draws from that
        /// minute to that minute on the site's clock (12 hours behind), or {type:"draw",roundno}: that draw;
        /// POST .../Chawinning_One: the latest draws. A script service: {"d":"HTML"}, a div per draw, newest first.
        /// </summary>
        static string[] SuperPick5(Request request)
        {
            if (!request.Path.StartsWith("/winning_numbers.aspx/Chawinning") || Field(request.Body, "gno") != "27")
            {
                return null;
            }
            IEnumerable<Draw> draws;
            if (request.Path.EndsWith("_One"))
            {
                draws = Draws.Latest("superk5", 0, 20);
            }
            else if (Field(request.Body, "type") == "draw")
            {
                string issue = Field(request.Body, "roundno");
                draws = Draws.Opened("superk5", Date(issue.Substring(0, 8), "yyyyMMdd")).Where(d => d.Issue == issue);
            }
            else
            {
                DateTime day = Date(Field(request.Body, "singleDate"), "yyyy-MM-dd").AddHours(12);
                draws = Newest(Draws.Between("superk5", day.Add(TimeSpan.Parse(Field(request.Body, "fromDate"))), day.Add(TimeSpan.Parse(Field(request.Body, "toDate"))).AddSeconds(1)));
            }
            string html = string.Concat(draws.Select(d => string.Format("<div><h2>DRAW: {0}</h2><p>Super Pick 5</p><p>{1}</p><div class=\"gamePageBalls\"><p>{2}</p></div></div>",
                d.Issue, Time(d.Time.AddHours(-12)), string.Concat(d.Nums.Select(n => string.Format("<span title=\"{0}\">{0}</span>", n))))));
            return Json(new { d = "<div class=\"currentNumbers\">" + html + "</div>" });
        }

        static readonly Dictionary<string, string> HappyGames = Map("1001 happypk 1002 happyssc 1003 happync");

        /// <summary>
        /// POST /API/GetResultInfo (dt, gameType): the calendar day's draws, newest first;
        /// POST /API/GetLastedInfo: the last draw of each game (Data1 to Data3).
        /// </summary>
        static string[] Happy(Request request)
        {
            string game = request.Path == "/API/GetResultInfo" ? Game(HappyGames, request.Form["gameType"]) : null;
            if (game != null)
            {
                return Json(new { Data = Newest(CalendarDay(game, Date(request.Form["dt"], "yyyy-MM-dd"))).Select(d => new { Dt = Time(d.Time), Qs = d.Issue, Num = d.Code }) });
            }
            if (request.Path == "/API/GetLastedInfo")
            {
                Func<Draw, object> last = d => new { Qs = d.Issue, Dt = Time(d.Time), Num = d.Code };
                return Json(new { Data = new { Data1 = last(Draws.Current("happypk")), Data2 = last(Draws.Current("happyssc")), Data3 = last(Draws.Current("happync")) } });
            }
            return null;
        }

        static readonly Dictionary<string, string> BiYingGames = Map("610 hqjssc 608 hqjscq 609 hqklc 613 hqft 604 hqjsscsd 602 hqjscqsd 603 hqklcsd");

        /// <summary>
        /// GET /History/Query?lotteryCode=&amp;date=: the day's draws, newest first; GET /History/QueryInfo?lotteryCode=:
        /// the last draw and the next. A client without the day's cookie first gets a script that sets it.
        /// </summary>
        static string[] BiYing(Request request)
        {
            string game = request.Path.StartsWith("/History/Query") ? Game(BiYingGames, request.Query["lotteryCode"]) : null;
            if (game == null)
            {
                return null;
            }
            string cookie = "by_pass=" + Draws.Now.ToString("yyyyMMdd");
            if (!(request.Cookie ?? "").Contains(cookie))
            {
                return Html("<html><body><script>document.cookie='" + cookie + "';location.reload();</script></body></html>");
            }
            if (request.Path == "/History/Query")
            {
                return Json(new { Data = Newest(ToMidnight(game, Date(request.Query["date"], "yyyy-MM-dd"))).Select(d => new { PeriodNo = d.Issue, PerDrawTime = Time(d.Time), DrawNo = d.Code }) });
            }
            Draw last = Draws.Current(game), next = Draws.Next(last);
            return Json(new { Data = new { DrawCode = last.Code, NextDrawTime = Time(next.Time), PrePeriodNo = last.Issue, NextPeriodNo = next.Issue } });
        }

        static readonly Dictionary<string, string> HqGames = Map("ygsc hqjssc ygssc hqjscq ygft hqft ygklc hqklc jssc hqjsscsd jsssc hqjscqsd jsklsf hqklcsd cqssc sscClass gdklsf klcClass xyft xyft");

        /// <summary>
        /// GET /kaijiang/{code}.json: the last draw and the next; /kaijiang/base_info.json: the same for each hq game by
        /// code; /server/history/award?page=&amp;page_size=&amp;gt=&amp;open_time=: a page of the day's draws, newest
        /// first, with the time of day only (a day's last draw may be at midnight, "00:00:00").
        /// </summary>
        static string[] Hq(Request request)
        {
            Func<string, object> info = game =>
            {
                Draw last = Draws.Current(game), next = Draws.Next(last);
                return new { issue = last.Issue, next_issue = next.Issue, draw_time = Time(last.Time), next_draw_time = Time(next.Time), draw_code = last.Code };
            };
            Match file = Regex.Match(request.Path, "^/kaijiang/(\\w+)\\.json$");
            if (file.Success && file.Groups[1].Value == "base_info")
            {
                return Json(HqGames.Where(a => a.Value.StartsWith("hq")).ToDictionary(a => a.Key, a => info(a.Value)));
            }
            if (file.Success && Game(HqGames, file.Groups[1].Value) != null)
            {
                return Json(info(HqGames[file.Groups[1].Value]));
            }
            string game = request.Path == "/server/history/award" ? Game(HqGames, request.Query["gt"]) : null;
            if (game == null)
            {
                return null;
            }
            int page = int.Parse(request.Query["page"]), size = int.Parse(request.Query["page_size"]);
            string day = request.Query["open_time"];
            return Json(new { data = new { list = Newest(ToMidnight(game, Date(day, "yyyy-MM-dd"))).Skip((page - 1) * size).Take(size)
                .Select(d => new { pc_issue = new[] { d.Issue + "期", d.Time.ToString("HH:mm:ss") }, open_date = day, draw_code = d.Code }) } });
        }

        static readonly Dictionary<string, string> RacesGames = Map("10005 aozxy10 10105 aozxy5 10004 jsft 10007 sgft 10002 jssc 10102 jscq 10003 xyft");

        /// <summary>
        /// GET /lottery-client-api/races/min/{code}/history?date=: the calendar day's draws, newest first;
        /// GET /lottery-client-api/races/min/{code}?issue=0: the last draw and the next.
        /// </summary>
        static string[] Races(Request request)
        {
            Match match = Regex.Match(request.Path, "^/lottery-client-api/races/min/(\\d+)(/history)?$");
            string game = match.Success ? Game(RacesGames, match.Groups[1].Value) : null;
            if (game == null)
            {
                return null;
            }
            if (match.Groups[2].Success)
            {
                return Json(new { content = Newest(CalendarDay(game, Date(request.Query["date"], "yyyy-MM-dd"))).Select(d => new { pdc = d.Nums, pdi = d.Issue, pdt = Time(d.Time) }) });
            }
            Draw last = Draws.Current(game), next = Draws.Next(last);
            return Json(new { msg = "SUCCESS", code = "0", content = new { pdc = last.Nums, pdi = last.Issue, pdt = Time(last.Time), di = next.Issue, dt = Time(next.Time) } });
        }

        /// <summary>
        /// Chongqing ssc pages, newest first: /chongqingssc-history-yyyy-MM-dd.htm (the calendar day) and
        /// /history_chongqingssc.aspx (the latest draws), rows of time, issue, digits; /ssc/cqssc/ and /chongqing/kaijiang/
        /// (the latest draws), rows of "ISSUE期", time, digits.
        /// </summary>
        static string[] CqsscPages(Request request)
        {
            Match day = Regex.Match(request.Path, "^/chongqingssc-history-(\\d{4}-\\d\\d-\\d\\d)\\.htm$");
            if (!day.Success && !new[] { "/history_chongqingssc.aspx", "/ssc/cqssc/", "/chongqing/kaijiang/" }.Contains(request.Path))
            {
                return null;
            }
            IEnumerable<Draw> draws = day.Success ? Newest(CalendarDay("sscClass", Date(day.Groups[1].Value, "yyyy-MM-dd"))) : Draws.Latest("sscClass", 0, 30);
            if (request.Path == "/ssc/cqssc/")
            {
                return Html("<html><body><div class='ssc_tab1'><table><tbody>" + string.Concat(draws.Select(d => string.Format("<tr><td>{0}期</td><td>{1}</td><td><div>{2}</div></td></tr>",
                    d.Issue, Time(d.Time), string.Concat(d.Nums.Select(n => "<span>" + n + "</span>"))))) + "</tbody></table></div></body></html>");
            }
            if (request.Path == "/chongqing/kaijiang/")
            {
                return Html("<html><body><table class='kjjg_table'><tr><th>期号</th><th>开奖时间</th><th>开奖号码</th></tr>" + string.Concat(draws.Select(d => string.Format("<tr><td>{0}期</td><td>{1}</td><td><div>{2}</div></td></tr>",
                    d.Issue, Time(d.Time), string.Concat(d.Nums.Select(n => "<div>" + n + "</div>"))))) + "</table></body></html>");
            }
            return Html("<html><body><table><tbody>" + string.Concat(draws.Select(d => string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>",
                Time(d.Time), d.Issue, string.Concat(d.Nums.Select(n => "<span>" + n + "</span>"))))) + "</tbody></table></body></html>");
        }

        static readonly Dictionary<string, string> EthGames = Map("7 ethAirship 6 ethF1 5 ethLottery 3 ethLucky5 2 eth3L 1 eth3D");

        /// <summary>
        /// GET /api/lotteryHistoryCodeInfo?lotteryId=&amp;limit=&amp;page= (from 0): a page of all the draws, newest first;
        /// the numbers one digit each ("0" for 10), the time in seconds.
        /// </summary>
        static string[] Eth(Request request)
        {
            string game = request.Path == "/api/lotteryHistoryCodeInfo" ? Game(EthGames, request.Query["lotteryId"]) : null;
            if (game == null)
            {
                return null;
            }
            int limit = int.Parse(request.Query["limit"]);
            return Json(new { data = Draws.Latest(game, int.Parse(request.Query["page"]) * limit, limit).Select(d => new { code = string.Concat(d.Nums.Select(n => n % 10)), ts = Ms(d.Time) / 1000, roundNo = d.Issue }) });
        }

        static readonly Dictionary<string, string> Cp52Games = Map("cqklsf ncClass xyft168 xyft azxy10 aozxy10 azxy5 aozxy5 sgft sgft");

        /// <summary>
        /// POST /pk10/api/history, /henei5/api_tool/history2, /cqklsf/api/history (lottery, date, period): the calendar
        /// day's draws, or without a date the latest "period" draws, newest first; numbers num1 to numN, time in seconds.
        /// </summary>
        static string[] Cp52(Request request)
        {
            string game = new[] { "/pk10/api/history", "/henei5/api_tool/history2", "/cqklsf/api/history" }.Contains(request.Path) ? Game(Cp52Games, request.Form["lottery"]) : null;
            if (game == null)
            {
                return null;
            }
            string date = request.Form["date"];
            IEnumerable<Draw> draws = string.IsNullOrEmpty(date) ? Draws.Latest(game, 0, int.Parse(request.Form["period"])) : Newest(CalendarDay(game, Date(date, "yyyy-MM-dd")));
            return Json(new
            {
                result = draws.Select(d =>
                {
                    Dictionary<string, object> row = new Dictionary<string, object>() { { "expect", d.Issue }, { "opentime", Ms(d.Time) / 1000 } };
                    for (int i = 0; i < d.Nums.Length; i++)
                    {
                        row["num" + (i + 1)] = d.Nums[i];
                    }
                    return row;
                })
            });
        }

        static readonly Dictionary<string, string> AuLuckyGames = Map("lucky-ball-10 aozxy10 lucky-ball-5 aozxy5");

        /// <summary>
        /// GET /results/{name}/: the last draw with the next issue, and the draws of the site's day, newest first; the
        /// site's clock is 91 minutes ahead, times "yyyy-MM-dd HH:mm:ss (ACST)".
        /// </summary>
        static string[] AuLucky(Request request)
        {
            Match match = Regex.Match(request.Path, "^/results/([\\w-]+)/$");
            string game = match.Success ? Game(AuLuckyGames, match.Groups[1].Value) : null;
            if (game == null)
            {
                return null;
            }
            Func<DateTime, string> acst = t => Time(t.AddMinutes(91)) + " (ACST)";
            Func<Draw, string> balls = d => string.Concat(d.Nums.Select(n => "<div>" + n + "</div>"));
            Draw last = Draws.Current(game);
            StringBuilder html = new StringBuilder("<html><body><div class='results_ball'><div class='results_ball_number'>");
            html.AppendFormat("<div class='brt2'><div class='brt2_font'><div>{0}</div><div>Draw <span>{1}</span></div></div><div class='brt2_ball'>{2}</div></div>", acst(last.Time), last.Issue, balls(last));
            html.AppendFormat("<div class='brt3'><div class='brt3_times'><div>Next draw <span>{0}</span></div></div></div></div></div>", Draws.Next(last).Issue);
            DateTime start = Draws.Now.AddMinutes(91).Date.AddMinutes(-91);
            foreach (Draw d in Newest(Draws.Between(game, start, start.AddDays(1))))
            {
                html.AppendFormat("<div class='past_numbers clearfix'><div>{0} Draw <strong>{1}</strong></div><div>{2}</div></div>", acst(d.Time), d.Issue, balls(d));
            }
            return Html(html.Append("</body></html>").ToString());
        }

        static readonly Dictionary<string, string> EosGames = Map("2 eospk 1 eosssc 4 eosxyft 5 eosfive");

        /// <summary>
        /// GET /api/get_session_data?lottery_id=&amp;date=: the calendar day's draws, newest first.
        /// </summary>
        static string[] Eos(Request request)
        {
            string game = request.Path == "/api/get_session_data" ? Game(EosGames, request.Query["lottery_id"]) : null;
            if (game == null)
            {
                return null;
            }
            return Json(new { data = Newest(CalendarDay(game, Date(request.Query["date"], "yyyy-MM-dd"))).Select(d => new { session_no = d.Issue, lottery_numbers = d.Nums }) });
        }

        static readonly Dictionary<string, string> UnGames = Map("46 hlpk 48 hlssc 37 hljssc 36 hljscq 15 gdfive 27 klcClass 28 ncClass 38 xyft 68 jssc 69 jscq");

        /// <summary>
        /// POST /gamePeriod/gamePeriodHistory.asp {"gameId","dOpenTimeFrom","dOpenTimeTo"}: the draws in that time, newest
        /// first (the 75-second games timed to the minute); POST /gamePeriod/gamePeriodLastQuery.asp {"gameId"}: the last
        /// draw and the next. Times in ms, numbers "a|b|c".
        /// </summary>
        static string[] Un(Request request)
        {
            string game = request.Path.StartsWith("/gamePeriod/") ? Game(UnGames, Field(request.Body, "gameId")) : null;
            Func<Draw, string> numbers = d => string.Join("|", d.Nums);
            if (game != null && request.Path == "/gamePeriod/gamePeriodLastQuery.asp")
            {
                Draw last = Draws.Current(game), next = Draws.Next(last);
                return Json(new { gamePeriod = last.Issue, openTime = Ms(last.Time), nextPeriod = next.Issue, nextOpenTime = Ms(next.Time), openNum = numbers(last) });
            }
            if (game != null && request.Path == "/gamePeriod/gamePeriodHistory.asp")
            {
                DateTime to = DateTime.ParseExact(Field(request.Body, "dOpenTimeTo"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                return Json(new
                {
                    results = Newest(Draws.Between(game, Date(Field(request.Body, "dOpenTimeFrom"), "yyyy-MM-dd"), to.AddSeconds(1)))
                        .Select(d => new { gamePeriod = d.Issue, openTime = Ms(game == "jssc" || game == "jscq" ? d.Time.AddSeconds(-d.Time.Second) : d.Time), openNum = numbers(d) })
                });
            }
            return null;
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

        /// <summary>
        /// A field of a JSON (or script object) body: "name":"value", name:"value" or "name":number.
        /// </summary>
        static string Field(string body, string name)
        {
            Match match = Regex.Match(body ?? "", "\"?" + name + "\"?\\s*:\\s*\"?([^\",}]*)");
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

        /// <summary>
        /// The opened draws after that day's midnight up to the next midnight inclusive (a day's last draw may be at midnight).
        /// </summary>
        static List<Draw> ToMidnight(string game, DateTime day)
        {
            return Draws.Between(game, day.AddSeconds(1), day.AddDays(1).AddSeconds(1));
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
