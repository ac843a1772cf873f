/*
 * Builds a policy display page URL on the given host from syxbaodanNo, or else from jqxbaodanNo,
 * and fetches it with a GET request. The request carries the cookies HttpUtil.getCookie returns
 * for that URL and goes through the current insurer's proxy; the page comes back as a string.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace InsuranceHelper
{
    class BaoDanGetterBH
    {
        public static string getBaoDanHtml4BH(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // {0} takes the full number, and {1}, which appears three times, takes four characters
            // cut from that number.
            string Url = "http://" + hostaddr + "/prpall/{1}/tbcbpg/UIPrPoEn{1}Show.jsp?BIZTYPE=POLICY&BizNo={0}&SHOWTYPE=SHOW&RiskCode={1}";
            // syxbaodanNo wins when both are set; toubaodanNo is never read.
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                // Substring(5, 4) takes the characters at indexes 5 to 8, so a number shorter than
                // nine characters throws ArgumentOutOfRangeException.
                Url = string.Format(Url, syxbaodanNo, syxbaodanNo.Substring(5, 4));
            } else if(!string.IsNullOrEmpty(jqxbaodanNo))
            {
                Url = string.Format(Url, jqxbaodanNo, jqxbaodanNo.Substring(5, 4));
            } else
            {
                // The page shows a policy: with only the application number there is none to ask for.
                return string.Empty;
            }

            string Html = get(Url);

            return Html;
        }

        private static string get(string url)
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
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String,
            };
            // Only the Html of the HttpResult reaches the caller.
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            string cookie = result.Cookie;
            return html;
        }
    }
}
