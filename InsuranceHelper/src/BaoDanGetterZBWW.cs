/*
 * Posts a proposal query to prepareQueryIpdi.do on the given host over HTTPS and returns the page
 * HTML, throwing when the reply looks like the login page. Requests go through private get and
 * post helpers that send the cookies HttpUtil.getCookie returns for the URL and use the current
 * insurer's proxy. Right before each send, they set process-wide TLS versions and register
 * CheckValidationResult as the certificate callback.
 */
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace InsuranceHelper
{
    public class BaoDanGetterZBWW
    {
        public static string GetHtml4RBWW(string hostaddr, string toubaodanNo)
        {
            string Url = "https://" + hostaddr + "/icar/ipdi/prepareQueryIpdi.do";
            // Exactly one of the two proposal slots is filled, and riskCode stays DAA in both
            // cases.
            string Data = "proposalNoDAA={0}&proposalNoDZA={1}&proposalNoEAD=&proposalNoYEL=&riskCode=DAA";
            // A number starting with TDAA goes into proposalNoDAA and any other into
            // proposalNoDZA; a null toubaodanNo throws NullReferenceException here.
            if (toubaodanNo.StartsWith("TDAA"))
            {
                Data = string.Format(Data, toubaodanNo, "");
            }
            else
            {
                Data = string.Format(Data, "", toubaodanNo);
            }
            string Html = post(Url, Data);
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(Html);
            // A page holding both the uKey and user elements counts as the login form, which the
            // exception message treats as a missing or expired login; finding only one of them
            // does not count.
            HtmlNode node = doc.GetElementbyId("uKey");
            HtmlNode node2 = doc.GetElementbyId("user");
            if (node != null && node2 != null)
            {
                throw new Exception("请确认您已登录,如果已经登录可能是登录已过期,请尝试从新登录!");
            }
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
            // An exception from setting SecurityProtocol is ignored, and the callback is still
            // registered and the request still made.
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }
            catch
            {
            }
            // Set after the item is built but before GetHtml, so it is in effect for this request
            // and stays in effect for all later ones in the process.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            string cookie = result.Cookie;
            return html;
        }

        /// <summary>
        /// Same settings as get, except that param is posted as a form body that the caller has
        /// already encoded.
        /// </summary>
        private static string post(string url, string param)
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
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String,
            };
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }
            catch
            {
            }
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            string cookie = result.Cookie;
            return html;
        }

        /// <summary>
        /// Treats the certificate as valid only when the platform found no SSL policy errors.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
