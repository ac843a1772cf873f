/*
 * Scrapes an insurance web portal over HTTPS to list submitted applications and to fetch the
 * detail and customer pages for one of them. GetPolicyNo loads a search page to read a department
 * code, posts a search form either by policy number, applicant name or vehicle number or by a
 * single application day, and hands the returned HTML to parse. parse reads a count from the first
 * page, keeps only approved motor rows and fetches further pages with get. getDetailInfo must run
 * before getData, because it stores three ids in static fields that getData uses to request a key
 * and two customer views per id. Every request goes through get or post, which reset process-wide
 * TLS settings and attach a cookie string looked up for the URL.
 */
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace InsuranceHelper
{
    /// <summary>
    /// Holds no instance state: the three static id fields below are shared by all callers, so a
    /// second getDetailInfo call replaces the ids that a later getData call will read.
    /// </summary>
    public class BaoDanGetterASTP
    {

        /// <summary>
        /// Filled by getDetailInfo from the selectIL input and consumed by getData for the pages
        /// stored under beiBaoRen; stays empty until getDetailInfo has run.
        /// </summary>
        static string Id = "";
        /// <summary>
        /// Filled by getDetailInfo from the selectAL input; getData uses it for the touBaoRen
        /// pages.
        /// </summary>
        static string voteId = "";
        /// <summary>
        /// Filled by getDetailInfo from the selectPL input; getData uses it for the cheZhu pages.
        /// </summary>
        static string carId = "";

        /// <summary>
        /// Posts an empty body to the key controller and returns the raw response text unchanged as
        /// the key, with no trimming or parsing; for sid "123" the URL ends in ?sid=id^123.
        /// </summary>
        public static string getUrlKey(string hostaddr, string sid)
        {
            StringBuilder sbHtml = new StringBuilder();

            sbHtml.Append("https://" + hostaddr + "/auto/getUrlKeyController.do");
            sbHtml.Append("?sid=" ).Append("id^").Append(sid);
            string html = BaoDanGetterASTP.post(sbHtml.ToString(), "");
            return html;
        }

        /// <summary>
        /// For each stored id in the order Id, carId, voteId, fetches a fresh key, then the modi
        /// view on hostaddr and the group view on the fixed apps host. All six responses are
        /// returned as raw HTML strings inside one JSON object.
        /// </summary>
        public static string getData(string hostaddr, string TbdNo)
        {
            string url1 = "https://apps.axatp.com/auto/insureCustomer_group_modi_view.do?id=" + Id;
            string urlKey1 = getUrlKey(hostaddr, Id);
            string url2 = "https://" + hostaddr + "/auto/insureCustomer_modi_view.do?applyPolicyNo={0}&id={1}&key={2}";
            // Fills {0} with the application number, {1} with the id and {2} with the key; for
            // TbdNo "A1", id "7" and key "k" the query becomes applyPolicyNo=A1&id=7&key=k. None
            // of these values is URL-encoded.
            url2 = string.Format(url2, TbdNo, Id, urlKey1);
            // url1 has no placeholders, so Format returns it as it already is.
            url1 = string.Format(url1, Id);
            // The key was requested just before this fetch, so each page uses the key issued for
            // its own id.
            string html1 = get(url2);
            string html2 = get(url1);

            // Same two-request pattern as above, repeated for carId.
            string urlKey2 = getUrlKey(hostaddr, BaoDanGetterASTP.carId);
            string url4 = "https://" + hostaddr + "/auto/insureCustomer_modi_view.do?applyPolicyNo={0}&id={1}&key={2}";
            string url3 = "https://apps.axatp.com/auto/insureCustomer_group_modi_view.do?id=" + BaoDanGetterASTP.carId;
            url4 = string.Format(url4, TbdNo, BaoDanGetterASTP.carId, urlKey2);
            url3 = string.Format(url3, BaoDanGetterASTP.carId);
            string html3 = get(url4);
            string html4 = get(url3);


            // Same pattern for voteId; its pages go to the touBaoRen keys.
            string urlKey3 = getUrlKey(hostaddr, voteId);
            string url6 = "https://" + hostaddr + "/auto/insureCustomer_modi_view.do?applyPolicyNo={0}&id={1}&key={2}";
            string url5 = "https://apps.axatp.com/auto/insureCustomer_group_modi_view.do?id=" + voteId;
            url5 = string.Format(url5, voteId);
            url6 = string.Format(url6, TbdNo, voteId, urlKey3);
            string html5 = get(url6);
            string html6 = get(url5);

            // Keys without a suffix hold the hostaddr modi views, and keys ending in 1 hold the
            // group views on the fixed host.
            JObject result = new JObject();
            result.Add("beiBaoRen", html1);
            result.Add("cheZhu", html3);
            result.Add("touBaoRen", html5);
            result.Add("beiBaoRen1", html2);
            result.Add("cheZhu1", html4);
            result.Add("touBaoRen1", html6);
            return result.ToString();
        }


        /// <summary>
        /// Picks one identifier by priority: application number first, then syxbaodanNo, then
        /// jqxbaodanNo, and only the application number adds certiType=5. For toubaodanNo "T9" the
        /// request is includeSlip_view_info.do?appNo=T9&amp;certiType=5&amp;key=. If all three are
        /// null or empty, the query is just ?&amp;key=.
        /// </summary>
        public static string getDetailInfo(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            StringBuilder sbHtml = new StringBuilder();

            sbHtml.Append("https://" + hostaddr + "/auto/includeSlip_view_info.do");
            sbHtml.Append("?");
            string sid = string.Empty;
            if (toubaodanNo != null && toubaodanNo.Length > 0)
            {
                sbHtml.Append("appNo=").Append(toubaodanNo);
                sbHtml.Append("&certiType=5");
                sid = "appNo^" + toubaodanNo;
            }
            else if (syxbaodanNo != null && syxbaodanNo.Length > 0)
            {
                sbHtml.Append("policyNo=").Append(syxbaodanNo);
                sid = "policyNo^" + syxbaodanNo;
            }
            else if (jqxbaodanNo != null && jqxbaodanNo.Length > 0)
            {
                sbHtml.Append("policyNo=").Append(jqxbaodanNo);
                sid = "policyNo^" + jqxbaodanNo;
            }

            Encoding myEncoding = Encoding.GetEncoding("GB2312");//定义编码格式
            sbHtml = sbHtml.Append("&key=").Append("");
            // The page must contain the four inputs looked up below, or the attribute reads throw
            // a NullReferenceException.
            string html = get(sbHtml.ToString());
            HtmlDocument hDoc = new HtmlDocument();
            hDoc.LoadHtml(html);

            // A path starting with // searches the whole document even when called on a node, so
            // node only gives the later lookups a starting context, and it must still be non-null.
            HtmlNode node = hDoc.DocumentNode.SelectSingleNode("//input[@name='applicantCode']");
            HtmlNode node1 = node.SelectSingleNode("//input[@name='selectIL']");
            HtmlAttributeCollection attributes = node1.Attributes;
            HtmlNode node2 = node.SelectSingleNode("//input[@name='selectAL']");
            HtmlNode node3 = node.SelectSingleNode("//input[@name='selectPL']");
            // Index 4 is the fifth attribute of the selectIL input in source order; its value has
            // to contain text between single quotes.
            HtmlAttribute v = attributes[4];
            HtmlAttribute v1 = node2.Attributes[4];
            HtmlAttribute v2 = node3.Attributes[4];
            // Only the first quoted piece is kept; for an attribute value show('123','A') match
            // returns "123", "," and "A", and [0] gives "123". These assignments are what getData
            // depends on.
            Id = match(v.Value, "'", "'")[0].Value;
            voteId = match(v1.Value, "'", "'")[0].Value;
            carId = match(v2.Value, "'", "'")[0].Value;
            return html;
        }

        /// <summary>
        /// Builds a lookbehind and lookahead pattern that returns the shortest text between start
        /// and end without the markers themselves. The markers are inserted as regex syntax, not
        /// escaped, so a caller passing characters such as ( or . changes the pattern. For
        /// "a'x'b'y'" with ' on both sides the matches are "x", "b" and "y".
        /// </summary>
        private static MatchCollection match(string str, string start, string end)
        {
            Regex regex = new Regex("(?<=" + @start + ").*?(?=" + @end + ")");
            return regex.Matches(str);
        }

        /// <summary>
        /// Sets ServicePointManager's protocol list and certificate callback on every call, which
        /// affects all HTTP in the process. If setting TLS 1.1/1.2 throws, the catch falls back to
        /// Ssl3 or Tls. The cookie comes from HttpUtil.getCookie for this exact URL, and the proxy
        /// comes from the current company info.
        /// </summary>
        private static string get(string url)
        {
            try
            {
                ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12);
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult); //验证服务器证书回调 
            }
            catch (Exception)
            {
                ServicePointManager.SecurityProtocol = (SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls);
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult); //验证服务器证书回调 
            }
            HttpHelper http = new HttpHelper();
            // The referer is always the fixed application-list page, whichever host the URL
            // targets.
            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项    
                Method = "get",
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写    
                Cookie = HttpUtil.getCookie(url),//字符串Cookie     可选项     
                Referer = "https://apps.axatp.com/auto/insureSearch_applyed_list.do",//来源URL     可选项    
                Postdata = "",//Post数据     可选项GET时不需要写    
                Accept = "text/html, application/xhtml+xml, */*",
                Timeout = 100000,//连接超时时间     可选项默认为100000    
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000    
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,//是否根据３０１跳转     可选项    
                ProxyIp = MyApplication.CurInsCompInfo.Proxy, //代理服务器     可选项    
                ResultType = ResultType.String,//返回数据类型，是Byte还是String
            };
            HttpResult result = http.GetHtml(item);
            //返回数据    
            string strHTML = result.Html;
            string Cookie = result.Cookie;//Cookie
            // Only the body is returned; the response cookie is not stored anywhere.
            return strHTML;
        }

        /// <summary>    
        /// 验证服务器证书回调    
        /// </summary> 
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            // Accepts a server certificate only when the SslPolicyErrors value is None.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
        /// <summary>
        /// Same TLS, cookie and proxy setup as get, but sends param as a form-encoded POST body and
        /// uses a different user-agent string.
        /// </summary>
        private static string post(string url, string param)
        {

            try
            {
                ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12);
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult); //验证服务器证书回调 
            }
            catch (Exception)
            {
                ServicePointManager.SecurityProtocol = (SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls);
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult); //验证服务器证书回调 
            }

            HttpHelper http = new HttpHelper();

            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项    
                Method = "post",
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写    
                Cookie = HttpUtil.getCookie(url),//字符串Cookie     可选项     
                Referer = "https://apps.axatp.com/auto/insureSearch_applyed_list.do",//来源URL     可选项    
                Postdata = param,//Post数据     可选项GET时不需要写    
                Accept = "text/html, application/xhtml+xml, */*",
                Timeout = 100000,//连接超时时间     可选项默认为100000    
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000    
                UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT6.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,//是否根据３０１跳转     可选项    
                ProxyIp = MyApplication.CurInsCompInfo.Proxy, //代理服务器     可选项    
                ResultType = ResultType.String,//返回数据类型，是Byte还是String
            };
            // Adds the header that servers commonly use to recognise XMLHttpRequest calls; the
            // value is kept exactly as written, with its leading space.
            item.Header.Add("X-Requested-With", " XMLHttpRequest");
            HttpResult result = http.GetHtml(item);
            //返回数据    
            string strHTML = result.Html;
            return strHTML;
        }

        /// <summary>
        /// Text search wins over date search: if any of policyNo, man or car differs from
        /// string.Empty, the date is ignored, and if none applies, an empty list is returned. A
        /// null text argument also counts as different from string.Empty, so it selects the text
        /// branch and is inserted as an empty string.
        /// </summary>
        internal static List<Database.SelectData> GetPolicyNo(string hostaddr, string man, string car, string policyNo, DateTime? datetime)
        {
            string url = "https://" + hostaddr + "/auto/insureSearch_applyed.do";

            string html = get(url);
            HtmlDocument hDoc = new HtmlDocument();
            hDoc.LoadHtml(html);
            // The search page must contain exactly one select element; any other count produces an
            // empty list with no further requests.
            var sel_list = hDoc.DocumentNode.SelectNodes("//select");
            if (sel_list == null || sel_list.Count != 1)
            {
                return new List<Database.SelectData>();
            }

            var opt = sel_list[0].SelectNodes("./option");
            if (opt == null || opt.Count <= 0)
            {
                return new List<Database.SelectData>();
            }

            string defaultvalue = "";
            // The first option's value becomes departmentCode in the form, and the default "" is
            // used if that option has no value attribute.
            string val = opt[0].GetAttributeValue("value", defaultvalue);
            // The search form is always posted to this fixed host, while later pages are fetched
            // from hostaddr.
            string refer = "https://apps.axatp.com/auto/insureSearch_applyed_list.do";
            string htmlUrl = "https://" + hostaddr + "/auto/physicsPagination.do?pageIndex={0}&listName=listSearchDTOList&listSearchDTOName=model&viewName=insure/search_applyed&sessionSearchDTOName=SearchApplyedListController&pageSize=20&saleAgentName=&insuranceBeginTime=&insuranceBeginTimeEnd=&appDateStartString={}&appDateEndString={}&inputName=&saleAgentNameToReadOnly=&isSynthesize=&tag=vehicleTarget&tagPlanCode=accidentTarget105;107;109;110;111;508;516;610;701;712;718;719;759;788;796;803;812;840;889;902;904;905;H01;H02;H25;H09;H19;H92;P01;P10;P02;P20;P03;P12;P13;P05;P06;P15;P90;CMI&pageState=applyed";
            string jsonResult = "";
            if (policyNo != string.Empty || man != string.Empty || car != string.Empty)
            {
                // man, car and policyNo are concatenated into the body without encoding, so they
                // must not contain & or =. includeSubDep=1 is sent with the department code, and
                // both date fields are empty.
                string post = "pageState=applyed&tag=vehicleTarget&tagPlanCode=bizbuildTarget;vehicle1Target;vehicleTarget;accidentTarget105;107;109;110;111;508;516;610;701;712;718;719;759;788;796;803;812;840;889;902;904;905;H01;H02;H25;H09;H19;H92;P01;P10;P02;P20;P03;P12;P13;P05;P06;P15;P90;CMI&departmentCode="+val+"&includeSubDep=1&target=bizbuildTarget;vehicle1Target;vehicleTarget;accidentTarget;&targetType=家庭财产保险;车险标的;车险标的;意外险标的;&planCode=105;107;109;110;111;508;516;610;701;712;718;719;759;788;796;803;812;840;889;902;904;905;H01;H02;H25;H09;H19;H92;P01;P10;P02;P20;P03;P12;P13;P05;P06;P15;P90;CMI&planCodeName=机动车辆交强险(105);摩托车交强险(107);机动车辆综合险保险(109);摩托车、拖拉机商业险(110);特种车商业险(111);安盛天平安居乐家庭财产保险(508);安盛天平家财险标准产品升级款(516);公路客运承运人责任保险(610);卓越全意保交通工具意外伤害保险（含乘客保障计划）(701);团体人身意外伤害保险(712);安盛天平驾乘意外伤害保险(718);航空意外伤害保险(719);借款人人身意外伤害保险(759);卓越全意保交通工具意外伤害保险(788);安盛天平公共交通工具意外伤害综合保险(796);卓越优游乐保险计划(803);卓越商务行标准保险计划(812);安盛天平乐游台湾旅行保险(840);安盛天平旅游意外伤害保险标准版(889);机动车综合商业交强合并产品(902);机动车商业交强合并产品(904);特种车商业交强合并产品(905);安盛天平个人医疗保险(H01);安盛天平个人住院医疗保险(H02);盛世守护珍爱版健康保险(H25);中端医疗及重疾医药费用补偿保险(H09);卓越孝欣老年综合医疗保险（个人版）(H19);卓越孝欣老年综合医疗保险（团体版）(H92);安盛天平个人意外险标准产品(P01);驾乘意外险车牌必选（电销专用）(P10);安盛天平车主意外伤害保险(P02);学生平安保险(P20);安盛天平交通意外险标准产品(P03);乐驾畅行 驾乘意外保险(P12);乐行天下 驾乘意外保险(P13);安盛天平个人重疾意外保险(P05);个人意外保险（机构业务专用）(P06);驾乘人员意外伤害保险(P15);E家团意险(P90);盛放人生全球癌症医疗保险(CMI)&applyPolicyNo=&inputName=&channelSource=1&channelSource= &policyNoStart=" + policyNo + "&businessTypeStr=3&appDateStartString=&appDateEndString=&appliedName=" + man + "&vehicleNo=" + car + "&machineNo=&skeNo=&groupContractNo=&applicantName=";
                // This template carries only the {0} pageIndex placeholder and pageSize=20; parse
                // fills in the page number for pages two and up.
                htmlUrl = "https://" + hostaddr + "/auto/physicsPagination.do?pageIndex={0}&listName=listSearchDTOList&listSearchDTOName=model&viewName=insure/search_applyed&sessionSearchDTOName=SearchApplyedListController&pageSize=20&saleAgentName=&insuranceBeginTime=&insuranceBeginTimeEnd=&appDateStartString=&appDateEndString=&inputName=&saleAgentNameToReadOnly=&isSynthesize=&tag=vehicleTarget&tagPlanCode=bizbuildTarget;vehicle1Target;vehicleTarget;accidentTarget105;107;109;110;111;508;516;610;701;712;718;719;759;788;796;803;812;840;889;902;904;905;H01;H02;H25;H09;H19;H92;P01;P10;P02;P20;P03;P12;P13;P05;P06;P15;P90;CMI&pageState=applyed";
                // Despite the variable name, the response is the HTML of the first result page.
                jsonResult = BaoDanGetterASTP.post(refer, post);
                return parse(jsonResult, htmlUrl, "");
            }
            else if (datetime.HasValue)
            {
                // The same yyyy-MM-dd string is sent as both start and end, so the search covers
                // one calendar day.
                string date = datetime.Value.ToString("yyyy-MM-dd");
                string post = "pageState=applyed&tag=vehicleTarget&tagPlanCode=bizbuildTarget;vehicle1Target;vehicleTarget;accidentTarget105;107;109;110;111;508;516;610;701;712;718;719;759;788;796;803;812;840;889;902;904;905;H01;H02;H25;H09;H19;H92;P01;P10;P02;P20;P03;P12;P13;P05;P06;P15;P90;CMI&departmentCode=" + val + "&includeSubDep=1&target=bizbuildTarget;vehicle1Target;vehicleTarget;accidentTarget;&targetType=家庭财产保险;车险标的;车险标的;意外险标的;&planCode=105;107;109;110;111;508;516;610;701;712;718;719;759;788;796;803;812;840;889;902;904;905;H01;H02;H25;H09;H19;H92;P01;P10;P02;P20;P03;P12;P13;P05;P06;P15;P90;CMI&planCodeName=机动车辆交强险(105);摩托车交强险(107);机动车辆综合险保险(109);摩托车、拖拉机商业险(110);特种车商业险(111);安盛天平安居乐家庭财产保险(508);安盛天平家财险标准产品升级款(516);公路客运承运人责任保险(610);卓越全意保交通工具意外伤害保险（含乘客保障计划）(701);团体人身意外伤害保险(712);安盛天平驾乘意外伤害保险(718);航空意外伤害保险(719);借款人人身意外伤害保险(759);卓越全意保交通工具意外伤害保险(788);安盛天平公共交通工具意外伤害综合保险(796);卓越优游乐保险计划(803);卓越商务行标准保险计划(812);安盛天平乐游台湾旅行保险(840);安盛天平旅游意外伤害保险标准版(889);机动车综合商业交强合并产品(902);机动车商业交强合并产品(904);特种车商业交强合并产品(905);安盛天平个人医疗保险(H01);安盛天平个人住院医疗保险(H02);盛世守护珍爱版健康保险(H25);中端医疗及重疾医药费用补偿保险(H09);卓越孝欣老年综合医疗保险（个人版）(H19);卓越孝欣老年综合医疗保险（团体版）(H92);安盛天平个人意外险标准产品(P01);驾乘意外险车牌必选（电销专用）(P10);安盛天平车主意外伤害保险(P02);学生平安保险(P20);安盛天平交通意外险标准产品(P03);乐驾畅行 驾乘意外保险(P12);乐行天下 驾乘意外保险(P13);安盛天平个人重疾意外保险(P05);个人意外保险（机构业务专用）(P06);驾乘人员意外伤害保险(P15);E家团意险(P90);盛放人生全球癌症医疗保险(CMI)&applyPolicyNo=&inputName=&channelSource=1&channelSource= &policyNoStart=&businessTypeStr=3&appDateStartString=" + date + "&appDateEndString=" + date + "&appliedName=&vehicleNo=&machineNo=&skeNo=&groupContractNo=&applicantName=";
                // The date is also written into the page template, so later pages keep the same
                // one-day filter.
                htmlUrl = "https://" + hostaddr + "/auto/physicsPagination.do?pageIndex={0}&listName=listSearchDTOList&listSearchDTOName=model&viewName=insure/search_applyed&sessionSearchDTOName=SearchApplyedListController&pageSize=20&saleAgentName=&insuranceBeginTime=&insuranceBeginTimeEnd=&appDateStartString="+date+"&appDateEndString="+date+"&inputName=&saleAgentNameToReadOnly=&isSynthesize=&tag=vehicleTarget&tagPlanCode=bizbuildTarget;vehicle1Target;vehicleTarget;accidentTarget105;107;109;110;111;508;516;610;701;712;718;719;759;788;796;803;812;840;889;902;904;905;H01;H02;H25;H09;H19;H92;P01;P10;P02;P20;P03;P12;P13;P05;P06;P15;P90;CMI&pageState=applyed";
                jsonResult = BaoDanGetterASTP.post(refer, post);
                return parse(jsonResult, htmlUrl, "");
            }

            return new List<Database.SelectData>();

        }

        /// <summary>
        /// Trims first and removes newlines, tabs and literal "&amp;nbsp;" text afterwards, so
        /// spaces next to a removed entity can remain: "&amp;nbsp; X" becomes " X". A null input
        /// throws.
        /// </summary>
        public static string defBlank(string str)
        {
            return str.Trim().Replace("\n", "").Replace("\t", "").Replace("&nbsp;", "");
        }
        /// <summary>
        /// Reads the first digit run between the markers 第1页 and 条记录 and uses it as the last page
        /// index. It then extracts rows from the first page and, if that page yielded rows, fetches
        /// pages 2 through that number with get. An empty input returns an empty list without
        /// requests.
        /// </summary>
        public static List<Database.SelectData> parse(string jsonResult, string htmlUrl, string param = "")
        {
            List<Database.SelectData> list = new List<Database.SelectData>();


            if (jsonResult != string.Empty)
            {
                // If either marker is missing, matchs is empty and [0] throws.
                MatchCollection matchs = match(jsonResult, "第1页", "条记录");
                string str = matchs[0].Value;//找到数字
                // For matched text "x12y5" the first match is "12", so pages 2 through 12 are
                // requested.
                MatchCollection matchs1 = System.Text.RegularExpressions.Regex.Matches(str, @"[0-9]+");
                string str2 = matchs1[0].Value; //总记录数
                HtmlDocument hDoc = new HtmlDocument();
                hDoc.LoadHtml(jsonResult);

                int pagec = int.Parse(str2);

                // The path is fixed: the second table in the document, its fourth direct tr, then
                // the table nested two levels inside that row. All tr elements below it are taken,
                // and any layout change breaks these indexes.
                HtmlNode table = hDoc.DocumentNode.SelectNodes("//table")[1];
                HtmlNodeCollection list1 = table.SelectNodes("./tr");
                HtmlNode node = list1[3];
                HtmlNode node1 = node.SelectSingleNode(".//table").SelectSingleNode(".//table");
                HtmlNodeCollection trs = node1.SelectNodes(".//tr");
                // Remove(int) removes by position: the first row here, then the row that is last
                // after that removal.
                trs.Remove(0);
                trs.Remove(trs.Count - 1);
                if (trs != null && trs.Count > 0)
                {
                    foreach (var item in trs)
                    {
                        Database.SelectData sd = new Database.SelectData();
                        // Column indexes: 1 application number, 2 policy number, 4 vehicle number,
                        // 5 time, 6 status, 7 product name. .//td also counts cells of nested
                        // tables, and a row with fewer than eight cells throws.
                        sd.AppPolicyNo = item.SelectNodes(".//td")[1].InnerText.Trim().Replace("\n", "").Replace("\t", "").Replace("&nbsp;", "");//唯一码
                        sd.PolicyNo = defBlank(item.SelectNodes(".//td")[2].InnerText);//保单号
                        string productname = defBlank(item.SelectNodes(".//td")[7].InnerText);//产品名
                        sd.CarNo = defBlank(item.SelectNodes(".//td")[4].InnerText);
                        string status = defBlank(item.SelectNodes(".//td")[6].InnerText);

                        // A row is kept only when the product name contains one of these three
                        // literal names and the status contains 核保通过 but not 待实收.
                        if (productname.Contains("机动车辆交强险") || productname.Contains("机动车辆综合险") || productname.Contains("特种车商业险") )
                        {
                            if (status.Contains("核保通过") && !status.Contains("待实收"))
                            {
                                // PolicyNo needs at least 11 characters; characters 8 to 10 decide
                                // the type. For "ABCDEFGH105XYZ" Substring(8,3) is "105", so
                                // InsuranceType is "1"; any other code gives "0".
                                string riskcode = sd.PolicyNo.Substring(8, 3);
                                if (riskcode.Equals("105"))
                                {
                                    sd.InsuranceType = "1";//交强
                                }
                                else
                                {
                                    sd.InsuranceType = "0";//商业
                                }

                                // The time is kept as cleaned text, not parsed into a date.
                                string date = defBlank( item.SelectNodes(".//td")[5].InnerText);
                                sd.OperationTime =date;
                                list.Add(sd);
                            }
                        }
                    }

                    // This block runs only if the first page produced at least one row after
                    // trimming, so an empty first page stops paging even if the count is larger.
                    if (pagec > 1)
                    {
                        for (int i = 2; i <= pagec; i++)
                        {
                            // Only {0} is filled, with the page number i.
                            string u = string.Format(htmlUrl, i);
                            // Later pages are fetched with GET and the cookie for that URL, not
                            // through the search POST.
                            string html = get(u);
                            HtmlDocument hDoc2 = new HtmlDocument();
                            hDoc2.LoadHtml(html);

                            // Uses the same table path, row trimming, columns and filter as the
                            // first page, so any change to the layout handling must be made in
                            // both places.
                            HtmlNode table2 = hDoc2.DocumentNode.SelectNodes("//table")[1];
                            HtmlNodeCollection list2 = table2.SelectNodes("./tr");
                            HtmlNode node2 = list2[3];
                            HtmlNode node3 = node2.SelectSingleNode(".//table").SelectSingleNode(".//table");
                            HtmlNodeCollection trs2 = node3.SelectNodes(".//tr");
                            trs2.Remove(0);
                            trs2.Remove(trs2.Count - 1);

                            foreach (var item in trs2)
                            {
                                Database.SelectData sd = new Database.SelectData();
                                sd.AppPolicyNo = item.SelectNodes(".//td")[1].InnerText.Trim().Replace("\n", "").Replace("\t", "").Replace("&nbsp;", "");//唯一码
                                sd.PolicyNo = defBlank(item.SelectNodes(".//td")[2].InnerText);//保单号
                                string productname = defBlank(item.SelectNodes(".//td")[7].InnerText);//产品名
                                sd.CarNo = defBlank(item.SelectNodes(".//td")[4].InnerText);
                                string status = defBlank(item.SelectNodes(".//td")[6].InnerText);

                                if (productname.Contains("机动车辆交强险") || productname.Contains("机动车辆综合险") || productname.Contains("特种车商业险") )
                                {
                                    if (status.Contains("核保通过") && !status.Contains("待实收"))
                                    {
                                        string riskcode = sd.PolicyNo.Substring(8, 3);
                                        if (riskcode.Equals("105"))
                                        {
                                            sd.InsuranceType = "1";//交强
                                        }
                                        else
                                        {
                                            sd.InsuranceType = "0";//商业
                                        }

                                        string date = defBlank(item.SelectNodes(".//td")[5].InnerText);
                                        sd.OperationTime = date;
                                        list.Add(sd);
                                    }
                                }
                            }

                            // Waits between 1 and 999 ms after each page, because Next excludes
                            // its upper bound. Seeding from a new Guid's hash keeps Random
                            // instances created in quick succession from sharing a time-based
                            // seed.
                            int k = new Random(Guid.NewGuid().GetHashCode()).Next(1, 1000);
                            System.Threading.Thread.Sleep(k);

                        }
                    }
                }
            }

            // Rows from every page are appended in page order, with no removal of duplicates.
            return list;
        }

    }
}
