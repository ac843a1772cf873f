/*
 * Fetches two policy pages from the given host, a detail inquiry and a read-only policy inquiry,
 * each addressed by syxbaodanNo or else jqxbaodanNo. Both go through a shared GET helper that
 * attaches the cookies HttpUtil.getCookie returns for the URL, routes through the current
 * insurer's proxy and returns the body as a string. A POST helper with the same settings sends a
 * caller-built form body instead.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace InsuranceHelper
{
    class BaoDanGetterHN
    {
        public static string getBaoDanDetail4HN(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // syxbaodanNo takes priority over jqxbaodanNo and toubaodanNo is ignored; with neither
            // number set, Url keeps its literal {0} and is still requested.
            string Url = "http://" + hostaddr + "/policyDetailInquery.do?policyNo={0}";
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                Url = string.Format(Url, syxbaodanNo);
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                Url = string.Format(Url, jqxbaodanNo);
            }

            string Html = httpGet(Url);

            return Html;
        }

        public static string getBaoDanHtml4HN(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // comCode is sent empty and readonly=true is fixed; the policy number is inserted
            // without URL encoding.
            string Url = "http://" + hostaddr + "/policyInquery.do?policyNo={0}&comCode=&readonly=true";
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                Url = string.Format(Url, syxbaodanNo);
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                Url = string.Format(Url, jqxbaodanNo);
            }

            string Html = httpGet(Url);

            return Html;
        }

        /// <summary>
        /// Sends the HN cookies and proxy with an older IE user agent, keeps the page's letter
        /// case, and returns only the response body.
        /// </summary>
        private static string httpGet(string url)
        {
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url, //URL    必需项  
                Method = "get",//URL     可选项 默认为Get  
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写  
                Cookie = HttpUtil.getCookie(url),//字符串Cookie         可选项   
                Referer = "",//来源URL          可选项   
                Postdata = "",
                Timeout = 100000,//连接超时时间     可选项默认为100000  ,
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000  
                UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; WOW64; Trident/4.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; InfoPath.3; .NET4.0C; .NET4.0E)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String,
            };
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            string cookie = result.Cookie;
            return html;
        }

        /// <summary>
        /// Same settings as httpGet, except that param is sent as the body, so the caller must
        /// already have it in application/x-www-form-urlencoded form.
        /// </summary>
        private static string httpPost(string url, string param)
        {
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url, //URL    必需项  
                Method = "post",//URL     可选项 默认为Get  
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写  
                Cookie = HttpUtil.getCookie(url),//字符串Cookie         可选项   
                Referer = "",//来源URL          可选项   
                Postdata = param,
                Timeout = 100000,//连接超时时间     可选项默认为100000  ,
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000  
                UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; WOW64; Trident/4.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; InfoPath.3; .NET4.0C; .NET4.0E)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String,
            };
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            string cookie = result.Cookie;
            return html;
        }
    }
}
