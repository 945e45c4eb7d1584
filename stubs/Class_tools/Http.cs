// Stand-in for the HTTP helpers of the host program's tool library Class_tools (not in this repository):
// requests described by an HttpItem, sent for real with HttpWebRequest.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Class_tools
{
    /// <summary>
    /// 一次请求
    /// </summary>
    public class HttpItem
    {
        /// <summary>
        /// 地址
        /// </summary>
        public string URL { get; set; }
        /// <summary>
        /// GET 或 POST
        /// </summary>
        public string Method { get; set; } = "GET";
        /// <summary>
        /// POST 的内容
        /// </summary>
        public string Postdata { get; set; }
        /// <summary>
        /// 内容类型
        /// </summary>
        public string ContentType { get; set; }
        /// <summary>
        /// 接受的类型
        /// </summary>
        public string Accept { get; set; }
        /// <summary>
        /// 浏览器标识
        /// </summary>
        public string UserAgent { get; set; }
        /// <summary>
        /// 来源页
        /// </summary>
        public string Referer { get; set; }
        /// <summary>
        /// 超时(毫秒)
        /// </summary>
        public int Timeout { get; set; } = 100000;
        /// <summary>
        /// 读写超时(毫秒)
        /// </summary>
        public int ReadWriteTimeout { get; set; } = 30000;
        /// <summary>
        /// 自动跟随跳转
        /// </summary>
        public bool Allowautoredirect { get; set; } = true;
        /// <summary>
        /// 代理地址
        /// </summary>
        public string ProxyIp { get; set; }
        /// <summary>
        /// 其它请求头
        /// </summary>
        public WebHeaderCollection Header { get; set; } = new WebHeaderCollection();
        /// <summary>
        /// POST 前先等服务器的 100-Continue
        /// </summary>
        public bool Expect100Continue { get; set; } = true;
        /// <summary>
        /// 到同一服务器的最大连接数(0 为不改)
        /// </summary>
        public int Connectionlimit { get; set; }
    }

    /// <summary>
    /// 请求的结果
    /// </summary>
    public class HttpResult
    {
        /// <summary>
        /// 返回的内容
        /// </summary>
        public string Html { get; set; }
        /// <summary>
        /// 不自动跳转时的跳转地址
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }
    }

    /// <summary>
    /// HTTP 请求工具
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 自动跟随跳转
        /// </summary>
        public bool Allowautoredirect { get; set; }
        /// <summary>
        /// 超时(毫秒)
        /// </summary>
        public int OutTime { get; set; } = 100000;
        /// <summary>
        /// 浏览器标识
        /// </summary>
        public string UserAgent { get; set; }
        /// <summary>
        /// POST 的内容类型
        /// </summary>
        public string ContentType { get; set; } = "application/x-www-form-urlencoded";
        /// <summary>
        /// 发送的 Cookie
        /// </summary>
        public string Cookies { get; set; }

        /// <summary>
        /// GET,返回内容
        /// </summary>
        public string SeedGet(string url)
        {
            return SeedHttpItem(NewItem(url, "GET", null)).Html;
        }

        /// <summary>
        /// POST,返回内容
        /// </summary>
        public string SeedPost(string url, string body)
        {
            return SeedHttpItem(NewItem(url, "POST", body)).Html;
        }

        private HttpItem NewItem(string url, string method, string body)
        {
            return new HttpItem()
            {
                URL = url,
                Method = method,
                Postdata = body,
                ContentType = ContentType,
                UserAgent = UserAgent,
                Allowautoredirect = Allowautoredirect,
                Timeout = OutTime,
                ReadWriteTimeout = OutTime
            };
        }

        /// <summary>
        /// 按 item 发送请求;出错时 Html 为服务器返回的内容(没有时为 "")
        /// </summary>
        public HttpResult SeedHttpItem(HttpItem item)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
            request.Method = item.Method ?? "GET";
            request.Timeout = item.Timeout;
            request.ReadWriteTimeout = item.ReadWriteTimeout;
            request.AllowAutoRedirect = item.Allowautoredirect;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.ServicePoint.Expect100Continue = item.Expect100Continue;
            if (item.Connectionlimit > 0)
            {
                request.ServicePoint.ConnectionLimit = item.Connectionlimit;
            }
            foreach (string key in item.Header.AllKeys)
            {
                if (!key.Equals("Accept-Encoding", StringComparison.OrdinalIgnoreCase))
                {
                    request.Headers[key] = item.Header[key];
                }
            }
            request.Accept = item.Accept;
            request.UserAgent = item.UserAgent ?? UserAgent;
            request.Referer = item.Referer;
            request.ContentType = item.ContentType;
            if (!string.IsNullOrEmpty(Cookies))
            {
                request.Headers[HttpRequestHeader.Cookie] = Cookies;
            }
            if (!string.IsNullOrEmpty(item.ProxyIp))
            {
                request.Proxy = new WebProxy(item.ProxyIp);
            }
            if (request.Method == "POST")
            {
                byte[] body = Encoding.UTF8.GetBytes(item.Postdata ?? "");
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                response = e.Response as HttpWebResponse;
                if (response == null)
                {
                    return new HttpResult() { Html = "" };
                }
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return new HttpResult()
                {
                    Html = reader.ReadToEnd(),
                    Location = response.Headers[HttpResponseHeader.Location],
                    StatusCode = response.StatusCode
                };
            }
        }
    }

    /// <summary>
    /// 盘口用的请求工具(按 HttpItem 发送)
    /// </summary>
    public class Tu_MyHttp
    {
        readonly HttpHelper helper = new HttpHelper();

        /// <summary>
        /// 按 item 发送请求;出错时 Html 为服务器返回的内容(没有时为 "")
        /// </summary>
        public HttpResult SeedHttpItem(HttpItem item)
        {
            return helper.SeedHttpItem(item);
        }
    }

    /// <summary>
    /// 另一种请求(与 HttpItem 相同)
    /// </summary>
    public class HttpItemDIFF : HttpItem
    {
    }

    /// <summary>
    /// 另一种请求的结果
    /// </summary>
    public class HttpResultDIFF : HttpResult
    {
    }

    /// <summary>
    /// 另一种请求工具
    /// </summary>
    public class PerfectHttp
    {
        /// <summary>
        /// 按 item 发送请求;isPost 为真时以 POST 发送
        /// </summary>
        public HttpResultDIFF GetHtml(HttpItemDIFF item, bool isPost)
        {
            if (isPost)
            {
                item.Method = "POST";
            }
            HttpResult result = new HttpHelper().SeedHttpItem(item);
            return new HttpResultDIFF() { Html = result.Html, Location = result.Location, StatusCode = result.StatusCode };
        }
    }
}
