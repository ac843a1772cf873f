/*
 * Queries an insurer's web policy system for policy lists and policy details and returns the raw
 * responses or maps them into SelectData rows. Every JSON service call first fetches a fresh
 * session object through getXygDetaInfo1, which also stores the Referer used by later posts in the
 * shared static Referer_all, so that call must come first. Each request is built twice: once
 * without quotes or whitespace, Base64-encoded and MD5-hashed to get an auth key, then again as
 * the real JSON carrying that key, Base64-encoded as the body. GetPolicyNo pages through results
 * ten at a time through GetJson, GetList and GetReturnList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HtmlAgilityPack;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    class BaoDanGetterYG
    {
        //获取详细保单
        public static string getDetailInfo(string host,string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            
            // Prefers the commercial policy number and falls back to the compulsory one only when
            // it is exactly the empty string; a null syxbaodanNo is used as is.
            string baodanno = "";
            if (syxbaodanNo == "")
            {
                baodanno = jqxbaodanNo;
            }
            else
            {
                baodanno = syxbaodanNo;
            }
            string url = @"https://wwcd.sinosig.com/prpall/common/cb/UIPolicyNewCommonQueryList.jsp?queryType=0";
            string param = "QueryLimitDate=&HistoryFlag=0&QueryType=&inOperateCode=&inOperateName=&LoginComCode=&LoginComName=&QueryConfine=0&Handler1Code=&Handler1Name=&ComCode=&ComName=&PolicyNo={0}&ProposalNo=&ContractNo=&RiskCode={1}&LicenseNo=&EngineNo=&VINNo=&FrameNo=&CustomerTypeAppli=0&AppliName=&CustomerTypeInsured=0&InsuredName=&UnderwriteCode=&InputStartDate=&InputEndDate=&OthFlag2=&RiskCode=0507";
            // The RiskCode filled into the form is the four characters from index 5 of the policy
            // number, so the number must be at least 9 characters long or Substring throws
            // ArgumentOutOfRangeException.
            param = string.Format(param, baodanno, baodanno.Substring(5, 4));
            string html = post(url,param);

            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);

            // Takes the link in the first cell of the first result row; if the result table or
            // link is absent, the node is null and the next call throws NullReferenceException.
            HtmlNode tbody_node = doc.GetElementbyId("ResultTable");
            HtmlNode a_node=tbody_node.SelectSingleNode("./tbody[1]/tr[1]/td[1]/a");
            string a_url = a_node.GetAttributeValue("href","");
            string detail_url = "https://wwcd.sinosig.com" + a_url;
            // This sets a process-wide setting, so every later request in the application is also
            // limited to TLS.
            ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;
            return get(detail_url);
        }

        /// <summary>
        /// Looks up one policy's detail record through the JSON service and returns the raw
        /// response body, which is not decoded here.
        /// </summary>
        public static string getXygDetaInfo(string host, string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            long unixtime;
            DateTime dtStart = DateTime.Now;
            dtStart = dtStart.ToUniversalTime();
            // 621355968000000000 is the tick count of the Unix epoch; dividing the elapsed 100 ns
            // ticks by 10000 yields milliseconds.
            unixtime = (dtStart.Ticks - 621355968000000000) / 10000;  //转换为js可解析的时间戳

            string baodanno = null;
            // Unlike getDetailInfo, this also treats a null commercial number as absent before
            // falling back to the compulsory one.
            if (syxbaodanNo != null && syxbaodanNo != "")
            {
                baodanno = syxbaodanNo;
            }
            else
            {
                baodanno = jqxbaodanNo;
            }

            // Must run before post1 below, because it refreshes both the session object and
            // Referer_all.
            string policySessionvo = getXygDetaInfo1();

            string policyquery_url = "http://pcore.sinosig.com/prpcore/prpservice/policyManagerAction";

            // The signing text uses bare keys and values; Delete then removes quotes and all
            // whitespace, so it matches the JSON body below only after that stripping.
            string param = "{method:v0412,auth:{},log:{},param:{bizNo:,bizType:T,editType:EditType_ProposalQuery,frameNo:,licenseNo:,inputSource:InputSource_New,policyNo:" + baodanno + ",proposalNo:,proposalNoBI:,proposalNoCI:,rePolicyNoBC:,rePolicyNoBI:,rePolicyNoCI:,riskBI:,riskCI:,tempNo:,isMotorcadeBC:,contractNo:,contractStartDate:,contractEndDate:,renewalTypeBC:,dataSourceFlag:,relationRenewal:,contractFlag:,isMotorcycleTractor:false,sessionvo:" + Delete(policySessionvo) + ",engineNo:,carOwner:,groupCode:,IsHuaKang:,appliName:,insuredName:,shDeclareQueryFlag:},version:,channel:{name:n01},time:" + unixtime.ToString() + "}SIGN_SALT_PLACEHOLDER";
            param = Base64Encode(Encoding.UTF8, Delete(param));
            // The lowercase MD5 hex of the Base64 text becomes auth.key in the request that is
            // actually sent.
            string md5 = Getmd5(param);
            string json = "{ \'method\':\'v0412\',\'auth\':{ \'key\':\'" + md5 + "\'},\'log\':{ },\'param\':{ \'bizNo\':\'\',\'bizType\':\'T\',\'editType\':\'EditType_ProposalQuery\',\'frameNo\':\'\',\'licenseNo\':\'\',\'inputSource\':\'InputSource_New\',\'policyNo\':\'" + baodanno + "\',\'proposalNo\':\'\',\'proposalNoBI\':\'\',\'proposalNoCI\':\'\',\'rePolicyNoBC\':\'\',\'rePolicyNoBI\':\'\',\'rePolicyNoCI\':\'\',\'riskBI\':\'\',\'riskCI\':\'\',\'tempNo\':\'\',\'isMotorcadeBC\':\'\',\'contractNo\':\'\',\'contractStartDate\':\'\',\'contractEndDate\':\'\',\'renewalTypeBC\':\'\',\'dataSourceFlag\':\'\',\'relationRenewal\':\'\',\'contractFlag\':\'\',\'isMotorcycleTractor\':\'false\',\'sessionvo\':"+policySessionvo+",\'engineNo\':\'\',\'carOwner\':\'\',\'groupCode\':\'\',\'IsHuaKang\':\'\',\'appliName\':\'\',\'insuredName\':\'\',\'shDeclareQueryFlag\':\'\'},\'version\':\'\',\'channel\':{ \'name\':\'n01\'},\'time\':\'" + unixtime.ToString() + "\'}";
            // Delete1 turns the single quotes into double quotes and removes every space,
            // including any spaces inside values, before Base64 encoding.
            json = Base64Encode(Encoding.UTF8, Delete1(json));
            string html = post1(policyquery_url, json, Referer_all);

            return html;
        }

        //获取详细保单用到的session
        public static string getXygDetaInfo1()
        {
            // Fetches a page whose HTML embeds the session data and the Referer needed by later
            // JSON calls, and returns a refreshed session object.
            string mainurl = "https://wwcd.sinosig.com/prpall/session/relayFromForN01.jsp?router=policyQuery";
            string html = get(mainurl);

            // Captures the text between "data={" and the first following "}#" on one line, without
            // the braces; Matches1[0] throws ArgumentOutOfRangeException if the page has no match.
            MatchCollection Matches1 = match(html, "data={", "}#");
            string sessionvo = Matches1[0].Value;


            MatchCollection Matches2 = match(html, "src=", ";");
            // Stores the first text between "src=" and ";" in the shared static Referer_all, which
            // later post1 calls send as their Referer.
            Referer_all = Matches2[0].Value;

            // The session text is wrapped in braces again here; time is the literal text NaN, not
            // a timestamp.
            string policycheck = "{ \'method\': \'v0324\', \'auth\': { }, \'log\': { }, \'param\': { \'switchinit\': [\'SHOW_UPYUN_URL4N01\', \'isAssociatedControl\', \'violationshowJS\', \'isJSJG_Switch\', \'PRPALL_N_URL_4N01\', \'PRPALL_W_URL_4N01\', \'N01_NEXT_SWITCH\', \'NewLicenseNoFlag\', \'N01_PUBLIC_KEY\', \'AutoFeeControlN02\'], \'sessionvo\': {" + sessionvo + " } }, \'version\': \'\', \'channel\': { \'name\': \'n01\' }, \'time\': \'NaN\' }";
            // This call encodes with ASCII, while the policy queries use UTF-8, so any non-ASCII
            // characters in the session text become question marks before hashing.
            policycheck = Base64Encode(Encoding.ASCII, Delete(policycheck));
            string md5 = Getmd5(policycheck);
            string json = "{\'method\': \'v0324\', \'auth\': {\'key\':\'" + md5 + "\'}, \'log\': { }, \'param\': { \'switchinit\': [\'SHOW_UPYUN_URL4N01\', \'isAssociatedControl\', \'violationshowJS\', \'isJSJG_Switch\', \'PRPALL_N_URL_4N01\', \'PRPALL_W_URL_4N01\', \'N01_NEXT_SWITCH\', \'NewLicenseNoFlag\', \'N01_PUBLIC_KEY\', \'AutoFeeControlN02\'], \'sessionvo\': {" + sessionvo + " } }, \'version\': \'\', \'channel\': { \'name\': \'n01\' }, \'time\': \'NaN\' }";
            string policy = @"http://nwwcd.sinosig.com/prpcore/prpservice/combineInput";

            json = Base64Encode(Encoding.ASCII, Delete1(json));
            string html1 = post1(policy, json, Referer_all);
            JObject jsonResult = JsonConvert.DeserializeObject<JObject>(html1);
            // The new session comes from data.sessionvo in the JSON reply; a missing key makes the
            // indexer return null and ToString throw.
            string sessionvo_new = jsonResult["data"]["sessionvo"].ToString();
            return sessionvo_new.Replace("\n","").Replace(" ","").Replace("\t", "").Replace("\r", "").Trim();
        }

        private static string Getmd5(string str)
        {
            string str1 = str;
            // Hashes the bytes of the system's default ANSI code page, not UTF-8, so non-ASCII
            // input hashes differently than it would as UTF-8.
            byte[] bytes = Encoding.Default.GetBytes(str1);

            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(bytes);  //算法处理
            // BitConverter gives "A1-B2-...", which becomes "a1b2...": 32 lowercase hex
            // characters.
            string str2 = System.BitConverter.ToString(result).Replace("-", "").ToLower();
            return str2;
        }
        #region Base64加密解密
        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="encodeType">加密采用的编码方式</param>
        /// <param name="source">待加密的明文</param>
        /// <returns></returns>
        public static string Base64Encode(Encoding encodeType, string source)
        {
            string encode = string.Empty;
            // GetBytes sits outside the try, so a null source throws instead of falling back; the
            // catch can only return source unchanged.
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = source;
            }
            return encode;
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="encodeType">解密采用的编码方式，注意和加密时采用的方式一致</param>
        /// <param name="result">待解密的密文</param>
        /// <returns></returns>
        public static string Base64Decode(Encoding encodeType, string result)
        {
            string decode = string.Empty;
            // FromBase64String is outside the try, so input that is not valid Base64 throws
            // FormatException; only the text decoding falls back to returning result.
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encodeType.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }
        #endregion

        //去掉源代码里的非json格式代码
        private static string Delete(string str)
        {
            // Produces the form used for signing: every single quote, double quote, space, tab, CR
            // and LF is removed, leaving one unbroken line.
            str = str.Replace("\'", "");
            str = str.Replace(" ", "").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "");
            str = str.Replace("\"", "");
            str = str.Trim();
            return str;
        }

        //去掉源代码里的非json格式代码
        private static string Delete1(string str)
        {

            // Produces the form sent on the wire: single quotes become JSON double quotes and
            // spaces are dropped, while line breaks and tabs are kept.
            str = str.Replace("\'", "\"");
            str = str.Replace(" ", "").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            str = str.Trim();
            return str;
        }

        //正则表达式封装
        private static MatchCollection match(string str,string start,string end)
        {
            // start and end are inserted into the pattern without escaping, and the lazy .*? stops
            // at the first end text on the same line, because . does not match a newline.
            Regex r = new Regex("(?<=" + start + ").*?(?=" + end + ")");
            return r.Matches(str);
        }

        /// <summary>
        /// http://nwwcd.sinosig.com GET请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string get(string url)
        {
            HttpHelper http = new HttpHelper();
            // Decodes the page as GBK, unlike post and post1, which leave the response encoding to
            // HttpHelper.
            HttpItem item = new HttpItem()
            {
                URL = url,
                Encoding = Encoding.GetEncoding("gbk"),
                Method = "get",
                IsToLower = false,
                Cookie = HttpUtil.getCookie(url),
                Referer = "",
                Postdata = "",
                Timeout = 1000 * 100,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "text/html",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            return html;
        }
        /// <summary>
        /// http://nwwcd.sinosig.com POST请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private static string post(string url, string param)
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
                Timeout = 1000 * 100,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            return html;
        }

        private static string post1(string url, string param,string Referer)
        {
            HttpHelper http = new HttpHelper();
            // Sends the Base64 JSON body with a JSON content type and the caller's Referer,
            // normally Referer_all.
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "post",
                IsToLower = false,
                Cookie = HttpUtil.getCookie(url),
                Referer = Referer,
                Postdata = param,
                Timeout = 1000 * 100,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; WOW64; Trident/7.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; .NET4.0C; .NET4.0E)",
                ContentType = "application/json;charset=utf-8",
                Allowautoredirect = true,
                ProxyIp = MyApplication.CurInsCompInfo.Proxy,
                ResultType = ResultType.String
            };
            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            return html;
        }

        /// <summary>
        /// Shared static state set by getXygDetaInfo1 and read by every JSON query, so concurrent
        /// lookups overwrite one another's value.
        /// </summary>
        public static string Referer_all = "";

        /// <summary>
        /// 核心方法，翻页获取单号+销售信息
        /// </summary>
        /// <param name="man"></param>
        /// <param name="car"></param>
        /// <returns></returns>
        public static List<SelectData> GetPolicyNo(string hostaddr,string man,string car,string policyNo, DateTime? datetime)
        {
            // Returns an empty list when the first query fails, reports a non-zero code or finds
            // no rows.
            List<SelectData> list = new List<SelectData>();

            string start_time = "";
            string end_time = "";
            string parm_car = "";
            string parm_man = "";
            string query_type = "0";

            // A given date queries that single day with queryType 1; otherwise both dates stay
            // empty and queryType stays 0.
            if (datetime!=null)
            {
                start_time = end_time =((DateTime)datetime).ToString("yyyy-MM-dd");
                query_type="1";
            }

            // A non-empty applicant name overrides any date with the last seven days, from today
            // minus 6 to today, but leaves query_type as it was.
            if (man != null && man.Length > 0)
            {
                parm_man = man;
                end_time =  DateTime.Now.ToString("yyyy-MM-dd");
                start_time = DateTime.Now.AddDays(-6).ToString("yyyy-MM-dd");
            }
            if (car != null)
            {
                parm_car = car;
            }
           
            long unixtime;
            DateTime dtStart = DateTime.Now;
            dtStart = dtStart.ToUniversalTime();
            unixtime = (dtStart.Ticks - 621355968000000000) / 10000;  //转换为js可解析的时间戳

           // One session, risk code and timestamp are fetched once and reused for every page.
           string sessionvo= getXygDetaInfo1();

           // RiskCode read from the session decides both the search and the InsuranceType of each
           // row.
           string riskCode = JObject.Parse(sessionvo)["RiskCode"].ToString();
            string json = GetJson(parm_man, parm_car, policyNo, start_time, end_time, 1, query_type, sessionvo, unixtime, riskCode);
            if (json!=null)
            {
                // Unlike later pages, the first page is parsed without a try, so a malformed reply
                // or missing key throws to the caller.
                JObject results = JObject.Parse(json);
                string code = results["code"].ToString();
                if (code == "0")
                {
                    JObject data = JObject.Parse(results["data"].ToString());

                    int count = int.Parse(data["count"].ToString());
                    if (count > 0)
                    {
                        JArray jArray = JArray.Parse(data["resultList"].ToString());
                        
                        GetReturnList(list, jArray, riskCode);
                        
                        // Pages hold 10 rows; for a count of 25, num is 25 / 10 + 1 = 3, so pages
                        // 2 and 3 follow page 1.
                        if (count > 10)
                        {
                            int num = 0;
                            if (count % 10 != 0)
                            {
                                num = count / 10 + 1;
                            }
                            else
                            {
                                num = count / 10;
                            }

                            for (int i = 2; i <= num; ++i)
                            {
                                var json1 = GetJson(parm_man, parm_car, policyNo, start_time, end_time, i, query_type, sessionvo, unixtime, riskCode);

                                // A page that fails is skipped, because GetList returns null and
                                // GetReturnList ignores null.
                                GetReturnList(list, GetList(json1), riskCode);

                                // Waits a random 1 to 1499 ms between pages; Next excludes its
                                // upper bound.
                                int sleepTime = new Random(Guid.NewGuid().GetHashCode()).Next(1, 1500);
                                System.Threading.Thread.Sleep(sleepTime);
                            }
                        }

                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Builds and posts one signed policy-list query for page pageNum with 10 rows per page,
        /// returning the raw response.
        /// </summary>
        public static string GetJson(string parm_man,string parm_car,string policyNo,string start_time,string end_time,int pageNum,string query_type,string sessionvo,long time,string riskCode)
        {
            string policyquery_url = "http://pcore.sinosig.com/prpcore/prpservice/policyManagerAction";
            // The signing text and the JSON below must carry the same field values, otherwise the
            // auth key will not match the body.
            string param = "{method:v0401,auth:{},log:{},param:{riskCode:" + riskCode + ",handler1Code:,handler1Name:,queryConfine:0,pageNum:" + pageNum.ToString() + ",queryLimitDate:6,personal:1,pageLineNo:10,policyNo:" + policyNo + ",proposalNo:,queryType:" + query_type + ",licenseNo:" + parm_car + ",engineNo:,vinNo:,frameNo:,contractNo:,appliName:" + parm_man + ",insuredName:,inputStartDate:" + start_time + ",inputEndDate:" + end_time + ",othFlag1:,othFlag2:,underwriteCode:,carInfoFlag:,ombudscomcode:,identifynumber:,sessionvo:" + sessionvo + "},version:,channel:{name:n01},captcha:{captchaKey:,captchaValue:},time:" + time.ToString() + "}SIGN_SALT_PLACEHOLDER";
            param = Base64Encode(Encoding.UTF8, Delete(param));
            string md5 = Getmd5(param);
            
            string json = "{\'method\':\'v0401\',\'auth\':{\'key\':\'" + md5 + "\'},\'log\':{},\'param\':{\'riskCode\':\'" + riskCode + "\',\'handler1Code\':\'\',\'handler1Name\':\'\',\'queryConfine\':\'0\',\'pageNum\':" + pageNum.ToString() + ",\'queryLimitDate\':6,\'personal\':1,\'pageLineNo\':10,\'policyNo\':\'" + policyNo + "\',\'proposalNo\':\'\',\'queryType\':\'" + query_type + "\',\'licenseNo\':\'" + parm_car + "\',\'engineNo\':\'\',\'vinNo\':\'\',\'frameNo\':\'\',\'contractNo\':\'\',\'appliName\':\'" + parm_man + "\',\'insuredName\':\'\',\'inputStartDate\':\'" + start_time + "\',\'inputEndDate\':\'" + end_time + "\',\'othFlag1\':\'\',\'othFlag2\':\'\',\'underwriteCode\':\'\',\'carInfoFlag\':\'\',\'ombudscomcode\':\'\',\'identifynumber\':\'\',\'sessionvo\':" + sessionvo + "},\'version\':\'\',\'channel\':{\'name\':\'n01\'},\'captcha\':{\'captchaKey\':\'\',\'captchaValue\':\'\'},\'time\':\'" + time.ToString() + "\'}";
            json = Base64Encode(Encoding.UTF8, Delete1(json));
            string html = post1(policyquery_url, json, Referer_all);
            return html;
        }

        /// <summary>
        /// Returns the resultList array when code is "0", and null for any other code or for any
        /// parse or missing-key failure.
        /// </summary>
        public static JArray GetList(string json1)
        {
            JArray jArray = null;
            try
            {
                JObject results1 = JObject.Parse(json1);
                string code1 = results1["code"].ToString();
                if (code1 == "0")
                {
                    JObject data1 = JObject.Parse(results1["data"].ToString());
                    int count1 = int.Parse(data1["count"].ToString());
                    jArray = JArray.Parse(data1["resultList"].ToString());

                }
            }
            catch
            {
 
            }
           
            return jArray;
        }

        /// <summary>
        /// Appends one SelectData per array element to list; a null array adds nothing.
        /// </summary>
        public static void GetReturnList(List<SelectData> list,JArray array,string riskCode)
        {
                if (array == null)
                {
                    return;
                }
                for (int i = 0; i < array.Count;i++)
                {
                    SelectData data = new SelectData();
                    data.PolicyNo = array[i]["policyNo"].ToString();
                    data.CarNo = array[i]["licenseNo"].ToString();
                    data.Customer = array[i]["insuredName"].ToString();
                    data.OperationTime = array[i]["inputDate"].ToString();
                    // RiskCode "0507" maps to "1", "0528" to "0", and any other code to an empty
                    // string.
                    data.InsuranceType = riskCode == "0507" ? "1" : riskCode == "0528" ? "0" : "";
                    list.Add(data);
                }
            
        }




    }
}
