using System.Text;

namespace InsuranceHelper
{
    /// <summary>
    /// Short HTTP calls to the current insurer's site, with the hosted browser's cookies and the
    /// insurer's proxy.
    /// </summary>
    public static class HttpUtil
    {
        /// <summary>
        /// The cookie kept from the last httpPostData2 reply that set one.
        /// </summary>
        public static string Cookie { get; set; }

        /// <summary>
        /// The cookies the hosted browser holds for the address.
        /// </summary>
        public static string getCookie(string url)
        {
            return MyApplication.GetCookieHandler(url);
        }

        private static HttpResult send(string url, string method, string data, string contentType, Encoding encoding, string cookie)
        {
            return new HttpHelper().GetHtml(new HttpItem
            {
                URL = url,
                Method = method,
                Postdata = data,
                ContentType = contentType,
                Encoding = encoding,
                Cookie = cookie,
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            });
        }

        /// <summary>
        /// GET; the reply is read in the given encoding, else its own charset.
        /// </summary>
        public static string httpGetData(string url, Encoding encoding = null)
        {
            return send(url, "GET", null, "application/x-www-form-urlencoded", encoding, getCookie(url)).Html;
        }

        /// <summary>
        /// POST of a form; the reply is read in the given encoding, else its own charset.
        /// </summary>
        public static string httpPostData(string url, string data, Encoding decoding = null)
        {
            return send(url, "POST", data, "application/x-www-form-urlencoded", decoding, getCookie(url)).Html;
        }

        /// <summary>
        /// POST of a JSON body in the given encoding, with the given cookie; keeps the cookie the
        /// reply sets.
        /// </summary>
        public static string httpPostData2(string url, string data, Encoding encoding, string cookie = null)
        {
            HttpResult result = send(url, "POST", data, "application/json;charset=" + encoding.WebName, encoding, cookie);
            if (!string.IsNullOrEmpty(result.Cookie))
            {
                Cookie = result.Cookie;
            }
            return result.Html;
        }

        /// <summary>
        /// GET, the reply read in the named encoding.
        /// </summary>
        public static string WebGet(string url, string encodingName)
        {
            return httpGetData(url, Encoding.GetEncoding(encodingName));
        }
    }
}
