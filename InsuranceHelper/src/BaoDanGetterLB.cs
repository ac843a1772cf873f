/*
 * Talks to the insure web API on a fixed host. Both query methods first post to initLogin.do for a
 * token and then send it in an insure-tk header with the real request. GetPolicyNo posts a JSON
 * search by plate, holder and one input date and maps each returned row to a SelectData.
 * getBaoDanDetail4LB posts an application number as a form field and returns the raw response.
 * Every request goes through post, which sets process-wide TLS options and picks its cookie source
 * by the host executable.
 */
using InsuranceHelper.Database;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Net;
using System.Net.Cache;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace InsuranceHelper
{
    public class BaoDanGetterLB
    {

        /// <summary>
        /// The host is fixed here, and only toubaodanNo is sent, appended to documentNO= without
        /// URL encoding.
        /// </summary>
        public static string getBaoDanDetail4LB(string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string Url = "https://lm.libertymutual.com.cn/insure/productionManagement/detail.do";
            string Data = "documentNO=";
            Data += toubaodanNo;
            // A fresh token is fetched on every call, so each detail lookup makes two requests.
            string token = getToken();
            WebHeaderCollection myHeader = new WebHeaderCollection();
            myHeader.Add("insure-tk", token);
            string Html = post(Url, Data, myHeader, "application/x-www-form-urlencoded");
            return Html;
        }

        private static string getToken()
        {
            string Url = "https://lm.libertymutual.com.cn/insure/initLogin.do";

            // Posts an empty body with a JSON content type; the reply is parsed as a JSON object
            // holding a token property.
            string Html = post(Url, "", null, "application/json;charset=utf-8");

            JObject jarr = JObject.Parse(Html);
            if (jarr == null)
                return "";
            // JObject.Parse throws on text that is not a JSON object, and a reply without a token
            // property makes this line throw NullReferenceException.
            string token = jarr["token"].ToString();
            return token;
        }

        public static List<SelectData> GetPolicyNo(string hostaddr, string man, string car, System.DateTime? datetime)
        {
            List<SelectData> collection = new List<SelectData>();
            string token = getToken();
            // Doubled braces come out of string.Format as literal braces. {2} fills both date
            // bounds, so start and end are the same day, and both are empty strings when datetime
            // is null. Only page 1 with up to 100 rows and status 1 is requested.
            string data = "{{\"queryType\":9,\"plateNo\":\"{0}\",\"riskcode\":\"\",\"pageNo\":1,\"pageSizeForDBQuery\":100,\"policyHolder\":\"{1}\",\"proposalInputDateStart\":\"{2}\",\"proposalInputDateEnd\":\"{2}\",\"status\":[1]}}";
            string url = "https://lm.libertymutual.com.cn/insure/productionManagement/queryList.do";
            string time = "";
            if (datetime.HasValue)
            {
                time = datetime.Value.ToString("yyyy-MM-dd");
            }
            data = string.Format(data, toUnicode(car), toUnicode(man), time);
            WebHeaderCollection myHeader = new WebHeaderCollection();
            myHeader.Add("insure-tk", token);

            string html = post(url, data, myHeader, "application/json;charset=utf-8");
            JObject jarr = JObject.Parse(html);

            // Throws if either result or productionOutVoList is missing from the reply.
            JArray array = JArray.Parse(jarr["result"]["productionOutVoList"].ToString());
            if (array != null)
            {
                foreach (JObject value in array)
                {
                    SelectData data1 = new SelectData();
                    data1.AppPolicyNo = value["documentNo"].ToString();
                    data1.PolicyNo = "";
                    // The JObject indexer gives null only when plateNo is absent; a plateNo
                    // present as JSON null turns into an empty string, not the placeholder.
                    data1.CarNo = value["plateNo"] == null ? "暂未上牌" : value["plateNo"].ToString();
                    data1.OperationTime = value["proposalInputDate"].ToString();
                    // The characters at indexes 2 to 5 decide the type: "0502" there gives "0" and
                    // anything else gives "1"; a documentNo shorter than six characters throws.
                    data1.InsuranceType = data1.AppPolicyNo.Substring(2, 4) == "0502" ? "0" : "1";
                    collection.Add(data1);
                }
            }

            return collection;
        }

        private static string toUnicode(string str)
        {
            var result = "";
            if (!string.IsNullOrEmpty(str))
            {
                for (int i = 0; i < str.Length; i++)
                {
                    int chrValue = str[i];
                    if (chrValue > 127)
                    {
                        result = result + @"\u" + chrValue.ToString("x4");
                    }
                    else
                    {
                        result += str[i].ToString();
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Accepts a certificate only when the platform reports no SSL policy errors.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        private static string post(string url, string param, WebHeaderCollection myHeader, string contentType = "application/x-www-form-urlencoded")
        {
            try
            {
                // These ServicePointManager settings are process-wide and stay in force for every
                // later request in the application; any exception they raise is swallowed, so the
                // request goes ahead either way.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            }
            catch
            {
            }
            string cookie = "";
            // Inside iexplore.exe cookies come from HttpUtil.getCookie, otherwise from
            // MyApplication.GetCookieHandler; the file name comparison ignores case.
            if (System.IO.Path.GetFileName(Application.ExecutablePath).Equals("iexplore.exe", System.StringComparison.CurrentCultureIgnoreCase))
            {
                cookie = HttpUtil.getCookie(url);
            }
            else
            {
                cookie = MyApplication.GetCookieHandler(url);
            }
            HttpHelper http = new HttpHelper();
            // Unlike the other getters, this item sets no proxy and no Referer, and it passes the
            // caller's headers, which are null when getToken calls it.
            HttpItem item = new HttpItem()
            {
                URL = url, //URL    必需项  
                Method = "post",//URL     可选项 默认为Get  
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写  
                Cookie = cookie,
                Header = myHeader,
                Postdata = param,
                Timeout = 100000,//连接超时时间     可选项默认为100000  ,
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000  
                UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko",
                ContentType = contentType,
                Allowautoredirect = true,
                ProxyIp = "",
                ResultType = ResultType.String,
            };
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            return html;
        }
    }
}
