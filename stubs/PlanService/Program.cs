// Stand-in for the web service of the four web-service plans (not in this repository): one small SOAP 1.1 server on
// 127.0.0.1 for both of its services, the same calls as the ASMX services the plans' generated clients were made from.
//   ServerData (177_243Plan, 183_251PlanElveNix): GetCl(gameId, u, p) gives the current streak of each position's
//     big/small, odd/even and dragon/tiger and of the sum of the first two ("冠军 大小 大=3", one line each, longest
//     first), from the draws of that game it has been handed. PK10 draws (10 numbers): big is 6 to 10, sum big 12 to 19.
//   DataBetServer (067_067, 114_139): AddBet(addkey, betUser, betKey, gameIndex, betContet_a) keeps the bets it is
//     sent, prints them, and answers 成功.
// The draws are handed to it as they open (the example host does it): POST /draws?game=<game id> with one draw line
// "issue yyyy-MM-dd HH:mm n1,n2,...". A draw whose issue is not after the game's last one starts that game anew.
//   PlanService <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace PlanService
{
    public static class Program
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace tempuri = "http://tempuri.org/";
        static readonly string[] names = { "冠军", "亚军", "第三名", "第四名", "第五名", "第六名", "第七名", "第八名", "第九名", "第十名" };

        /// <summary>
        /// The draws handed to it, by game id: issue and numbers, oldest first.
        /// </summary>
        static readonly Dictionary<int, List<KeyValuePair<long, int[]>>> draws = new Dictionary<int, List<KeyValuePair<long, int[]>>>();

        /// <summary>
        /// The bets sent with AddBet: "gameIndex user entry".
        /// </summary>
        static readonly List<string> bets = new List<string>();

        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: PlanService <port>");
                return 2;
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("plan service on http://127.0.0.1:{0}/", port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string answer;
                if (context.Request.Url.AbsolutePath == "/draws")
                {
                    answer = AddDraw(int.Parse(context.Request.QueryString["game"]), body);
                    context.Response.ContentType = "text/plain; charset=utf-8";
                }
                else
                {
                    answer = Soap(XDocument.Parse(body), context.Response);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static string AddDraw(int game, string line)
        {
            string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            long issue = long.Parse(parts[0]);
            List<KeyValuePair<long, int[]>> list;
            if (!draws.TryGetValue(game, out list) || list.Count > 0 && list.Last().Key >= issue)
            {
                draws[game] = list = new List<KeyValuePair<long, int[]>>();
            }
            list.Add(new KeyValuePair<long, int[]>(issue, parts[parts.Length - 1].Split(',').Select(int.Parse).ToArray()));
            return "ok";
        }

        /// <summary>
        /// Answers one SOAP call: its body element names the operation, the elements in it are the parameters.
        /// </summary>
        static string Soap(XDocument request, HttpListenerResponse response)
        {
            XElement call = request.Root.Element(soap + "Body").Elements().First();
            Dictionary<string, string> p = call.Elements().ToDictionary(a => a.Name.LocalName, a => a.Value);
            string op = call.Name.LocalName;
            object result;
            if (op == "GetCl")
            {
                string streaks = Streaks(int.Parse(p["gameId"]));
                Console.WriteLine("GetCl game {0}: {1}", p["gameId"], streaks.Split('\n').First());
                result = streaks;
            }
            else if (op == "AddBet")
            {
                string[] entries = (p.ContainsKey("betContet_a") ? p["betContet_a"] : "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                bets.AddRange(entries.Select(a => p["gameIndex"] + " " + p["betUser"] + " " + a));
                Console.WriteLine("AddBet {0} {1}: {2} (held {3})", p["gameIndex"], p["betUser"], string.Join(",", entries), bets.Count);
                result = "成功";
            }
            else
            {
                response.StatusCode = 500;
                return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body",
                    new XElement(soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "no operation " + op))))).ToString();
            }
            return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body",
                new XElement(tempuri + (op + "Response"), new XElement(tempuri + (op + "Result"), result))))).ToString();
        }

        /// <summary>
        /// The current streak of each position's big/small, odd/even, dragon/tiger (positions 1 to 5 against 10 to 6)
        /// and of the sum of the first two, longest first (in position order where equal); "" without draws.
        /// </summary>
        static string Streaks(int game)
        {
            List<KeyValuePair<long, int[]>> list;
            if (!draws.TryGetValue(game, out list) || list.Count == 0)
            {
                return "";
            }
            List<KeyValuePair<string, Func<int[], string>>> sides = new List<KeyValuePair<string, Func<int[], string>>>();
            for (int i = 0; i < names.Length; i++)
            {
                int at = i;
                sides.Add(new KeyValuePair<string, Func<int[], string>>(names[at] + " 大小", n => n[at] >= 6 ? "大" : "小"));
                sides.Add(new KeyValuePair<string, Func<int[], string>>(names[at] + " 单双", n => n[at] % 2 == 1 ? "单" : "双"));
                if (at < 5)
                {
                    sides.Add(new KeyValuePair<string, Func<int[], string>>(names[at] + " 龙虎", n => n[at] > n[9 - at] ? "龙" : "虎"));
                }
            }
            sides.Add(new KeyValuePair<string, Func<int[], string>>("冠亚和 大小", n => n[0] + n[1] >= 12 ? "大" : "小"));
            sides.Add(new KeyValuePair<string, Func<int[], string>>("冠亚和 单双", n => (n[0] + n[1]) % 2 == 1 ? "单" : "双"));
            var streaks = sides.Select(side =>
            {
                string now = side.Value(list.Last().Value);
                int length = 0;
                for (int i = list.Count - 1; i >= 0 && side.Value(list[i].Value) == now; i--)
                {
                    length++;
                }
                return new { Line = side.Key + " " + now, Length = length };
            });
            return string.Join("\n", streaks.OrderByDescending(a => a.Length).Select(a => a.Line + "=" + a.Length));
        }
    }
}
