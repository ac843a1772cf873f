/*
 * Queries another insurer's portal through a single router endpoint, where each request is a JSON
 * body naming a serviceId and tranCode. getBaoDanDetail4XHH searches orders by the text in
 * toubaodanNo and matches a row's syPlyNo or jqPlyNo to find its bookingNo. It then fetches that
 * booking's detail and returns it with the search result attached under "yewushijian". GetPolicyNo
 * searches by plate, person or date, pages through the results ten at a time and turns each row
 * into one or two SelectData entries. Every request goes through post, which sets process-wide TLS
 * settings, picks a cookie source by host executable and attaches a client certificate; search
 * text is first escaped by toUnicode.
 */
using HtmlAgilityPack;
using InsuranceHelper.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Windows.Forms;
using System.Collections.Generic;
using Application = System.Windows.Forms.Application;
using Form = System.Windows.Forms.Form;
using System.IO;

namespace InsuranceHelper
{
    /// <summary>
    /// 新华家财出单
    /// </summary>
    internal class BaoDanGetterXHH
    {
        private static readonly string CerPath = @"F:\huahai.pfx";
        
        /// <summary>
        /// 新华家财出单
        /// </summary>
        /// <param name="toubaodanNo"></param>
        /// <param name="syxbaodanNo"></param>
        /// <param name="jqxbaodanNo"></param>
        /// <returns></returns>
        public static string getBaoDanDetail4XHH(string toubaodanNo, string syxbaodanNo, string jqxbaodanNo)
        {
            // The search text sent as "name" is the toubaodanNo argument, not a policy number.
            string policyNoStr = toubaodanNo;

            string bookingNo = "";
            string url = "https://online.cnoic.com:18011/portal/core/router";
            string param = "{\"serviceId\":\"11000097\",\"tranCode\":\"UAUTO00097\",\"model\":{\"jobnumber\":\"" + MyApplication.CurInsCompInfo.AccountInfo.UserName + "\",\"type\":\"3\",\"currentpage\":1,\"name\":\"" + toUnicode(policyNoStr) + "\",\"orderaddtimeS\":\"1995-12-08\",\"orderaddtimeE\":\"\"}}";

            string result = post(url, param);
            JObject jsonObj = JObject.Parse(result);
            // model.result is re-parsed from its text form into an object whose "result" holds the
            // order rows.
            JObject jsonObj2 = JObject.Parse(jsonObj["model"]["result"].ToString());
            try
            {
                // Indexing row 1 throws when there are fewer than two rows, which sends control to
                // the catch block. With two or more rows, unmatched rows are simply passed over;
                // with fewer, a mismatch aborts the whole call.
                JObject jo = JObject.Parse(jsonObj2["result"][1].ToString());
                // The first row whose syPlyNo or jqPlyNo equals the given number supplies
                // bookingNo; if none matches, bookingNo stays "".
                foreach (var tmp in jsonObj2["result"])
                {
                    if (tmp["syPlyNo"] != null)
                    {
                        string syPlyNo = tmp["syPlyNo"].ToString();
                        if (syPlyNo == syxbaodanNo)
                        {
                            bookingNo = tmp["bookingNo"].ToString();
                            break;
                        }
                    }
                    if (tmp["jqPlyNo"] != null)
                    {
                        string jqPlyNo = tmp["jqPlyNo"].ToString();
                        if (jqPlyNo == jqxbaodanNo)
                        {
                            bookingNo = tmp["bookingNo"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Fallback path for results of fewer than two rows (or any exception above): a row
                // whose number differs from a non-blank requested number shows a warning and
                // returns "".
                foreach (var tmp in jsonObj2["result"])
                {
                    if (tmp["syPlyNo"] != null)
                    {
                        string syPlyNo = tmp["syPlyNo"].ToString();
                        if (syPlyNo == syxbaodanNo)
                        {
                            bookingNo = tmp["bookingNo"].ToString();
                            break;
                        }
                        else if (!string.IsNullOrWhiteSpace(syxbaodanNo))
                        {
                            // MessageBox is marshalled onto the UI thread through the first open
                            // form; this throws if no form is open.
                            Form form = Application.OpenForms[0];
                            form.Invoke(new Action(() =>
                            {
                                MessageBox.Show(form, "您输入的车牌号和投保人不对应！", "提示");
                            })
                            );
                            // The caller gets "" rather than JSON when the row does not match.
                            return "";
                        }
                    }
                    if (tmp["jqPlyNo"] != null)
                    {
                        string jqPlyNo = tmp["jqPlyNo"].ToString();
                        if (jqPlyNo == jqxbaodanNo)
                        {
                            bookingNo = tmp["bookingNo"].ToString();
                            break;
                        }
                        else if (!string.IsNullOrWhiteSpace(jqxbaodanNo))
                        {
                            Form form = Application.OpenForms[0];
                            form.Invoke(new Action(() =>
                            {
                                MessageBox.Show(form, "您输入的车牌号和投保人不对应！", "提示");
                            })
                            );
                            return "";
                        }
                    }
                }
            }

            url = "https://online.cnoic.com:18011/portal/core/router";
            // Second router call, fetching detail by bookingNo; when nothing matched above, it is
            // sent as "".
            param = "{\"serviceId\":\"11000100\",\"tranCode\":\"UAUTO00100\",\"model\":{\"bookingNo\":\"" + bookingNo + "\"}}";

            string result0 = post(url, param);
            JObject jsonObj_0 = JObject.Parse(result0);
            // Attaches the search result under "yewushijian"; JObject.Add throws if the detail
            // response already has a property with that name.
            jsonObj_0.Add("yewushijian", jsonObj2);
            return JsonConvert.SerializeObject(jsonObj_0);
        }

        /// <summary>
        /// 新华财险
        /// </summary>
        /// <param name="hostaddr"></param>
        /// <param name="man"></param>
        /// <param name="car"></param>
        /// <param name="PolicyNo"></param>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static List<SelectData> GetPolicyNo(string hostaddr, string man, string car, string PolicyNo, DateTime? datetime)
        {
            List<SelectData> sdList = new List<SelectData>();
            string date = "";
            string selTime = "";
            string tempParam = "";
            string paramFinal = "";
            if (datetime.HasValue)
            {
                date = datetime.Value.ToString("yyyy-MM-dd");
            }

            // A plate or person search covers orders from two months before now with an open end
            // date; the plate wins when both are given.
            if (!string.IsNullOrEmpty(man) || !string.IsNullOrEmpty(car))
            {
                // Page 1 and the start date are concatenated in, leaving {0} for the job number
                // and {1} for the escaped name.
                tempParam = "{{\"serviceId\":\"11000097\",\"tranCode\":\"UAUTO00097\",\"model\":{{\"jobnumber\":\"{0}\",\"type\":\"3\",\"currentpage\":" + 1 + ",\"name\":\"{1}\",\"orderaddtimeS\":\"" +
                    DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd") + "\",\"orderaddtimeE\":\"\"}}}}";
                if (!string.IsNullOrEmpty(car))
                {
                    paramFinal = string.Format(tempParam, MyApplication.CurInsCompInfo.AccountInfo.UserName, toUnicode(car));
                }
                else
                {
                    paramFinal = string.Format(tempParam, MyApplication.CurInsCompInfo.AccountInfo.UserName, toUnicode(man));
                }
            }
            else
            {
                // A date search uses the same day as both start and end; with no date, both are
                // sent as "".
                tempParam = "{{\"serviceId\":\"11000097\",\"tranCode\":\"UAUTO00097\",\"model\":{{\"jobnumber\":\"{0}\",\"type\":\"3\",\"currentpage\":" + 1 + ",\"name\":\"\",\"orderaddtimeS\":\"{1}\",\"orderaddtimeE\":\"{2}\"}}}}";
                paramFinal = string.Format(tempParam, MyApplication.CurInsCompInfo.AccountInfo.UserName, date, date);
            }

            string url = "https://online.cnoic.com:18011/portal/core/router";
            string result = "";

            result = post(url, paramFinal);
            // Three parses: outer envelope, then model.result re-parsed from text, then its
            // "result" array; each cast throws if the JSON has a different shape.
            JObject jsonObj_0 = (JObject)JsonConvert.DeserializeObject(result);
            JObject jsonObj_1 = (JObject)JsonConvert.DeserializeObject(jsonObj_0["model"]["result"].ToString());
            JArray allResult = (JArray)JsonConvert.DeserializeObject(jsonObj_1["result"].ToString());

            // 若有10条以上结果则进行翻页获取完整结果
            if (allResult != null && allResult.Count > 9)
            {
                // 获取总结果数
                string totalNumStr = jsonObj_1["totalNum"].ToString();
                if (!string.IsNullOrEmpty(totalNumStr))
                {
                    // int.Parse throws if totalNum is not numeric.
                    int totalNum = int.Parse(totalNumStr);
                    // 计算总页数
                    int totalPage = (int)Math.Ceiling(totalNum / 10.0);
                    if (totalPage > 1)
                    {
                        for (int i = 2; i < totalPage + 1; i++)
                        {
                            string param = "";
                            if (!string.IsNullOrEmpty(man) || !string.IsNullOrEmpty(car))
                            {
                                param = "{{\"serviceId\":\"11000097\",\"tranCode\":\"UAUTO00097\",\"model\":{{\"jobnumber\":\"{0}\",\"type\":\"3\",\"currentpage\":{1},\"name\":\"{2}\",\"orderaddtimeS\":\"" +
                                    DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd") + "\",\"orderaddtimeE\":\"\"}}}}";
                                // Later pages repeat the page-1 criteria, again preferring car
                                // over man, with the page number in {1}.
                                param = string.Format(param, MyApplication.CurInsCompInfo.AccountInfo.UserName, i.ToString() ?? "", toUnicode(!string.IsNullOrEmpty(car) ? car : man));
                            }
                            else
                            {
                                param = "{{\"serviceId\":\"11000097\",\"tranCode\":\"UAUTO00097\",\"model\":{{\"jobnumber\":\"{0}\",\"type\":\"3\",\"currentpage\":{1},\"name\":\"\",\"orderaddtimeS\":\"{2}\",\"orderaddtimeE\":\"{3}\"}}}}";
                                param = string.Format(param, MyApplication.CurInsCompInfo.AccountInfo.UserName, i.ToString() ?? "", date, date);
                            }

                            string result2 = post(url, param);

                            JObject _joParseResultTmp = (JObject)JsonConvert.DeserializeObject(result2);

                            // JsonConvert returns null for an empty response, so an empty page is
                            // skipped rather than parsed.
                            if (_joParseResultTmp != null)
                            {
                                JObject _joParseResultTmp2 = (JObject)JsonConvert.DeserializeObject(_joParseResultTmp["model"]["result"].ToString());
                                JArray _jaParseResultTmp3 = (JArray)JsonConvert.DeserializeObject(_joParseResultTmp2["result"].ToString());

                                for (int j = 0; j < _jaParseResultTmp3.Count; j++)
                                {
                                    // Later pages are appended to the first page's array so that
                                    // one loop below converts every row.
                                    allResult.Add(_jaParseResultTmp3[j]);
                                }



                            }
                        }
                    }
                }
            }

            // 统一进行解析结果
            if (allResult != null)
            {
                foreach (JObject jo in allResult)
                {
                    // One row can produce two entries: one from its sy* fields with InsuranceType
                    // "0", and one from its jq* fields with InsuranceType "1". The sy entry needs
                    // a non-blank syPlyNo.
                    if (jo["syPlyNo"] != null && !string.IsNullOrEmpty(jo["syPlyNo"].ToString().Trim()))
                    {
                        SelectData sd = new SelectData();
                        sd.AppPolicyNo = jo["syAppNo"].ToString();
                        sd.PolicyNo = jo["syPlyNo"].ToString();

                        sd.CarNo = jo["licenseNo"].ToString();
                        if (string.IsNullOrEmpty(sd.CarNo.Trim()))
                        {
                            // A blank plate is replaced by a label plus the insured person's name,
                            // so the CarNo column is never blank.
                            sd.CarNo = "被保人" + jo["insuredName"].ToString();
                        }
                        sd.OperationTime = jo["syPlyLandTime"].ToString();
                        sd.InsuranceType = "0";
                        sdList.Add(sd);
                    }
                    if (jo["jqPlyNo"] != null)
                    {
                        SelectData sd = new SelectData();
                        sd.AppPolicyNo = jo["jqAppNo"].ToString();
                        sd.PolicyNo = jo["jqPlyNo"].ToString();
                        // continue drops only the jq entry, because nothing in the row follows it.
                        if (string.IsNullOrEmpty(sd.PolicyNo.Trim())) continue;
                        sd.CarNo = jo["licenseNo"].ToString();
                        if (string.IsNullOrEmpty(sd.CarNo.Trim()))
                        {
                            sd.CarNo = "被保人" + jo["insuredName"].ToString();
                        }
                        sd.OperationTime = jo["jqPlyLandTime"].ToString();
                        sd.InsuranceType = "1";
                        sdList.Add(sd);
                    }
                }
            }

            return sdList;
        }

        private static string toUnicode(string str)
        {
            string outStr = "";
            if (!string.IsNullOrEmpty(str))
            {
                for (int i = 0; i < str.Length; i++)
                {
                    int chr1 = str[i];
                    if (chr1 > 127)
                    {
                        outStr += "\\u" + chr1.ToString("x4");
                    }
                    else
                    {
                        outStr += str[i].ToString();
                    }
                }
            }
            return outStr;
        }

        private static string post(string url, string param)
        {
            try
            {
                // These ServicePointManager settings are process-wide and affect every later
                // request. If the TLS 1.1/1.2 flags are not supported, setting them throws and the
                // older Ssl3|Tls combination is used instead.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
            }
            catch (Exception)
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;
                ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
            }

            string cookie = "";
            // When the running executable is iexplore.exe, cookies come from HttpUtil.getCookie;
            // in any other host, they come from MyApplication's cookie handler.
            if(Path.GetFileName(Application.ExecutablePath).Equals("iexplore.exe", StringComparison.CurrentCultureIgnoreCase))
            {
                    cookie = HttpUtil.getCookie(url);
            }
            else
            {
                cookie = MyApplication.GetCookieHandler(url);
            }
            // A client certificate file is loaded by HttpHelper with the password given in
            // CerPathPassWord below.
            string certFile = @"C:\huahai.pfx";

            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = url,//URL     必需项    
                Method = "post",//URL     可选项 默认为Get   
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写      
                Cookie = cookie,//字符串Cookie     可选项      
                Referer = "",//来源URL     可选项        
                Postdata = param,//Post数据     可选项GET时不需要写      
                Timeout = 100000,//连接超时时间     可选项默认为100000    
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000      
                UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)",//用户的浏览器类型，版本，操作系统     可选项有默认值
                ContentType = "text/html",//返回类型    可选项有默认值
                Allowautoredirect = false,//是否根据301跳转     可选项
                CerPath = certFile,
                CerPathPassWord = "CERT_PASSWORD",
                ProxyIp = "",
                ResultType = ResultType.String
            };

            // The response text is returned without any status check; callers parse it directly.
            HttpResult result = http.GetHtml(item);
            string responseContent = result.Html;

            return responseContent;
        }

        /// <summary>
        /// Registered as the global certificate callback; it accepts a server certificate only when
        /// SslPolicyErrors is None.
        /// </summary>
        public static bool CheckValidationResult(
        object sender,
        X509Certificate certificate,
        X509Chain chain,
        SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }

}
