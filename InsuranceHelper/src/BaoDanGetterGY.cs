/*
 * Reads data from the GY car quote system: a proposal detail page fetched by GET, and DWR calls to
 * SsproposalSearchTool.query made either by proposal number or by applicant, plate and date. The
 * DWR reply is JavaScript that assigns values to generated variables. parse first collects the
 * variable name used for each field, then finds each variable's quoted value and turns paid
 * policies into SelectData rows. post and get both send the cookie stored for the URL through
 * HttpUtil.getCookie.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    /// <summary>
    /// GY车险中获取保单数据类
    /// </summary>
    class BaoDanGetterGY
    {
        public static string getBaoDanHtml4GY(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            //http://100.100.100.20/carQuoteSystem/ssproposalDetail.action?flag=4&method=detail&ssproposalNo={0}
            string url = "http://" + hostaddr + "/carQuoteSystem/ssproposalDetail.action?flag=4&method=detail&ssproposalNo={0}";
            // Without a proposal number, the URL keeps the literal "{0}".
            if (!string.IsNullOrEmpty(toubaodanNo))
            {
                url = string.Format(url, toubaodanNo);
            }
            string toubao = get(url);
            return toubao;
        }
        public static string getBaoDanDetail4GY(string hostaddr, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string url = "http://" + hostaddr + "/carQuoteSystem/dwr/exec/SsproposalSearchTool.query.dwr";
            // A DWR plain-text body with one key=value per line. c0-e1 carries the proposal
            // number, c0-e6 sends state "4", and c0-param1 ties the entries to field names. The
            // doubled braces keep the object braces through string.Format.
            string param = @"callCount=1
c0-scriptName=SsproposalSearchTool
c0-methodName=query
c0-id=5156_1467700620906
c0-param0=number:0
c0-e1=string:{0}
c0-e2=string:
c0-e3=string:
c0-e4=string:
c0-e5=string:
c0-e6=string:4
c0-e7=string:
c0-e8=string:
c0-param1=Object:{{ssproposalNo:reference:c0-e1, licenseNo:reference:c0-e2, frameNo:reference:c0-e3, engineNo:reference:c0-e4, inputTime:reference:c0-e5, state:reference:c0-e6, insuredName:reference:c0-e7, applicantName:reference:c0-e8}}
xml=true";
            param = string.Format(param, toubaodanNo);
            string Content = post(url, param);
            return Content;
        }

        /// <summary>
        /// The applicant goes into c0-e8 (insuredName), the plate into c0-e2 (licenseNo), and the
        /// date into both c0-e5 and c0-e6 (inputTime and inputTimeEnd), with state "4" in c0-e7. A
        /// null date sends both date fields empty.
        /// </summary>
        public static List<SelectData> GetPolicyNo(string hostaddr,string man, string car, DateTime? datetime)
        {
            string param = @"callCount=1
c0-scriptName=SsproposalSearchTool
c0-methodName=query
c0-id=6504_1487760105487
c0-param0=number:0
c0-e1=string:
c0-e2=string:{1}
c0-e3=string:
c0-e4=string:
c0-e5=string:{2}
c0-e6=string:{2}
c0-e7=string:4
c0-e8=string:{0}
c0-e9=string:
c0-e10=string:
c0-param1=Object:{{ssproposalNo:reference:c0-e1, licenseNo:reference:c0-e2, frameNo:reference:c0-e3, engineNo:reference:c0-e4, inputTime:reference:c0-e5, inputTimeEnd:reference:c0-e6, state:reference:c0-e7, insuredName:reference:c0-e8, applicantName:reference:c0-e9, seachHandlerCode:reference:c0-e10}}
xml=true";
            string url = "http://" + hostaddr + "/carQuoteSystem/dwr/exec/SsproposalSearchTool.query.dwr";
            string strPolicyDate = "";
            if (datetime.HasValue)
            {
                strPolicyDate = datetime.Value.ToString("yyyy-MM-dd");
            }
            string paramms = string.Format(param, man,car,strPolicyDate);
            string strCont = post(url,paramms);
            return parse(strCont);
        }
        private static List<SelectData> parse(string html)
        {
            List<SelectData> list = new List<SelectData>();
            // Escaped characters in the reply are converted first, so the patterns below see plain
            // text.
            string unicodeHtml = Unicode.UnicodeToGB(html);
            // First pass: each collection holds variable names, not values. For a reply line like
            // "s0.ssproposalNo=s1;", "\." matches a literal dot, "[;]" stops at the semicolon, and
            // the match is "s1".
            MatchCollection tou = macth(unicodeHtml, @"\.ssproposalNo=","[;]");
            MatchCollection shang = macth(unicodeHtml, @"\.busPolicyNo=", "[;]");
            MatchCollection jiao = macth(unicodeHtml, @"\.bzPolicyNo=", "[;]");
            MatchCollection plccha = macth(unicodeHtml, @"\.licenseNo=", "[;]");
            MatchCollection tTime = macth(unicodeHtml, @"\.ssproposalTime=", "[;]");
            MatchCollection shangDate = macth(unicodeHtml, @"\.payDate=", "[;]");
            MatchCollection jiaoDate = macth(unicodeHtml, @"\.bzpayDate=", "[;]");
            

            // Entry i of every collection is taken to belong to the same record, so each field
            // must appear once per record and in the same order. A shorter collection makes the
            // indexer throw ArgumentOutOfRangeException.
            for (int i = 0; i < tou.Count; i++)
            {
                // Second pass: a line like s1="ABC"; gives "ABC". Proposal number, plate and time
                // are read with [0] and must exist; the other fields go through firstValue and
                // fall back to "".
                MatchCollection toul =macth(unicodeHtml,tou[i].Value+"=\"","\";");
                Console.WriteLine("试算单"+toul[0].Value);
                MatchCollection shanal=macth(unicodeHtml,shang[i].Value+"=\"","\";");
                Console.WriteLine("商业保单" + firstValue(shanal));
                MatchCollection jiaol = macth(unicodeHtml, jiao[i].Value + "=\"", "\";");
                Console.WriteLine("交强保单" + firstValue(jiaol));
                MatchCollection plcl=macth(unicodeHtml,plccha[i].Value+"=\"","\";");
                Console.WriteLine("车牌" + plcl[0].Value);
                MatchCollection ttiml=macth(unicodeHtml,tTime[i].Value+"=\"","\";");
                Console.WriteLine("试算时间" + ttiml[0].Value);
                MatchCollection shangDatel=macth(unicodeHtml,shangDate[i].Value+"=\"","\";");
                Console.WriteLine("商业缴费时间" + firstValue(shangDatel));
                MatchCollection jiaoDatel = macth(unicodeHtml, jiaoDate[i].Value + "=\"", "\";");
                Console.WriteLine("交强缴费时间" + firstValue(jiaoDatel));

                // One proposal can give zero, one or two rows: a commercial row (type "0") when
                // its pay date is set, and a compulsory row (type "1") when its own pay date is
                // set. Both rows share the proposal number, plate and time.
                if (firstValue(shangDatel)!="")
                {
                    SelectData sel = new SelectData();
                    sel.AppPolicyNo = toul[0].Value;
                    sel.PolicyNo = firstValue(shanal);
                    sel.CarNo = plcl[0].Value;
                    sel.InsuranceType = "0";
                    sel.OperationTime = ttiml[0].Value;
                    list.Add(sel);
                    
                }
                if (firstValue(jiaoDatel)!="")
                {
                    SelectData sel = new SelectData();
                    sel.AppPolicyNo = toul[0].Value;
                    sel.PolicyNo = firstValue(jiaol);
                    sel.CarNo = plcl[0].Value;
                    sel.InsuranceType = "1";
                    sel.OperationTime = ttiml[0].Value;
                    list.Add(sel);
                }
                Console.WriteLine("当前数量"+i.ToString());
            }
            return list;
        }
        /// <summary>
        /// 正则匹配
        /// </summary>
        private static MatchCollection macth(string str, string start, string end)
        {
            // The markers are used as raw regex text, which is why callers escape the dot in
            // "\.ssproposalNo=". The lookarounds keep the markers out of the value.
            Regex reg = new Regex("(?<=" + start + ").*?(?=" + end + ")");
            MatchCollection match = reg.Matches(str);

            return match;
        }
        private static string firstValue(MatchCollection match)
        {
            // Gives "" for an empty collection, which parse treats as a missing value or an unpaid
            // policy.
            return match.Count > 0 ? match[0].Value : "";
        }
        /// <summary>
        /// Sends the DWR body as-is with content type text/html and no proxy, unlike get, which
        /// uses the configured proxy. Only the response HTML is returned.
        /// </summary>
        private static string post(string url, string param)
        {
            HttpHelper http = new HttpHelper();

            var uidem = new HttpItem()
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
                ContentType = "text/html",
                Allowautoredirect = true,
                ProxyIp = "",
                ResultType = ResultType.String
            };

            var hr = http.GetHtml(uidem);
            string html = hr.Html;//得到页面源码
            string cc = hr.Cookie;
            return html;
        }
        /// <summary>
        /// Sends a plain GET with the stored cookie and the configured proxy. It changes no
        /// ServicePointManager settings and sets no Accept header.
        /// </summary>
        private static string get(string url)
        {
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
                
                var hr = http.GetHtml(uidem);
                string html = hr.Html;//得到页面源码
                string cc = hr.Cookie;
                return html;
        }
    }
}
