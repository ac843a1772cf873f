/*
 * Fetches one policy's detail JSON from an insurer web platform in two posts: a search by policy
 * number, then a detail request for the contract found. Both posts send the token and company code
 * parsed from MyApplication.Pin_Getted, and both go through post, which sets process-wide TLS and
 * certificate-check settings. The detail request body is Base64 text with five copies of one
 * random letter spliced in by Encode. A separate login path builds a signed request: encryptParam
 * hashes the body and RSA-encrypts the hash through encrypt and md5.
 */
using System;
using System.Text;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using HtmlAgilityPack;
using System.Web;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
namespace InsuranceHelper
{
    public class BaoDanGetterXZM
    {
        static string token ;
        /// <summary>
        /// The commercial number in syxbaodanNo wins over jqxbaodanNo; if both are null or empty,
        /// the search runs with an empty policy number. On a failed lookup the user sees a message
        /// box, but the raw response is still returned to the caller.
        /// </summary>
        public static string getBaoDanDetail4XZM(string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            string urlSelect = "https://hxkscd.chinacoal-ins.com/singlePlatform/common/FindBusinesses.do";
            string urlDetail = "https://hxkscd.chinacoal-ins.com/singlePlatform/common/UseBusiness.do";
            string no = "";
            if (!string.IsNullOrEmpty(syxbaodanNo))
            {
                no = syxbaodanNo.Trim();
            }
            else if (!string.IsNullOrEmpty(jqxbaodanNo))
            {
                no = jqxbaodanNo.Trim();

            }
            // Pin_Getted must hold JSON with "token" and "comCode" properties here, or parsing or
            // the indexers throw.
            JObject isYanzheng = JObject.Parse(MyApplication.Pin_Getted);
            token = isYanzheng["token"].ToString();
            string comCode = isYanzheng["comCode"].ToString();
            string baodanInfo = getPolicyNoInfo(isYanzheng, no);
            JObject obj = JObject.Parse(baodanInfo);
            JToken business = obj["business"];
            if (business == null || !business.HasValues)
            {
                System.Windows.Forms.MessageBox.Show("获取错误，请注意查看上传保单号或者险种信息是否正确", "提示");
                return baodanInfo;
            }
            // Only the first search hit is used; its contractMainNo becomes the contractNo of the
            // detail request.
            string contractMainNo = JArray.Parse(business.ToString())[0]["contractMainNo"].ToString();
            string baodanInfoParam = "{{\"head\":{{\"transCode\":\"UseBusiness\",\"transType\":\"Req\",\"token\":\"{0}\",\"source\":\"2\"}},\"contractNo\":\"{1}\",\"businessType\":\"P\",\"endorType\":\"\",\"loginCom\":\"{2}\"}}";
            baodanInfoParam = string.Format(baodanInfoParam, token, contractMainNo, comCode);
            baodanInfoParam = Encode(baodanInfoParam);
            string json = post(urlDetail, baodanInfoParam, "application/json; charset=utf-8");
            // A reply shorter than 500 characters is taken as an error reply rather than policy
            // detail.
            if (json.Length < 500)
            {
                JObject jsonObject = JObject.Parse(json);
                string newToken = (string)jsonObject.SelectToken("head.token");
                System.Windows.Forms.MessageBox.Show("获取错误，请注意查看上传保单号或者险种信息是否正确", "提示");
            }
            return json;
        }

        /// <summary>
        /// Output is the input's Base64 with one letter inserted at output positions 2, 6, 10, 13
        /// and 19, so it is always five characters longer. For example, Base64
        /// "ABCDEFGHIJKLMNOPQRST" with letter x becomes "ABxCDExFGHxIJxKLMNOxPQRST". The Base64
        /// must be at least 15 characters long, or Substring throws.
        /// </summary>
        public static string Encode(string msg)
        {
            string base64Str = Convert.ToBase64String(Encoding.UTF8.GetBytes(msg.Trim()));
            string old = base64Str;
            int[] insertAtIndex = new int[] { 2, 5, 8, 10, 15 };
            char insert;
            string strChar = "jsfklashfkbklfdhslkfhlksfd";
            // Next(0, 10) yields 0 to 9, so only the first ten letters of strChar are ever picked,
            // and the same letter fills all five slots.
            int baseInt = new Random().Next(0, 10);
            insert = strChar[baseInt];
            base64Str = old.Substring(0, 2) + insert + old.Substring(insertAtIndex[0], 3) + insert + old.Substring(insertAtIndex[1], 3) + insert + old.Substring(insertAtIndex[2], 2) + insert + old.Substring(insertAtIndex[3], 5) + insert+ old.Substring(insertAtIndex[4]);
            return base64Str;
        }

        /// <summary>
        /// Searches policies for the given number in the caller's company, filtering on operation
        /// time from 12 months ago at 00:00:00 through today at 23:59:59, first page, five rows.
        /// </summary>
        public static string getPolicyNoInfo(JObject json, string policyNo)
        {
            string token = json["token"].ToString();
            string comCode = json["comCode"].ToString();
            string begin, end, urlSelect, param, json1;
            begin = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59";
            // Despite the names, end holds the earlier bound and is sent as operateDateTimeBegin,
            // while begin is sent as operateDateTimeEnd.
            end = DateTime.Now.AddMonths(-12).ToString("yyyy-MM-dd") + " 00:00:00";
            urlSelect = "https://hxkscd.chinacoal-ins.com/singlePlatform/common/FindBusinesses.do";
            param = "{\"VIN\": \"\",\"adjustPermitDate\": \"\",\"applicantIdentifyNumber\": \"\",\"businessType\": \"P\",\"coinsType\": \"3\",\"companyCode\": \"" + comCode + "\",\"dealerCode\": \"\",\"effectiveDateBegin\": \"\",\"effectiveDateEnd\": \"\",\"endorseNo\": \"\",\"engine\": \"\",\"expireDateBegin\": \"\",\"expireDateEnd\": \"\",\"head\": {\"token\": \"" + token + "\", \"transCode\": \"FindBusinesses\", \"source\": \"2\", \"transType\": \"Req\"},\"insuredIdentifyNumber\": \"\",\"insuredName\": \"\",\"isInterimStorage\": \"\", \"isNewPolicy\": \"\" ,\"loginCom\": \"" + comCode + "\",\"operateDateTimeBegin\": \"" + end + "\",\"operateDateTimeEnd\": \"" + begin + "\",\"pageNo\": 1,\"plateNo\": \"\" ,\"policyNo\": \"" + policyNo + "\",\"printStatus\": \"\",\"proposalName\": \"\",\"proposalNo\": \"\", \"queryFlag\": \"2\" ,\"queryStatus\": [],\"queryType\": \"0\", \"rows\": 5,\"subMenu\": \"MENU_BDCX\" ,\"underWriteInd\": \"\"}";
            json1 = post(urlSelect, param, "application/json; charset=utf-8");
            return json1;
        }

        /// <summary>
        /// Logs in with the stored account, sending the password as an MD5 hex digest, and returns
        /// head.token from the signed response.
        /// </summary>
        private static string getToken()
        {
            string urlToken = "https://www.echinacoal.com/singlePlatform/common/Login.do";
            string param = "{'head':{'transCode':'Login','transType':'Req','token':'','source':'2'},'userCode':'" + MyApplication.CurInsCompInfo.AccountInfo.UserName + "','pwd':'" + md5(MyApplication.CurInsCompInfo.AccountInfo.Password) + "','vckeyID':'','verifyCode':'" + MyApplication.Pin_Getted + "'}";
            param = encryptParam(param);
            string json = post(urlToken, param, "application/json; charset=utf-8");
            JObject jsonObject = JObject.Parse(json);
            string token = jsonObject["head"]["token"].ToString();
            return token;
        }

        /// <summary>
        /// The head is blanked before the rest is serialized, so the signature covers the body with
        /// an empty head. The original head then returns with a "sign" property added.
        /// </summary>
        private static string encryptParam(string param)
        {
            JObject json = JObject.Parse(param);
            string headJson = json["head"].ToString();
            json["head"] = "";
            string bodyJson = JsonConvert.SerializeObject(json);
            string encode = encrypt(bodyJson);
            JObject headObj = JObject.Parse(headJson);
            headObj.Add("sign", encode);
            json["head"] = headObj;
            return JsonConvert.SerializeObject(json);
        }

        private static string toUnicode(string str)
        {
            string ustr = "";
            if (!string.IsNullOrEmpty(str))
            {
                for (int i = 0; i < str.Length; i++)
                {
                    int ch = str[i];
                    if (ch > 127)
                    {
                        ustr += "\\u" + ch.ToString("x");
                    }
                    else
                    {
                        ustr += str[i];
                    }
                }
            }
            return ustr;
        }

        /// <summary>
        /// The text is Base64-encoded, MD5-hashed, hashed again with the seed appended, and the
        /// 32-character hex digest is encrypted with the embedded public key.
        /// </summary>
        private static string encrypt(string text)
        {

            string pubkey = "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQCcgQiJm3fWeCBAxTJTejYPAOqBGQxaOX21v/QDPmN9o/UyzC/ctLnsi2MCf4kmZnExOsE04sHZl/IMl8HrBrZnU7DnlnixtGGy8BR+MO/XbCuJtsYy5uu5S6fCBFHObyurOzt5gUyhB5/SawOHhbb3Eemy/tlPKBkBkJqOF0WhWQIDAQAB";
            string seed = "YOUR_SIGN_SEED";
            text = Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
            text = md5(text);
            text = md5(text + seed);
            RSACryptoService rsa = new RSACryptoService(null, pubkey);
            return rsa.Encrypt(text);
        }

        /// <summary>
        /// Encoding.Default makes the bytes depend on the machine's code page for non-ASCII input.
        /// The result is 32 lowercase hex characters.
        /// </summary>
        private static string md5(string str)
        {
            byte[] b = Encoding.Default.GetBytes(str);
            System.Security.Cryptography.
            MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] md5Array = md5.ComputeHash(b);
            return BitConverter.ToString(md5Array).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS handshake reported no policy errors.
        /// </summary>
        public static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Posts param to url and returns the response body as a string. The ServicePointManager
        /// settings below apply to every request in the process, not just this one.
        /// </summary>
        private static string post(string url, string param, string contentType = "application/x-www-form-urlencoded")
        {
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;

            }
            catch (Exception e)
            {
                // If setting TLS 1.0 to 1.2 throws, the fallback allows only SSL 3 and TLS 1.0.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
            }
            string cookie = "";
            HttpHelper http = new HttpHelper();
            // Each call starts with an empty cookie, so no session cookie carries from one post to
            // the next. The timeout values are in milliseconds: 100 seconds overall and 30 seconds
            // per read or write.
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = "post",
                IsToLower = false,
                Cookie = cookie,
                Postdata = param,
                Timeout = 100000,
                ReadWriteTimeout = 30000,
                UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko",
                Allowautoredirect = true,
                ProxyIp = "",
                ResultType = ResultType.String,
            };

            HttpResult result = http.GetHtml(item);
            string html = result.Html;
            cookie = result.Cookie;

            return html;
        }
    }
}
