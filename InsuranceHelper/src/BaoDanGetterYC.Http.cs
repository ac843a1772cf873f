/*
 * Sends HTTP GET and form-encoded POST requests for the partial BaoDanGetterYC class through
 * HttpHelper and returns each response body as a string. Both helpers attach whatever cookie
 * HttpUtil.getCookie holds for the target URL, so any session has to be set up there before they
 * are called. The two differ only in their user agents, timeouts and proxy.
 */
using System;
using HtmlAgilityPack;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    public partial class BaoDanGetterYC
    {
        /// <summary>
        /// Returns the response body for url as text, using the proxy configured for the current
        /// insurance company.
        /// </summary>
        private static string get(string url)
        {
            HttpHelper http = new HttpHelper();
            // Timeout is 100,000 ms (1000 * 100) for the whole request and 30,000 ms for reading
            // and writing the stream; redirects are followed automatically.
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "get",
                IsToLower = false,
                Cookie = HttpUtil.getCookie(url),
                Referer = "",
                Postdata = "",
                Timeout = 1000 * 100,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            return html;
        }
        /// <summary>
        /// Posts param as the raw form body to url and returns the response body as text.
        /// </summary>
        private static string post(string url,string param)
        {
            HttpHelper http = new HttpHelper();
            // ProxyIp is left empty here, so unlike get this request does not use the current
            // company's configured proxy.
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "post",
                IsToLower = false,
                Cookie = HttpUtil.getCookie(url),
                Referer = "",
                Postdata = param,
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:18.0) Gecko/20100101 Firefox/18.0",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,

                ProxyIp = "",
                ResultType = ResultType.String
            };
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            return html;
        }
    }
}
