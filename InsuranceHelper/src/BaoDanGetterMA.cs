/*
 * Fetches policy data from a host the caller supplies. getDetailInfo requests a policy view page.
 * getDetailInfo_New loads renewal JSON for a policy number and reads base.preProposalTopNo from
 * it. It then loads the quote price over https with that number and wraps both raw bodies in one
 * JSON object under data and data1. getDetailInfo_BaodnaData runs that whole chain, then requests
 * the same quote-price URL again through HttpUtil.httpGetData. The local get sets process-wide TLS
 * protocols and a certificate callback before each request.
 */
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;

using System.Security.Cryptography.X509Certificates;
using System.Text;


namespace InsuranceHelper
{
    class BaoDanGetterMA
    {

        /// <summary>
        /// The policy number is jqxbaodanNo when non-empty, else syxbaodanNo; jqxbaodanNo must be
        /// non-null since its Length is read directly. If both are empty, the URL ends with
        /// policyNo= and nothing after it.
        /// </summary>
        public static String getDetailInfo(String hostaddr, String toubaodanNo , String syxbaodanNo, String jqxbaodanNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("http://" + hostaddr + "/prpall/processSimplePolicy.do?actionType=view&policyNo=");
            String str = syxbaodanNo;
            if (jqxbaodanNo.Length > 0)
			{
                str = jqxbaodanNo;
			}
         
         
            if (str != null && str.Length > 0)
                sb.Append(str);
            return HttpUtil.httpGetData(sb.ToString());
        }

        public static String getDetailInfo_New(String hostaddr, String toubaodanNo, String syxbaodanNo, String jqxbaodanNo)
        {
            // The {0} placeholder is filled only when a policy number exists; with both numbers
            // empty, the literal {0} stays in the URL that is requested.
            String url = "http://" + hostaddr + "/qcar/quotepriceasync/loadRenewal.do?oldPolicyNo={0}&oldPolicyNo2=&_=";

             String str = syxbaodanNo;
            if (jqxbaodanNo.Length > 0)
            {
                str = jqxbaodanNo;
            }

            if (str != null && str.Length > 0)
                url = string.Format(url, str) ;
            String html = get(url);

            // The renewal reply must be a JSON object containing base.preProposalTopNo; otherwise
            // Parse or the indexer throws and nothing is returned.
            JObject jo = JObject.Parse(html);

            String preProposalTopNo = jo["base"]["preProposalTopNo"].ToString();




            // Same host as the renewal call, but over https instead of http.
            String url2 = "https://" + hostaddr + "/qcar/quotepriceasync/loadQuotePrice.do?preProposalTopNo={0}&_=";

           

             url2 = string.Format(url2, preProposalTopNo);

            String html2 = get(url2);
            // Both bodies are stored as JSON strings, not parsed objects, so a caller must parse
            // data or data1 again, as getDetailInfo_BaodnaData does with data.
            JObject jo1 = new JObject();
            jo1.Add("data", html);
            jo1.Add("data1", html2);
            return JsonConvert.SerializeObject(jo1);
        }

        /// <summary>
        /// Parses the data string from getDetailInfo_New a second time to get preProposalTopNo,
        /// then returns only the body of a fresh HttpUtil.httpGetData call to the quote-price URL;
        /// the data1 body from the earlier call is not used.
        /// </summary>
        public static String getDetailInfo_BaodnaData(String hostaddr, String toubaodanNo, String syxbaodanNo, String jqxbaodanNo) {

            String json = getDetailInfo_New(hostaddr, toubaodanNo, syxbaodanNo, jqxbaodanNo);
            JObject jo = JObject.Parse(JObject.Parse(json)["data"].ToString());
            String preProposalTopNo = jo["base"]["preProposalTopNo"].ToString();
            String url2 = "https://"+hostaddr+"/qcar/quotepriceasync/loadQuotePrice.do?preProposalTopNo={0}&_=";
            url2 = string.Format(url2, preProposalTopNo);

            return HttpUtil.httpGetData(url2);
        }


        /// <summary>
        /// Form POST with the same request settings as get, but without the TLS and certificate
        /// setup.
        /// </summary>
        private static String post(String url, String param)
        {


            HttpHelper http = new HttpHelper();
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
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            //得到HTML代码
            HttpResult result = http.GetHtml(item);

            string html = result.Html;
            return html;


        }

        /// <summary>
        /// Before each request it enables TLS 1.0, 1.1 and 1.2 and installs CheckValidationResult
        /// on ServicePointManager. These are static, process-wide settings, so they also apply to
        /// any other code in the process that relies on ServicePointManager.
        /// </summary>
        private static String get(String url)
        {
            // Any exception raised while setting these values is ignored.
            try
            {
                
               // 解决https 报错
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }
            catch(Exception e)
            {
            }
            

            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "get",
                IsToLower = false,
                Cookie = HttpUtil.getCookie(url),
                Referer = "",
                Postdata = "",
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            // The callback is assigned again here, outside the try, so it is installed even if the
            // earlier assignment threw.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            //得到HTML代码
            HttpResult result = http.GetHtml(item);

            string html = result.Html;
            string cookie = result.Cookie;
            return html;
           
        }
        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None; any name mismatch,
        /// missing certificate or chain error rejects the connection.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

    }
}
