using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace InsuranceHelper
{
    /// <summary>
    /// Sends one HTTP request described by an HttpItem and returns the page and the cookies it
    /// set. An error reply still returns its body; a failed request returns the error text.
    /// </summary>
    public class HttpHelper
    {
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.Method = item.Method.ToUpper();
                request.Timeout = item.Timeout;
                request.ReadWriteTimeout = item.ReadWriteTimeout;
                request.Accept = item.Accept;
                request.ContentType = item.ContentType;
                request.UserAgent = item.UserAgent;
                request.Referer = item.Referer;
                request.AllowAutoRedirect = item.Allowautoredirect;
                foreach (string key in item.Header.AllKeys)
                {
                    request.Headers[key] = item.Header[key];
                }
                if (!string.IsNullOrEmpty(item.Cookie))
                {
                    request.Headers[HttpRequestHeader.Cookie] = item.Cookie;
                }
                if (!string.IsNullOrEmpty(item.ProxyIp))
                {
                    request.Proxy = new WebProxy(item.ProxyIp.Contains("://") ? item.ProxyIp : "http://" + item.ProxyIp);
                }
                if (!string.IsNullOrEmpty(item.CerPath))
                {
                    request.ClientCertificates.Add(new X509Certificate2(item.CerPath, item.CerPathPassWord));
                }
                if (request.Method != "GET" && item.Postdata != null)
                {
                    byte[] body = (item.Encoding ?? Encoding.UTF8).GetBytes(item.Postdata);
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream())
                    {
                        s.Write(body, 0, body.Length);
                    }
                }
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex)
                {
                    if (ex.Response == null) throw;
                    response = (HttpWebResponse)ex.Response;
                }
                using (response)
                {
                    result.Cookie = response.Headers["Set-Cookie"];
                    byte[] bytes;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        response.GetResponseStream().CopyTo(ms);
                        bytes = ms.ToArray();
                    }
                    result.Html = GetEncoding(item, response, bytes).GetString(bytes);
                }
            }
            catch (Exception ex)
            {
                result.Html = ex.Message;
            }
            if (item.IsToLower && result.Html != null)
            {
                result.Html = result.Html.ToLower();
            }
            return result;
        }

        /// <summary>
        /// The item's encoding, else the reply's charset (header or meta tag), else UTF-8.
        /// </summary>
        private static Encoding GetEncoding(HttpItem item, HttpWebResponse response, byte[] bytes)
        {
            if (item.Encoding != null) return item.Encoding;
            string charset = response.CharacterSet;
            if (string.IsNullOrEmpty(charset) || !(response.ContentType ?? "").ToLower().Contains("charset"))
            {
                Match m = Regex.Match(Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 2048)), "charset\\s*=\\s*[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
                charset = m.Success ? m.Groups[1].Value : null;
            }
            try
            {
                return string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset.Trim('"'));
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }
    }

    /// <summary>
    /// One request for HttpHelper.
    /// </summary>
    public class HttpItem
    {
        public string URL { get; set; }
        public string Method { get; set; } = "GET";
        public int Timeout { get; set; } = 100000;
        public int ReadWriteTimeout { get; set; } = 30000;
        public bool IsToLower { get; set; }
        public string Cookie { get; set; }
        public string Referer { get; set; }
        public string Postdata { get; set; }
        public string Accept { get; set; } = "text/html, application/xhtml+xml, */*";
        public string ContentType { get; set; } = "text/html";
        public string UserAgent { get; set; } = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)";
        public bool Allowautoredirect { get; set; }
        public string ProxyIp { get; set; }
        public ResultType ResultType { get; set; }
        public WebHeaderCollection Header { get; set; } = new WebHeaderCollection();
        /// <summary>
        /// The encoding of the post data and of the reply; unset, the reply's charset is used.
        /// </summary>
        public Encoding Encoding { get; set; }
        public string CerPath { get; set; }
        public string CerPathPassWord { get; set; }
    }

    public class HttpResult
    {
        public string Html { get; set; }
        public string Cookie { get; set; }
    }

    public enum ResultType
    {
        String
    }
}
