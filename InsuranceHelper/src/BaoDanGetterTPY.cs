/*
 * Fetches insurance application and policy records from a remote web system by replaying browser
 * requests: URL-encoded form posts and an XML call for the older pages, and JSON posts for the
 * newer ones. Each request sends the cookie that HttpUtil.getCookie returns for its URL, so a
 * session must already be logged in; getBaoDanDetail4TPY spots a returned login page and throws.
 * The private senders reset the process-wide ServicePointManager protocol and certificate callback
 * before each request. GetPolicyNo pages through query results and turns the rows into SelectData
 * items.
 */
using HtmlAgilityPack;
using InsuranceHelper.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace InsuranceHelper
{
    /// <summary>
    /// All members are static, so no instance is needed. Nothing carries over between calls except
    /// the global ServicePointManager settings that the senders overwrite.
    /// </summary>
    public class BaoDanGetterTPY
    {
        /// <summary>
        /// These codes are public constants. zb_policyNo also supplies a form field name in
        /// getMainInfo, so changing its value changes that request.
        /// </summary>
        public const String zb_detailInsurance = "detailInsurance";//总部信息查询-保单明细  code
        public const String zb_carInfo = "carInfo";//总部信息查询-汽车信息  code
        public const String zb_custName = "custName";//总部信息查询-客户信息  code
        public const String zb_policyNo = "policyNo";//总部信息查询-保险单号  code
        public const String zb_specialMemo = "specialMemo";//总部信息查询-批单号  code
        public const String zb_getMoneyData = "getMoneyData";//总部信息查询-   交费信息  code
        public const String zb_totalInfo = "totalInfo";//总部信息查询-   业务申请基本信息  code
        //获取保单
        public static string getKindInfo(string toubaodanNo,string syxbaodanNo,string jqxbaodanNo) {
            StringBuilder sb = new StringBuilder();
            // The target host is fixed here, unlike getBaoDanHtml4TPY and the ecar methods, which
            // build their URLs from hostaddr.
            sb.Append("http://10.190.48.28/CPIC09Auto/marmot.rpc.d?__rpc=true&__rpcAgent=true");
            Encoding utf8 = System.Text.Encoding.ASCII;
            // The {0} slot takes the application number; every other parameter in the XML is a
            // literal that goes out unchanged on each call.
            string xml = "<rpc method=\"findApplication\"><ps><p name=\"applicationNo\">{0}</p><p name=\"pathInfo\">queryApplication</p><p name=\"datasource\">PRODUCTION</p><p name=\"policyId\">10000192043665</p><p name=\"actualId\">10393848198357</p><p name=\"_resolver\">applicationCommonManager</p></ps><vps><p name=\"resultMsg\" type=\"0\"/></vps></rpc>";
            // A null toubaodanNo throws NullReferenceException on Length. An empty one leaves the
            // applicationNo element empty.
            string s = string.Format(xml, toubaodanNo.Length > 0 ? toubaodanNo : "");
            // The form has three fields, __type, __viewInstanceId and __xml. Each name and value
            // is URL-encoded, so the whole XML travels as one encoded value.
            string postData = 
               HttpUtility.UrlEncode("__type", utf8) + "=" + HttpUtility.UrlEncode("base", utf8) + "&" +
               HttpUtility.UrlEncode("__viewInstanceId", utf8) + "=" + HttpUtility.UrlEncode("org.view.policynewbiz.queryapplication.query~org.view.common.viewmodel.CpicViewModel", utf8) + "&" +
               HttpUtility.UrlEncode("__xml", utf8) + "=" + HttpUtility.UrlEncode(s, utf8);
            byte[] postBytes = Encoding.ASCII.GetBytes(postData);
            // Returns whatever HttpUtil.httpPostData gives back for the form post, without
            // checking it.
            return HttpUtil.httpPostData(sb.ToString(), postData);
        }

        /// <summary>
        /// 获取保单（主信息）
        /// </summary>
        /// <returns></returns>
        public static string getMainInfo(string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" http://10.190.48.28/CPIC09Auto/pages/policynewbiz/inputapplication/auto2007/comprenhensive/browsemain.jsp");
            // The product kind in this query string differs from the one getBaoDanHtml4TPY asks
            // for on the same page.
            sb.Append("?Kind=AUTOCOMPRENHENSIVEINSURANCE2009PRODUCT");
            Encoding utf8 = System.Text.Encoding.ASCII;
            string xml = "scene=PLY_APP_READ_SCENE###prodNoIsOt=0338_0326###dptCdeIsOt=0523###syAppNo={0}###jqAppNo={1}###syPlyNo=null###jqPlyNo=null###taskId=null###updTm=null###appFromTmpl=null###appNo=null###relAppNo={2}###isCopy=null###relPlyNo=null###subSidiary=05###renewMrk=###edrType=null###edrRsnOrBundle=null###qteId=###syEdrNo=null###jqEdrNo=null###edrNo=null";
            string s = string.Format(xml, syxbaodanNo.Length > 0 ? syxbaodanNo : "null", jqxbaodanNo.Length > 0 ? jqxbaodanNo : "null", toubaodanNo);
            // Most fields are sent as the literal text null; only sysSource, originType, dateType
            // and datasource carry fixed values.
            string postData =
               HttpUtility.UrlEncode("sysSource", utf8) + "=" + HttpUtility.UrlEncode("01", utf8) + "&" +
               HttpUtility.UrlEncode("queryApplicationNo", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("productKind", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode(zb_policyNo, utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("plateNo", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("originType", utf8) + "=" + HttpUtility.UrlEncode("1", utf8) + "&" +
               HttpUtility.UrlEncode("isPrint", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("insured", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("engineNo", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("dateType", utf8) + "=" + HttpUtility.UrlEncode("101", utf8) + "&" +
               HttpUtility.UrlEncode("datasource", utf8) + "=" + HttpUtility.UrlEncode("PRODUCTION", utf8) + "&" +
               HttpUtility.UrlEncode("applicationStatus", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("applicant", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("agentName", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("agentId", utf8) + "=" + HttpUtility.UrlEncode("null", utf8) + "&" +
               HttpUtility.UrlEncode("actualId", utf8) + "=" + HttpUtility.UrlEncode("null", utf8);
            byte[] postBytes = Encoding.ASCII.GetBytes(postData);
            return HttpUtil.httpPostData(sb.ToString(), postData);
        }
        public static string getCoverageInfo(string toubaodanNo,string syxbaodanNo,string jqxbaodanNo) {
            StringBuilder sb = new StringBuilder();
            sb.Append("http://10.190.48.28/CPIC09Auto/pages/policynewbiz/inputapplication/auto2007/comprenhensive/coverageinfo.jsp?operation=view");
            //转换汉字编码
            Encoding utf8 = System.Text.Encoding.GetEncoding("GB2312");
            return HttpUtil.httpGetData(sb.ToString(), utf8);
        }
        public static string getBaoDanHtml4TPY(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo) {
            // Both URLs are built from hostaddr over plain http, so the caller picks the server.
            string qkUrl = "http://"+hostaddr+"/CPIC09Auto/marmot.rpc.d?__rpc=true&__rpcAgent=true";
            string apUrl = "http://"+hostaddr+"/CPIC09Auto/pages/policynewbiz/inputapplication/auto2007/comprenhensive/browsemain.jsp?Kind=AUTOCOMPRENHENSIVEINSURANCE2014PRODUCT";
            //qkXml变量不可轻易修改,此xml是统保优线上保单发布上述两个url地址所需内容（必填）
            string qkXml = "__type=base&__viewInstanceId=org.view.policynewbiz.queryapplication.query~org.view.common.viewmodel.CpicViewModel&__xml=<rpc method=\"findApplication\"><ps><p name=\"applicationNo\">{0}</p><p name=\"pathInfo\">queryApplication</p><p name=\"datasource\">PRODUCTION</p><p name=\"policyId\"></p><p name=\"actualId\"></p><p name=\"_resolver\">applicationCommonManager</p></ps><vps><p name=\"resultMsg\" type=\"0\"/></vps></rpc>";
            // Every search field is fixed: most are the text null or empty, inputorId is E and
            // dateType is 101. The form therefore adds no filter drawn from the arguments.
            string apXml = "applicationNo=null&policyNo=null&applicationStatus=null&applicant=null&insured=null&plateNo=null&productKind=null&agentId=null&agentName=null&inputorId=E&inputorName=&dateType=101&queryStartDate=&queryEndDate=&engineNo=null&isPrint=null&actualId=null&datasource=PRODUCTION&sysSource=01&queryApplicationNo=null&inputTime=&originType=1";
            //补充home页面html详细信息
            string addtional = "http://"+hostaddr+"/CPIC09Auto/pages/policynewbiz/inputapplication/auto2007/comprenhensive/coverageinfo.jsp?operation=view";

            // Only the application number is put into the XML; the doubled escaping of
            // string.Format is not needed because qkXml has no other braces.
            qkXml = string.Format(qkXml, toubaodanNo);
            // The reply to this call is thrown away. The two requests that follow carry no
            // application number of their own, so this call has to stay first.
            httpPost2(qkUrl, qkXml);
            string b = httpPost2(apUrl, apXml);
            // The coverage page text is appended directly after the browse page text, with no
            // separator. Callers get one string made of two HTML responses.
            b = b + httpGet(addtional);
            return b;
        }

        //获取保单（详细信息）
        public static string getBaoDanDetail4TPY(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo) {
                // Chooses the policy number to search by. The syx number wins when both are given,
                // the jqx number is used otherwise, and with neither the policyNo fields go out
                // empty.
                string syjqx = "";
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                syjqx = syxbaodanNo;
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                syjqx = jqxbaodanNo;
            }
            // Payment records are queried by policy number with eight per page. No page number is
            // sent, so only the first page is asked for.
            string url1 = "https://" + hostaddr + "/ecar/paymentrecord/query";
            string s1 = "{\"meta\":{\"pageSize\":8},\"redata\":{\"quotationNo\":\"\",\"insuredNo\":\"\",\"policyNo\":\"" + syjqx + "\",\"partyName\":\"\",\"policyHolder\":\"\",\"plateNo\":\"\",\"paymentType\":\"\",\"payStatus\":\"\",\"payNo\":\"\",\"chequeNo\":\"\",\"dateType\":\"101\",\"beginDate\":\"\",\"endDate\":\"\"}}";
            string r = httpPost(url1, s1);

            string url = "https://" + hostaddr + "/ecar/quotationPreview/queryQuotationPreview";
            // The preview and audit queries below key on the application number, not the policy
            // number.
            string s = "{\"meta\":{},\"redata\":{\"quotationNo\":\"" + toubaodanNo + "\"}}";
            string t = httpPost(url, s);

            string url2 = "https://" + hostaddr + "/ecar/auditInformation/queryAuditInformation";
            string s2 = "{\"meta\":{},\"redata\":{\"quotationNo\":\"" + toubaodanNo + "\"}}";
            string u = httpPost(url2, s2);

            string url3 = "https://" + hostaddr + "/ecar/quotationPolicy/queryQuotationPolicy";
            // This policy query sends the same policy number as the payment query, again eight
            // rows per page with every other filter empty.
            string s3 = "{\"meta\":{\"pageSize\":8},\"redata\":{\"quotationNo\":\"\",\"insuredNo\":\"\",\"policyNo\":\"" + syjqx + "\",\"licensePlate\":\"\",\"policyHolder\":\"\",\"insurant\":\"\",\"productType\":\"\",\"quotationState\":\"\",\"dateType\":\"\",\"startDate\":\"\",\"endDate\":\"\",\"isPrint\":\"\",\"systemSource\":\"\"}}";
            string v = httpPost(url3, s3);

            // The login check runs only after all four requests have been sent, and it looks at
            // the preview response alone. A page holding both a j_username and a _password element
            // is treated as the login form.
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(t);
            HtmlNode userNameControl = doc.GetElementbyId("j_username");
            HtmlNode passwordControl = doc.GetElementbyId("_password");
            if (userNameControl != null && passwordControl != null)
            {
                throw new Exception("请确认已经登录您的账号,如果已经登录可能是登录已过期,请重新登录!");
            }
            // The four bodies are joined into a JSON array in fixed order: payments, preview,
            // audit, policy query. Callers must read them by position, and the result parses only
            // if each body is valid JSON.
            return "[" + r + "," + t + "," + u + "," + v + "]";
        }
        public static string getBaoDanDetail4TPY1(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // Unlike the other ecar calls, this one uses http rather than https and returns only
            // the audit information response.
            string url5 = "http://" + hostaddr + "/ecar/auditInformation/queryAuditInformation";
            string s5 = "{\"meta\":{},\"redata\":{\"quotationNo\":\"" + toubaodanNo + "\"}}";
            string t5 = httpPost(url5, s5);
            return t5;
        }
        //获取保单list
        public static List<SelectData> GetPolicyNo(string hostaddr, string man, string car, string PolicyNo, DateTime? datetime)
        {
            List<SelectData> dataList = new List<SelectData>();
            // time stays empty when no date is given, so startDate and endDate go out empty. A
            // date of 5 March 2021 becomes 2021-03-05 and is used as both the start and the end
            // date.
            string time=String.Empty;
            if (datetime.HasValue) {
             time = datetime.Value.ToString("yyyy-MM-dd");
            }
            // The doubled braces are string.Format escapes: {{ becomes one literal brace and only
            // {0} to {4} are filled. quotationState is fixed at 7 and pageSize at 8.
            string quotationJson1 = "{{\"meta\":{{\"pageSize\":8}},\"redata\":{{\"quotationNo\":\"\",\"insuredNo\":\"\",\"policyNo\":\"{0}\",\"licensePlate\":\"{1}\",\"ecarVin\":\"\",\"policyHolder\":\"\",\"insurant\":\"{2}\",\"productType\":\"\",\"quotationState\":\"7\",\"dateType\":\"101\",\"startDate\":\"{3}\",\"endDate\":\"{4}\",\"isPrint\":\"\",\"isSaic\":\"0\",\"systemSource\":\"\"}}}}";
            // When a policy number is given it is the only filter sent. Otherwise the plate,
            // insured name and date are sent together.
            if (!string.IsNullOrEmpty(PolicyNo))
            {
                quotationJson1 = string.Format(quotationJson1, PolicyNo, "", "", "", "");
            }
            else
            {
                quotationJson1 = string.Format(quotationJson1, "", car, man, time, time);
            }
            string quotationUrl1 = "https://" + hostaddr + "/ecar/quotationPolicy/queryQuotationPolicy";
            string list11= PostJsonData(quotationUrl1, quotationJson1);
            // The result member is turned back into text and parsed again as a JArray. A response
            // that is not a JSON object with a result array throws here.
            JObject list1 = (JObject)JsonConvert.DeserializeObject(list11);
            JArray arr1 = (JArray)JsonConvert.DeserializeObject(list1["result"].ToString());

            // totalPage is read from meta, and the loop requests pages 2 through totalPage,
            // appending their rows to arr1. With totalPage 3 it posts pageNo 2 and 3; with 1 or 0
            // the loop body never runs. A non-numeric value makes int.Parse throw.
            if (list1["meta"] != null) {
                string totalPage = list1["meta"]["totalPage"].ToString();
                if (!totalPage.Equals("1") || !totalPage.Equals("0")) {
                    int totalPage2 = int.Parse(totalPage);
                    for (int i = 2; i <totalPage2+1; i++)
                    {
                        // Later pages add pageNo to meta and fill only the date range in redata.
                        string quotationJson2 = "{{\"meta\":{{\"pageNo\":{0},\"pageSize\":8}},\"redata\":{{\"quotationNo\":\"\",\"insuredNo\":\"\",\"policyNo\":\"\",\"licensePlate\":\"\",\"ecarVin\":\"\",\"policyHolder\":\"\",\"insurant\":\"\",\"productType\":\"\",\"quotationState\":\"7\",\"dateType\":\"101\",\"startDate\":\"{1}\",\"endDate\":\"{2}\",\"isPrint\":\"\",\"isSaic\":\"0\",\"systemSource\":\"\"}}}}";
                        quotationJson2 = string.Format(quotationJson2, i.ToString(), time, time);
                        
                        string quotationUrl2 = "https://" + hostaddr + "/ecar/quotationPolicy/queryQuotationPolicy";
                        string list22 = PostJsonData(quotationUrl2, quotationJson2);
                        JObject list2 = (JObject)JsonConvert.DeserializeObject(list22);
                        JArray arr2 = (JArray)JsonConvert.DeserializeObject(list2["result"].ToString());
                        for (int j = 0; j < arr2.Count; j++)
                        {
                            arr1.Add(arr2[j]);
                        }
                    }
                }
            }
            if (arr1 != null)
            {
                SelectData data;
                foreach (JObject model1 in arr1)
                {
                    data = new SelectData();
                    // quotationNo and policyNo are read from every row. A row missing either key
                    // makes ToString throw NullReferenceException.
                    data.AppPolicyNo = model1["quotationNo"].ToString();
                    data.PolicyNo = model1["policyNo"].ToString();
                    // Rows whose policyNo is blank after trimming are skipped, so each listed item
                    // has a policy number.
                    if (!string.IsNullOrEmpty(data.PolicyNo.Trim()))
                    {
                        data.CarNo = model1["licensePlate"].ToString();
                        data.OperationTime = model1["recordedDate"].ToString();
                        // policyType is tested for 0 before 1, so a value containing both, such as
                        // 10, maps to 0. A value containing neither maps to an empty string.
                        if (model1["policyType"].ToString().Trim().Contains("0"))
                        {
                            data.InsuranceType = "0";
                        }
                        else if (model1["policyType"].ToString().Trim().Contains("1"))
                        {
                            data.InsuranceType = "1";
                        }
                        else {
                            data.InsuranceType = "";
                        }
                        dataList.Add(data);
                    }
                }
            }
            // The list keeps the server's row order, with first-page rows first.
            return dataList;
        }

        //发送Post请求(设置响应头信息为json)
        private static string PostJsonData(string url, string param)
        {
            try
            {
                // These assignments change ServicePointManager for the whole process, not just
                // this request. If enabling TLS 1.1 and 1.2 throws, the catch falls back to SSL 3
                // plus TLS.
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }
            catch (Exception ex)
            {
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }
            // Automatic cookie handling is off, so the Cookie header added below is the only
            // cookie sent.
            HttpClientHandler hander = new HttpClientHandler() { UseCookies = false };
            HttpClient httpClient = new HttpClient(hander);
            httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (Windows NT 6.1; Win64; x64; rv:67.0) Gecko/20100101 Firefox/67.0");
            // HttpClient cancels a request that takes longer than 30 seconds.
            httpClient.Timeout = TimeSpan.FromSeconds(30);
            HttpRequestMessage httpRequest = new HttpRequestMessage();
            httpRequest.Method = HttpMethod.Post;
            // The body is sent as UTF-8 JSON, matching the JSON strings GetPolicyNo builds.
            StringContent content = new StringContent(param, Encoding.UTF8, "application/json");
            httpRequest.Content = content;
            httpRequest.Headers.Add("Cookie", HttpUtil.getCookie(url));
            httpRequest.RequestUri = new Uri(url);
            // Blocks on Result until the body is read. The body is returned whatever the status
            // code, and a timeout or network failure surfaces as an AggregateException.
            string html = httpClient.SendAsync(httpRequest).Result.Content.ReadAsStringAsync().Result;
            hander.Dispose();
            httpClient.Dispose();
            return html;
        }

        #region 发送http请求
        /// <summary>
        /// Posts JSON through HttpHelper with the cookie for the URL and the proxy from
        /// MyApplication.CurInsCompInfo, and returns the response text. The cookie that comes back
        /// in the result is not returned to the caller.
        /// </summary>
        private static string httpPost(string url, string param)

        {
            try
            {
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }
            catch (Exception ex)
            {
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项   

                Method = "post",//URL     可选项 默认为Get   

                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写   

                Cookie = HttpUtil.getCookie(url),//字符串Cookie     可选项   

                Referer = "",//来源URL     可选项  

                Postdata = param,//Post的数据       可选项GET时不需要写   

                Timeout = 100000,//连接超时时间     可选项默认为100000   

                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000   

                UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; WOW64; Trident/4.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; InfoPath.3; .NET4.0C; .NET4.0E)",//用户的浏览器类型，版本，操作系统     可选项有默认值   

                ContentType = "application/json;charset=utf-8",//返回类型    可选项有默认值   

                Allowautoredirect = true,//是否根据301跳转     可选项   

                ProxyIp = MyApplication.CurInsCompInfo.Proxy,//代理服务器ID  
                ResultType = ResultType.String//返回值类型    可选项有默认值   
            };
            //得到HTML代码    
            HttpResult result = http.GetHtml(item);
            //返回的HTML代码    
            string html = result.Html;
            //返回cookie字符串    
            string returnCookie = result.Cookie;
            return html;
        }

        /// <summary>
        /// Serves as the global certificate callback: a certificate passes only when
        /// SslPolicyErrors is None, so a name mismatch or an untrusted chain fails the request.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        } 
        /// <summary>
        /// Same as httpPost except for the form-urlencoded content type and the user agent.
        /// getBaoDanHtml4TPY uses it for its form posts.
        /// </summary>
        private static string httpPost2(string url, string param)
        {

            try
            {
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }
            catch (Exception ex)
            {
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }

            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项   

                Method = "post",//URL     可选项 默认为Get   

                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写   

                Cookie = HttpUtil.getCookie(url),//字符串Cookie     可选项   

                Referer = "",//来源URL     可选项  

                Postdata = param,//Post的数据       可选项GET时不需要写   

                Timeout = 100000,//连接超时时间     可选项默认为100000   

                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000   

                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",//用户的浏览器类型，版本，操作系统     可选项有默认值   

                ContentType = "application/x-www-form-urlencoded",//返回类型    可选项有默认值   

                Allowautoredirect = true,//是否根据301跳转     可选项   

                ProxyIp = MyApplication.CurInsCompInfo.Proxy,//代理服务器ID  
                ResultType = ResultType.String//返回值类型    可选项有默认值   
            };
            //得到HTML代码    
            HttpResult result = http.GetHtml(item);
            //返回的HTML代码    
            string html = result.Html;
            //返回cookie字符串    
            string returnCookie = result.Cookie;
            return html;
        }
        /// <summary>
        /// Sends a GET with an empty body, using the same cookie, proxy and timeouts as the posts,
        /// and returns the page text.
        /// </summary>
        private static string httpGet(string url)
        {

            try
            {
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }
            catch (Exception ex)
            {
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            }

            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项   

                Method = "get",//URL     可选项 默认为Get   

                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写   

                Cookie = HttpUtil.getCookie(url),//字符串Cookie     可选项   

                Referer = "",//来源URL     可选项  

                Postdata = "",//Post的数据       可选项GET时不需要写   

                Timeout = 100000,//连接超时时间     可选项默认为100000   

                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000   

                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",//用户的浏览器类型，版本，操作系统     可选项有默认值   

                ContentType = "application/x-www-form-urlencoded",//返回类型    可选项有默认值   

                Allowautoredirect = true,//是否根据301跳转     可选项   

                ProxyIp = MyApplication.CurInsCompInfo.Proxy,//代理服务器ID  
                ResultType = ResultType.String//返回值类型    可选项有默认值   
            };
            //得到HTML代码    
            HttpResult result = http.GetHtml(item);
            //返回的HTML代码    
            string html = result.Html;
            //返回cookie字符串    
            string returnCookie = result.Cookie;
            return html;
        }
        #endregion
    }
}
