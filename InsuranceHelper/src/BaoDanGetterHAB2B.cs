/*
 * Fetches policy details and searches policy lists on an insurer's web portal, using the session
 * cookies that MyApplication holds for each URL. getBaoDanData picks a policy number and calls
 * getOrderNo, which posts a list search to turn it into an order number; get then fetches that
 * order's detail JSON. GetPolicyNo builds a list search from a policy number, a licence plate or a
 * date and sends it with PostJsonData. parse turns the JSON into SelectData rows and, when there
 * are more than 20 results, re-sends the same template for each later page. Each of the three HTTP
 * helpers reads the x-eshopauto-token-bak cookie and sends its value as the x-eshopauto-token
 * header.
 */
using HtmlAgilityPack;
using InsuranceHelper.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Collections.Generic;

namespace InsuranceHelper
{
    /// <summary>
    /// 华安P2B出单
    /// </summary>
    public class BaoDanGetterHAB2B
    {
        /// <summary>
        /// 华安P2B出单
        /// </summary>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        public static string getBaoDanData(string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // Detail endpoint base; the order number found by getOrderNo is appended as the last
            // path segment.
            string urlDetail = "http://www.sinosafe.com.cn/eauto/eshopauto/policy/";

            string policyNo = "";
            // syxbaodanNo takes precedence over jqxbaodanNo; when both are empty, policyNo stays
            // "" and the list search below runs with an empty policy number.
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                policyNo = syxbaodanNo;
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                policyNo = jqxbaodanNo;
            }

            urlDetail += getOrderNo(policyNo);

            // The raw response body is returned as is, with no parsing or status check.
            string jsonResult = @get(urlDetail);

            return jsonResult;
        }

        private static string getOrderNo(string policyNo)
        {
            string urlList = "http://www.sinosafe.com.cn/eauto/eshopauto/policy/list";
            // The cookie string is expected in "name=value; name=value" form; it is split on ';'
            // below.
            string cookie = MyApplication.GetCookieHandler(urlList);
            string vuex = "";
            string[] cs = cookie.Split(';');
            // Takes the first segment whose text contains "userInfo" and keeps only the part
            // between its first and second '='.
            foreach (string ck in cs)
            {
                if (ck.Contains("userInfo"))
                {
                    vuex = ck.Split('=')[1];
                    break;
                }
            }

            // The cookie value is URL-decoded as UTF-8 and parsed as JSON; if no segment matched,
            // vuex is "" and JObject.Parse throws here.
            JObject jo = JObject.Parse(HttpUtility.UrlDecode(vuex, Encoding.UTF8));

            string companyCode = MyApplication.Pin_Getted;
            // The request body is built by concatenation with no JSON escaping, so a quote in
            // companyCode or policyNo would break the body; it asks for page 1 with 5 rows per
            // page.
            string param = "{\"companyCode\":\"" + companyCode + "\",\"subDept\":true,\"salesmanCode\":\"\",\"insuredName\":\"\",\"licenseNo\":\"\",\"applyPolicyNo\":\"\",\"policyNo\":\"" + policyNo + "\",\"insuredProduct\":\"\",\"page\":{\"pageNum\":1,\"pageSize\":5},\"operatorCode\":\"\"}";
            string jsonResult = post(urlList, param);
            JObject joList = JObject.Parse(jsonResult);

            // Uses the first row the server returns; an empty result array makes the indexer
            // throw.
            string orderNo = joList["result"][0]["orderNo"].ToString();

            return orderNo;
        }

        public static List<SelectData> GetPolicyNo(string hostaddr, string man, string PolicyNo, string car, DateTime? datetime)
        {
            List<SelectData> sdList = new List<SelectData>();

            // Without a date, dt is "", so startDate becomes " 00:00:00"; those values are only
            // sent in the date branch, which requires a date.
            string dt = "";
            if (datetime.HasValue)
            {
                dt = datetime.Value.ToString("yyyy-MM-dd");
            }
            string startDate = dt + " 00:00:00";
            string endDate = dt + " 23:59:59";


            string urlList = "http://www.sinosafe.com.cn/eauto/eshopauto/policy/list";

            string cookie = MyApplication.GetCookieHandler(urlList);
            string vuex = "";
            string[] cs = cookie.Split(';');
            foreach (string ck in cs)
            {
                if (ck.Contains("userInfo"))
                {
                    vuex = ck.Split('=')[1];
                    break;
                }
            }

            JObject jo = JObject.Parse(HttpUtility.UrlDecode(vuex, Encoding.UTF8));

            string companyCode = MyApplication.Pin_Getted;

            string param = "";
            string paramFinal = "";
            // Search criteria are chosen in priority order: policy number, then plate, then date;
            // if none is given, paramFinal stays "" and an empty body is posted.
            if (!string.IsNullOrEmpty(PolicyNo))
            {
                // Doubled braces become literal JSON braces after string.Format; {0} takes the
                // company code and {1} the policy number.
                param = "{{\"companyCode\":\"{0}\",\"subDept\":true,\"salesmanCode\":\"\",\"insuredName\":\"\",\"licenseNo\":\"\",\"applyPolicyNo\":\"\",\"policyNo\":\"{1}\",\"insuredProduct\":\"\",\"elecSignFlag\":\"\",\"page\":{{\"pageNum\":1,\"pageSize\":\"20\"}}}}";
                paramFinal = string.Format(param, companyCode, PolicyNo);
            }
            else if (!string.IsNullOrEmpty(car))
            {
                param = "{{\"companyCode\":\"{0}\",\"subDept\":true,\"salesmanCode\":\"\",\"insuredName\":\"\",\"licenseNo\":\"{1}\",\"applyPolicyNo\":\"\",\"policyNo\":\"\",\"insuredProduct\":\"\",\"elecSignFlag\":\"\",\"page\":{{\"pageNum\":1,\"pageSize\":\"20\"}}}}";
                paramFinal = string.Format(param, companyCode, car);
            }
            else if (datetime.HasValue)
            {
                // Company code and dates are concatenated in directly, so this template keeps a
                // single {0} placeholder, which parse fills with each page number (1 here, 2 and
                // up later).
                param = "{{\"companyCode\":\"" + companyCode + "\",\"subDept\":true,\"salesmanCode\":\"\",\"startDate\":\"" + startDate + "\",\"endDate\":\"" + endDate + "\",\"insuredProduct\":\"\",\"elecSignFlag\":\"\",\"deliveryStatus\":\"\",\"page\":{{\"pageNum\":{0},\"pageSize\":\"20\"}}}}";
                paramFinal = string.Format(param, 1);
            }

            string urlSearch = "http://www.sinosafe.com.cn/eauto/eshopauto/policy/list";
            string result = PostJsonData(urlSearch, paramFinal);
            // The unformatted template is passed on so that parse can request the remaining pages
            // with the same criteria.
            return parse(result, "", param);
        }

        #region parse
        public static List<SelectData> parse(string jsonResult, string hostaddr, string param = "")
        {
            List<SelectData> sdList = new List<SelectData>();
            // An empty response gives an empty list without any parsing.
            if (jsonResult != string.Empty)
            {
                int total = 0;
                JObject jo = JObject.Parse(jsonResult);
                // The total comes from page.total; if it is not a number, TryParse leaves it at 0
                // and no rows are read.
                int.TryParse(jo["page"]["total"].ToString(), out total);
                if (total > 0)
                {
                    // 获取第一页结果
                    JArray ja = JArray.Parse(jo["result"].ToString());
                    for (int i = 0; i < ja.Count; i++)
                    {
                        SelectData sd = new SelectData();

                        sd.AppPolicyNo = ja[i]["applyPolicyNo"].ToString();
                        sd.PolicyNo = ja[i]["policyNo"].ToString();
                        // Rows without a policy number are skipped, so the list can hold fewer
                        // rows than total.
                        if (string.IsNullOrEmpty(sd.PolicyNo.Trim())) continue;
                        sd.CarNo = ja[i]["licenseNo"].ToString();
                        sd.OperationTime = ja[i]["applyDate"].ToString();
                        string productCode = ja[i]["riskCode"].ToString().Trim();
                        // riskCode is matched by substring. For example, "0302" or "0312" gives
                        // InsuranceType "0" and "0301" gives "1"; a code containing both 0301 and
                        // 0302 gets "0" because that check comes first, and any other code gives
                        // "".
                        if (productCode.Contains("0302") || productCode.Contains("0312"))
                        {
                            sd.InsuranceType = "0";
                        }
                        else if (productCode.Contains("0301"))
                        {
                            sd.InsuranceType = "1";
                        }
                        else { sd.InsuranceType = ""; }
                        sdList.Add(sd);
                    }

                    // 若查询结果多于一页 则依次查询各页数据
                    if (total > 20)
                    {
                        // 获取总页数
                        int pn = total / 20;
                        // The page count assumes the server's page size of 20, the same as the
                        // request. Example: total 45 gives 45 / 20 = 2 with remainder 5, so pn = 3
                        // and pages 2 and 3 are fetched in the loop below.
                        int num = total % 20;
                        if (num > 0)
                            pn++;
                        string url2 = "http://www.sinosafe.com.cn/eauto/eshopauto/policy/list";
                        string jsonResult2 = "";

                        JArray jaTmp = null;
                        // 获取剩余页码数据
                        for (int i = 2; i <= pn; i++)
                        {
                            // Fills the template's {0} with the page number; this works only for a
                            // template that has exactly one placeholder, such as the date
                            // template.
                            string paramFinal = string.Format(param, i);
                            jsonResult2 = PostJsonData(url2, paramFinal);
                            JObject jo2 = JObject.Parse(jsonResult2);
                            jaTmp = JArray.Parse(jo2["result"].ToString());
                            for (int j = 0; j < jaTmp.Count; j++)
                            {
                                SelectData sd = new SelectData();

                                sd.AppPolicyNo = jaTmp[j]["applyPolicyNo"].ToString();
                                sd.PolicyNo = jaTmp[j]["policyNo"].ToString();
                                if (string.IsNullOrEmpty(sd.PolicyNo.Trim())) continue;
                                sd.CarNo = jaTmp[j]["licenseNo"].ToString();
                                sd.OperationTime = jaTmp[j]["applyDate"].ToString();
                                string productCode = jaTmp[j]["riskCode"].ToString().Trim();
                                if (productCode.Contains("0302") || productCode.Contains("0312"))
                                {
                                    sd.InsuranceType = "0";
                                }
                                else if (productCode.Contains("0301"))
                                {
                                    sd.InsuranceType = "1";
                                }
                                else { sd.InsuranceType = ""; }
                                sdList.Add(sd);
                            }

                            // 随机等待 防止访问过快
                            int randomNumber = new Random(Guid.NewGuid().GetHashCode()).Next(1, 1000);
                            System.Threading.Thread.Sleep(randomNumber);
                        }
                    }
                }
            }
            // Rows from all pages come back in the order the server returned them.
            return sdList;
        }
        #endregion parse

        private static string get(string url)
        {
            // The cookie string serves two purposes: it is sent as the Cookie value and it is the
            // source of the token.
            string cookie0 = MyApplication.GetCookieHandler(url);

            string token = "";
            string[] cs = cookie0.Split(';');
            // Takes the text after the first '=' of the first segment containing
            // x-eshopauto-token-bak; if none matches, the header below is sent with an empty
            // value.
            foreach (string ck in cs)
            {
                if (ck.Contains("x-eshopauto-token-bak"))
                {
                    token = ck.Split('=')[1];
                    break;
                }
            }

            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项    
                Method = "get",//URL     可选项 默认为Get   
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写      
                Cookie = cookie0,//字符串Cookie     可选项      
                Referer = "",//来源URL     可选项      
                Postdata = "",//Post数据     可选项GET时不需要写      
                Timeout = 100000,//连接超时时间     可选项默认为100000    
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000      
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",//用户的浏览器类型，版本，操作系统     可选项有默认值
                ContentType = "application/x-www-form-urlencoded",//返回类型    可选项有默认值
                Allowautoredirect = true,//是否根据301跳转     可选项
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };

            // The portal expects the session token echoed as a request header in addition to the
            // cookie.
            item.Header.Add("x-eshopauto-token", token);


            HttpResult result = http.GetHtml(item);
            string responseContent = result.Html;
            return responseContent;
        }

        /// <summary>
        /// Same as get, but sends param as a JSON POST body through HttpHelper.
        /// </summary>
        private static string post(string url, string param)
        {
            string cookie0 = MyApplication.GetCookieHandler(url);

            string token = "";
            string[] cs = cookie0.Split(';');
            foreach (string ck in cs)
            {
                if (ck.Contains("x-eshopauto-token-bak"))
                {
                    token = ck.Split('=')[1];
                    break;
                }
            }

            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项    
                Method = "post",//URL     可选项 默认为Get   
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写      
                Cookie = cookie0,//字符串Cookie     可选项      
                Referer = "",//来源URL     可选项      
                Postdata = param,//Post数据     可选项GET时不需要写      
                Timeout = 100000,//连接超时时间     可选项默认为100000    
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000      
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",//用户的浏览器类型，版本，操作系统     可选项有默认值
                ContentType = "application/json;charset=utf-8",//返回类型    可选项有默认值
                Allowautoredirect = true,//是否根据301跳转     可选项
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };

            item.Header.Add("x-eshopauto-token", token);


            HttpResult result = http.GetHtml(item);
            string responseContent = result.Html;
            return responseContent;
        }

        /// <summary>
        /// Sends the same kind of JSON POST as post, but through HttpClient with a 30-second
        /// timeout instead of HttpHelper.
        /// </summary>
        private static string PostJsonData(string url, string param)
        {
            string cookie0 = MyApplication.GetCookieHandler(url);

            string token = "";
            string[] cs = cookie0.Split(';');
            foreach (string ck in cs)
            {
                if (ck.Contains("x-eshopauto-token-bak"))
                {
                    token = ck.Split('=')[1];
                    break;
                }
            }

            // UseCookies is off so that the handler does not manage cookies itself and the Cookie
            // header added manually below is the one that is sent.
            var handler = new HttpClientHandler() { UseCookies = false };
            HttpClient httpClient = new HttpClient(handler);

            httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (Windows NT 6.1; Win64; x64; rv:67.0) Gecko/20100101 Firefox/67.0");
            httpClient.Timeout = TimeSpan.FromSeconds(30);

            HttpRequestMessage requestMessage = new HttpRequestMessage();
            requestMessage.Method = HttpMethod.Post;
            var httpContent = new StringContent(param, Encoding.UTF8, "application/json");
            requestMessage.Content = httpContent;
            // Reads the cookie handler a second time for the header value instead of reusing
            // cookie0.
            requestMessage.Headers.Add("Cookie", MyApplication.GetCookieHandler(url));
            requestMessage.Headers.Add("x-eshopauto-token", token);

            requestMessage.RequestUri = new Uri(url);

            //获取响应内容
            string responseContent = httpClient.SendAsync(requestMessage).Result.Content.ReadAsStringAsync().Result;

            httpClient.Dispose();
            return responseContent;
        }
    }
}
