// Stand-in for the results sites that the result sources of 219_win64 read (sites that are not in this repository
// and can't be had). One small HTTP server on 127.0.0.1 answers every source's requests in the format that source
// parses (Sites.cs, one handler per format family), from draws it computes from the clock (Draws.cs).
// One port serves http and https: a connection that starts with a TLS handshake gets TLS with the certificate of
// this machine that .ci/run makes (the sources accept only certificates the machine trusts), in TLS 1.2 only, as sites
// that refuse the obsolete versions do. It is a plain TcpListener, since Mono's HttpListener takes its TLS certificate
// only from files per port in the user's profile.
//   ResultsSite <port> [certificate.pfx] [--lag seconds]
//   (certificate: /etc/ssl/results-site/site.pfx by default; --lag: the site is that many seconds behind the clock)
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace ResultsSite
{
    /// <summary>
    /// One request: method, path (with repeated "/" made one), query, body and the Cookie header.
    /// </summary>
    public class Request
    {
        public string Method;
        public string Path;
        public NameValueCollection Query;
        public string Body;
        public string Cookie;

        /// <summary>
        /// The body read as a form.
        /// </summary>
        public NameValueCollection Form
        {
            get { return HttpUtility.ParseQueryString(Body ?? ""); }
        }
    }

    public static class Program
    {
        static X509Certificate2 certificate;

        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: ResultsSite <port> [certificate.pfx] [--lag seconds]");
                return 2;
            }
            string pfx = "/etc/ssl/results-site/site.pfx";
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--lag" && i + 1 < args.Length)
                {
                    Draws.Lag = int.Parse(args[++i]);
                }
                else
                {
                    pfx = args[i];
                }
            }
            if (File.Exists(pfx))
            {
                certificate = new X509Certificate2(pfx, "");
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("results site on http{0}://localhost:{1}/{2}", certificate != null ? "(s)" : "", port, Draws.Lag > 0 ? " lagging " + Draws.Lag + " s" : "");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answers one request on one connection.
        /// </summary>
        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    byte[] first = new byte[1];
                    if (client.Client.Receive(first, 0, 1, SocketFlags.Peek) == 1 && first[0] == 0x16 && certificate != null)
                    {
                        SslStream ssl = new SslStream(stream, false);
                        ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                        stream = ssl;
                    }
                    string[] line = ReadLine(stream).Split(' ');
                    NameValueCollection headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
                    for (string header = ReadLine(stream); header.Length > 0; header = ReadLine(stream))
                    {
                        int colon = header.IndexOf(':');
                        headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
                    }
                    if ((headers["Expect"] ?? "").StartsWith("100"))
                    {
                        Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                    }
                    byte[] body = new byte[int.Parse(headers["Content-Length"] ?? "0")];
                    for (int read = 0; read < body.Length;)
                    {
                        read += stream.Read(body, read, body.Length - read);
                    }
                    string target = line.Length > 1 ? line[1] : "/";
                    Request request = new Request()
                    {
                        Method = line[0],
                        Path = Regex.Replace(target.Split('?')[0], "/+", "/"),
                        Query = HttpUtility.ParseQueryString(target.Contains("?") ? target.Substring(target.IndexOf('?') + 1) : ""),
                        Body = Encoding.UTF8.GetString(body),
                        Cookie = headers["Cookie"]
                    };
                    string[] answer = Sites.Answer(request);
                    byte[] content = Encoding.UTF8.GetBytes(answer == null ? "" : answer[1]);
                    Write(stream, string.Format("HTTP/1.1 {0}\r\nContent-Type: {1}; charset=utf-8\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n",
                        answer == null ? "404 Not Found" : "200 OK", answer == null ? "text/plain" : answer[0], content.Length));
                    stream.Write(content, 0, content.Length);
                    stream.Flush();
                    Console.WriteLine("{0} {1} {2} -> {3}", request.Method, target, request.Body, answer == null ? 404 : 200);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("connection failed: " + e.Message);
            }
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
