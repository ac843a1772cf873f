/*
 * Fetches policy pages and search results from insurer web portals and returns raw response text
 * or parsed rows. getDetaXZJilInfo first calls getDateXZJInfo, which posts a JSON page query for
 * one policy number, and then sends fields from the first returned row to a detail endpoint.
 * getDetailInfo and getDateInfo build host-based URLs from the four characters after the first
 * character of a policy number. GetPolicyNo posts a search form, and parse reads the result table
 * and requests any further pages. Every POST goes through post, which attaches the cookie string
 * for the URL, a SESSION_TOKEN-derived Authorization header and the current company's proxy.
 */
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using System.Web;
using System.Windows.Forms;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    class BaoDanGetterZJ
    {
        /// <summary>
        /// Returns an empty string when the page query returns nothing. It also returns empty when
        /// the JSON has no first row or lacks one of the four fields, or when the second post
        /// throws, because the catch returns result while it is still empty.
        /// </summary>
        public static string getDetaXZJilInfo(string syxbaodanNo, string jqxbaodanNo)
        {
            string result = "";
            string json = getDateXZJInfo(syxbaodanNo, jqxbaodanNo);
            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    JObject jsonObj = JObject.Parse(json);
                    // Only row 0 is read. The page query asks for up to 10 rows, so any further
                    // matches are ignored.
                    string  identifyNumber = jsonObj["value"]["rows"][0]["identifyNumber"].ToString();
                    string  policyNo = jsonObj["value"]["rows"][0]["policyNo"].ToString();
                    string orderId = jsonObj["value"]["rows"][0]["orderId"].ToString();
                    string token = jsonObj["value"]["rows"][0]["token"].ToString();
                    string url = "https://kscd.zking.com/castle/pc/ext/query_policy_detail";
                    // The row's own token goes into the form body. This is separate from the
                    // Authorization header that post builds from the SESSION_TOKEN cookie.
                    string param = "identifyNumber=" + identifyNumber + "&policyNo=" + policyNo + "&orderId=" + orderId + "&token=" + token;

                    result= post(url, param, "application/x-www-form-urlencoded; charset=UTF-8");

                }catch(Exception)
                {
                    return result;
                }
                return result;
            }
            return result;
        } 
        /// <summary>
        /// Uses syxbaodanNo when it is non-empty and otherwise jqxbaodanNo, which may itself be
        /// empty. Posts a JSON body asking for page 1, up to 10 rows, filtered by that number with
        /// blank sale dates.
        /// </summary>
        public static string getDateXZJInfo(string syxbaodanNo,string jqxbaodanNo)
        {
            string saveno = "";
            if(string.IsNullOrEmpty(syxbaodanNo))
            {
                saveno = jqxbaodanNo;
            }
            else
            {
                saveno = syxbaodanNo;
            }
            string url= "https://kscd.zking.com/castle/pc/ext/query_policy_page";
            // The doubled braces are string.Format escapes, so only {0} is replaced. For example,
            // number X yields {"pageSize":10,"pageIndex":1,"policyNo":"X",...} as literal JSON.
            string param = "{{\"pageSize\":10,\"pageIndex\":1,\"policyNo\":\"{0}\",\"saleStartDate\":\"\",\"saleEndDate\":\"\"}}";
            param = string.Format(param,saveno);
            string result = post(url, param, "application/json; charset=utf-8");


            return result;
        }
        public static string getDetailInfo(string host, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // The product folder is characters 2 to 5 of the policy number. With both numbers
            // empty nothing is asked for.
            string url = "http://"+host+"/prpall/{0}/tbcbpg/UIPrPoEn{0}Show.jsp?BIZTYPE=POLICY&BizNo={1}&SHOWTYPE=SHOW";
            if(!string.IsNullOrEmpty(syxbaodanNo))
            {
                // The same code fills both {0} slots. For example, a number whose characters 2 to
                // 5 are 0501 gives /prpall/0501/tbcbpg/UIPrPoEn0501Show.jsp with BizNo set to the
                // full number.
                url = string.Format(url, syxbaodanNo.Substring(1, 4), syxbaodanNo);
            }
            else if(!string.IsNullOrEmpty(jqxbaodanNo))
            {
                url = string.Format(url, jqxbaodanNo.Substring(1, 4), jqxbaodanNo);
            }
            else
            {
                return string.Empty;
            }
            // This page is decoded as GBK, not UTF-8.
            return HttpUtil.WebGet(url, "gbk");
        }

        //获取信息
        public static string getDateInfo(string host,string toubaodanNo,string syxbaodanNo,string jqxbaodanNo)
        {
            // syxbaodanNo takes priority over jqxbaodanNo. Its four characters after the first
            // fill both the URL's folder and the RiskCode field, and the full number fills
            // PolicyNo. All other filters stay blank. With both numbers empty, nothing is posted.
            string url = "http://"+host+"/prpall/UICentralControl?SelfPage=/{0}/cb/UIPolicy{0}QueryInput.jsp";
            // Each pair such as "PolicyNoSign==" is form field PolicyNoSign with the value "=".
            // Only the {0} and {1} slots change between calls.
            string param = "intPage=15&RiskCode={0}&PolicyNoSign==&PolicyNo={1}&ProposalNoSign==&ProposalNo=&AppliNameSign==&AppliName=&InsuredNameSign==&InsuredName=&ContractNoSign==&ContractNo=&PrintNoSign==&PrintNo=&LicenseNoSign==&LicenseNo=&BrandNameSign==&BrandName=&VINNoSign==&VINNo=&EngineNoSign==&EngineNo=&InputDate1=&InputDate2=&OperateDate1=&OperateDate2=&StartDate1=&StartDate2=&OperatorCodeSign==&OperatorCode=&HandlerCodeSign==&HandlerCode=&MakeComSign==&MakeCom=&UnderwriteNameSign==&UnderwriteName=&UnderwriteStartDate=&UnderwriteEndDate=&LicenseColorCodeSign==&LicenseColorCode=&BusinessNatureSign==&BusinessNature=&PayDateSign==&PayDate=&ShowWay=HTML";
            if(!string.IsNullOrEmpty(syxbaodanNo))
            {
                url = string.Format(url,syxbaodanNo.Substring(1,4));
                param = string.Format(param, syxbaodanNo.Substring(1, 4),syxbaodanNo);
            }
            else if(!string.IsNullOrEmpty(jqxbaodanNo))
            {
                url = string.Format(url, jqxbaodanNo.Substring(1, 4));
                param = string.Format(param, jqxbaodanNo.Substring(1, 4), jqxbaodanNo);
            }
            else
            {
                return string.Empty;
            }
            return post(url, param, "application/x-www-form-urlencoded");
        }
        /// <summary>
        /// Splits the cookie string from HttpUtil.getCookie on ';' and takes the text between the
        /// first and second '=' of any entry containing SESSION_TOKEN. If several entries match,
        /// the last one wins; if none match, the Authorization header is sent empty.
        /// </summary>
        private static string post(string url,string param,string ContentType)
        {
            HttpHelper http = new HttpHelper();
            string cook = HttpUtil.getCookie(url);
            string[] items = cook.Split(';');
            string token = "";
            foreach (var item in items)
            {

                if (item.ToString().Contains("SESSION_TOKEN"))
                {
                    token = item.Split('=')[1];
                }
            }

            // The proxy comes from MyApplication.CurInsCompInfo, so that object must be set before
            // any request. The response Html is returned as it is.
            HttpItem item2 = new HttpItem()
            {
                URL = url,
                Method = "post",
                IsToLower = false,
                Cookie = cook,
                Referer = "",
                Postdata = param,
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = ContentType,
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String,
            };
            item2.Header.Add("Authorization", token);
            HttpResult hresult = http.GetHtml(item2);
            string html = hresult.Html;
            return html;
        }

        /// <FINISH>
        /// 根据保单号或被保险人姓名，获取对应的商业险后信息
        /// </FINISH>
        /// <param name="datetime"></param>
        /// <returns></returns>
        internal static List<SelectData> GetPolicyNo(string hostaddr, string man, string car, string policyNo, DateTime? datetime)
        {
            // If any of policyNo, man or car differs from string.Empty, param fills PolicyNo,
            // AppliName and LicenseNo. Otherwise, when datetime has a value, param2 searches by
            // input date. A null argument is not equal to string.Empty, so it also selects the
            // first search and formats as blank.
            string url = "http://"+hostaddr+"/prpall/UICentralControl?SelfPage=/0501/cb/UIPolicy0501QueryInput.jsp";
            string param = "intPage=15&RiskCode=0501&PolicyNoSign==&PolicyNo={0}&ProposalNoSign==&ProposalNo=&AppliNameSign==&AppliName={1}&InsuredNameSign==&InsuredName=&ContractNoSign==&ContractNo=&PrintNoSign==&PrintNo=&LicenseNoSign==&LicenseNo={2}&BrandNameSign==&BrandName=&VINNoSign==&VINNo=&EngineNoSign==&EngineNo=&InputDate1=&InputDate2=&OperateDate1=&OperateDate2=&StartDate1=&StartDate2=&OperatorCodeSign==&OperatorCode=&HandlerCodeSign==&HandlerCode=&MakeComSign==&MakeCom=&UnderwriteNameSign==&UnderwriteName=&UnderwriteStartDate=&UnderwriteEndDate=&LicenseColorCodeSign==&LicenseColorCode=&BusinessNatureSign==&BusinessNature=&PayDateSign==&PayDate=&UnderWriteFlag=3&UnderWriteFlag=4&QueryRiskCode=0501&QueryRiskCode=0590&QueryRiskCode=050A&ShowWay=HTML";
            string param2 = "intPage=15&RiskCode=0501&PolicyNoSign==&PolicyNo=&ProposalNoSign==&ProposalNo=&AppliNameSign==&AppliName=&InsuredNameSign==&InsuredName=&ContractNoSign==&ContractNo=&PrintNoSign==&PrintNo=&LicenseNoSign==&LicenseNo=&BrandNameSign==&BrandName=&VINNoSign==&VINNo=&EngineNoSign==&EngineNo=&InputDate1={0}&InputDate2={1}&OperateDate1=&OperateDate2=&StartDate1=&StartDate2=&OperatorCodeSign==&OperatorCode=&HandlerCodeSign==&HandlerCode=&MakeComSign==&MakeCom=&UnderwriteNameSign==&UnderwriteName=&UnderwriteStartDate=&UnderwriteEndDate=&LicenseColorCodeSign==&LicenseColorCode=&BusinessNatureSign==&BusinessNature=&PayDateSign==&PayDate=&UnderWriteFlag=3&UnderWriteFlag=4&QueryRiskCode=0501&QueryRiskCode=0590&QueryRiskCode=050A&ShowWay=HTML";
            string html = "";
            if (policyNo != string.Empty || man != string.Empty || car != string.Empty)
            {
                param = string.Format(param, policyNo, man, car);
                html = post(url, param, "application/x-www-form-urlencoded");
                // No date is passed here, so parse reuses the first response's own WherePart for
                // later pages.
                return parse(html, url);
            }
            else if (datetime != null)
            {
                // Both InputDate bounds are the same yyyy-MM-dd day, so only entries from that day
                // match. The same string goes to parse to rebuild the later-page queries.
                string start = datetime.Value.ToString("yyyy-MM-dd");
                param2 = string.Format(param2, start, start);
                html = post(url, param2, "application/x-www-form-urlencoded");
                return parse(html, url, start);
            }
            // With no search text and no date, an empty list is returned without any request.
            return new List<SelectData>();
        }
        /// <summary>
        /// Lookbehind and lookahead return the shortest text between start and end without
        /// including the markers. For example, start "ComCode = '" and end "'" on "ComCode = 'A1'
        /// x" yields "A1". The markers are inserted as regex text, not escaped, so the '.' in the
        /// callers' markers matches any character.
        /// </summary>
        private static MatchCollection match(string str, string start, string end)
        {
            Regex regex = new Regex(@"(?<=@start).*?(?=@end)".Replace("@start", start).Replace("@end", end));
            return regex.Matches(str);
        }
        /// <summary>
        /// The first response must contain the PageCount and WherePart inputs and the ComCode,
        /// OperatorCode and Handler1Code clauses in WherePart. Otherwise the node lookups or the
        /// [0] indexing throw. An empty response returns an empty list.
        /// </summary>
        public static List<SelectData> parse(string jsonResult, string htmlUrl, string param = "")
        {
            List<SelectData> selectDatas = new List<SelectData>();
            if (jsonResult != string.Empty)
            {
                HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
                htmlDocument.LoadHtml(jsonResult);
                //总页数
                string pageCount = htmlDocument.DocumentNode.SelectSingleNode(@"//input[@name='PageCount']").Attributes["value"].Value;
                //长难字符串
                string wherePart = htmlDocument.DocumentNode.SelectSingleNode(@"//input[@name='WherePart']").Attributes["value"].Value;
                MatchCollection comcode = match(wherePart, @"prpcmain.ComCode = '", @"'");
                string code = comcode[0].Value;
                MatchCollection operationCode = match(wherePart, @"prpcmain.OperatorCode = '", @"'");
                string operaroCode = operationCode[0].Value;
                MatchCollection hand1Code = match(wherePart, @"prpcmain.Handler1Code = '", @"'");
                string hand1code = hand1Code[0].Value;
                int intpageCount = int.Parse(pageCount);
                //所有数据
                HtmlNodeCollection hNodeCollection = htmlDocument.DocumentNode.SelectNodes(@"//tr");
                // The first and last tr of the page are dropped, and each remaining row must have
                // at least eight td cells. Cell 0 gives the policy number, cell 2 the plate and
                // cell 7 the time.
                hNodeCollection.Remove(0);
                hNodeCollection.Remove(hNodeCollection.Count - 1);
                foreach (HtmlNode item in hNodeCollection)
                {
                    SelectData data = new SelectData();
                    data.PolicyNo = item.SelectNodes(".//td")[0].InnerText;
                    data.CarNo = item.SelectNodes(".//td")[2].InnerText;
                    //取第二位到第五位,判断是商业险还是交强险
                    string substr = data.PolicyNo.Substring(1, 4);
                    // Code 0590 sets InsuranceType "1", and 0501, 050A or 0506 set "0". Any other
                    // code leaves the value SelectData starts with.
                    if (substr.Equals("0590"))
                    {
                        data.InsuranceType = "1";
                    }
                    else if (substr.Equals("0501") || substr.Equals("050A") || substr.Equals("0506"))
                    {
                        data.InsuranceType = "0";
                    }
                    //时间
                    string time = item.SelectNodes(".//td")[7].InnerText;
                    data.OperationTime = time;
                    selectDatas.Add(data);

                }
                if (intpageCount > 1)
                {
                    // This template is the page-2-onward form: PageNum takes the page index, and
                    // the @ tokens are filled from the first response. @param becomes both date
                    // bounds, so it expects a date string; the search by number, holder or plate
                    // passes none and keeps the first response's own WherePart instead.
                    string preUrl = "intPage=15&PageNum={0}&PageCount=@pageCount&WherePart=(  RiskCode= '0501'  OR  RiskCode= '0590' )  AND InputDate BETWEEN DATE'@param' AND DATE'@param'  and ( 1=0   OR (UnderWriteFlag!='4' AND startdate>Sysdate AND SUBSTR(OthFlag,4,1)='0' AND SUBSTR(OthFlag,3,1)='0' AND exists (select 1 from prpjpayrefrec where prpcmain.policyno=prpjpayrefrec.certino AND prpjpayrefrec.serialno='1' AND prpjpayrefrec.certitype='P' ))  OR (UnderWriteFlag!='4' And startdate<Sysdate And enddate>Sysdate AND SUBSTR(OthFlag,4,1)='0' AND SUBSTR(OthFlag,3,1)='0' AND exists (select 1 from prpjpayrefrec where prpcmain.policyno=prpjpayrefrec.certino AND prpjpayrefrec.serialno='1' AND prpjpayrefrec.certitype='P' ))  )  AND ((((( ( prpcmain.ComCode = '@code' ) )) OR (((prpcmain.OperatorCode = '@handlecode')) OR ((prpcmain.Handler1Code = '@operatecode')) OR ((prpcmain.HandlerCode = '@operatecode')))))) Order By InputDate DESC&Personal=1";
                    // @operatecode is filled from Handler1Code and @handlecode from OperatorCode.
                    // This puts each value beside its own column: the OperatorCode clause gets
                    // OperatorCode, and both Handler columns get Handler1Code.
                    preUrl = preUrl.Replace("@param", param);
                    preUrl = preUrl.Replace("@pageCount", pageCount);
                    preUrl = preUrl.Replace("@code", code);
                    preUrl = preUrl.Replace("@operatecode", hand1code);
                    preUrl = preUrl.Replace("@handlecode", operaroCode);
                    if (param == string.Empty)
                    {
                        preUrl = "intPage=15&PageNum={0}&PageCount=" + pageCount + "&WherePart=" + wherePart + "&Personal=1";
                    }
                    // Later pages go to the same host the first query used.
                    string url = "http://" + new Uri(htmlUrl).Authority + "/prpall/0501/cb/UIPolicy0501QueryList.jsp";
                    // Pages 2 through PageCount are each posted with the index in PageNum. For
                    // example, PageCount 3 sends requests for pages 2 and 3, and their rows are
                    // appended after page 1's rows.
                    for (int i = 2; i <= intpageCount; i++)
                    {
                        string urlparam = string.Format(preUrl, i);
                        string json = post(url, urlparam, "application/x-www-form-urlencoded");
                        HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                        doc.LoadHtml(json);
                        HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(@"//tr");

                        // Removing the last node before the first still drops the same two rows as
                        // on page 1, because index 0 does not shift the last index.
                        nodes.Remove(nodes.Count - 1);
                        nodes.Remove(0);
                        foreach (HtmlNode item in nodes)
                        {
                            SelectData data = new SelectData();
                            data.PolicyNo = item.SelectNodes(".//td")[0].InnerText;
                            data.CarNo = item.SelectNodes(".//td")[2].InnerText;
                            //取第二位到第五位,判断是商业险还是交强险
                            string substr = data.PolicyNo.Substring(1, 4);
                            if (substr.Equals("0590"))
                            {
                                data.InsuranceType = "1";
                            }
                            else if (substr.Equals("0501"))
                            {
                                data.InsuranceType = "0";
                            }
                            //时间
                            string time = item.SelectNodes(".//td")[7].InnerText;
                            data.OperationTime = time;
                            selectDatas.Add(data);
                        }
                        // Next(1, 1000) excludes its upper bound, so Thread.Sleep pauses 1 to 999
                        // milliseconds after each page. Seeding each Random from a new Guid's hash
                        // avoids identical seeds when instances are created in quick succession.
                        int second = new System.Random(Guid.NewGuid().GetHashCode()).Next(1, 1000);
                        System.Threading.Thread.Sleep(second);
                    }
                }
            }
            // Holds rows from page 1 followed by rows from any later pages, in request order.
            return selectDatas;
        }
    }
}
