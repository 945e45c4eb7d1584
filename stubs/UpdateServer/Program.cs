// Stand-in for the update server (www.update-server.example, not in this repository): a small HTTP server on
// 127.0.0.1 that serves the files of one folder. It answers a plain request ("GET /name") and a proxy request
// ("GET http://host/name"), so a program can reach it through its http_proxy setting.
//   UpdateServer <folder> [port]      (port 8089 by default)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: UpdateServer <folder> [port]");
                return 2;
            }
            string root = Path.GetFullPath(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 8089;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("serving {0} on http://127.0.0.1:{1}/", root, port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, root)).Start();
            }
        }

        /// <summary>
        /// Answers one request with the file it names, or 404.
        /// </summary>
        static void Serve(TcpClient client, string root)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                string target = request.Length > 1 ? request[1] : "/";
                Uri uri;
                string path = Uri.TryCreate(target, UriKind.Absolute, out uri) ? uri.AbsolutePath : target.Split('?')[0];
                string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path).TrimStart('/')));
                bool found = request[0] == "GET" && file.StartsWith(root) && File.Exists(file);
                byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
                byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: application/octet-stream\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                    found ? "200 OK" : "404 Not Found", body.Length));
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
                Console.WriteLine("{0} {1} -> {2}", request[0], target, found ? "200" : "404");
            }
        }
    }
}
