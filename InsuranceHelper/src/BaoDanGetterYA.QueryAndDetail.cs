/*
 * Scrapes proposal, policy and ledger records from an insurer web system over HTTP and reshapes
 * them for the application. Requests go through the private get and post helpers, which attach the
 * cookie HttpUtil holds for the URL and the current proxy, and return the response body as text.
 * getBaoDanHtml4YA_NEW loads a proposal edit page and stores the applicant's name in the static
 * currName, which getBaoDanData4YA_NEW later reads for its ledger query, so that pair depends on
 * call order. GetPolicyNo pages through proposal search results ten rows at a time and turns each
 * JSON row into a SelectData.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using InsuranceHelper.Database;
using System.Threading;
using Newtonsoft.Json;

namespace InsuranceHelper
{
    public partial class BaoDanGetterYA
    {
        /// <summary>
        /// Applicant name from the last page loaded by getBaoDanHtml4YA_NEW; being static, it is
        /// shared by every caller and thread, and getBaoDanData4YA_NEW sends whatever value it
        /// holds at that moment.
        /// </summary>
        private static string currName="";
        /// <summary>
        /// Percent-encodes str with the given encoding, then upper-cases the two hex digits after
        /// each '%', because HttpUtility emits lowercase hex; for example "中" in UTF-8 becomes
        /// "%e4%b8%ad" and then "%E4%B8%AD".
        /// </summary>
        public static string UrlEncode(string str, Encoding encode)
        {
            str = System.Web.HttpUtility.UrlEncode(str, encode);
            // The encoded string is plain ASCII, so each byte is one character and can be changed
            // in place.
            byte[] sarr = Encoding.ASCII.GetBytes(str);
            for (int i = 0; i < sarr.Length; i++)
            {
                if (sarr[i] == '%')
                {
                    // Lowercase a to f are 97 and up, and subtracting 32 maps them to A to F;
                    // digits are below 97 and are left unchanged.
                    if (sarr[i + 1] >= 97)
                        sarr[i + 1] -= 32;
                    if (sarr[i + 2] >= 97)
                        sarr[i + 2] -= 32;
                    // Jump past the two hex digits just handled so letters outside escapes are
                    // never upper-cased.
                    i += 2;
                }
            }
            return Encoding.ASCII.GetString(sarr);
        }
       
        /// <summary>
        /// Builds the printable-policy page URL and returns its body through HttpUtil.httpGetData;
        /// the proposal number is added as relPlyNo when it is non-empty.
        /// </summary>
        public static string getBaoDanHtml(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("http://").Append(hostaddr).Append("/pcis/policy/universal/quickapp/vhl_quick_app.jsp");
            sb.Append("?scene=PLY_PRINTABLE_SCENE&subSidiary=0251010000000&prodNo=033001_030001");
            // Only one policy number goes into the URL: syxbaodanNo when it is non-empty,
            // otherwise jqxbaodanNo; with neither, the URL carries no policy number.
            if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sb.Append("&sy_edrNo=0").Append("&sy_CPlyNo=").Append(syxbaodanNo);
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sb.Append("&jq_edrNo=0").Append("&jq_CPlyNo=").Append(jqxbaodanNo);
            }
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sb.Append("&relPlyNo=").Append(toubaodanNo);
            }
            
            return HttpUtil.httpGetData(sb.ToString());
        }
        /// <summary>
        /// Fetches the proposal edit page for toubaodanNo and returns its HTML, and as a side
        /// effect stores in currName the name of the first insured row whose flag contains 投.
        /// </summary>
        public static string getBaoDanHtml4YA_NEW(string hostaddr,string toubaodanNo)
        {
            string url = "http://" + hostaddr + "/prpall/business/prepareEditWeltaro.do?bizType=PROPOSAL&editType=UPDATE&modifyType=MODIFY&bizNo={0}&system=prpall";
            if (!string.IsNullOrEmpty(toubaodanNo))
            {
                url = string.Format(url, toubaodanNo);
            }
            string content = "";
            // A failed request is reported in a message box and content stays empty.
            try
            {
                content = get(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(content);
            // Each display_insuredFlag input under insertInsuredRow holds one insured row's role
            // text; its index i is used to build the id prpCinsureds[i].insuredName, so inputs
            // must appear in the same order as the name fields.
            var inputNodes = doc.GetElementbyId("insertInsuredRow").SelectNodes(".//input[@name='display_insuredFlag']");
            for (var i = 0; i < inputNodes.Count; i++)
            {
                var value = inputNodes[i].Attributes["value"].Value;
                if(value.Contains("投"))
                {
                    currName = doc.GetElementbyId("prpCinsureds[" + i + "].insuredName").Attributes["value"].Value;
                    // Only the first matching row sets currName; if none matches, currName keeps
                    // its earlier value.
                    break;
                }
            }
            return content;
        }

        /// <summary>
        /// Posts the proposal search for toubaodanNo, then collects every ledger row for the
        /// applicant in currName, attaches that array to the search result under the key date, and
        /// returns the combined JSON text.
        /// </summary>
        public static string getBaoDanData4YA_NEW(string hostaddr, string toubaodanNo)
        {
            var getUrl = "http://" + hostaddr + "/prpall/business/$%7Bctx%7D/business/selectProposal.do?pageSize=10&pageNo=1";
            // Only proposalNo is filled from the argument; every other form field is sent empty or
            // with the fixed value shown.
            string postData = "prpCproposalVo.queryText=&colName=&system=prpall&strProposalNo=1&selectNumber=0&proposalnoAndpayno=&proposalnoAndcorreNo=&submitPower=true&deletePower=true&cancelPower=true&payPower=true&copyPower=true&endorsePower=true&paymentUrl=http://pay.insurer.example:80/00/&prpCproposalVo.queryType=1&prpCproposalVo.policyNo=&prpCproposalVo.proposalNo="+toubaodanNo+"&prpCproposalVo.licenseNo=&prpCproposalVo.vinNo=&prpCproposalVo.insuredName=&prpCproposalVo.operateSign=>=&prpCproposalVo.operateDate=&prpCproposalVo.startSign=>=&prpCproposalVo.startDate=&prpCproposalVo.systemSourceCode=&prpCproposalVo.systemSourceName=&prpCproposalVo.policyPrintNo=&prpCproposalVo.printFlag=&prpCproposalVo.policyState=&prpCproposalVo.orderFlag=&prpCproposalVo.brandName=&prpCproposalVo.engineNo=&prpCproposalVo.apliName=&prpCproposalVo.comCode=&prpCproposalVo.comCodeName=&prpCproposalVo.handler1Code=&prpCproposalVo.handler1CodeName=&prpCproposalVo.agentCode=&prpCproposalVo.agentName=&prpCproposalVo.riskCode=&prpCproposalVo.makeCom=&prpCproposalVo.makeComCName=&prpCproposalVo.operatorCode=&operatorCodeDes=&prpCproposalVo.undwrtSubmitSign=>=&prpCproposalVo.undwrtSubmitDate=&prpCproposalVo.signSign=>=&prpCproposalVo.signDate=&moreRecordFlag=&prpCproposalVo.queryText1= %B1%A8%BC%DB%B5%A5%BA%C5 %BA%C5%C5%C6%BA%C5%C2%EB VIN%C2%EB %B3%B5%BC%DC%BA%C5 %B3%B5%D6%F7%C3%FB%B3%C6&colName=&prpCproposalVo.quotationNo=&prpCproposalVo.licenseNo1=&prpCproposalVo.vinNo1=&prpCproposalVo.insuredName1=&prpCproposalVo.quoteSign=>=&prpCproposalVo.quoteTime=";

            string content = "";
            try
            {
                content = post(getUrl, postData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            #region 获取台帐信息
            // The ledger query takes two steps: totalPremium.do returns a msg whose last
            // comma-separated field is the record count, and findPoliceLedger.do then returns
            // pages of ten rows for that count.
            var getTzUrl = "http://c.insurer.example:6661/prpall/ledger/$%7Bctx%7D/ledger/totalPremium.do";
            string postTzData = "agentName=&cooperationName=&largeTypesName=&ledgerQueryCondition.agentCode=&ledgerQueryCondition.appliName="+currName+"&ledgerQueryCondition.businessNature=&ledgerQueryCondition.businessNatureName=&ledgerQueryCondition.comCode=&edgerQueryCondition.comName=&ledgerQueryCondition.cooperation=&ledgerQueryCondition.handler1Code=&ledgerQueryCondition.handler1Name=&ledgerQueryCondition.insuredName=&ledgerQueryCondition.largeTypes=&ledgerQueryCondition.operateDate=&ledgerQueryCondition.operateDate2=&ledgerQueryCondition.riskCode=&ledgerQueryCondition.signDate=&ledgerQueryCondition.signDate2=&ledgerQueryCondition.startDate=&ledgerQueryCondition.startDate2=&ledgerQueryCondition.subBusinessNature=&ledgerQueryCondition.subBusinessNatureName=&ledgerQueryCondition.systemSourceCode=&ledgerQueryCondition.systemSourceName=&ledgerQueryCondition.txtFlag=&operateDate=&";
            string tz = "";
            string error = "";
            int totalCount = 2;
            // jtz stays null if the first ledger page is not fetched and parsed, and that null is
            // what gets attached as date.
            JObject detailObjtz =null;
            JArray jtz = null;
            try
            {
               error = post(getTzUrl, postTzData);

               JObject tzobj = JObject.Parse(error);
               string re = tzobj["msg"].ToString();
                string[] arraytz= re.Split(new char[] { ',' });
                // For example, a msg of "a,b,23" gives a totalCount of 23.
                totalCount = int.Parse(arraytz[arraytz.Length - 1]);

               // The count is baked into the URL, while {0} is filled with each page number below.
               string findTZUrl = "http://c.insurer.example:6661/prpall/ledger/findPoliceLedger.do?pageSize=10&pageNo={0}&totalCount="+totalCount;
               string findTZUrl1 = string.Format(findTZUrl, 1);
                tz = post(findTZUrl1, postTzData);
               detailObjtz = JObject.Parse(tz);
               jtz = JArray.Parse(detailObjtz["data"].ToString());

                // Pages hold ten rows: 23 records give 23 / 10 = 2 with a remainder of 3, so
                // pagecounttz is 3 and pages 2 and 3 follow page 1.
                if (totalCount > 10)
                {
                    int pagecounttz = totalCount / 10;
                    int lasttz = totalCount % 10;
                    if (lasttz > 0)
                    {
                        pagecounttz++;
                    }
                    for (int i = 2; i <= pagecounttz; i++)
                    {
                        string findUrl = string.Format(findTZUrl, i);
                        string findText = post(findUrl, postTzData);
                        JObject objDetail = JObject.Parse(findText);
                        JArray jarys = JArray.Parse(objDetail["data"].ToString());
                        // Merge with default settings appends each later page's rows to the end of
                        // the page-1 array.
                        jtz.Merge(jarys);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here is shown in a dialog; rows merged before the failure are kept
                // in jtz.
                MessageBox.Show(ex.Message);
            }
            #endregion
            // content must parse as a JSON object; dynamic member assignment adds the ledger array
            // to it as a new property named date.
            dynamic detailObj = JObject.Parse(content);
            detailObj.date = (jtz);
            return detailObj.ToString();
        }
        /// <summary>
        /// Sends a GET through HttpHelper with the cookie HttpUtil holds for this URL, a fixed user
        /// agent and the current insurer's proxy, and returns the response body as a string.
        /// </summary>
        private static string get(string url)
        {
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "get",
                IsToLower = false,//小写
                Cookie = HttpUtil.getCookie(url),//字符串Cookie     可选项   
                Referer = "",
                Postdata = "",
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect=true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy
            };
            //对发起http请求的细节设置
            item.ResultType = ResultType.String;
            HttpResult result = http.GetHtml(item);

            string html = result.Html;
            var cookie = result.Cookie;
            return html;
        }
        /// <summary>
        /// Same as get but sends param as a form-encoded body; callers pass a ready query string,
        /// so values already concatenated into it are not escaped here.
        /// </summary>
        private static string post(string url,string param)
        {
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "post",
                IsToLower = false,//小写
                Cookie = HttpUtil.getCookie(url),//字符串Cookie     可选项   
                Referer = "",
                Postdata = param,
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect=true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy
            };
            //对发起http请求的细节设置
            item.ResultType = ResultType.String;
            HttpResult result = http.GetHtml(item);

            string html = result.Html;
            var cookie = result.Cookie;
            return html;
        }
        
        /// <summary>
        /// Searches proposals by applicant name, plate, policy number and operation date and
        /// returns every matching row across all result pages; a null datetime leaves the date
        /// blank, otherwise it is sent as yyyy-MM-dd.
        /// </summary>
        public static List<SelectData> GetPolicyNo(string hostaddr,string man,string car, string policyNo, DateTime? datetime)
        {
            List<SelectData> ResultList = new List<SelectData>();
            string time = "";
            if (datetime != null)
            {
                time = datetime.Value.ToString("yyyy-MM-dd");
            }
            int page = 1;
            string json = GetJson(hostaddr, man,car, policyNo, time, page);
            // A null response skips parsing, so the empty list is returned.
            if (json != null)
            {
                JObject detailObj = JObject.Parse(json);

                JArray jarray = JArray.Parse(detailObj["data"].ToString());
                // totalRecords counts matches across all pages, while data holds only this page's
                // ten or fewer rows.
                int count = int.Parse(detailObj["totalRecords"].ToString());
                GetReturnList(ResultList, jarray);

                    if (count > 10)//超过10条需要分页
                    {
                        int pageCount = 0;
                        // For 25 records, 25 % 10 is 5, so pageCount is 3; for 30 it is exactly 3,
                        // and pages 2 to pageCount are then fetched.
                        if (count % 10 != 0)
                        {
                            pageCount = (count / 10) + 1;
                        }
                        else
                        {
                            pageCount = (count / 10);
                        }
                        for (int i = 2; i <= pageCount; i++)
                        {
                            //每个页面间隔，防被拉黑
                            string redata = GetJson(hostaddr, man,car, policyNo, time, i);
                            GetReturnList(ResultList, GetList(redata));
                            // Seeding from a fresh Guid hash gives each Random a different seed
                            // even when created in quick succession; the pause after each page is
                            // 1 to 1499 ms.
                            System.Random ss = new Random(Guid.NewGuid().GetHashCode());
                            int sleeptime = ss.Next(1, 1500);
                            Thread.Sleep(sleeptime);
                        }
                    }
                
            }
            return ResultList;
        }
        /// <summary>
        /// Posts one page of the proposal search; policyNo, car, time and man are concatenated
        /// unescaped into the form body, policyState is fixed at 1, and operateDate is matched with
        /// = rather than &gt;=.
        /// </summary>
        public static string GetJson(string hostaddr,string man,string car, string policyNo, string time, int pageNo)
        {
            string url = "http://" + hostaddr + "/prpall/business/$%7Bctx%7D/business/selectProposal.do?pageSize=10&pageNo=" + pageNo.ToString();
            string d = "prpCproposalVo.queryText=&colName=&system=prpall&strProposalNo=1&selectNumber=0&proposalnoAndpayno=&proposalnoAndcorreNo=&submitPower=true&deletePower=true&cancelPower=true&payPower=true&copyPower=true&endorsePower=true&paymentUrl=http://pay.insurer.example:80/00/&prpCproposalVo.queryType=1&prpCproposalVo.policyNo="+policyNo+"&prpCproposalVo.proposalNo=&prpCproposalVo.licenseNo="+car+"&prpCproposalVo.vinNo=&prpCproposalVo.insuredName=&prpCproposalVo.operateSign==&prpCproposalVo.operateDate="+time+"&prpCproposalVo.startSign=>=&prpCproposalVo.startDate=&prpCproposalVo.systemSourceCode=&prpCproposalVo.systemSourceName=&prpCproposalVo.policyPrintNo=&prpCproposalVo.printFlag=&prpCproposalVo.policyState=1&prpCproposalVo.orderFlag=&prpCproposalVo.brandName=&prpCproposalVo.engineNo=&prpCproposalVo.apliName="+man+"&prpCproposalVo.comCode=&prpCproposalVo.comCodeName=&prpCproposalVo.handler1Code=&prpCproposalVo.handler1CodeName=&prpCproposalVo.agentCode=&prpCproposalVo.agentName=&prpCproposalVo.riskCode=&prpCproposalVo.makeCom=&prpCproposalVo.makeComCName=&prpCproposalVo.operatorCode=&operatorCodeDes=&prpCproposalVo.undwrtSubmitSign=>=&prpCproposalVo.undwrtSubmitDate=&prpCproposalVo.signSign=>=&prpCproposalVo.signDate=&moreRecordFlag=&prpCproposalVo.queryText1= %B1%A8%BC%DB%B5%A5%BA%C5 %BA%C5%C5%C6%BA%C5%C2%EB VIN%C2%EB %B3%B5%BC%DC%BA%C5 %B3%B5%D6%F7%C3%FB%B3%C6&colName=&prpCproposalVo.quotationNo=&prpCproposalVo.licenseNo1=&prpCproposalVo.vinNo1=&prpCproposalVo.insuredName1=&prpCproposalVo.quoteSign=>=&prpCproposalVo.quoteTime=";
            string redata = post(url, d);
            return redata;
        }
        /// <summary>
        /// Parses a search response and returns only its data array of rows.
        /// </summary>
        public static JArray GetList(string json)
        {
            JArray jarray = null;
            JObject detailObj = JObject.Parse(json);
            jarray = JArray.Parse(detailObj["data"].ToString());
            return jarray;
        }
        /// <summary>
        /// Appends one SelectData per row, copying fields by their JSON keys, so a row missing any
        /// of those keys throws.
        /// </summary>
        public static void GetReturnList(List<SelectData> list, JArray array)
        {
            for (int i = 0; i < array.Count; i++)
            {
                SelectData data = new SelectData();
                data.PolicyNo = array[i]["policyNo"].ToString();
                data.AppPolicyNo = array[i]["proposalNo"].ToString();
                data.CarNo = array[i]["licenseNo"].ToString();
                data.Customer = array[i]["apliName"].ToString();
                data.OperationTime = array[i]["operateDate1"].ToString();
                // Four characters of policyNo from index 7 pick InsuranceType: 0301 or 0303 give
                // "1", 0306 gives "0", anything else gives ""; a policy number shorter than 11
                // characters makes Substring throw.
                var p = data.PolicyNo.Substring(7, 4);
                data.InsuranceType = (p == "0301" || p == "0303") ? "1" : (p == "0306" ? "0" : "");
                list.Add(data);
            }


        }
    }
}
