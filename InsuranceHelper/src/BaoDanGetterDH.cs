/*
 * Fetches policy pages and policy search results from the DH car insurance web system over plain
 * GET requests, sending the session cookie that HttpUtil.getCookie holds for each URL.
 * getBaoDanHtml4DH first calls getKey to scrape an hskey from a copy-view page, puts that key into
 * the view URL, and returns the view page and the payment page joined into one string. GetPolicyNo
 * sends a paged search request and turns the JSON rows into SelectData items. Every request goes
 * through get, which resets the process-wide ServicePointManager protocol and certificate settings
 * before each call and uses the proxy from MyApplication.CurInsCompInfo.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Web;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using InsuranceHelper;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    /// <summary>
    /// DH车险中获取保单数据类
    /// </summary>
    public class BaoDanGetterDH
    {
        /// <summary>
        /// 获取订单数据
        /// </summary>
        public static string getBaoDanHtml4DH(string hostaddr, string toubaodanNo, string syxbaodanNo,string jqxbaodanNo)
        {
            // {0} takes the policy number and {1} the hskey; the host is joined in before
            // string.Format runs, so only these two placeholders are filled.
            string toubaoUrl = "http://"+hostaddr+"/prpcar/prpc/view?hskey={1}&policyNo={0}";
            string policyNo = "";
            // The commercial policy number wins over the compulsory one. If both are empty,
            // policyNo stays "" and getKey's Substring(11,4) throws ArgumentOutOfRangeException
            // before any page is fetched.
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                policyNo = syxbaodanNo;
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                policyNo = jqxbaodanNo;
            }
            // The arguments are evaluated before Format runs, so getKey's own request finishes
            // before either page below is requested.
            toubaoUrl = string.Format(toubaoUrl, policyNo, getKey(hostaddr, policyNo));
            string payinfoUrl="http://"+hostaddr+"/payment/sff/query/UIPolicyBasicInformationList.jsp?actionType=Policy&PolicyNo={0}";

            payinfoUrl=string.Format(payinfoUrl, policyNo);

            // The payment page is fetched before the view page, but the result puts the view HTML
            // first and the payment HTML after it, with no separator, so callers must find both
            // parts in one string.
            string payinfo = get(payinfoUrl, "");
            string toubao = get(toubaoUrl, "");
            return toubao+payinfo;
        }
        /// <summary>
        /// Loads a JSP page for the policy and returns the first text between "hskey=" and the next
        /// "&amp;", or "" when the page has no such text, in which case the view URL gets an empty
        /// hskey.
        /// </summary>
        private static string getKey(string hostaddr, string policyNo)
        {
            string keyUrl = "http://" + hostaddr + "/prpall/DQZ/tbcbpg/UIPrPoEnDQZShow.jsp?BIZTYPE=POLICY&BizNo={0}&SHOWTYPE=SHOW&RiskCode={1}&EDITTYPE=COPY";
            // RiskCode is the four characters at index 11 of the policy number, so policyNo must
            // have at least 15 characters.
            keyUrl = string.Format(keyUrl, policyNo,policyNo.Substring(11,4));
            string html = get(keyUrl,"");
            // The lazy match takes the shortest run, so HTML containing "hskey=abc123&policyNo=X"
            // yields "abc123".
            MatchCollection matchC= macth(html, "hskey=","&");
            if (matchC.Count > 0)
            {
                return matchC[0].Value;
            }
            return "";
        }

        /// <summary>
        /// Requests the view page over HTTPS without an hskey and returns only that page. If both
        /// policy numbers are empty, the URL ends at "policyNo=".
        /// </summary>
        public static string getBaoDanHtml4DH_New(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string toubaoUrl = "https://" + hostaddr + "/prpcar/prpc/view?policyNo=";
            string detailUrl = "https://203.0.113.43:9020/payment/sff/query/UIPolicyBasicInformationList.jsp?actionType=Policy&PolicyNo=";
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                toubaoUrl += syxbaodanNo;
                detailUrl += syxbaodanNo;
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                toubaoUrl += jqxbaodanNo;
                detailUrl += jqxbaodanNo;
            }
            string html = get(toubaoUrl, "");
            return html;
        }

        /// <summary>
        /// The search fills the applicant name into {0}, the licence plate into {1} and one date
        /// into {2}, which is used as both start and end of the input-date range. The names go into
        /// the URL as given, and start=0&amp;length=10 asks for the first ten rows only.
        /// </summary>
        public static List<SelectData> GetPolicyNo(string hostaddr, string man, string car, DateTime? datetime)
        {
            List<SelectData> list = new List<SelectData>();
            string url = "http://" + hostaddr + "/prpcar/prpc/search?classType=car&prpallUrl=http://203.0.113.43:9020/prpall&paymentUrl=http://203.0.113.43:9020/payment&policyNo=&comCode=&comName=&licenseNo={1}&insuredName=&dateCondition=inputDate&startDate={2}&endDate={2}&appliName={0}&operatorCode=&frameNo=&contractNo=&proposalNo=&handler1Code=&riskCode=&carCondition=printTypeZ&printNo=&engineNo=&businessPlate=&policyCondition=allSearch&motorFlag=0&remoteUrl=http://203.0.113.43:9020/prpall&draw=1&columns[0][data]=&columns[0][name]=&columns[0][searchable]=false&columns[0][orderable]=false&columns[0][search][value]=&columns[0][search][regex]=false&columns[1][data]=policyNo&columns[1][name]=&columns[1][searchable]=true&columns[1][orderable]=false&columns[1][search][value]=&columns[1][search][regex]=false&columns[2][data]=licenseNo&columns[2][name]=&columns[2][searchable]=true&columns[2][orderable]=false&columns[2][search][value]=&columns[2][search][regex]=false&columns[3][data]=custName&columns[3][name]=&columns[3][searchable]=true&columns[3][orderable]=false&columns[3][search][value]=&columns[3][search][regex]=false&columns[4][data]=sumPremium&columns[4][name]=&columns[4][searchable]=true&columns[4][orderable]=false&columns[4][search][value]=&columns[4][search][regex]=false&columns[5][data]=startDate&columns[5][name]=&columns[5][searchable]=true&columns[5][orderable]=false&columns[5][search][value]=&columns[5][search][regex]=false&columns[6][data]=endDate&columns[6][name]=&columns[6][searchable]=true&columns[6][orderable]=false&columns[6][search][value]=&columns[6][search][regex]=false&columns[7][data]=underwriteEndDate&columns[7][name]=&columns[7][searchable]=true&columns[7][orderable]=false&columns[7][search][value]=&columns[7][search][regex]=false&columns[8][data]=operatorCodeName&columns[8][name]=&columns[8][searchable]=true&columns[8][orderable]=false&columns[8][search][value]=&columns[8][search][regex]=false&columns[9][data]=statusName&columns[9][name]=&columns[9][searchable]=false&columns[9][orderable]=false&columns[9][search][value]=&columns[9][search][regex]=false&columns[10][data]=printNoCarDealerCode&columns[10][name]=&columns[10][searchable]=true&columns[10][orderable]=false&columns[10][search][value]=&columns[10][search][regex]=false&columns[11][data]=ywFlag&columns[11][name]=&columns[11][searchable]=false&columns[11][orderable]=false&columns[11][search][value]=&columns[11][search][regex]=false&start=0&length=10&search[value]=&search[regex]=false&_=1488511234976";
            string strPolicyDate = "";
            // With no date, startDate and endDate are both sent empty.
            if (datetime.HasValue)
            {
                strPolicyDate=datetime.Value.ToString("yyyy-MM-dd");
            }
            url = string.Format(url, man, car, strPolicyDate);
            string strCont = get(url, "application/json, text/javascript, */*; q=0.01");
            // The reply must be a JSON object with a "data" member. Anything else makes the cast
            // throw InvalidCastException, or makes the "data" lookup throw a
            // NullReferenceException.
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(strCont);
            // "data" is turned back into text and parsed a second time into a JArray; the null
            // check below covers a data value that parses to null.
            JArray jsonObj1 = (JArray)JsonConvert.DeserializeObject(jsonObj["data"].ToString());
            if(jsonObj1!=null)
            {
                 foreach (JObject jsonO in jsonObj1)
                    {
                        SelectData sel = new SelectData();
                        sel.AppPolicyNo = "";
                        sel.PolicyNo = jsonO["policyNo"].ToString();
                        sel.CarNo = jsonO["licenseNo"].ToString();
                        sel.OperationTime = jsonO["underwriteEndDate"].ToString();
                        // The type comes from the two characters at index 11 of the policy number:
                        // "12" gives "0", "11" gives "1", anything else gives "". The policy
                        // number must therefore have at least 13 characters. These codes match the
                        // GY parser, which gives "0" to commercial rows and "1" to compulsory
                        // rows.
                        if (sel.PolicyNo.Substring(11, 2) == "12")
                        {
                            sel.InsuranceType = "0";
                        }
                        else if (sel.PolicyNo.Substring(11, 2) == "11")
                        {
                            sel.InsuranceType = "1";
                        }
                        else
                        {
                            sel.InsuranceType = "";
                        }
                        list.Add(sel);
                    }
                }
                return list;
            }

        /// <summary>
        /// 正则匹配
        /// </summary>
        private static MatchCollection macth(string str, string start, string end)
        {
            // start and end go into the pattern as raw regex text. The lookbehind and lookahead
            // keep both markers out of the matched value, and without Singleline ".*?" never
            // crosses a newline.
            Regex reg = new Regex("(?<=" + start + ").*?(?=" + end + ")");
            MatchCollection match = reg.Matches(str);

            return match;
        }
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            // A certificate is accepted only when no SSL policy error is reported, so this
            // callback passes the same certificates as default validation.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
        private static string get(string url, string accept="")
        {
            // These settings are static and apply to every connection in the process, not just
            // this request. If setting TLS 1.1/1.2 throws on the current runtime, the catch falls
            // back to SSL3 plus TLS 1.0.
            try
            {
                 //设置HTTPS支持  
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult); 
            }
            catch (Exception)
            {
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }
                // Each call makes a new HttpHelper and sends the cookie stored for this URL. The
                // timeout is 100000 ms and the read/write timeout is 30000 ms.
                HttpHelper http = new HttpHelper();
                var uidem = new HttpItem()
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
                // The Accept header is set only when the caller passes one; GetPolicyNo passes a
                // JSON Accept value.
                if (accept != "") { uidem.Accept = accept;}

 
                // Only the response HTML is returned; the status code and any new cookie in the
                // response are ignored.
                var hr = http.GetHtml(uidem);
                string html = hr.Html;//得到页面源码
                return html;
        }

        /// <summary>
        /// 经过多次测试，简易登录传输方式,http不好用，一个接口需要两个链接才能建立session
        /// 保险中过滤器还是不一致，简易登录涉及到多个参数，暂时通过抓包
        /// </summary>
        private static string gets(string url, string url2, string accept = "")
        {
            HttpHelper http = new HttpHelper();
            string[] cookies = HttpUtil.getCookie(url).Split(';');
          
            //组合cookie
            string ck = "";
            foreach (string item in cookies)
            {
                if (item.StartsWith("jsessionid"))
                {
                    ck = item;
                    break;
                }
            }

             //第二次请求
            string[] uri = url.Split('?');
            // The URL always uses cookies[0], whatever its name, not the value found by the loop
            // above. url must contain "?", or uri[1] throws IndexOutOfRangeException.
            string ne_uri = uri[0]+";"+cookies[0]+"?" + uri[1];

             // This request has no Cookie property, so the session reaches the server only through
             // the path segment built above.
             var uidem1 = new HttpItem()
                {
                    Method = "get",
                    IsToLower = false,
                    URL = ne_uri,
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
                if (accept != "") { uidem1.Accept = accept; }
            var h = http.GetHtml(uidem1);
            string html = h.Html;//得到页面源码
            string cc = h.Cookie;
            return html;
        }
    }
}
